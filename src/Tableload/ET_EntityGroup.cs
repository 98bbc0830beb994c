/*
 * Loads a tab-separated table of entity groups into memory, where one id can own several rows, and
 * can write it back to a text file. PreLoadFileBundle can fetch the bytes ahead of time, and
 * LoadFromFile then uses them; otherwise LoadFromFile reads the file itself. LoadFromFile maps
 * header names to column positions, parses each data row into a StrucCTblEntityGroup and files it
 * through _AddItem. A row with a blank id joins the list of the last id added, so rows with ids 5,
 * blank, blank, 7 give id 5 three rows and id 7 one. SaveToFile rebuilds the text from the state
 * the last LoadFromFile left.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Tableload{
    #region 数据模型类
    /// <summary>
    /// A plain row holder whose constructor sets every int to 0 and Name to an empty string, the
    /// same values a blank cell leaves after LoadFromFile.
    /// </summary>
    [System.Serializable]
    public class StrucCTblEntityGroup{

        public	int		m_nid;
        public	int		m_nGroupType;
        public	int		m_npid;
        public	string		m_strName;
        public	int		m_nReviveSkillId;
        public	int		m_nWaitReviveTime;


        public StrucCTblEntityGroup()
        {

            m_nid = 0	;
            m_nGroupType = 0	;
            m_npid = 0	;
            m_strName = "";
            m_nReviveSkillId = 0	;
            m_nWaitReviveTime = 0	;

        }

        /// <summary>
        /// Reads the fields in the exact order Serialize writes them (int, int, int, string, int,
        /// int), so the two methods must change together or the binary round trip breaks.
        /// </summary>
        public void     Deserialize(System.IO.BinaryReader br)
        {

            m_nid = br.ReadInt32();
            m_nGroupType = br.ReadInt32();
            m_npid = br.ReadInt32();
            m_strName = GameData.DataUtil.ReadString(br);
            m_nReviveSkillId = br.ReadInt32();
            m_nWaitReviveTime = br.ReadInt32();

        }

        public void     Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nid);
            bw.Write(m_nGroupType);
            bw.Write(m_npid);
            GameData.DataUtil.Write(bw, m_strName);
            bw.Write(m_nReviveSkillId);
            bw.Write(m_nWaitReviveTime);

        }

        

    }
	#endregion


	#region 数据访问类
	public class CTblEntityGroup{
        #region 属性
        /// <summary>
        /// Keyed by id; each list holds the row that carried the id first, then any following rows
        /// whose id cell was blank or unparsed, in file order.
        /// </summary>
        public	Dictionary<int, List<StrucCTblEntityGroup>>	m_hTblEntityGroup = new Dictionary<int, List<StrucCTblEntityGroup>>();		//数据集合
        /// <summary>
        /// Maps column position to header name, or to "NODEFINE" for a header not in keyList;
        /// SaveToFile walks it so cells go back in the file's own column order.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();//for load
        /// <summary>
        /// For each row object, the column positions whose cells were empty in the file; the keys
        /// are the parsed instances themselves, so only those exact objects match in SaveToFile.
        /// </summary>
        private Dictionary<StrucCTblEntityGroup, List<int>> spaceList = new Dictionary<StrucCTblEntityGroup, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblEntityGroup, string[]> cellList = new Dictionary<StrucCTblEntityGroup, string[]>();
        /// <summary>
        /// LoadFromFile drops the first nine characters of this path, "gamedata/", to build the
        /// save path.
        /// </summary>
        public	static string	m_strFile	= "gamedata/tbdata/table/entity_group";	//数据文件
        /// <summary>
        /// Static, so it is shared by every instance; LoadFromFile resets it. It holds the last
        /// non-blank id added and is what a blank id inherits.
        /// </summary>
        public static int m_nLastKey = 0;
        /// <summary>
        /// Header names this class can parse; any other header is read as NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>() { "id", "GroupType", "pid", "Name", "ReviveSkillId", "WaitReviveTime" };
        private string filePath;
		/// <summary>
		/// Every line read, empty ones included: index 0 is the first line, index 1 the header, the
		/// rest data rows; SaveToFile copies 0 and 1 back verbatim.
		/// </summary>
		private List<string> oVecLines;
        public System.Text.StringBuilder sb;
        #endregion

        #region Load and Save
        /// <summary>
        /// Bytes from PreLoadFileBundle waiting for LoadFromFile, which sets this back to null when
        /// it finishes or fails on a key, so each preload feeds one load.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// The callback receives m_strFile, not the area-substituted path. Call LoadFromFile only
        /// after the callback has run, or it finds textBytes null and reads the file itself.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            string strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) => 
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        /// <summary>
        /// Returns false when no bytes are found or when _AddItem rejects a row; in the second case
        /// the rows parsed so far stay in the table.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clearing first makes a reload replace the table rather than merge with it; anIndex
            // is cleared too.
            m_hTblEntityGroup.Clear();
            anIndex.Clear();
            // Resetting here means a blank id in the first data row cannot attach to a group left
            // from an earlier load.
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string strFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                // filePath is set only on this branch, so a table loaded from preloaded bytes has
                // no save path and SaveToFile does nothing; with path "" it becomes
                // "tbdata/table/entity_group.txt".
                filePath = path + strFile.Substring(9) + ".txt";
            }

            if (textBytes == null) return false;

            System.IO.Stream fs = new System.IO.MemoryStream(textBytes);
            System.IO.StreamReader sr = new System.IO.StreamReader(fs);

            string strLine;
            strLine = sr.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = sr.ReadLine();
                // Empty rows are logged but still kept in oVecLines; they are skipped as data rows
                // below.
                if(strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }

            sr.Close();

            // Columns are matched by header name, not position, so the file may reorder columns
            // freely; unknown names map to NODEFINE and their cells are kept for the save.
            string[] vstrKeys = oVecLines[1].Split('\t');               //分割字段成一个行数组
            // A header count that differs from keyList only logs a message; loading carries on
            // with name matching.
            if(vstrKeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Default, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < vstrKeys.Length; i++)
            {
                string key = vstrKeys[i];
                
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Default, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, vstrKeys[i]));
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

            // Data starts at index 2, and i + 1 in the error logs is the 1-based row number in the
            // file.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] strItem = oVecLines[(int)i].Split('\t');
            
                StrucCTblEntityGroup poT = new StrucCTblEntityGroup();
                for (int j = 0, n = strItem.Length; j < n; j++)
                {
                    string str = strItem[j];
                    // Cells past the last header column are ignored; a row shorter than the header
                    // leaves the missing fields at their defaults without marking them in
                    // spaceList.
                    if (j > anIndex.Count - 1) continue;
                    switch (anIndex[j])
                    {
                        case "id":
                            if (str.Length > 0)
                            {
                                // TryParse leaves 0 in the field when it fails, so a non-numeric
                                // id is logged and then handled by _AddItem like a blank one.
                                if (!int.TryParse(str, out poT.m_nid))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nid");
                                }
                            }
                            else
                            {
                                // The empty id cell is recorded in spaceList so SaveToFile writes
                                // it empty again, and _AddItem will attach the row to the last
                                // group.
                                poT.m_nid = 0;
                                if (spaceList.TryGetValue(poT, out var list))
                                    list.Add(j);
                                else
                                {
                                    list = new List<int>();
                                    list.Add(j);
                                    spaceList.Add(poT, list);
                                }
                            }
                            break;
                        case "GroupType":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poT.m_nGroupType))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGroupType");
                                }
                            }
                            else
                            {
                                // Handled like a blank id: the field stays 0 and column j is
                                // remembered as blank for the save.
                                poT.m_nGroupType = 0;
                                if (spaceList.TryGetValue(poT, out var list))
                                    list.Add(j);
                                else
                                {
                                    list = new List<int>();
                                    list.Add(j);
                                    spaceList.Add(poT, list);
                                }
                            }
                            break;
                        case "pid":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poT.m_npid))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "npid");
                                }
                            }
                            else
                            {
                                poT.m_npid = 0;
                                if (spaceList.TryGetValue(poT, out var list))
                                    list.Add(j);
                                else
                                {
                                    list = new List<int>();
                                    list.Add(j);
                                    spaceList.Add(poT, list);
                                }
                            }
                            break;
                        case "Name":
                            if (vstrKeys.Length > j)
                            {

                        // Name takes the raw cell text, so an empty cell gives "" and is not
                        // recorded in spaceList.
                        poT.m_strName = (str);
                            }
                            break;
                        case "ReviveSkillId":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poT.m_nReviveSkillId))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nReviveSkillId");
                                }
                            }
                            else
                            {
                                poT.m_nReviveSkillId = 0;
                                if (spaceList.TryGetValue(poT, out var list))
                                    list.Add(j);
                                else
                                {
                                    list = new List<int>();
                                    list.Add(j);
                                    spaceList.Add(poT, list);
                                }
                            }
                            break;
                        case "WaitReviveTime":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poT.m_nWaitReviveTime))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nWaitReviveTime");
                                }
                            }
                            else
                            {
                                poT.m_nWaitReviveTime = 0;
                                if (spaceList.TryGetValue(poT, out var list))
                                    list.Add(j);
                                else
                                {
                                    list = new List<int>();
                                    list.Add(j);
                                    spaceList.Add(poT, list);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // The whole split row is stored, not one cell, so SaveToFile can index
                            // it by column position; several NODEFINE columns share this one
                            // array.
                            cellList[poT] = strItem;
                            break;
                    }//switch结束
                }

                // An id of 0 here (blank, unparsed or literally 0) makes _AddItem join the row to
                // the last group instead of opening a new one.
                if (!_AddItem(poT.m_nid, poT))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Default, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes UTF-16 text with CRLF row ends: the two lines kept from the last load, then one
        /// line per row, group by group in list order. Does nothing when filePath is empty.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new System.Text.StringBuilder();
            sb.Append(oVecLines[0]);    //info
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var dicV in m_hTblEntityGroup)
            {
                for (int k = 0; k < dicV.Value.Count; k++)
                {
                    var tmpT = dicV.Value[k];
                    //空格
                    bool isRepeated = spaceList.TryGetValue(tmpT, out var list);
                    for (int j = 0, n = anIndex.Count; j < n; j++)
                    {
                        // The first cell of a group's first row is never forced blank, so the id
                        // that opens each group is always written.
                        if (k != 0 || j != 0)
                        {
                            if (isRepeated && list.Contains(j))
                            {
                                // A cell that was blank in the file is written blank again, even
                                // if its field was changed in memory after the load.
                                sb.Append(j < anIndex.Count - 1 ? "\t" : "\r\n");
                                continue;
                            }
                        }
                        switch (anIndex[j])
                        {
                            case "id":
                                // Rows after the first in a group get an empty id cell, which is
                                // what makes them reload into the same group.
                                if (k == 0) sb.Append(tmpT.m_nid.ToString());
                                else sb.Append("");
                                break;
                            case "GroupType":
                                sb.Append(tmpT.m_nGroupType.ToString());
                                break;
                            case "pid":
                                sb.Append(tmpT.m_npid.ToString());
                                break;

                            case "Name":
                                sb.Append(tmpT.m_strName.ToString());
                                break;
                            case "ReviveSkillId":
                                sb.Append(tmpT.m_nReviveSkillId.ToString());
                                break;
                            case "WaitReviveTime":
                                sb.Append(tmpT.m_nWaitReviveTime.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Without a cellList entry for the row, or when its stored cells
                                // are fewer than j + 1, the cell is left empty.
                                if (cellList.TryGetValue(tmpT, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                        if (j < anIndex.Count - 1) sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }//for(j
                }
            }//foreach(
            // Clears attributes such as read-only so the writer below can open the file for
            // overwrite.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            // The false argument overwrites rather than appends; Encoding.Unicode writes UTF-16
            // little-endian with a byte order mark.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }
        #endregion

        /// <summary>
        /// Returns the stored list itself or null for an id never added, so adding to the returned
        /// list changes the table.
        /// </summary>
        public List<StrucCTblEntityGroup>	Get(int nid){
            if(m_hTblEntityGroup.ContainsKey(nid))
                return m_hTblEntityGroup[nid];
            return null;
        }
        
        #region _AddItem(int, poItem	)	添加数据
        //索引重名称
        public	bool	_AddItem(int nid,StrucCTblEntityGroup poItem)
        {
            if (nid == 0)
            {
                nid = m_nLastKey;
                // m_nLastKey is 0 when no nonzero id has been added since it was last reset, as
                // for a blank id in the first data row; the load then fails.
                if (nid == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                else
                {
                    // The row takes the group id, so after loading m_nid holds the key the row is
                    // filed under, not 0.
                    poItem.m_nid = nid;
                    Get(nid).Add(poItem);
                    return true;
                }
            }
            else
            {
                // A nonzero id already in the table fails the load; repeated rows must leave the
                // id cell blank under the first one.
                if (Get(nid) != null)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, nid:{1} is repeated!", m_strFile, nid));
                    return false;
                }
                else
                {
                    var li = new List<StrucCTblEntityGroup>();
                    li.Add(poItem);
                    m_hTblEntityGroup.Add(nid, li);
                    // Only a new group moves m_nLastKey, so every continuation row keeps joining
                    // the group that opened the run.
                    m_nLastKey = nid;
                    return true;
                }

            }
        }
        #endregion

	}
	#endregion
}
