/*
 * Loads a tab-separated table whose rows are grouped by ItemId: a row with an empty ItemId cell
 * joins the group of the nearest earlier row that had one. _AddItem tracks the current group
 * through the static m_nLastKey, and Get returns a whole group as a list. SaveToFile writes each
 * group's rows in order and leaves ItemId blank after the group's first row, so the grouped layout
 * is written back. StrucCTblFightSoulStar is the row record and also has a binary form.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
    public class CTblFightSoulStar
    {
		/// <summary>
		/// Set only on a disk read; after a load from a preloaded bundle, SaveToFile has no path to
		/// write to.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;  
		public StringBuilder sb;
		private byte[] textBytes;


		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string f = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(f, bytes =>
			{
				textBytes = bytes;

				if (callback!=null)callback(m_strFile);
			});
		}
     
        public bool LoadFromFile(string path = "", string area = "land")
        {
			// 清空旧的数据
			m_hTblFightSoulStar.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			string file = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				filePath = path + file.Substring(9) + ".txt";
            }

			if (textBytes == null) return false;

			Stream stream = new MemoryStream(textBytes);  
			StreamReader reader = new StreamReader(stream); 
            string strLine = reader.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = reader.ReadLine();
                if (strLine != null && String.IsNullOrEmpty(strLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine!=null) oVecLines.Add(strLine);
            }
			reader.Close();

			// Column names come from the second line; the first header line is only kept for
			// saving.
			string[] oKeys = oVecLines[1].Split('\t');
            if (oKeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.ConfigLoader,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
            }
            for (UInt32 i = 0; i < oKeys.Length; i++)
            {
                string key = oKeys[i];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.ConfigLoader, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, oKeys[i]));
                    key = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }
            }
			for(UInt32 i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] stringArr = oVecLines[(int)i].Split('\t');
				StrucCTblFightSoulStar oItem = new StrucCTblFightSoulStar();
				for (int j = 0, jLen = stringArr.Length; j < jLen; j++)
				{
					string str = stringArr[j];
					if (j > anIndex.Count - 1) continue;
					switch(anIndex[j])
					{
					// An empty ItemId stays 0, which _AddItem reads as "continue the previous
					// group". The column position is also recorded, so the save writes it blank.
					case "ItemId":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out oItem.m_nItemId))
							{
								if(!string.IsNullOrEmpty(str))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nItemId");
							}
						}
						else
						{
							oItem.m_nItemId = 0;
							List<int> v;
							if (spaceList.TryGetValue(oItem, out v))
							{
								v.Add(j);
							}
							else
							{
								v = new List<int>();
								v.Add(j);
								spaceList.Add(oItem, v);
							}
						}
						break;
					case "Star":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out oItem.m_nStar))
							{
								if(!string.IsNullOrEmpty(str))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nStar");
							}
						}
						else
						{
							oItem.m_nStar = 0;
							List<int> v;
							if (spaceList.TryGetValue(oItem, out v))
							{
								v.Add(j);
							}
							else
							{
								v = new List<int>();
								v.Add(j);
								spaceList.Add(oItem, v);
							}
						}
						break;
					case "MaxLevel":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out oItem.m_nMaxLevel))
							{
								if(!string.IsNullOrEmpty(str))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nMaxLevel");
							}
						}
						else
						{
							oItem.m_nMaxLevel = 0;
							List<int> v;
							if (spaceList.TryGetValue(oItem, out v))
							{
								v.Add(j);
							}
							else
							{
								v = new List<int>();
								v.Add(j);
								spaceList.Add(oItem, v);
							}
						}
						break;
					// Text columns are stored as they are and never need a spaceList entry.
					case "Attr":
						if (oKeys.Length > j)
						{
							oItem.m_strAttr = str;
						}
						break;
					case "Consume":
						if (oKeys.Length > j)
						{
							oItem.m_strConsume = str;
						}
						break;
					case "ReturnItem":
						if (oKeys.Length > j)
						{
							oItem.m_strReturnItem = str;
						}
						break;
					case "NODEFINE":
						// The whole row is kept so that SaveToFile can pick out unknown cells by
						// column position.
						cellList[oItem] = stringArr;
						break;
					}
				}

				// Example: rows with ItemId 7, then empty, then empty give key 7 a list of three
				// records, each with m_nItemId set to 7.
				if (!_AddItem(oItem.m_nItemId, oItem))
				{
					// Clearing the bytes makes the next load read from disk instead of reusing
					// them.
					textBytes = null;
					return false;
				}
            }

			LSLog.Log(LSLogTag.ConfigLoader, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
        }


		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;

			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach(var item in m_hTblFightSoulStar)
			{
			// x is the row's position inside its group; x == 0 is the row that carried the ItemId
			// in the file.
			for (int x = 0; x < item.Value.Count; x++)
			{
				StrucCTblFightSoulStar stru = item.Value[x];
				List<int> e;
				// spaceList matches by object reference, because StrucCTblFightSoulStar does not
				// override Equals, so each row has its own entry.
				bool spaceInfo = spaceList.TryGetValue(stru, out e);
				for (int i = 0, iLen = anIndex.Count; i < iLen; i++)
				{
					// On a group's first row, column 0 is always written through the switch. On
					// later rows, every cell recorded as empty is written back empty.
					if ((x != 0 || i != 0) && spaceInfo && e.Contains(i))
					{
						sb.Append("");
					}
					else
					{
						switch(anIndex[i])
						{
						case "ItemId":
							// Only a group's first row writes the key; later rows leave it empty,
							// matching how _AddItem grouped them on load.
							if(x == 0)
							sb.Append(stru.m_nItemId.ToString());
							else 
							sb.Append("");
							break;
						case "Star":
							sb.Append(stru.m_nStar.ToString());
							break;
						case "MaxLevel":
							sb.Append(stru.m_nMaxLevel.ToString());
							break;
						case "Attr":
							sb.Append(stru.m_strAttr.ToString());
							break;
						case "Consume":
							sb.Append(stru.m_strConsume.ToString());
							break;
						case "ReturnItem":
							sb.Append(stru.m_strReturnItem.ToString());
							break;
						case "NODEFINE":
							string[] cells;
							if (cellList.TryGetValue(stru, out cells) && i < cells.Length) sb.Append(cells[i]);
							break;
						}
					}
					// Tabs go between cells and CRLF after the last column, so each row has
					// anIndex.Count cells.
					if (i < anIndex.Count - 1) sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
				}
			}

			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter writer = new StreamWriter(filePath, false, Encoding.Unicode);
			writer.Write(sb);
			writer.Close();
			writer.Dispose();
		}


	    /// <summary>
	    /// Returns the rows sharing this ItemId in file order, or null if the ItemId is unknown.
	    /// </summary>
	    public List<StrucCTblFightSoulStar> Get(int nItemId)  
        {
			if (m_hTblFightSoulStar.ContainsKey(nItemId)) return m_hTblFightSoulStar[nItemId];
            return null;
        }
 
        public bool _AddItem(int nItemId, StrucCTblFightSoulStar poItem)
        {
			// 0 means the ItemId cell was empty or did not parse, so the row joins the last group.
			if (nItemId == 0)
			{
				// m_nLastKey is static and is reset by LoadFromFile, so a first row without an
				// ItemId fails the load.
				nItemId = m_nLastKey;
				if (nItemId == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", CTblFightSoulStar.m_strFile));
					return false;
				}
				// Writes the group key into the record so that callers see the real ItemId.
				poItem.m_nItemId = nItemId;
				this.Get(nItemId).Add(poItem);
				return true;
			}

			// A nonzero ItemId that already has a group fails the load, even when its earlier rows
			// were not adjacent.
			if (this.Get(nItemId) != null) 
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemId:{1} is repeated!", CTblFightSoulStar.m_strFile, nItemId));
				return false;
			}

			List<StrucCTblFightSoulStar> m = new List<StrucCTblFightSoulStar>();
			m.Add(poItem);
			m_hTblFightSoulStar.Add(nItemId, m);
			// Only a row that opens a new group moves m_nLastKey.
			m_nLastKey = nItemId;
			return true;
		}

		/// <summary>
		/// Each ItemId maps to its rows in file order; a list is created holding its first row, so
		/// it is never empty.
		/// </summary>
		public Dictionary<int, List<StrucCTblFightSoulStar>> m_hTblFightSoulStar = new Dictionary<int, List<StrucCTblFightSoulStar>>();
        public static string m_strFile = "gamedata/tbdata/table/fightsoulstar";
		public static int m_nLastKey = 0;
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		private Dictionary<StrucCTblFightSoulStar, List<int>> spaceList = new Dictionary<StrucCTblFightSoulStar, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblFightSoulStar, string[]> cellList = new Dictionary<StrucCTblFightSoulStar, string[]>();
        /// <summary>
        /// The column names this class can parse; any other header becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>() { "ItemId", "Star", "MaxLevel", "Attr", "Consume", "ReturnItem" };
    }

    [Serializable]
    public class StrucCTblFightSoulStar
    {
		public Int32 m_nItemId;                     /* FightSoulItem表的ID*/
		public Int32 m_nStar;                       /* 星级*/
		public Int32 m_nMaxLevel;                   /* 做大等级限制*/
		public string m_strAttr;                    /* 等级被动百分比*/
		public string m_strConsume;                 /* 升级消耗*/
		public string m_strReturnItem;              /* 取消符印返还物品*/

		/// <summary>
		/// Strings start empty, so SaveToFile's ToString calls on a fresh record never meet null.
		/// </summary>
		public StrucCTblFightSoulStar()
		{
			m_nItemId = 0;
			m_nStar = 0;
			m_nMaxLevel = 0;
			m_strAttr = "";
			m_strConsume = "";
			m_strReturnItem = "";
		}

		/// <summary>
		/// Reads three Int32 values and then three strings through DataUtil, in the order Serialize
		/// writes them; changing one method without the other misreads the data.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nItemId = br.ReadInt32();
			m_nStar = br.ReadInt32();
			m_nMaxLevel = br.ReadInt32();
			m_strAttr = GameData.DataUtil.ReadString(br);
			m_strConsume = GameData.DataUtil.ReadString(br);
			m_strReturnItem = GameData.DataUtil.ReadString(br);
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nItemId);
			bw.Write(m_nStar);
			bw.Write(m_nMaxLevel);
			GameData.DataUtil.Write(bw, m_strAttr);
			GameData.DataUtil.Write(bw, m_strConsume);
			GameData.DataUtil.Write(bw, m_strReturnItem);
		}
    }
}
