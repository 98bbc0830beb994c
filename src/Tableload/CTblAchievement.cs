/*
 * Loads a tab-separated achievement table into records keyed by ID and can write the loaded table
 * back to its text file. Bytes come either from PreLoadFileBundle, which fetches them
 * asynchronously and keeps them until the next LoadFromFile, or from a direct table read inside
 * LoadFromFile. The first line is kept as it is, the second names the columns, which are mapped by
 * position onto the fields listed in keyList, and each later line becomes one record. LoadFromFile
 * also records which integer cells were empty and the raw cells of unknown columns. SaveToFile
 * uses both, so a save reproduces those cells rather than defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
	public class CTblAchievement
	{
		/// <summary>
		/// Records by ID, filled only through _AddItem during LoadFromFile, so IDs are unique. A
		/// row whose ID cell is empty or unparsable is stored under ID 0.
		/// </summary>
		public Dictionary<int, StrucCTblAchievement> m_hTblAchievement = 
		    new Dictionary<int, StrucCTblAchievement>();
		/// <summary>
		/// Starts an asynchronous bundle load and returns at once. The bytes are stored only when
		/// the loader's callback runs, so only a LoadFromFile called after that point uses them.
		/// The callback receives m_strFile, not the area-resolved name.
		/// </summary>
		public void PreLoadFileBundle(string path ="", string area="land",Action<string> callback = null)
		{
			string szFile = m_strFile.Replace ("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync (szFile, (byte[] bytes) => {
				// Replaces any bytes from an earlier preload that LoadFromFile has not consumed
				// yet.
				textBytes = bytes;
				if (callback != null)
					callback (m_strFile);
			});
		}
		/// <summary>
		/// Rebuilds the table from scratch. Returns false when no bytes can be obtained or a
		/// repeated ID is met, and true otherwise. Bad cells, blank rows and header mismatches are
		/// only logged.
		/// </summary>
		public bool LoadFromFile(string path ="", string area="land")
		{
			// All per-load state is cleared first, so a second call replaces the previous table
			// instead of merging with it.
			m_hTblAchievement.Clear ();
			spaceList.Clear ();
			cellList.Clear ();
			anIndex.Clear ();
			oVecLines = new List<string>();

			string szFile = m_strFile.Replace ("$area$", area);

			// Bytes left by PreLoadFileBundle take precedence. Only this direct-read path sets
			// filePath, and SaveToFile returns at once while filePath is empty.
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt (path, szFile);
				filePath = path + szFile.Substring (9) + ".txt";
			}

			if (textBytes == null)
			{
				return false;
			}

			// With no encoding argument, StreamReader reads UTF-8 and switches encoding on a byte
			// order mark, so the UTF-16 file written by SaveToFile is detected.
			MemoryStream ms = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader (ms);
			string strLine = sr.ReadLine();		//第一行注释舍弃
			// The first line is stored so SaveToFile can write it back unchanged; parsing never
			// reads it.
			oVecLines.Add(strLine);
			// ReadLine returns null at the end of the stream; that null ends the loop and is not
			// stored.
			while (strLine != null) {
				strLine = sr.ReadLine ();
				// A blank row is only reported. It is still stored, and the loop below skips it. The
				// row number is 1-based: with two lines already stored, the blank line is row 3.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat ("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (strLine != null)
					oVecLines.Add (strLine);
			}
			sr.Close ();

			// The key row is indexed without a count check, so the data must contain at least two
			// lines.
			String[] _keys = oVecLines[1].Split ('\t');	//第二行key
			//检测表结构 不是此版本的表结构 请编辑器Tools->Rebulid Table重新生成后，重新生成游戏
			if (_keys.Length != keyList.Count) 
			{
				// A column-count mismatch is only logged. Loading goes on, and each header name is
				// resolved individually below.
				LSLog.Log (LSLogTag.Error, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			//local列表
			for(uint i = 0; i != _keys.Length; ++i)
			{
				string key = _keys [i];
				//读表时key值不在 新key表中
				if (!keyList.Contains(key))    
				{
					LSLog.Log( LSLogTag.Error,  string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, _keys[i]));
					// Unknown header names are mapped to NODEFINE. The parser keeps their cells for the
					// row, and SaveToFile writes them back.
					key = "NODEFINE";         //设置忽略表
				}
				//设置index
				if (anIndex.ContainsKey ((int)i)) {
					anIndex [(int)i] = key;
				} else {
					anIndex.Add((int)i,key);
				}
			}
				

			// Data rows start at index 2. n + 1 is the 1-based row printed in errors, so the first
			// data row is reported as row 3.
			for (uint n = 2; n != oVecLines.Count; ++n)
			{
				// Whitespace-only rows create no record, so SaveToFile does not write them back.
				if (string.IsNullOrEmpty(oVecLines[(int)n].Trim()))
				    continue;
				// Split keeps empty cells, so "5", empty, "x" separated by tabs gives three cells
				// with an empty middle one.
				String[] _m = oVecLines[(int)n].Split('\t');
				// Each row gets a new record object. Because spaceList and cellList are keyed by
				// this object, their entries belong to this row alone.
				StrucCTblAchievement poStruc = new StrucCTblAchievement();
				for (int i = 0, len = _m.Length; i < len; i++)
				{
					string str = _m [i];
					// Cells beyond the header's column count are dropped. For example, a 33-cell
					// row under a 32-name header ignores cell index 32.
					if (i > anIndex.Count - 1)//有可能 内容表中格式错误多出列
						continue;
					switch (anIndex[i])
					{
						// Integer columns follow one pattern. A non-empty cell goes through
						// int.TryParse, which leaves the field 0 on failure, so "12a" yields 0 and
						// an error naming row n + 1. An empty cell sets 0 and adds the column
						// index to this record's spaceList entry, so SaveToFile writes that cell
						// empty instead of "0". Every integer case below repeats this.
						case "ID":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nID))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nID");
							}
						}
						else
						{
							poStruc.m_nID = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "Name":
							// String cells are stored exactly as read, empty text included, so
							// they need no spaceList entry.
							if (_keys.Length > i) {
								poStruc.m_strName = str;
							}
								break;
						case "Description":
							if (_keys.Length > i) {
								poStruc.m_strDescription = str;
							}
								break;
						case "Memo":
							if (_keys.Length > i) {
								poStruc.m_strMemo = str;
							}
								break;
						case "Icon":
							if (_keys.Length > i) {
								poStruc.m_strIcon = str;
							}
								break;
						case "Prize":
							if (_keys.Length > i) {
								poStruc.m_strPrize = str;
							}
								break;
						case "Show":
							if (_keys.Length > i) {
								poStruc.m_strShow = str;
							}
								break;
						case "MinLevel":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nMinLevel))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nMinLevel");
							}
						}
						else
						{
							poStruc.m_nMinLevel = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "MaxLevel":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nMaxLevel))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nMaxLevel");
							}
						}
						else
						{
							poStruc.m_nMaxLevel = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "PlayerLevel":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nPlayerLevel))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nPlayerLevel");
							}
						}
						else
						{
							poStruc.m_nPlayerLevel = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "VIPMin":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nVIPMin))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nVIPMin");
							}
						}
						else
						{
							poStruc.m_nVIPMin = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "VIPMax":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nVIPMax))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nVIPMax");
							}
						}
						else
						{
							poStruc.m_nVIPMax = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "Stage":
							if (_keys.Length > i) {
								poStruc.m_strStage = str;
							}
								break;
						case "PreID":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nPreID))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nPreID");
							}
						}
						else
						{
							poStruc.m_nPreID = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "PostID":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nPostID))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nPostID");
							}
						}
						else
						{
							poStruc.m_nPostID = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "WaitPreFinish":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nWaitPreFinish))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nWaitPreFinish");
							}
						}
						else
						{
							poStruc.m_nWaitPreFinish = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "Condition1":
							if (_keys.Length > i) {
								poStruc.m_strCondition1 = str;
							}
								break;
						case "Condition2":
							if (_keys.Length > i) {
								poStruc.m_strCondition2 = str;
							}
								break;
						case "Condition3":
							if (_keys.Length > i) {
								poStruc.m_strCondition3 = str;
							}
								break;
						case "Type":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nType))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nType");
							}
						}
						else
						{
							poStruc.m_nType = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "ShowType":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nShowType))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nShowType");
							}
						}
						else
						{
							poStruc.m_nShowType = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "ShowTime":
							if (_keys.Length > i) {
								poStruc.m_strShowTime = str;
							}
								break;
						case "Hide":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nHide))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nHide");
							}
						}
						else
						{
							poStruc.m_nHide = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "Reset":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nReset))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nReset");
							}
						}
						else
						{
							poStruc.m_nReset = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "Period":
							if (_keys.Length > i) {
								poStruc.m_strPeriod = str;
							}
								break;
						case "RandType":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nRandType))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nRandType");
							}
						}
						else
						{
							poStruc.m_nRandType = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "RandPer":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nRandPer))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nRandPer");
							}
						}
						else
						{
							poStruc.m_nRandPer = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "Track":
							if (_keys.Length > i) {
								poStruc.m_strTrack = str;
							}
								break;
						case "Timer":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nTimer))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nTimer");
							}
						}
						else
						{
							poStruc.m_nTimer = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "SortID":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nSortID))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nSortID");
							}
						}
						else
						{
							poStruc.m_nSortID = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "TabType":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nTabType))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nTabType");
							}
						}
						else
						{
							poStruc.m_nTabType = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "Stars":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out poStruc.m_nStars))
							{
										if (!string.IsNullOrEmpty(str))
											LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nStars");
							}
						}
						else
						{
							poStruc.m_nStars = 0;
							List<int> list;
							if (spaceList.TryGetValue(poStruc, out list))
							{
								list.Add(i);
							}
							else
							{
								list = new List<int>();
								list.Add(i);
								spaceList.Add(poStruc, list);
							}
						}
							break;
						case "NODEFINE":	//忽略列 不赋值，单元格留给保存
							// The whole split row is kept, not just this cell, so SaveToFile can
							// pick cells[i] by column position. With several NODEFINE columns, the
							// same array is simply stored again.
							cellList[poStruc] = _m;
							break;
					}
				}


				// A repeated ID stops the whole load and returns false. Records added before it
				// stay in the dictionary, and textBytes is cleared.
				if (!_AddItem(poStruc.m_nID, poStruc))
				{
					textBytes = null;
					return false;
				}
			}
				// Reached only when every row was added. textBytes is cleared next, so a later
				// LoadFromFile reads the table again unless PreLoadFileBundle supplies new bytes.
				LSLog.Log( LSLogTag.Error, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

				//清除掉bytes
				textBytes = null;

			return true;
		}

        /// <summary>
        /// Writes the loaded table back to filePath, rebuilding each row from record fields in
        /// anIndex column order. It relies on oVecLines and anIndex from a prior LoadFromFile that
        /// took the direct-read path.
        /// </summary>
        public void SaveToFile()
        {
					if (string.IsNullOrEmpty(filePath)) //bundle only
						return;

                // A new builder on each call, so the output holds only this save.
                sb = new StringBuilder();
                // The first two lines go out verbatim, so the header keeps its original names,
                // including ones mapped to NODEFINE on load.
                sb.Append(oVecLines[0]); sb.AppendLine();
                sb.Append(oVecLines[1]); sb.AppendLine();

                // Rows are written in the dictionary's enumeration order, one line per record.
                foreach (KeyValuePair<int, StrucCTblAchievement> pair in m_hTblAchievement)
                {
                    StrucCTblAchievement poItem = pair.Value;
                    List<int> list;

                    // find is true only for records that had at least one empty integer cell on
                    // load.
                    bool find = spaceList.TryGetValue(poItem, out list);
                    for (int i = 0, len = anIndex.Count; i < len; i++)
                    {
                        // An integer cell that was empty on load stays empty here instead of
                        // becoming "0".
                        if (find && list.Contains(i))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[i])
                            {
                                case "ID":
                                    sb.Append(poItem.m_nID.ToString());
                                    break;
                                case "Name":
                                    sb.Append(poItem.m_strName.ToString());
                                    break;
                                case "Description":
                                    sb.Append(poItem.m_strDescription.ToString());
                                    break;
                                case "Memo":
                                    sb.Append(poItem.m_strMemo.ToString());
                                    break;
                                case "Icon":
                                    sb.Append(poItem.m_strIcon.ToString());
                                    break;
                                case "Prize":
                                    sb.Append(poItem.m_strPrize.ToString());
                                    break;
                                case "Show":
                                    sb.Append(poItem.m_strShow.ToString());
                                    break;
                                case "MinLevel":
                                    sb.Append(poItem.m_nMinLevel.ToString());
                                    break;
                                case "MaxLevel":
                                    sb.Append(poItem.m_nMaxLevel.ToString());
                                    break;
                                case "PlayerLevel":
                                    sb.Append(poItem.m_nPlayerLevel.ToString());
                                    break;
                                case "VIPMin":
                                    sb.Append(poItem.m_nVIPMin.ToString());
                                    break;
                                case "VIPMax":
                                    sb.Append(poItem.m_nVIPMax.ToString());
                                    break;
                                case "Stage":
                                    sb.Append(poItem.m_strStage.ToString());
                                    break;
                                case "PreID":
                                    sb.Append(poItem.m_nPreID.ToString());
                                    break;
                                case "PostID":
                                    sb.Append(poItem.m_nPostID.ToString());
                                    break;
                                case "WaitPreFinish":
                                    sb.Append(poItem.m_nWaitPreFinish.ToString());
                                    break;
                                case "Condition1":
                                    sb.Append(poItem.m_strCondition1.ToString());
                                    break;
                                case "Condition2":
                                    sb.Append(poItem.m_strCondition2.ToString());
                                    break;
                                case "Condition3":
                                    sb.Append(poItem.m_strCondition3.ToString());
                                    break;
                                case "Type":
                                    sb.Append(poItem.m_nType.ToString());
                                    break;
                                case "ShowType":
                                    sb.Append(poItem.m_nShowType.ToString());
                                    break;
                                case "ShowTime":
                                    sb.Append(poItem.m_strShowTime.ToString());
                                    break;
                                case "Hide":
                                    sb.Append(poItem.m_nHide.ToString());
                                    break;
                                case "Reset":
                                    sb.Append(poItem.m_nReset.ToString());
                                    break;
                                case "Period":
                                    sb.Append(poItem.m_strPeriod.ToString());
                                    break;
                                case "RandType":
                                    sb.Append(poItem.m_nRandType.ToString());
                                    break;
                                case "RandPer":
                                    sb.Append(poItem.m_nRandPer.ToString());
                                    break;
                                case "Track":
                                    sb.Append(poItem.m_strTrack.ToString());
                                    break;
                                case "Timer":
                                    sb.Append(poItem.m_nTimer.ToString());
                                    break;
                                case "SortID":
                                    sb.Append(poItem.m_nSortID.ToString());
                                    break;
                                case "TabType":
                                    sb.Append(poItem.m_nTabType.ToString());
                                    break;
                                case "Stars":
                                    sb.Append(poItem.m_nStars.ToString());
                                    break;
                                case "NODEFINE":    //忽略列 写回原单元格
                                    string[] cells;
                                    // The cell comes from the same column position in the stored
                                    // row. A stored row shorter than the header writes nothing for
                                    // that column.
                                    if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                    break;
                            }
                        }
                        // A tab separates cells and CRLF ends the row. With 32 columns, indices 0
                        // to 30 get a tab and index 31 ends the line.
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }

                // Resetting the attributes clears a read-only flag, so the overwrite below can
                // open the file.
                if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
                // false means the file is overwritten. Encoding.Unicode writes UTF-16
                // little-endian with a byte order mark, which the StreamReader in LoadFromFile
                // detects.
                StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
                sw.Write(sb);
                sw.Close();
                sw.Dispose();
        }
        /// <summary>
        /// Returns the record, or null when the ID is absent. _AddItem relies on that null to
        /// detect repeated IDs.
        /// </summary>
        public StrucCTblAchievement Get(int nID)
		{
			if (m_hTblAchievement.ContainsKey(nID))
				return m_hTblAchievement[nID];
			return null;
		}

		/// <summary>
		/// Adds a record only if its ID is not yet present, returning false and logging on a repeat
		/// so LoadFromFile can stop.
		/// </summary>
		public bool _AddItem(int nID, StrucCTblAchievement poItem)
		{
			if (null != Get(nID))
			{
				// The ID is printed as uint, so a negative ID such as -1 appears as 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
				return false;
			}	

			m_hTblAchievement.Add(nID, poItem);
			return true;
		}
		/// <summary>
		/// Text path used by SaveToFile. It is set only when LoadFromFile reads the table directly:
		/// path plus szFile without its first nine characters, plus ".txt".
		/// </summary>
		private string filePath;
		/// <summary>
		/// Static, so every instance shares it. Both load methods replace $area$ in it before
		/// loading, while error messages print it unreplaced.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/achievement";		//相对于ResourcesFolder 目录
		/// <summary>
		/// Column position to key name, rebuilt from the header on each load. SaveToFile takes its
		/// column count from it.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each record, the column indices whose integer cells were empty on load.
		/// </summary>
		private Dictionary<StrucCTblAchievement, List<int>> spaceList = new Dictionary<StrucCTblAchievement, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblAchievement, string[]> cellList = new Dictionary<StrucCTblAchievement, string[]>();
		/// <summary>
		/// Expected column names, 32 in all. Header names outside this list are parsed as NODEFINE.
		/// </summary>
		public List<String> keyList = new List<String>() { "ID","Name","Description","Memo","Icon","Prize","Show","MinLevel","MaxLevel","PlayerLevel","VIPMin","VIPMax","Stage","PreID","PostID","WaitPreFinish","Condition1","Condition2","Condition3","Type","ShowType","ShowTime","Hide","Reset","Period","RandType","RandPer","Track","Timer","SortID","TabType","Stars"};
		/// <summary>
		/// Every stored input line, header rows included. SaveToFile reuses only the first two.
		/// </summary>
		private List<string> oVecLines;
		/// <summary>
		/// Holds the text built by the last SaveToFile call until the next call replaces it.
		/// </summary>
		public StringBuilder sb;
		/// <summary>
		/// Raw table bytes handed from PreLoadFileBundle to LoadFromFile. They are cleared after a
		/// successful load and after a repeated ID.
		/// </summary>
		private byte[] textBytes;
	};
}
