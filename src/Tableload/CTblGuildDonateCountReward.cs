/*
 * Loads a tab-separated table of donation-count rewards into a dictionary keyed by the Count
 * column, and can write it back out as text. The bytes come either from an async bundle load that
 * PreLoadFileBundle stores for the next LoadFromFile, or from a synchronous text read inside
 * LoadFromFile. While loading, it records three things: each column's header name in anIndex,
 * blank numeric cells in spaceList, and rows with unrecognised columns in cellList. SaveToFile
 * uses these, with the two header lines kept in oVecLines, to rebuild the file, so it needs a
 * successful text load first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using Tableload;


namespace Tableload
{
	public class CTblGuildDonateCountReward
	{
		/// <summary>
		/// The callback receives m_strFile itself, not the area-resolved path.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string strFilePath = m_strFile.Replace("$area$", area);

			tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFilePath, (bytes) =>
			{
				// The bytes are stored but not parsed here; LoadFromFile uses them if they are
				// present, then clears them whether loading succeeds or fails.
				this.textBytes = bytes;
				if (callback != null)
				{
					callback(m_strFile);
				}
			});
		}


		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblGuildDonateCountReward.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			string strFilePath = m_strFile.Replace("$area$", area);

			if (textBytes == null)
			{
				this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFilePath);
				// filePath is set only on this branch, so a load from preloaded bundle bytes
				// leaves it as it was. Substring(9) drops "gamedata/", so path "cfg/" gives
				// "cfg/tbdata/table/guilddonatecountreward.txt".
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

			// At least two lines are needed here, since index 1 is the column-name row.
			string[] aszOne = oVecLines[1].Split(new char[] { (char)9 });

			if (!(aszOne.Length == keyList.Count))
			{
				LSLog.Log(LSLogTag.Table, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
			}

			// Columns are matched by header name rather than position, so they can be reordered in
			// the file.
			for (uint j = 0; j < aszOne.Length; j++)
			{
				var key = aszOne[j];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Table, $"Load File{m_strFile} has changed, , {aszOne[j]} is New Add, Please Rebuild code!!(*Editor can skip*)");
					// Unknown columns are mapped to "NODEFINE" so loading can go on; their cells
					// are kept when read and written back on save.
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
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] aszTwo = oVecLines[(int)i].Split(new char[] { (char)9 });

				StrucCTblGuildDonateCountReward poItem = new StrucCTblGuildDonateCountReward();

				for (int j = 0; j < aszTwo.Length; j++)
                {
					string value = aszTwo[j];

					// Cells past the last header column are dropped.
					if (j > anIndex.Count - 1)
					{
						continue;
					}

					switch (anIndex[j])
					{
						case "Count":
							
							// An empty cell becomes 0, and its column position is recorded in
							// spaceList so SaveToFile writes it back empty rather than as "0". A
							// non-numeric value is logged and kept as 0, because int.TryParse
							// yields 0 on failure.
							if (value.Length > 0)
							{
								if (!int.TryParse(value, out poItem.m_nCount))
                                {
									if (!string.IsNullOrEmpty(value))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] {m_strFile, i + 1, "nCount"});
								}
							}
							else
							{
								poItem.m_nCount = 0;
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
						case "Reward":
							if (aszOne.Length > j)
							{
								poItem.m_strReward = value;
							}
							break;
						case "NODEFINE":
							// The whole row's cells are stored, and SaveToFile takes the one at
							// each NODEFINE position.
							cellList[poItem] = aszTwo;
                            break;
						default:
							break;
					}	

				}

				// A repeated Count stops the load. This includes two rows whose Count is blank and
				// therefore 0.
				if (!this._AddItem(poItem.m_nCount, poItem))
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
		/// Returns without writing if no text-path load has set filePath. Each row gets one cell
		/// per anIndex column and is written as UTF-16 (Encoding.Unicode), overwriting the file.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new System.Text.StringBuilder();

			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			foreach (var kv in m_hTblGuildDonateCountReward)
			{
				var tbl = kv.Value;

				List<int> tblist;
				bool ColSapce = spaceList.TryGetValue(tbl, out tblist);

				for (int j = 0, len = anIndex.Count; j < len; j++)
                {
					if (ColSapce && tblist.Contains(j))
                    {
						sb.Append("");
					
					}
					else
                    {
						switch (anIndex[j])
						{
							case "Count":

								sb.Append(tbl.m_nCount.ToString());
								break;
							case "Reward":
								
								sb.Append(tbl.m_strReward.ToString());
								break;
							case "NODEFINE":

								string[] cells;
								if (cellList.TryGetValue(tbl, out cells) && j < cells.Length) sb.Append(cells[j]);
								break;
							default:
								break;
						}

					}

                    // A tab goes between cells and CRLF after the last one.
                    if (j < anIndex.Count - 1)
						sb.Append("	");
					else
					{
						sb.Append("\r\n");
					}
				}
			}

			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter writer = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			writer.Write(sb);
			writer.Close();
			writer.Dispose();
		}

		public StrucCTblGuildDonateCountReward Get(int nCount)
		{
			StrucCTblGuildDonateCountReward ret;

			if (m_hTblGuildDonateCountReward.TryGetValue(nCount, out ret))
			{
				return ret;
			}
			return null;
		}

		/// <summary>
		/// Called by LoadFromFile, where a false result aborts the load.
		/// </summary>
		public bool _AddItem(int nCount, StrucCTblGuildDonateCountReward poItem)
		{
			if (this.Get(nCount) != null)
			{
				LSLog.LogErrorFormat(String.Format("Load File {0} failed, nCount {1} repeat", m_strFile, (uint)nCount), new object[0]);
				return false;
			}
			this.m_hTblGuildDonateCountReward.Add(nCount, poItem);
			return true;
		}

		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		private byte[] textBytes;
		public Dictionary<int, StrucCTblGuildDonateCountReward> m_hTblGuildDonateCountReward = new Dictionary<int, StrucCTblGuildDonateCountReward>();
		/// <summary>
		/// Maps each column position to its header name, or to "NODEFINE" for names not in keyList.
		/// </summary>
		Dictionary<int, string> anIndex = new Dictionary<int, string>();
		Dictionary<StrucCTblGuildDonateCountReward, List<int>> spaceList = new Dictionary<StrucCTblGuildDonateCountReward, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		Dictionary<StrucCTblGuildDonateCountReward, string[]> cellList = new Dictionary<StrucCTblGuildDonateCountReward, string[]>();


		/// <summary>
		/// These are the header names parsed into fields; a column-count mismatch is only logged.
		/// </summary>
		public List<string> keyList = new List<string> { "Count", "Reward", };

		public static string m_strFile = "gamedata/tbdata/table/guilddonatecountreward";
	}
}
