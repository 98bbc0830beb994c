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
	/// <summary>
	/// Loads the inspire table keyed by ID, one row per ID; duplicates abort the load.
	/// </summary>
	public class CTblGuildPkInspire
	{
		private string filePath;
		private List<string> oVecLines;
		public static string m_strFile = "gamedata/tbdata/table/guildpkinspire";
		public Dictionary<int, StrucCTblGuildPkInspire> m_hTblGuildPkInspire = new Dictionary<int, StrucCTblGuildPkInspire>();
		public StringBuilder sb;
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Keyed by row object reference: numeric columns that were blank in the source, so a save
		/// writes them back blank instead of 0.
		/// </summary>
		private Dictionary<StrucCTblGuildPkInspire, List<int>> spaceList = new Dictionary<StrucCTblGuildPkInspire, List<int>>();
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
		/// Stores bundle bytes for the next LoadFromFile call; filePath stays unset for that load.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string text = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(text, delegate(byte[] bytes)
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
			this.m_hTblGuildPkInspire.Clear();
			anIndex.Clear();
			spaceList.Clear();
			this.oVecLines = new List<string>();
            //为了兼容单机包，用字符串替换的方式来使用语言版本和地区版本的文件
            string tableFile = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tableFile);
				// Substring(9) drops the first nine characters of the table path before appending
				// ".txt".
				filePath = path + tableFile.Substring(9) + ".txt";
			}
			if (textBytes == null)
			{
				return false;
			}
       Stream stream = new MemoryStream(textBytes);
            StreamReader streamReader = new StreamReader(stream);
			string text = streamReader.ReadLine();
			oVecLines.Add(text);
			while (text != null)
			{
				text = streamReader.ReadLine();
				if (text != null && string.IsNullOrEmpty(text.Trim()))
				{
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", new object[]
					{
						m_strFile,
						oVecLines.Count + 1
					});
				}
				if (text != null)
				{
					oVecLines.Add(text);
				}
			}
			streamReader.Close();
			// Header row of column names; fewer than two lines throws.
			string[] array = oVecLines[1].Split(new char[]
			{
				'\t'
			});
			if (array.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.EDITOR, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint num = 0u; num < array.Length; num += 1u)
			{
				string text2 = array[(int)num];
				// Unknown columns become NODEFINE: ignored on load, written empty on save.
				if (!keyList.Contains(text2))
				{
					LSLog.Log(LSLogTag.EDITOR, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, array[(int)num]));
					text2 = "NODEFINE";
				}
				if (this.anIndex.ContainsKey((int)num))
				{
					this.anIndex[(int)num] = text2;
				}
				else
				{
					this.anIndex.Add((int)num, text2);
				}
			}
			for (uint num = 2u; num < this.oVecLines.Count; num += 1u)
			{
				if (string.IsNullOrEmpty(this.oVecLines[(int)num].Trim()))
				    continue;
				string[] array2 = this.oVecLines[(int)num].Split(new char[]
				{
					'\t'
				});
				StrucCTblGuildPkInspire strucCTblGuildPkInspire = new StrucCTblGuildPkInspire();
				int i = 0;
				int num2 = array2.Length;
				while (i < num2)
				{
					string text3 = array2[i];
					if (i <= this.anIndex.Count - 1)
					{
						switch (this.anIndex[i])
						{
						case "ID":
							if (text3.Length > 0)
							{
								// A bad number only logs and leaves the field at 0; the row is
								// still kept.
								if (!int.TryParse(text3, out strucCTblGuildPkInspire.m_nID) && !string.IsNullOrEmpty(text3))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										num + 1u,
										"nID"
									});
								}
							}
							else
							{
								// A blank ID is stored as 0 and indexed under key 0, so only one
								// such row can load.
								strucCTblGuildPkInspire.m_nID = 0;
								List<int> list;
								if (spaceList.TryGetValue(strucCTblGuildPkInspire, out list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(strucCTblGuildPkInspire, list);
								}
							}
							break;
						case "Name":
							// String columns keep empty text as it is, so they need no blank
							// tracking.
							if (array.Length > i)
							{
								strucCTblGuildPkInspire.m_strName = text3;
							}
							break;
						case "AttrID":
							if (text3.Length > 0)
							{
								if (!int.TryParse(text3, out strucCTblGuildPkInspire.m_nAttrID) && !string.IsNullOrEmpty(text3))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										num + 1u,
										"nAttrID"
									});
								}
							}
							else
							{
								strucCTblGuildPkInspire.m_nAttrID = 0;
								List<int> list2;
								if (spaceList.TryGetValue(strucCTblGuildPkInspire, out list2))
								{
									list2.Add(i);
								}
								else
								{
									list2 = new List<int>();
									list2.Add(i);
									spaceList.Add(strucCTblGuildPkInspire, list2);
								}
							}
							break;
						case "Value":
							if (text3.Length > 0)
							{
								if (!int.TryParse(text3, out strucCTblGuildPkInspire.m_nValue) && !string.IsNullOrEmpty(text3))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										num + 1u,
										"nValue"
									});
								}
							}
							else
							{
								strucCTblGuildPkInspire.m_nValue = 0;
								List<int> list3;
								if (spaceList.TryGetValue(strucCTblGuildPkInspire, out list3))
								{
									list3.Add(i);
								}
								else
								{
									list3 = new List<int>();
									list3.Add(i);
									spaceList.Add(strucCTblGuildPkInspire, list3);
								}
							}
							break;
						case "Limit":
							if (text3.Length > 0)
							{
								if (!int.TryParse(text3, out strucCTblGuildPkInspire.m_nLimit) && !string.IsNullOrEmpty(text3))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										num + 1u,
										"nLimit"
									});
								}
							}
							else
							{
								strucCTblGuildPkInspire.m_nLimit = 0;
								List<int> list4;
								if (spaceList.TryGetValue(strucCTblGuildPkInspire, out list4))
								{
									list4.Add(i);
								}
								else
								{
									list4 = new List<int>();
									list4.Add(i);
									spaceList.Add(strucCTblGuildPkInspire, list4);
								}
							}
							break;
						case "Weight":
							if (text3.Length > 0)
							{
								if (!int.TryParse(text3, out strucCTblGuildPkInspire.m_nWeight) && !string.IsNullOrEmpty(text3))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										num + 1u,
										"nWeight"
									});
								}
							}
							else
							{
								strucCTblGuildPkInspire.m_nWeight = 0;
								List<int> list5;
								if (spaceList.TryGetValue(strucCTblGuildPkInspire, out list5))
								{
									list5.Add(i);
								}
								else
								{
									list5 = new List<int>();
									list5.Add(i);
									spaceList.Add(strucCTblGuildPkInspire, list5);
								}
							}
							break;
						case "Consume":
							if (array.Length > i)
							{
								strucCTblGuildPkInspire.m_strConsume = text3;
							}
							break;
						case "Reward":
							if (array.Length > i)
							{
								strucCTblGuildPkInspire.m_strReward = text3;
							}
							break;
						case "NODEFINE":
							break;
						}
					}
					i++;
				}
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
			// Output order follows the dictionary, not the source file.
			foreach (KeyValuePair<int, StrucCTblGuildPkInspire> current in this.m_hTblGuildPkInspire)
			{
				StrucCTblGuildPkInspire strucCTblGuildPkInspire = current.Value;
				List<int> list;
				bool flag = spaceList.TryGetValue(strucCTblGuildPkInspire, out list);
				int i = 0;
				int count = anIndex.Count;
				while (i < count)
				{
					// Numeric cells that were blank on load are written blank again.
					if (flag && list.Contains(i))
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
							this.sb.Append("");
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
			StreamWriter streamWriter = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			streamWriter.Write(sb);
			streamWriter.Close();
			streamWriter.Dispose();
		}
		public StrucCTblGuildPkInspire Get(int nID)
		{
			if (this.m_hTblGuildPkInspire.ContainsKey(nID))
			{
				return this.m_hTblGuildPkInspire[nID];
			}
			return null;
		}
		public bool _AddItem(int nID, StrucCTblGuildPkInspire poItem)
		{
			if (Get(nID) != null)
			{
				// A negative ID prints as a large unsigned number because of the uint cast.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID), new object[0]);
				return false;
			}
			this.m_hTblGuildPkInspire.Add(nID, poItem);
			return true;
		}
	}
}
