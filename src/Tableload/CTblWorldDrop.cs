/*
 * Loads a tab-separated drop table into groups of rows keyed by template ID, and can write those
 * groups back in the same layout. PreLoadFileBundle can fill textBytes ahead of time. Otherwise
 * LoadFromFile reads the file itself, keeps the raw lines, maps each header column to a known key,
 * parses each data row and hands it to _AddItem, which groups the rows. A row with a blank
 * template ID joins the group of the last explicit ID, which is tracked in the static m_nLastKey.
 * SaveToFile depends on the lines, column map, blank-cell records and unknown-cell records left by
 * the last LoadFromFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
	public class CTblWorldDrop
	{
		/// <summary>
		/// This only fills textBytes. The next LoadFromFile uses those bytes instead of reading the
		/// file, and in that case leaves filePath unchanged. The path argument is not used, and the
		/// callback receives the static m_strFile.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			// The default m_strFile holds no "$area$" token, so area changes the name only if
			// m_strFile is set to one that contains it.
			string file = CTblWorldDrop.m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, delegate(byte[] bytes)
			{
				this.textBytes = bytes;
				if (callback != null)
				{
					callback(CTblWorldDrop.m_strFile);
				}
			});
		}

		public bool LoadFromFile(string path = "", string area = "land")
		{
			this.m_hTblWorldDrop.Clear();
			anIndex.Clear();
			// Reset so that a blank template ID on the first data row fails, instead of joining a
			// group from an earlier load.
			m_nLastKey = 0;
			this.spaceList.Clear();
			this.cellList.Clear();
			this.oVecLines = new List<string>();
			string file = CTblWorldDrop.m_strFile.Replace("$area$", area);
			if (this.textBytes == null)
			{
				this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// With the default m_strFile, Substring(9) drops "gamedata/", so path "root/"
				// gives "root/tbdata/table/worlddrop.txt", which is where SaveToFile writes.
				this.filePath = path + file.Substring(9) + ".txt";
			}
			if (this.textBytes == null)
			{
				return false;
			}
			Stream stream = new MemoryStream(this.textBytes);
			StreamReader streamReader = new StreamReader(stream);
			string line = streamReader.ReadLine();
			this.oVecLines.Add(line);
			while (line != null)
			{
				line = streamReader.ReadLine();
				// Blank lines are logged and kept here, and skipped as rows below.
				if (line != null && string.IsNullOrEmpty(line.Trim()))
				{
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", new object[]
					{
						CTblWorldDrop.m_strFile,
						this.oVecLines.Count + 1
					});
				}
				if (line != null)
				{
					this.oVecLines.Add(line);
				}
			}
			streamReader.Close();
			string[] headers = this.oVecLines[1].Split(new char[]
			{
				'\t'
			});
			// A count mismatch is only logged; the columns are still matched by name below.
			if (headers.Length != this.keyList.Count)
			{
				LSLog.Log(LSLogTag.TableLoad, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", CTblWorldDrop.m_strFile), new object[0]);
			}
			// anIndex maps each column position to its key name, so rows are parsed by header name
			// rather than by a fixed column order.
			uint index = 0U;
			while (index < headers.Length)
			{
				string key = headers[(int)index];
				if (!this.keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", CTblWorldDrop.m_strFile, headers[(int)index]), new object[0]);
					// Unknown columns map to "NODEFINE", whose case keeps the row's cells for the
					// save.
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
				index += 1U;
			}
			index = 2U;
			while (index < this.oVecLines.Count)
			{
				if (string.IsNullOrEmpty(this.oVecLines[(int)index].Trim())) { index += 1U; continue; }
				string[] cells = this.oVecLines[(int)index].Split(new char[]
				{
					'\t'
				});
				StrucCTblWorldDrop item = new StrucCTblWorldDrop();
				int i = 0;
				int cellCount = cells.Length;
				while (i < cellCount)
				{
					string cell = cells[i];
					// Cells past the last header column are ignored. A row with fewer cells leaves
					// the remaining fields at their defaults.
					if (i <= this.anIndex.Count - 1)
					{
						switch (this.anIndex[i])
						{
						case "TemplateID":
							if (cell.Length > 0)
							{
								// A value that fails to parse is logged with its 1-based file row
								// and leaves 0, so _AddItem then treats the row as a continuation
								// of the previous template ID.
								if (!int.TryParse(cell, out item.m_nTemplateID) && !string.IsNullOrEmpty(cell))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										CTblWorldDrop.m_strFile,
										index + 1U,
										"nTemplateID"
									});
								}
							}
							else
							{
								// An empty cell is recorded in spaceList by column position, so
								// that SaveToFile writes it back empty instead of as 0.
								item.m_nTemplateID = 0;
								List<int> templateColumns;
								if (this.spaceList.TryGetValue(item, out templateColumns))
								{
									templateColumns.Add(i);
								}
								else
								{
									templateColumns = new List<int>();
									templateColumns.Add(i);
									this.spaceList.Add(item, templateColumns);
								}
							}
							break;
						case "Description":
							if (headers.Length > i)
							{
								item.m_strDescription = cell;
							}
							break;
						case "MINDiff":
							if (cell.Length > 0)
							{
								if (!int.TryParse(cell, out item.m_nMINDiff) && !string.IsNullOrEmpty(cell))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										CTblWorldDrop.m_strFile,
										index + 1U,
										"nMINDiff"
									});
								}
							}
							else
							{
								item.m_nMINDiff = 0;
								List<int> minColumns;
								if (this.spaceList.TryGetValue(item, out minColumns))
								{
									minColumns.Add(i);
								}
								else
								{
									minColumns = new List<int>();
									minColumns.Add(i);
									this.spaceList.Add(item, minColumns);
								}
							}
							break;
						case "MAXDiff":
							if (cell.Length > 0)
							{
								if (!int.TryParse(cell, out item.m_nMAXDiff) && !string.IsNullOrEmpty(cell))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										CTblWorldDrop.m_strFile,
										index + 1U,
										"nMAXDiff"
									});
								}
							}
							else
							{
								item.m_nMAXDiff = 0;
								List<int> maxColumns;
								if (this.spaceList.TryGetValue(item, out maxColumns))
								{
									maxColumns.Add(i);
								}
								else
								{
									maxColumns = new List<int>();
									maxColumns.Add(i);
									this.spaceList.Add(item, maxColumns);
								}
							}
							break;
						case "DropID":
							if (headers.Length > i)
							{
								item.m_strDropID = cell;
							}
							break;
						case "NODEFINE":
							this.cellList[item] = cells;
							break;
						}
					}
					i++;
				}
				// Example: template IDs 101, blank, blank, 102 give group 101 with three rows and
				// group 102 with one. A rejected row fails the load, and the rows added before it
				// stay in m_hTblWorldDrop.
				if (!this._AddItem(item.m_nTemplateID, item))
				{
					textBytes = null;
					return false;
				}
				index += 1U;
			}
			LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", CTblWorldDrop.m_strFile, this.oVecLines.Count, this.keyList.Count), new object[0]);
			// The bytes are released, as after a failed load, so the next load reads the file
			// again.
			this.textBytes = null;
			return true;
		}

		/// <summary>
		/// This writes nothing unless a load read the file from disk and set filePath. The two kept
		/// header lines go first, then each group's rows in dictionary order.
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
			foreach (KeyValuePair<int, List<StrucCTblWorldDrop>> entry in this.m_hTblWorldDrop)
			{
				for (int i = 0; i < entry.Value.Count; i++)
				{
					StrucCTblWorldDrop item = entry.Value[i];
					List<int> blankColumns;
					bool hasBlanks = this.spaceList.TryGetValue(item, out blankColumns);
					int j = 0;
					int count = this.anIndex.Count;
					while (j < count)
					{
						// A cell is written unless it was blank in the source row. Column 0 of a
						// group's first row is always written.
						if ((i == 0 && j == 0) || !hasBlanks || !blankColumns.Contains(j))
						{
							switch (this.anIndex[j])
							{
							case "TemplateID":
								// Only the first row of a group carries the template ID, so
								// continuation rows load back into the same group.
								if (i == 0)
								{
									this.sb.Append(item.m_nTemplateID.ToString());
								}
								break;
							case "Description":
								this.sb.Append(item.m_strDescription.ToString());
								break;
							case "MINDiff":
								this.sb.Append(item.m_nMINDiff.ToString());
								break;
							case "MAXDiff":
								this.sb.Append(item.m_nMAXDiff.ToString());
								break;
							case "DropID":
								this.sb.Append(item.m_strDropID.ToString());
								break;
							case "NODEFINE":
								string[] cells;
								if (this.cellList.TryGetValue(item, out cells) && j < cells.Length) this.sb.Append(cells[j]);
								break;
							}
						}
						// Tabs separate the columns and each row ends with CRLF, giving every row
						// as many cells as the header map has columns.
						if (j < this.anIndex.Count - 1)
						{
							this.sb.Append("\t");
						}
						else
						{
							this.sb.Append("\r\n");
						}
						j++;
					}
				}
			}
			// Clears flags such as read-only so the overwrite can succeed. This is skipped if the
			// file no longer exists.
			if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
			// The file is overwritten as UTF-16 text (Encoding.Unicode).
			StreamWriter streamWriter = new StreamWriter(this.filePath, false, Encoding.Unicode);
			streamWriter.Write(this.sb);
			streamWriter.Close();
			streamWriter.Dispose();
		}

		/// <summary>
		/// Returns null, not an empty list, for an unknown ID.
		/// </summary>
		public List<StrucCTblWorldDrop> Get(int nTemplateID)
		{
			if (this.m_hTblWorldDrop.ContainsKey(nTemplateID))
			{
				return this.m_hTblWorldDrop[nTemplateID];
			}
			return null;
		}

		/// <summary>
		/// A template ID of 0 means "continuation". m_nLastKey is static, so it is shared by all
		/// instances, and LoadFromFile resets it.
		/// </summary>
		public bool _AddItem(int nTemplateID, StrucCTblWorldDrop poItem)
		{
			if (nTemplateID == 0)
			{
				nTemplateID = CTblWorldDrop.m_nLastKey;
				if (nTemplateID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", CTblWorldDrop.m_strFile), new object[0]);
					return false;
				}
				poItem.m_nTemplateID = nTemplateID;
				// LoadFromFile resets m_nLastKey, so during a load Get finds the group here.
				this.Get(nTemplateID).Add(poItem);
			}
			else
			{
				// A second explicit row with an ID that is already present fails the whole load.
				if (this.Get(nTemplateID) != null)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID:{1} is repeated!", CTblWorldDrop.m_strFile, nTemplateID), new object[0]);
					return false;
				}
				List<StrucCTblWorldDrop> list = new List<StrucCTblWorldDrop>();
				list.Add(poItem);
				this.m_hTblWorldDrop.Add(nTemplateID, list);
				// Only explicit IDs update m_nLastKey, so every blank-ID row after this one joins
				// this group.
				CTblWorldDrop.m_nLastKey = nTemplateID;
			}
			return true;
		}

		public static string m_strFile = "gamedata/tbdata/table/worlddrop";

		public Dictionary<int, List<StrucCTblWorldDrop>> m_hTblWorldDrop = new Dictionary<int, List<StrucCTblWorldDrop>>();

		private string filePath;

		/// <summary>
		/// Maps column position to key name, taken from the last header line. Unknown names are
		/// stored as NODEFINE.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();

		/// <summary>
		/// The column names this class parses. Any other header name becomes NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>
		{
			"TemplateID",
			"Description",
			"MINDiff",
			"MAXDiff",
			"DropID"
		};

		/// <summary>
		/// For each parsed row, the column positions whose numeric cell was empty in the source.
		/// </summary>
		private Dictionary<StrucCTblWorldDrop, List<int>> spaceList = new Dictionary<StrucCTblWorldDrop, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblWorldDrop, string[]> cellList = new Dictionary<StrucCTblWorldDrop, string[]>();

		public static int m_nLastKey = 0;

		/// <summary>
		/// Every raw line of the last load, blank ones included. SaveToFile reuses only the first
		/// two.
		/// </summary>
		private List<string> oVecLines;

		public StringBuilder sb;

		private byte[] textBytes;
	}
}
