/*
 * Loads the weekly task table from tab-separated text into StrucCTblWeeklyTask rows keyed by
 * TaskID, and can write the loaded rows back out as text. CTblWeeklyTask.LoadFromFile takes bytes
 * that PreLoadFileBundle left behind, or fetches them through the table helper. It maps each
 * header column to a field name in anIndex, parses each data row through that map and hands the
 * row to _AddItem, which rejects a repeated TaskID. Blank numeric cells are recorded in spaceList
 * and unknown columns in cellList so that SaveToFile can reproduce them. SaveToFile depends on the
 * oVecLines, anIndex and filePath left by an earlier LoadFromFile, and StrucCTblWeeklyTask also
 * has a binary form through Serialize and Deserialize.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Tableload
{
    /// <summary>
    /// One row of the weekly task table; the class overrides neither Equals nor GetHashCode, so the
    /// dictionaries in CTblWeeklyTask that use it as a key match rows by object reference, not by
    /// content.
    /// </summary>
    [System.Serializable]
    public class StrucCTblWeeklyTask
    {
        public int m_nTaskID;
        public string m_strTaskName;
        public string m_strTaskDescription;
        public int m_nTaskType;
        public int m_nminLevelLimit;
        public int m_nmaxLevelLimit;
        public string m_strFinishCondition;
        public string m_strAwardID;
        public string m_strTaskDetail;
        public string m_strPlaceHolder;
        public string m_strTaskJump;
        /// <summary>
        /// Strings start as "" rather than null, so SaveToFile can call ToString on every string
        /// field, even one whose column was absent from the loaded file.
        /// </summary>
        public StrucCTblWeeklyTask()
		{
			m_nTaskID = 0;
			m_strTaskName = "";
			m_strTaskDescription = "";
			m_nTaskType = 0;
			m_nminLevelLimit = 0;
			m_nmaxLevelLimit = 0;
			m_strFinishCondition = "";
			m_strAwardID = "";
			m_strTaskDetail = "";
			m_strPlaceHolder = "";
			m_strTaskJump = "";
		}

        /// <summary>
        /// Reads the fields in exactly the order Serialize writes them (ints through ReadInt32,
        /// strings through GameData.DataUtil.ReadString); adding or reordering a field means
        /// changing both methods together, or every later field is read out of step.
        /// </summary>
        public void Deserialize(BinaryReader br)
		{
			m_nTaskID = br.ReadInt32();
			m_strTaskName = GameData.DataUtil.ReadString(br);
			m_strTaskDescription = GameData.DataUtil.ReadString(br);
			m_nTaskType = br.ReadInt32();
			m_nminLevelLimit = br.ReadInt32();
			m_nmaxLevelLimit = br.ReadInt32();
			m_strFinishCondition = GameData.DataUtil.ReadString(br);
			m_strAwardID = GameData.DataUtil.ReadString(br);
			m_strTaskDetail = GameData.DataUtil.ReadString(br);
			m_strPlaceHolder = GameData.DataUtil.ReadString(br);
			m_strTaskJump = GameData.DataUtil.ReadString(br);
		}

		/// <summary>
		/// Writes the layout Deserialize reads back; the field order here and there must stay
		/// identical.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nTaskID);
			GameData.DataUtil.Write(bw, m_strTaskName);
			GameData.DataUtil.Write(bw, m_strTaskDescription);
			bw.Write(m_nTaskType);
			bw.Write(m_nminLevelLimit);
			bw.Write(m_nmaxLevelLimit);
			GameData.DataUtil.Write(bw, m_strFinishCondition);
			GameData.DataUtil.Write(bw, m_strAwardID);
			GameData.DataUtil.Write(bw, m_strTaskDetail);
			GameData.DataUtil.Write(bw, m_strPlaceHolder);
			GameData.DataUtil.Write(bw, m_strTaskJump);
		}
	};

    public class CTblWeeklyTask
	{
		/// <summary>
		/// Text file written by SaveToFile; only LoadFromFile sets it, and only when it fetches the
		/// bytes itself, so after a load that used preloaded bytes it keeps the value from an
		/// earlier load, or stays null.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Raw table text waiting to be parsed; LoadFromFile sets it back to null once parsing
		/// ends, whether it succeeds or stops on a repeated key, so each load needs fresh bytes.
		/// </summary>
		private byte[] textBytes = null;
        /// <summary>
        /// The path parameter is not used here, and the local filePath is only the bundle name; the
        /// field SaveToFile writes to is left as it was. A LoadFromFile call made after the
        /// callback parses the delivered bytes instead of fetching the file again, and the callback
        /// receives m_strFile rather than the replaced name.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var filePath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filePath, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        /// <summary>
        /// Returns false when no bytes can be obtained or a TaskID repeats; a header that differs
        /// from keyList is only logged. The text must have at least two lines, the second holding
        /// the tab-separated column names. When a row fails, the rows added before it stay in
        /// m_hTblWeeklyTask.
        /// </summary>
        public bool LoadFromFile(string path = "" , string area = "land")
		{
			// All per-load state is cleared first so that a reload does not mix rows, blank-cell
			// records or extra cells left from an earlier load.
			m_hTblWeeklyTask.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			// m_strFile contains no "$area$", so for this table the area argument leaves the name
			// unchanged.
			var file = m_strFile.Replace("$area$", area);
            if (textBytes == null) 
            { 
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                // Substring(9) drops the leading "gamedata/": with path "out/" the file becomes
                // "out/tbdata/table/weekly_task.txt".
                filePath = path + file.Substring(9) + ".txt";
            }
			if (textBytes == null)
				return false;


			// A StreamReader built on a bare stream reads UTF-8 unless a byte order mark names
			// another encoding, so the UTF-16 text that SaveToFile writes can be loaded again.
			Stream myStream = new MemoryStream(textBytes);

			// 对文件数值按行进行读取
			StreamReader sr = new StreamReader(myStream);
			string str = sr.ReadLine();
			while (str != null) {
				oVecLines.Add (str);
				str = sr.ReadLine ();
                // The check looks at the line just read, which becomes row Count + 1 in one-based
                // numbering; blank lines are still stored here and skipped later by the row loop.
                if(str!=null && string.IsNullOrEmpty(str.Trim()))
                {
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                }
            }
			sr.Close ();

			string [] strTemp = oVecLines[1].Split(new char[] {'\t',}); 
			if (strTemp.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.tblLogTag, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",
					m_strFile));
			}
			// Example: the header "TaskID\tExtra\tTaskName" gives anIndex 0→TaskID, 1→NODEFINE,
			// 2→TaskName; both the parse switch and SaveToFile look columns up through this map,
			// so column order in the file is free.
			for (uint aj = 0; aj < strTemp.Length; aj++)
			{
				string strkey = strTemp[aj];
				if (!keyList.Contains(strkey))
				{
					LSLog.Log(LSLogTag.tblLogTag, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
						m_strFile, strTemp[aj]));
                    // Unknown headers map to NODEFINE so their cells are kept on load and
                    // written back on save.
                    strkey = "NODEFINE";
				}
				// anIndex is cleared at the start of each load.
				if (anIndex.ContainsKey((int)aj))
				{
					anIndex[(int)aj] = strkey;
				}
				else
				{
					anIndex.Add((int)aj, strkey);
				}
			}
			
			for (uint i = 2; i < oVecLines.Count; i ++) {
				// Whitespace-only lines create no row, so they disappear from a saved file.
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
				string [] strRow = oVecLines[(int)i].Split(new char[] {'\t',});
				
				StrucCTblWeeklyTask poItemTemp = new StrucCTblWeeklyTask();
				{
				int aq = 0;
				foreach(string chg in strRow){
					// aq is the column position; cells past the header's width are counted but
					// ignored.
					if(aq > anIndex.Count -1) { aq++; continue; }
					switch(anIndex[aq])
					{
					case "TaskID":
							// An empty cell sets the field to 0 and records the column in
							// spaceList, so the save writes an empty cell rather than "0". A
							// non-numeric cell also ends as 0 after TryParse and is logged, but it
							// is not recorded, so it is saved as "0". An empty TaskID means key 0,
							// so a second row with an empty TaskID fails as a repeat.
							if (chg.Length > 0)
							{
								if (!int.TryParse(chg, out poItemTemp.m_nTaskID))
								{
									if (!string.IsNullOrEmpty(chg))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nTaskID");
								}
							}
							else
							{
								poItemTemp.m_nTaskID = 0;
								List<int> li;
								if (spaceList.TryGetValue(poItemTemp, out li))
								{
									li.Add(aq);
								}
								else
								{
									li = new List<int>();
									li.Add(aq);
									spaceList.Add(poItemTemp, li);
								}
							}
							break;
					case "TaskName":
							// String cells are copied as they are, empty ones included; they need
							// no spaceList entry because "" saves back as "".
							if(strTemp.Length > aq){
								poItemTemp.m_strTaskName = chg;
							}
							break;
					case "TaskDescription":
							if(strTemp.Length > aq){
								poItemTemp.m_strTaskDescription = chg;
							}
							break;
					case "TaskType":
							if (chg.Length > 0)
							{
								if (!int.TryParse(chg, out poItemTemp.m_nTaskType))
								{
									if (!string.IsNullOrEmpty(chg))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nTaskType");
								}
							}
							else
							{
								poItemTemp.m_nTaskType = 0;
								List<int> li;
								if (spaceList.TryGetValue(poItemTemp, out li))
								{
									li.Add(aq);
								}
								else
								{
									li = new List<int>();
									li.Add(aq);
									spaceList.Add(poItemTemp, li);
								}
							}
							break;
					case "minLevelLimit":
							if (chg.Length > 0)
							{
								if (!int.TryParse(chg, out poItemTemp.m_nminLevelLimit))
								{
									if (!string.IsNullOrEmpty(chg))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nminLevelLimit");
								}
							}
							else
							{
								poItemTemp.m_nminLevelLimit = 0;
								List<int> li;
								if (spaceList.TryGetValue(poItemTemp, out li))
								{
									li.Add(aq);
								}
								else
								{
									li = new List<int>();
									li.Add(aq);
									spaceList.Add(poItemTemp, li);
								}
							}
							break;
					case "maxLevelLimit":
							if (chg.Length > 0)
							{
								if (!int.TryParse(chg, out poItemTemp.m_nmaxLevelLimit))
								{
									if (!string.IsNullOrEmpty(chg))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nmaxLevelLimit");
								}
							}
							else
							{
								poItemTemp.m_nmaxLevelLimit = 0;
								List<int> li;
								if (spaceList.TryGetValue(poItemTemp, out li))
								{
									li.Add(aq);
								}
								else
								{
									li = new List<int>();
									li.Add(aq);
									spaceList.Add(poItemTemp, li);
								}
							}
							break;
					case "FinishCondition":
							if(strTemp.Length > aq){
								poItemTemp.m_strFinishCondition = chg;
							}
							break;
					case "AwardID":
							if(strTemp.Length > aq){
								poItemTemp.m_strAwardID = chg;
							}
							break;
					case "TaskDetail":
							if(strTemp.Length > aq){
								poItemTemp.m_strTaskDetail = chg;
							}
							break;
					case "PlaceHolder":
							if(strTemp.Length > aq){
								poItemTemp.m_strPlaceHolder = chg;
							}
							break;
					case "TaskJump":
							if(strTemp.Length > aq){
								poItemTemp.m_strTaskJump = chg;
							}
							break;
					case "NODEFINE":
						// This is an indexer assignment rather than Add because one row can have
						// several NODEFINE columns; the whole split row is kept, and SaveToFile
						// picks each NODEFINE cell by its position.
						cellList[poItemTemp] = strRow;
						break;
					}
					aq++;
				}
				}


				// A repeated TaskID stops the whole load at this row; later rows are not read.
				if (!_AddItem(poItemTemp.m_nTaskID, poItemTemp))
				{
					textBytes = null;
					return false;
				}
			}
			
			// The logged line count includes the two header lines and any blank lines.
			LSLog.Log (LSLogTag.tblLogTag, string.Format ("Load File{0} ok, {1} lines, {2} cols",
				m_strFile, oVecLines.Count, keyList.Count)); 
			textBytes = null;
			return true;
		}

		/// <summary>
		/// Rebuilds the text from the row objects rather than from oVecLines, so changes made to
		/// loaded rows are saved. Rows come out in the dictionary's enumeration order and columns
		/// in header order. It needs a prior LoadFromFile, which supplies oVecLines[0] and [1].
		/// </summary>
		public void SaveToFile()
		{
			// Catches an empty filePath and one never set, which stays null.
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			//注释头
			sb.Append(oVecLines[0]);
			// AppendLine ends the two header lines with Environment.NewLine, while data rows end
			// with "\r\n" below.
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			foreach(KeyValuePair<int, StrucCTblWeeklyTask> value in m_hTblWeeklyTask)
			{
				var pItem = value.Value;
				List<int> li;
				// The lookup is by object reference, so only row objects that LoadFromFile created
				// can carry blank-cell records; any other row is written with every column filled.
				bool hasSpace = spaceList.TryGetValue(pItem, out li);
                for (int akt = 0, max = anIndex.Count; akt < max; akt++)
				{
					if (hasSpace)
					{
						// A cell that was empty in the source is written empty even if its field
						// has changed since the load.
						if (li.Contains(akt))
						{
							sb.Append("");
						}
						else
						{
			
							switch(anIndex[akt])
							{
							case "TaskID":
									sb.Append(pItem.m_nTaskID.ToString());
									break;
							case "TaskName":
									sb.Append(pItem.m_strTaskName.ToString());
									break;
							case "TaskDescription":
									sb.Append(pItem.m_strTaskDescription.ToString());
									break;
							case "TaskType":
									sb.Append(pItem.m_nTaskType.ToString());
									break;
							case "minLevelLimit":
									sb.Append(pItem.m_nminLevelLimit.ToString());
									break;
							case "maxLevelLimit":
									sb.Append(pItem.m_nmaxLevelLimit.ToString());
									break;
							case "FinishCondition":
									sb.Append(pItem.m_strFinishCondition.ToString());
									break;
							case "AwardID":
									sb.Append(pItem.m_strAwardID.ToString());
									break;
							case "TaskDetail":
									sb.Append(pItem.m_strTaskDetail.ToString());
									break;
							case "PlaceHolder":
									sb.Append(pItem.m_strPlaceHolder.ToString());
									break;
							case "TaskJump":
									sb.Append(pItem.m_strTaskJump.ToString());
									break;
							case "NODEFINE":
								string[] cells;
								// A row with no NODEFINE record, or whose stored row is shorter
								// than this position, gets an empty cell.
								if (cellList.TryGetValue(pItem, out cells) && akt < cells.Length) sb.Append(cells[akt]);
								break;
							}
						}
						
						
						// Tabs between cells and "\r\n" after the last one, so every row has
						// anIndex.Count cells whatever its source length.
						if(akt < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
					else
					{
			
							switch(anIndex[akt])
							{
							case "TaskID":
									sb.Append(pItem.m_nTaskID.ToString());
									break;
							case "TaskName":
									sb.Append(pItem.m_strTaskName.ToString());
									break;
							case "TaskDescription":
									sb.Append(pItem.m_strTaskDescription.ToString());
									break;
							case "TaskType":
									sb.Append(pItem.m_nTaskType.ToString());
									break;
							case "minLevelLimit":
									sb.Append(pItem.m_nminLevelLimit.ToString());
									break;
							case "maxLevelLimit":
									sb.Append(pItem.m_nmaxLevelLimit.ToString());
									break;
							case "FinishCondition":
									sb.Append(pItem.m_strFinishCondition.ToString());
									break;
							case "AwardID":
									sb.Append(pItem.m_strAwardID.ToString());
									break;
							case "TaskDetail":
									sb.Append(pItem.m_strTaskDetail.ToString());
									break;
							case "PlaceHolder":
									sb.Append(pItem.m_strPlaceHolder.ToString());
									break;
							case "TaskJump":
									sb.Append(pItem.m_strTaskJump.ToString());
									break;
							case "NODEFINE":
								string[] cells;
								if (cellList.TryGetValue(pItem, out cells) && akt < cells.Length) sb.Append(cells[akt]);
								break;
							}
						
						
						if(akt < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
				}
			}

			// Sets the attributes to Normal, clearing a read-only flag, so the overwrite below can
			// open the file.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal );
			// append is false, so the file is replaced; Encoding.Unicode writes UTF-16
			// little-endian.
			StreamWriter sw = new StreamWriter( filePath, false, System.Text.Encoding.Unicode );
			sw.Write ( sb );
			sw.Close();
			sw.Dispose();
		}

		/// <summary>
		/// Returns null for an unknown TaskID; otherwise it returns the stored object itself, so
		/// changes to it show up in the next SaveToFile.
		/// </summary>
		public StrucCTblWeeklyTask Get(int nTaskID)
		{
			if (m_hTblWeeklyTask.ContainsKey(nTaskID))
				return m_hTblWeeklyTask[nTaskID];
			return null;
		}

		/// <summary>
		/// Being public, it can add rows outside a load; such rows have no spaceList entry and save
		/// with every column filled. The log casts the key to uint, so -1 prints as 4294967295.
		/// </summary>
		public bool _AddItem(int nTaskID, StrucCTblWeeklyTask poItem)
		{
			if (Get(nTaskID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTaskID {1} repeat", 
					m_strFile, (uint)nTaskID));				
				return false;
			}
			
			m_hTblWeeklyTask.Add(nTaskID, poItem);
			return true;
			
		}

        /// <summary>
        /// Maps TaskID to its row; LoadFromFile clears and refills this same dictionary, so a
        /// caller holding it sees the contents of the newest load.
        /// </summary>
        public Dictionary<int, StrucCTblWeeklyTask> m_hTblWeeklyTask = new Dictionary<int, StrucCTblWeeklyTask>();

        /// <summary>
        /// Maps column position to field name or NODEFINE; it is rebuilt from the header on each
        /// load and gives SaveToFile its column count and order.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions of numeric cells that were empty in the
        /// source.
        /// </summary>
        Dictionary<StrucCTblWeeklyTask, List<int>> spaceList = new Dictionary<StrucCTblWeeklyTask, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblWeeklyTask, string[]> cellList = new Dictionary<StrucCTblWeeklyTask, string[]>();
        /// <summary>
        /// Header names must match these strings exactly, case included, to bind to a field; the
        /// list's order only matters for the count check.
        /// </summary>
        public List<string> keyList = new List<string>() { "TaskID", "TaskName", "TaskDescription", "TaskType", "minLevelLimit", "maxLevelLimit", "FinishCondition", "AwardID", "TaskDetail", "PlaceHolder", "TaskJump" };
		/// <summary>
		/// Static, so every instance loads the same file, and the name also appears in logs and in
		/// the preload callback.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/weekly_task";
	};
}
