/*
 * Loads a tab-separated table of abilities, keyed by ability id, into m_hTblRunningHeroAbility,
 * and can write the same table back to a text file. PreLoadFileBundle fills textBytes
 * asynchronously. LoadFromFile parses those bytes, or reads them synchronously when none are
 * waiting, and clears textBytes once parsing ends. The second line of the text names the columns,
 * and anIndex maps each column position to a field name; rows from the third line on become
 * StrucCTblRunningHeroAbility items. spaceList and cellList keep empty numeric cells and unknown
 * columns so SaveToFile can reproduce them, using the lines, anIndex and filePath that a load left
 * behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;
namespace Tableload
{
	public class CTblRunningHeroAbility
	{
		/// <summary>
		/// Assigned only on a load that reads the bytes synchronously; SaveToFile writes nothing
		/// while it is null or empty.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Parsed rows keyed by AbilityId; _AddItem refuses a second row with the same id, so each
		/// key holds exactly one row.
		/// </summary>
		public Dictionary<int, StrucCTblRunningHeroAbility> m_hTblRunningHeroAbility = new Dictionary<int, StrucCTblRunningHeroAbility>();
		/// <summary>
		/// Maps each column position to a field name, built from the header line. Its Count equals
		/// the header's column count, and it drives both parsing and saving.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row, the column positions of numeric cells that were empty in the text, so the
		/// save writes an empty cell instead of the 0 the field holds.
		/// </summary>
		private Dictionary<StrucCTblRunningHeroAbility, List<int>> spaceList = new Dictionary<StrucCTblRunningHeroAbility, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblRunningHeroAbility, string[]> cellList = new Dictionary<StrucCTblRunningHeroAbility, string[]>();
		public List<string> keyList = new List<string>{ "AbilityId",
"AbilityName",
"Icon",
"Desc",
"BuffId",
"Level",
"NameNotes" };
        private List<string> oVecLines;
        public StringBuilder sb;
		/// <summary>
		/// Holds no $area$ token, so the Replace calls leave it unchanged and the area argument has
		/// no effect. Dropping its first 9 characters, "gamedata/", gives the relative part of
		/// filePath.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/running_hero_ability";

        /// <summary>
        /// Raw table bytes waiting to be parsed; null means LoadFromFile must fetch them itself.
        /// </summary>
        private byte[] textBytes;
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string file = m_strFile.Replace("$area$", area);
            TableHelper tableHelper = tablemgr.Instance.tableHelper;
            // Once the bundle arrives, a later LoadFromFile parses these bytes instead of reading
            // the file, and the callback receives m_strFile.
            tableHelper.LoadBundleFileAsync(file, (ins) => { textBytes = ins; callback?.Invoke(m_strFile); });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
			// Everything from a previous load is cleared first, so a failed load leaves only the
			// rows parsed before the failure.
			m_hTblRunningHeroAbility.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
            oVecLines = new List<string>();
            string file = m_strFile.Replace("$area$", area);
            // Preloaded bytes are used as they are, and in that case filePath keeps whatever an
            // earlier load set.
            if (textBytes == null)
            {
                TableHelper tableHelper = tablemgr.Instance.tableHelper;
                textBytes = tableHelper.LoadTableTxt(path, file);
                // With path "data/" this gives data/tbdata/table/running_hero_ability.txt.
                filePath = path + file.Substring(9) + ".txt";
            }
            if (textBytes == null)
            {
                return false;
            }
            Stream s = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(s);
            // The first line is stored before the loop; each later line is read and stored until
            // ReadLine returns null at the end of the text.
            string line = sr.ReadLine();
            oVecLines.Add(line);
			while(line != null)
			{
				line = sr.ReadLine();
                // The row number is Count + 1 because the blank line is not yet added, so a blank
                // third line is reported as row 3. Blank lines are still stored so later row
                // numbers stay aligned with the text.
                if (line != null && string.IsNullOrEmpty(line.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (line != null)
                oVecLines.Add(line);
			}
			sr.Close();
            // Line index 1 holds the column names; index 0 is never parsed, only copied back by
            // SaveToFile.
            string[] indexList = oVecLines[1].Split('\t');
            // A count mismatch is only logged; loading goes on with the names that are present.
            if (indexList.Length != keyList.Count) LSLog.Log(LSLogTag.Lua, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            for (uint index = 0; index < indexList.Length; index++)
            {
                string str = indexList[index];
                if (!keyList.Contains(str))
                {
                    LSLog.Log(LSLogTag.Lua, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, indexList[index]));
                    // Unknown columns are mapped to "NODEFINE" so their cells are kept on load
                    // and written back on save.
                    str = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)index))
				{
                    anIndex[(int)index] = str;
				}
				else
				{
					anIndex.Add((int)index, str);
				}
            }
            // Data rows start at index 2; whitespace-only rows are skipped and produce no item.
            for (uint l = 2; l < oVecLines.Count; l++)
            {
				if (string.IsNullOrEmpty(oVecLines[(int)l].Trim()))
				    continue;
				string[] dataArray = oVecLines[(int)l].Split('\t');
				StrucCTblRunningHeroAbility item = new StrucCTblRunningHeroAbility();
				for (int i = 0, count = dataArray.Length; i < count; i++)
				{
					string temp = dataArray[i];
					// Cells past the header's last column have no name and are dropped.
					if (i > anIndex.Count - 1) continue;
					switch (anIndex[i])
					{
						case "AbilityId":
						// An empty numeric cell stays 0 and its column is recorded in spaceList. A
						// non-numeric cell such as "x" is logged with its 1-based row (l + 1) and
						// also leaves 0, since TryParse writes 0 on failure, but it is not
						// recorded, so the save writes 0 for it.
						if (temp.Length > 0)
						{
							if (!Int32.TryParse(temp, out item.m_nAbilityId)) { if (!string.IsNullOrEmpty(temp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, l + 1, "nAbilityId"); }
						}
						else
						{
							item.m_nAbilityId = 0;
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

						case "AbilityName":
						if (indexList.Length > i)
						{
							item.m_strAbilityName = temp;
						}

						break;

						case "Icon":
						if (indexList.Length > i)
						{
							item.m_strIcon = temp;
						}

						break;

						case "Desc":
						if (indexList.Length > i)
						{
							item.m_strDesc = temp;
						}

						break;

						case "BuffId":
						if (temp.Length > 0)
						{
							if (!Int32.TryParse(temp, out item.m_nBuffId)) { if (!string.IsNullOrEmpty(temp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, l + 1, "nBuffId"); }
						}
						else
						{
							item.m_nBuffId = 0;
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

						case "Level":
						if (temp.Length > 0)
						{
							if (!Int32.TryParse(temp, out item.m_nLevel)) { if (!string.IsNullOrEmpty(temp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, l + 1, "nLevel"); }
						}
						else
						{
							item.m_nLevel = 0;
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

						case "NameNotes":
						if (indexList.Length > i)
						{
							item.m_strNameNotes = temp;
						}

						break;

                        case "NODEFINE":
                        // The whole row's cell array is kept so SaveToFile can pick out each
                        // NODEFINE cell by its column position; several NODEFINE columns in one
                        // row store the same array.
                        cellList[item] = dataArray;
                        break;

					}
				}
                // The row is keyed by its AbilityId as parsed, so an empty id becomes key 0, and a
                // second row with an empty id counts as a repeat.
                if (!_AddItem(item.m_nAbilityId, item))
                {
                    // Dropping the bytes makes the next LoadFromFile fetch them again instead of
                    // reparsing this text.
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
            // Only a load that read the file itself sets filePath, so after a load that used
            // bundle bytes, nothing is written unless an earlier load set it.
            if (string.IsNullOrEmpty(filePath)) return;
            this.sb = new StringBuilder();
            // The two header lines are copied as they were loaded, which keeps the names of
            // NODEFINE columns.
            this.sb.Append(this.oVecLines[0]);
            this.sb.AppendLine();
            this.sb.Append(this.oVecLines[1]);
            this.sb.AppendLine();

            // Rows come out in the dictionary's enumeration order, and rows skipped as blank on
            // load are not written back.
            foreach (var pair in m_hTblRunningHeroAbility)
			{
				StrucCTblRunningHeroAbility item = pair.Value;
				List<int> spaceIndexes;
				bool hasSpace = spaceList.TryGetValue(item, out spaceIndexes);
                // One cell per entry of anIndex, so every output row has the header's column
                // count, even a row that had fewer cells.
                for(int i = 0, count = anIndex.Count; i < count; i++)
                {
                    // A numeric cell that was empty on load is written empty, so "" reloads and
                    // saves as "" and not as "0".
                    if (hasSpace && spaceIndexes.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
						switch (anIndex[i])
						{
							case "AbilityId":
							sb.Append(item.m_nAbilityId.ToString());
							break;

							case "AbilityName":
							sb.Append(item.m_strAbilityName.ToString());
							break;

							case "Icon":
							sb.Append(item.m_strIcon.ToString());
							break;

							case "Desc":
							sb.Append(item.m_strDesc.ToString());
							break;

							case "BuffId":
							sb.Append(item.m_nBuffId.ToString());
							break;

							case "Level":
							sb.Append(item.m_nLevel.ToString());
							break;

							case "NameNotes":
							sb.Append(item.m_strNameNotes.ToString());
							break;

                            case "NODEFINE":
                            string[] cells;
                            // Writes the original text of this column; when the row stored no
                            // cells or was shorter than the header, the cell stays empty.
                            if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
						}
                   }
                    // With 7 columns, positions 0 to 5 are followed by a tab and position 6 by
                    // CRLF.
                    if (i < anIndex.Count - 1) sb.Append("\t");

                    else
                    {
                        sb.Append("\r\n");
                    }
                }
			}
            // Resetting the attributes to Normal clears a read-only flag, which would otherwise
            // stop the StreamWriter from opening the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the whole file as UTF-16 (Encoding.Unicode), whatever encoding the table
            // was read in.
            System.IO.StreamWriter file = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            file.Write(this.sb);
            file.Close();
            file.Dispose();
        }

        /// <summary>
        /// Returns null, not an exception, for an id that is not loaded.
        /// </summary>
        public StrucCTblRunningHeroAbility Get(int nAbilityId)
        {
            if(m_hTblRunningHeroAbility.ContainsKey(nAbilityId))
                return m_hTblRunningHeroAbility[nAbilityId];
            return null;
        }

        /// <summary>
        /// Called by LoadFromFile for each parsed row. A repeated id is logged and false is
        /// returned, which makes LoadFromFile stop and return false with the earlier rows left in
        /// the map.
        /// </summary>
        public bool _AddItem(int nAbilityId, StrucCTblRunningHeroAbility poItem)
		{
			if (Get(nAbilityId) != null)
			{
				// The id is cast to uint only for the message, so an id of -1 prints as
				// 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nAbilityId {1} repeat", m_strFile, (uint)nAbilityId) );
				return false;
			}
			m_hTblRunningHeroAbility.Add(nAbilityId, poItem);
			return true;
		}

	}}
