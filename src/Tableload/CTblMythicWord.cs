
/*
 * Loads the tab-separated mythic word table into m_hTblMythicWord, keyed by the Word column, and
 * can write the loaded rows back to a text file. Row 0 is a comment row and row 1 holds the column
 * names. LoadFromFile maps each header position to a known name through anIndex, parses every
 * later row into a StrucCTblMythicWord and stores it through _AddItem, which rejects repeated
 * keys. The bytes come from PreLoadFileBundle if it has finished before LoadFromFile runs,
 * otherwise from a direct text read that also sets filePath. SaveToFile rebuilds the file from the
 * two kept header rows, the parsed rows, the blank integer cells in spaceList and the unknown
 * columns in cellList.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
  public class CTblMythicWord
  {
    /// <summary>
    /// Table path with no extension. LoadFromFile replaces any "$area$" token in it with the area
    /// argument, and the direct text load derives filePath from it by dropping the leading
    /// "gamedata/" and adding ".txt".
    /// </summary>
    public static string m_strFile = "gamedata/tbdata/table/mythicword";
    /// <summary>
    /// Parsed rows keyed by their Word value; each key appears at most once, and Get returns null
    /// for a missing one.
    /// </summary>
    public Dictionary<int, StrucCTblMythicWord> m_hTblMythicWord = new Dictionary<int, StrucCTblMythicWord>();

    /// <summary>
    /// Maps each column position to its header name, or to "NODEFINE" for a name not in keyList.
    /// Its count equals the header row's cell count, and that count bounds both parsing and saving.
    /// </summary>
    private Dictionary<int, string> anIndex = new Dictionary<int, string>();
    /// <summary>
    /// For each row, the column indexes of its integer cells that were blank in the file, so
    /// SaveToFile writes those cells empty rather than as 0.
    /// </summary>
    private Dictionary<StrucCTblMythicWord, List<int>> spaceList = new Dictionary<StrucCTblMythicWord, List<int>>();
    /// <summary>
    /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
    /// </summary>
    private Dictionary<StrucCTblMythicWord, string[]> cellList = new Dictionary<StrucCTblMythicWord, string[]>();
    /// <summary>
    /// Destination of SaveToFile. It is set only when LoadFromFile reads the text directly, so a
    /// load fed by PreLoadFileBundle leaves the previous value, or null, in place.
    /// </summary>
    private string filePath;
    /// <summary>
    /// Every line read, blank ones included: index 0 is the comment row, index 1 the header, and
    /// data rows start at index 2.
    /// </summary>
    private List<string> oVecLines;
    public StringBuilder sb;
    /// <summary>
    /// Column names this class can parse; any header name outside this list is treated as an
    /// unknown column rather than failing the load.
    /// </summary>
    public List<string> keyList = new List<string> {
      "Word",
      "Name",
      "Desc",
      "LevelDesc",
      "Atlas",
      "Icon",
      "BuffID",
      "AffixType",
    };

    /// <summary>
    /// Raw table bytes waiting to be parsed, set by PreLoadFileBundle's callback or by a direct
    /// read. They are cleared when LoadFromFile returns after parsing, so each set of bytes is
    /// parsed once.
    /// </summary>
    private byte[] textBytes;
    /// <summary>
    /// Starts an asynchronous bundle load whose bytes the next LoadFromFile parses. Callers should
    /// wait for callback, which receives m_strFile; otherwise LoadFromFile finds no bytes and reads
    /// the text file itself.
    /// </summary>
    public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
    {
      string fileBundle = m_strFile.Replace("$area$", area);
      tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileBundle, (bytes)=>{
        textBytes = bytes;
        callback?.Invoke(m_strFile);
      });
    }

    // 从文件中读取信息，并保存到结构体中去。
    public bool LoadFromFile(string path = "", string area = "land")
    {
      // Resets all parsed state so a reload does not mix rows or blank-cell records from an
      // earlier file.
      m_hTblMythicWord.Clear();
      anIndex.Clear();
      spaceList.Clear();
      cellList.Clear();
      oVecLines = new List<string>();
      string strFile = m_strFile.Replace("$area$", area);

      // Bytes from a finished PreLoadFileBundle take precedence; only without them is the text
      // read directly and filePath set.
      if (textBytes == null)
      {
        textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
        filePath = path + strFile.Substring("gamedata/".Length) + ".txt";
      }
	  
      // Returns false with all tables empty when neither source produced bytes.
      if (textBytes == null)
        return false;

      Stream stream = new MemoryStream(textBytes);
      StreamReader sr = new StreamReader(stream);
      string strLine = sr.ReadLine(); // 跳过注解行
      oVecLines.Add(strLine);
      // Reads to the end of the text, so each oVecLines index is the file's line number minus one.
      while(strLine != null)
      {
        strLine = sr.ReadLine();
        // A blank data row is logged and still added to oVecLines, but skipped as a record.
        if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
          LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
        if (strLine != null)
          oVecLines.Add(strLine);
      }
      sr.Close();

      // The header row is split on tabs. A cell count that differs from keyList only logs a
      // notice, because columns are matched by name below.
      var preLine = oVecLines[1].Split('\t');
      if (preLine.Length != keyList.Count)
        LSLog.Log(LSLogTag.Default, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
      uint nKeyField;
      for (nKeyField = 0; nKeyField < preLine.Length; ++nKeyField)
      {
        var key = preLine[nKeyField];
        if (!keyList.Contains(key))
        {
          LSLog.Log(LSLogTag.Default, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, preLine[nKeyField]));
          // A header name not in keyList maps to "NODEFINE", so that column is not parsed, and its
          // cells are kept and written back on save.
          key = "NODEFINE";
        }

        // anIndex is cleared at the start of each load.
        if (anIndex.ContainsKey((int)nKeyField))
        {
          anIndex[(int)nKeyField] = key;
        }
        else
        {
          anIndex.Add((int)nKeyField, key);
        }
      }

      // Data rows start at index 2; i + 1 is the 1-based file line shown in error messages.
      for (uint i = 2; i < oVecLines.Count; ++i)
      {
        if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
            continue;
        var line = oVecLines[(int)i].Split('\t');
        StrucCTblMythicWord item = new StrucCTblMythicWord();
        for (int col=0; col<line.Length; ++col) 
        {
          var value = line[col];
          // Cells beyond the header's width have no column name and are ignored.
          if (col > anIndex.Count - 1)
          {
            continue;
          }
          switch (anIndex[col])
          {
            case "Word":
            {
              if (value.Length > 0)            // 整数不填时的处理方法
              {
                 // For a non-numeric cell, int.TryParse sets m_nWord to 0 and an error is logged.
                 // The cell is not recorded as blank, so it is saved as "0".
                 if (!int.TryParse(value,out item.m_nWord)) 
                {
                  if (!string.IsNullOrEmpty(value))
                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nWord");
                }
              }
              else
              {
                // A blank Word still yields key 0, so a second row with a blank Word fails in
                // _AddItem as a repeated key.
                item.m_nWord = 0;                    // 空整数
                    List<int> array;
                    if (spaceList.TryGetValue(item, out array))
                    {
                        array.Add(col);      // +列数 与后续添加一一对应
                    }
                    else
                    {
                        array = new List<int>();
                        array.Add(col);
                        spaceList.Add(item, array);
                    }
                }  
              break;
            }
            case "Name":
            {
              if (preLine.Length > col)    // 字符串不填时的处理方法
                item.m_strName = value;
              break;
            }
            case "Desc":
            {
              if (preLine.Length > col)    // 字符串不填时的处理方法
                item.m_strDesc = value;
              break;
            }
            case "LevelDesc":
            {
              if (preLine.Length > col)    // 字符串不填时的处理方法
                item.m_strLevelDesc = value;
              break;
            }
            case "Atlas":
            {
              if (preLine.Length > col)    // 字符串不填时的处理方法
                item.m_strAtlas = value;
              break;
            }
            case "Icon":
            {
              if (preLine.Length > col)    // 字符串不填时的处理方法
                item.m_strIcon = value;
              break;
            }
            case "BuffID":
            {
              if (value.Length > 0)            // 整数不填时的处理方法
              {
                 if (!int.TryParse(value,out item.m_nBuffID)) 
                {
                  if (!string.IsNullOrEmpty(value))
                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBuffID");
                }
              }
              else
              {
                item.m_nBuffID = 0;                    // 空整数
                    // Example: a row whose BuffID and AffixType cells, at columns 6 and 7, are
                    // both blank ends with spaceList[item] = [6, 7].
                    List<int> array;
                    if (spaceList.TryGetValue(item, out array))
                    {
                        array.Add(col);      // +列数 与后续添加一一对应
                    }
                    else
                    {
                        array = new List<int>();
                        array.Add(col);
                        spaceList.Add(item, array);
                    }
                }  
              break;
            }
            case "AffixType":
            {
              if (value.Length > 0)            // 整数不填时的处理方法
              {
                 if (!int.TryParse(value,out item.m_nAffixType)) 
                {
                  if (!string.IsNullOrEmpty(value))
                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAffixType");
                }
              }
              else
              {
                item.m_nAffixType = 0;                    // 空整数
                    List<int> array;
                    if (spaceList.TryGetValue(item, out array))
                    {
                        array.Add(col);      // +列数 与后续添加一一对应
                    }
                    else
                    {
                        array = new List<int>();
                        array.Add(col);
                        spaceList.Add(item, array);
                    }
                }  
              break;
            }
            case "NODEFINE":
              // The whole split row is stored rather than one cell, so the save can index it by
              // column; with several unknown columns the same array is stored again.
              cellList[item] = line;
              break;
            default:
              break;
          }
        }
		
        // A repeated Word ends the load with false. Rows added before it stay in m_hTblMythicWord,
        // and the bytes are dropped so the next load starts from a fresh read.
        if (!_AddItem(item.m_nWord, item))
        {
          textBytes = null;
          return false;
        }
      }
      // The logged line count includes the comment row, the header and any blank rows.
      LSLog.Log(LSLogTag.Default, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
      textBytes = null;
      return true;
    }

    public void SaveToFile()
    {
      // Nothing is written unless a direct-text load has set filePath.
      if (string.IsNullOrEmpty(filePath))
        return;
      sb = new StringBuilder();
      // The comment and header rows are copied verbatim, so unknown column names survive the save.
      sb.Append(oVecLines[0]);
      sb.AppendLine();// 添加到第一行
      sb.Append(oVecLines[1]);
      sb.AppendLine();// 添加到第二行
      // Example: header Word, Name, Extra gives anIndex {0: Word, 1: Name, 2: NODEFINE}. The row
      // "7\tfoo\tbar" is then written back as "7\tfoo\tbar\r\n", with the last cell taken from
      // cellList.
      foreach (var iter in m_hTblMythicWord)
      {
        var item = iter.Value;
        List<int> array;
        var bHaveSpace = spaceList.TryGetValue(item, out array);
        for (int nCol=0, count = anIndex.Count; nCol < count; ++nCol)
        {
           // Integer cells that were blank on load are written empty instead of as 0.
           if(bHaveSpace && array.Contains(nCol))
            {
              sb.Append("");
            }
          else switch (anIndex[nCol])
          {
            case "Word":
            {
              sb.Append(item.m_nWord.ToString());
              break;
            }
            case "Name":
            {
              sb.Append(item.m_strName.ToString());
              break;
            }
            case "Desc":
            {
              sb.Append(item.m_strDesc.ToString());
              break;
            }
            case "LevelDesc":
            {
              sb.Append(item.m_strLevelDesc.ToString());
              break;
            }
            case "Atlas":
            {
              sb.Append(item.m_strAtlas.ToString());
              break;
            }
            case "Icon":
            {
              sb.Append(item.m_strIcon.ToString());
              break;
            }
            case "BuffID":
            {
              sb.Append(item.m_nBuffID.ToString());
              break;
            }
            case "AffixType":
            {
              sb.Append(item.m_nAffixType.ToString());
              break;
            }
            case "NODEFINE":
              string[] cells;
              // A row shorter than the header has no cell at this index, so nothing is written for
              // it.
              if (cellList.TryGetValue(item, out cells) && nCol < cells.Length) sb.Append(cells[nCol]);
              break;
            default:
              break;
          }
          // Tabs separate the columns and "\r\n" ends each data row, while the two header rows end
          // with AppendLine's newline.
          if( nCol < anIndex.Count - 1)
            sb.Append("\t");
          else
          {
            sb.Append("\r\n");
          }
        }
      }

      // Clears a read-only attribute so the overwrite can open the file.
      if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
      // Replaces the whole file rather than appending, encoded as UTF-16 through Encoding.Unicode.
      StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
      sw.Write(sb);
      sw.Close();
      sw.Dispose();
    }

    // 根据关键字找到那条记录
    public StrucCTblMythicWord Get(
      int nWord)
    {
      // Returns null, not an exception, for a Word that was never loaded.
      if (m_hTblMythicWord.ContainsKey(nWord))
        return m_hTblMythicWord[nWord];
      return null;
    }
    
    ///////////////////内部函数///////////////////
    public bool _AddItem(
      int nWord,
      StrucCTblMythicWord poItem)
    {
      // Rejects a key that is already present and leaves the first row with that key in place.
      StrucCTblMythicWord pItem = Get(nWord);
      if (pItem != null)
      {
        LSLog.LogErrorFormat(string.Format("Load File {0} failed, nWord {1} repeat", m_strFile, (uint)nWord));
        return false;
      }

      m_hTblMythicWord.Add(nWord, poItem);
      return true;
    }
  };
}
