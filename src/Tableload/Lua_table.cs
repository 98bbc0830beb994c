/*
 * Loads tab-separated game tables into dictionaries keyed by their ID column and can write them
 * back as text. It also holds row classes that read and write their fields in binary. Each table
 * class gets its bytes from PreLoadFileBundle or, failing that, from LoadTableTxt inside
 * LoadFromFile. The second text line names the columns, which are mapped by position into anIndex,
 * and each later line becomes one row object stored through _AddItem. SaveToFile relies on the
 * state a load leaves behind: the two header lines, the column map, the positions of empty numeric
 * cells and the raw cells of unknown columns.
 */
namespace Tableload
{
	using System;


	using System.Collections.Generic;

	using System.Text;

	using System.IO;

	/// <summary>
	/// Holds the rows of the table at m_strFile, keyed by the integer in the ID column.
	/// </summary>
	public class CTblInviteAchievement
	{

		public static string m_strFile = "gamedata/tbdata/table/invite_achievement";
		public Dictionary<int, StrucCTblInviteAchievement> m_hTblInviteAchievement = new Dictionary<int, StrucCTblInviteAchievement>();
		/// <summary>
		/// Filled from the second text line. Its count, not keyList's, sets how many cells each
		/// saved row has.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row object, the positions of numeric cells that were empty in the file, so
		/// SaveToFile writes them empty rather than as 0. Each row is a new object, so each entry
		/// belongs to one row.
		/// </summary>
		private Dictionary<StrucCTblInviteAchievement, List<int>> spaceList = new Dictionary<StrucCTblInviteAchievement, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblInviteAchievement, string[]> cellList = new Dictionary<StrucCTblInviteAchievement, string[]>();
		/// <summary>
		/// Column names this class can parse. A header name outside this list is treated as
		/// NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>() { "ID", "Name", "Description", "Prize", "Condition", "Times" };

		/// <summary>
		/// Set only when LoadFromFile reads through LoadTableTxt. After a load that used only
		/// preloaded bytes it keeps its earlier value, and if it was never set SaveToFile does
		/// nothing.
		/// </summary>
		string filePath;
		/// <summary>
		/// Every text line read, blank ones included. SaveToFile copies the first two back as
		/// headers.
		/// </summary>
		List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Bytes waiting to be parsed. LoadFromFile clears them when it finishes or stops on a
		/// duplicate ID, so one preload feeds one load.
		/// </summary>
		private byte[] textBytes;


