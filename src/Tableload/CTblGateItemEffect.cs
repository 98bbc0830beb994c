/*
 * Loads the tab-separated effect table into m_hTblGateItemEffect, where each EffectId maps to a
 * list of rows, and can write that table back out as a UTF-16 text file. The bytes come either
 * from PreLoadFileBundle's bundle read or, when none are waiting, from LoadTableTxt inside
 * LoadFromFile, which is also the only place the save path is set. LoadFromFile maps header
 * columns to fields through anIndex, records blank numeric cells in spaceList and unknown-column
 * rows in cellList, and passes each row to _AddItem, where a blank or zero EffectId joins the
 * group of the row before it. SaveToFile reuses those maps and the stored header lines, so it
 * depends on a prior LoadFromFile.
 */
using System;
using System.IO;
using GameData;
using System.Collections.Generic;
using System.Text;

namespace Tableload
{
    public class CTblGateItemEffect
    {
        /// <summary>
        /// Resource path without extension, passed to both loaders. It has no $area$ token, so the
        /// Replace calls leave it unchanged. Its first nine characters, "gamedata/", are cut off
        /// when the save path is built.
        /// </summary>
        public static string m_strFile   = "gamedata/tbdata/table/gateitemeffect";
        /// <summary>
        /// Static, so it is shared by every instance; LoadFromFile resets it. It holds the last
        /// non-zero EffectId that _AddItem stored.
        /// </summary>
        public static int    m_nLastKey = 0;
        /// <summary>
        /// Target file of SaveToFile. It is assigned only in LoadFromFile, and only when that call
        /// reads the bytes through LoadTableTxt.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Maps column position to column key, built from the second header line. Each key is
        /// either a keyList entry or NODEFINE. The row parser and SaveToFile both walk columns by
        /// this map, so a save keeps the file's own column order, not the order of keyList.
        /// </summary>
        private Dictionary<int,  string> anIndex  = new Dictionary<int, string>();
		/// <summary>
		/// For each parsed row object, this holds the column positions of numeric cells that were
		/// blank in the file. SaveToFile writes those positions back as empty cells instead of "0".
		/// </summary>
		private Dictionary<StrucCTblGateItemEffect, List<int>> spaceList = new Dictionary<StrucCTblGateItemEffect, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblGateItemEffect, string[]> cellList = new Dictionary<StrucCTblGateItemEffect, string[]>();
        private List<string> oVecLines;
        /// <summary>
        /// Maps an EffectId to all rows carrying it, in file order. A row whose EffectId cell is
        /// blank, zero or not a number is appended to the list of the most recent new id.
        /// </summary>
        public Dictionary<int,  List<StrucCTblGateItemEffect>> m_hTblGateItemEffect = new Dictionary<int, List<StrucCTblGateItemEffect>> ();
        /// <summary>
        /// Known column names. The parser uses them to test each header name and to compare the
        /// column count. Parsing follows the header's order, so the order here has no effect.
        /// </summary>
        public List<string> keyList = new List<string> {"EffectId","Name","Icon","Desc","DescNote","Level","BaseConsume","AddConsume","BuffId","BuffLvType","BaseAttr","AddAttr","AddAttrDes","CDSub","UseCountAdd","DamageAdd","UnlockLevel","UnlockStar","PreEffectId"};
        /// <summary>
        /// Created anew on each SaveToFile and left holding the text that was last written.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Raw bytes waiting to be parsed. LoadFromFile clears them once a load finishes, whether
        /// _AddItem rejected a row or all rows were added, so the next load fetches bytes again.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// Asks the table helper for the bundle bytes and keeps them in textBytes, so the next
        /// LoadFromFile parses them instead of calling LoadTableTxt. The callback, when given,
        /// receives m_strFile after the bytes are stored.
        /// </summary>
        public void PreLoadFileBundle(string path = "",string area = "land",Action<string> callback = null)
        {
            string filename = m_strFile.Replace("$area$",area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync (filename,(bytes)=>
            {
                textBytes = bytes;
                if(callback != null)
                    callback(m_strFile);
            });
        }
        /// <summary>
        /// Rebuilds every table map from scratch. It returns false when no bytes are available or
        /// when _AddItem rejects a row. After a failed load, the rows added before the failing one
        /// remain in m_hTblGateItemEffect.
        /// </summary>
        public bool LoadFromFile(string path = "",string area = "land")
        {
            m_hTblGateItemEffect.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
			spaceList.Clear ();
			cellList.Clear ();
            oVecLines = new List<string>();
            string filename = m_strFile.Replace("$area$",area);
            // Bytes from PreLoadFileBundle take priority. Only this branch reads through
            // LoadTableTxt and records filePath; for example, path "data/" gives
            // "data/tbdata/table/gateitemeffect.txt".
            if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,filename);
                filePath = path + filename.Substring (9) + ".txt";
            }
            if(textBytes==null)
                return false;
            
