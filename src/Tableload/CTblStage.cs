/*
 * Loads the stage table from a tab-separated text file into m_hTblStage, keyed by StageID, and can
 * write it back in the same layout. The bytes come from PreLoadFileBundle's asynchronous fetch or,
 * failing that, from a direct read inside LoadFromFile. LoadFromFile maps each header cell to a
 * column name through anIndex and parses every data row into a StrucCTblStage. Two maps, spaceList
 * and cellList, both keyed by row object, remember blank numeric cells and the cells of unknown
 * columns, so SaveToFile can reproduce them. _AddItem rejects repeated IDs and rebuilds the map
 * with keys inserted in ascending order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using GameData;

namespace Tableload
{
	public class CTblStage
	{
		/// <summary>
		/// The path is relative and has no extension. It holds no "$area$" token, so the area
		/// replacement in both loaders leaves it unchanged, and Substring(9) later cuts the
		/// 9-character "gamedata/" prefix.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/stage";
		/// <summary>
		/// Only LoadFromFile sets this, and only when it reads the file directly. It is never
		/// reset, so a later load from preloaded bytes keeps the earlier path. SaveToFile does
		/// nothing while it is null or empty.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Holds every line of the last loaded file, blank ones included. Indexes 0 and 1 are the
		/// two header lines that SaveToFile copies back verbatim.
		/// </summary>
		private List<string> oVecLines;
		/// <summary>
		/// SaveToFile rebuilds this on each call and leaves it holding the full text that was
		/// written.
		/// </summary>
		public StringBuilder sb;
		/// <summary>
		/// _AddItem replaces this field with a new dictionary on every add and clears the old one,
		/// so code holding an earlier reference sees it empty.
		/// </summary>
		public Dictionary<int, StrucCTblStage> m_hTblStage = new Dictionary<int, StrucCTblStage>();
        /// <summary>
        /// Maps column position to column name for the loaded header, with unknown names stored as
        /// "NODEFINE". SaveToFile writes exactly anIndex.Count cells per row, in this order.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Lists the positions of numeric cells that were blank, per row object. The row type has
		/// no equality override, so lookups go by reference. SaveToFile uses it to write those
		/// cells blank rather than "0".
		/// </summary>
		Dictionary<StrucCTblStage, List<int>> spaceList = new Dictionary<StrucCTblStage, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		Dictionary<StrucCTblStage, string[]> cellList = new Dictionary<StrucCTblStage, string[]>();
        /// <summary>
        /// Known column names. Unknown header names become "NODEFINE"; their cells are
        /// kept on load and written back on save.
        /// </summary>
        public List<string> keyList = new List<string>() { "StageID", "Name", "Description", "Title", "TypeID", "Door1", "Door2", "Door3", "Door4", "Pos", "DoorPos", "DoorRot", "BossPos", "IsBiSha", "Index", "IsSecret", "FirstReward"};
		/// <summary>
		/// Bytes waiting to be parsed. The PreLoadFileBundle callback or a direct read fills this,
		/// and LoadFromFile sets it back to null on both return paths after parsing.
		/// </summary>
		private byte[] textBytes;
		/// <summary>
		/// The bytes are stored only when the callback runs. A LoadFromFile call made before that
		/// reads the file itself, and bytes that arrive later wait for the next load. The callback
		/// receives m_strFile.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
			string file = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (byte[] bytes) =>
			{
				textBytes = bytes;
				if (callback != null) callback(m_strFile);
			});
		}
        /// <summary>
        /// Clears all state from the previous load, then parses. It returns false when no bytes are
        /// available or a StageID repeats; the rows added before a repeat stay in the map. The file
        /// needs at least two lines, because oVecLines[1] is read unconditionally and throws when
        /// missing.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblStage.Clear();
            anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
            oVecLines = new List<string>();
			string file = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// For example, path "D:/x/" gives filePath "D:/x/tbdata/table/stage.txt".
				filePath = path + file.Substring(9) + ".txt";
			}
            if (textBytes == null) return false;
            // The default StreamReader honours a byte order mark and otherwise decodes UTF-8, so
            // the UTF-16 files that SaveToFile writes load again.
            Stream sr = new MemoryStream(textBytes);
            StreamReader oReader = new StreamReader(sr);
            string strLine = oReader.ReadLine();
            // This runs before the loop so index 0 is always the first line. An empty stream
            // stores a single null here, and the header read below then throws.
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = oReader.ReadLine();
                // Whitespace-only lines are logged with their 1-based row number, which is Count +
                // 1 before the add. They are still stored, so iindex + 1 in later logs stays equal
                // to the file row.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            oReader.Close();
            //first comment line and second type line;
            //read second type line to check it changed or not
            string[] columnTypes = oVecLines[1].Split('\t');
            // A count mismatch is only logged; parsing continues and matches columns by name.
            if (columnTypes.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.GameData, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < columnTypes.Length; i++)
            {
                string columnName = columnTypes[i];
                // Names are compared case-sensitively. If two header cells carry the same known
                // name, both map to it, and the later cell's value wins for the row.
                if (!keyList.Contains(columnName))
                {
                    LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, columnTypes[i]));
                    columnName = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if(anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = columnName;
                }
                else
                {
                    anIndex.Add((int)i, columnName);
                }
            }

            // Data starts at index 2, after the two header lines. iindex + 1 is the 1-based file
            // row used in the error logs.
            for (uint iindex = 2; iindex < oVecLines.Count; ++iindex)
            {
                // Whitespace-only lines are skipped. They are not rows, so they disappear when
                // SaveToFile rewrites the file.
                if (string.IsNullOrEmpty(oVecLines[(int)iindex].Trim()))
                    continue;
                // Cells are not trimmed. A row with fewer cells than the header leaves the missing
                // fields at constructor defaults, which SaveToFile writes as "0" or as empty.
                string[] names = oVecLines[(int)iindex].Split('\t');
                StrucCTblStage oItem = new StrucCTblStage();

                int itabIndex = 0, tabLen = names.Length;
                while (itabIndex < tabLen)
                {
                    var poField = names[itabIndex];
                    // Cells beyond the header's column count are ignored and are lost on save.
                    if (itabIndex > anIndex.Count - 1)
                    {
                        //multi columns, may be something wrong?
                    }
                    else
                    {
                    switch (anIndex[itabIndex])
                    {
                        // A blank cell gives 0 plus a spaceList entry, so the save writes it
                        // blank. A non-empty unparsable cell such as "1.5" is logged, left at 0 by
                        // TryParse, and saved as "0". int.TryParse accepts surrounding spaces, so
                        // " 12 " becomes 12 and saves as "12". Every int column below follows this
                        // pattern.
                        case "StageID":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nStageID))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nStageID");
                                }
                            }
                            else
                            {
						        oItem.m_nStageID = 0;
						        List<int> spaceArr;
						        // A row that already had a blank numeric cell finds its list here,
						        // so one list collects all of that row's blank positions.
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        case "Name":
                            // String cells are stored as read, including empty ones. An empty
                            // string saves as empty anyway, so no spaceList entry is needed.
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strName = poField;
                            }
                            break;
                        case "Description":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strDescription = poField;
                            }
                            break;
                        case "Title":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strTitle = poField;
                            }
                            break;
                        case "TypeID":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nTypeID))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nTypeID");
                                }
                            }
                            else
                            {
						        oItem.m_nTypeID = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        case "Door1":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nDoor1))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nDoor1");
                                }
                            }
                            else
                            {
						        oItem.m_nDoor1 = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        case "Door2":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nDoor2))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nDoor2");
                                }
                            }
                            else
                            {
						        oItem.m_nDoor2 = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        case "Door3":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nDoor3))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nDoor3");
                                }
                            }
                            else
                            {
						        oItem.m_nDoor3 = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        case "Door4":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nDoor4))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nDoor4");
                                }
                            }
                            else
                            {
						        oItem.m_nDoor4 = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        // The position text stays a raw string; no coordinate parsing happens
                        // here.
                        case "Pos":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strPos = poField;
                            }
                            break;
                        case "DoorPos":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strDoorPos = poField;
                            }
                            break;
                        case "DoorRot":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strDoorRot = poField;
                            }
                            break;
                        case "BossPos":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strBossPos = poField;
                            }
                            break;
                        // Any int is accepted; nothing limits it to the values the field comment
                        // names.
                        case "IsBiSha":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nIsBiSha))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nIsBiSha");
                                }
                            }
                            else
                            {
						        oItem.m_nIsBiSha = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        case "Index":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nIndex))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nIndex");
                                }
                            }
                            else
                            {
						        oItem.m_nIndex = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        case "IsSecret":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nIsSecret))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nIsSecret");
                                }
                            }
                            else
                            {
						        oItem.m_nIsSecret = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        case "FirstReward":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strFirstReward = poField;
                            }
                            break;
                        // The whole row array is stored, so several unknown columns in one row
                        // share it. The save then takes each unknown column's cell by its
                        // position.
                        case "NODEFINE":
                            {
                                //keep this row's cells for the save
                                cellList[oItem] = names;
                            }
                            break;
                    }
                    }
                    itabIndex++;
                }
                // The map key is the parsed StageID. A blank or unparsable ID keys as 0, so a
                // second such row is rejected as a repeat.
                if (!_AddItem(oItem.m_nStageID, oItem))
                {
                    // Dropping the cached bytes on failure makes the next call read again instead
                    // of reparsing the same bytes.
                    textBytes = null;
                    return false;
                }
            }
            // The logged line count includes both header lines and any blank lines.
            LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Writes the two stored header lines, then one line per map entry in the map's enumeration
        /// order, with columns in anIndex order. Rows added to m_hTblStage after loading carry no
        /// blank or unknown-cell records, so their ints save as numbers and unknown columns as
        /// empty. After a failed load, only the rows before the repeat are written.
        /// </summary>
        public void SaveToFile()
		{
			// Only LoadFromFile sets filePath, so a non-empty path means oVecLines and anIndex
			// exist from some load.
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			// The header lines end with Environment.NewLine through AppendLine, while data rows
			// end with "\r\n".
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (var iter in m_hTblStage)
			{
				StrucCTblStage oItem = iter.Value;
                List<int> spaceArr;
                bool isSpace = spaceList.TryGetValue(oItem, out spaceArr);
                // Each row gets exactly anIndex.Count cells, so rows that had extra cells are cut
                // and short rows are padded with defaults.
                for (int i = 0, iMax = anIndex.Count; i < iMax; ++i)
                {
                    // A recorded blank position takes precedence over the column switch.
                    if (isSpace && spaceArr.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "StageID":
                                sb.Append(oItem.m_nStageID.ToString());
                                break;
                            case "Name":
                                sb.Append(oItem.m_strName.ToString());
                                break;
                            case "Description":
                                sb.Append(oItem.m_strDescription.ToString());
                                break;
                            case "Title":
                                sb.Append(oItem.m_strTitle.ToString());
                                break;
                            case "TypeID":
                                sb.Append(oItem.m_nTypeID.ToString());
                                break;
                            case "Door1":
                                sb.Append(oItem.m_nDoor1.ToString());
                                break;
                            case "Door2":
                                sb.Append(oItem.m_nDoor2.ToString());
                                break;
                            case "Door3":
                                sb.Append(oItem.m_nDoor3.ToString());
                                break;
                            case "Door4":
                                sb.Append(oItem.m_nDoor4.ToString());
                                break;
                            case "Pos":
                                sb.Append(oItem.m_strPos.ToString());
                                break;
                            case "DoorPos":
                                sb.Append(oItem.m_strDoorPos.ToString());
                                break;
                            case "DoorRot":
                                sb.Append(oItem.m_strDoorRot.ToString());
                                break;
                            case "BossPos":
                                sb.Append(oItem.m_strBossPos.ToString());
                                break;
                            case "IsBiSha":
                                sb.Append(oItem.m_nIsBiSha.ToString());
                                break;
                            case "Index":
                                sb.Append(oItem.m_nIndex.ToString());
                                break;
                            case "IsSecret":
                                sb.Append(oItem.m_nIsSecret.ToString());
                                break;
                            case "FirstReward":
                                sb.Append(oItem.m_strFirstReward.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Takes the cell at the same position from the row's stored array.
                                // A row with no array, or a shorter one, gets an empty cell.
                                if (cellList.TryGetValue(oItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // A tab separates cells, and the last column ends the row; for example, three
                    // columns give "a\tb\tc\r\n".
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears read-only and other attributes first. This is skipped if the file is missing.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Writes UTF-16 little-endian with a byte order mark and replaces the whole file.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		/// <summary>
		/// Returns null for an unknown ID, so callers must check the result before use.
		/// </summary>
		public StrucCTblStage Get(int nStageID)
		{
			if (m_hTblStage.ContainsKey(nStageID)) return m_hTblStage[nStageID];
			return null;
		}
		public bool _AddItem(int nStageID, StrucCTblStage poItem)
		{
			if(Get(nStageID) != null)
			{
				// The ID is cast to UInt32 for the log, so -1 prints as 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nStageID {1} repeat", m_strFile, (UInt32)nStageID));
				return false;
			}
			// The new entry is added first, and then the whole map is rebuilt below.
			m_hTblStage.Add(nStageID, poItem);
			//数据排序
			Dictionary<int, StrucCTblStage> d = new Dictionary<int, StrucCTblStage>();
			// The keys are copied into a list so they can be sorted. Int ordering puts -3, 0 and
			// 12 in that order.
			List<int> list = m_hTblStage.Keys.ToArray().ToList();
			list.Sort();
			foreach (int key in list)
			{
			    // Fills a fresh dictionary in ascending key order. Every call repeats this for all
			    // keys loaded so far.
			    d.Add(key, m_hTblStage[key]);
			}
			// Clear empties the old dictionary object before the field points at the new one, so
			// earlier references to m_hTblStage see no rows.
			m_hTblStage.Clear();
			m_hTblStage = d;
			return true;
		}
	}
    /// <summary>
    /// S_CTblStage:多张地图排列组合
    /// </summary>
    [System.Serializable]
	public class StrucCTblStage
	{
        /// <summary>
        /// ID
        /// </summary>
        public int m_nStageID;
        /// <summary>
        /// 名称
        /// </summary>
        public string m_strName;
        /// <summary>
        /// 介绍
        /// </summary>
        public string m_strDescription;
        /// <summary>
        /// 标题
        /// </summary>
        public string m_strTitle;
        /// <summary>
        /// 类型
        /// </summary>
        public int m_nTypeID;
        /// <summary>
        /// 传送门1
        /// </summary>
        public int m_nDoor1;
        /// <summary>
        /// 传送门2
        /// </summary>
        public int m_nDoor2;
        /// <summary>
        /// 传送门3
        /// </summary>
        public int m_nDoor3;
        /// <summary>
        /// 传送门4
        /// </summary>
        public int m_nDoor4;
        /// <summary>
        /// 出生位置
        /// </summary>
        public string m_strPos;
        /// <summary>
        /// 传送位置
        /// </summary>
        public string m_strDoorPos;
        /// <summary>
        /// 传送朝向
        /// </summary>
        public string m_strDoorRot;
        /// <summary>
        /// Boss位置
        /// </summary>
        public string m_strBossPos;
        /// <summary>
        /// 是否必杀查看 0为不，1为是
        /// </summary>
        public int m_nIsBiSha;
        /// <summary>
        /// 层数
        /// </summary>
        public int m_nIndex;
        /// <summary>
        /// 是否隐藏深渊
        /// </summary>
        public int m_nIsSecret;
        /// <summary>
        /// 奖励
        /// </summary>
        public string m_strFirstReward;
        /// <summary>
        /// Strings start as "" so SaveToFile's ToString calls have a value even for columns that a
        /// short row left unset.
        /// </summary>
        public StrucCTblStage()
		{
			m_nStageID = default(Int32);
			m_strName = "";
			m_strDescription = "";
			m_strTitle = "";
			m_nTypeID = default(Int32);
			m_nDoor1 = default(Int32);
			m_nDoor2 = default(Int32);
			m_nDoor3 = default(Int32);
			m_nDoor4 = default(Int32);
			m_strPos = "";
			m_strDoorPos = "";
			m_strDoorRot = "";
			m_strBossPos = "";
			m_nIsBiSha = default(Int32);
			m_nIndex = default(Int32);
			m_nIsSecret = default(Int32);
			m_strFirstReward = "";
		}
        /// <summary>
        /// Reads fields in the exact order Serialize writes them, which is also keyList order. Ints
        /// are read as 4-byte little-endian and strings through DataUtil. Adding or moving a field
        /// needs the same change in both methods, or every later field is read from the wrong
        /// offset.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nStageID = br.ReadInt32();
			m_strName = DataUtil.ReadString(br);
			m_strDescription = DataUtil.ReadString(br);
			m_strTitle = DataUtil.ReadString(br);
			m_nTypeID = br.ReadInt32();
			m_nDoor1 = br.ReadInt32();
			m_nDoor2 = br.ReadInt32();
			m_nDoor3 = br.ReadInt32();
			m_nDoor4 = br.ReadInt32();
			m_strPos = DataUtil.ReadString(br);
			m_strDoorPos = DataUtil.ReadString(br);
			m_strDoorRot = DataUtil.ReadString(br);
			m_strBossPos = DataUtil.ReadString(br);
			m_nIsBiSha = br.ReadInt32();
			m_nIndex = br.ReadInt32();
			m_nIsSecret = br.ReadInt32();
			m_strFirstReward = DataUtil.ReadString(br);
        }
		/// <summary>
		/// Writes the same sequence that Deserialize reads. Strings go through DataUtil.Write,
		/// which must pair with DataUtil.ReadString on the other side.
		/// </summary>
		public void Serialize(BinaryWriter bw)
        {
			bw.Write(m_nStageID);
			DataUtil.Write(bw, m_strName);
			DataUtil.Write(bw, m_strDescription);
			DataUtil.Write(bw, m_strTitle);
			bw.Write(m_nTypeID);
			bw.Write(m_nDoor1);
			bw.Write(m_nDoor2);
			bw.Write(m_nDoor3);
			bw.Write(m_nDoor4);
			DataUtil.Write(bw, m_strPos);
			DataUtil.Write(bw, m_strDoorPos);
			DataUtil.Write(bw, m_strDoorRot);
			DataUtil.Write(bw, m_strBossPos);
			bw.Write(m_nIsBiSha);
			bw.Write(m_nIndex);
			bw.Write(m_nIsSecret);
			DataUtil.Write(bw, m_strFirstReward);
		}
	}
	
}