		/// <summary>
		/// Requests the table through a callback and keeps the bytes in textBytes for the next
		/// LoadFromFile. Call LoadFromFile only after the callback has run, or it reads through
		/// LoadTableTxt instead. The callback receives m_strFile, not the area-substituted name.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string file = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes =>
			{
				this.textBytes = bytes;
				if (callback != null)
					callback(m_strFile);
			}));
		}

		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Every map is reset so that a reload does not mix rows or column layouts from an
			// earlier file.
			m_hTblInviteAchievement.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();

			oVecLines = new List<string>();


			string file = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                // Substring(9) drops the first nine characters, so with path "P/" the name
                // "gamedata/tbdata/table/invite_achievement" gives
                // "P/tbdata/table/invite_achievement.txt".
                filePath = path + file.Substring(9) + ".txt";
            }

            // Reached when neither the preload nor LoadTableTxt produced bytes.
            if (textBytes == null)
                return false;


			Stream fileStream = new MemoryStream(textBytes);
			StreamReader streamReader = new StreamReader(fileStream);
			// The first line is added before the loop, so oVecLines[0] is the top header. The loop
			// then appends each later line until ReadLine returns null.
			string line = streamReader.ReadLine();
			oVecLines.Add(line);
			while (line != null)
			{
                line = streamReader.ReadLine();
                // oVecLines.Count + 1 is this line's 1-based number, since the line has not been
                // added yet.
                if (line != null && string.IsNullOrEmpty(line.Trim()))
				{
					// Blank rows are logged and still added to oVecLines, but skipped as items.
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				}

                if (line != null)
                	oVecLines.Add(line);
			}
			streamReader.Close();

			// The second line holds the column names. Their order, not keyList's, decides which
			// cell feeds which field.
			string[] ids = oVecLines[1].Split('\t');

			// A count mismatch is only logged. Loading goes on, with columns matched by name.
			if (ids.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.UIResource, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}


			for (uint i = 0; i < ids.Length; i++)
			{
				string colid = ids[i];

				if (!keyList.Contains(colid))
				{
					LSLog.Log(LSLogTag.UIResource, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, ids[i]));
					// Columns not in keyList are mapped to NODEFINE. Their cells are kept on
					// load and written back on save.
					colid = "NODEFINE";
				}

				// anIndex maps a column position to its name. It is cleared at the start of each
				// load.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = colid;
				}
				else
				{
					anIndex.Add((int)i, colid);
				}
			}

			// Data starts at the third line. i + 1 in error messages is the 1-based line number,
			// so i = 2 reports row 3.
			for (uint i = 2 ; i < oVecLines.Count; i ++)
			{
				// Blank lines stay in oVecLines but produce no item.
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] values = oVecLines[(int)i].Split('\t');

				StrucCTblInviteAchievement poNewItem = new StrucCTblInviteAchievement();

				int j = 0, max = values.Length;

				for (; j < max; j++)
				{
					string value = values[j];

					// Cells past the last header column are ignored. A row shorter than the header
					// leaves its remaining fields at their constructor defaults.
					if (j > anIndex.Count - 1)
					{
						continue;
					}


					switch (anIndex[j])
					{
						case "ID":
							if (value.Length > 0)
							{
								// int.TryParse sets m_nID to 0 when it fails, so a bad ID is
								// logged and the row is still stored under 0.
								if (!int.TryParse(value, out poNewItem.m_nID))
								{
                                    if (!string.IsNullOrEmpty(value))
									    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
								}
							}
							else
							{
								// An empty ID becomes 0, and its position is recorded in spaceList
								// so the save writes the cell empty again. Two rows whose IDs are
								// empty or unparsable both map to 0, and the second one fails
								// _AddItem.
								poNewItem.m_nID = 0;

								List<int> temp;
								if (spaceList.TryGetValue(poNewItem, out temp))
								{
									temp.Add(j);
								}
								else
								{
									temp = new List<int>();
									temp.Add(j);
									spaceList.Add(poNewItem, temp);
								}
							}

							break;



						case "Name":
							if (ids.Length > j)
							{
								poNewItem.m_strName = value;

							}

							break;



						case "Description":
							if (ids.Length > j)
							{
								poNewItem.m_strDescription = value;

							}

							break;



						case "Prize":
							if (ids.Length > j)
							{
								poNewItem.m_strPrize = value;

							}

							break;



						case "Condition":
							// Handled like ID. An empty cell becomes 0 and is recorded in
							// spaceList. Unparsable text also becomes 0 but is not recorded, so it
							// is saved as "0".
							if (value.Length > 0)
							{
								if (!int.TryParse(value, out poNewItem.m_nCondition))
								{
                                    if (!string.IsNullOrEmpty(value))
									    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCondition");
								}
							}
							else
							{
								poNewItem.m_nCondition = 0;

								List<int> temp;
								if (spaceList.TryGetValue(poNewItem, out temp))
								{
									temp.Add(j);
								}
								else
								{
									temp = new List<int>();
									temp.Add(j);
									spaceList.Add(poNewItem, temp);
								}
							}

							break;



						// An empty cell here is likewise saved back empty, while a cell such as
						// "x" is saved as "0".
						case "Times":
							if (value.Length > 0)
							{
								if (!int.TryParse(value, out poNewItem.m_nTimes))
								{
                                    if (!string.IsNullOrEmpty(value))
									    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTimes");
								}
							}
							else
							{
								poNewItem.m_nTimes = 0;

								List<int> temp;
								if (spaceList.TryGetValue(poNewItem, out temp))
								{
									temp.Add(j);
								}
								else
								{
									temp = new List<int>();
									temp.Add(j);
									spaceList.Add(poNewItem, temp);
								}
							}

							break;



						case "NODEFINE":
							// The whole split row is kept, not just this cell, because SaveToFile
							// picks cells out by position. Several NODEFINE columns in one row all
							// store the same array.
							cellList[poNewItem] = values;
							break;
					}

				}

				// A duplicate ID stops the load at this row. Items already added stay in the map,
				// and textBytes is cleared so the next load reads the source again.
				if (!this._AddItem(poNewItem.m_nID, poNewItem))
				{
					textBytes = null;
					return false;
				}
			}

			// The log reports keyList's count, which can differ from the number of columns
			// actually in the file.
			LSLog.Log(LSLogTag.UIResource, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));


            textBytes = null;
			return true;
		}

		/// <summary>
		/// Rebuilds the text from the stored items rather than from oVecLines. Blank lines are
		/// therefore dropped, and rows come out in the dictionary's enumeration order. It needs an
		/// earlier LoadFromFile that set filePath and filled oVecLines.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			// Header lines end with AppendLine's Environment.NewLine, while data rows end with
			// "\r\n".
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (KeyValuePair<int, StrucCTblInviteAchievement> keyItem in m_hTblInviteAchievement)
			{
				StrucCTblInviteAchievement poItem = keyItem.Value;

				List<int> offset;
				bool isSpace = spaceList.TryGetValue(poItem, out offset);

				// The cell count comes from anIndex, so the extra NODEFINE columns of a file are
				// kept on save.
				for (int i = 0, size = anIndex.Count; i < size; i++)
				{
					// Positions recorded as empty during load are written empty. For example, an
					// empty Times cell read as 0 goes back out as an empty cell rather than "0".
					if (isSpace && offset.Contains(i))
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


							case "Prize":
								sb.Append(poItem.m_strPrize.ToString());
								break;


							case "Condition":
								sb.Append(poItem.m_nCondition.ToString());
								break;


							case "Times":
								sb.Append(poItem.m_nTimes.ToString());
								break;


							case "NODEFINE":
								string[] cells;
								// Takes the cell at this same position from the saved raw row. If
								// that row was shorter, nothing is appended and the cell stays
								// empty.
								if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
						}
					}

					// Tabs separate the cells, and the last cell gets "\r\n" instead.
					if (i < anIndex.Count - 1)
						sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}
			// Clears attributes such as read-only so the writer can overwrite the file. This
			// is skipped if the file does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Encoding.Unicode writes UTF-16 with a byte-order mark. false replaces any existing
			// content instead of appending.
			StreamWriter streamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
			streamWriter.Write(sb);
			streamWriter.Close();
			streamWriter.Dispose();
		}

		/// <summary>
		/// Returns null for an unknown ID instead of throwing.
		/// </summary>
		public StrucCTblInviteAchievement Get(int nID)
		{
			if (m_hTblInviteAchievement.ContainsKey(nID)) return m_hTblInviteAchievement[nID]; else return null;
		}

		/// <summary>
		/// Refuses a second item with the same ID. The logged ID is cast to UInt32, so -1 appears
		/// as 4294967295.
		/// </summary>
		public bool _AddItem(int nID, StrucCTblInviteAchievement poItem)
		{
			if (Get(nID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (UInt32)nID));
				return false;
			}

			m_hTblInviteAchievement.Add(nID, poItem);

			return true;
		}

	}

	/// <summary>
	/// Row object for CTblIosGdt. The constructor sets every string to "", so a row with missing
	/// cells still saves without null values.
	/// </summary>
	[Serializable]
	public class StrucCTblIosGdt
	{
		public int m_nID;
		public string m_strPlatFormID;
		public string m_strAppID;
		public string m_strUID;
		public string m_strEncrypy_key;
		public string m_strSign_key;

		public StrucCTblIosGdt()
		{
			m_nID = 0;
			m_strPlatFormID = "";
			m_strAppID = "";
			m_strUID = "";
			m_strEncrypy_key = "";
			m_strSign_key = "";
		}

		/// <summary>
		/// Reads the fields in the exact order Serialize writes them. Ints are four-byte Int32
		/// values and strings use DataUtil's format, so the two methods must change together.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nID = br.ReadInt32();
			m_strPlatFormID = GameData.DataUtil.ReadString(br);
			m_strAppID = GameData.DataUtil.ReadString(br);
			m_strUID = GameData.DataUtil.ReadString(br);
			m_strEncrypy_key = GameData.DataUtil.ReadString(br);
			m_strSign_key = GameData.DataUtil.ReadString(br);
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nID);
			GameData.DataUtil.Write(bw, m_strPlatFormID);
			GameData.DataUtil.Write(bw, m_strAppID);
			GameData.DataUtil.Write(bw, m_strUID);
			GameData.DataUtil.Write(bw, m_strEncrypy_key);
			GameData.DataUtil.Write(bw, m_strSign_key);
		}
	}

	/// <summary>
	/// Uses the same load and save scheme as CTblInviteAchievement, for the table at m_strFile,
	/// which has string columns after the ID.
	/// </summary>
	public class CTblIosGdt
	{

		public static string m_strFile = "gamedata/tbdata/table/ios_gdt";
		public Dictionary<int, StrucCTblIosGdt> m_hTblIosGdt = new Dictionary<int, StrucCTblIosGdt>();
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Only the ID column can be recorded here, because every other known column is a string
		/// and is stored as read.
		/// </summary>
		private Dictionary<StrucCTblIosGdt, List<int>> spaceList = new Dictionary<StrucCTblIosGdt, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblIosGdt, string[]> cellList = new Dictionary<StrucCTblIosGdt, string[]>();
		/// <summary>
		/// The header of the text file must use these exact names for the cells to fill fields. Any
		/// other name becomes NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>() { "ID", "PlatFormID", "AppID", "UID", "Encrypy_key", "Sign_key" };

		string filePath;
		List<string> oVecLines;
		public StringBuilder sb;
		private byte[] textBytes;


		/// <summary>
		/// Stores the fetched bytes for the next LoadFromFile. That load leaves filePath unchanged,
		/// so SaveToFile writes only if an earlier disk load set it.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string file = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes =>
			{
				this.textBytes = bytes;
				if (callback != null)
					callback(m_strFile);
			}));
		}

		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblIosGdt.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();

			oVecLines = new List<string>();


			string file = m_strFile.Replace("$area$", area);

            if (textBytes == null)
            {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                // Substring(9) removes the leading "gamedata/", so the text path becomes path +
                // "tbdata/table/ios_gdt.txt".
                filePath = path + file.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;


			Stream fileStream = new MemoryStream(textBytes);
			StreamReader streamReader = new StreamReader(fileStream);
			string line = streamReader.ReadLine();
			oVecLines.Add(line);
			while (line != null)
			{
                line = streamReader.ReadLine();
                if (line != null && string.IsNullOrEmpty(line.Trim()))
				{
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				}

                if (line != null)
                	oVecLines.Add(line);
			}
			streamReader.Close();

			// Column names come from the second line, and the first line is kept only to be
			// written back on save.
			string[] ids = oVecLines[1].Split('\t');

			if (ids.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.UIResource, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}


			for (uint i = 0; i < ids.Length; i++)
			{
				string colid = ids[i];

				if (!keyList.Contains(colid))
				{
					LSLog.Log(LSLogTag.UIResource, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, ids[i]));
					colid = "NODEFINE";
				}

				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = colid;
				}
				else
				{
					anIndex.Add((int)i, colid);
				}
			}

			for (uint i = 2 ; i < oVecLines.Count; i ++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] values = oVecLines[(int)i].Split('\t');

				StrucCTblIosGdt poNewItem = new StrucCTblIosGdt();

				int j = 0, max = values.Length;

				for (; j < max; j++)
				{
					string value = values[j];

					// Extra cells beyond the header are skipped, and missing cells leave the
					// constructor's "" or 0.
					if (j > anIndex.Count - 1)
					{
						continue;
					}


					switch (anIndex[j])
					{
						case "ID":
							if (value.Length > 0)
							{
								if (!int.TryParse(value, out poNewItem.m_nID))
								{
                                    if (!string.IsNullOrEmpty(value))
									    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
								}
							}
							else
							{
								// An empty ID is stored as 0 and saved empty. A second such row
								// collides at ID 0 and ends the load.
								poNewItem.m_nID = 0;

								List<int> temp;
								if (spaceList.TryGetValue(poNewItem, out temp))
								{
									temp.Add(j);
								}
								else
								{
									temp = new List<int>();
									temp.Add(j);
									spaceList.Add(poNewItem, temp);
								}
							}

							break;



						case "PlatFormID":
							if (ids.Length > j)
							{
								poNewItem.m_strPlatFormID = value;

							}

							break;



						case "AppID":
							if (ids.Length > j)
							{
								poNewItem.m_strAppID = value;

							}

							break;



						case "UID":
							if (ids.Length > j)
							{
								poNewItem.m_strUID = value;

							}

							break;



						case "Encrypy_key":
							if (ids.Length > j)
							{
								poNewItem.m_strEncrypy_key = value;

							}

							break;



						case "Sign_key":
							if (ids.Length > j)
							{
								poNewItem.m_strSign_key = value;

							}

							break;



						case "NODEFINE":
							// The full row array is kept for every NODEFINE position. SaveToFile
							// then reads back only the cell at each such index.
							cellList[poNewItem] = values;
							break;
					}

				}

				// On a duplicate, rows already added remain in m_hTblIosGdt, and LoadFromFile
				// returns false.
				if (!this._AddItem(poNewItem.m_nID, poNewItem))
				{
					textBytes = null;
					return false;
				}
			}

			LSLog.Log(LSLogTag.UIResource, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));


            textBytes = null;
			return true;
		}

		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			// Only rows that were stored are written, so blank lines and rows rejected as
			// duplicates are lost from the saved file.
			foreach (KeyValuePair<int, StrucCTblIosGdt> keyItem in m_hTblIosGdt)
			{
				StrucCTblIosGdt poItem = keyItem.Value;

				List<int> offset;
				bool isSpace = spaceList.TryGetValue(poItem, out offset);

				for (int i = 0, size = anIndex.Count; i < size; i++)
				{
					if (isSpace && offset.Contains(i))
					{
						// Reached only for an ID column that was empty when loaded.
						sb.Append("");
					}
					else
					{
						switch (anIndex[i])
						{
							case "ID":
								sb.Append(poItem.m_nID.ToString());
								break;


							case "PlatFormID":
								// These values are never null: the constructor starts them as ""
								// and the loader only assigns split cells.
								sb.Append(poItem.m_strPlatFormID.ToString());
								break;


							case "AppID":
								sb.Append(poItem.m_strAppID.ToString());
								break;


							case "UID":
								sb.Append(poItem.m_strUID.ToString());
								break;


							case "Encrypy_key":
								sb.Append(poItem.m_strEncrypy_key.ToString());
								break;


							case "Sign_key":
								sb.Append(poItem.m_strSign_key.ToString());
								break;


							case "NODEFINE":
								string[] cells;
								// A row shorter than this position writes an empty cell here.
								if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
						}
					}

					// Separators depend on anIndex's count, so each saved row has as many cells as
					// the header.
					if (i < anIndex.Count - 1)
						sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}
			// Skipped if the file is missing. Output is UTF-16 with a byte-order mark.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter streamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
			streamWriter.Write(sb);
			streamWriter.Close();
			streamWriter.Dispose();
		}

		public StrucCTblIosGdt Get(int nID)
		{
			// Returns null when the ID is absent, which _AddItem uses to detect duplicates.
			if (m_hTblIosGdt.ContainsKey(nID)) return m_hTblIosGdt[nID]; else return null;
		}

		public bool _AddItem(int nID, StrucCTblIosGdt poItem)
		{
			if (Get(nID) != null)
			{
				// A negative ID is logged through the UInt32 cast, so -2 shows as 4294967294.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (UInt32)nID));
				return false;
			}

			m_hTblIosGdt.Add(nID, poItem);

			return true;
		}

	}

	/// <summary>
	/// Row object whose fields Deserialize and Serialize read and write in binary. Every field
	/// starts at 0 or "" in the constructor.
	/// </summary>
	[Serializable]
	public class StrucCTblItem
	{
		public int m_nItemID;
		public string m_strName;
		public string m_strName_Note;
		public string m_strIcon;
		public int m_nLevelReq;
		public int m_nResourceShow;
		public int m_nType;
		public int m_nQuality;
		public int m_nConvertID;
		public int m_nOverlap;
		public int m_nBuyGoldPrice;
		public int m_nGoldPrice;
		public int m_nYBPrice;
		public int m_nIssell;
		public int m_nLife;
		public string m_strItemDesc;
		public string m_strItemDesc_Note;
		public string m_strSource;
		public int m_nCopyItemID;
		public string m_strCombieMaterial;
		public int m_nCombieItem;
		public int m_nCombieReqNum;
		public int m_nCombieType;
		public int m_nYBCombiePrice;
		public string m_strAtlas;
		public int m_nFastType;
		public int m_nInternalQuality;
		public int m_nOverlapUse;
		public int m_nBuddyActive;
		public int m_nSourceHideSelf;
		public string m_strItemSource;
		public int m_nUseNow;
		public int m_nCardNotice;
		public int m_nTurnTableNotice;
		public int m_nForgeTime;
		public string m_strDecompose;
		public string m_strTransform;
		public int m_nBoxSubType;
		public int m_nMaterialExp;
		public int m_nItemUseMax;
		public int m_nItemSaleMax;
		public string m_strItemUseConsume;
		public string m_strItemSaleValue;
		public string m_stritemGet;
		public int m_nTimeType;
		public string m_strTimeParam;

		public StrucCTblItem()
		{
			m_nItemID = 0;
			m_strName = "";
			m_strName_Note = "";
			m_strIcon = "";
			m_nLevelReq = 0;
			m_nResourceShow = 0;
			m_nType = 0;
			m_nQuality = 0;
			m_nConvertID = 0;
			m_nOverlap = 0;
			m_nBuyGoldPrice = 0;
			m_nGoldPrice = 0;
			m_nYBPrice = 0;
			m_nIssell = 0;
			m_nLife = 0;
			m_strItemDesc = "";
			m_strItemDesc_Note = "";
			m_strSource = "";
			m_nCopyItemID = 0;
			m_strCombieMaterial = "";
			m_nCombieItem = 0;
			m_nCombieReqNum = 0;
			m_nCombieType = 0;
			m_nYBCombiePrice = 0;
			m_strAtlas = "";
			m_nFastType = 0;
			m_nInternalQuality = 0;
			m_nOverlapUse = 0;
			m_nBuddyActive = 0;
			m_nSourceHideSelf = 0;
			m_strItemSource = "";
			m_nUseNow = 0;
			m_nCardNotice = 0;
			m_nTurnTableNotice = 0;
			m_nForgeTime = 0;
			m_strDecompose = "";
			m_strTransform = "";
			m_nBoxSubType = 0;
			m_nMaterialExp = 0;
			m_nItemUseMax = 0;
			m_nItemSaleMax = 0;
			m_strItemUseConsume = "";
			m_strItemSaleValue = "";
			m_stritemGet = "";
			m_nTimeType = 0;
			m_strTimeParam = "";
		}

		/// <summary>
		/// The field order here must match Serialize exactly. A field added to one method and not
		/// the other shifts every later read.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nItemID = br.ReadInt32();
			m_strName = GameData.DataUtil.ReadString(br);
			m_strName_Note = GameData.DataUtil.ReadString(br);
			m_strIcon = GameData.DataUtil.ReadString(br);
			m_nLevelReq = br.ReadInt32();
			m_nResourceShow = br.ReadInt32();
			m_nType = br.ReadInt32();
			m_nQuality = br.ReadInt32();
			m_nConvertID = br.ReadInt32();
			m_nOverlap = br.ReadInt32();
			m_nBuyGoldPrice = br.ReadInt32();
			m_nGoldPrice = br.ReadInt32();
			m_nYBPrice = br.ReadInt32();
			m_nIssell = br.ReadInt32();
			m_nLife = br.ReadInt32();
			m_strItemDesc = GameData.DataUtil.ReadString(br);
			m_strItemDesc_Note = GameData.DataUtil.ReadString(br);
			m_strSource = GameData.DataUtil.ReadString(br);
			m_nCopyItemID = br.ReadInt32();
			m_strCombieMaterial = GameData.DataUtil.ReadString(br);
			m_nCombieItem = br.ReadInt32();
			m_nCombieReqNum = br.ReadInt32();
			m_nCombieType = br.ReadInt32();
			m_nYBCombiePrice = br.ReadInt32();
			m_strAtlas = GameData.DataUtil.ReadString(br);
			m_nFastType = br.ReadInt32();
			m_nInternalQuality = br.ReadInt32();
			m_nOverlapUse = br.ReadInt32();
			m_nBuddyActive = br.ReadInt32();
			m_nSourceHideSelf = br.ReadInt32();
			m_strItemSource = GameData.DataUtil.ReadString(br);
			m_nUseNow = br.ReadInt32();
			m_nCardNotice = br.ReadInt32();
			m_nTurnTableNotice = br.ReadInt32();
			m_nForgeTime = br.ReadInt32();
			m_strDecompose = GameData.DataUtil.ReadString(br);
			m_strTransform = GameData.DataUtil.ReadString(br);
			m_nBoxSubType = br.ReadInt32();
			m_nMaterialExp = br.ReadInt32();
			m_nItemUseMax = br.ReadInt32();
			m_nItemSaleMax = br.ReadInt32();
			m_strItemUseConsume = GameData.DataUtil.ReadString(br);
			m_strItemSaleValue = GameData.DataUtil.ReadString(br);
			m_stritemGet = GameData.DataUtil.ReadString(br);
			m_nTimeType = br.ReadInt32();
			m_strTimeParam = GameData.DataUtil.ReadString(br);
		}

		/// <summary>
		/// Writes ints with BinaryWriter.Write(int), four bytes each, and strings through DataUtil,
		/// in the order Deserialize expects.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nItemID);
			GameData.DataUtil.Write(bw, m_strName);
			GameData.DataUtil.Write(bw, m_strName_Note);
			GameData.DataUtil.Write(bw, m_strIcon);
			bw.Write(m_nLevelReq);
			bw.Write(m_nResourceShow);
			bw.Write(m_nType);
			bw.Write(m_nQuality);
			bw.Write(m_nConvertID);
			bw.Write(m_nOverlap);
			bw.Write(m_nBuyGoldPrice);
			bw.Write(m_nGoldPrice);
			bw.Write(m_nYBPrice);
			bw.Write(m_nIssell);
			bw.Write(m_nLife);
			GameData.DataUtil.Write(bw, m_strItemDesc);
			GameData.DataUtil.Write(bw, m_strItemDesc_Note);
			GameData.DataUtil.Write(bw, m_strSource);
			bw.Write(m_nCopyItemID);
			GameData.DataUtil.Write(bw, m_strCombieMaterial);
			bw.Write(m_nCombieItem);
			bw.Write(m_nCombieReqNum);
			bw.Write(m_nCombieType);
			bw.Write(m_nYBCombiePrice);
			GameData.DataUtil.Write(bw, m_strAtlas);
			bw.Write(m_nFastType);
			bw.Write(m_nInternalQuality);
			bw.Write(m_nOverlapUse);
			bw.Write(m_nBuddyActive);
			bw.Write(m_nSourceHideSelf);
			GameData.DataUtil.Write(bw, m_strItemSource);
			bw.Write(m_nUseNow);
			bw.Write(m_nCardNotice);
			bw.Write(m_nTurnTableNotice);
			bw.Write(m_nForgeTime);
			GameData.DataUtil.Write(bw, m_strDecompose);
			GameData.DataUtil.Write(bw, m_strTransform);
			bw.Write(m_nBoxSubType);
			bw.Write(m_nMaterialExp);
			bw.Write(m_nItemUseMax);
			bw.Write(m_nItemSaleMax);
			GameData.DataUtil.Write(bw, m_strItemUseConsume);
			GameData.DataUtil.Write(bw, m_strItemSaleValue);
			GameData.DataUtil.Write(bw, m_stritemGet);
			bw.Write(m_nTimeType);
			GameData.DataUtil.Write(bw, m_strTimeParam);
		}
	}
}
