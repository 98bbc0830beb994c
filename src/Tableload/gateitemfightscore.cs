/*
 * Defines one fight-score row and the loader that reads the tab-separated gateitemfightscore table
 * into m_hTblGateItemFightScore, one row per ID, and can write it back as a UTF-16 text file. The
 * row class converts to and from binary streams with a matching field order. The loader takes
 * bytes from PreLoadFileBundle or, failing that, from LoadTableTxt, maps header columns through
 * anIndex, and notes blank numeric cells in spaceList and unknown-column rows in cellList.
 * SaveToFile reuses those maps and the stored header lines after a load. A blank ID is parsed as 0
 * and counts as an ordinary key, so any repeat stops the load.
 */
using System;
using System.IO;
using System.Collections.Generic;
using GameData;
using System.Text;
namespace Tableload
{
    /// <summary>
    /// The class does not override Equals or GetHashCode, so spaceList and cellList find a row by
    /// object identity. That lookup works in SaveToFile because the same instances are stored in
    /// m_hTblGateItemFightScore.
    /// </summary>
    [Serializable()]
    public class StrucCTblGateItemFightScore
    {
        public int m_nID;    // 编号
        public int m_nItemFightScore;    // 模块战力
        public string m_strStarFightScore;    // 星级累加战力
        public string m_strEffFightScore;    // 效能累加战力
        public StrucCTblGateItemFightScore()
        {
            m_nID = 0;    // 编号
            m_nItemFightScore = 0;    // 模块战力
            m_strStarFightScore = "";    // 星级累加战力
            m_strEffFightScore = "";    // 效能累加战力
        }
        /// <summary>
        /// Field order matches Serialize: two ints, then two strings through DataUtil.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_nItemFightScore = br.ReadInt32();
            m_strStarFightScore = DataUtil.ReadString(br);
            m_strEffFightScore = DataUtil.ReadString(br);
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nID);
            bw.Write(m_nItemFightScore);
            DataUtil.Write(bw, m_strStarFightScore);
            DataUtil.Write(bw, m_strEffFightScore);
        }
    }

    public class CTblGateItemFightScore
    {
        /// <summary>
        /// The first nine characters, "gamedata/", are cut off to form the save path under the load
        /// root. The string has no $area$ token for Replace to substitute.
        /// </summary>
        public static string m_strFile   = "gamedata/tbdata/table/gateitemfightscore";
        /// <summary>
        /// Assigned only when LoadFromFile reads through LoadTableTxt. Until then SaveToFile does
        /// nothing.
        /// </summary>
        private string filePath;
        private Dictionary<int,  string> anIndex  = new Dictionary<int, string>();
		/// <summary>
		/// For each parsed row object, the column positions of numeric cells left blank, so
		/// SaveToFile writes them back empty instead of "0".
		/// </summary>
		private Dictionary<StrucCTblGateItemFightScore, List<int>> spaceList = new Dictionary<StrucCTblGateItemFightScore, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblGateItemFightScore, string[]> cellList = new Dictionary<StrucCTblGateItemFightScore, string[]>();
        private List<string> oVecLines;
        /// <summary>
        /// Exactly one row per ID. A row with a blank or unparsable ID is stored under key 0.
        /// </summary>
        public Dictionary<int,  StrucCTblGateItemFightScore> m_hTblGateItemFightScore = new Dictionary<int, StrucCTblGateItemFightScore> ();
        /// <summary>
        /// Known column names. The parser uses them to test header names and the column count, and
        /// parsing follows the header's own order.
        /// </summary>
        public List<string> keyList = new List<string> {"ID","ItemFightScore","StarFightScore","EffFightScore"};
        public StringBuilder sb;
        byte[] textBytes;
        /// <summary>
        /// Keeps the bundle bytes in textBytes so the next LoadFromFile parses them instead of
        /// calling LoadTableTxt. The callback receives m_strFile once they are stored.
        /// </summary>
        public void PreLoadFileBundle(string path = "",string area = "land",Action<string> callback = null)
        {
            string filename = m_strFile.Replace("$area$",area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync (filename, (bytes) => {
                textBytes = bytes;
                if (callback != null)
                    callback (m_strFile);
            });
        }
        /// <summary>
        /// Clears all maps, reads every line, then parses the data lines after the two headers. It
        /// returns false when there are no bytes or when an ID repeats; rows added before a repeat
        /// stay in the table.
        /// </summary>
        public bool LoadFromFile(string path = "",string area = "land")
        {
            m_hTblGateItemFightScore.Clear();
            anIndex.Clear();
			spaceList.Clear ();
			cellList.Clear ();
            oVecLines = new List<string>();
            string filename = m_strFile.Replace("$area$",area);
            if(textBytes == null)
            {
                // Only this branch sets filePath; for example, path "data/" gives
                // "data/tbdata/table/gateitemfightscore.txt".
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,filename);
                filePath = path + filename.Substring (9) + ".txt";
            }
            if(textBytes==null)
                return false;
            
            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);
            string line = sr.ReadLine();
            oVecLines.Add(line);
            while(line != null)
            {
                line = sr.ReadLine();
                // Blank lines are logged with their 1-based row, Count + 1, and still stored so
                // that indexes match file rows. The parse loop skips them.
                if(line != null &&string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count + 1);
                if(line != null)
                    oVecLines.Add(line);
            }
            sr.Close();
            // The second line names the columns. A count mismatch is only logged, and columns that
            // keyList lacks are mapped to NODEFINE below.
            string[] strs = oVecLines[1].Split('\t');
            if(strs.Length != keyList.Count)
            {
				LSLog.Log(LSLogTag.Table,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
            }
            
            // anIndex is cleared at the start of each load.
            for (uint i = 0; i < strs.Length; i++)
            {
                string key = strs[i];
                if(!keyList.Contains(key))
                {
					LSLog.Log(LSLogTag.Table,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile,strs[i]));
                    key = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }
            }
            
            // Rows start after the two header lines, so i + 1 is the 1-based row shown in error
            // logs.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] strContent = oVecLines[(int)i].Split('\t');
                StrucCTblGateItemFightScore item = new StrucCTblGateItemFightScore();
                for (int index = 0, max = strContent.Length; index < max; index++)
                {
                    string str = strContent[index];
                    // Cells beyond the header's column count are ignored. A short row leaves its
                    // later fields at the constructor defaults of 0 and "".
                    if (index > anIndex.Count - 1)
                        continue;
                    switch (anIndex[index])
                    {
                    case "ID":
                        {
                            // A blank cell becomes 0 and its column is recorded for the save.
                            // Unparsable text logs an error and also becomes 0, because TryParse
                            // writes 0 on failure, but it is not recorded, so it is saved as "0".
                            if(str.Length > 0)
                            {
                                if(!int.TryParse(str, out item.m_nID))
                                {
                                    if(!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nID");
                                }
                            }
                            else
                            {
                                item.m_nID = 0;
								List<int> tempKeyList;
								if (spaceList.TryGetValue(item, out tempKeyList)) {
									tempKeyList.Add (index);
								} else {
									tempKeyList = new List<int> ();
									tempKeyList.Add (index);
									spaceList.Add (item, tempKeyList);
								}
                            }
                            break;
                        }
                    case "ItemFightScore":
                        {
                            if(str.Length > 0)
                            {
                                if(!int.TryParse(str, out item.m_nItemFightScore))
                                {
                                    if(!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nItemFightScore");
                                }
                            }
                            else
                            {
                                item.m_nItemFightScore = 0;
								List<int> tempKeyList;
								if (spaceList.TryGetValue(item, out tempKeyList)) {
									tempKeyList.Add (index);
								} else {
									tempKeyList = new List<int> ();
									tempKeyList.Add (index);
									spaceList.Add (item, tempKeyList);
								}
                            }
                            break;
                        }
                    case "StarFightScore":
                        {
                            // index is already below strs.Length because anIndex has one entry per
                            // header column, so text cells are copied as they are, empty ones
                            // included.
                            if(strs.Length > index)
                            {
                                item.m_strStarFightScore = str;
                            }
                            break;
                        }
                    case "EffFightScore":
                        {
                            if(strs.Length > index)
                            {
                                item.m_strEffFightScore = str;
                            }
                            break;
                        }
                        case "NODEFINE":
                        {
                            // Keeps the whole split row for this item. SaveToFile later takes each
                            // unknown column's cell from it by position.
                            cellList[item] = strContent;
                            break;
                        }
                    }
                }
                // A repeated ID, blank ones included, ends the load. Clearing textBytes makes the
                // next call fetch bytes again.
                if(!_AddItem (item.m_nID, item))
                {
                    textBytes = null;
                    return false;
                }
            }
			LSLog.Log(LSLogTag.Table,string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile,oVecLines.Count,keyList.Count));
            textBytes =null;
            return true;
        }
        /// <summary>
        /// Writes the two stored header lines, then one line per stored row with columns in anIndex
        /// order, and overwrites filePath as UTF-16 with a byte order mark. The load's StreamReader
        /// detects that mark when it reads the file back.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);sb.AppendLine();
            sb.Append(oVecLines[1]);sb.AppendLine();
            foreach (KeyValuePair<int,  StrucCTblGateItemFightScore> keypair in m_hTblGateItemFightScore)
            {
                StrucCTblGateItemFightScore item = keypair.Value;
				List<int> tempVec;
				bool isTemp = spaceList.TryGetValue (item, out tempVec);
                    for (int i = 0, max = anIndex.Count; i < max; i++)
                    {
                        // Every cell recorded as blank, the ID column included, goes out empty, so
                        // a blank ID reloads as 0 again.
                        if (isTemp&& tempVec.Contains(i))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[i])
                            {
                            case "ID":
							{
								sb.Append(item.m_nID.ToString());
								break;
							}
                            case "ItemFightScore":
							{
								sb.Append(item.m_nItemFightScore.ToString());
								break;
							}
                            case "StarFightScore":
							{
								sb.Append(item.m_strStarFightScore.ToString());
								break;
							}
                            case "EffFightScore":
							{
								sb.Append(item.m_strEffFightScore.ToString());
								break;
							}
                            // Writes back the original text of an unknown column. Rows without
                            // stored cells, or with too few, get an empty cell.
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            }
                        }
                        // A tab goes between columns and CRLF after the last, so each row takes
                        // one line.
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
            }
            // Resets attributes such as read-only so the existing file can be opened for
            // overwriting.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);  
            // With append set to false the file is truncated; Encoding.Unicode writes UTF-16
            // little-endian after its byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);  
            sw.Write(sb);  
            sw.Close();  
            sw.Dispose();  
        }
        /// <summary>
        /// Returns the stored row object itself, so edits to it appear in the next save. The result
        /// is null for an unknown ID.
        /// </summary>
        public StrucCTblGateItemFightScore Get(int nID)
        {
            if (m_hTblGateItemFightScore.ContainsKey(nID))
                return m_hTblGateItemFightScore[nID];
            return null;
        }
        /// <summary>
        /// Rejects any ID already present, 0 included, so two rows with blank IDs fail the load.
        /// The log casts the ID to uint, so -1 is shown as 4294967295.
        /// </summary>
        public bool _AddItem (int nID, StrucCTblGateItemFightScore poItem)
        {
            if (Get (nID) != null)
            {
                LSLog.LogErrorFormat (string.Format ("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
                return false;
            }
            m_hTblGateItemFightScore.Add (nID, poItem);
            return true;
        }
    }
}
