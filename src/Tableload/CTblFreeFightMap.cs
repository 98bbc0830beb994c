/*
 * Loads the free fight map table into m_hTblFreeFightMap, keyed by MatchID, and can save it back
 * as tab-separated text. LoadFromFile tries the bundle copy synchronously and falls back to the
 * text table; only the fallback sets filePath, which SaveToFile needs. Header positions are
 * resolved into anIndex. spaceList and cellList record blank numeric cells and rows with unknown
 * columns, so the save writes them back as they were read. StrucCTblFreeFightMap also has a binary
 * form whose field order Serialize and Deserialize must share.
 */
using GameData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
namespace Tableload
{
	/// <summary>
	/// Holds one table row. The constructor defaults of 0 and "" are what a missing cell leaves
	/// behind.
	/// </summary>
	[Serializable]public class StrucCTblFreeFightMap
	{
		public int m_nMatchID;

		public int m_nOpen;

		public string m_strName;

		public string m_strShowDesc;

		public string m_strPic;

		public string m_strDesc;

		public StrucCTblFreeFightMap()
		{
			this.m_nMatchID = 0;
			this.m_nOpen = 0;
			this.m_strName = "";
			this.m_strShowDesc = "";
			this.m_strPic = "";
			this.m_strDesc = "";
		}

		/// <summary>
		/// Reads the fields in the exact order Serialize writes them: two 32-bit ints, then four
		/// strings through DataUtil. Changing one side without the other shifts every later field.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			this.m_nMatchID = br.ReadInt32();
			this.m_nOpen = br.ReadInt32();
			this.m_strName = DataUtil.ReadString(br);
			this.m_strShowDesc = DataUtil.ReadString(br);
			this.m_strPic = DataUtil.ReadString(br);
			this.m_strDesc = DataUtil.ReadString(br);
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(this.m_nMatchID);
			bw.Write(this.m_nOpen);
			DataUtil.Write(bw, this.m_strName);
			DataUtil.Write(bw, this.m_strShowDesc);
			DataUtil.Write(bw, this.m_strPic);
			DataUtil.Write(bw, this.m_strDesc);
		}
	}
	public class CTblFreeFightMap
	{
		public static string m_strFile = "gamedata/tbdata/table/freefightmap";

		/// <summary>
		/// Holds one row per MatchID; a repeated key fails the load.
		/// </summary>
		public Dictionary<int, StrucCTblFreeFightMap> m_hTblFreeFightMap = new Dictionary<int, StrucCTblFreeFightMap>();

		/// <summary>
		/// Maps each header position to its column name, with unknown names stored as "NODEFINE".
		/// It is cleared on each load.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();

		/// <summary>
		/// Records, per row object, the column positions whose numeric cell was blank. The load
		/// stores 0 there and the save writes the cell back empty.
		/// </summary>
		private Dictionary<StrucCTblFreeFightMap, List<int>> spaceList = new Dictionary<StrucCTblFreeFightMap, List<int>>();

		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblFreeFightMap, string[]> cellList = new Dictionary<StrucCTblFreeFightMap, string[]>();

		/// <summary>
		/// Lists the column names the loader parses. Any other header name becomes "NODEFINE".
		/// </summary>
		public List<string> keyList = new List<string>
		{
			"MatchID",
			"Open",
			"Name",
			"ShowDesc",
			"Pic",
			"Desc"
		};

		/// <summary>
		/// The save target. Only the text-table fallback sets it, and LoadFromFile never clears it.
		/// </summary>
		private string filePath;

		/// <summary>
		/// Holds the raw lines of the last load; the first two are reused as the saved header
		/// lines.
		/// </summary>
		private List<string> oVecLines;

		public StringBuilder sb;

		public bool LoadFromFile(string path = "", string area = "land")
		{
			this.m_hTblFreeFightMap.Clear();
			anIndex.Clear();
			this.spaceList.Clear();
			this.cellList.Clear();
			this.oVecLines = new List<string>();
			string filename = CTblFreeFightMap.m_strFile.Replace("$area$", area);
			// When the bundle copy loads, filePath is left unchanged, so SaveToFile either returns
			// early or writes to the path set by an earlier text load.
			byte[] bytes = tablemgr.Instance.tableHelper.LoadBundleFile(filename);
			if (bytes == null)
			{
				bytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
				// Substring(9) strips "gamedata/", giving path + "tbdata/table/freefightmap.txt".
				this.filePath = path + filename.Substring(9) + ".txt";
			}
			if (bytes == null)
			{
				return false;
			}
			Stream stream = new MemoryStream(bytes);
			StreamReader streamReader = new StreamReader(stream);
			// The first line is stored but never parsed. The second line is the header, which is
			// why oVecLines[1] is split next.
			string line = streamReader.ReadLine();
			this.oVecLines.Add(line);
			while (line != null)
			{
				line = streamReader.ReadLine();
				// A blank line is logged and still added, but skipped as a row.
				if (line != null && string.IsNullOrEmpty(line.Trim()))
				{
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", new object[]
					{
						CTblFreeFightMap.m_strFile,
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
			// A column-count mismatch is only logged; the columns are still matched by name.
			if (header.Length != this.keyList.Count)
			{
				LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", CTblFreeFightMap.m_strFile));
			}
			uint index = 0u;
			// Columns are mapped by name, so column order in the file can change freely. Unknown
			// names become "NODEFINE" and their cells are kept on load and written back on save.
			while (index < header.Length)
			{
				string key = header[index];
				if (!this.keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", CTblFreeFightMap.m_strFile, header[index]));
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
				StrucCTblFreeFightMap strucCTblFreeFightMap = new StrucCTblFreeFightMap();
				int i = 0;
				int cellCount = cells.Length;
				while (i < cellCount)
				{
					string cell = cells[i];
					// Extra cells beyond the header width are ignored, and missing trailing cells
					// keep the constructor defaults.
					if (i > this.anIndex.Count - 1)
					{
						break;
					}
					switch (this.anIndex[i])
					{
					case "MatchID":
						// An unparsable number leaves 0 and logs row index + 1, so list index 2 is
						// reported as row 3. An empty cell gives 0 and records its position in
						// spaceList.
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out strucCTblFreeFightMap.m_nMatchID) && !string.IsNullOrEmpty(cell))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
								{
									CTblFreeFightMap.m_strFile,
									index + 1u,
									"nMatchID"
								});
							}
						}
						else
						{
							strucCTblFreeFightMap.m_nMatchID = 0;
							List<int> value2;
							if (this.spaceList.TryGetValue(strucCTblFreeFightMap, out value2))
							{
								value2.Add(i);
							}
							else
							{
								value2 = new List<int>();
								value2.Add(i);
								this.spaceList.Add(strucCTblFreeFightMap, value2);
							}
						}
						break;
					case "Open":
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out strucCTblFreeFightMap.m_nOpen) && !string.IsNullOrEmpty(cell))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
								{
									CTblFreeFightMap.m_strFile,
									index + 1u,
									"nOpen"
								});
							}
						}
						else
						{
							strucCTblFreeFightMap.m_nOpen = 0;
							List<int> value;
							if (this.spaceList.TryGetValue(strucCTblFreeFightMap, out value))
							{
								value.Add(i);
							}
							else
							{
								value = new List<int>();
								value.Add(i);
								this.spaceList.Add(strucCTblFreeFightMap, value);
							}
						}
						break;
					case "Name":
						if (header.Length > i)
						{
							strucCTblFreeFightMap.m_strName = cell;
						}
						break;
					case "ShowDesc":
						if (header.Length > i)
						{
							strucCTblFreeFightMap.m_strShowDesc = cell;
						}
						break;
					case "Pic":
						if (header.Length > i)
						{
							strucCTblFreeFightMap.m_strPic = cell;
						}
						break;
					case "Desc":
						if (header.Length > i)
						{
							strucCTblFreeFightMap.m_strDesc = cell;
						}
						break;
					case "NODEFINE":
						// Stores the full cell array so the save can copy every NODEFINE position
						// back by index.
						this.cellList[strucCTblFreeFightMap] = cells;
						break;
					}
					i++;
				}
				// A repeated MatchID makes the load return false, with the earlier rows kept in
				// the table.
				if (!this._AddItem(strucCTblFreeFightMap.m_nMatchID, strucCTblFreeFightMap))
				{
					return false;
				}
				index += 1u;
			}
			LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", CTblFreeFightMap.m_strFile, this.oVecLines.Count, this.keyList.Count));
			return true;
		}

		/// <summary>
		/// Writes the two stored header lines, then each row as anIndex.Count tab-separated cells
		/// ending in "\r\n". Numbers are written with ToString, and positions in spaceList are
		/// written empty.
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
			foreach (KeyValuePair<int, StrucCTblFreeFightMap> kvp in this.m_hTblFreeFightMap)
			{
				StrucCTblFreeFightMap value = kvp.Value;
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
						case "MatchID":
							this.sb.Append(value.m_nMatchID.ToString());
							break;
						case "Open":
							this.sb.Append(value.m_nOpen.ToString());
							break;
						case "Name":
							this.sb.Append(value.m_strName.ToString());
							break;
						case "ShowDesc":
							this.sb.Append(value.m_strShowDesc.ToString());
							break;
						case "Pic":
							this.sb.Append(value.m_strPic.ToString());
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
			// Clears attributes such as read-only before the file is overwritten as UTF-16
			// (Encoding.Unicode).
			if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
			StreamWriter streamWriter = new StreamWriter(this.filePath, false, Encoding.Unicode);
			streamWriter.Write(this.sb);
			streamWriter.Close();
			streamWriter.Dispose();
		}

		/// <summary>
		/// Returns the row for the given MatchID, or null when it is absent.
		/// </summary>
		public StrucCTblFreeFightMap Get(int nMatchID)
		{
			if (this.m_hTblFreeFightMap.ContainsKey(nMatchID))
			{
				return this.m_hTblFreeFightMap[nMatchID];
			}
			return null;
		}

		/// <summary>
		/// Rejects a key that is already present, logging it and returning false; otherwise the row
		/// is added.
		/// </summary>
		public bool _AddItem(int nMatchID, StrucCTblFreeFightMap poItem)
		{
			if (this.Get(nMatchID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nMatchID {1} repeat", CTblFreeFightMap.m_strFile, (uint)nMatchID), new object[0]);
				return false;
			}
			this.m_hTblFreeFightMap.Add(nMatchID, poItem);
			return true;
		}
	}
}
