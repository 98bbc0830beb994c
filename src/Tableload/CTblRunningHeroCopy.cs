/*
 * Loads a tab-separated table keyed by DifficultyID, where one key maps to a list of rows, and can
 * write it back to a text file for editing. Bytes come from PreLoadFileBundle or LoadTableTxt, the
 * second line names the columns through anIndex, and spaceList and cellList carry empty numeric
 * cells and unknown columns through to SaveToFile. A row whose DifficultyID is empty or 0 joins
 * the list of the last row that had an id, which _AddItem tracks in m_nLastKey. SaveToFile writes
 * the id only on the first row of each list, reproducing that grouping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;
namespace Tableload
{
	public class CTblRunningHeroCopy
	{
		private string filePath;
		/// <summary>
		/// Maps each DifficultyID to its rows in file order; the first entry of each list is the
		/// row that carried the id in the text.
		/// </summary>
		public Dictionary<int, List<StrucCTblRunningHeroCopy>> m_hTblRunningHeroCopy = new Dictionary<int, List<StrucCTblRunningHeroCopy>>();
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row, the column positions of numeric cells that were empty on load; a row whose
		/// id cell was empty has the DifficultyID column recorded here.
		/// </summary>
		private Dictionary<StrucCTblRunningHeroCopy, List<int>> spaceList = new Dictionary<StrucCTblRunningHeroCopy, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblRunningHeroCopy, string[]> cellList = new Dictionary<StrucCTblRunningHeroCopy, string[]>();
		public List<string> keyList = new List<string>{ "DifficultyID",
"AreaID",
"RandomCopyList",
"RewardOnlyShow",
"FirstPerfectReward",
"PerfectReward",
"Reward",
"CertainReward",
"ChestType",
"AbilityList",
"PerfectID",
"BossIdList",
"LockLevel" };
        /// <summary>
        /// Static, so the last key is shared by all instances; LoadFromFile resets it, so a load
        /// whose first row has an empty id fails.
        /// </summary>
        public static int m_nLastKey = 0;
        private List<string> oVecLines;
        public StringBuilder sb;
		/// <summary>
		/// Holds no $area$ token, so area has no effect; dropping the 9-character "gamedata/"
		/// prefix gives the relative part of filePath.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/running_hero_copy";

        private byte[] textBytes;
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string file = m_strFile.Replace("$area$", area);
            TableHelper tableHelper = tablemgr.Instance.tableHelper;
            tableHelper.LoadBundleFileAsync(file, (ins) => { textBytes = ins; callback?.Invoke(m_strFile); });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
			m_hTblRunningHeroCopy.Clear();
			anIndex.Clear();
			// Resetting here keeps the first rows of this load from joining a group left over from
			// an earlier load.
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
            oVecLines = new List<string>();
            string file = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                TableHelper tableHelper = tablemgr.Instance.tableHelper;
                textBytes = tableHelper.LoadTableTxt(path, file);
                // With path "data/" this gives data/tbdata/table/running_hero_copy.txt.
                filePath = path + file.Substring(9) + ".txt";
            }
            if (textBytes == null)
            {
                return false;
            }
            Stream s = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(s);
            string line = sr.ReadLine();
            oVecLines.Add(line);
			while(line != null)
			{
				line = sr.ReadLine();
                // The row number is Count + 1 because this line is not yet stored; blank lines are
                // still kept so later row numbers match the text.
                if (line != null && string.IsNullOrEmpty(line.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (line != null)
                oVecLines.Add(line);
			}
			sr.Close();
            // Line index 1 holds the column names, and index 0 is only copied back on save.
            string[] indexList = oVecLines[1].Split('\t');
            if (indexList.Length != keyList.Count) LSLog.Log(LSLogTag.Lua, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            for (uint index = 0; index < indexList.Length; index++)
            {
                string str = indexList[index];
                if (!keyList.Contains(str))
                {
                    LSLog.Log(LSLogTag.Lua, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, indexList[index]));
                    str = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)index))
				{
                    anIndex[(int)index] = str;
				}
				else
				{
					anIndex.Add((int)index, str);
				}
            }
            // Data rows start at index 2; whitespace-only rows are skipped, so they neither start
            // nor join a group.
            for (uint l = 2; l < oVecLines.Count; l++)
            {
				if (string.IsNullOrEmpty(oVecLines[(int)l].Trim()))
				    continue;
				string[] dataArray = oVecLines[(int)l].Split('\t');
				StrucCTblRunningHeroCopy item = new StrucCTblRunningHeroCopy();
				for (int i = 0, count = dataArray.Length; i < count; i++)
				{
					string temp = dataArray[i];
					if (i > anIndex.Count - 1) continue;
					switch (anIndex[i])
					{
						case "DifficultyID":
						// An empty DifficultyID stays 0 and is recorded in spaceList, and _AddItem
						// then treats the row as part of the previous group.
						if (temp.Length > 0)
						{
							if (!Int32.TryParse(temp, out item.m_nDifficultyID)) { if (!string.IsNullOrEmpty(temp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, l + 1, "nDifficultyID"); }
						}
						else
						{
							item.m_nDifficultyID = 0;
							List<int> spaceIndexes;
							if (spaceList.TryGetValue(item, out spaceIndexes))
							{
								spaceIndexes.Add(i);
							}
							else
							{
								spaceIndexes = new List<int>();
								spaceIndexes.Add(i);
								spaceList.Add(item, spaceIndexes);
							}
						}

						break;

						case "AreaID":
						if (temp.Length > 0)
						{
							if (!Int32.TryParse(temp, out item.m_nAreaID)) { if (!string.IsNullOrEmpty(temp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, l + 1, "nAreaID"); }
						}
						else
						{
							item.m_nAreaID = 0;
							List<int> spaceIndexes;
							if (spaceList.TryGetValue(item, out spaceIndexes))
							{
								spaceIndexes.Add(i);
							}
							else
							{
								spaceIndexes = new List<int>();
								spaceIndexes.Add(i);
								spaceList.Add(item, spaceIndexes);
							}
						}

						break;

						case "RandomCopyList":
						if (indexList.Length > i)
						{
							item.m_strRandomCopyList = temp;
						}

						break;

						case "RewardOnlyShow":
						if (indexList.Length > i)
						{
							item.m_strRewardOnlyShow = temp;
						}

						break;

						case "FirstPerfectReward":
						if (indexList.Length > i)
						{
							item.m_strFirstPerfectReward = temp;
						}

						break;

						case "PerfectReward":
						if (indexList.Length > i)
						{
							item.m_strPerfectReward = temp;
						}

						break;

						case "Reward":
						if (indexList.Length > i)
						{
							item.m_strReward = temp;
						}

						break;

						case "CertainReward":
						if (indexList.Length > i)
						{
							item.m_strCertainReward = temp;
						}

						break;

						case "ChestType":
						if (indexList.Length > i)
						{
							item.m_strChestType = temp;
						}

						break;

						case "AbilityList":
						if (indexList.Length > i)
						{
							item.m_strAbilityList = temp;
						}

						break;

						case "PerfectID":
						if (indexList.Length > i)
						{
							item.m_strPerfectID = temp;
						}

						break;

						case "BossIdList":
						if (indexList.Length > i)
						{
							item.m_strBossIdList = temp;
						}

						break;

						case "LockLevel":
						if (temp.Length > 0)
						{
							if (!Int32.TryParse(temp, out item.m_nLockLevel)) { if (!string.IsNullOrEmpty(temp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, l + 1, "nLockLevel"); }
						}
						else
						{
							item.m_nLockLevel = 0;
							List<int> spaceIndexes;
							if (spaceList.TryGetValue(item, out spaceIndexes))
							{
								spaceIndexes.Add(i);
							}
							else
							{
								spaceIndexes = new List<int>();
								spaceIndexes.Add(i);
								spaceList.Add(item, spaceIndexes);
							}
						}

						break;

                        case "NODEFINE":
                        // The whole row's cells are kept so SaveToFile can write each NODEFINE
                        // cell back at its own column position.
                        cellList[item] = dataArray;
                        break;

					}
				}
                // A DifficultyID of 0, whether from an empty cell or a literal "0", does not start
                // a group; _AddItem attaches the row to the last id.
                if (!_AddItem(item.m_nDifficultyID, item))
                {
                    // Dropping the bytes makes the next load fetch them again instead of reusing
                    // this text.
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Lua, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// For editor to save gamedata
        /// </summary>
        public void SaveToFile()
        {
            // Nothing is written unless some synchronous load has set filePath.
            if (string.IsNullOrEmpty(filePath)) return;
            this.sb = new StringBuilder();
            this.sb.Append(this.oVecLines[0]);
            this.sb.AppendLine();
            this.sb.Append(this.oVecLines[1]);
            this.sb.AppendLine();

            foreach (var pair in m_hTblRunningHeroCopy)
			{
				// Rows of one group are written one after another, in the order they were added.
				for (int itemcount = 0; itemcount < pair.Value.Count; itemcount++)
				{
					StrucCTblRunningHeroCopy item = pair.Value[itemcount];
					List<int> spaceIndexes;
					bool hasSpace = spaceList.TryGetValue(item, out spaceIndexes);
                    for(int i = 0, count = anIndex.Count; i < count; i++)
                    {
                        // For a group's first row, column 0 always goes through the switch; for
                        // every other row and column, a recorded empty cell is written empty.
                        if ((itemcount != 0 || i != 0) && hasSpace && spaceIndexes.Contains(i))
                        {
                            sb.Append("");
                        }
                        else
                        {
							switch (anIndex[i])
							{
								case "DifficultyID":
								// Only the first row of a group writes the id, and later rows get
								// an empty cell so a reload groups them again; a group 5 with
								// three rows saves its id cells as 5, "", "".
								if (itemcount == 0)
								sb.Append(item.m_nDifficultyID.ToString());
								else
								sb.Append("");
								break;

								case "AreaID":
								sb.Append(item.m_nAreaID.ToString());
								break;

								case "RandomCopyList":
								sb.Append(item.m_strRandomCopyList.ToString());
								break;

								case "RewardOnlyShow":
								sb.Append(item.m_strRewardOnlyShow.ToString());
								break;

								case "FirstPerfectReward":
								sb.Append(item.m_strFirstPerfectReward.ToString());
								break;

								case "PerfectReward":
								sb.Append(item.m_strPerfectReward.ToString());
								break;

								case "Reward":
								sb.Append(item.m_strReward.ToString());
								break;

								case "CertainReward":
								sb.Append(item.m_strCertainReward.ToString());
								break;

								case "ChestType":
								sb.Append(item.m_strChestType.ToString());
								break;

								case "AbilityList":
								sb.Append(item.m_strAbilityList.ToString());
								break;

								case "PerfectID":
								sb.Append(item.m_strPerfectID.ToString());
								break;

								case "BossIdList":
								sb.Append(item.m_strBossIdList.ToString());
								break;

								case "LockLevel":
								sb.Append(item.m_nLockLevel.ToString());
								break;

                                case "NODEFINE":
                                string[] cells;
                                // Writes the original text of this column, or nothing when the row
                                // stored no cells or was shorter than the header.
                                if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
							}
                       }
                        // Tabs separate columns and CRLF ends each row, after the last entry of
                        // anIndex.
                        if (i < anIndex.Count - 1) sb.Append("\t");

                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
				}
			}
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the whole file as UTF-16 (Encoding.Unicode).
            System.IO.StreamWriter file = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            file.Write(this.sb);
            file.Close();
            file.Dispose();
        }

        /// <summary>
        /// Returns the stored list itself, which _AddItem appends to, or null when the id has no
        /// group.
        /// </summary>
        public List<StrucCTblRunningHeroCopy> Get(int nDifficultyID)
        {
            if(m_hTblRunningHeroCopy.ContainsKey(nDifficultyID))
                return m_hTblRunningHeroCopy[nDifficultyID];
            return null;
        }

        public bool _AddItem(int nDifficultyID, StrucCTblRunningHeroCopy poItem)
		{
        	// Ids 5, empty, empty, 7 give {5: [r1, r2, r3], 7: [r4]}. An empty id on the first
        	// data row finds m_nLastKey at 0 and fails the load.
        	if (nDifficultyID == 0)
        	{
        		nDifficultyID = m_nLastKey;
        		if (nDifficultyID == 0)
        		{
        			LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile) );
        			return false;
        		}
        		// The resolved id is written into the row, so every row of a group reports the
        		// group's DifficultyID.
        		poItem.m_nDifficultyID = nDifficultyID;
        		// The last key is already in the map, since LoadFromFile resets it before each
        		// load.
        		Get(nDifficultyID).Add(poItem);
        		return true;
        	}

			// A nonzero id that already has a group fails the load even when the rows are not
			// adjacent; ids 5, 7, 5 fail on the third row.
			if (Get(nDifficultyID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nDifficultyID:{1} is repeated!", m_strFile, nDifficultyID) );
				return false;
			}
			List<StrucCTblRunningHeroCopy> temp = new List<StrucCTblRunningHeroCopy>();
			temp.Add(poItem);
			m_hTblRunningHeroCopy.Add(nDifficultyID, temp);
        	// Only a row that starts a new group updates the last key.
        	m_nLastKey = nDifficultyID;
			return true;
		}

	}}
