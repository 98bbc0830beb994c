/*
 * Defines the row type of a tab-separated table keyed by Id, and a loader that fills
 * m_hTblShentTongSuit from the table and can write it back. The row type also has a binary form
 * through Serialize and Deserialize, which handle the fields in the same order. LoadFromFile takes
 * bytes fetched earlier by PreLoadFileBundle or reads them itself, maps header columns by name,
 * parses each data row and adds it through _AddItem, failing on a repeated Id. Blank numeric cells
 * and unrecognized columns are tracked in spaceList and cellList so SaveToFile can write them back
 * as they were.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;

namespace Tableload
{
  // struct def
  [Serializable]
  public class StrucCTblShentTongSuit
  {
        /// <summary>
        /// Ints start at 0 and strings at empty, so string fields a row never sets are still
        /// non-null when SaveToFile calls ToString on them.
        /// </summary>
        public StrucCTblShentTongSuit()
        {
            m_nId = 0;
            m_nSuit = 0;
            m_strName = "";
            m_strDesc = "";
            m_nSuitPartCount = 0;
            m_strEffect = "";
            m_nEffectScore = 0;
        }

        /// <summary>
        /// Reads the fields in the order Serialize writes them, ints as four bytes each and strings
        /// through DataUtil. A change to either method must be mirrored in the other.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nId = br.ReadInt32();
            m_nSuit = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
            m_nSuitPartCount = br.ReadInt32();
            m_strEffect = DataUtil.ReadString(br);
            m_nEffectScore = br.ReadInt32();
        }

        /// <summary>
        /// Ints go out through BinaryWriter as four little-endian bytes.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nId);
            bw.Write(m_nSuit);
            DataUtil.Write(bw,m_strName);
            DataUtil.Write(bw,m_strDesc);
            bw.Write(m_nSuitPartCount);
            DataUtil.Write(bw,m_strEffect);
            bw.Write(m_nEffectScore);
        }
      public int m_nId;
      public int m_nSuit;
      public string m_strName;
      public string m_strDesc;
      public int m_nSuitPartCount;
      public string m_strEffect;
      public int m_nEffectScore;
  }

  /// <summary>
  /// Holds one row per Id. No row continues a previous key, so a blank Id parses as 0 and only the
  /// first such row is accepted.
  /// </summary>
  public class CTblShentTongSuit 
  {
    /// <summary>
    /// Id to its single row.
    /// </summary>
    public Dictionary<int, StrucCTblShentTongSuit> m_hTblShentTongSuit = new Dictionary<int, StrucCTblShentTongSuit>();

    /// <summary>
    /// Set only when LoadFromFile reads the bytes itself. SaveToFile returns at once while it is
    /// null or empty.
    /// </summary>
    private string filePath;
    private List<string> oVecLines;
    public StringBuilder sb;
    /// <summary>
    /// Bytes from PreLoadFileBundle or from LoadFromFile. They are cleared after a successful load
    /// and after a rejected row, so a later load fetches again.
    /// </summary>
    byte[] textBytes;

    /// <summary>
    /// Asynchronously fetches the bytes for a later LoadFromFile. path is unused, and the callback
    /// gets m_strFile rather than the resolved path.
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
    
    /// <summary>
    /// Uses the same layout as the file's two header lines followed by data rows. Returns false
    /// when no bytes are available or an Id repeats, and rows added before the failure remain.
    /// </summary>
    public bool LoadFromFile(string path = "", string area = "land")
    {
        m_hTblShentTongSuit.Clear();
        anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
        oVecLines = new List<string>();
        var realPath = m_strFile.Replace("$area$", area);
        if(textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, realPath);
            // Dropping nine characters turns "gamedata/tbdata/table/shentongsuit" into path +
            // "tbdata/table/shentongsuit.txt".
            filePath = path + realPath.Substring(9) + ".txt";
        }
        
        if(textBytes == null)return false;
        

        Stream fs = new MemoryStream(textBytes);
        var sr = new StreamReader(fs);
        string strLine;
        strLine = sr.ReadLine();
        oVecLines.Add(strLine);
        while (strLine != null)
        {
            strLine = sr.ReadLine();
            if(strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count + 1);
            if(strLine != null)
                oVecLines.Add(strLine);
        }
        sr.Close();
        
        // Column names come from the second line; a count mismatch below is only logged.
        string[] head = oVecLines[1].Split('\t');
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
                // Columns not in keyList become NODEFINE, so their cells are kept on load and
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
        
        // Rows from index 2 on are data; r + 1 is the 1-based row shown in messages.
        for (uint r = 2; r < oVecLines.Count; r++)
        {
            if (string.IsNullOrEmpty(oVecLines[(int)r].Trim()))
                continue;
            string[] val = oVecLines[(int)r].Split('\t');
            
            StrucCTblShentTongSuit strucCTblShentTongSuit = new StrucCTblShentTongSuit();
            int j =0;
            int len = val.Length;
            while (j < len)
            {
              string strVal = val[j];
              if(j > anIndex.Count - 1)
                  break;
              switch(anIndex[j])
              {
                  case "Id":
                  {
                      if(strVal.Length > 0)
                      {
                          // A failed parse leaves 0 in the field and logs the cell, and the save
                          // writes that 0 back.
                          if(!int.TryParse(strVal, out strucCTblShentTongSuit.m_nId))
                              if(!string.IsNullOrEmpty(strVal))
                                  LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,r + 1,"nId");
                      }
                      else
                      {
                          // A blank cell becomes 0 and is recorded so the save writes it back
                          // empty. A blank Id makes the row's key 0.
                          strucCTblShentTongSuit.m_nId = 0;
                          {
                              // StrucCTblShentTongSuit does not override Equals or GetHashCode, so
                              // every row object gets its own spaceList entry, even when two rows
                              // hold equal values.
                              if (spaceList.TryGetValue(strucCTblShentTongSuit, out var spaceFields))
                              {
                                  spaceFields.Add(j);
                              }
                              else
                              {
                                  spaceFields = new List<int>();
                                  spaceFields.Add(j);
                                  spaceList.Add(strucCTblShentTongSuit, spaceFields);
                              }
                          }
                      }
                      break;
                  }
                  case "Suit":
                  {
                      if(strVal.Length > 0)
                      {
                          if(!int.TryParse(strVal, out strucCTblShentTongSuit.m_nSuit))
                              if(!string.IsNullOrEmpty(strVal))
                                  LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,r + 1,"nSuit");
                      }
                      else
                      {
                          strucCTblShentTongSuit.m_nSuit = 0;
                          {
                              if (spaceList.TryGetValue(strucCTblShentTongSuit, out var spaceFields))
                              {
                                  spaceFields.Add(j);
                              }
                              else
                              {
                                  spaceFields = new List<int>();
                                  spaceFields.Add(j);
                                  spaceList.Add(strucCTblShentTongSuit, spaceFields);
                              }
                          }
                      }
                      break;
                  }
                  case "Name":
                  {
                      if(head.Length > j)
                      {
                          // String cells are kept as they are, empty ones included.
                          strucCTblShentTongSuit.m_strName = strVal;
                      }
                      break;
                  }
                  case "Desc":
                  {
                      if(head.Length > j)
                      {
                          strucCTblShentTongSuit.m_strDesc = strVal;
                      }
                      break;
                  }
                  case "SuitPartCount":
                  {
                      if(strVal.Length > 0)
                      {
                          if(!int.TryParse(strVal, out strucCTblShentTongSuit.m_nSuitPartCount))
                              if(!string.IsNullOrEmpty(strVal))
                                  LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,r + 1,"nSuitPartCount");
                      }
                      else
                      {
                          strucCTblShentTongSuit.m_nSuitPartCount = 0;
                          {
                              if (spaceList.TryGetValue(strucCTblShentTongSuit, out var spaceFields))
                              {
                                  spaceFields.Add(j);
                              }
                              else
                              {
                                  spaceFields = new List<int>();
                                  spaceFields.Add(j);
                                  spaceList.Add(strucCTblShentTongSuit, spaceFields);
                              }
                          }
                      }
                      break;
                  }
                  case "Effect":
                  {
                      if(head.Length > j)
                      {
                          strucCTblShentTongSuit.m_strEffect = strVal;
                      }
                      break;
                  }
                  case "EffectScore":
                  {
                      if(strVal.Length > 0)
                      {
                          if(!int.TryParse(strVal, out strucCTblShentTongSuit.m_nEffectScore))
                              if(!string.IsNullOrEmpty(strVal))
                                  LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,r + 1,"nEffectScore");
                      }
                      else
                      {
                          strucCTblShentTongSuit.m_nEffectScore = 0;
                          {
                              if (spaceList.TryGetValue(strucCTblShentTongSuit, out var spaceFields))
                              {
                                  spaceFields.Add(j);
                              }
                              else
                              {
                                  spaceFields = new List<int>();
                                  spaceFields.Add(j);
                                  spaceList.Add(strucCTblShentTongSuit, spaceFields);
                              }
                          }
                      }
                      break;
                  }
                  case "NODEFINE":
                      // The whole split row is kept so SaveToFile can copy out cells[j] for each
                      // unknown column.
                      cellList[strucCTblShentTongSuit] = val;
                      break;
              }
              j++;
            }
            // A blank or unparsable Id gives key 0, which is accepted once like any other Id.
            if (!_AddItem(strucCTblShentTongSuit.m_nId, strucCTblShentTongSuit))
            {
                textBytes = null;
                return false;
            }
        }
        LSLog.Log(LSLogTag.TableLoad,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        textBytes = null;
        return true;
    }
    
    public void SaveToFile()
    {
      if (string.IsNullOrEmpty(filePath)) return;

      sb = new StringBuilder();
      sb.Append(oVecLines[0]);
      sb.AppendLine();
      sb.Append(oVecLines[1]);
      sb.AppendLine(); 
    
      // Writes one output row per stored Id.
      foreach (KeyValuePair<int, StrucCTblShentTongSuit> line in m_hTblShentTongSuit)
      {
            StrucCTblShentTongSuit e = line.Value;
            bool haveSpace = spaceList.TryGetValue(e, out var spaceFields);
            for (int j = 0,len = anIndex.Count; j < len; j++)
            {
                // Numeric cells that were blank at load go out empty, the Id column included.
                if(haveSpace && spaceFields.Contains(j))
                {
                    sb.Append("");
                }
                else
                {
                    switch(anIndex[j])
                    {
                        case "Id":
                            sb.Append(e.m_nId.ToString());
                            break;
                        case "Suit":
                            sb.Append(e.m_nSuit.ToString());
                            break;
                        case "Name":
                            sb.Append(e.m_strName.ToString());
                            break;
                        case "Desc":
                            sb.Append(e.m_strDesc.ToString());
                            break;
                        case "SuitPartCount":
                            sb.Append(e.m_nSuitPartCount.ToString());
                            break;
                        case "Effect":
                            sb.Append(e.m_strEffect.ToString());
                            break;
                        case "EffectScore":
                            sb.Append(e.m_nEffectScore.ToString());
                            break;
                        case "NODEFINE":
                            string[] cells;
                            // A row with no stored cells, or too few, gets an empty cell here.
                            if (cellList.TryGetValue(e, out cells) && j < cells.Length) sb.Append(cells[j]);
                            break;
                    }
                }
                
                // Tabs separate cells and CRLF ends each row. The width comes from anIndex.
                if(j < anIndex.Count - 1)
                    sb.Append("\t");
                else
                {
                    sb.Append("\r\n");
                }
            }
      }

      // Clears attributes such as read-only before the file is overwritten.
      if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
      // false replaces existing content, and the text is written as UTF-16 little-endian.
      StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
      sw.Write(sb); 
      sw.Close();
      sw.Dispose();
    }
    
    /// <summary>
    /// Shared resource path; any "$area$" in it is replaced by the area argument.
    /// </summary>
    public static string m_strFile = "gamedata/tbdata/table/shentongsuit";
  
    /// <summary>
    /// Column index to name, or NODEFINE for unknown names. Its count fixes the cells written per
    /// row.
    /// </summary>
    Dictionary<int, string> anIndex = new Dictionary<int, string>();
    /// <summary>
    /// Column indexes of numeric cells that were blank, for each row object.
    /// </summary>
    Dictionary<StrucCTblShentTongSuit, List<int>> spaceList = new Dictionary<StrucCTblShentTongSuit, List<int>>();
    // The cells of each row that has a NODEFINE column, so the save writes those cells back.
    Dictionary<StrucCTblShentTongSuit, string[]> cellList = new Dictionary<StrucCTblShentTongSuit, string[]>();
    /// <summary>
    /// Only membership and the count are checked; the file's column order is read from its header.
    /// </summary>
    public List<string> keyList = new List<string>()
    {
        "Id",
        "Suit",
        "Name",
        "Desc",
        "SuitPartCount",
        "Effect",
        "EffectScore",
    };

    /// <summary>
    /// Returns the row for nId, or null when it was not loaded.
    /// </summary>
    public StrucCTblShentTongSuit Get(int nId)
    {
        if(m_hTblShentTongSuit.ContainsKey(nId))return m_hTblShentTongSuit[nId];
        return null;
    }

    /// <summary>
    /// Rejects any Id already present, including 0, so a second blank Id fails the load.
    /// </summary>
    public bool _AddItem(int nId, StrucCTblShentTongSuit poItem)
    {
        if(Get(nId) != null)
        {
            // The cast to uint shows a negative Id as a large number: -1 is logged as 4294967295.
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nId {1} repeat", m_strFile, ((uint)nId)));
            return false;
        }
        m_hTblShentTongSuit.Add(nId, poItem);
        return true;
    }
  }
}
