/*
 * Loads a tab-separated text table in which one ID can own several consecutive rows, storing each
 * ID's rows as a list, and writes it back in the same layout. A row whose ID is empty, 0 or not an
 * integer joins the group of the last ID added, which _AddItem tracks in the static m_nLastKey.
 * LoadFromFile maps header names to positions, parses rows into StrucCTblCommonSkillVoice objects
 * and records blank numeric cells and rows with unknown columns. SaveToFile uses those records and
 * writes the ID only on the first row of each group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameData;

namespace Tableload
{
	[Serializable]
	public class StrucCTblCommonSkillVoice
	{
		public StrucCTblCommonSkillVoice()
		{
			m_nID = 0;
			m_strDesc = "";
			m_nSoundId = 0;
			m_strAudio = "";
		}

		/// <summary>
		/// Field order must match Serialize: int, string, int, string.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nID = br.ReadInt32();
			m_strDesc = DataUtil.ReadString(br);
			m_nSoundId = br.ReadInt32();
			m_strAudio = DataUtil.ReadString(br);
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nID);
			DataUtil.Write(bw, m_strDesc);
			bw.Write(m_nSoundId);
			DataUtil.Write(bw, m_strAudio);
		}
		public int m_nID;
		public string m_strDesc;
		public int m_nSoundId;
		public string m_strAudio;
	}

	public class CTblCommonSkillVoice
	{
		/// <summary>
		/// Key is the group's ID; each list holds its rows in file order, the first being the row
		/// that carried the ID.
		/// </summary>
		public Dictionary<int, List<StrucCTblCommonSkillVoice>> m_hTblCommonSkillVoice = new Dictionary<int,List< StrucCTblCommonSkillVoice>>();
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Column positions of empty numeric cells per row object; for a continuation row the empty
		/// ID column is recorded here too.
		/// </summary>
		private Dictionary<StrucCTblCommonSkillVoice, List<int>> spaceList = new Dictionary<StrucCTblCommonSkillVoice, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblCommonSkillVoice, string[]> cellList = new Dictionary<StrucCTblCommonSkillVoice, string[]>();

		public static string m_strFile = "gamedata/tbdata/table/commonskillvoice";
		/// <summary>
		/// Static, so it is shared by all instances and is reset by LoadFromFile; a table whose
		/// first row has no ID fails to load.
		/// </summary>
		public static int m_nLastKey = 0;

		/// <summary>
		/// Desc and Audio are copied as text; ID and SoundId are parsed as integers.
		/// </summary>
		public List<string> keyList = new List<string>(){"ID", "Desc", "SoundId", "Audio"};

		private string filePath;

		private List<string> oVecLines;

		public System.Text.StringBuilder sb;

		#region [Config] tableSameFileRunBundleMode
		private byte[] textBytes;

		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string bundlePath = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(bundlePath, (bytes) =>
			{
				textBytes = bytes;
				if (callback != null)
				{
					callback(m_strFile);
				}
			});
		}
		#endregion

		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblCommonSkillVoice.Clear();
			anIndex.Clear();
			// Reset before parsing so the first data row cannot join a group from a previous load.
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();

			oVecLines = new List<string>();
			string strBundle = m_strFile.Replace("$area$", area);

			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strBundle);
				// The first nine characters ("gamedata/") are dropped, e.g.
				// "tbdata/table/commonskillvoice.txt" when path is empty.
				filePath = path + strBundle.Substring(9) + ".txt";
			}
			if (textBytes == null)
			{
				return false;
			}

			Stream fs = new MemoryStream(textBytes);

			StreamReader sr = new StreamReader(fs);

			string sLine = sr.ReadLine();
			oVecLines.Add(sLine);
			while (sLine != null)
			{
				sLine = sr.ReadLine();
				if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (sLine != null)
					oVecLines.Add(sLine);
			}
			sr.Close();

			string[] keyArrStr = oVecLines[1].Split('\t');
			if (keyArrStr.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint i = 0; i < keyArrStr.Length; i++)
			{
				string strkey = keyArrStr[i];
				if (!keyList.Contains(strkey))
				{
					LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keyArrStr[i]));
					strkey = "NODEFINE";
				}

				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = strkey;
				}
				else
				{
					anIndex.Add((int)i, strkey);
				}
			}

			for (uint line = 2; line < oVecLines.Count; line++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)line].Trim()))
				    continue;
				string[] arsStr = oVecLines[(int)line].Split('\t');
				StrucCTblCommonSkillVoice item = new StrucCTblCommonSkillVoice();

				int col = 0;
				int classLen = arsStr.Length;
				while (col < classLen)
				{
					string colStr = arsStr[col];

					if (col > anIndex.Count - 1)
					{
						col++;
						continue;
					}

					switch (anIndex[col])
					{
						case "ID":
							if (colStr.Length > 0)
							{
								// An ID that is not an integer is parsed as 0 with an error log,
								// and the row then joins the previous group just like a blank ID.
								if (!Int32.TryParse(colStr, out item.m_nID))
								{
									if (!String.IsNullOrEmpty(colStr))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line + 1, "nID");
								}
							}
							else
							{
								// A blank ID is recorded in spaceList so the save writes the
								// continuation row with an empty ID cell.
								item.m_nID = 0;
								List<int> spaceIndex = null;
								if (spaceList.TryGetValue(item, out spaceIndex))
								{
									spaceIndex.Add(col);
								}
								else
								{
									spaceIndex = new List<int>();
									spaceIndex.Add(col);
									spaceList.Add(item, spaceIndex);
								}
							}

							break;
						case "Desc":
							if (keyArrStr.Length > col)
							{
								// Text cells are taken as is, empty ones included, so they need no
								// blank tracking.
								item.m_strDesc = colStr;
							}
							break;
						case "SoundId":
							if (colStr.Length > 0)
							{
								if (!Int32.TryParse(colStr, out item.m_nSoundId))
								{
									if (!String.IsNullOrEmpty(colStr))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line + 1, "nSoundId");
								}
							}
							else
							{
								item.m_nSoundId = 0;
								List<int> spaceIndex = null;
								if (spaceList.TryGetValue(item, out spaceIndex))
								{
									spaceIndex.Add(col);
								}
								else
								{
									spaceIndex = new List<int>();
									spaceIndex.Add(col);
									spaceList.Add(item, spaceIndex);
								}
							}

							break;
						case "Audio":
							if (keyArrStr.Length > col)
							{
								item.m_strAudio = colStr;
							}
							break;
						case "NODEFINE":
							// Stores the whole row so each NODEFINE cell can be written back by
							// its column position.
							cellList[item] = arsStr;
							break;
						default:
							break;
					}
					col++;

				}
				// _AddItem may change item.m_nID to the group key; a failure aborts the load and
				// keeps the rows added so far.
				if (!_AddItem(item.m_nID, item))
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			#region [Config] tableSameFileRunBundleMode
			textBytes = null;
			#endregion
			return true;
		}

		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
				return;

			sb = new System.Text.StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			foreach (var pair in m_hTblCommonSkillVoice)
			{
				for(int i = 0; i < pair.Value.Count; i++)
				{					
					StrucCTblCommonSkillVoice item = pair.Value[i];

					List<int> spaceIndex = null;
					bool aIsSpace = spaceList.TryGetValue(item, out spaceIndex);
					for (int col = 0, len = anIndex.Count; col < len; col++)
					{
						// Blank cells are written empty, except column 0 of a group's first row,
						// which always goes through the switch.
						if ((i != 0 || col != 0) && (aIsSpace && spaceIndex.Contains(col)))
						{
							sb.Append("");
						}
						else
						{
							switch (anIndex[col])
							{
								case "ID":
									// Only the group's first row writes the ID; later rows get an
									// empty ID cell, so reloading regroups them. E.g. a row with
									// ID 7 followed by a row with a blank ID loads as key 7 with
									// two items and saves back in the same form.
									if (i == 0)
									{
										sb.Append(item.m_nID.ToString());
										break;
									}
									sb.Append("");
									break;
								case "Desc":
									sb.Append(item.m_strDesc.ToString());
									break;
								case "SoundId":
									sb.Append(item.m_nSoundId.ToString());
									break;
								case "Audio":
									sb.Append(item.m_strAudio.ToString());
									break;
								case "NODEFINE":
									string[] cells;
									if (cellList.TryGetValue(item, out cells) && col < cells.Length) sb.Append(cells[col]);
									break;
								default:
									break;
							}
						}
						if (col < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
				}				
			}
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter fs = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			fs.Write(sb);
			fs.Close();
			fs.Dispose();
		}
		/// <summary>
		/// Returns the row list for the ID, or null when the ID is unknown.
		/// </summary>
		public List<StrucCTblCommonSkillVoice> Get(int nID)
		{
			if (m_hTblCommonSkillVoice.ContainsKey(nID))
				return m_hTblCommonSkillVoice[nID];
			else
				return null;
		}
		/// <summary>
		/// A nonzero ID starts a new group and becomes m_nLastKey, failing if that ID already
		/// exists. A zero ID stamps the row with m_nLastKey and appends it to that group. Example:
		/// IDs 3, 0, 0, 4 give key 3 with three rows and key 4 with one; IDs 3, 0, 4, 3 fail at the
		/// second 3.
		/// </summary>
		public bool _AddItem(int nID, StrucCTblCommonSkillVoice poItem)
		{
			if (nID == 0)
			{
				nID = m_nLastKey;
				if (nID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				poItem.m_nID = nID;
				Get(nID).Add(poItem);
				return true;
			}
			else if (Get(nID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!", m_strFile, nID));
				return false;
			}
			List<StrucCTblCommonSkillVoice> aPoItem = new List<StrucCTblCommonSkillVoice>();
			aPoItem.Add(poItem);
			m_hTblCommonSkillVoice.Add(nID, aPoItem);
			m_nLastKey = nID;
			return true;
		}
	}	// class CTblCommonSkillVoice
}	// namespace
