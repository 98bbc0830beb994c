/*
 * Loads a tab-separated guild mission table into a dictionary keyed by TaskID, and can write the
 * parsed rows back to the text file. Each row becomes a StrucCTblGuildMission, which also has a
 * fixed-order binary form through Serialize and Deserialize. The bytes come either from
 * PreLoadFileBundle's async bundle load, stored for the next LoadFromFile call, or from a text
 * read inside LoadFromFile. During parsing, anIndex, spaceList and cellList record column names,
 * blank numeric cells and unknown columns. SaveToFile replays these over the kept header lines, so
 * it only works after LoadFromFile has succeeded from the text path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using GameData;
using Tableload;


namespace Tableload
{
	[Serializable]
	public class StrucCTblGuildMission
	{
		/// <summary>
		/// Every field starts set, so strings are "" rather than null. This matters because
		/// SaveToFile calls ToString on string fields, and rows with missing cells keep these
		/// defaults.
		/// </summary>
		public StrucCTblGuildMission()
		{
			this.m_nTaskID = 0;
			this.m_strTaskName = "";
			this.m_strTaskDescription = "";
			this.m_nPreID = 0;
			this.m_nPostID = 0;
			this.m_nWaitPreFinish = 0;
			this.m_strFinishCondition = "";
			this.m_nRewardGuildCoin = 0;
			this.m_nRewardGuildExp = 0;
			this.m_nRewardGuildActivation = 0;
			this.m_strTaskDetail = "";
			this.m_strPlaceHolder = "";
			this.m_strTaskJump = "";
			this.m_strDesc = "";

		}
		/// <summary>
		/// Fields are read in a fixed order that must match Serialize exactly: ints as four-byte
		/// values through BinaryReader, strings through DataUtil. A new field has to go at the same
		/// position in both methods, or every later field reads shifted data.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			this.m_nTaskID = br.ReadInt32();
			this.m_strTaskName = DataUtil.ReadString(br);
			this.m_strTaskDescription = DataUtil.ReadString(br);
			this.m_nPreID = br.ReadInt32();
			this.m_nPostID = br.ReadInt32();
			this.m_nWaitPreFinish = br.ReadInt32();
			this.m_strFinishCondition = DataUtil.ReadString(br);
			this.m_nRewardGuildCoin = br.ReadInt32();
			this.m_nRewardGuildExp = br.ReadInt32();
			this.m_nRewardGuildActivation = br.ReadInt32();
			this.m_strTaskDetail = DataUtil.ReadString(br);
			this.m_strPlaceHolder = DataUtil.ReadString(br);
			this.m_strTaskJump = DataUtil.ReadString(br);
			this.m_strDesc = DataUtil.ReadString(br);
		}
		/// <summary>
		/// Writes fields in the same order Deserialize reads them.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(this.m_nTaskID);
			DataUtil.Write(bw, this.m_strTaskName);
			DataUtil.Write(bw, this.m_strTaskDescription);
			bw.Write(this.m_nPreID);
			bw.Write(this.m_nPostID);
			bw.Write(this.m_nWaitPreFinish);
			DataUtil.Write(bw, this.m_strFinishCondition);
			bw.Write(this.m_nRewardGuildCoin);
			bw.Write(this.m_nRewardGuildExp);
			bw.Write(this.m_nRewardGuildActivation);
			DataUtil.Write(bw, this.m_strTaskDetail);
			DataUtil.Write(bw, this.m_strPlaceHolder);
			DataUtil.Write(bw, this.m_strTaskJump);
			DataUtil.Write(bw, this.m_strDesc);
		}
		public int m_nTaskID;
		public string m_strTaskName;
		public string m_strTaskDescription;
		public int m_nPreID;
		public int m_nPostID;
		public int m_nWaitPreFinish;
		public string m_strFinishCondition;
		public int m_nRewardGuildCoin;
		public int m_nRewardGuildExp;
		public int m_nRewardGuildActivation;
		public string m_strTaskDetail;
		public string m_strPlaceHolder;
		public string m_strTaskJump;
		public string m_strDesc;

	}
	public class CTblGuildMission
	{
		/// <summary>
		/// The callback gets m_strFile, not the path with the area substituted.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string strFilePath = m_strFile.Replace("$area$", area);

			tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFilePath, (bytes) =>
			{
				// Stored bytes take priority in LoadFromFile, which sets them back to null after a load,
				// whether it succeeds or fails.
				this.textBytes = bytes;
				if (callback != null)
				{
					callback(m_strFile);
				}
			});
		}


		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblGuildMission.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			string strFilePath = m_strFile.Replace("$area$", area);

			if (textBytes == null)
			{
				this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFilePath);
				// Only this branch sets filePath, so a load from bundle bytes keeps the previous
				// value. Substring(9) removes "gamedata/": path "cfg/" yields
				// "cfg/tbdata/table/guildmission.txt".
				this.filePath = path + strFilePath.Substring(9) + ".txt";
			}

			if (textBytes == null)
			{
				return false;
			}

			Stream stream = new MemoryStream(textBytes);
			StreamReader reader = new StreamReader(stream);

			string strLine = reader.ReadLine();
			oVecLines.Add(strLine);

			while (strLine != null)
			{
				strLine = reader.ReadLine();
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", new object[]{m_strFile, 1 + oVecLines.Count});
				if(strLine != null)
					oVecLines.Add(strLine);
			}

			reader.Close();

			// The file must have at least two lines, since index 1 is read unconditionally.
			string[] aszOne = oVecLines[1].Split(new char[] { (char)9 });

			if (!(aszOne.Length == keyList.Count))
			{
				LSLog.Log(LSLogTag.Table, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
			}

			// Columns are mapped by header name, so their order in the file may differ from
			// keyList.
			for (uint j = 0; j < aszOne.Length; j++)
			{
				var key = aszOne[j];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Table, $"Load File{m_strFile} has changed, , {aszOne[j]} is New Add, Please Rebuild code!!(*Editor can skip*)");
					// A header name that keyList does not contain becomes "NODEFINE", and that
					// column's cells are kept and written back on save.
					key = "NODEFINE";
				}
				if (anIndex.ContainsKey((int)j))
				{
					anIndex[(int)j] = key;
				}
				else
				{
					anIndex.Add((int)j, key);
				}
			}




			for (uint i = 2; i < oVecLines.Count; i++)
			{
				// Blank rows are skipped but still counted, so i + 1 in error messages stays the
				// file's row number.
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] aszTwo = oVecLines[(int)i].Split(new char[] { (char)9 });

				StrucCTblGuildMission poItem = new StrucCTblGuildMission();

				for (int j = 0; j < aszTwo.Length; j++)
                {
					string value = aszTwo[j];

					// Extra cells beyond the header width are ignored.
					if (j > anIndex.Count - 1)
					{
						continue;
					}

					switch (anIndex[j])
					{
						case "TaskID":
							
							// A blank TaskID becomes 0 and its column is noted in spaceList, so
							// saving writes it back empty. A non-numeric TaskID is logged and
							// stored as 0, since int.TryParse gives 0 on failure. Either way it
							// competes for key 0 in _AddItem.
							if (value.Length > 0)
							{
								if (!int.TryParse(value, out poItem.m_nTaskID))
                                {
									if (!string.IsNullOrEmpty(value))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] {m_strFile, i + 1, "nTaskID"});
								}
							}
							else
							{
								poItem.m_nTaskID = 0;
								List<int> tblist;
								if (spaceList.TryGetValue(poItem,out tblist))
								{
									tblist.Add(j);
								}
								else
								{
									tblist = new List<int>();
									tblist.Add(j);
									spaceList.Add(poItem, tblist);
								}
							}
							
							break;
						case "TaskName":
							// String cells are taken verbatim, with no trimming; an empty cell
							// stays "".
							if (aszOne.Length > j)
							{
								poItem.m_strTaskName = value;
							}
							break;
						case "TaskDescription":
							if (aszOne.Length > j)
							{
								poItem.m_strTaskDescription = value;
							}
							break;
						// PreID, PostID, WaitPreFinish and the three reward columns follow the
						// same blank and bad-value handling as TaskID. spaceList is keyed by row
						// instance, since StrucCTblGuildMission does not override equality, so
						// several blank columns of one row share one list. For example, blank
						// PreID and PostID in standard column order give [3, 4].
						case "PreID":
							
							if (value.Length > 0)
							{
								if (!int.TryParse(value, out poItem.m_nPreID))
                                {
									if (!string.IsNullOrEmpty(value))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] {m_strFile, i + 1, "nPreID"});
								}
							}
							else
							{
								poItem.m_nPreID = 0;
								List<int> tblist;
								if (spaceList.TryGetValue(poItem,out tblist))
								{
									tblist.Add(j);
								}
								else
								{
									tblist = new List<int>();
									tblist.Add(j);
									spaceList.Add(poItem, tblist);
								}
							}
							
							break;
						case "PostID":
							
							if (value.Length > 0)
							{
								if (!int.TryParse(value, out poItem.m_nPostID))
                                {
									if (!string.IsNullOrEmpty(value))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] {m_strFile, i + 1, "nPostID"});
								}
							}
							else
							{
								poItem.m_nPostID = 0;
								List<int> tblist;
								if (spaceList.TryGetValue(poItem,out tblist))
								{
									tblist.Add(j);
								}
								else
								{
									tblist = new List<int>();
									tblist.Add(j);
									spaceList.Add(poItem, tblist);
								}
							}
							
							break;
						case "WaitPreFinish":
							
							if (value.Length > 0)
							{
								if (!int.TryParse(value, out poItem.m_nWaitPreFinish))
                                {
									if (!string.IsNullOrEmpty(value))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] {m_strFile, i + 1, "nWaitPreFinish"});
								}
							}
							else
							{
								poItem.m_nWaitPreFinish = 0;
								List<int> tblist;
								if (spaceList.TryGetValue(poItem,out tblist))
								{
									tblist.Add(j);
								}
								else
								{
									tblist = new List<int>();
									tblist.Add(j);
									spaceList.Add(poItem, tblist);
								}
							}
							
							break;
						case "FinishCondition":
							if (aszOne.Length > j)
							{
								poItem.m_strFinishCondition = value;
							}
							break;
						case "RewardGuildCoin":
							
							if (value.Length > 0)
							{
								if (!int.TryParse(value, out poItem.m_nRewardGuildCoin))
                                {
									if (!string.IsNullOrEmpty(value))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] {m_strFile, i + 1, "nRewardGuildCoin"});
								}
							}
							else
							{
								poItem.m_nRewardGuildCoin = 0;
								List<int> tblist;
								if (spaceList.TryGetValue(poItem,out tblist))
								{
									tblist.Add(j);
								}
								else
								{
									tblist = new List<int>();
									tblist.Add(j);
									spaceList.Add(poItem, tblist);
								}
							}
							
							break;
						case "RewardGuildExp":
							
							if (value.Length > 0)
							{
								if (!int.TryParse(value, out poItem.m_nRewardGuildExp))
                                {
									if (!string.IsNullOrEmpty(value))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] {m_strFile, i + 1, "nRewardGuildExp"});
								}
							}
							else
							{
								poItem.m_nRewardGuildExp = 0;
								List<int> tblist;
								if (spaceList.TryGetValue(poItem,out tblist))
								{
									tblist.Add(j);
								}
								else
								{
									tblist = new List<int>();
									tblist.Add(j);
									spaceList.Add(poItem, tblist);
								}
							}
							
							break;
						case "RewardGuildActivation":
							
							if (value.Length > 0)
							{
								if (!int.TryParse(value, out poItem.m_nRewardGuildActivation))
                                {
									if (!string.IsNullOrEmpty(value))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] {m_strFile, i + 1, "nRewardGuildActivation"});
								}
							}
							else
							{
								poItem.m_nRewardGuildActivation = 0;
								List<int> tblist;
								if (spaceList.TryGetValue(poItem,out tblist))
								{
									tblist.Add(j);
								}
								else
								{
									tblist = new List<int>();
									tblist.Add(j);
									spaceList.Add(poItem, tblist);
								}
							}
							
							break;
						case "TaskDetail":
							if (aszOne.Length > j)
							{
								poItem.m_strTaskDetail = value;
							}
							break;
						case "PlaceHolder":
							if (aszOne.Length > j)
							{
								poItem.m_strPlaceHolder = value;
							}
							break;
						case "TaskJump":
							if (aszOne.Length > j)
							{
								poItem.m_strTaskJump = value;
							}
							break;
						case "Desc":
							if (aszOne.Length > j)
							{
								poItem.m_strDesc = value;
							}
							break;
						case "NODEFINE":
							// The entire row array is stored once per row, and SaveToFile indexes
							// into it at each NODEFINE column.
							cellList[poItem] = aszTwo;
                            break;
						default:
							break;
					}	

				}

				// The first repeated TaskID aborts the load and discards the pending bytes.
				if (!this._AddItem(poItem.m_nTaskID, poItem))
				{
					textBytes = null;
					return false;
				}
			}

			LSLog.Log(LSLogTag.Table, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
			this.textBytes = null;
			return true;
		}


		/// <summary>
		/// Returns silently when no text-path load has set filePath. The two kept header lines are
		/// written first, then every row in the dictionary's enumeration order, with one cell per
		/// anIndex column.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new System.Text.StringBuilder();

			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			foreach (var kv in m_hTblGuildMission)
			{
				var tbl = kv.Value;

				List<int> tblist;
				bool ColSapce = spaceList.TryGetValue(tbl, out tblist);

				for (int j = 0, len = anIndex.Count; j < len; j++)
                {
					// Cells recorded as blank on load are written empty, keeping a blank cell
					// blank rather than turning it into "0".
					if (ColSapce && tblist.Contains(j))
                    {
						sb.Append("");
					
					}
					else
                    {
						// A header name not in this switch writes nothing for that cell.
						switch (anIndex[j])
						{
							case "TaskID":

								sb.Append(tbl.m_nTaskID.ToString());
								break;
							case "TaskName":
								
								sb.Append(tbl.m_strTaskName.ToString());
								break;
							case "TaskDescription":
								
								sb.Append(tbl.m_strTaskDescription.ToString());
								break;
							case "PreID":

								sb.Append(tbl.m_nPreID.ToString());
								break;
							case "PostID":

								sb.Append(tbl.m_nPostID.ToString());
								break;
							case "WaitPreFinish":

								sb.Append(tbl.m_nWaitPreFinish.ToString());
								break;
							case "FinishCondition":
								
								sb.Append(tbl.m_strFinishCondition.ToString());
								break;
							case "RewardGuildCoin":

								sb.Append(tbl.m_nRewardGuildCoin.ToString());
								break;
							case "RewardGuildExp":

								sb.Append(tbl.m_nRewardGuildExp.ToString());
								break;
							case "RewardGuildActivation":

								sb.Append(tbl.m_nRewardGuildActivation.ToString());
								break;
							case "TaskDetail":
								
								sb.Append(tbl.m_strTaskDetail.ToString());
								break;
							case "PlaceHolder":
								
								sb.Append(tbl.m_strPlaceHolder.ToString());
								break;
							case "TaskJump":
								
								sb.Append(tbl.m_strTaskJump.ToString());
								break;
							case "Desc":
								
								sb.Append(tbl.m_strDesc.ToString());
								break;
							case "NODEFINE":

								string[] cells;
								if (cellList.TryGetValue(tbl, out cells) && j < cells.Length) sb.Append(cells[j]);
								break;
							default:
								break;
						}

					}

                    // A tab separates cells, and CRLF ends each row after its last column.
                    if (j < anIndex.Count - 1)
						sb.Append("	");
					else
					{
						sb.Append("\r\n");
					}
				}
			}

			// Clears attributes such as read-only so the overwrite does not fail; this is skipped if
			// the file does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Encoding.Unicode writes UTF-16 with a byte order mark, replacing the whole file.
			StreamWriter writer = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			writer.Write(sb);
			writer.Close();
			writer.Dispose();
		}

		/// <summary>
		/// Returns null when the TaskID is absent.
		/// </summary>
		public StrucCTblGuildMission Get(int nTaskID)
		{
			StrucCTblGuildMission ret;

			if (m_hTblGuildMission.TryGetValue(nTaskID, out ret))
			{
				return ret;
			}
			return null;
		}

		/// <summary>
		/// A false result makes LoadFromFile stop and return false.
		/// </summary>
		public bool _AddItem(int nTaskID, StrucCTblGuildMission poItem)
		{
			if (this.Get(nTaskID) != null)
			{
				LSLog.LogErrorFormat(String.Format("Load File {0} failed, nTaskID {1} repeat", m_strFile, (uint)nTaskID), new object[0]);
				return false;
			}
			this.m_hTblGuildMission.Add(nTaskID, poItem);
			return true;
		}

		private string filePath;
		/// <summary>
		/// Holds every raw line of the last load, including the two header lines that SaveToFile
		/// copies back.
		/// </summary>
		private List<string> oVecLines;
		public StringBuilder sb;
		private byte[] textBytes;
		public Dictionary<int, StrucCTblGuildMission> m_hTblGuildMission = new Dictionary<int, StrucCTblGuildMission>();
		/// <summary>
		/// Maps a column position to its header name, or to "NODEFINE" for names keyList lacks.
		/// </summary>
		Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Holds, per row instance, the positions of numeric cells that were blank in the file.
		/// </summary>
		Dictionary<StrucCTblGuildMission, List<int>> spaceList = new Dictionary<StrucCTblGuildMission, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		Dictionary<StrucCTblGuildMission, string[]> cellList = new Dictionary<StrucCTblGuildMission, string[]>();


		/// <summary>
		/// Lists the header names parsed into fields; if the file's column count differs, this is
		/// only logged.
		/// </summary>
		public List<string> keyList = new List<string> { "TaskID", "TaskName", "TaskDescription", "PreID", "PostID", "WaitPreFinish", "FinishCondition", "RewardGuildCoin", "RewardGuildExp", "RewardGuildActivation", "TaskDetail", "PlaceHolder", "TaskJump", "Desc", };

		/// <summary>
		/// The "$area$" replacement leaves this value unchanged, since it contains no such token.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/guildmission";
	}
}
