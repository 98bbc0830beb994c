/*
 * Loads a tab-separated table that maps a group type to a description and a behavior string, one
 * row per group type, and can write it back. LoadFromFile takes bytes from PreLoadFileBundle or
 * reads the file itself and records the save path. Columns are matched by header name, each data
 * row becomes a StrucCTblEntityGroupBehavior, and _AddItem files it under its GroupType, failing
 * the load on any repeat. SaveToFile rebuilds the text from what the last load recorded.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Tableload{
    #region 数据模型类
    /// <summary>
    /// One row; Deserialize and Serialize share the order int, string, string, so they must be
    /// changed together.
    /// </summary>
    [System.Serializable]
    public class StrucCTblEntityGroupBehavior{

        public	int		m_nGroupType;
        public	string		m_strDesc;
        public	string		m_strGroupBehavior;


        public StrucCTblEntityGroupBehavior()
        {

            m_nGroupType = 0	;
            m_strDesc = "";
            m_strGroupBehavior = "";

        }

        public void     Deserialize(System.IO.BinaryReader br)
        {

            m_nGroupType = br.ReadInt32();
            m_strDesc = GameData.DataUtil.ReadString(br);
            m_strGroupBehavior = GameData.DataUtil.ReadString(br);

        }

        public void     Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nGroupType);
            GameData.DataUtil.Write(bw, m_strDesc);
            GameData.DataUtil.Write(bw, m_strGroupBehavior);

        }

        

    }
	#endregion


	#region 数据访问类
	public class CTblEntityGroupBehavior{
        #region 属性
        /// <summary>
        /// One entry per GroupType; there are no continuation rows here, so a blank key is just key
        /// 0.
        /// </summary>
        public	Dictionary<int, StrucCTblEntityGroupBehavior>	m_hTblEntityGroupBehavior = new Dictionary<int, StrucCTblEntityGroupBehavior>();		//数据集合
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();//for load
        /// <summary>
        /// Per row object, the column positions that were empty in the file, used to write them
        /// empty again.
        /// </summary>
        private Dictionary<StrucCTblEntityGroupBehavior, List<int>> spaceList = new Dictionary<StrucCTblEntityGroupBehavior, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblEntityGroupBehavior, string[]> cellList = new Dictionary<StrucCTblEntityGroupBehavior, string[]>();
        public	static string	m_strFile	= "gamedata/tbdata/table/entity_group_behavior";	//数据文件
        /// <summary>
        /// Header names this class parses; any other header becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>() { "GroupType", "Desc", "GroupBehavior" };
        private string filePath;
		/// <summary>
		/// All lines read: index 0 is the first line, 1 the header, then data; the save copies 0
		/// and 1 verbatim.
		/// </summary>
		private List<string> oVecLines;
        public System.Text.StringBuilder sb;
        #endregion

        #region Load and Save
        /// <summary>
        /// Preloaded bytes, used once by LoadFromFile and then cleared.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// The callback gets m_strFile; call LoadFromFile after it has run, or LoadFromFile reads
        /// the file itself.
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
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clears all per-load state so a reload replaces the table instead of merging with it.
            m_hTblEntityGroupBehavior.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string strFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                // Set only when the bytes are read here; with path "" the save path is
                // "tbdata/table/entity_group_behavior.txt", and after a preload it stays unset so
                // SaveToFile does nothing.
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
                // Empty lines are logged but kept in oVecLines, and skipped as rows.
                if(strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }

            sr.Close();

            // Line 1 is the header; columns are found by name, and names not in keyList are read
            // as NODEFINE and their cells are kept for the save.
            string[] vstrKeys = oVecLines[1].Split('\t');               //分割字段成一个行数组
            // A count mismatch only logs; columns are still matched by name.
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

            // Data rows start at index 2; i + 1 in the logs is the 1-based row number in the file.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] strItem = oVecLines[(int)i].Split('\t');
            
                StrucCTblEntityGroupBehavior poT = new StrucCTblEntityGroupBehavior();
                for (int j = 0, n = strItem.Length; j < n; j++)
                {
                    string str = strItem[j];
                    if (j > anIndex.Count - 1) continue;
                    switch (anIndex[j])
                    {
                        case "GroupType":
                            if (str.Length > 0)
                            {
                                // A failed parse leaves 0 and logs an error; a blank cell also
                                // gives 0 but is marked in spaceList.
                                if (!int.TryParse(str, out poT.m_nGroupType))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGroupType");
                                }
                            }
                            else
                            {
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
                        case "Desc":
                            if (vstrKeys.Length > j)
                            {

                        // Text columns take the cell as it is; an empty cell stays "" without a
                        // spaceList entry.
                        poT.m_strDesc = (str);
                            }
                            break;
                        case "GroupBehavior":
                            if (vstrKeys.Length > j)
                            {

                        poT.m_strGroupBehavior = (str);
                            }
                            break;
                        case "NODEFINE":
                            // The whole split row is kept so the save can pick NODEFINE cells by
                            // position.
                            cellList[poT] = strItem;
                            break;
                    }//switch结束
                }

                // Two rows whose GroupType is blank or unparsed both get key 0, and the second
                // fails the load.
                if (!_AddItem(poT.m_nGroupType, poT))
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
        /// Writes UTF-16 text with CRLF row ends: the two kept lines, then one line per entry. It
        /// needs a prior LoadFromFile that set filePath and oVecLines.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new System.Text.StringBuilder();
            sb.Append(oVecLines[0]);    //info
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var dicV in m_hTblEntityGroupBehavior)
            {
                var tmpT = dicV.Value;
                //空格
                bool isRepeated = spaceList.TryGetValue(tmpT, out var list);
                for (int j = 0, n = anIndex.Count; j < n; j++)
                {
                    {
                        // Every cell blank at load, the key cell included, is written blank again
                        // whatever the field now holds.
                        if (isRepeated && list.Contains(j))
                        {
                            sb.Append(j < anIndex.Count - 1 ? "\t" : "\r\n");
                            continue;
                        }
                    }
                    switch (anIndex[j])
                    {
                        case "GroupType":
                            sb.Append(tmpT.m_nGroupType.ToString());
                            break;
                        case "Desc":
                            sb.Append(tmpT.m_strDesc.ToString());
                            break;
                        case "GroupBehavior":
                            sb.Append(tmpT.m_strGroupBehavior.ToString());
                            break;
                        case "NODEFINE":
                            string[] cells;
                            // Without a stored row, or with fewer than j + 1 cells, the cell is
                            // written empty.
                            if (cellList.TryGetValue(tmpT, out cells) && j < cells.Length) sb.Append(cells[j]);
                            break;
                    }
                    if (j < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }//for(j
            }//foreach(
            // Clears attributes such as read-only before the overwrite.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }
        #endregion

        /// <summary>
        /// Returns the row for a group type, or null if none was added.
        /// </summary>
        public StrucCTblEntityGroupBehavior	Get(int nGroupType){
            if(m_hTblEntityGroupBehavior.ContainsKey(nGroupType))
                return m_hTblEntityGroupBehavior[nGroupType];
            return null;
        }
        
        #region _AddItem(int, poItem	)	添加数据
        //索引重名称
        public	bool	_AddItem(int nGroupType,StrucCTblEntityGroupBehavior poItem)
        {
        if(Get(nGroupType)!=null)
        {
            // The key is cast to UInt32 only for the message, so -1 is shown as 4294967295.
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nGroupType {1} repeat", m_strFile, (UInt32)nGroupType));
            return false;
        }

        m_hTblEntityGroupBehavior.Add(nGroupType,poItem);
		    return true;
        }
        #endregion

	}
	#endregion
}
