/**
 * auto generate, don't edit it!!
 **/

using System;	
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
	public class CTblMonsterGroupAdd
	{
        /// <summary>
        /// Maps each group ID to its rows in file order. A group's first row carries the ID, and
        /// the rows after it with a blank or zero ID are appended to it by _AddItem. LoadFromFile
        /// fills it and SaveToFile writes from it.
        /// </summary>
        public Dictionary<int, List<StrucCTblMonsterGroupAdd>> m_hTblMonsterGroupAdd = new Dictionary<int, List<StrucCTblMonsterGroupAdd>>();
        /// <summary>
        /// Maps each column position to a column name, built from the file's second line; names not
        /// in keyList become NODEFINE. Its count sets how many cells each saved row gets.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions whose numeric cell was blank, so SaveToFile
        /// writes them blank rather than as 0. The keys are the row instances; the struct class
        /// defines no Equals or GetHashCode, so a lookup finds only the same object that was
        /// loaded.
        /// </summary>
        private Dictionary<StrucCTblMonsterGroupAdd, List<int>> spaceList = new Dictionary<StrucCTblMonsterGroupAdd, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblMonsterGroupAdd, string[]> cellList = new Dictionary<StrucCTblMonsterGroupAdd, string[]>();
        /// <summary>
        /// Column names this loader can parse. Their order is not used for matching, since each
        /// column is looked up by the name found in the file's header.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            "GroupID",
            "Des",
            "HeadCount",
            "AttackParam",
            "DefenceParam",
            "HPParam",
        };
        /// <summary>
        /// Has no $area$ token, so the Replace calls leave it unchanged. Substring(9) in
        /// LoadFromFile drops its first nine characters, gamedata/.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/monster_group_add";
		/// <summary>
		/// Where SaveToFile writes. It is set only when LoadFromFile reads the file directly, so a
		/// load from preloaded bytes keeps whatever an earlier load set.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Every line of the last loaded file, blank ones included. Index 0 is a header written
		/// back verbatim, index 1 holds the column names, and data rows start at index 2.
		/// </summary>
		private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Raw file bytes, filled by the preload callback or by LoadFromFile and set to null at the
		/// end of each load, so the next load fetches again.
		/// </summary>
		private byte[] textBytes;
		/// <summary>
		/// Static, so it is shared by every instance; LoadFromFile resets it, so a load whose first
		/// row has a blank ID fails.
		/// </summary>
		public static int m_nLastKey = 0;
		//预加载文件版本
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            string filePath = m_strFile.Replace("$area$", area);
            // The callback only stores the bytes. LoadFromFile must run after it fires to use
            // them; otherwise it finds textBytes null and reads the file itself.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filePath, (bytes) =>
            {
                textBytes = bytes;
                if(callback != null) callback(m_strFile);
            });
        }
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All lookup state is reset before reading, so rows from an earlier load never mix
            // with this one.
            m_hTblMonsterGroupAdd.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string filePath = m_strFile.Replace("$area$", area);
			//非预加载版本：
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filePath);
				// Example: path res/ gives res/tbdata/table/monster_group_add.txt.
				this.filePath = path + filePath.Substring(9) + ".txt";
			}
			// Returns false with the table already emptied when neither the preload nor the direct
			// read produced bytes.
			if (textBytes == null) return false;
			Stream stream = new MemoryStream(textBytes);
			var reader = new StreamReader(stream);
            // The first line is stored before the loop and each later line after it, so
            // oVecLines[n] is file row n + 1.
            var lineStr = reader.ReadLine();
            oVecLines.Add(lineStr);
            while (lineStr != null)
            {
                lineStr = reader.ReadLine();
                // Blank lines are logged and kept, but skipped as rows.
                if (lineStr != null && string.IsNullOrEmpty(lineStr.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));
                if (lineStr != null)
                    oVecLines.Add(lineStr);
            }
            reader.Close();
            //读取所有key
            string[] keys = oVecLines[1].Split('\t');
            //检查列是否更改
            if (keys.Length != keyList.Count)
            {
                // A column-count mismatch is only logged; loading goes on and columns are matched
                // by name below.
                LSLog.Log(LSLogTag.CS_Error, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Each header position gets a name, so a reordered file still parses and saves in its
            // own order. For example, header Des, GroupID maps 0 to Des and 1 to GroupID.
            for (uint nId = 0; nId < keys.Length; nId++)
            {
                string key = keys[nId];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.CS_Error, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keys[nId]));
                    // Unknown columns map to NODEFINE so their cells are kept on load and
                    // written back on save.
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)nId))
                {
                    anIndex[(int)nId] = key;
                }
                else
                {
                    anIndex.Add((int)nId, key);
                }
            }
			//Table Line Read：
            for (uint nId = 2; nId < oVecLines.Count; nId++)
            {

                // nId + 1 in the logs below is the 1-based file row, because oVecLines keeps every
                // line.
                var line = oVecLines[(int)nId];
                if (string.IsNullOrEmpty(line.Trim())) continue;
                // A row with fewer cells than columns leaves the remaining fields at their
                // defaults; cells past the last column are skipped below.
                string[] aszValue = line.Split('\t');

                //创建一个结构且初始化默认值！
                StrucCTblMonsterGroupAdd item = new StrucCTblMonsterGroupAdd();

                //处理各个列的数据
                for (int i = 0, len = aszValue.Length; i < len; ++i)
                {
                    string strValue = aszValue[i];
					//数组越界保护：
					if (i > anIndex.Count-1) {
						continue;
					}
					//配置文件增加了新列数据情况考虑，使用anIndex变量控制
                    switch (anIndex[i])
                    {
                        // A blank GroupID becomes 0 and is tagged in spaceList, and _AddItem then
                        // adds the row to the previous group. Non-numeric text is logged and
                        // TryParse leaves 0, so it joins the previous group too, but untagged.
                        case "GroupID":
                        {
                            if (strValue.Length > 0)
                            {
                                if (!int.TryParse(strValue, out item.m_nGroupID))
                                {
                                    if (!string.IsNullOrEmpty(strValue))
                            			LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (nId+1), "nGroupID");    
                                }
                            }
                            else
                            {
                                // The tag list is created on the row's first blank cell and reused
                                // for later ones. For example, blank cells in columns 0 and 2 give
                                // the list [0, 2].
                                item.m_nGroupID = 0;
                                List<int> spaceTag;
                                if (spaceList.TryGetValue(item, out spaceTag))
                                {
                                    spaceTag.Add(i);
                                }
                                else
                                {
                                    spaceTag = new List<int>();
                                    spaceTag.Add(i);
                                    spaceList.Add(item, spaceTag);
                                }
                            }
                            break;
                        }
                        // Text is copied as is, including an empty string; Des is never tagged,
                        // because an empty value already saves as an empty cell.
                        case "Des":
                        {
                            if(keys.Length > i )
                            {
                                item.m_strDes = strValue;

                            }
                        }
                            break;
                        // HeadCount, AttackParam, DefenceParam and HPParam follow the GroupID
                        // rule: a blank cell means 0 plus a spaceList tag, and bad text means 0
                        // plus a log entry.
                        case "HeadCount":
                        {
                            if (strValue.Length > 0)
                            {
                                if (!int.TryParse(strValue, out item.m_nHeadCount))
                                {
                                    if (!string.IsNullOrEmpty(strValue))
                            			LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (nId+1), "nHeadCount");    
                                }
                            }
                            else
                            {
                                item.m_nHeadCount = 0;
                                List<int> spaceTag;
                                if (spaceList.TryGetValue(item, out spaceTag))
                                {
                                    spaceTag.Add(i);
                                }
                                else
                                {
                                    spaceTag = new List<int>();
                                    spaceTag.Add(i);
                                    spaceList.Add(item, spaceTag);
                                }
                            }
                            break;
                        }
                        case "AttackParam":
                        {
                            if (strValue.Length > 0)
                            {
                                if (!int.TryParse(strValue, out item.m_nAttackParam))
                                {
                                    if (!string.IsNullOrEmpty(strValue))
                            			LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (nId+1), "nAttackParam");    
                                }
                            }
                            else
                            {
                                item.m_nAttackParam = 0;
                                List<int> spaceTag;
                                if (spaceList.TryGetValue(item, out spaceTag))
                                {
                                    spaceTag.Add(i);
                                }
                                else
                                {
                                    spaceTag = new List<int>();
                                    spaceTag.Add(i);
                                    spaceList.Add(item, spaceTag);
                                }
                            }
                            break;
                        }
                        case "DefenceParam":
                        {
                            if (strValue.Length > 0)
                            {
                                if (!int.TryParse(strValue, out item.m_nDefenceParam))
                                {
                                    if (!string.IsNullOrEmpty(strValue))
                            			LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (nId+1), "nDefenceParam");    
                                }
                            }
                            else
                            {
                                item.m_nDefenceParam = 0;
                                List<int> spaceTag;
                                if (spaceList.TryGetValue(item, out spaceTag))
                                {
                                    spaceTag.Add(i);
                                }
                                else
                                {
                                    spaceTag = new List<int>();
                                    spaceTag.Add(i);
                                    spaceList.Add(item, spaceTag);
                                }
                            }
                            break;
                        }
                        case "HPParam":
                        {
                            if (strValue.Length > 0)
                            {
                                if (!int.TryParse(strValue, out item.m_nHPParam))
                                {
                                    if (!string.IsNullOrEmpty(strValue))
                            			LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (nId+1), "nHPParam");    
                                }
                            }
                            else
                            {
                                item.m_nHPParam = 0;
                                List<int> spaceTag;
                                if (spaceList.TryGetValue(item, out spaceTag))
                                {
                                    spaceTag.Add(i);
                                }
                                else
                                {
                                    spaceTag = new List<int>();
                                    spaceTag.Add(i);
                                    spaceList.Add(item, spaceTag);
                                }
                            }
                            break;
                        }
                        case "NODEFINE":
                            // Stores the whole cell array, once per row even when several columns
                            // are unknown. SaveToFile later takes cells[k] for each unknown column
                            // k.
                            cellList[item] = aszValue;
                            break;
                    }
                }
    			//对每行进行插入操作！
                if(!_AddItem(item.m_nGroupID, item))
                {
                    // The first bad row stops the load; rows already added stay in the table and
                    // textBytes is cleared.
                    textBytes = null;
                    return false;
                }
            }
            // Success is logged under the error tag. The counts are all file lines, headers and
            // blanks included, and the number of known columns.
            LSLog.Log(LSLogTag.CS_Error, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes makes the next LoadFromFile read the file again unless a new
            // preload runs first.
            textBytes = null;
            return true;
        }
        public void SaveToFile()
        {
            // A null filePath from a preload-only run skips the save, as an empty one does.
            if (string.IsNullOrEmpty(filePath)) return;
            // sb is rebuilt on every save and stays public afterwards, holding the full text that
            // was written.
            sb = new StringBuilder();
            // Both header lines are copied back unchanged, so an unknown column's header survives
            // a save, while blank lines among the rows are not written back.
            sb.Append(oVecLines[0]); sb.AppendLine();
            sb.Append(oVecLines[1]); sb.AppendLine();
            // Each group writes its rows in list order, so a group of three rows gives three lines
            // with the ID only on the first.
            foreach (var item in m_hTblMonsterGroupAdd)
            {
                for (var i = 0; i < item.Value.Count; i++)
                {
                    StrucCTblMonsterGroupAdd dataItem = item.Value[i];
                    List<int> spaceTag;
                    // isAdvance is true only for rows that had at least one blank numeric cell at
                    // load time.
                    bool isAdvance = spaceList.TryGetValue(dataItem, out spaceTag);
                    for (int k = 0, len = anIndex.Count; k < len; k++)
                    {
                        // A tagged column gets only its separator. Cell (0, 0) always goes through
                        // the switch; for later rows of a group, the blank GroupID is skipped here
                        // or written empty by the GroupID case, with the same result.
                        if (!(i == 0 && k == 0) && isAdvance)//不是可能为空的第一列，并且里面的数据是为留空的
                        {
                            if (spaceTag.Contains(k))
                            {
                                // Uses the same separator a normal cell gets: a tab between cells
                                // and \r\n after the last.
                                sb.Append(k < anIndex.Count - 1 ? "\t" : "\r\n");
                                continue;
                            }
                        }
                        switch (anIndex[k])
                        {
                            // Only a group's first row writes the ID. Later rows write an empty
                            // cell, which the loader reads as the same group as the row above.
                            case "GroupID":
                            {
                                if (i == 0) sb.Append("" + (item.Value[i].m_nGroupID));
                                else sb.Append("");
                            }
                                break;
                            case "Des":
                            {
                                sb.Append("" + (item.Value[i].m_strDes));
                            }
                                break;
                            case "HeadCount":
                            {
                                sb.Append("" + (item.Value[i].m_nHeadCount));
                            }
                                break;
                            case "AttackParam":
                            {
                                sb.Append("" + (item.Value[i].m_nAttackParam));
                            }
                                break;
                            case "DefenceParam":
                            {
                                sb.Append("" + (item.Value[i].m_nDefenceParam));
                            }
                                break;
                            case "HPParam":
                            {
                                sb.Append("" + (item.Value[i].m_nHPParam));
                            }
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // A missing entry or a short row writes nothing, so the column
                                // count is kept.
                                if (cellList.TryGetValue(dataItem, out cells) && k < cells.Length) sb.Append(cells[k]);
                                break;
                        }
                        if (k < (anIndex.Count - 1)) sb.Append("\t");
                        else
                        {
                            // Data rows end with \r\n explicitly, while the two header lines end
                            // with Environment.NewLine from AppendLine.
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // Clears read-only or other attributes so the overwrite below does not fail; skipped
            // if the file does not exist.
            if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
            // Overwrites the whole file as UTF-16 little-endian text with a byte-order mark,
            // whatever encoding it was read in.
            var textWriter = new StreamWriter(this.filePath,false, Encoding.Unicode);
            textWriter.Write(sb);
            textWriter.Close();
            textWriter.Dispose();
        }
        /// <summary>
        /// Returns the stored list itself, so adding to it changes the table; returns null for an
        /// ID that was never loaded.
        /// </summary>
        public List<StrucCTblMonsterGroupAdd> Get(int nGroupID)
        {
            if (m_hTblMonsterGroupAdd.ContainsKey(nGroupID)) return m_hTblMonsterGroupAdd[nGroupID];
            else return null;
        }
        /// <summary>
        /// Places one parsed row. ID 0 adds the row to the most recently created group and rewrites
        /// its ID; for example, rows with IDs 7, blank, blank form group 7 with three rows. A first
        /// row of 0, or a repeated non-zero ID, fails the load.
        /// </summary>
        public bool _AddItem(int nGroupID, StrucCTblMonsterGroupAdd poItem)
        {
            if (nGroupID == 0)
            {
                // m_nLastKey changes only when a new group is created, so a run of zero-ID rows
                // all join the same group.
                nGroupID = m_nLastKey;
                if (nGroupID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                else
                {
                    poItem.m_nGroupID = nGroupID;
                    this.Get(nGroupID).Add(poItem);
                    return true;
                }
            }
            else if (this.Get(nGroupID) != null)
            {
                // A repeated non-zero ID is rejected rather than merged, so a group's rows must be
                // consecutive in the file.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nGroupID:{1} is repeated!", m_strFile, nGroupID));
                return false;
            }
            else
            {
                List<StrucCTblMonsterGroupAdd> oVecItem = new List<StrucCTblMonsterGroupAdd>();
                oVecItem.Add(poItem);
                m_hTblMonsterGroupAdd.Add(nGroupID, oVecItem);
                // Set after the add, so the next blank-ID row joins this group.
                m_nLastKey = nGroupID;
                return true;
            }
        }
	}
}
