/*
 * Loads the tab-separated fight type table into m_hTblFightType, keyed by MatchType, and can write
 * it back as text in the same column layout. PreLoadFileBundle can first fill textBytes
 * asynchronously. LoadFromFile uses those bytes if they are present; otherwise it reads the text
 * table and records filePath, which SaveToFile needs before it writes anything. During the load,
 * anIndex maps each header position to a column name, spaceList records numeric cells that were
 * blank, and cellList keeps rows with unknown columns, so a save reproduces those cells instead of
 * filling them in. A repeated MatchType stops the load.
 */
using GameData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
namespace Tableload
{
	public class CTblFightType
	{
		public static string m_strFile = "gamedata/tbdata/table/fighttype";

		/// <summary>
		/// Holds one row per MatchType; _AddItem refuses a second row with the same key.
		/// </summary>
		public Dictionary<int, StrucCTblFightType> m_hTblFightType = new Dictionary<int, StrucCTblFightType>();

		/// <summary>
		/// Maps each column position to its header name. Unknown headers map to "NODEFINE". It is
		/// cleared at the start of each load.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();

		/// <summary>
		/// Records, for each row object, the column positions whose numeric cell was empty. The
		/// loader stores 0 in the field, and SaveToFile writes an empty cell at these positions
		/// instead of "0", so blank cells survive a load and save.
		/// </summary>
		private Dictionary<StrucCTblFightType, List<int>> spaceList = new Dictionary<StrucCTblFightType, List<int>>();

		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblFightType, string[]> cellList = new Dictionary<StrucCTblFightType, string[]>();

		/// <summary>
		/// Column names this code knows how to parse. Header cells not in this list are loaded as
		/// "NODEFINE", and their cells are kept only to be written back on save.
		/// </summary>
		public List<string> keyList = new List<string>
		{
			"MatchType",
			"SystemId",
			"Sort",
			"Name",
			"Pic",
			"TitlePic",
			"ListPic",
			"Desc"
		};

		/// <summary>
		/// The target of SaveToFile. It is set only when the bytes come from LoadTableTxt, and
		/// LoadFromFile never resets it, so after a bundle preload it keeps whatever an earlier
		/// load set.
		/// </summary>
		private string filePath;

		/// <summary>
		/// Holds every line read in the last load, blank ones included; SaveToFile copies the first
		/// two back verbatim.
		/// </summary>
		private List<string> oVecLines;

		public StringBuilder sb;

		/// <summary>
		/// Holds bytes staged by PreLoadFileBundle for the next LoadFromFile.
		/// </summary>
		private byte[] textBytes;