            // A StreamReader given no encoding detects a byte order mark and otherwise decodes as
            // UTF-8, so it also reads the UTF-16 file that SaveToFile writes.
            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);
            // The first header line is stored before the loop, so oVecLines[0] holds it and later
            // lines follow in file order.
            string line = sr.ReadLine();
            oVecLines.Add(line);
            while(line != null)
            {
                line = sr.ReadLine();
                // A blank line is logged with its 1-based row number; after three stored lines,
                // the next blank one is reported as row 4. It is still stored, so oVecLines index
                // i stays file row i + 1, and the parse loop later skips it.
                if(line != null &&string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count + 1);
                if(line != null)
                    oVecLines.Add(line);
            }
            sr.Close();
            // The second line holds the column keys. A column-count mismatch is only logged, and
            // parsing goes on with whatever columns the header names.
            string[] strs = oVecLines[1].Split('\t');
            if(strs.Length != keyList.Count)
            {
				LSLog.Log(LSLogTag.Table,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
            }
            
            // For example, a header with an extra column "Foo" at position 19 maps 19 to NODEFINE,
            // while the known keys at other positions keep their names.
            for (uint i = 0; i < strs.Length; i++)
            {
                string key = strs[i];
                if(!keyList.Contains(key))
                {
					LSLog.Log(LSLogTag.Table,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile,strs[i]));
                    // Unknown columns are mapped to NODEFINE so their cells are kept on load and
                    // written back on save.
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }
            }
            
