/*
 * Loads, looks up and saves back the tab-separated wing and wing combination tables, and defines
 * rows that can be written to and read from a binary stream. Each table class gets its bytes
 * either from an asynchronous bundle preload or from a direct text read. It splits them into lines
 * and maps the second line's column names to known fields, building one row object per data line,
 * indexed by its integer ID in a public dictionary. At load it also records blank integer cells
 * and the raw cells of unknown columns, which SaveToFile uses to rewrite the same file.
 * LoadFromFile must succeed before SaveToFile, which reads the stored header lines and filePath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Tableload;

namespace Tableload
{
	/// <summary>
	/// Holds the wing table: rows indexed by ID, plus the load-time bookkeeping (column map, blank
	/// cells, raw unknown-column cells, raw lines, target path) that SaveToFile needs to write the
	/// same file back.
	/// </summary>
	public class CTblWing
	{
		public CTblWing()
		{
		}

		/// <summary>
		/// Starts an asynchronous bundle read whose bytes the next LoadFromFile parses instead of
		/// reading the text table, provided this callback has run before that call.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			// The area value replaces any "$area$" token in the table name; a name without the
			// token passes through unchanged.
			string binpath = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(binpath, (byte[] bytes) =>
			{
				// Kept until the next LoadFromFile, which parses these bytes and then nulls the
				// field, so one preload feeds one load.
				textBytes = bytes;
				// The callback gets the table name, not the resolved bundle path.
				callback?.Invoke(m_strFile);
			});
		}

		/// <summary>
		/// Rebuilds the table from text: raw lines go into oVecLines, the second line names the
		/// columns, and each later non-blank line becomes one StrucCTblWing added under its ID.
		/// Returns false when no bytes can be had or an ID repeats; in the second case rows parsed
		/// before the duplicate stay in m_hTblWing.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
            // All four collections are cleared first so that a reload does not mix rows, column
            // names or blank-cell records from the previous file.
            m_hTblWing.Clear();
            anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();


			oVecLines = new List<string>();

			string txtpath = m_strFile.Replace("$area$", area);
			// Preloaded bytes take precedence; only without them is the text read through
			// tableHelper.
			if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, txtpath);
                // Substring(9) drops the first nine characters of the table path: with
                // "gamedata/tbdata/table/wing" this gives path + "tbdata/table/wing.txt". filePath
                // is set only on this branch, so a load fed by PreLoadFileBundle keeps whatever an
                // earlier load set, or null, in which case SaveToFile does nothing.
                filePath = path + txtpath.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;

			// The reader assumes UTF-8 unless the bytes begin with a byte order mark naming
			// another encoding, which matters because SaveToFile writes UTF-16.
			Stream memoryStream = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(memoryStream);
			// The first line is stored unconditionally and written back verbatim by SaveToFile; it
			// is never parsed.
			string sLine = sr.ReadLine();
			oVecLines.Add(sLine);
			while(sLine != null)
			{
				sLine = sr.ReadLine();
				// Whitespace-only lines are reported but still stored; the row number is Count + 1
				// because the line about to be added sits at zero-based index Count, so the fourth
				// stored line is reported as row 4.
				if (sLine != null && String.IsNullOrEmpty(sLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (sLine != null)
					oVecLines.Add(sLine);
			}
			sr.Close();

			// The second line is the header: its tab-separated names decide which field each
			// column fills, so columns may appear in any order in the file.
			string[] sKeyIndex = oVecLines[1].Split('\t');
			// A count mismatch is only logged; loading goes on with whichever header names match
			// keyList.
			if(sKeyIndex.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.T, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			// Builds anIndex from column position to field name, e.g. a header "ID\tName\tColor"
			// maps 0 to ID, 1 to Name and 2 to NODEFINE.
			for(uint i = 0; i < sKeyIndex.Length; i++)
			{
				string key = sKeyIndex[i];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.T, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, sKeyIndex[i]));
					// Columns not in keyList are read and their cells kept; on save they come back
					// as loaded, so their data survives a save.
					key = "NODEFINE";
				}

				// anIndex is cleared at the start of each load, so its Count is the current
				// column count.
				if(anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = key;
				}
				else
				{
					anIndex.Add((int)i, key);
				}
			}

			// Data starts at the third stored line, index 2; indexes 0 and 1 are the two header
			// lines.
			for (uint nLines = 2; nLines < oVecLines.Count; nLines++)
			{
				// Blank lines produce no row and so are not written back by SaveToFile.
				if (string.IsNullOrEmpty(oVecLines[(int)nLines].Trim()))
				    continue;
				string[] sLineArray = oVecLines[(int)nLines].Split('\t');
				StrucCTblWing poTmpStruc = new StrucCTblWing();
				int nCols = 0;
				foreach (var word in sLineArray)
				{
					// Cells past the header's last column are skipped, so they are neither parsed
					// nor written back on save.
					if(nCols > anIndex.Count - 1)
					{
						nCols++;
						continue;
					}

					switch (anIndex[nCols])
					{
						// Integer columns share one pattern: a non-empty cell is parsed, leaving 0
						// and logging an error when it is not a number, since int.TryParse writes
						// 0 on failure; an empty cell sets 0 and records the column index in
						// spaceList under this row object, so SaveToFile writes it back empty
						// rather than as "0".
						case "ID":
							{
								if (word.Length > 0)
								{
									// The reported row is nLines + 1, so the first data line at
									// index 2 is logged as row 3.
									if (!int.TryParse(word, out poTmpStruc.m_nID))
									{
										if (!string.IsNullOrEmpty(word))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLines + 1, "nID");
									}
								}
								else
								{
									// A blank ID keys the row as 0 in _AddItem, so a second row
									// with a blank ID fails the load as a repeat.
									poTmpStruc.m_nID = 0;
									List<int> poColIndex;
									// The list for this row is created on its first blank integer
									// cell and extended for later ones, e.g. blank Quality at
									// column 6 and blank SortID at column 13 give [6, 13].
									if (spaceList.TryGetValue(poTmpStruc, out poColIndex))
									{
										poColIndex.Add(nCols);
									}
									else
									{
										poColIndex = new List<int>();
										poColIndex.Add(nCols);
										spaceList.Add(poTmpStruc, poColIndex);
									}
								}
							}
							break;
						// String columns take the cell text as is, empty included; they are not
						// tracked in spaceList because an empty string writes back empty anyway.
						case "Name":
							{
								if (sKeyIndex.Length > nCols)
								{
									poTmpStruc.m_strName = word;
								}
							}
							break;
						case "ResourceID":
							{
								if (sKeyIndex.Length > nCols)
								{
									poTmpStruc.m_strResourceID = word;
								}
							}
							break;
						case "ImageName":
							{
								if (sKeyIndex.Length > nCols)
								{
									poTmpStruc.m_strImageName = word;
								}
							}
							break;
						case "Effect":
							{
								if (sKeyIndex.Length > nCols)
								{
									poTmpStruc.m_strEffect = word;
								}
							}
							break;
						case "EffectPath":
							{
								if (sKeyIndex.Length > nCols)
								{
									poTmpStruc.m_strEffectPath = word;
								}
							}
							break;
						case "Quality":
							{
								if (word.Length > 0)
								{
									if (!int.TryParse(word, out poTmpStruc.m_nQuality))
									{
										if (!string.IsNullOrEmpty(word))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLines + 1, "nQuality");
									}
								}
								else
								{
									poTmpStruc.m_nQuality = 0;
									List<int> poColIndex;
									if (spaceList.TryGetValue(poTmpStruc, out poColIndex))
									{
										poColIndex.Add(nCols);
									}
									else
									{
										poColIndex = new List<int>();
										poColIndex.Add(nCols);
										spaceList.Add(poTmpStruc, poColIndex);
									}
								}
							}
							break;
						case "WearLevel":
							{
								if (word.Length > 0)
								{
									if (!int.TryParse(word, out poTmpStruc.m_nWearLevel))
									{
										if (!string.IsNullOrEmpty(word))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLines + 1, "nWearLevel");
									}
								}
								else
								{
									poTmpStruc.m_nWearLevel = 0;
									List<int> poColIndex;
									if (spaceList.TryGetValue(poTmpStruc, out poColIndex))
									{
										poColIndex.Add(nCols);
									}
									else
									{
										poColIndex = new List<int>();
										poColIndex.Add(nCols);
										spaceList.Add(poTmpStruc, poColIndex);
									}
								}
							}
							break;
						case "BaseAttr":
							{
								if (sKeyIndex.Length > nCols)
								{
									poTmpStruc.m_strBaseAttr = word;
								}
							}
							break;
						case "ImproveAttr":
							{
								if (sKeyIndex.Length > nCols)
								{
									poTmpStruc.m_strImproveAttr = word;
								}
							}
							break;
						case "StarAttr":
							{
								if (sKeyIndex.Length > nCols)
								{
									poTmpStruc.m_strStarAttr = word;
								}
							}
							break;
						case "MaxLevel":
							{
								if (word.Length > 0)
								{
									if (!int.TryParse(word, out poTmpStruc.m_nMaxLevel))
									{
										if (!string.IsNullOrEmpty(word))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLines + 1, "nMaxLevel");
									}
								}
								else
								{
									poTmpStruc.m_nMaxLevel = 0;
									List<int> poColIndex;
									if (spaceList.TryGetValue(poTmpStruc, out poColIndex))
									{
										poColIndex.Add(nCols);
									}
									else
									{
										poColIndex = new List<int>();
										poColIndex.Add(nCols);
										spaceList.Add(poTmpStruc, poColIndex);
									}
								}
							}
							break;
						case "MaxStar":
							{
								if (word.Length > 0)
								{
									if (!int.TryParse(word, out poTmpStruc.m_nMaxStar))
									{
										if (!string.IsNullOrEmpty(word))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLines + 1, "nMaxStar");
									}
								}
								else
								{
									poTmpStruc.m_nMaxStar = 0;
									List<int> poColIndex;
									if (spaceList.TryGetValue(poTmpStruc, out poColIndex))
									{
										poColIndex.Add(nCols);
									}
									else
									{
										poColIndex = new List<int>();
										poColIndex.Add(nCols);
										spaceList.Add(poTmpStruc, poColIndex);
									}
								}
							}
							break;
						case "SortID":
							{
								if (word.Length > 0)
								{
									if (!int.TryParse(word, out poTmpStruc.m_nSortID))
									{
										if (!string.IsNullOrEmpty(word))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLines + 1, "nSortID");
									}
								}
								else
								{
									poTmpStruc.m_nSortID = 0;
									List<int> poColIndex;
									if (spaceList.TryGetValue(poTmpStruc, out poColIndex))
									{
										poColIndex.Add(nCols);
									}
									else
									{
										poColIndex = new List<int>();
										poColIndex.Add(nCols);
										spaceList.Add(poTmpStruc, poColIndex);
									}
								}
							}
							break;
						case "Stone":
							{
								if (sKeyIndex.Length > nCols)
								{
									poTmpStruc.m_strStone = word;
								}
							}
							break;
						case "WingSkill":
							{
								if (word.Length > 0)
								{
									if (!int.TryParse(word, out poTmpStruc.m_nWingSkill))
									{
										if (!string.IsNullOrEmpty(word))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLines + 1, "nWingSkill");
									}
								}
								else
								{
									poTmpStruc.m_nWingSkill = 0;
									List<int> poColIndex;
									if (spaceList.TryGetValue(poTmpStruc, out poColIndex))
									{
										poColIndex.Add(nCols);
									}
									else
									{
										poColIndex = new List<int>();
										poColIndex.Add(nCols);
										spaceList.Add(poTmpStruc, poColIndex);
									}
								}
							}
							break;
						case "NODEFINE":
							// The whole split row is kept, not just this cell, so SaveToFile can
							// pick each unknown column by its index; several unknown columns store
							// the same array.
							cellList[poTmpStruc] = sLineArray;
							break;
						default:
							break;
					}
					nCols++;
				}
				// A repeated ID ends the load at once, leaving later lines unparsed.
				if (!_AddItem(poTmpStruc.m_nID, poTmpStruc))
				{
					// Discarding the bytes makes the next load fetch data again rather than reuse
					// this set.
					textBytes = null;
					return false;
				}
			}
			// The column count logged is keyList.Count, the number of known fields, not the number
			// of header columns.
			LSLog.Log(LSLogTag.T, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
		}


        /// <summary>
        /// Rewrites the table at filePath: the two stored header lines verbatim, then one line per
        /// row with one cell per header column, using anIndex to pick each cell's source. Needs a
        /// prior LoadFromFile, because it reads oVecLines[0] and oVecLines[1].
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            // The built text stays in the public sb field after the method returns.
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows come out in m_hTblWing's enumeration order, which Dictionary does not specify,
            // so row order may differ from the loaded file; skipped blank lines and cells past the
            // header are not reproduced.
            foreach (var item in m_hTblWing)
            {
                StrucCTblWing poItem = item.Value;
                List<int> poColIndex;
                // Only rows that had a blank integer cell at load have an entry here.
                bool isSpace = spaceList.TryGetValue(poItem, out poColIndex);
                for(int i = 0, len = anIndex.Count; i < len; i++)
                {
                    // Appending an empty string leaves this cell blank, restoring the blank the
                    // file had instead of the 0 held in the field.
                    if (isSpace && poColIndex.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        // Integer fields are written with ToString, so a cell that failed to parse
                        // at load comes back as "0".
                        switch (anIndex[i])
                        {
                            case "ID":
                                sb.Append(poItem.m_nID.ToString());
                                break;
                            case "Name":
                                sb.Append(poItem.m_strName.ToString());
                                break;
                            case "ResourceID":
                                sb.Append(poItem.m_strResourceID.ToString());
                                break;
                            case "ImageName":
                                sb.Append(poItem.m_strImageName.ToString());
                                break;
                            case "Effect":
                                sb.Append(poItem.m_strEffect.ToString());
                                break;
                            case "EffectPath":
                                sb.Append(poItem.m_strEffectPath.ToString());
                                break;
                            case "Quality":
                                sb.Append(poItem.m_nQuality.ToString());
                                break;
                            case "WearLevel":
                                sb.Append(poItem.m_nWearLevel.ToString());
                                break;
                            case "BaseAttr":
                                sb.Append(poItem.m_strBaseAttr.ToString());
                                break;
                            case "ImproveAttr":
                                sb.Append(poItem.m_strImproveAttr.ToString());
                                break;
                            case "StarAttr":
                                sb.Append(poItem.m_strStarAttr.ToString());
                                break;
                            case "MaxLevel":
                                sb.Append(poItem.m_nMaxLevel.ToString());
                                break;
                            case "MaxStar":
                                sb.Append(poItem.m_nMaxStar.ToString());
                                break;
                            case "SortID":
                                sb.Append(poItem.m_nSortID.ToString());
                                break;
                            case "Stone":
                                sb.Append(poItem.m_strStone.ToString());
                                break;
                            case "WingSkill":
                                sb.Append(poItem.m_nWingSkill.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // The index check keeps a row shorter than the header from
                                // throwing; such a cell is written empty.
                                if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            default:
                                break;
                        }
                    }

                    // Every cell but the last is followed by a tab and the last ends the line with
                    // CRLF, whereas the two header lines end with Environment.NewLine.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                        sb.Append("\r\n");

                }
            }
            // This clears read-only and other attributes so the overwrite can go ahead. It is
            // skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            //保存到文件中
            var writer = new StreamWriter(filePath, false, Encoding.Unicode);
            // Encoding.Unicode makes the StreamWriter write UTF-16 little-endian with a byte order
            // mark, whatever the loaded file's encoding was.
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
        }

		/// <summary>
		/// Returns null rather than throwing when the ID is absent; _AddItem relies on that to
		/// detect repeats.
		/// </summary>
		public StrucCTblWing Get(int nID)
		{
            if (m_hTblWing.ContainsKey(nID))
                return m_hTblWing[nID];
            return null;
		}

		/// <summary>
		/// Public, so callers can enumerate or edit rows; SaveToFile writes whatever it holds.
		/// </summary>
		public Dictionary<int, StrucCTblWing> m_hTblWing = new Dictionary<int, StrucCTblWing>();
		/// <summary>
		/// Column position to field name, or "NODEFINE" for header names not in keyList.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Row object to the indexes of its integer columns that were blank in the file.
		/// </summary>
		private Dictionary<StrucCTblWing, List<int>> spaceList = new Dictionary<StrucCTblWing, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblWing, string[]> cellList = new Dictionary<StrucCTblWing, string[]>();
		/// <summary>
		/// Every line read, the two header lines included; SaveToFile needs indexes 0 and 1.
		/// </summary>
		private List<string> oVecLines;
		/// <summary>
		/// The column names this class can fill; header names outside it become NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>(){ "ID",  "Name",  "ResourceID",  "ImageName",  "Effect",  "EffectPath",  "Quality",  "WearLevel",  "BaseAttr",  "ImproveAttr",  "StarAttr",  "MaxLevel",  "MaxStar",  "SortID",  "Stone",  "WingSkill"};
		/// <summary>
		/// Static, so shared by every instance; both the bundle path and the text path are derived
		/// from it.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/wing";

        /// <summary>
        /// Adds one row under nID, or returns false without adding when that ID is already present.
        /// </summary>
        public bool _AddItem(int nID, StrucCTblWing poItem)
        {
            if (Get(nID) != null)
            {
                // The cast to uint shows a negative ID as a large number, e.g. -1 as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
                return false;
            }
            else
            {
                m_hTblWing.Add(nID, poItem);
                return true;
            }
        }
        /// <summary>
        /// Set only when LoadFromFile reads the text itself; SaveToFile does nothing while it is
        /// null or empty.
        /// </summary>
        private string filePath;
        public StringBuilder sb;
        /// <summary>
        /// Bytes waiting to be parsed; non-null only between a finished preload and the next load.
        /// </summary>
        private byte[] textBytes;
    }

	/// <summary>
	/// A row of the wing combination table; its binary form is WingID and WingQuality as 32-bit
	/// integers followed by WingName and Attr as strings.
	/// </summary>
	[System.Serializable]
	public class StrucCTblWingComb
	{
		/// <summary>
		/// Strings start as "" rather than null, so a row whose line is shorter than the header
		/// still gives SaveToFile's ToString calls a value.
		/// </summary>
		public StrucCTblWingComb()
		{
			m_nWingID = 0;
			m_nWingQuality = 0;
			m_strWingName = "";
			m_strAttr = "";
		}

		/// <summary>
		/// Reads the fields in the same order Serialize writes them; changing either order alone
		/// makes the two disagree.
		/// </summary>
		public void Deserialize(System.IO.BinaryReader br)
		{
			m_nWingID = br.ReadInt32();
			m_nWingQuality = br.ReadInt32();
			m_strWingName = GameData.DataUtil.ReadString(br);
			m_strAttr = GameData.DataUtil.ReadString(br);
		}

		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nWingID);
			bw.Write(m_nWingQuality);
			GameData.DataUtil.Write(bw, m_strWingName);
			GameData.DataUtil.Write(bw, m_strAttr);
		}

		public int m_nWingID;
		public int m_nWingQuality;
		public string m_strWingName; // 品质名称
		public string m_strAttr; // 组合属性
	};

	/// <summary>
	/// Same load, lookup and save scheme as CTblWing, for the wing combination table, with rows
	/// indexed by WingID.
	/// </summary>
	public class CTblWingComb
	{
		public CTblWingComb()
		{
		}

		/// <summary>
		/// As in CTblWing, the next LoadFromFile uses the preloaded bytes only if this callback has
		/// run first.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string binpath = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(binpath, (byte[] bytes) =>
			{
				textBytes = bytes;
				callback?.Invoke(m_strFile);
			});
		}

		/// <summary>
		/// Parses the table as CTblWing.LoadFromFile does, with WingID as the row key; false means
		/// no bytes or a repeated WingID, with the rows parsed before it kept.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
            m_hTblWingComb.Clear();
            anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();


			oVecLines = new List<string>();

			string txtpath = m_strFile.Replace("$area$", area);
			if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, txtpath);
                // With "gamedata/tbdata/table/wingcomb" this yields path +
                // "tbdata/table/wingcomb.txt"; a load fed by a preload leaves filePath unchanged.
                filePath = path + txtpath.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;

			Stream memoryStream = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(memoryStream);
			string sLine = sr.ReadLine();
			oVecLines.Add(sLine);
			while(sLine != null)
			{
				sLine = sr.ReadLine();
				if (sLine != null && String.IsNullOrEmpty(sLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (sLine != null)
					oVecLines.Add(sLine);
			}
			sr.Close();

			string[] sKeyIndex = oVecLines[1].Split('\t');
			if(sKeyIndex.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.T, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			for(uint i = 0; i < sKeyIndex.Length; i++)
			{
				string key = sKeyIndex[i];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.T, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, sKeyIndex[i]));
					key = "NODEFINE";
				}

				if(anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = key;
				}
				else
				{
					anIndex.Add((int)i, key);
				}
			}

			for (uint nLines = 2; nLines < oVecLines.Count; nLines++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)nLines].Trim()))
				    continue;
				string[] sLineArray = oVecLines[(int)nLines].Split('\t');
				StrucCTblWingComb poTmpStruc = new StrucCTblWingComb();
				int nCols = 0;
				foreach (var word in sLineArray)
				{
					if(nCols > anIndex.Count - 1)
					{
						nCols++;
						continue;
					}

					switch (anIndex[nCols])
					{
						// StrucCTblWingComb does not override Equals or GetHashCode, so spaceList
						// and cellList match rows by object identity; SaveToFile finds their
						// entries only for the same instances this load created.
						case "WingID":
							{
								if (word.Length > 0)
								{
									if (!int.TryParse(word, out poTmpStruc.m_nWingID))
									{
										if (!string.IsNullOrEmpty(word))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLines + 1, "nWingID");
									}
								}
								else
								{
									poTmpStruc.m_nWingID = 0;
									List<int> poColIndex;
									if (spaceList.TryGetValue(poTmpStruc, out poColIndex))
									{
										poColIndex.Add(nCols);
									}
									else
									{
										poColIndex = new List<int>();
										poColIndex.Add(nCols);
										spaceList.Add(poTmpStruc, poColIndex);
									}
								}
							}
							break;
						case "WingQuality":
							{
								if (word.Length > 0)
								{
									if (!int.TryParse(word, out poTmpStruc.m_nWingQuality))
									{
										if (!string.IsNullOrEmpty(word))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLines + 1, "nWingQuality");
									}
								}
								else
								{
									poTmpStruc.m_nWingQuality = 0;
									List<int> poColIndex;
									if (spaceList.TryGetValue(poTmpStruc, out poColIndex))
									{
										poColIndex.Add(nCols);
									}
									else
									{
										poColIndex = new List<int>();
										poColIndex.Add(nCols);
										spaceList.Add(poTmpStruc, poColIndex);
									}
								}
							}
							break;
						case "WingName":
							{
								if (sKeyIndex.Length > nCols)
								{
									poTmpStruc.m_strWingName = word;
								}
							}
							break;
						case "Attr":
							{
								if (sKeyIndex.Length > nCols)
								{
									poTmpStruc.m_strAttr = word;
								}
							}
							break;
						case "NODEFINE":
							cellList[poTmpStruc] = sLineArray;
							break;
						default:
							break;
					}
					nCols++;
				}
				// Rows with a blank WingID all key as 0, so a second such row fails the load as a
				// repeat.
				if (!_AddItem(poTmpStruc.m_nWingID, poTmpStruc))
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.T, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
		}


        /// <summary>
        /// This works the same as CTblWing.SaveToFile. Blank numeric cells are kept blank, and
        /// unknown columns are written back from the cells kept at load.
        /// </summary>
        public void SaveToFile()
        {
            // Nothing is written when no text load has set filePath.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Row order follows m_hTblWingComb's enumeration, which Dictionary does not specify.
            foreach (var item in m_hTblWingComb)
            {
                StrucCTblWingComb poItem = item.Value;
                List<int> poColIndex;
                bool isSpace = spaceList.TryGetValue(poItem, out poColIndex);
                for(int i = 0, len = anIndex.Count; i < len; i++)
                {
                    if (isSpace && poColIndex.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "WingID":
                                sb.Append(poItem.m_nWingID.ToString());
                                break;
                            case "WingQuality":
                                sb.Append(poItem.m_nWingQuality.ToString());
                                break;
                            case "WingName":
                                sb.Append(poItem.m_strWingName.ToString());
                                break;
                            case "Attr":
                                sb.Append(poItem.m_strAttr.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            default:
                                break;
                        }
                    }

                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                        sb.Append("\r\n");

                }
            }
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            //保存到文件中
            var writer = new StreamWriter(filePath, false, Encoding.Unicode);
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
        }

		/// <summary>
		/// Returns null when the WingID is absent, which _AddItem uses to reject repeats.
		/// </summary>
		public StrucCTblWingComb Get(int nWingID)
		{
            if (m_hTblWingComb.ContainsKey(nWingID))
                return m_hTblWingComb[nWingID];
            return null;
		}

		public Dictionary<int, StrucCTblWingComb> m_hTblWingComb = new Dictionary<int, StrucCTblWingComb>();
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Row object to the indexes of its WingID or WingQuality cells that were blank in the
		/// file.
		/// </summary>
		private Dictionary<StrucCTblWingComb, List<int>> spaceList = new Dictionary<StrucCTblWingComb, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblWingComb, string[]> cellList = new Dictionary<StrucCTblWingComb, string[]>();
		private List<string> oVecLines;
		/// <summary>
		/// Header names outside this list are treated as NODEFINE columns and kept only as raw
		/// cells.
		/// </summary>
		public List<string> keyList = new List<string>(){ "WingID",  "WingQuality",  "WingName",  "Attr"};
		public static string m_strFile = "gamedata/tbdata/table/wingcomb";

        /// <summary>
        /// Adds one row under nWingID, or logs and returns false when that WingID is already
        /// present.
        /// </summary>
        public bool _AddItem(int nWingID, StrucCTblWingComb poItem)
        {
            if (Get(nWingID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nWingID {1} repeat", m_strFile, (uint)nWingID));
                return false;
            }
            else
            {
                m_hTblWingComb.Add(nWingID, poItem);
                return true;
            }
        }
        private string filePath;
        public StringBuilder sb;
        private byte[] textBytes;
    }

	/// <summary>
	/// A wing improvement row whose binary form is Quality, Level and NeedStar as 32-bit integers
	/// followed by Consume as a string.
	/// </summary>
	[System.Serializable]
	public class StrucCTblWingImprove
	{
		public StrucCTblWingImprove()
		{
			m_nQuality = 0;
			m_nLevel = 0;
			m_nNeedStar = 0;
			m_strConsume = "";
		}

		/// <summary>
		/// Reads the fields in the order Serialize writes them, so both must change together.
		/// </summary>
		public void Deserialize(System.IO.BinaryReader br)
		{
			m_nQuality = br.ReadInt32();
			m_nLevel = br.ReadInt32();
			m_nNeedStar = br.ReadInt32();
			m_strConsume = GameData.DataUtil.ReadString(br);
		}

		/// <summary>
		/// Consume is written with GameData.DataUtil.Write, which Deserialize pairs with
		/// DataUtil.ReadString.
		/// </summary>
		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nQuality);
			bw.Write(m_nLevel);
			bw.Write(m_nNeedStar);
			GameData.DataUtil.Write(bw, m_strConsume);
		}

		public int m_nQuality;
		public int m_nLevel;
		public int m_nNeedStar;
		public string m_strConsume; // 材料
	};
}
