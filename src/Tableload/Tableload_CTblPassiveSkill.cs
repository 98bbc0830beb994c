/*
 * Defines a passive skill row and a loader that fills a table of these rows from a tab-separated
 * text file, keyed by PassiveID. StrucCTblPassiveSkill can also move one row to and from a binary
 * stream through Serialize and Deserialize, which must keep the same field order. CTblPassiveSkill
 * takes the text either preloaded by PreLoadFileBundle or read from disk, uses the header line to
 * map each column to a field, and groups rows whose PassiveID is empty under the last row that had
 * one. SaveToFile writes the loaded rows back in the header's column layout, restoring blank
 * integer cells and unknown columns, and relies on the state left by the previous LoadFromFile.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

using GameData;


namespace Tableload
{
	//表的元素
	[System.SerializableAttribute]
	public class StrucCTblPassiveSkill
	{
			public int m_nPassiveID;	//技能ID
			public string m_strRemark;	//备注
			public int m_nPassiveType;	//被动类型
			public string m_strName;	//技能名
			public string m_strDesc;	//技能描述
			public string m_strIcon;	//技能图标
			public string m_strBtnDesc;	//按钮描述
			public string m_strPassiveTrigger;	//触发类型
			public string m_strTriggerParam;	//触发参数
			public string m_strPassiveEffect;	//被动效果
			public string m_strPassiveEffectParam;	//效果参数
			public int m_nPassiveCountDown;	//回合

		/// <summary>
		/// New rows start with 0 and "", so a column missing from a short line keeps these values.
		/// </summary>
		public StrucCTblPassiveSkill()
        {
				m_nPassiveID = 0;
				m_strRemark = "";
				m_nPassiveType = 0;
				m_strName = "";
				m_strDesc = "";
				m_strIcon = "";
				m_strBtnDesc = "";
				m_strPassiveTrigger = "";
				m_strTriggerParam = "";
				m_strPassiveEffect = "";
				m_strPassiveEffectParam = "";
				m_nPassiveCountDown = 0;
        }
        /// <summary>
        /// Reads the fields in the exact order Serialize writes them: integers as four-byte Int32
        /// values and strings through DataUtil.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
				m_nPassiveID = br.ReadInt32();
				m_strRemark = DataUtil.ReadString(br);
				m_nPassiveType = br.ReadInt32();
				m_strName = DataUtil.ReadString(br);
				m_strDesc = DataUtil.ReadString(br);
				m_strIcon = DataUtil.ReadString(br);
				m_strBtnDesc = DataUtil.ReadString(br);
				m_strPassiveTrigger = DataUtil.ReadString(br);
				m_strTriggerParam = DataUtil.ReadString(br);
				m_strPassiveEffect = DataUtil.ReadString(br);
				m_strPassiveEffectParam = DataUtil.ReadString(br);
				m_nPassiveCountDown = br.ReadInt32();
        }
        /// <summary>
        /// No record count or version is written here, so any change to the field order must be
        /// mirrored in Deserialize.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
				bw.Write(m_nPassiveID);
				DataUtil.Write(bw, m_strRemark);
				bw.Write(m_nPassiveType);
				DataUtil.Write(bw, m_strName);
				DataUtil.Write(bw, m_strDesc);
				DataUtil.Write(bw, m_strIcon);
				DataUtil.Write(bw, m_strBtnDesc);
				DataUtil.Write(bw, m_strPassiveTrigger);
				DataUtil.Write(bw, m_strTriggerParam);
				DataUtil.Write(bw, m_strPassiveEffect);
				DataUtil.Write(bw, m_strPassiveEffectParam);
				bw.Write(m_nPassiveCountDown);
		}

	}
	public class CTblPassiveSkill
	{
        /// <summary>
        /// The key is PassiveID. Each list starts with the row that carried the ID, followed by
        /// rows whose PassiveID cell was empty or not a number.
        /// </summary>
        public Dictionary<int, List<StrucCTblPassiveSkill> > m_hTblPassiveSkill =
			new Dictionary<int, List<StrucCTblPassiveSkill>>();		//内容列表
        /// <summary>
        /// Maps each column position to its header name and is rebuilt from the header on every
        /// load. Its Count is the number of columns written by SaveToFile.
        /// </summary>
        private Dictionary<Int32, string> anIndex = new Dictionary<Int32, string>();									//关键字索引
        /// <summary>
        /// For each row, holds the positions of integer cells that were empty in the file. These
        /// load as 0 but are saved as empty cells. Rows are matched by reference, since
        /// StrucCTblPassiveSkill does not override equality.
        /// </summary>
        private Dictionary<StrucCTblPassiveSkill, List<Int32>> spaceList = new Dictionary<StrucCTblPassiveSkill, List<Int32>>(); //空白格
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblPassiveSkill, string[]> cellList = new Dictionary<StrucCTblPassiveSkill, string[]>();
		/// <summary>
		/// Lists the known header names. At load time, a different number of columns in the file
		/// only produces a warning.
		/// </summary>
		public List<string> keyList = new List<string> { "PassiveID", "Remark", "PassiveType", "Name", "Desc", "Icon", "BtnDesc", "PassiveTrigger", "TriggerParam", "PassiveEffect", "PassiveEffectParam", "PassiveCountDown" }; //所有关键字

		/// <summary>
		/// This is the save path, and only a load that reads from disk sets it.
		/// </summary>
		private string filePath;
        /// <summary>
        /// Holds the raw lines in file order: [0] is the first line, [1] is the header, and data
        /// lines follow, with blank lines kept too. The first two are copied verbatim on save.
        /// </summary>
        private List<string> oVecLines;										//原始行数据
        /// <summary>
        /// Holds the text of the last save, which is left in place after writing.
        /// </summary>
        public StringBuilder sb;
		
		/// <summary>
		/// Set by PreLoadFileBundle's callback and used up by the next LoadFromFile.
		/// </summary>
		private byte[] textBytes;

        /// <summary>
        /// 预加载配表txt文件
        /// </summary>
        /// <param name="path">远程文件目录</param>
        /// <param name="area">服务器名(商店配表有的使用分服配表)</param>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // m_strFile has no $area$ token, so area does not change the name.
            string filename = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filename, (bytes) =>
            {
                textBytes = bytes;
                // The callback receives m_strFile after textBytes is set, so LoadFromFile can then
                // run from memory.
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// 从txt文件加载所有记录
        /// </summary>
        /// <returns>true正确, false失败</returns>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Reset before parsing so a reload starts empty.
            m_hTblPassiveSkill.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string filename = m_strFile.Replace("$area$", area);

            // When the load uses preloaded bytes, filePath keeps its previous value. On a first
            // load it stays null, and SaveToFile then writes nothing.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
                // Substring(9) cuts the leading nine characters, so
                // "gamedata/tbdata/table/passiveskill" becomes "tbdata/table/passiveskill" and the
                // path becomes path + "tbdata/table/passiveskill.txt".
                filePath = path + filename.Substring(9) + ".txt";
            }
            // Returning false here leaves the table empty, since it was just cleared.
            if (textBytes == null) return false;

            Stream stream = new MemoryStream(textBytes);            
            StreamReader sr = new StreamReader(stream);         //表结构定义

            // Stored even when it is null. The text needs at least two lines, because oVecLines[1]
            // is read below without a check.
            string strLine = sr.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)                         //加载所有行
            {
                strLine = sr.ReadLine();
                // An empty line is logged and kept, but skipped as a row.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (strLine != null) oVecLines.Add(strLine);
            }
            sr.Close();

            // Each header name decides what its column position means for every row, so columns
            // may appear in any order.
            string[] acolumns = oVecLines[1].Split('\t');                   //加载第一行，定义了关键字的列表
            // This only warns, and parsing continues with the file's own columns.
            if (acolumns.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Warning, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (UInt32 i = 0; i < acolumns.Length; i++)
            {
                string key = acolumns[i];
                // Unknown headers become "NODEFINE". Their cells are kept on load and written
                // back on save.
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Warning, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, acolumns[i]));
                    key = "NODEFINE";                    
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                    anIndex.Add((int)i, key);
            }
             

            // Parsing starts after the header. In error messages, i + 1 is the 1-based line number
            // in the file.
            for (UInt32 i = 2; i < oVecLines.Count; i++)                    //加载以下函数内容
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Cells past the header width are cut off by the break below, and missing trailing
                // cells keep their starting 0 or "".
                string[] data = oVecLines[(int)i].Split('\t');
                StrucCTblPassiveSkill newItem = new StrucCTblPassiveSkill();            

                {
                    int nItemIndex = 0;
                    foreach (string strItemData in data)
                    {
                        if (nItemIndex > anIndex.Count - 1)	{ break; }

                        switch(anIndex[nItemIndex])//根据对应的字符串索引读取文件对应资料
                        {
							case "PassiveID":
								// An unparseable integer logs an error and becomes 0, which is
								// TryParse's failure value. An empty cell becomes 0 and its column
								// is recorded in spaceList. So a PassiveID of "x" and an empty
								// PassiveID both make the row join the previous ID in _AddItem.
								if (strItemData.Length > 0)
								{
									if (!int.TryParse(strItemData, out newItem.m_nPassiveID))
									{ if (!string.IsNullOrEmpty(strItemData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPassiveID"); }
								}
								else
								{
									newItem.m_nPassiveID = 0;
									List<int> ls_list;
									// Each row gets one list, created by its first empty integer
									// cell and extended by any later ones.
									if (spaceList.TryGetValue(newItem, out ls_list))
									{
										ls_list.Add(nItemIndex);
									}
									else
									{
										ls_list = new List<int>();
										ls_list.Add(nItemIndex);
										spaceList.Add(newItem, ls_list);
									}
								}
								break;
							// Text cells are copied verbatim, including empty ones, so they need
							// no spaceList entry.
							case "Remark":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strRemark = strItemData;
								}
								break;
							case "PassiveType":
								if (strItemData.Length > 0)
								{
									if (!int.TryParse(strItemData, out newItem.m_nPassiveType))
									{ if (!string.IsNullOrEmpty(strItemData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPassiveType"); }
								}
								else
								{
									newItem.m_nPassiveType = 0;
									List<int> ls_list;
									if (spaceList.TryGetValue(newItem, out ls_list))
									{
										ls_list.Add(nItemIndex);
									}
									else
									{
										ls_list = new List<int>();
										ls_list.Add(nItemIndex);
										spaceList.Add(newItem, ls_list);
									}
								}
								break;
							case "Name":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strName = strItemData;
								}
								break;
							case "Desc":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strDesc = strItemData;
								}
								break;
							case "Icon":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strIcon = strItemData;
								}
								break;
							case "BtnDesc":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strBtnDesc = strItemData;
								}
								break;
							case "PassiveTrigger":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strPassiveTrigger = strItemData;
								}
								break;
							case "TriggerParam":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strTriggerParam = strItemData;
								}
								break;
							case "PassiveEffect":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strPassiveEffect = strItemData;
								}
								break;
							case "PassiveEffectParam":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strPassiveEffectParam = strItemData;
								}
								break;
							case "PassiveCountDown":
								if (strItemData.Length > 0)
								{
									if (!int.TryParse(strItemData, out newItem.m_nPassiveCountDown))
									{ if (!string.IsNullOrEmpty(strItemData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPassiveCountDown"); }
								}
								else
								{
									newItem.m_nPassiveCountDown = 0;
									List<int> ls_list;
									if (spaceList.TryGetValue(newItem, out ls_list))
									{
										ls_list.Add(nItemIndex);
									}
									else
									{
										ls_list = new List<int>();
										ls_list.Add(nItemIndex);
										spaceList.Add(newItem, ls_list);
									}
								}
								break;
                            case "NODEFINE":
                                // Keeps the full split line so that SaveToFile can index it by
                                // column. Several unknown columns in one row store the same array.
                                cellList[newItem] = data;
                                break;
                        }
                        nItemIndex++;
                    }

                    // Rows are added as they are parsed, so each group's continuation rows stay in
                    // file order.
                    if (!_AddItem(newItem.m_nPassiveID, newItem))
                    {
                        textBytes = null;
                        // When false is returned, the rows accepted before the failing one stay in
                        // m_hTblPassiveSkill.
                        return false;
                    }
                }
                
            }
			LSLog.Log(LSLogTag.Warning, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			// Cleared, as on failure, so later loads read from disk unless the table is preloaded
			// again.
			textBytes = null;
            return true;
        }

        //保存文件
        public void SaveToFile()
        {
            // Nothing is written without a path from a disk load. When there is a path, this
            // method also needs the lines and index data left by LoadFromFile.
            if (string.IsNullOrEmpty(filePath)) return;

            sb = new StringBuilder();
            // The first line and the header are written back as loaded, so the column order on
            // disk stays the same.
            sb.Append(oVecLines[0]);
            // These two lines end with Environment.NewLine, while data rows end with "\r\n".
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (KeyValuePair<Int32, List<StrucCTblPassiveSkill>> item in m_hTblPassiveSkill)
            {
                 // m is the position inside a key's group, where 0 is the row that carried the
                 // PassiveID.
                 for (int m = 0; m < item.Value.Count; m++)
                 {
                    StrucCTblPassiveSkill oItem = item.Value[m];

                    
                    List<int> ls_list;
                    bool bWrite = spaceList.TryGetValue(oItem, out ls_list);

                    int nMaxCol = anIndex.Count;
                    for (Int32 i = 0; i < nMaxCol; i++)
                    {
                        // Cells that were empty integers at load are written empty, except column
                        // 0 of a group's first row. For example, a blank PassiveCountDown loads as
                        // 0 and saves as an empty cell, not "0".
                        if ((m != 0 || i != 0) && (bWrite && ls_list.Contains(i)))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch(anIndex[i])
                            {
								case "PassiveID":
									// Continuation rows get an empty PassiveID cell, so a reload
									// groups them under the same ID again. For example, ID 7 with
									// three rows writes 7 once and two empty ID cells.
									if (m == 0) sb.Append(oItem.m_nPassiveID.ToString()); else sb.Append("");
									break;
								case "Remark":
											sb.Append(oItem.m_strRemark.ToString());
									break;
								case "PassiveType":
											sb.Append(oItem.m_nPassiveType.ToString());
									break;
								case "Name":
											sb.Append(oItem.m_strName.ToString());
									break;
								case "Desc":
											sb.Append(oItem.m_strDesc.ToString());
									break;
								case "Icon":
											sb.Append(oItem.m_strIcon.ToString());
									break;
								case "BtnDesc":
											sb.Append(oItem.m_strBtnDesc.ToString());
									break;
								case "PassiveTrigger":
											sb.Append(oItem.m_strPassiveTrigger.ToString());
									break;
								case "TriggerParam":
											sb.Append(oItem.m_strTriggerParam.ToString());
									break;
								case "PassiveEffect":
											sb.Append(oItem.m_strPassiveEffect.ToString());
									break;
								case "PassiveEffectParam":
											sb.Append(oItem.m_strPassiveEffectParam.ToString());
									break;
								case "PassiveCountDown":
											sb.Append(oItem.m_nPassiveCountDown.ToString());
									break;
								case "NODEFINE":
									string[] cells;
									// Takes the stored line's cell at this column. If the row
									// stored no line, or its line was shorter, the cell stays
									// empty.
									if (cellList.TryGetValue(oItem, out cells) && i < cells.Length) sb.Append(cells[i]);
									break;
                            }
                        }
                        // Cells are separated by tabs, and every row, the final one included, ends
                        // with "\r\n".
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            // Removes a read-only flag before overwriting. Skipped when the file is missing.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The file is rewritten from scratch as UTF-16 (Encoding.Unicode).
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

		//按关键字查找
        public List<StrucCTblPassiveSkill> Get(Int32 nPassiveID)
        {
            // Returns the stored list itself, so edits to it appear in a later SaveToFile. Returns
            // null if the ID is not loaded.
            if (m_hTblPassiveSkill.ContainsKey(nPassiveID))
                return m_hTblPassiveSkill[nPassiveID];
            else
                return null;
        }

		//加载内部使用，检测同一文件里关键字错误相同问题
        public bool _AddItem(Int32 nPassiveID, StrucCTblPassiveSkill poItem)
        {
            // Zero means the row has no usable ID, so it joins the list of the last keyed row. A
            // first data row without an ID has nothing to join, and the load fails.
            if (nPassiveID == 0)
            {
                // m_nLastKey is static, so it is shared across instances; LoadFromFile resets it.
                nPassiveID = m_nLastKey;
                if (nPassiveID == 0)
                {                	
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));                    
                    return false;
                }
                // The row takes the borrowed ID, so its field agrees with the group it is stored
                // in.
                poItem.m_nPassiveID = nPassiveID;
                Get(nPassiveID).Add(poItem);
            }
            else
            {
                // An ID that already has a list is a duplicate, and the load stops rather than
                // merge two groups.
                if (Get(nPassiveID) != null)
                {                    
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, nPassiveID:{1} is repeated!", m_strFile, nPassiveID));                    
                    return false;
                }
                else
                {
                    List<StrucCTblPassiveSkill> oList = new List<StrucCTblPassiveSkill>();
                    oList.Add(poItem);
                    m_hTblPassiveSkill.Add(nPassiveID, oList);
                }
                // Only keyed rows update this value, so consecutive rows without an ID all join
                // the same group.
                m_nLastKey = nPassiveID;
            }
            return true;
        }

        /// <summary>
        /// This is the table name used for loading. The disk file is this name without its first
        /// nine characters, plus ".txt".
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/passiveskill";	//文件名字
        public static Int32 m_nLastKey = 0;													//记录最后关键字
	}
}