		/// <summary>
		/// Stores the bundle bytes once the asynchronous load completes, and passes m_strFile to
		/// the callback, not the resolved filename. LoadFromFile only sees these bytes if it runs
		/// after the callback has fired; otherwise it reads the text table itself.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string filename = CTblFightType.m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(filename, delegate (byte[] bytes)
			{
				this.textBytes = bytes;
				if (callback != null)
				{
					callback(CTblFightType.m_strFile);
				}
			});
		}

		public bool LoadFromFile(string path = "", string area = "land")
		{
			// All state is cleared before parsing, so after a failed load the table holds only the
			// rows parsed before the failure.
			this.m_hTblFightType.Clear();
			anIndex.Clear();
			this.spaceList.Clear();
			this.cellList.Clear();
			this.oVecLines = new List<string>();
			string filename = CTblFightType.m_strFile.Replace("$area$", area);
			if (this.textBytes == null)
			{
				this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
				// Substring(9) drops the leading "gamedata/", so the save target becomes path +
				// "tbdata/table/fighttype.txt".
				this.filePath = path + filename.Substring(9) + ".txt";
			}
			if (this.textBytes == null)
			{
				return false;
			}
			Stream stream = new MemoryStream(this.textBytes);
			StreamReader streamReader = new StreamReader(stream);
			// The first line is stored but never parsed. The second line is the header, and data
			// starts at the third, so the code indexes oVecLines[1] and expects at least two
			// lines.
			string line = streamReader.ReadLine();
			this.oVecLines.Add(line);
			while (line != null)
			{
				line = streamReader.ReadLine();
				// A whitespace-only line is reported and kept, but skipped as a row. The reported
				// row number is 1-based.
				if (line != null && string.IsNullOrEmpty(line.Trim()))
				{
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", new object[]
					{
						CTblFightType.m_strFile,
						this.oVecLines.Count + 1
					});
				}
				if (line != null)
				{
					this.oVecLines.Add(line);
				}
			}
			streamReader.Close();
			string[] header = this.oVecLines[1].Split(new char[]
			{
				'\t'
			});
			// A column-count mismatch is only logged; the load continues and resolves columns by
			// name below.
			if (header.Length != this.keyList.Count)
			{
				LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", CTblFightType.m_strFile));
			}
			// Each header position is mapped by name, so columns may appear in any order. A name
			// missing from keyList becomes "NODEFINE".
			uint index = 0u;
			while (index < header.Length)
			{
				string key = header[index];
				if (!this.keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", CTblFightType.m_strFile, header[index]));
					key = "NODEFINE";
				}
				if (this.anIndex.ContainsKey((int)index))
				{
					this.anIndex[(int)index] = key;
				}
				else
				{
					this.anIndex.Add((int)index, key);
				}
				index += 1u;
			}
			index = 2u;
			while (index < this.oVecLines.Count)
			{
				if (string.IsNullOrEmpty(this.oVecLines[(int)index].Trim())) { index += 1u; continue; }
				string[] cells = this.oVecLines[(int)index].Split(new char[]
				{
					'\t'
				});
				StrucCTblFightType strucCTblFightType = new StrucCTblFightType();
				int i = 0;
				int cellCount = cells.Length;
				while (i < cellCount)
				{
					string cell = cells[i];
					// Cells past the last header column are dropped. A short row leaves its
					// remaining fields as the new object was initialised.
					if (i > this.anIndex.Count - 1)
					{
						break;
					}
					switch (this.anIndex[i])
					{
					case "MatchType":
						// If TryParse fails, the field is 0 and an error is logged. The reported
						// row is index + 1, so the first data row, at list index 2, is reported as
						// row 3. An empty cell also gives 0 but is recorded in spaceList instead.
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out strucCTblFightType.m_nMatchType) && !string.IsNullOrEmpty(cell))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
								{
									CTblFightType.m_strFile,
									index + 1u,
									"nMatchType"
								});
							}
						}
						else
						{
							strucCTblFightType.m_nMatchType = 0;
							List<int> value;
							if (this.spaceList.TryGetValue(strucCTblFightType, out value))
							{
								value.Add(i);
							}
							else
							{
								value = new List<int>();
								value.Add(i);
								this.spaceList.Add(strucCTblFightType, value);
							}
						}
						break;
					case "SystemId":
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out strucCTblFightType.m_nSystemId) && !string.IsNullOrEmpty(cell))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
								{
									CTblFightType.m_strFile,
									index + 1u,
									"nSystemId"
								});
							}
						}
						else
						{
							strucCTblFightType.m_nSystemId = 0;
							List<int> value2;
							if (this.spaceList.TryGetValue(strucCTblFightType, out value2))
							{
								value2.Add(i);
							}
							else
							{
								value2 = new List<int>();
								value2.Add(i);
								this.spaceList.Add(strucCTblFightType, value2);
							}
						}
						break;
					case "Sort":
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out strucCTblFightType.m_nSort) && !string.IsNullOrEmpty(cell))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
								{
									CTblFightType.m_strFile,
									index + 1u,
									"nSort"
								});
							}
						}
						else
						{
							strucCTblFightType.m_nSort = 0;
							List<int> value3;
							if (this.spaceList.TryGetValue(strucCTblFightType, out value3))
							{
								value3.Add(i);
							}
							else
							{
								value3 = new List<int>();
								value3.Add(i);
								this.spaceList.Add(strucCTblFightType, value3);
							}
						}
						break;
					case "Name":
						if (header.Length > i)
						{
							strucCTblFightType.m_strName = cell;
						}
						break;
					case "Pic":
						if (header.Length > i)
						{
							strucCTblFightType.m_strPic = cell;
						}
						break;
					case "TitlePic":
						if (header.Length > i)
						{
							strucCTblFightType.m_strTitlePic = cell;
						}
						break;
					case "ListPic":
						if (header.Length > i)
						{
							strucCTblFightType.m_strListPic = cell;
						}
						break;
					case "Desc":
						if (header.Length > i)
						{
							strucCTblFightType.m_strDesc = cell;
						}
						break;
					case "NODEFINE":
						// The whole cell array is stored, and SaveToFile picks each NODEFINE
						// position out of it by column index.
						this.cellList[strucCTblFightType] = cells;
						break;
					}
					i++;
				}
				// A repeated MatchType ends the load, with the rows parsed so far left in
				// m_hTblFightType.
				if (!this._AddItem(strucCTblFightType.m_nMatchType, strucCTblFightType))
				{
					textBytes = null;
					return false;
				}
				index += 1u;
			}
			LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", CTblFightType.m_strFile, this.oVecLines.Count, this.keyList.Count));
			// Cached bytes are released here and on a failed row above, so the next load reads
			// the file again.
			this.textBytes = null;
			return true;
		}

		/// <summary>
		/// Writes the two stored header lines, then one line per row in the dictionary's
		/// enumeration order. Each line has anIndex.Count cells joined by tabs and ends with
		/// "\r\n". Integers are written with ToString, so a cell that failed to parse is saved as
		/// "0".
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(this.filePath))
			{
				return;
			}
			this.sb = new StringBuilder();
			this.sb.Append(this.oVecLines[0]);
			this.sb.AppendLine();
			this.sb.Append(this.oVecLines[1]);
			this.sb.AppendLine();
			foreach (KeyValuePair<int, StrucCTblFightType> kvp in this.m_hTblFightType)
			{
				StrucCTblFightType value = kvp.Value;
				List<int> spaceColumns;
				bool hasSpace = this.spaceList.TryGetValue(value, out spaceColumns);
				int i = 0;
				int count = this.anIndex.Count;
				while (i < count)
				{
					if (hasSpace && spaceColumns.Contains(i))
					{
						this.sb.Append("");
					}
					else
					{
						switch (this.anIndex[i])
						{
						case "MatchType":
							this.sb.Append(value.m_nMatchType.ToString());
							break;
						case "SystemId":
							this.sb.Append(value.m_nSystemId.ToString());
							break;
						case "Sort":
							this.sb.Append(value.m_nSort.ToString());
							break;
						case "Name":
							this.sb.Append(value.m_strName.ToString());
							break;
						case "Pic":
							this.sb.Append(value.m_strPic.ToString());
							break;
						case "TitlePic":
							this.sb.Append(value.m_strTitlePic.ToString());
							break;
						case "ListPic":
							this.sb.Append(value.m_strListPic.ToString());
							break;
						case "Desc":
							this.sb.Append(value.m_strDesc.ToString());
							break;
						case "NODEFINE":
							string[] cells;
							if (this.cellList.TryGetValue(value, out cells) && i < cells.Length) this.sb.Append(cells[i]);
							break;
						}
					}
					if (i < this.anIndex.Count - 1)
					{
						this.sb.Append("\t");
					}
					else
					{
						this.sb.Append("\r\n");
					}
					i++;
				}
			}
			// Resets attributes such as read-only so the overwrite can open the file. The whole
			// file is then replaced and written as UTF-16 (Encoding.Unicode).
			if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
			StreamWriter streamWriter = new StreamWriter(this.filePath, false, Encoding.Unicode);
			streamWriter.Write(this.sb);
			streamWriter.Close();
			streamWriter.Dispose();
		}

		/// <summary>
		/// Returns the row for the given MatchType, or null when there is none.
		/// </summary>
		public StrucCTblFightType Get(int nMatchType)
		{
			if (this.m_hTblFightType.ContainsKey(nMatchType))
			{
				return this.m_hTblFightType[nMatchType];
			}
			return null;
		}

		/// <summary>
		/// Keeps the first row for a key. A later row with the same key is logged and rejected with
		/// false, and is not stored.
		/// </summary>
		public bool _AddItem(int nMatchType, StrucCTblFightType poItem)
		{
			if (this.Get(nMatchType) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nMatchType {1} repeat", CTblFightType.m_strFile, (uint)nMatchType), new object[0]);
				return false;
			}
			this.m_hTblFightType.Add(nMatchType, poItem);
			return true;
		}
	}
}
