using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;
namespace Tableload
{
	[Serializable]
	public class StrucCTblGuildPkFinalReward
	{
		public int m_nRank;
		public string m_strReward;
		public StrucCTblGuildPkFinalReward()
		{
			this.m_nRank = 0;
			this.m_strReward = "";
		}
		/// <summary>
		/// Reads the fields in the order Serialize writes them: Rank as a 32-bit int, then Reward
		/// through DataUtil. Changing one order without the other breaks stored data.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			this.m_nRank = br.ReadInt32();
			this.m_strReward = DataUtil.ReadString(br);
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(this.m_nRank);
			DataUtil.Write(bw, this.m_strReward);
		}
	}
	public class CTblGuildPkFinalReward
	{
		private string filePath;
		private List<string> oVecLines;
		public static string m_strFile = "gamedata/tbdata/table/guildpkfinalreward";
		/// <summary>
		/// One row per rank; a repeated rank is an error, not a continuation.
		/// </summary>
		public Dictionary<int, StrucCTblGuildPkFinalReward> m_hTblGuildPkFinalReward = new Dictionary<int, StrucCTblGuildPkFinalReward>();
		public StringBuilder sb;
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row object, the column positions whose Rank cell was empty, so the save writes
		/// an empty cell rather than 0.
		/// </summary>
		private Dictionary<StrucCTblGuildPkFinalReward, List<int>> spaceList = new Dictionary<StrucCTblGuildPkFinalReward, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblGuildPkFinalReward, string[]> cellList = new Dictionary<StrucCTblGuildPkFinalReward, string[]>();
		public List<string> keyList = new List<string>
		{
			"Rank",
			"Reward"
		};
		/// <summary>
		/// Holds bytes from PreLoadFileBundle or from LoadFromFile's own read. It is cleared once
		/// parsing ends or a rank is rejected, so the next load fetches again.
		/// </summary>
		private byte[] textBytes;
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string tableFile = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(tableFile, delegate(byte[] bytes)
			{
				textBytes = bytes;
				if (callback != null)
				{
					callback(m_strFile);
				}
			});
		}
		public bool LoadFromFile(string path = "", string area = "land")
		{
			this.m_hTblGuildPkFinalReward.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			this.oVecLines = new List<string>();
            //为了兼容单机包，用字符串替换的方式来使用语言版本和地区版本的文件
            string tableFile = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tableFile);
				// Substring(9) strips "gamedata/": path "D:/data/" gives
				// "D:/data/tbdata/table/guildpkfinalreward.txt". This is skipped when preloaded
				// bytes exist, so filePath keeps any earlier value.
				filePath = path + tableFile.Substring(9) + ".txt";
			}
			if (textBytes == null)
			{
				return false;
			}
       Stream stream = new MemoryStream(textBytes);
            StreamReader streamReader = new StreamReader(stream);
			string sLine = streamReader.ReadLine();
			oVecLines.Add(sLine);
			while (sLine != null)
			{
				sLine = streamReader.ReadLine();
				if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
				{
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", new object[]
					{
						m_strFile,
						oVecLines.Count + 1
					});
				}
				if (sLine != null)
				{
					oVecLines.Add(sLine);
				}
			}
			streamReader.Close();
			string[] vecDesc = oVecLines[1].Split(new char[]
			{
				'\t'
			});
			if (vecDesc.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.EDITOR, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint i = 0u; i < vecDesc.Length; i += 1u)
			{
				string strKey = vecDesc[(int)i];
				// Columns the code does not know become NODEFINE; their cells are kept and written
				// back on save.
				if (!keyList.Contains(strKey))
				{
					LSLog.Log(LSLogTag.EDITOR, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, vecDesc[(int)i]));
					strKey = "NODEFINE";
				}
				if (this.anIndex.ContainsKey((int)i))
				{
					this.anIndex[(int)i] = strKey;
				}
				else
				{
					this.anIndex.Add((int)i, strKey);
				}
			}
			for (uint j = 2u; j < this.oVecLines.Count; j += 1u)
			{
				if (string.IsNullOrEmpty(this.oVecLines[(int)j].Trim()))
				    continue;
				string[] strs = this.oVecLines[(int)j].Split(new char[]
				{
					'\t'
				});
				StrucCTblGuildPkFinalReward strucCTblGuildPkFinalReward = new StrucCTblGuildPkFinalReward();
				int i = 0;
				int size = strs.Length;
				while (i < size)
				{
					string str = strs[i];
					if (i <= this.anIndex.Count - 1)
					{
						switch (this.anIndex[i])
						{
						case "Rank":
							// An empty Rank becomes 0 and is recorded in spaceList. A non-numeric
							// one is logged, left at 0 and later saved as "0". Two rows with an
							// empty Rank both get key 0, so the second fails in _AddItem.
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out strucCTblGuildPkFinalReward.m_nRank) && !string.IsNullOrEmpty(str))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										j + 1u,
										"nRank"
									});
								}
							}
							else
							{
								strucCTblGuildPkFinalReward.m_nRank = 0;
								List<int> arlInfo;
								if (spaceList.TryGetValue(strucCTblGuildPkFinalReward, out arlInfo))
								{
									arlInfo.Add(i);
								}
								else
								{
									arlInfo = new List<int>();
									arlInfo.Add(i);
									spaceList.Add(strucCTblGuildPkFinalReward, arlInfo);
								}
							}
							break;
						case "Reward":
							// Reward is copied verbatim, empty text included, so it saves back
							// unchanged without empty-cell tracking.
							if (vecDesc.Length > i)
							{
								strucCTblGuildPkFinalReward.m_strReward = str;
							}
							break;
						case "NODEFINE":
							cellList[strucCTblGuildPkFinalReward] = strs;
							break;
						}
					}
					i++;
				}
				// A repeated rank stops the load, with earlier rows still in the table.
				if (!this._AddItem(strucCTblGuildPkFinalReward.m_nRank, strucCTblGuildPkFinalReward))
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.EDITOR, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, this.keyList.Count));
			textBytes = null;
			return true;
		}
		/// <summary>
		/// Writes the two header lines as loaded, then each row's cells in header order,
		/// tab-separated and ending with "\r\n".
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
			{
				return;
			}
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (KeyValuePair<int, StrucCTblGuildPkFinalReward> current in this.m_hTblGuildPkFinalReward)
			{
				StrucCTblGuildPkFinalReward strucCTblGuildPkFinalReward = current.Value;
				List<int> arlInfo;
				bool bEmpty = spaceList.TryGetValue(strucCTblGuildPkFinalReward, out arlInfo);
				int i = 0;
				int count = anIndex.Count;
				while (i < count)
				{
					// Recorded empty Rank cells come out empty rather than "0".
					if (bEmpty && arlInfo.Contains(i))
					{
						this.sb.Append("");
					}
					else
					{
						switch (this.anIndex[i])
						{
						case "Rank":
							this.sb.Append(strucCTblGuildPkFinalReward.m_nRank.ToString());
							break;
						case "Reward":
							this.sb.Append(strucCTblGuildPkFinalReward.m_strReward.ToString());
							break;
						case "NODEFINE":
							string[] cells;
							// Writes the original text of an unknown column by position, or
							// nothing if the row was too short to have it.
							if (cellList.TryGetValue(strucCTblGuildPkFinalReward, out cells) && i < cells.Length) sb.Append(cells[i]);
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
			// Clearing attributes is skipped if the file at filePath does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Encoding.Unicode is UTF-16 little-endian; the file is overwritten, not appended.
			StreamWriter streamWriter = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			streamWriter.Write(sb);
			streamWriter.Close();
			streamWriter.Dispose();
		}
		/// <summary>
		/// Returns the row for a rank, or null; _AddItem relies on the null to detect a new rank.
		/// </summary>
		public StrucCTblGuildPkFinalReward Get(int nRank)
		{
			if (this.m_hTblGuildPkFinalReward.ContainsKey(nRank))
			{
				return this.m_hTblGuildPkFinalReward[nRank];
			}
			return null;
		}
		/// <summary>
		/// Rejects a rank already present and logs it cast to uint, so rank -1 shows as 4294967295;
		/// otherwise adds the row under that rank.
		/// </summary>
		public bool _AddItem(int nRank, StrucCTblGuildPkFinalReward poItem)
		{
			if (Get(nRank) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nRank {1} repeat", m_strFile, (uint)nRank), new object[0]);
				return false;
			}
			this.m_hTblGuildPkFinalReward.Add(nRank, poItem);
			return true;
		}
	}
}
