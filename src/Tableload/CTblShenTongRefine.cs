/*
 * Loads a tab-separated text table into m_hTblShenTongRefine, where each Quality value keys a list
 * of rows, and can write the loaded rows back to the same text file. PreLoadFileBundle can fetch
 * the raw bytes ahead of time; if it has not, LoadFromFile reads them itself. LoadFromFile maps
 * each header column by name through anIndex, parses every data row into a StrucCTblShenTongRefine
 * and passes it to _AddItem. A row whose Quality is blank, zero or unparsable joins the list of
 * the last key added, so a key's rows form a run under one Quality cell. spaceList and cellList
 * record blank numeric cells and unknown columns so SaveToFile can reproduce them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload
{
  public class CTblShenTongRefine
  {
    /// <summary>
    /// Keyed by Quality. Each list holds one group's rows in file order, and the first entry is the
    /// row that carried the Quality value.
    /// </summary>
    public Dictionary<int, List<StrucCTblShenTongRefine>> m_hTblShenTongRefine = new Dictionary<int, List<StrucCTblShenTongRefine>>();

    /// <summary>
    /// SaveToFile writes to this path. It is set only when LoadFromFile reads the bytes itself, not
    /// when they came from PreLoadFileBundle. SaveToFile does nothing while it is null or empty.
    /// </summary>
    private string filePath;
    /// <summary>
    /// Every line read by the last load, blank ones included. SaveToFile copies entries 0 and 1
    /// back as the two header rows.
    /// </summary>
    private List<string> oVecLines;
    public StringBuilder sb;
    /// <summary>
    /// Raw file bytes, from PreLoadFileBundle or read in LoadFromFile. LoadFromFile sets this back
    /// to null after a successful parse and when _AddItem rejects a row, so a later load fetches
    /// fresh bytes.
    /// </summary>
    byte[] textBytes;

    /// <summary>
    /// Starts an asynchronous fetch of the table bytes and leaves the path argument unused. The
    /// callback receives m_strFile, not the area-resolved path. LoadFromFile uses these bytes only
    /// if it runs after the callback has stored them.
    /// </summary>
    public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
    {
        var realPath = m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync
        (
            realPath,
            (bytes) =>
            {
                textBytes = bytes;
                if(callback != null)
                    callback(m_strFile);
            }
        );
    }
    
    public bool LoadFromFile(string path = "", string area = "land")
    {
        m_hTblShenTongRefine.Clear();
        anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
        m_nLastKey = 0;
        oVecLines = new List<string>();
        var realPath = m_strFile.Replace("$area$", area);
        if(textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, realPath);
            // The first nine characters of realPath are dropped. For
            // "gamedata/tbdata/table/shentongrefine" that removes "gamedata/" and gives path +
            // "tbdata/table/shentongrefine.txt".
            filePath = path + realPath.Substring(9) + ".txt";
        }
        
        if(textBytes == null)return false;
        

        Stream fs = new MemoryStream(textBytes);
        var sr = new StreamReader(fs);
        string strLine;
        // The first line is stored before the loop, so oVecLines always has an entry 0. The header
        // lookup below needs at least two lines.
        strLine = sr.ReadLine();
        oVecLines.Add(strLine);
        while (strLine != null)
        {
            strLine = sr.ReadLine();
            // A blank line is logged with its 1-based row number (oVecLines.Count + 1 before the
            // add) and is still stored. Later row numbers therefore match the file, and the parse
            // loop skips the blank line.
            if(strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count + 1);
            if(strLine != null)
                oVecLines.Add(strLine);
        }
        sr.Close();
        
        // Column names come from the second line; the first line is never parsed.
        string[] head = oVecLines[1].Split('\t');
        // A count mismatch is only logged. Columns are matched by name below, so loading
        // continues.
        if (head.Length != keyList.Count)
        {
            LSLog.Log(LSLogTag.TableLoad,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
        }
        
        
        for (uint c = 0; c < head.Length; c++)
        {
            string iColumnName = head[c];
            if(!keyList.Contains(iColumnName))
            {
                LSLog.Log(LSLogTag.TableLoad,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile,head[c]));
                // An unknown header is mapped to NODEFINE. Its cells are kept on load and
                // written back on save.
                iColumnName = "NODEFINE";
            }
            // anIndex is cleared at the start of each load.
            if(anIndex.ContainsKey((int)c))
            {
                anIndex[(int)c] = iColumnName;
            }
            else
            {
                anIndex.Add((int)c,iColumnName);
            }
        }
        
        // Data starts at index 2, after the two header lines. r + 1 in error messages is the
        // 1-based file row.
        for (uint r = 2; r < oVecLines.Count; r++)
        {
            if (string.IsNullOrEmpty(oVecLines[(int)r].Trim()))
                continue;
            string[] val = oVecLines[(int)r].Split('\t');
            
            StrucCTblShenTongRefine strucCTblShenTongRefine = new StrucCTblShenTongRefine();
            int j =0;
            int len = val.Length;
            // A cell beyond the header width hits the break below. A row with fewer cells leaves
            // its remaining fields untouched by this loop.
            while (j < len)
            {
              string strVal = val[j];
              if(j > anIndex.Count - 1)
                  break;
              switch(anIndex[j])
              {
                  case "Quality":
                  {
                      if(strVal.Length > 0)
                      {
                          // A failed parse writes 0 into the field through the out argument and
                          // logs the cell. The cell is not recorded in spaceList, so a save writes
                          // 0 there, and for Quality the 0 makes the row join the previous group.
                          if(!int.TryParse(strVal, out strucCTblShenTongRefine.m_nQuality))
                              if(!string.IsNullOrEmpty(strVal))
                                  LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,r + 1,"nQuality");
                      }
                      else
                      {
                          // A blank cell becomes 0, and its column index is recorded for this row
                          // so SaveToFile writes it back empty rather than as 0. For Quality, the
                          // 0 also makes _AddItem attach the row to the current group.
                          strucCTblShenTongRefine.m_nQuality = 0;
                          {
                              // The first blank cell of a row creates that row's list, and later
                              // blanks in the same row add to it.
                              if (spaceList.TryGetValue(strucCTblShenTongRefine, out var spaceFields))
                              {
                                  spaceFields.Add(j);
                              }
                              else
                              {
                                  spaceFields = new List<int>();
                                  spaceFields.Add(j);
                                  spaceList.Add(strucCTblShenTongRefine, spaceFields);
                              }
                          }
                      }
                      break;
                  }
                  case "RefineLevel":
                  {
                      if(strVal.Length > 0)
                      {
                          if(!int.TryParse(strVal, out strucCTblShenTongRefine.m_nRefineLevel))
                              if(!string.IsNullOrEmpty(strVal))
                                  LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,r + 1,"nRefineLevel");
                      }
                      else
                      {
                          // Same blank handling as Quality: 0 in memory, empty on save.
                          strucCTblShenTongRefine.m_nRefineLevel = 0;
                          {
                              if (spaceList.TryGetValue(strucCTblShenTongRefine, out var spaceFields))
                              {
                                  spaceFields.Add(j);
                              }
                              else
                              {
                                  spaceFields = new List<int>();
                                  spaceFields.Add(j);
                                  spaceList.Add(strucCTblShenTongRefine, spaceFields);
                              }
                          }
                      }
                      break;
                  }
                  case "ConsumeItem":
                  {
                      if(head.Length > j)
                      {
                          // String cells are stored as they are, empty ones included, so they need
                          // no spaceList entry.
                          strucCTblShenTongRefine.m_strConsumeItem = strVal;
                      }
                      break;
                  }
                  case "FragCount":
                  {
                      if(strVal.Length > 0)
                      {
                          if(!int.TryParse(strVal, out strucCTblShenTongRefine.m_nFragCount))
                              if(!string.IsNullOrEmpty(strVal))
                                  LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,r + 1,"nFragCount");
                      }
                      else
                      {
                          strucCTblShenTongRefine.m_nFragCount = 0;
                          {
                              if (spaceList.TryGetValue(strucCTblShenTongRefine, out var spaceFields))
                              {
                                  spaceFields.Add(j);
                              }
                              else
                              {
                                  spaceFields = new List<int>();
                                  spaceFields.Add(j);
                                  spaceList.Add(strucCTblShenTongRefine, spaceFields);
                              }
                          }
                      }
                      break;
                  }
                  case "Ratio":
                  {
                      if(strVal.Length > 0)
                      {
                          if(!int.TryParse(strVal, out strucCTblShenTongRefine.m_nRatio))
                              if(!string.IsNullOrEmpty(strVal))
                                  LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,r + 1,"nRatio");
                      }
                      else
                      {
                          strucCTblShenTongRefine.m_nRatio = 0;
                          {
                              if (spaceList.TryGetValue(strucCTblShenTongRefine, out var spaceFields))
                              {
                                  spaceFields.Add(j);
                              }
                              else
                              {
                                  spaceFields = new List<int>();
                                  spaceFields.Add(j);
                                  spaceList.Add(strucCTblShenTongRefine, spaceFields);
                              }
                          }
                      }
                      break;
                  }
                  case "ResetItem":
                  {
                      if(head.Length > j)
                      {
                          strucCTblShenTongRefine.m_strResetItem = strVal;
                      }
                      break;
                  }
                  case "PromoteStar":
                  {
                      if(strVal.Length > 0)
                      {
                          if(!int.TryParse(strVal, out strucCTblShenTongRefine.m_nPromoteStar))
                              if(!string.IsNullOrEmpty(strVal))
                                  LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,r + 1,"nPromoteStar");
                      }
                      else
                      {
                          strucCTblShenTongRefine.m_nPromoteStar = 0;
                          {
                              if (spaceList.TryGetValue(strucCTblShenTongRefine, out var spaceFields))
                              {
                                  spaceFields.Add(j);
                              }
                              else
                              {
                                  spaceFields = new List<int>();
                                  spaceFields.Add(j);
                                  spaceList.Add(strucCTblShenTongRefine, spaceFields);
                              }
                          }
                      }
                      break;
                  }
                  case "NODEFINE":
                      // The whole split row is stored, so SaveToFile can take cells[j] for each
                      // unknown column. Several unknown columns in one row share this one entry.
                      cellList[strucCTblShenTongRefine] = val;
                      break;
              }
              j++;
            }
            // A Quality of 0 here sends the row into the current group instead of starting a new
            // key.
            if (!_AddItem(strucCTblShenTongRefine.m_nQuality, strucCTblShenTongRefine))
            {
                textBytes = null;
                return false;
            }
        }
        // The logged line count includes the two header lines and any blank lines.
        LSLog.Log(LSLogTag.TableLoad,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        textBytes = null;
        return true;
    }
    
    /// <summary>
    /// Writes the two stored header lines, then every group's rows, with one cell per anIndex
    /// column, to filePath as UTF-16 text. It relies on a prior load that read the bytes itself, so
    /// that filePath and oVecLines are set.
    /// </summary>
    public void SaveToFile()
    {
      if (string.IsNullOrEmpty(filePath)) return;

      sb = new StringBuilder();
      sb.Append(oVecLines[0]);
      sb.AppendLine();
      sb.Append(oVecLines[1]);
      sb.AppendLine(); 
    
      foreach (KeyValuePair<int, List<StrucCTblShenTongRefine>> line in m_hTblShenTongRefine)
      {
        for (int i = 0; i < line.Value.Count; i++)
        {
            StrucCTblShenTongRefine e = line.Value[i];
            bool haveSpace = spaceList.TryGetValue(e, out var spaceFields);
            for (int j = 0,len = anIndex.Count; j < len; j++)
            {
                // A cell that was blank at load is written empty, except column 0 of a group's
                // first row, which always comes from the data.
                if(((i != 0 || j != 0) & haveSpace) && spaceFields.Contains(j))
                {
                    sb.Append("");
                }
                else
                {
                    switch(anIndex[j])
                    {
                        case "Quality":
                            // Only the first row of a group carries the Quality value, and later
                            // rows get an empty cell, the same grouping _AddItem applies on load.
                            // Rows 5, blank, blank load as one list under 5 and save as 5, blank,
                            // blank.
                            if(i == 0)
                            sb.Append(e.m_nQuality.ToString());else sb.Append("");
                            break;
                        case "RefineLevel":
                            sb.Append(e.m_nRefineLevel.ToString());
                            break;
                        case "ConsumeItem":
                            sb.Append(e.m_strConsumeItem.ToString());
                            break;
                        case "FragCount":
                            sb.Append(e.m_nFragCount.ToString());
                            break;
                        case "Ratio":
                            sb.Append(e.m_nRatio.ToString());
                            break;
                        case "ResetItem":
                            sb.Append(e.m_strResetItem.ToString());
                            break;
                        case "PromoteStar":
                            sb.Append(e.m_nPromoteStar.ToString());
                            break;
                        case "NODEFINE":
                            string[] cells;
                            // Takes the original cell at the same column index from the stored
                            // row. A row with no entry, or with too few cells, gets an empty cell.
                            if (cellList.TryGetValue(e, out cells) && j < cells.Length) sb.Append(cells[j]);
                            break;
                    }
                }
                
                // Writes a tab between cells and a CRLF after the last one.
                if(j < anIndex.Count - 1)
                    sb.Append("\t");
                else
                {
                    sb.Append("\r\n");
                }
            }
        }
      }

      // Clearing attributes such as read-only lets the writer below open the existing file.
      if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
      // false replaces the file's contents; Encoding.Unicode writes UTF-16 little-endian.
      StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
      sw.Write(sb); 
      sw.Close();
      sw.Dispose();
    }
    
    /// <summary>
    /// Resource path shared by all instances. Any "$area$" in it is replaced by the area argument.
    /// </summary>
    public static string m_strFile = "gamedata/tbdata/table/shentongrefine";
  
    /// <summary>
    /// Maps column index to column name, or to NODEFINE for names not in keyList. Its count sets
    /// how many cells each row gets on save.
    /// </summary>
    Dictionary<int, string> anIndex = new Dictionary<int, string>();
    /// <summary>
    /// For each loaded row object, the column indexes of numeric cells that were blank in the file.
    /// </summary>
    Dictionary<StrucCTblShenTongRefine, List<int>> spaceList = new Dictionary<StrucCTblShenTongRefine, List<int>>();
    // The cells of each row that has a NODEFINE column, so the save writes those cells back.
    Dictionary<StrucCTblShenTongRefine, string[]> cellList = new Dictionary<StrucCTblShenTongRefine, string[]>();
    /// <summary>
    /// Known column names. Only membership and the count are checked, so the order here does not
    /// affect parsing.
    /// </summary>
    public List<string> keyList = new List<string>()
    {
        "Quality",
        "RefineLevel",
        "ConsumeItem",
        "FragCount",
        "Ratio",
        "ResetItem",
        "PromoteStar",
    };

    /// <summary>
    /// This is static, so it is shared across instances. LoadFromFile resets it, so a file whose
    /// first row has a blank Quality fails to load.
    /// </summary>
    public static int m_nLastKey = 0;

    /// <summary>
    /// Returns the whole group for a Quality value, or null when none was loaded.
    /// </summary>
    public List<StrucCTblShenTongRefine> Get(int nQuality)
    {
        if(m_hTblShenTongRefine.ContainsKey(nQuality))return m_hTblShenTongRefine[nQuality];
        return null;
    }

    /// <summary>
    /// Adds the row under nQuality. When nQuality is 0, it adds the row to the list of the most
    /// recent key and writes that key into the row. A nonzero key seen before fails even if the
    /// repeat is not adjacent: rows 1, 2, 1 fail on the third.
    /// </summary>
    public bool _AddItem(int nQuality, StrucCTblShenTongRefine poItem)
    {
        if(nQuality == 0)
        {
            nQuality = m_nLastKey;
            if(nQuality == 0)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                return false;
            }
            poItem.m_nQuality = nQuality;
            // This adds to the existing list. m_nLastKey is reset on load and is nonzero only after
            // a list was created.
            Get(nQuality).Add(poItem);
            return true;
        }

        // Continuation rows never reach this check; only a nonzero key that already has a list
        // counts as a repeat.
        if(Get(nQuality) != null)
        {
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality:{1} is repeated!", m_strFile, nQuality));
            return false;
        }
        List<StrucCTblShenTongRefine> hashTable = new List<StrucCTblShenTongRefine>();
        hashTable.Add(poItem);
        m_hTblShenTongRefine.Add(nQuality, hashTable);
        // Rows that follow with Quality 0 join this list.
        m_nLastKey = nQuality;
        return true;
    }
  }
}
