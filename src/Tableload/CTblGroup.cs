/*
 * Loads a tab-separated text table into StrucCTblGroup items keyed by an integer GroupID, and can
 * write the table back to a text file. PreLoadFileBundle may stash the bytes first. LoadFromFile
 * then parses them, or fetches them itself, builds a column map from the second line and turns
 * each later non-blank line into an item added through _AddItem. Blank integer cells are recorded
 * in spaceList and the rows of columns with unknown names in cellList, so SaveToFile can reproduce
 * them. SaveToFile relies on the header lines, column map and rows kept by the last successful
 * LoadFromFile.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tableload;
using GameData;

namespace Tableload
{
	/// <summary>
	/// 集结组队表
	/// </summary>
	public class CTblGroup
	{
        /// <summary>
        /// Bytes stored by PreLoadFileBundle; when non-null, LoadFromFile parses them instead of
        /// calling LoadTableTxt. Both returns after parsing set it back to null, so each preload
        /// serves one load.
        /// </summary>
        byte[] textBytes = null;
        /// <summary>
        /// Stores the bytes only when the async load calls back, so LoadFromFile must wait for the
        /// callback or it falls back to LoadTableTxt. The callback receives m_strFile as stored,
        /// not the name with area substituted.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string fileCache = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileCache, bytes =>
            {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }
        /// <summary>
        /// Returns false when no bytes can be obtained or a GroupID repeats, otherwise true. All
        /// per-load state is cleared first, so a failed load leaves just the rows added before the
        /// failure.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
		{
			// 清除数组
            m_hTblGroup.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            // Every line is kept, headers included: SaveToFile writes the first two back as read,
            // and row numbers in log messages follow its count.
            oVecLines = new List<string>();
            string fileCache = m_strFile.Replace("$area$", area);
            // filePath is set only inside this branch, so after a load from preloaded bytes
            // SaveToFile uses whatever filePath an earlier load set, or returns if none did.
            if (textBytes == null) {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileCache) ;
                // Substring(9) drops the first nine characters of the resolved name: with path
                // "Assets/" and the name "gamedata/tbdata/table/group", filePath becomes
                // "Assets/tbdata/table/group.txt".
                filePath = path + fileCache.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;

            Stream oStream = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(oStream);

            // 去掉第一行的类型说明
            string strLine = reader.ReadLine();
            // Parsing below reads oVecLines[1], so the data needs at least two lines: the first is
            // kept only for saving, and the second names the columns.
            oVecLines.Add(strLine);

            // Blank lines are logged but still stored, so row numbers in later messages match the
            // file. A blank row is then skipped, not parsed into a record.
            while (strLine != null)
            {
                strLine = reader.ReadLine();
                // Row numbers are one-based: with only the first line stored, Count is 1, so a
                // blank second line is reported as row 2.
                if(strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
                
                if(strLine != null)
                    oVecLines.Add(strLine);
            }
            reader.Close();

            // 解析Key值
            string[] speLine = oVecLines[1].Split('\t');
            if (speLine.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Implement, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // anIndex maps each header position to its name, so the file may list columns in any
            // order and parsing follows the file's order.
            for (uint i = 0; i < speLine.Length; ++i)
            {
                string _key = speLine[i];
                if (!keyList.Contains(_key))
                {
                    LSLog.Log(LSLogTag.Implement, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, speLine[i]));
                    // Columns this code does not know are mapped to "NODEFINE". Their cells are kept
                    // on load and written back on save, so their data survives a round
                    // trip.
                    _key = "NODEFINE"; 
                }

                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = _key;
                }
                else
                {
                    anIndex.Add((int)i, _key);
                }
            }

            // 跳过第二行注释，解析数据
            for (uint i = 2; i < oVecLines.Count; ++i)
            {	
            	string line = oVecLines[(int)i];
            	if (string.IsNullOrEmpty(line.Trim())) continue;
                // Cells match columns by position; a row with fewer cells than the header leaves
                // the later fields as the new item has them.
                string[] columns = line.Split('\t');
				
                StrucCTblGroup aItem = new StrucCTblGroup();
                int nIndex = 0;
                // Cells past the header's column count are skipped, and because nIndex is not
                // advanced then, so is every cell after them.
                foreach(string col in columns)
                {
                    //多于结构的数据格式不解析
                    if (nIndex > (anIndex.Count - 1))
                        continue;
                    switch (anIndex[nIndex])
                    {
                        case "GroupID":
                            // An empty cell sets 0 and records this column in the item's spaceList
                            // entry, so SaveToFile writes it back empty instead of "0". Text that
                            // fails to parse is logged, TryParse leaves 0, and that 0 is what gets
                            // saved. Order and TypeID follow the same rule.
                            if (col.Length > 0){
                                if (!Int32.TryParse(col, out aItem.m_nGroupID)){
                                    if (!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nGroupID");
                                }
                            }else{
                                aItem.m_nGroupID = 0;

                                List<int> spaceIndex;
                                if (spaceList.TryGetValue(aItem, out spaceIndex))
                                {
                                    spaceIndex.Add(nIndex);
                                }
                                else
                                {
                                    spaceIndex = new List<int>();
                                    spaceIndex.Add(nIndex);
                                    spaceList.Add(aItem, spaceIndex);
                                }
                            }						
                            break;
                        case "Name":
                            // anIndex has one entry per header column, so nIndex is always below
                            // speLine.Length here and the cell is stored as read, empty or not.
                            if (speLine.Length > nIndex)
                            {
                                aItem.m_strName = col;
                            }
                            break;
                        case "Order":
                            if (col.Length > 0){
                                if (!Int32.TryParse(col, out aItem.m_nOrder)){
                                    if (!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nOrder");
                                }
                            }else{
                                aItem.m_nOrder = 0;

                                List<int> spaceIndex;
                                if (spaceList.TryGetValue(aItem, out spaceIndex))
                                {
                                    spaceIndex.Add(nIndex);
                                }
                                else
                                {
                                    spaceIndex = new List<int>();
                                    spaceIndex.Add(nIndex);
                                    spaceList.Add(aItem, spaceIndex);
                                }
                            }						
                            break;
                        case "LanguageTitle":
                            if (speLine.Length > nIndex)
                            {
                                aItem.m_strLanguageTitle = col;
                            }
                            break;
                        case "LanguageDescript":
                            if (speLine.Length > nIndex)
                            {
                                aItem.m_strLanguageDescript = col;
                            }
                            break;
                        case "Description":
                            if (speLine.Length > nIndex)
                            {
                                aItem.m_strDescription = col;
                            }
                            break;
                        case "TypeID":
                            if (col.Length > 0){
                                if (!Int32.TryParse(col, out aItem.m_nTypeID)){
                                    if (!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nTypeID");
                                }
                            }else{
                                aItem.m_nTypeID = 0;

                                List<int> spaceIndex;
                                if (spaceList.TryGetValue(aItem, out spaceIndex))
                                {
                                    spaceIndex.Add(nIndex);
                                }
                                else
                                {
                                    spaceIndex = new List<int>();
                                    spaceIndex.Add(nIndex);
                                    spaceList.Add(aItem, spaceIndex);
                                }
                            }						
                            break;
                        case "CopyID":
                            if (speLine.Length > nIndex)
                            {
                                aItem.m_strCopyID = col;
                            }
                            break;
                        case "TargetReward":
                            if (speLine.Length > nIndex)
                            {
                                aItem.m_strTargetReward = col;
                            }
                            break;
                        case "ElitTargetReward":
                            if (speLine.Length > nIndex)
                            {
                                aItem.m_strElitTargetReward = col;
                            }
                            break;
                        case "OpenCond":
                            if (speLine.Length > nIndex)
                            {
                                aItem.m_strOpenCond = col;
                            }
                            break;
                        case "NODEFINE":
                            // The whole row array is kept, not just this cell; SaveToFile picks
                            // the cell by column index, so several unknown columns share one
                            // array.
                            cellList[aItem] = columns;
                            break;
                    }
                    nIndex++;
                }
				
                // The item is keyed by its GroupID, which is 0 when the cell was blank. On a
                // repeat the load stops with false and drops textBytes, so a retry fetches the
                // data anew.
                if(!_AddItem(aItem.m_nGroupID, aItem))
                {
                	textBytes = null;
                	return false;
                }
            }
            LSLog.Log(LSLogTag.Implement, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rewrites the file as UTF-16 with the two header lines as read. Rows follow in key order,
        /// with columns in the header's order. It does nothing when filePath is null or empty, and
        /// it needs a prior successful LoadFromFile.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();

            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (var pair in m_hTblGroup)
            {
                StrucCTblGroup aItem = pair.Value;

                List<int> spaceIndex;
                bool hasEmptyIndex = spaceList.TryGetValue(aItem, out spaceIndex);

                for(int i = 0, cnt = anIndex.Count;i<cnt;++i)
                {
                    // Integer cells that were blank on load are written empty, so the file keeps
                    // its blanks although the item holds 0.
                    if (hasEmptyIndex && spaceIndex.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch(anIndex[i])
                        {
                            case "GroupID":
                            {
                                sb.Append(aItem.m_nGroupID.ToString());
                                break;
                            }
                            case "Name":
                            {
                                sb.Append(aItem.m_strName.ToString());
                                break;
                            }
                            case "Order":
                            {
                                sb.Append(aItem.m_nOrder.ToString());
                                break;
                            }
                            case "LanguageTitle":
                            {
                                sb.Append(aItem.m_strLanguageTitle.ToString());
                                break;
                            }
                            case "LanguageDescript":
                            {
                                sb.Append(aItem.m_strLanguageDescript.ToString());
                                break;
                            }
                            case "Description":
                            {
                                sb.Append(aItem.m_strDescription.ToString());
                                break;
                            }
                            case "TypeID":
                            {
                                sb.Append(aItem.m_nTypeID.ToString());
                                break;
                            }
                            case "CopyID":
                            {
                                sb.Append(aItem.m_strCopyID.ToString());
                                break;
                            }
                            case "TargetReward":
                            {
                                sb.Append(aItem.m_strTargetReward.ToString());
                                break;
                            }
                            case "ElitTargetReward":
                            {
                                sb.Append(aItem.m_strElitTargetReward.ToString());
                                break;
                            }
                            case "OpenCond":
                            {
                                sb.Append(aItem.m_strOpenCond.ToString());
                                break;
                            }
                            case "NODEFINE":
                                string[] cells;
                                // Writes back the original cell at this column index from the
                                // stored row; a row that was shorter than the header gets an empty
                                // cell.
                                if (cellList.TryGetValue(aItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                             default:
                                break;
                         }
                    }
                    // Cells are tab-separated and each data row ends in CRLF, while the two header
                    // lines end with AppendLine's Environment.NewLine.
                    if(i<(anIndex.Count-1))
                        sb.Append("\t");
                    else
                        sb.Append("\r\n");
                }
            }

            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // false means overwrite; Encoding.Unicode writes UTF-16 little-endian with a byte
            // order mark at the start.
            StreamWriter writer = new StreamWriter(filePath, false, Encoding.Unicode);
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Returns the stored item itself, or null when the GroupID is absent.
        /// </summary>
        public StrucCTblGroup Get(int nGroupID)
        {
            if (m_hTblGroup.ContainsKey(nGroupID))
			return m_hTblGroup[nGroupID] ;
		else
			return null ;
        }

		/// <summary>
		/// Each call rebuilds m_hTblGroup as a new dictionary filled in ascending key order, so
		/// loading n rows sorts the keys n times. Adding keys 5, 2, then 9 ends with them inserted
		/// as 2, 5, 9.
		/// </summary>
		public bool _AddItem(int nGroupID, StrucCTblGroup poItem)
		{
		if(Get(nGroupID) != null)
		{
			// The ID is cast to uint for the message, so -1 is reported as 4294967295.
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nGroupID {1} repeat", m_strFile, (uint)nGroupID));
			return false ;
		}
	
		m_hTblGroup.Add(nGroupID, poItem) ;

		Dictionary<int, StrucCTblGroup> sortDic = new Dictionary<int, StrucCTblGroup>() ;
		List<int> sortList = m_hTblGroup.Keys.ToArray().ToList();
		sortList.Sort();
		foreach(var e in sortList)
		{
			sortDic.Add(e, m_hTblGroup[e]) ;
		}
		// The old dictionary is cleared before it is replaced, so code still holding the previous
		// instance sees it empty.
		m_hTblGroup.Clear() ;
		m_hTblGroup = sortDic ;
		return true ;
		}

        /// <summary>
        /// Public, and replaced on every _AddItem, so a reference taken during loading does not see
        /// later rows.
        /// </summary>
        public Dictionary<int, StrucCTblGroup> m_hTblGroup = new Dictionary<int, StrucCTblGroup>();
        /// <summary>
        /// Column position to header name, or to NODEFINE for names missing from keyList; parse and
        /// save both read it.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each item, the column indexes whose integer cell was blank in the file.
        /// </summary>
        private Dictionary<StrucCTblGroup, List<int>> spaceList = new Dictionary<StrucCTblGroup, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblGroup, string[]> cellList = new Dictionary<StrucCTblGroup, string[]>();
        /// <summary>
        /// The column names this code maps to fields; only the membership test and the count check
        /// use it, not its order.
        /// </summary>
        public List<string> keyList = new List<string>()
			{"GroupID","Name","Order","LanguageTitle","LanguageDescript","Description","TypeID","CopyID","TargetReward","ElitTargetReward","OpenCond"};
        /// <summary>
        /// Static, so every instance loads and logs under the same name; any $area$ in it is
        /// replaced by the area argument.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/group";
        public StringBuilder sb;
		/// <summary>
		/// Set only when LoadFromFile fetches through LoadTableTxt; SaveToFile does nothing while
		/// it is null or empty.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;

		}
}
