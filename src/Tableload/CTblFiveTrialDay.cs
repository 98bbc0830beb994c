/*
 * Loads a tab-separated text table into a dictionary of row records keyed by DayId, and can write
 * that table back to its text file. The bytes come either from PreLoadFileBundle, which stores
 * them for the next LoadFromFile, or from a synchronous read inside LoadFromFile. Either way they
 * are dropped once a load ends. The first text line is kept as read, the second names the columns,
 * and later lines are rows. Load remembers which DayId cells were empty and the cells of unknown
 * columns, so SaveToFile can reproduce them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;
namespace Tableload
{
	[Serializable]
	public class StrucCTblFiveTrialDay
	{
		public int m_nDayId;
		public string m_strDayName;
		public string m_strBuffIds;
		public string m_strBuffDesc;
		public StrucCTblFiveTrialDay()
		{
			m_nDayId = 0;
			m_strDayName = "";
			m_strBuffIds = "";
			m_strBuffDesc = "";
		}
		/// <summary>
		/// Reads the fields in the order Serialize writes them; changing one order without the
		/// other shifts every later field.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			 m_nDayId = br. ReadInt32 (); 
			 m_strDayName = DataUtil.ReadString(br); 
			 m_strBuffIds = DataUtil.ReadString(br); 
			 m_strBuffDesc = DataUtil.ReadString(br); 
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nDayId);
			DataUtil.Write(bw, m_strDayName);
			DataUtil.Write(bw, m_strBuffIds);
			DataUtil.Write(bw, m_strBuffDesc);
		}
	}
	public class CTblFiveTrialDay
	{
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		//保存所有行数据 Key为行ID
		public Dictionary<int, StrucCTblFiveTrialDay> m_hTblFiveTrialDay = new Dictionary<int, StrucCTblFiveTrialDay>();

		//文件名
		public static string m_strFile = "gamedata/tbdata/table/fivetrialday";

		//列属性索引 并保存 
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row object, the column indexes whose DayId cell was empty, so SaveToFile writes
		/// an empty cell there instead of "0". Keys compare by reference, as the row class defines
		/// no equality of its own.
		/// </summary>
		private Dictionary<StrucCTblFiveTrialDay, List<int>> spaceList = new Dictionary<StrucCTblFiveTrialDay, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblFiveTrialDay, string[]> cellList = new Dictionary<StrucCTblFiveTrialDay, string[]>();

		public List<string> keyList = new List<string> { "DayId", "DayName", "BuffIds", "BuffDesc"};
		private byte[] textBytes;
		/// <summary>
		/// Keeps the bytes for the next LoadFromFile, which then skips its own read; path is not
		/// used here, and callback receives m_strFile.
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
			m_hTblFiveTrialDay.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			// As m_strFile is initialised it holds no "$area$", so file equals m_strFile and area
			// has no effect.
			string file = m_strFile.Replace("$area$", area);
			if(textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// Substring(9) drops the leading "gamedata/", so path "out/" gives
				// "out/tbdata/table/fivetrialday.txt". filePath is set only on this branch, so a
				// load from preloaded bytes leaves it unchanged.
				filePath = path + file.Substring(9) + ".txt";
			}
			if (textBytes == null)
			{
				return false;
			}
			Stream s = new MemoryStream(textBytes);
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
			if (sKeys.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			//属性索引处理
			uint i = 0;
			for (; i < sKeys.Length; i++)
			{
				string sKey = sKeys[i];
				if (!keyList.Contains(sKey))
				{
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, sKeys[i]));
					// Unknown columns keep their position; their cells are kept on load and written back.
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
				string[] sValues = oVecLines[(int)i].Split('\t');
				StrucCTblFiveTrialDay oValue = new StrucCTblFiveTrialDay();
				int j = 0;
				foreach (string value in sValues)
				{
					// Cells past the last header column are ignored; a row with fewer cells keeps
					// the constructor defaults for the missing columns.
					if (j > anIndex.Count - 1)
						break;
					string key = anIndex[j];
					switch(key)
					{
					case "DayId": 
						if(value.Length > 0)
						{
							if(!int.TryParse(value, out oValue.m_nDayId))
							{						
								if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDayId");
							}						
						}
						else
						{
							oValue.m_nDayId = 0;
							// An empty DayId becomes 0 and its column is recorded; two rows with
							// empty DayId both get key 0, so the second fails in _AddItem.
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
					case "DayName": 
						if(sKeys.Length > j)
						{
							{
								oValue.m_strDayName = value;
							}
						}
						break;
					case "BuffIds": 
						if(sKeys.Length > j)
						{
							{
								oValue.m_strBuffIds = value;
							}
						}
						break;
					case "BuffDesc": 
						if(sKeys.Length > j)
						{
							{
								oValue.m_strBuffDesc = value;
							}
						}
						break;
					// Keeps the whole cell array; SaveToFile picks the cell at each unknown
					// column's index from it.
					case "NODEFINE": cellList[oValue] = sValues; break;
					}
					j++;
				}

				// key不重复
				if (!_AddItem(oValue.m_nDayId, oValue))
				{
					textBytes = null;
					return false;
				}

			}
			LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			// Clearing the bytes makes the next LoadFromFile read again rather than reuse this
			// data.
			textBytes = null;
			return true;
		}

		//保存
		public void SaveToFile()
		{
			// Does nothing when no load has set filePath, as after loads that used only preloaded
			// bytes.
			if(string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();

			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			// Rows come from the dictionary, so their order is its enumeration order, not
			// necessarily the source order.
			foreach (KeyValuePair<int, StrucCTblFiveTrialDay> kvp in m_hTblFiveTrialDay)
			{
				StrucCTblFiveTrialDay value = kvp.Value;
				List<int> list = null;
				bool bNull = spaceList.TryGetValue(value, out list);
				int j = 0;
				// j counts columns as anIndex is walked and serves as the column index for
				// spaceList and cellList; each cell is followed by a tab, the last by "\r\n".
				foreach (var key in anIndex)
				{					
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
					case "DayId":
						sb.Append(value.m_nDayId.ToString());
						break;
					case "DayName":
						sb.Append(value.m_strDayName.ToString());
						break;
					case "BuffIds":
						sb.Append(value.m_strBuffIds.ToString());
						break;
					case "BuffDesc":
						sb.Append(value.m_strBuffDesc.ToString());
						break;
					case "NODEFINE" :                 
						string[] cells;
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
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}

		public StrucCTblFiveTrialDay Get(int nDayId)
		{
			if(m_hTblFiveTrialDay.ContainsKey(nDayId)) return m_hTblFiveTrialDay[nDayId]; 
			return null;
		}

		public bool _AddItem(int nDayId, StrucCTblFiveTrialDay poItem)
		{			
			// The repeated id is logged cast to uint, so -1 prints as 4294967295.
			if (this.Get(nDayId) != null)
			{
				// 索引不唯一
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nDayId {1} repeat", m_strFile, (uint)nDayId));
				return false;
			}

			this.m_hTblFiveTrialDay.Add(nDayId, poItem);
			return true;
		}
	}
}
