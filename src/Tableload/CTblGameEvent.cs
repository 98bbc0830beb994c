/*
 * Loads the game event table and groups its rows by StageID into lists in m_hTblGameEvent; it can
 * also write the groups back as tab-separated text. A row whose StageID is empty or 0 continues
 * the group of the last keyed row, tracked in m_nLastKey. A keyed row starts a new group, and a
 * StageID that is already present fails the load. As in the other tables, anIndex maps header
 * positions to names, spaceList and cellList remember blank numeric cells and unknown columns, and
 * PreLoadFileBundle can stage bytes in textBytes before LoadFromFile runs. SaveToFile writes the
 * StageID only on the first row of each group, so a reload rebuilds the same groups.
 */
using GameData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
namespace Tableload
{
	/// <summary>
	/// Holds one event row. For a continuation row, _AddItem overwrites m_nStageID with its group's
	/// key.
	/// </summary>
	[Serializable]public class StrucCTblGameEvent
	{
		public int m_nStageID;

		public int m_nEventID;

		public int m_nEventType;

		public string m_strEventParam;

		public string m_strEventAction;

		public int m_nLimitTime;

		public StrucCTblGameEvent()
		{
			this.m_nStageID = 0;
			this.m_nEventID = 0;
			this.m_nEventType = 0;
			this.m_strEventParam = "";
			this.m_strEventAction = "";
			this.m_nLimitTime = 0;
		}

		/// <summary>
		/// Must read fields in the order Serialize writes them: three 32-bit ints, two strings
		/// through DataUtil, then one int.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			this.m_nStageID = br.ReadInt32();
			this.m_nEventID = br.ReadInt32();
			this.m_nEventType = br.ReadInt32();
			this.m_strEventParam = DataUtil.ReadString(br);
			this.m_strEventAction = DataUtil.ReadString(br);
			this.m_nLimitTime = br.ReadInt32();
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(this.m_nStageID);
			bw.Write(this.m_nEventID);
			bw.Write(this.m_nEventType);
			DataUtil.Write(bw, this.m_strEventParam);
			DataUtil.Write(bw, this.m_strEventAction);
			bw.Write(this.m_nLimitTime);
		}
	}
	public class CTblGameEvent
	{
		public static string m_strFile = "gamedata/tbdata/table/gameevent";

		/// <summary>
		/// Maps each StageID to its rows in file order. The first entry is the row that carried the
		/// key.
		/// </summary>
		public Dictionary<int, List<StrucCTblGameEvent>> m_hTblGameEvent = new Dictionary<int, List<StrucCTblGameEvent>>();

		private Dictionary<int, string> anIndex = new Dictionary<int, string>();

		/// <summary>
		/// Records, per row object, the numeric columns that were blank. This includes the empty
		/// StageID of continuation rows.
		/// </summary>
		private Dictionary<StrucCTblGameEvent, List<int>> spaceList = new Dictionary<StrucCTblGameEvent, List<int>>();

		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblGameEvent, string[]> cellList = new Dictionary<StrucCTblGameEvent, string[]>();

		public List<string> keyList = new List<string>
		{
			"StageID",
			"EventID",
			"EventType",
			"EventParam",
			"EventAction",
			"LimitTime"
		};

		/// <summary>
		/// The last StageID seen, used to place continuation rows. It is static, so it is shared by
		/// all instances and carries over between loads. A keyless row is accepted only when that
		/// id is already in the current table, so a file whose first row is blank is rejected.
		/// </summary>
		public static int m_nLastKey = 0;

		/// <summary>
		/// The save target. It is set only when the bytes come from LoadTableTxt and is never
		/// cleared by LoadFromFile.
		/// </summary>
		private string filePath;

		private List<string> oVecLines;

		public StringBuilder sb;

		private byte[] textBytes;

		/// <summary>
		/// Stages the bundle bytes in textBytes when the asynchronous load completes; the callback
		/// receives m_strFile. LoadFromFile falls back to the text table if it runs before the
		/// callback has fired.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string filename = CTblGameEvent.m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(filename, delegate (byte[] bytes)
			{
				this.textBytes = bytes;
				if (callback != null)
				{
					callback(CTblGameEvent.m_strFile);
				}
			});
		}

		public bool LoadFromFile(string path = "", string area = "land")
		{
			this.m_hTblGameEvent.Clear();
			anIndex.Clear();
			this.spaceList.Clear();
			this.cellList.Clear();
			this.oVecLines = new List<string>();
			string filename = CTblGameEvent.m_strFile.Replace("$area$", area);
			if (this.textBytes == null)
			{
				this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
				// Substring(9) drops "gamedata/", giving path + "tbdata/table/gameevent.txt".
				this.filePath = path + filename.Substring(9) + ".txt";
			}
			if (this.textBytes == null)
			{
				return false;
			}
			Stream stream = new MemoryStream(this.textBytes);
			StreamReader streamReader = new StreamReader(stream);
			// The first line is kept for the save but never parsed. The header is line two, and
			// data starts at list index 2.
			string line = streamReader.ReadLine();
			this.oVecLines.Add(line);
			while (line != null)
			{
				line = streamReader.ReadLine();
				// A blank line is logged and kept, but skipped as a row.
				if (line != null && string.IsNullOrEmpty(line.Trim()))
				{
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", new object[]
					{
						CTblGameEvent.m_strFile,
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
			// A column-count mismatch is only logged; columns are still resolved by name.
			if (header.Length != this.keyList.Count)
			{
				LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", CTblGameEvent.m_strFile));
			}
			uint index = 0u;
			while (index < header.Length)
			{
				string key = header[index];
				if (!this.keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", CTblGameEvent.m_strFile, header[index]));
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
				StrucCTblGameEvent strucCTblGameEvent = new StrucCTblGameEvent();
				int i = 0;
				int cellCount = cells.Length;
				while (i < cellCount)
				{
					string cell = cells[i];
					// Cells beyond the header width are ignored, and missing cells keep the
					// constructor defaults.
					if (i > this.anIndex.Count - 1)
					{
						break;
					}
					switch (this.anIndex[i])
					{
					case "StageID":
						// An empty StageID becomes 0 and is recorded in spaceList, and _AddItem
						// then treats the row as a continuation. An unparsable cell also leaves 0
						// and logs row index + 1.
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out strucCTblGameEvent.m_nStageID) && !string.IsNullOrEmpty(cell))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
								{
									CTblGameEvent.m_strFile,
									index + 1u,
									"nStageID"
								});
							}
						}
						else
						{
							strucCTblGameEvent.m_nStageID = 0;
							List<int> value4;
							if (this.spaceList.TryGetValue(strucCTblGameEvent, out value4))
							{
								value4.Add(i);
							}
							else
							{
								value4 = new List<int>();
								value4.Add(i);
								this.spaceList.Add(strucCTblGameEvent, value4);
							}
						}
						break;
					case "EventID":
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out strucCTblGameEvent.m_nEventID) && !string.IsNullOrEmpty(cell))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
								{
									CTblGameEvent.m_strFile,
									index + 1u,
									"nEventID"
								});
							}
						}
						else
						{
							strucCTblGameEvent.m_nEventID = 0;
							List<int> value3;
							if (this.spaceList.TryGetValue(strucCTblGameEvent, out value3))
							{
								value3.Add(i);
							}
							else
							{
								value3 = new List<int>();
								value3.Add(i);
								this.spaceList.Add(strucCTblGameEvent, value3);
							}
						}
						break;
					case "EventType":
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out strucCTblGameEvent.m_nEventType) && !string.IsNullOrEmpty(cell))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
								{
									CTblGameEvent.m_strFile,
									index + 1u,
									"nEventType"
								});
							}
						}
						else
						{
							strucCTblGameEvent.m_nEventType = 0;
							List<int> value2;
							if (this.spaceList.TryGetValue(strucCTblGameEvent, out value2))
							{
								value2.Add(i);
							}
							else
							{
								value2 = new List<int>();
								value2.Add(i);
								this.spaceList.Add(strucCTblGameEvent, value2);
							}
						}
						break;
					case "EventParam":
						if (header.Length > i)
						{
							strucCTblGameEvent.m_strEventParam = cell;
						}
						break;
					case "EventAction":
						if (header.Length > i)
						{
							strucCTblGameEvent.m_strEventAction = cell;
						}
						break;
					case "LimitTime":
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out strucCTblGameEvent.m_nLimitTime) && !string.IsNullOrEmpty(cell))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
								{
									CTblGameEvent.m_strFile,
									index + 1u,
									"nLimitTime"
								});
							}
						}
						else
						{
							strucCTblGameEvent.m_nLimitTime = 0;
							List<int> value;
							if (this.spaceList.TryGetValue(strucCTblGameEvent, out value))
							{
								value.Add(i);
							}
							else
							{
								value = new List<int>();
								value.Add(i);
								this.spaceList.Add(strucCTblGameEvent, value);
							}
						}
						break;
					case "NODEFINE":
						// Stores the whole cell array so SaveToFile can copy each NODEFINE
						// position back by index.
						this.cellList[strucCTblGameEvent] = cells;
						break;
					}
					i++;
				}
				// The load fails on a repeated StageID, or on a keyless row with no current group
				// to join. The rows parsed before it stay in the table.
				if (!this._AddItem(strucCTblGameEvent.m_nStageID, strucCTblGameEvent))
				{
					textBytes = null;
					return false;
				}
				index += 1u;
			}
			LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", CTblGameEvent.m_strFile, this.oVecLines.Count, this.keyList.Count));
			// Cached bytes are cleared here and on a failed row above.
			this.textBytes = null;
			return true;
		}

		/// <summary>
		/// Writes the two stored header lines, then every group in dictionary enumeration order
		/// with its rows in list order. Each row has anIndex.Count tab-separated cells and ends
		/// with "\r\n".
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
			foreach (KeyValuePair<int, List<StrucCTblGameEvent>> kvp in this.m_hTblGameEvent)
			{
				for (int i = 0; i < kvp.Value.Count; i++)
				{
					StrucCTblGameEvent strucCTblGameEvent = kvp.Value[i];
					List<int> spaceColumns;
					bool hasSpace = this.spaceList.TryGetValue(strucCTblGameEvent, out spaceColumns);
					int j = 0;
					int count = this.anIndex.Count;
					while (j < count)
					{
						// For any row other than a group's first, a position recorded in spaceList
						// is written empty. The first row of a group skips this check at column 0.
						if ((i != 0 || j != 0) && hasSpace && spaceColumns.Contains(j))
						{
							this.sb.Append("");
						}
						else
						{
							switch (this.anIndex[j])
							{
							case "StageID":
								// Only a group's first row carries the StageID, and the rows after
								// it get an empty cell so a reload attaches them to the same
								// group. Rows keyed 5, blank, 7 load as group 5 with two rows and
								// group 7 with one, and save back as "5", "", "7".
								if (i == 0)
								{
									this.sb.Append(strucCTblGameEvent.m_nStageID.ToString());
								}
								else
								{
									this.sb.Append("");
								}
								break;
							case "EventID":
								this.sb.Append(strucCTblGameEvent.m_nEventID.ToString());
								break;
							case "EventType":
								this.sb.Append(strucCTblGameEvent.m_nEventType.ToString());
								break;
							case "EventParam":
								this.sb.Append(strucCTblGameEvent.m_strEventParam.ToString());
								break;
							case "EventAction":
								this.sb.Append(strucCTblGameEvent.m_strEventAction.ToString());
								break;
							case "LimitTime":
								this.sb.Append(strucCTblGameEvent.m_nLimitTime.ToString());
								break;
							case "NODEFINE":
								string[] cells;
								if (this.cellList.TryGetValue(strucCTblGameEvent, out cells) && j < cells.Length) this.sb.Append(cells[j]);
								break;
							}
						}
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
			if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
			StreamWriter streamWriter = new StreamWriter(this.filePath, false, Encoding.Unicode);
			streamWriter.Write(this.sb);
			streamWriter.Close();
			streamWriter.Dispose();
		}

		/// <summary>
		/// Returns the stored list itself, so adding to it changes the table; returns null for an
		/// unknown StageID.
		/// </summary>
		public List<StrucCTblGameEvent> Get(int nStageID)
		{
			if (this.m_hTblGameEvent.ContainsKey(nStageID))
			{
				return this.m_hTblGameEvent[nStageID];
			}
			return null;
		}

		public bool _AddItem(int nStageID, StrucCTblGameEvent poItem)
		{
			if (nStageID == 0)
			{
				// A keyless row joins the group of m_nLastKey, and that group must already exist
				// in this instance's dictionary. Otherwise the load fails with the "first row"
				// message.
				nStageID = CTblGameEvent.m_nLastKey;
				if (nStageID == 0 || this.Get(nStageID) == null)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", CTblGameEvent.m_strFile), new object[0]);
					return false;
				}
				poItem.m_nStageID = nStageID;
				this.Get(nStageID).Add(poItem);
			}
			else
			{
				// A StageID may start only one group, so all rows of a stage must be contiguous,
				// with blank keys after the first.
				if (this.Get(nStageID) != null)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, nStageID:{1} is repeated!", CTblGameEvent.m_strFile, nStageID), new object[0]);
					return false;
				}
				List<StrucCTblGameEvent> list = new List<StrucCTblGameEvent>();
				list.Add(poItem);
				this.m_hTblGameEvent.Add(nStageID, list);
				// Remembered so that the following keyless rows join this group.
				CTblGameEvent.m_nLastKey = nStageID;
			}
			return true;
		}
	}
}
