using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;
namespace Tableload
{
	[Serializable]
	public class StrucCTblGuildPkInspire
	{
		public int m_nID;
		public string m_strName;
		public int m_nAttrID;
		public int m_nValue;
		public int m_nLimit;
		public int m_nWeight;
		public string m_strConsume;
		public string m_strReward;
		/// <summary>
		/// Numbers default to 0 and strings to empty text; cells missing from a short row keep
		/// these values.
		/// </summary>
		public StrucCTblGuildPkInspire()
		{
			this.m_nID = 0;
			this.m_strName = "";
			this.m_nAttrID = 0;
			this.m_nValue = 0;
			this.m_nLimit = 0;
			this.m_nWeight = 0;
			this.m_strConsume = "";
			this.m_strReward = "";
		}
		/// <summary>
		/// Field order must match Serialize exactly: ints as 32-bit values and strings through
		/// DataUtil, in declaration order.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			this.m_nID = br.ReadInt32();
			this.m_strName = DataUtil.ReadString(br);
			this.m_nAttrID = br.ReadInt32();
			this.m_nValue = br.ReadInt32();
			this.m_nLimit = br.ReadInt32();
			this.m_nWeight = br.ReadInt32();
			this.m_strConsume = DataUtil.ReadString(br);
			this.m_strReward = DataUtil.ReadString(br);
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(this.m_nID);
			DataUtil.Write(bw, this.m_strName);
			bw.Write(this.m_nAttrID);
			bw.Write(this.m_nValue);
			bw.Write(this.m_nLimit);
			bw.Write(this.m_nWeight);
			DataUtil.Write(bw, this.m_strConsume);
			DataUtil.Write(bw, this.m_strReward);
		}
	}
	public class CTblGuildPkInspire
	{
		/// <summary>
		/// Set only by LoadFromFile's own read; while it is unset or empty, SaveToFile returns
		/// without writing.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;
		public static string m_strFile = "gamedata/tbdata/table/guildpkinspire";
		/// <summary>
		/// One record per ID; a repeated ID fails the load.
		/// </summary>
		public Dictionary<int, StrucCTblGuildPkInspire> m_hTblGuildPkInspire = new Dictionary<int, StrucCTblGuildPkInspire>();
		public StringBuilder sb;
		/// <summary>
		/// Maps each column position to a known header or to NODEFINE, and fixes the cell order
		/// SaveToFile writes.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each record, the positions of integer columns whose cell was empty, so they save as
		/// empty rather than "0".
		/// </summary>
		private Dictionary<StrucCTblGuildPkInspire, List<int>> spaceList = new Dictionary<StrucCTblGuildPkInspire, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblGuildPkInspire, string[]> cellList = new Dictionary<StrucCTblGuildPkInspire, string[]>();
		/// <summary>
		/// Headers parsed into fields; any other header becomes NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>
		{
			"ID",
			"Name",
			"AttrID",
			"Value",
			"Limit",
			"Weight",
			"Consume",
			"Reward"
		};
		private byte[] textBytes;
		/// <summary>
		/// Fetches the table bytes through the loader's async call and keeps them for LoadFromFile,
		/// which must run after the callback to use them. The callback receives m_strFile.
		/// </summary>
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
		/// <summary>
		/// Parses into m_hTblGuildPkInspire. Returns false when no bytes can be obtained or an ID
		/// repeats.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			this.m_hTblGuildPkInspire.Clear();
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
				// "D:/data/tbdata/table/guildpkinspire.txt".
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
				// A blank line is logged with its 1-based number, oVecLines.Count + 1, and is
				// still kept.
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
			// A header count that differs from keyList is only logged; fields are still filled by
			// header name wherever their columns are.
			if (vecDesc.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.EDITOR, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint i = 0u; i < vecDesc.Length; i += 1u)
			{
				string strKey = vecDesc[(int)i];
				// Unknown columns become NODEFINE: kept on load, written back on save.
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
				StrucCTblGuildPkInspire strucCTblGuildPkInspire = new StrucCTblGuildPkInspire();
				int i = 0;
				int size = strs.Length;
				while (i < size)
				{
					string str = strs[i];
					// Cells beyond the last header are ignored.
					if (i <= this.anIndex.Count - 1)
					{
						switch (this.anIndex[i])
						{
						case "ID":
							// An empty ID sets 0 and records the column. A repeated ID, or two
							// empty IDs that both become 0, makes _AddItem fail.
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out strucCTblGuildPkInspire.m_nID) && !string.IsNullOrEmpty(str))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										j + 1u,
										"nID"
									});
								}
							}
							else
							{
								strucCTblGuildPkInspire.m_nID = 0;
								List<int> arlInfo;
								if (spaceList.TryGetValue(strucCTblGuildPkInspire, out arlInfo))
								{
									arlInfo.Add(i);
								}
								else
								{
									arlInfo = new List<int>();
									arlInfo.Add(i);
									spaceList.Add(strucCTblGuildPkInspire, arlInfo);
								}
							}
							break;
						case "Name":
							if (vecDesc.Length > i)
							{
								// The name is copied verbatim, empty text included.
								strucCTblGuildPkInspire.m_strName = str;
							}
							break;
						case "AttrID":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out strucCTblGuildPkInspire.m_nAttrID) && !string.IsNullOrEmpty(str))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										j + 1u,
										"nAttrID"
									});
								}
							}
							else
							{
								strucCTblGuildPkInspire.m_nAttrID = 0;
								List<int> arlInfo;
								if (spaceList.TryGetValue(strucCTblGuildPkInspire, out arlInfo))
								{
									arlInfo.Add(i);
								}
								else
								{
									arlInfo = new List<int>();
									arlInfo.Add(i);
									spaceList.Add(strucCTblGuildPkInspire, arlInfo);
								}
							}
							break;
						case "Value":
							// Same rules as ID: an empty cell becomes 0 and is recorded. Text that
							// is not a whole int32, such as "1.5", "abc" or an overflowing
							// "3000000000", fails TryParse, is logged and leaves 0.
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out strucCTblGuildPkInspire.m_nValue) && !string.IsNullOrEmpty(str))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										j + 1u,
										"nValue"
									});
								}
							}
							else
							{
								strucCTblGuildPkInspire.m_nValue = 0;
								List<int> arlInfo;
								if (spaceList.TryGetValue(strucCTblGuildPkInspire, out arlInfo))
								{
									arlInfo.Add(i);
								}
								else
								{
									arlInfo = new List<int>();
									arlInfo.Add(i);
									spaceList.Add(strucCTblGuildPkInspire, arlInfo);
								}
							}
							break;
						case "Limit":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out strucCTblGuildPkInspire.m_nLimit) && !string.IsNullOrEmpty(str))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										j + 1u,
										"nLimit"
									});
								}
							}
							else
							{
								strucCTblGuildPkInspire.m_nLimit = 0;
								List<int> arlInfo;
								if (spaceList.TryGetValue(strucCTblGuildPkInspire, out arlInfo))
								{
									arlInfo.Add(i);
								}
								else
								{
									arlInfo = new List<int>();
									arlInfo.Add(i);
									spaceList.Add(strucCTblGuildPkInspire, arlInfo);
								}
							}
							break;
						case "Weight":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out strucCTblGuildPkInspire.m_nWeight) && !string.IsNullOrEmpty(str))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										j + 1u,
										"nWeight"
									});
								}
							}
							else
							{
								strucCTblGuildPkInspire.m_nWeight = 0;
								List<int> arlInfo;
								if (spaceList.TryGetValue(strucCTblGuildPkInspire, out arlInfo))
								{
									arlInfo.Add(i);
								}
								else
								{
									arlInfo = new List<int>();
									arlInfo.Add(i);
									spaceList.Add(strucCTblGuildPkInspire, arlInfo);
								}
							}
							break;
						case "Consume":
							// Consume and Reward text is kept as it is, so it saves back unchanged
							// without empty-cell tracking.
							if (vecDesc.Length > i)
							{
								strucCTblGuildPkInspire.m_strConsume = str;
							}
							break;
						case "Reward":
							if (vecDesc.Length > i)
							{
								strucCTblGuildPkInspire.m_strReward = str;
							}
							break;
						case "NODEFINE":
							// The whole row array is stored once per record, however many unknown
							// columns there are.
							cellList[strucCTblGuildPkInspire] = strs;
							break;
						}
					}
					i++;
				}
				// A repeated ID stops the load; records added so far stay in the table, and
				// textBytes is cleared.
				if (!this._AddItem(strucCTblGuildPkInspire.m_nID, strucCTblGuildPkInspire))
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
		/// Writes the header lines as loaded, then each record's cells in header order,
		/// tab-separated with "\r\n" after the last one.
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
			// Records come out in the dictionary's enumeration order.
			foreach (KeyValuePair<int, StrucCTblGuildPkInspire> current in this.m_hTblGuildPkInspire)
			{
				StrucCTblGuildPkInspire strucCTblGuildPkInspire = current.Value;
				List<int> arlInfo;
				bool bEmpty = spaceList.TryGetValue(strucCTblGuildPkInspire, out arlInfo);
				int i = 0;
				int count = anIndex.Count;
				while (i < count)
				{
					// Integer cells that were empty in the file are written empty.
					if (bEmpty && arlInfo.Contains(i))
					{
						this.sb.Append("");
					}
					else
					{
						switch (this.anIndex[i])
						{
						case "ID":
							this.sb.Append(strucCTblGuildPkInspire.m_nID.ToString());
							break;
						case "Name":
							// Text must not contain tabs or line breaks, since the saved line is
							// split on tabs when it is reloaded.
							this.sb.Append(strucCTblGuildPkInspire.m_strName.ToString());
							break;
						case "AttrID":
							this.sb.Append(strucCTblGuildPkInspire.m_nAttrID.ToString());
							break;
						case "Value":
							this.sb.Append(strucCTblGuildPkInspire.m_nValue.ToString());
							break;
						case "Limit":
							this.sb.Append(strucCTblGuildPkInspire.m_nLimit.ToString());
							break;
						case "Weight":
							this.sb.Append(strucCTblGuildPkInspire.m_nWeight.ToString());
							break;
						case "Consume":
							this.sb.Append(strucCTblGuildPkInspire.m_strConsume.ToString());
							break;
						case "Reward":
							this.sb.Append(strucCTblGuildPkInspire.m_strReward.ToString());
							break;
						case "NODEFINE":
							string[] cells;
							// Writes the original cell for this position, or nothing if the row
							// was shorter.
							if (cellList.TryGetValue(strucCTblGuildPkInspire, out cells) && i < cells.Length) sb.Append(cells[i]);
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
			// If the file at filePath exists, its read-only flag is cleared before overwriting.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Encoding.Unicode is UTF-16 little-endian; the file is overwritten.
			StreamWriter streamWriter = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			streamWriter.Write(sb);
			streamWriter.Close();
			streamWriter.Dispose();
		}
		/// <summary>
		/// Returns the record for an ID, or null; _AddItem uses the null to spot a new ID.
		/// </summary>
		public StrucCTblGuildPkInspire Get(int nID)
		{
			if (this.m_hTblGuildPkInspire.ContainsKey(nID))
			{
				return this.m_hTblGuildPkInspire[nID];
			}
			return null;
		}
		/// <summary>
		/// Adds a record under a new ID. A repeat is logged with the ID cast to uint and returns
		/// false, which ends the load.
		/// </summary>
		public bool _AddItem(int nID, StrucCTblGuildPkInspire poItem)
		{
			if (Get(nID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID), new object[0]);
				return false;
			}
			this.m_hTblGuildPkInspire.Add(nID, poItem);
			return true;
		}
	}
}
