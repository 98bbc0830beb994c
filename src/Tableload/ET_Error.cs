/*
 * Loads the error table, a tab-separated file of ID and description pairs, into a dictionary keyed
 * by ID, and can write it back. LoadFromFile takes bytes from PreLoadFileBundle or reads the file
 * itself, then maps header names to column positions. It parses each data row into a
 * StrucCTblError and hands it to _AddItem, which fails the load on a repeated ID. SaveToFile
 * rebuilds the file from the kept first two lines, the dictionary, and the blank-cell and
 * unknown-column records of the last load.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Tableload{
    #region 数据模型类
    /// <summary>
    /// One row; Deserialize reads an int then a string, the order Serialize writes them.
    /// </summary>
    [System.Serializable]
    public class StrucCTblError{

        public	int		m_nID;
        public	string		m_strDescribe;


        public StrucCTblError()
        {

            m_nID = 0	;
            m_strDescribe = "";

        }

        public void     Deserialize(System.IO.BinaryReader br)
        {

            m_nID = br.ReadInt32();
            m_strDescribe = GameData.DataUtil.ReadString(br);

        }

        public void     Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nID);
            GameData.DataUtil.Write(bw, m_strDescribe);

        }

        

    }
	#endregion


	#region 数据访问类
	public class CTblError{
        #region 属性
        /// <summary>
        /// One row per ID; a blank or non-numeric ID cell is stored under 0.
        /// </summary>
        public	Dictionary<int, StrucCTblError>	m_hTblError = new Dictionary<int, StrucCTblError>();		//数据集合
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();//for load
        /// <summary>
        /// Per row object, the column positions that were empty in the file, so the save leaves
        /// them empty.
        /// </summary>
        private Dictionary<StrucCTblError, List<int>> spaceList = new Dictionary<StrucCTblError, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblError, string[]> cellList = new Dictionary<StrucCTblError, string[]>();
        public	static string	m_strFile	= "gamedata/tbdata/table/error";	//数据文件
        /// <summary>
        /// Known header names; others are read as NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>() { "ID", "Describe" };
        private string filePath;
		private List<string> oVecLines;
        public System.Text.StringBuilder sb;
        #endregion

        #region Load and Save
        /// <summary>
        /// Bytes from PreLoadFileBundle; LoadFromFile uses them once and clears them.
        /// </summary>
        private byte[] textBytes;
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
        /// Returns false if no bytes are found or a repeated ID is hit, leaving earlier rows in the
        /// table; returns true after all rows are filed.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblError.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string strFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                // Drops the nine characters "gamedata/"; with path "" this gives
                // "tbdata/table/error.txt". It is not set after a preload, so SaveToFile then does
                // nothing.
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
                // Empty lines are logged and kept in oVecLines, but skipped as rows.
                if(strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }

            sr.Close();

            // Index 1 is the header; columns are matched by name, and unknown names become
            // NODEFINE with their cells kept for the save.
            string[] vstrKeys = oVecLines[1].Split('\t');               //分割字段成一个行数组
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

            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] strItem = oVecLines[(int)i].Split('\t');
            
                StrucCTblError poT = new StrucCTblError();
                for (int j = 0, n = strItem.Length; j < n; j++)
                {
                    string str = strItem[j];
                    // Cells past the header's last column are ignored.
                    if (j > anIndex.Count - 1) continue;
                    switch (anIndex[j])
                    {
                        case "ID":
                            if (str.Length > 0)
                            {
                                // On a failed parse TryParse leaves 0, so after the error is
                                // logged the row is filed under ID 0.
                                if (!int.TryParse(str, out poT.m_nID))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
                                }
                            }
                            else
                            {
                                poT.m_nID = 0;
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
                        case "Describe":
                            if (vstrKeys.Length > j)
                            {

                        poT.m_strDescribe = (str);
                            }
                            break;
                        case "NODEFINE":
                            cellList[poT] = strItem;
                            break;
                    }//switch结束
                }

                // A second row with ID 0, from a blank or unparsed cell, counts as a repeat and
                // fails the load.
                if (!_AddItem(poT.m_nID, poT))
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
        /// Output is UTF-16 with CRLF row ends; the first two lines are copied from the last load.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new System.Text.StringBuilder();
            sb.Append(oVecLines[0]);    //info
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var dicV in m_hTblError)
            {
                var tmpT = dicV.Value;
                //空格
                bool isRepeated = spaceList.TryGetValue(tmpT, out var list);
                for (int j = 0, n = anIndex.Count; j < n; j++)
                {
                    {
                        // A cell blank at load is written blank again, even if its field changed
                        // since.
                        if (isRepeated && list.Contains(j))
                        {
                            sb.Append(j < anIndex.Count - 1 ? "\t" : "\r\n");
                            continue;
                        }
                    }
                    switch (anIndex[j])
                    {
                        case "ID":
                            sb.Append(tmpT.m_nID.ToString());
                            break;
                        case "Describe":
                            sb.Append(tmpT.m_strDescribe.ToString());
                            break;
                        case "NODEFINE":
                            string[] cells;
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
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            // Overwrites the file; Encoding.Unicode means UTF-16 little-endian with a byte order
            // mark.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }
        #endregion

        /// <summary>
        /// Returns null for an ID not in the table.
        /// </summary>
        public StrucCTblError	Get(int nID){
            if(m_hTblError.ContainsKey(nID))
                return m_hTblError[nID];
            return null;
        }
        
        #region _AddItem(int, poItem	)	添加数据
        //索引重名称
        public	bool	_AddItem(int nID,StrucCTblError poItem)
        {
        if(Get(nID)!=null)
        {
            // The cast to UInt32 is only for display; -1 is logged as 4294967295.
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (UInt32)nID));
            return false;
        }

        m_hTblError.Add(nID,poItem);
		    return true;
        }
        #endregion

	}
	#endregion
}