            // Data starts at index 2, after the two header lines, so i + 1 in the error messages
            // is the 1-based file row. Lines holding only whitespace are skipped here as well.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] strContent = oVecLines[(int)i].Split('\t');
                StrucCTblGateItemEffect item = new StrucCTblGateItemEffect();
                // Cells beyond the header's column count are dropped. A row shorter than the
                // header leaves its remaining fields as the new item already has them.
                for (int index = 0, max = strContent.Length; index < max; index++)
                {
                    string str = strContent[index];
                    if (index > anIndex.Count - 1)
                        continue;
                    switch (anIndex[index])
                    {
                    // Numeric columns share one pattern. A blank cell sets the field to 0 and
                    // records its column in spaceList. A non-numeric cell logs an error and,
                    // because TryParse writes 0 on failure, also yields 0, but it is not recorded,
                    // so a save writes "0" there. A 0 EffectId, by either path, makes _AddItem
                    // attach this row to the previous group.
                    case "EffectId":
                        {
                            if(str.Length > 0)
                            {
                                if(!int.TryParse(str, out item.m_nEffectId))
                                {
                                    if(!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nEffectId");
                                }
                            }
                            else
                            {
                                item.m_nEffectId = 0;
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
                    case "Name":
                        {
                            // index is already below strs.Length here, because anIndex has one
                            // entry per header column. Text cells are therefore copied exactly as
                            // they are, empty ones included.
                            if(strs.Length > index)
                            {
                                item.m_strName = str;
                            }
                            break;
                        }
                    case "Icon":
                        {
                            if(strs.Length > index)
                            {
                                item.m_strIcon = str;
                            }
                            break;
                        }
                    case "Desc":
                        {
                            if(strs.Length > index)
                            {
                                item.m_strDesc = str;
                            }
                            break;
                        }
                    case "DescNote":
                        {
                            if(strs.Length > index)
                            {
                                item.m_strDescNote = str;
                            }
                            break;
                        }
                    // Same pattern as EffectId: a blank Level becomes 0 and is written back empty,
                    // while unparsable text becomes 0 and is written back as "0".
                    case "Level":
                        {
                            if(str.Length > 0)
                            {
                                if(!int.TryParse(str, out item.m_nLevel))
                                {
                                    if(!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nLevel");
                                }
                            }
                            else
                            {
                                item.m_nLevel = 0;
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
                    case "BaseConsume":
                        {
                            if(strs.Length > index)
                            {
                                item.m_strBaseConsume = str;
                            }
                            break;
                        }
                    case "AddConsume":
                        {
                            if(strs.Length > index)
                            {
                                item.m_strAddConsume = str;
                            }
                            break;
                        }
                    case "BuffId":
                        {
                            if(str.Length > 0)
                            {
                                if(!int.TryParse(str, out item.m_nBuffId))
                                {
                                    if(!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nBuffId");
                                }
                            }
                            else
                            {
                                item.m_nBuffId = 0;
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
                    case "BuffLvType":
                        {
                            if(str.Length > 0)
                            {
                                if(!int.TryParse(str, out item.m_nBuffLvType))
                                {
                                    if(!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nBuffLvType");
                                }
                            }
                            else
                            {
                                item.m_nBuffLvType = 0;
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
                    case "BaseAttr":
                        {
                            if(strs.Length > index)
                            {
                                item.m_strBaseAttr = str;
                            }
                            break;
                        }
                    case "AddAttr":
                        {
                            if(strs.Length > index)
                            {
                                item.m_strAddAttr = str;
                            }
                            break;
                        }
                    case "AddAttrDes":
                        {
                            if(strs.Length > index)
                            {
                                item.m_strAddAttrDes = str;
                            }
                            break;
                        }
                    case "CDSub":
                        {
                            if(str.Length > 0)
                            {
                                if(!int.TryParse(str, out item.m_nCDSub))
                                {
                                    if(!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nCDSub");
                                }
                            }
                            else
                            {
                                item.m_nCDSub = 0;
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
                    case "UseCountAdd":
                        {
                            if(str.Length > 0)
                            {
                                if(!int.TryParse(str, out item.m_nUseCountAdd))
                                {
                                    if(!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nUseCountAdd");
                                }
                            }
                            else
                            {
                                item.m_nUseCountAdd = 0;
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
                    case "DamageAdd":
                        {
                            if(strs.Length > index)
                            {
                                item.m_strDamageAdd = str;
                            }
                            break;
                        }
                    case "UnlockLevel":
                        {
                            if(str.Length > 0)
                            {
                                if(!int.TryParse(str, out item.m_nUnlockLevel))
                                {
                                    if(!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nUnlockLevel");
                                }
                            }
                            else
                            {
                                item.m_nUnlockLevel = 0;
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
                    case "UnlockStar":
                        {
                            if(str.Length > 0)
                            {
                                if(!int.TryParse(str, out item.m_nUnlockStar))
                                {
                                    if(!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nUnlockStar");
                                }
                            }
                            else
                            {
                                item.m_nUnlockStar = 0;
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
                    case "PreEffectId":
                        {
                            if(str.Length > 0)
                            {
                                if(!int.TryParse(str, out item.m_nPreEffectId))
                                {
                                    if(!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nPreEffectId");
                                }
                            }
                            else
                            {
                                item.m_nPreEffectId = 0;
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
                        case "NODEFINE":
                        {
                            // Stores the whole split row, not only this cell, keyed by the item.
                            // Several unknown columns in one row set the same array again, and
                            // SaveToFile picks each cell out by its column position.
                            cellList[item] = strContent;
                            break;
                        }
                    }
                }
                // _AddItem decides the grouping, and a repeated non-zero EffectId stops the load
                // here. Clearing textBytes makes the next call fetch bytes again instead of
                // reusing these.
                if (!_AddItem(item.m_nEffectId, item))
                {
                    textBytes = null;
                    return false;
                }
            }
			// The logged line count includes both header lines and any blank lines.
			LSLog.Log(LSLogTag.Table,string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile,oVecLines.Count,keyList.Count));
            textBytes =null;
            return true;
        }
        /// <summary>
        /// Rebuilds the text from the two stored header lines and the parsed items, one line per
        /// item with columns in anIndex order. It then overwrites filePath as UTF-16 with a byte
        /// order mark. Changes made to items in m_hTblGateItemEffect since the load are what get
        /// written.
        /// </summary>
        public void SaveToFile()
        {
            // filePath is null, not "", when the bytes came from PreLoadFileBundle, so this check
            // skips the save.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);sb.AppendLine();
            sb.Append(oVecLines[1]);sb.AppendLine();
            // Groups are written one after another, each group's rows in list order. t1 is a row's
            // position within its EffectId group.
            foreach (KeyValuePair<int,  List<StrucCTblGateItemEffect>> keypair in m_hTblGateItemEffect)
            {
                for (int t1 = 0;t1<keypair.Value.Count;t1++)
                {
                    StrucCTblGateItemEffect item = keypair.Value[t1];
					List<int> tempVec;
					bool isTemp = spaceList.TryGetValue (item, out tempVec);
                    for (int i = 0, max = anIndex.Count; i < max; i++)
                    {
                        // Cells recorded as blank during the load go out empty again, except at
                        // column 0 of each group's first row.
                        if ((t1 != 0||i!=0) &&isTemp && tempVec.Contains(i))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[i])
                            {
                            case "EffectId":
							{
								// Only a group's first row carries the id. Later rows are written
								// empty, so they reload as continuations of it; for example, group
								// 7 with three rows saves its EffectId cells as 7, "", "".
								if (t1 == 0)
									sb.Append(item.m_nEffectId.ToString());
								else
									sb.Append("");
								break;
							}
                            case "Name":
							{
								sb.Append(item.m_strName.ToString());
								break;
							}
                            case "Icon":
							{
								sb.Append(item.m_strIcon.ToString());
								break;
							}
                            case "Desc":
							{
								sb.Append(item.m_strDesc.ToString());
								break;
							}
                            case "DescNote":
							{
								sb.Append(item.m_strDescNote.ToString());
								break;
							}
                            case "Level":
							{
								sb.Append(item.m_nLevel.ToString());
								break;
							}
                            case "BaseConsume":
							{
								sb.Append(item.m_strBaseConsume.ToString());
								break;
							}
                            case "AddConsume":
							{
								sb.Append(item.m_strAddConsume.ToString());
								break;
							}
                            case "BuffId":
							{
								sb.Append(item.m_nBuffId.ToString());
								break;
							}
                            case "BuffLvType":
							{
								sb.Append(item.m_nBuffLvType.ToString());
								break;
							}
                            case "BaseAttr":
							{
								sb.Append(item.m_strBaseAttr.ToString());
								break;
							}
                            case "AddAttr":
							{
								sb.Append(item.m_strAddAttr.ToString());
								break;
							}
                            case "AddAttrDes":
							{
								sb.Append(item.m_strAddAttrDes.ToString());
								break;
							}
                            case "CDSub":
							{
								sb.Append(item.m_nCDSub.ToString());
								break;
							}
                            case "UseCountAdd":
							{
								sb.Append(item.m_nUseCountAdd.ToString());
								break;
							}
                            case "DamageAdd":
							{
								sb.Append(item.m_strDamageAdd.ToString());
								break;
							}
                            case "UnlockLevel":
							{
								sb.Append(item.m_nUnlockLevel.ToString());
								break;
							}
                            case "UnlockStar":
							{
								sb.Append(item.m_nUnlockStar.ToString());
								break;
							}
                            case "PreEffectId":
							{
								sb.Append(item.m_nPreEffectId.ToString());
								break;
							}
                            // Writes back the original text of an unknown column from the row's
                            // stored cells. A row with no stored cells, or with fewer cells than
                            // this position, gets an empty cell.
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            }
                        }
                        // A tab goes between columns and CRLF after the last one, so each item
                        // takes exactly one line whatever newline the source used.
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // Resets attributes such as read-only so the StreamWriter can open the existing file
            // for overwriting.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);  
            // With append set to false the file is truncated. Encoding.Unicode is UTF-16
            // little-endian, and the writer puts its byte order mark first.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);  
            sw.Write(sb);  
            sw.Close();  
            sw.Dispose();  
        }
        /// <summary>
        /// Returns the stored list itself, so adding to it or editing its items changes the table
        /// and the next save. The result is null for an unknown id.
        /// </summary>
        public List<StrucCTblGateItemEffect> Get(int nEffectId)
        {
            if (m_hTblGateItemEffect.ContainsKey(nEffectId))
                return m_hTblGateItemEffect[nEffectId];
            return null;
        }
        /// <summary>
        /// An ID of 0 means "continue the previous ID". m_nLastKey is reset by LoadFromFile, so
        /// a blank first-row ID fails the load.
        /// </summary>
        public bool _AddItem (int nEffectId, StrucCTblGateItemEffect poItem)
        {
            if (nEffectId == 0)
            {
                nEffectId = m_nLastKey;
                if (nEffectId == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                // The row's own EffectId is replaced by the inherited one; for example, a blank
                // row after id 12 ends up with m_nEffectId 12 in group 12.
                poItem.m_nEffectId = nEffectId;
                // Safe because m_nLastKey was stored together with its list in this load.
                Get (nEffectId).Add (poItem);
                return true;
            }
            else if (Get (nEffectId) != null)
            {
                // A non-zero id seen before ends the load. Only blank or zero ids can add more
                // rows to an existing group.
                LSLog.LogErrorFormat (string.Format ("Load File {0} failed, nEffectId:{1} is repeated!", m_strFile, nEffectId));
                return false;
            }
            List<StrucCTblGateItemEffect> item = new List<StrucCTblGateItemEffect>();
            item.Add (poItem);
            m_hTblGateItemEffect.Add (nEffectId, item);
            // Only a newly created group updates m_nLastKey, so continuation rows attach to the id
            // of the latest new group, not to a later continuation.
            m_nLastKey = nEffectId;
            return true;
        }
    }
}
