
/*
 * Defines a fourteen-field task row with binary serialization, and a loader that reads the
 * tab-separated table into lists of rows grouped by Day. LoadFromFile maps the header row into
 * anIndex, parses each data row and passes it to _AddItem. _AddItem starts a new group for a
 * non-zero Day and appends a row with a blank or zero Day to the group of the last Day seen, which
 * m_nLastKey tracks. SaveToFile writes each group back and prints Day only on the group's first
 * row, which restores the grouped layout. The bytes come from PreLoadFileBundle when it has
 * finished before LoadFromFile, otherwise from a direct read that also sets filePath.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
   /// <summary>
   /// One task row. Serialize writes the integer fields with BinaryWriter and the strings through
   /// GameData.DataUtil, and Deserialize must read them back in the identical order.
   /// </summary>
   [Serializable]
   public class StrucCTblNewPlayerActivityV2
   {
      public Int32 m_nDay;
      public String m_strDayTabName;
      public Int32 m_nSubTabID;
      public String m_strSubTabName;
      public Int32 m_nSubTabType;
      public Int32 m_nTaskID;
      public Int32 m_nPreTaskID;
      public Int32 m_nTaskType;
      public String m_strTaskCondition;
      public String m_strTaskDesc;
      public Int32 m_nTaskCount;
      public String m_strTaskReward;
      public String m_strdesc;
      public String m_strtxt;
      /// <summary>
      /// Starts every field at 0 or an empty string, so cells missing from a short row keep these
      /// values through loading and saving.
      /// </summary>
      public StrucCTblNewPlayerActivityV2()
      {
         m_nDay = 0;     // int32
         m_strDayTabName = "";     // string
         m_nSubTabID = 0;     // int32
         m_strSubTabName = "";     // string
         m_nSubTabType = 0;     // int32
         m_nTaskID = 0;     // int32
         m_nPreTaskID = 0;     // int32
         m_nTaskType = 0;     // int32
         m_strTaskCondition = "";     // string
         m_strTaskDesc = "";     // string
         m_nTaskCount = 0;     // int32
         m_strTaskReward = "";     // string
         m_strdesc = "";     // string
         m_strtxt = "";     // string
      }

      /// <summary>
      /// Reads in the exact order Serialize writes: Day, the tab fields, the task fields, then the
      /// reward and the two text strings. Any mismatch shifts every later field.
      /// </summary>
      public void Deserialize(BinaryReader br)
      {
         m_nDay = br.ReadInt32();     // int32
         m_strDayTabName = GameData.DataUtil.ReadString(br);     // string
         m_nSubTabID = br.ReadInt32();     // int32
         m_strSubTabName = GameData.DataUtil.ReadString(br);     // string
         m_nSubTabType = br.ReadInt32();     // int32
         m_nTaskID = br.ReadInt32();     // int32
         m_nPreTaskID = br.ReadInt32();     // int32
         m_nTaskType = br.ReadInt32();     // int32
         m_strTaskCondition = GameData.DataUtil.ReadString(br);     // string
         m_strTaskDesc = GameData.DataUtil.ReadString(br);     // string
         m_nTaskCount = br.ReadInt32();     // int32
         m_strTaskReward = GameData.DataUtil.ReadString(br);     // string
         m_strdesc = GameData.DataUtil.ReadString(br);     // string
         m_strtxt = GameData.DataUtil.ReadString(br);     // string
      }

      /// <summary>
      /// Must match Deserialize field for field, integers and strings alike.
      /// </summary>
      public void Serialize(BinaryWriter bw)
      {
         bw.Write(m_nDay);
         GameData.DataUtil.Write(bw, m_strDayTabName);
         bw.Write(m_nSubTabID);
         GameData.DataUtil.Write(bw, m_strSubTabName);
         bw.Write(m_nSubTabType);
         bw.Write(m_nTaskID);
         bw.Write(m_nPreTaskID);
         bw.Write(m_nTaskType);
         GameData.DataUtil.Write(bw, m_strTaskCondition);
         GameData.DataUtil.Write(bw, m_strTaskDesc);
         bw.Write(m_nTaskCount);
         GameData.DataUtil.Write(bw, m_strTaskReward);
         GameData.DataUtil.Write(bw, m_strdesc);
         GameData.DataUtil.Write(bw, m_strtxt);
      }
   }

  // 新手礼包表格
  public class CTblNewPlayerActivityV2
  {
    /// <summary>
    /// Table path without extension; the direct text load derives filePath from it by dropping
    /// "gamedata/" and adding ".txt".
    /// </summary>
    public static string m_strFile = "gamedata/tbdata/table/newplayeractivity_v2";
    /// <summary>
    /// Rows grouped by Day. Each list starts with the row that gave the Day and continues with the
    /// following rows whose Day cell was blank or 0.
    /// </summary>
    public Dictionary<int, List<StrucCTblNewPlayerActivityV2>> m_hTblNewPlayerActivityV2 = new Dictionary<int, List<StrucCTblNewPlayerActivityV2>>();
    /// <summary>
    /// This is static, so it is shared by every instance and is reset by LoadFromFile. A first
    /// row with a blank Day fails the load.
    /// </summary>
    public static int m_nLastKey = 0;

    /// <summary>
    /// Maps each column position to its header name, or to "NODEFINE" for an unknown name. Its
    /// count equals the header's cell count and bounds both parsing and saving.
    /// </summary>
    private Dictionary<int, string> anIndex = new Dictionary<int, string>();
    /// <summary>
    /// For each row, the column indexes of integer cells that were blank, so the save writes them
    /// empty instead of 0. A continuation row's blank Day is recorded here too.
    /// </summary>
    private Dictionary<StrucCTblNewPlayerActivityV2, List<int>> spaceList = new Dictionary<StrucCTblNewPlayerActivityV2, List<int>>();
    /// <summary>
    /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
    /// </summary>
    private Dictionary<StrucCTblNewPlayerActivityV2, string[]> cellList = new Dictionary<StrucCTblNewPlayerActivityV2, string[]>();

    /// <summary>
    /// Destination of SaveToFile. It is set only by a direct-text load; a load fed by
    /// PreLoadFileBundle leaves the previous value, or null, in place.
    /// </summary>
    private string filePath;
    /// <summary>
    /// Every line read, blank ones included: index 0 is the comment row, index 1 the header, and
    /// data rows follow.
    /// </summary>
    private List<string> oVecLines;
    public StringBuilder sb;
    /// <summary>
    /// Column names this class can parse; other header names become unknown columns rather than
    /// failing the load.
    /// </summary>
    public List<string> keyList = new List<string> {
      "Day",
      "DayTabName",
      "SubTabID",
      "SubTabName",
      "SubTabType",
      "TaskID",
      "PreTaskID",
      "TaskType",
      "TaskCondition",
      "TaskDesc",
      "TaskCount",
      "TaskReward",
      "desc",
      "txt",
    };

    /// <summary>
    /// Bytes waiting to be parsed, from the bundle callback or a direct read. They are cleared when
    /// LoadFromFile returns after parsing, so each set of bytes is parsed once.
    /// </summary>
    private byte[] textBytes;
    /// <summary>
    /// Starts an asynchronous bundle load for the next LoadFromFile. Callers should wait for
    /// callback, which receives m_strFile; otherwise the load finds no bytes and reads the text
    /// file itself.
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
      // Resets the parsed state so a reload does not mix groups or blank-cell records from an
      // earlier file.
      m_hTblNewPlayerActivityV2.Clear();
      anIndex.Clear();
      m_nLastKey = 0;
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
      // Reads to the end of the text, so each oVecLines index is the file line number minus one.
      while(strLine != null)
      {
        strLine = sr.ReadLine();
        // A blank row is logged and added to oVecLines, but skipped as a task.
        if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
          LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
        if (strLine != null)
          oVecLines.Add(strLine);
      }
      sr.Close();

      // The header row is split on tabs. A count different from keyList only logs a notice,
      // because columns are matched by name below.
      var preLine = oVecLines[1].Split('\t');
      if (preLine.Length != keyList.Count)
        LSLog.Log(LSLogTag.Default, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
      uint nKeyField;
      for (nKeyField = 0; nKeyField < preLine.Length; ++nKeyField)
      {
        var key = preLine[nKeyField];
        // Unknown header names become "NODEFINE"; their cells are kept on load and written back on
        // save.
        if (!keyList.Contains(key))
        {
          LSLog.Log(LSLogTag.Default, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, preLine[nKeyField]));
          key = "NODEFINE";
        }

        if (anIndex.ContainsKey((int)nKeyField))
        {
          anIndex[(int)nKeyField] = key;
        }
        else
        {
          anIndex.Add((int)nKeyField, key);
        }
      }

      // Rows are processed in file order, which the Day grouping depends on; i + 1 is the 1-based
      // line number in error messages.
      for (uint i = 2; i < oVecLines.Count; ++i)
      {
        if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
            continue;
        var line = oVecLines[(int)i].Split('\t');
        StrucCTblNewPlayerActivityV2 item = new StrucCTblNewPlayerActivityV2();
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
            case "Day":
            {
              if (value.Length > 0)            // 整数不填时的处理方法
              {
                 // For a non-numeric Day, TryParse sets m_nDay to 0 and an error is logged. The
                 // row is then appended to the previous day's group rather than rejected.
                 if (!int.TryParse(value,out item.m_nDay)) 
                {
                  if (!string.IsNullOrEmpty(value))
                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDay");
                }
              }
              else
              {
                // A blank Day leaves m_nDay at 0, which _AddItem reads as a continuation of the
                // previous day's group.
                item.m_nDay = 0;                    // 空整数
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
            case "DayTabName":
            {
              if (preLine.Length > col)    // 字符串不填时的处理方法
                item.m_strDayTabName = value;
              break;
            }
            case "SubTabID":
            {
              if (value.Length > 0)            // 整数不填时的处理方法
              {
                 if (!int.TryParse(value,out item.m_nSubTabID)) 
                {
                  if (!string.IsNullOrEmpty(value))
                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSubTabID");
                }
              }
              else
              {
                // Example: with the header in keyList order, a continuation row whose Day,
                // SubTabID and PreTaskID cells are blank ends with spaceList[item] = [0, 2, 6].
                item.m_nSubTabID = 0;                    // 空整数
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
            case "SubTabName":
            {
              if (preLine.Length > col)    // 字符串不填时的处理方法
                item.m_strSubTabName = value;
              break;
            }
            case "SubTabType":
            {
              if (value.Length > 0)            // 整数不填时的处理方法
              {
                 if (!int.TryParse(value,out item.m_nSubTabType)) 
                {
                  if (!string.IsNullOrEmpty(value))
                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSubTabType");
                }
              }
              else
              {
                item.m_nSubTabType = 0;                    // 空整数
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
            case "TaskID":
            {
              if (value.Length > 0)            // 整数不填时的处理方法
              {
                 if (!int.TryParse(value,out item.m_nTaskID)) 
                {
                  if (!string.IsNullOrEmpty(value))
                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTaskID");
                }
              }
              else
              {
                item.m_nTaskID = 0;                    // 空整数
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
            case "PreTaskID":
            {
              if (value.Length > 0)            // 整数不填时的处理方法
              {
                 if (!int.TryParse(value,out item.m_nPreTaskID)) 
                {
                  if (!string.IsNullOrEmpty(value))
                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPreTaskID");
                }
              }
              else
              {
                item.m_nPreTaskID = 0;                    // 空整数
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
            case "TaskType":
            {
              if (value.Length > 0)            // 整数不填时的处理方法
              {
                 if (!int.TryParse(value,out item.m_nTaskType)) 
                {
                  if (!string.IsNullOrEmpty(value))
                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTaskType");
                }
              }
              else
              {
                item.m_nTaskType = 0;                    // 空整数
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
            case "TaskCondition":
            {
              if (preLine.Length > col)    // 字符串不填时的处理方法
                item.m_strTaskCondition = value;
              break;
            }
            case "TaskDesc":
            {
              if (preLine.Length > col)    // 字符串不填时的处理方法
                item.m_strTaskDesc = value;
              break;
            }
            case "TaskCount":
            {
              if (value.Length > 0)            // 整数不填时的处理方法
              {
                 if (!int.TryParse(value,out item.m_nTaskCount)) 
                {
                  if (!string.IsNullOrEmpty(value))
                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTaskCount");
                }
              }
              else
              {
                item.m_nTaskCount = 0;                    // 空整数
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
            case "TaskReward":
            {
              if (preLine.Length > col)    // 字符串不填时的处理方法
                item.m_strTaskReward = value;
              break;
            }
            case "desc":
            {
              if (preLine.Length > col)    // 字符串不填时的处理方法
                item.m_strdesc = value;
              break;
            }
            case "txt":
            {
              if (preLine.Length > col)    // 字符串不填时的处理方法
                item.m_strtxt = value;
              break;
            }
            case "NODEFINE":
              // Stores the whole split row, so the save can pick out each unknown column by its
              // index.
              cellList[item] = line;
              break;
            default:
              break;
          }
        }
		
        // A failure ends the load with false. Groups built so far stay in the table, and the bytes
        // are dropped.
        if (!_AddItem(item.m_nDay, item))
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
      // Each group is written as consecutive lines, and only the first carries the Day. Example:
      // rows with Day 1, blank, blank, 2 load as {1: [a, b, c], 2: [d]} and save as "1\t...", then
      // "\t..." twice, then "2\t...".
      foreach(var iter in m_hTblNewPlayerActivityV2)
      {
        for (int i = 0; i < iter.Value.Count; ++i)
        {
          var item = iter.Value[i];
          List<int> array;
          var bHaveSpace = spaceList.TryGetValue(item, out array);
          for (int nCol=0, count = anIndex.Count; nCol < count; ++nCol)
          {
             // For column 0 of a group's first row, the blank-cell check is skipped so the Day
             // value reaches the switch; any other recorded blank is written empty.
             if((i != 0 || nCol != 0) && bHaveSpace && array.Contains(nCol))
              {
                sb.Append("");
              }
            else switch (anIndex[nCol])
            {
              case "Day":
              // Only a group's first row writes Day. Later rows, whose m_nDay was filled in from
              // m_nLastKey, get an empty cell, so a reload groups them the same way.
              if (i == 0)
                  sb.Append(item.m_nDay.ToString());
                else
                  sb.Append("");
                break;
              case "DayTabName":
              {
                sb.Append(item.m_strDayTabName.ToString());
                break;
              }
              case "SubTabID":
              {
                sb.Append(item.m_nSubTabID.ToString());
                break;
              }
              case "SubTabName":
              {
                sb.Append(item.m_strSubTabName.ToString());
                break;
              }
              case "SubTabType":
              {
                sb.Append(item.m_nSubTabType.ToString());
                break;
              }
              case "TaskID":
              {
                sb.Append(item.m_nTaskID.ToString());
                break;
              }
              case "PreTaskID":
              {
                sb.Append(item.m_nPreTaskID.ToString());
                break;
              }
              case "TaskType":
              {
                sb.Append(item.m_nTaskType.ToString());
                break;
              }
              case "TaskCondition":
              {
                sb.Append(item.m_strTaskCondition.ToString());
                break;
              }
              case "TaskDesc":
              {
                sb.Append(item.m_strTaskDesc.ToString());
                break;
              }
              case "TaskCount":
              {
                sb.Append(item.m_nTaskCount.ToString());
                break;
              }
              case "TaskReward":
              {
                sb.Append(item.m_strTaskReward.ToString());
                break;
              }
              case "desc":
              {
                sb.Append(item.m_strdesc.ToString());
                break;
              }
              case "txt":
              {
                sb.Append(item.m_strtxt.ToString());
                break;
              }
              case "NODEFINE":
                string[] cells;
                // A row shorter than the header has no cell at this index, so nothing is written
                // for it.
                if (cellList.TryGetValue(item, out cells) && nCol < cells.Length) sb.Append(cells[nCol]);
                break;
              default:
                break;
            }
            // Tabs separate the columns and "\r\n" ends each data row.
            if( nCol < anIndex.Count - 1)
              sb.Append("\t");
            else
            {
              sb.Append("\r\n");
            }
          }
        }
      }

      // Clears a read-only attribute so the overwrite can open the file.
      if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
      // Replaces the whole file, encoded as UTF-16 through Encoding.Unicode.
      StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
      sw.Write(sb);
      sw.Close();
      sw.Dispose();
    }

    // 根据关键字找到那条记录
    public List<StrucCTblNewPlayerActivityV2> Get(
      int nDay)
    {
      // Returns the stored group list itself, so _AddItem's appends and any caller's changes
      // affect the table; returns null for a Day that was not loaded.
      if (m_hTblNewPlayerActivityV2.ContainsKey(nDay))
        return m_hTblNewPlayerActivityV2[nDay];
      return null;
    }
    
    ///////////////////内部函数///////////////////
    public bool _AddItem(
      int nDay,
      StrucCTblNewPlayerActivityV2 poItem)
    {
      // A zero Day, whether blank or written as 0, means the row belongs to the last group
      // started.
      if (nDay == 0)
      {
        nDay = m_nLastKey;
        if (nDay == 0)
        {
          LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
          return false; 
        }
        // The row takes the group's Day, so every stored row carries its real Day. Get cannot
        // return null here, because m_nLastKey is set only after its group has been added.
        poItem.m_nDay = nDay;
        Get(nDay).Add(poItem);
        return true;
      }

      // A non-zero Day that already exists fails, even on the very next row, so continuation rows
      // must leave Day blank.
      List<StrucCTblNewPlayerActivityV2> pItem = Get(nDay);
      if (pItem != null)
      {
        LSLog.LogErrorFormat(string.Format("Load File {0} failed, nDay:{1} is repeated!", m_strFile, nDay));
        return false;
      }

      List<StrucCTblNewPlayerActivityV2> childList = new List<StrucCTblNewPlayerActivityV2>();
      childList.Add(poItem);
      m_hTblNewPlayerActivityV2.Add(nDay, childList);
      // Recorded only after the group exists, which the zero-Day branch above relies on.
      m_nLastKey = nDay;
      return true;
    }
  };
}
