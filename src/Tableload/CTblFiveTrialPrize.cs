/*
 * Loads the table of trials into a dictionary keyed by TrialId, with thirteen known columns per
 * row, and can save it back as tab-separated text. PreLoadFileBundle may supply the bytes
 * asynchronously ahead of LoadFromFile; otherwise LoadFromFile reads them itself and also records
 * the save path. Integer columns are parsed with int.TryParse, string columns are copied as they
 * are, and unknown header columns become "NODEFINE". Empty integer cells and unknown-column cells
 * are remembered per row, so SaveToFile writes them back in place. StrucCTblFiveTrialPrize carries
 * one row and a binary form of it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;
namespace Tableload
{
	[Serializable]
	public class StrucCTblFiveTrialPrize
	{
		public int m_nTrialId;
		public int m_nCopyId;
		public int m_nFiveElement;
		public int m_nHardLevel;
		public string m_strName;
		public int m_nRoleLevel;
		public string m_strBgSpr;
		public string m_strFirstPassReward;
		public string m_strPassReward;
		public int m_nBuddyId;
		public string m_strBossName;
		public string m_strDesc;
		public int m_nBuddyCount;
		public StrucCTblFiveTrialPrize()
		{
			m_nTrialId = 0;
			m_nCopyId = 0;
			m_nFiveElement = 0;
			m_nHardLevel = 0;
			m_strName = "";
			m_nRoleLevel = 0;
			m_strBgSpr = "";
			m_strFirstPassReward = "";
			m_strPassReward = "";
			m_nBuddyId = 0;
			m_strBossName = "";
			m_strDesc = "";
			m_nBuddyCount = 0;
		}
		/// <summary>
		/// Binary order is four ints, Name, RoleLevel, three strings, BuddyId, two strings, then
		/// BuddyCount; Serialize uses the same order, so the two must change together.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			 m_nTrialId = br. ReadInt32 (); 
			 m_nCopyId = br. ReadInt32 (); 
			 m_nFiveElement = br. ReadInt32 (); 
			 m_nHardLevel = br. ReadInt32 (); 
			 m_strName = DataUtil.ReadString(br); 
			 m_nRoleLevel = br. ReadInt32 (); 
			 m_strBgSpr = DataUtil.ReadString(br); 
			 m_strFirstPassReward = DataUtil.ReadString(br); 
			 m_strPassReward = DataUtil.ReadString(br); 
			 m_nBuddyId = br. ReadInt32 (); 
			 m_strBossName = DataUtil.ReadString(br); 
			 m_strDesc = DataUtil.ReadString(br); 
			 m_nBuddyCount = br. ReadInt32 (); 
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nTrialId);
			bw.Write(m_nCopyId);
			bw.Write(m_nFiveElement);
			bw.Write(m_nHardLevel);
			DataUtil.Write(bw, m_strName);
			bw.Write(m_nRoleLevel);
			DataUtil.Write(bw, m_strBgSpr);
			DataUtil.Write(bw, m_strFirstPassReward);
			DataUtil.Write(bw, m_strPassReward);
			bw.Write(m_nBuddyId);
			DataUtil.Write(bw, m_strBossName);
			DataUtil.Write(bw, m_strDesc);
			bw.Write(m_nBuddyCount);
		}
	}
	public class CTblFiveTrialPrize
	{
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		//保存所有行数据 Key为行ID
		public Dictionary<int, StrucCTblFiveTrialPrize> m_hTblFiveTrialPrize = new Dictionary<int, StrucCTblFiveTrialPrize>();

		//文件名
		public static string m_strFile = "gamedata/tbdata/table/fivetrialprize";

		//列属性索引 并保存 
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Only integer columns add entries. If the header puts CopyId at index 1 and BuddyId at
		/// index 9 and a row leaves both empty, that row maps to [1, 9].
		/// </summary>
		private Dictionary<StrucCTblFiveTrialPrize, List<int>> spaceList = new Dictionary<StrucCTblFiveTrialPrize, List<int>>();

		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblFiveTrialPrize, string[]> cellList = new Dictionary<StrucCTblFiveTrialPrize, string[]>();

		/// <summary>
		/// Matching against these names is exact and case-sensitive through List.Contains; their
		/// order need not follow the file's header, because columns are found by name.
		/// </summary>
		public List<string> keyList = new List<string> { "TrialId", "CopyId", "FiveElement", "HardLevel", "Name", "RoleLevel", "BgSpr", "FirstPassReward", "PassReward", "BuddyId", "BossName", "Desc", "BuddyCount"};
		private byte[] textBytes;
		/// <summary>
		/// The bytes delivered here are used once, by the next LoadFromFile; a LoadFromFile that
		/// runs before the callback reads the file synchronously instead.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string file = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file,(bytes)=>{
				textBytes = bytes;
				if(callback!= null)
					callback(m_strFile);
			});
		}

		//加载
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Every load starts from empty state, so after a failed load the table holds only the
			// rows added before the failure.
			m_hTblFiveTrialPrize.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			string file = m_strFile.Replace("$area$", area);
			if(textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// With the default path "" this gives "tbdata/table/fivetrialprize.txt", which
				// StreamWriter resolves against the working directory.
				filePath = path + file.Substring(9) + ".txt";
			}
			if (textBytes == null)
			{
				return false;
			}
			Stream s = new MemoryStream(textBytes);
			// StreamReader honours a byte-order mark and otherwise decodes as UTF-8.
			StreamReader sr = new StreamReader(s);
			string line = sr.ReadLine();
			//数据行缓存起来
			oVecLines.Add(line);
			while (line != null)
			{
				line = sr.ReadLine();
				//空行数据
				if (line != null && string.IsNullOrEmpty(line.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (line != null)
					oVecLines.Add(line);
			}
			//关闭流
			sr.Close();
			//分割属性
			string[] sKeys = oVecLines[1].Split('\t');
			// A column count that differs from keyList is only logged; loading goes on by column
			// name.
			if (sKeys.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			//属性索引处理
			uint i = 0;
			// anIndex maps each header position to its known name or "NODEFINE", so reordered
			// headers still line up with row cells by position; if a name repeats, the later cell
			// wins for that field.
			for (; i < sKeys.Length; i++)
			{
				string sKey = sKeys[i];
				if (!keyList.Contains(sKey))
				{
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, sKeys[i]));
					sKey = "NODEFINE";
				}
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = sKey;

				}
				else
				{
					anIndex.Add((int)i, sKey);
				}
			}
			//先从第三行开始
			i = 2;
			for (; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				// Cells are split on tabs only and not trimmed. int.TryParse accepts surrounding
				// spaces, so " 5" becomes 5, while string columns keep the spaces.
				string[] sValues = oVecLines[(int)i].Split('\t');
				StrucCTblFiveTrialPrize oValue = new StrucCTblFiveTrialPrize();
				int j = 0;
				foreach (string value in sValues)
				{
					if (j > anIndex.Count - 1)
						break;
					string key = anIndex[j];
					switch(key)
					{
					case "TrialId": 
						// The length check separates an empty cell, which is recorded for the
						// save, from a bad one, which is logged. "abc" leaves 0, and SaveToFile
						// then writes "0", not "abc".
						if(value.Length > 0)
						{
							if(!int.TryParse(value, out oValue.m_nTrialId))
							{						
								if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTrialId");
							}						
						}
						else
						{
							oValue.m_nTrialId = 0;
							// The row's first empty integer cell creates its list; later empty
							// cells of the same row append to it.
							List<int> sList = null;
							if(spaceList.TryGetValue(oValue, out sList))
							{
								sList.Add(j);
							}
							else
							{
								sList = new List<int>();
								sList.Add(j);
								spaceList.Add(oValue, sList);
							}
						}
						break;
					case "CopyId": 
						if(value.Length > 0)
						{
							if(!int.TryParse(value, out oValue.m_nCopyId))
							{						
								if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCopyId");
							}						
						}
						else
						{
							oValue.m_nCopyId = 0;
							List<int> sList = null;
							if(spaceList.TryGetValue(oValue, out sList))
							{
								sList.Add(j);
							}
							else
							{
								sList = new List<int>();
								sList.Add(j);
								spaceList.Add(oValue, sList);
							}
						}
						break;
					case "FiveElement": 
						if(value.Length > 0)
						{
							if(!int.TryParse(value, out oValue.m_nFiveElement))
							{						
								if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFiveElement");
							}						
						}
						else
						{
							oValue.m_nFiveElement = 0;
							List<int> sList = null;
							if(spaceList.TryGetValue(oValue, out sList))
							{
								sList.Add(j);
							}
							else
							{
								sList = new List<int>();
								sList.Add(j);
								spaceList.Add(oValue, sList);
							}
						}
						break;
					case "HardLevel": 
						if(value.Length > 0)
						{
							if(!int.TryParse(value, out oValue.m_nHardLevel))
							{						
								if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nHardLevel");
							}						
						}
						else
						{
							oValue.m_nHardLevel = 0;
							List<int> sList = null;
							if(spaceList.TryGetValue(oValue, out sList))
							{
								sList.Add(j);
							}
							else
							{
								sList = new List<int>();
								sList.Add(j);
								spaceList.Add(oValue, sList);
							}
						}
						break;
					case "Name": 
						if(sKeys.Length > j)
						{
							{
								oValue.m_strName = value;
							}
						}
						break;
					case "RoleLevel": 
						if(value.Length > 0)
						{
							if(!int.TryParse(value, out oValue.m_nRoleLevel))
							{						
								if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRoleLevel");
							}						
						}
						else
						{
							oValue.m_nRoleLevel = 0;
							List<int> sList = null;
							if(spaceList.TryGetValue(oValue, out sList))
							{
								sList.Add(j);
							}
							else
							{
								sList = new List<int>();
								sList.Add(j);
								spaceList.Add(oValue, sList);
							}
						}
						break;
					case "BgSpr": 
						if(sKeys.Length > j)
						{
							{
								oValue.m_strBgSpr = value;
							}
						}
						break;
					case "FirstPassReward": 
						if(sKeys.Length > j)
						{
							{
								oValue.m_strFirstPassReward = value;
							}
						}
						break;
					case "PassReward": 
						if(sKeys.Length > j)
						{
							{
								oValue.m_strPassReward = value;
							}
						}
						break;
					case "BuddyId": 
						if(value.Length > 0)
						{
							if(!int.TryParse(value, out oValue.m_nBuddyId))
							{						
								if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBuddyId");
							}						
						}
						else
						{
							oValue.m_nBuddyId = 0;
							List<int> sList = null;
							if(spaceList.TryGetValue(oValue, out sList))
							{
								sList.Add(j);
							}
							else
							{
								sList = new List<int>();
								sList.Add(j);
								spaceList.Add(oValue, sList);
							}
						}
						break;
					case "BossName": 
						if(sKeys.Length > j)
						{
							{
								oValue.m_strBossName = value;
							}
						}
						break;
					case "Desc": 
						if(sKeys.Length > j)
						{
							{
								oValue.m_strDesc = value;
							}
						}
						break;
					case "BuddyCount": 
						if(value.Length > 0)
						{
							if(!int.TryParse(value, out oValue.m_nBuddyCount))
							{						
								if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBuddyCount");
							}						
						}
						else
						{
							oValue.m_nBuddyCount = 0;
							List<int> sList = null;
							if(spaceList.TryGetValue(oValue, out sList))
							{
								sList.Add(j);
							}
							else
							{
								sList = new List<int>();
								sList.Add(j);
								spaceList.Add(oValue, sList);
							}
						}
						break;
					// Every unknown column of a row stores the same array, so assigning it again
					// changes nothing.
					case "NODEFINE": cellList[oValue] = sValues; break;
					}
					j++;
				}

				// key不重复
				if (!_AddItem(oValue.m_nTrialId, oValue))
				{
					textBytes = null;
					return false;
				}

			}
			LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}

		//保存
		public void SaveToFile()
		{
			if(string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();

			// The first two stored lines end with Environment.NewLine through AppendLine, while
			// data rows end with "\r\n".
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (KeyValuePair<int, StrucCTblFiveTrialPrize> kvp in m_hTblFiveTrialPrize)
			{
				StrucCTblFiveTrialPrize value = kvp.Value;
				List<int> list = null;
				// bNull is true only for rows that had at least one empty integer cell.
				bool bNull = spaceList.TryGetValue(value, out list);
				int j = 0;
				foreach (var key in anIndex)
				{					
					// A recorded empty column writes nothing, so a TrialId left empty in the
					// source is saved empty rather than as "0".
					if(bNull && list.Contains(j))
					{
						//需要写空的字段
						sb.Append("");
						j++;
						if(j < anIndex.Count)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
						continue;
					}					
					switch(key.Value)
					{
					case "TrialId":
						sb.Append(value.m_nTrialId.ToString());
						break;
					case "CopyId":
						sb.Append(value.m_nCopyId.ToString());
						break;
					case "FiveElement":
						sb.Append(value.m_nFiveElement.ToString());
						break;
					case "HardLevel":
						sb.Append(value.m_nHardLevel.ToString());
						break;
					case "Name":
						sb.Append(value.m_strName.ToString());
						break;
					case "RoleLevel":
						sb.Append(value.m_nRoleLevel.ToString());
						break;
					case "BgSpr":
						sb.Append(value.m_strBgSpr.ToString());
						break;
					case "FirstPassReward":
						sb.Append(value.m_strFirstPassReward.ToString());
						break;
					case "PassReward":
						sb.Append(value.m_strPassReward.ToString());
						break;
					case "BuddyId":
						sb.Append(value.m_nBuddyId.ToString());
						break;
					case "BossName":
						sb.Append(value.m_strBossName.ToString());
						break;
					case "Desc":
						sb.Append(value.m_strDesc.ToString());
						break;
					case "BuddyCount":
						sb.Append(value.m_nBuddyCount.ToString());
						break;
					case "NODEFINE" :                 
						string[] cells;
						// Writes this row's own cell for the column; if the row kept no array or
						// its array is shorter than j, the cell is empty.
						if (cellList.TryGetValue(value, out cells) && j < cells.Length) sb.Append(cells[j]);
						break;
					}
					j++;
					if(j < anIndex.Count)
						sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}
			// Setting Normal clears a read-only flag, so the StreamWriter can overwrite the file.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Encoding.Unicode writes UTF-16 little-endian with a byte-order mark, whatever
			// encoding the source used.
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}

		/// <summary>
		/// Returns null when TrialId is absent; _AddItem relies on that to spot duplicates.
		/// </summary>
		public StrucCTblFiveTrialPrize Get(int nTrialId)
		{
			if(m_hTblFiveTrialPrize.ContainsKey(nTrialId)) return m_hTblFiveTrialPrize[nTrialId]; 
			return null;
		}

		public bool _AddItem(int nTrialId, StrucCTblFiveTrialPrize poItem)
		{			
			if (this.Get(nTrialId) != null)
			{
				// 索引不唯一
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTrialId {1} repeat", m_strFile, (uint)nTrialId));
				return false;
			}

			this.m_hTblFiveTrialPrize.Add(nTrialId, poItem);
			return true;
		}
	}
}
