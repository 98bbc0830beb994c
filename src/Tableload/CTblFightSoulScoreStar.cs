/*
 * Reads a tab-separated table into records keyed by their Id column and can write those records
 * back to the text file. The bytes come from one of two places: PreLoadFileBundle's asynchronous
 * bundle load, or LoadTableTxt inside LoadFromFile when no preloaded bytes are waiting. Either
 * way, LoadFromFile consumes the bytes and clears them. The column names on the second line are
 * mapped to fields, so columns may appear in any order. spaceList and cellList remember empty
 * numeric cells and unknown columns so that SaveToFile can reproduce them. SaveToFile depends on
 * an earlier LoadFromFile that read from disk, because only that path sets filePath and fills
 * oVecLines.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
    public class CTblFightSoulScoreStar
    {
		/// <summary>
		/// Set only when LoadFromFile reads from disk, not when the bytes came from a preloaded
		/// bundle; while it is empty, SaveToFile returns without writing.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Every raw line of the last load, blank ones included; entries 0 and 1 are the two header
		/// lines that SaveToFile copies verbatim.
		/// </summary>
		private List<string> oVecLines;  
		public StringBuilder sb;
		/// <summary>
		/// Bytes waiting to be parsed; when non-null, LoadFromFile uses them instead of reading the
		/// table from disk.
		/// </summary>
		private byte[] textBytes;


		/// <summary>
		/// Only fetches the bytes; nothing is parsed until LoadFromFile runs, and the callback
		/// receives m_strFile unsubstituted.
		/// </summary>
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
			m_hTblFightSoulScoreStar.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			string file = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// Substring(9) drops the first nine characters, so
				// "gamedata/tbdata/table/fightsoulscorestar" becomes
				// "tbdata/table/fightsoulscorestar"; path is then put in front and ".txt"
				// appended.
				filePath = path + file.Substring(9) + ".txt";
            }

			// Neither a preload nor the disk read produced bytes, so the load fails with every
			// collection already cleared.
			if (textBytes == null) return false;

			Stream stream = new MemoryStream(textBytes);  
			StreamReader reader = new StreamReader(stream); 
            // The first line is stored before the loop, so the row number logged for a blank line
            // is one-based: with two lines stored, a blank next line is reported as row 3.
            string strLine = reader.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = reader.ReadLine();
                // Blank rows are reported and kept in oVecLines, but not parsed as records.
                if (strLine != null && String.IsNullOrEmpty(strLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine!=null) oVecLines.Add(strLine);
            }
			reader.Close();

			// The second line holds the column names; the first line is kept only so that it can
			// be saved again.
			string[] oKeys = oVecLines[1].Split('\t');
            // A count mismatch is only logged; the columns are still matched by name below.
            if (oKeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.ConfigLoader,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
            }
            // Maps each column position to its field name by header, so columns may appear in any
            // order; unknown headers become NODEFINE and their cells are kept for the save.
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
			// Data starts at the third line; i+1 in the error messages is that line's one-based
			// number in the file.
			for(UInt32 i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] stringArr = oVecLines[(int)i].Split('\t');
				StrucCTblFightSoulScoreStar oItem = new StrucCTblFightSoulScoreStar();
				for (int j = 0, jLen = stringArr.Length; j < jLen; j++)
				{
					string str = stringArr[j];
					// Cells past the last header column have no field and are ignored.
					if (j > anIndex.Count - 1) continue;
					switch(anIndex[j])
					{
					case "Id":
						// An empty numeric cell stores 0 and records its column position in
						// spaceList against this record, so the save writes an empty cell instead
						// of "0". Text that fails to parse is logged and leaves the field at 0,
						// because TryParse writes 0 on failure.
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out oItem.m_nId))
							{
								if(!string.IsNullOrEmpty(str))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nId");
							}
						}
						else
						{
							oItem.m_nId = 0;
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
					case "Level":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out oItem.m_nLevel))
							{
								if(!string.IsNullOrEmpty(str))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nLevel");
							}
						}
						else
						{
							oItem.m_nLevel = 0;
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
					case "StarAttr":
						// Text columns are stored as they are, empty text included, so they never
						// need a spaceList entry.
						if (oKeys.Length > j)
						{
							oItem.m_strStarAttr = str;
						}
						break;
					case "LevelAttr":
						if (oKeys.Length > j)
						{
							oItem.m_strLevelAttr = str;
						}
						break;
					case "StarUpConsumeNum":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out oItem.m_nStarUpConsumeNum))
							{
								if(!string.IsNullOrEmpty(str))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nStarUpConsumeNum");
							}
						}
						else
						{
							oItem.m_nStarUpConsumeNum = 0;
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
					case "StarConsume":
						if (oKeys.Length > j)
						{
							oItem.m_strStarConsume = str;
						}
						break;
					case "LevelUpConsumeNum":
						if (str.Length > 0)
						{
							if (!int.TryParse(str, out oItem.m_nLevelUpConsumeNum))
							{
								if(!string.IsNullOrEmpty(str))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nLevelUpConsumeNum");
							}
						}
						else
						{
							oItem.m_nLevelUpConsumeNum = 0;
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
					case "LevelConsume":
						if (oKeys.Length > j)
						{
							oItem.m_strLevelConsume = str;
						}
						break;
					case "ReturnItem":
						if (oKeys.Length > j)
						{
							oItem.m_strReturnItem = str;
						}
						break;
					case "NODEFINE":
						// The whole row is kept, not only this cell; SaveToFile picks the cell out
						// again by its column position.
						cellList[oItem] = stringArr;
						break;
					}
				}

				// A repeated Id stops the load and returns false, and the rows added before it
				// stay in the dictionary. Clearing textBytes makes the next load read from disk
				// instead of reusing the same bytes.
				if (!_AddItem(oItem.m_nId, oItem))
				{
					textBytes = null;
					return false;
				}
            }

			// The line count includes both header lines and any blank rows.
			LSLog.Log(LSLogTag.ConfigLoader, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			// Bytes are used once, so a later load without a new preload reads the file again.
			textBytes = null;
			return true;
        }


		/// <summary>
		/// Writes the header lines and every record back as tab-separated text in UTF-16. Rows come
		/// out in dictionary order, and blank rows, skipped on load, are lost. The file's
		/// read-only flag is cleared first.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;

			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach(var item in m_hTblFightSoulScoreStar)
			{
				StrucCTblFightSoulScoreStar stru = item.Value;
				List<int> e;
				// spaceInfo is true when at least one numeric cell of this record was empty on
				// load.
				bool spaceInfo = spaceList.TryGetValue(stru, out e);
				for (int i = 0, iLen = anIndex.Count; i < iLen; i++)
				{
					// A column recorded as empty is written back empty, whatever value the field
					// holds now.
					if (spaceInfo && e.Contains(i))
					{
						sb.Append("");
					}
					else
					{
						switch(anIndex[i])
						{
						case "Id":
							sb.Append(stru.m_nId.ToString());
							break;
						case "ItemId":
							sb.Append(stru.m_nItemId.ToString());
							break;
						case "Star":
							sb.Append(stru.m_nStar.ToString());
							break;
						case "Level":
							sb.Append(stru.m_nLevel.ToString());
							break;
						case "StarAttr":
							sb.Append(stru.m_strStarAttr.ToString());
							break;
						case "LevelAttr":
							sb.Append(stru.m_strLevelAttr.ToString());
							break;
						case "StarUpConsumeNum":
							sb.Append(stru.m_nStarUpConsumeNum.ToString());
							break;
						case "StarConsume":
							sb.Append(stru.m_strStarConsume.ToString());
							break;
						case "LevelUpConsumeNum":
							sb.Append(stru.m_nLevelUpConsumeNum.ToString());
							break;
						case "LevelConsume":
							sb.Append(stru.m_strLevelConsume.ToString());
							break;
						case "ReturnItem":
							sb.Append(stru.m_strReturnItem.ToString());
							break;
						case "NODEFINE":
							string[] cells;
							// Unknown columns are copied from the row kept at load time; when that
							// row is missing or too short, the cell is written empty.
							if (cellList.TryGetValue(stru, out cells) && i < cells.Length) sb.Append(cells[i]);
							break;
						}
					}
					// Tabs separate the cells and the last column ends the row with CRLF, so each
					// record spans exactly anIndex.Count cells.
					if (i < anIndex.Count - 1) sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}

			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Passing false to the writer replaces the whole file rather than appending to it.
			StreamWriter writer = new StreamWriter(filePath, false, Encoding.Unicode);
			writer.Write(sb);
			writer.Close();
			writer.Dispose();
		}


	    /// <summary>
	    /// Returns null for an Id that was not loaded.
	    /// </summary>
	    public StrucCTblFightSoulScoreStar Get(int nId)
        {
			if (m_hTblFightSoulScoreStar.ContainsKey(nId)) return m_hTblFightSoulScoreStar[nId];
            return null;
        }
 
        /// <summary>
        /// The Id is the dictionary key. An empty Id cell is stored as 0, so the first such row is
        /// accepted and a second one fails the load.
        /// </summary>
        public bool _AddItem(int nId, StrucCTblFightSoulScoreStar poItem)
        {
			if (this.Get(nId) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nId {1} repeat", CTblFightSoulScoreStar.m_strFile, (UInt32)nId));
				return false;
			}

			m_hTblFightSoulScoreStar.Add(nId, poItem);
			return true;
		}

		/// <summary>
		/// Records keyed by Id; filled only through _AddItem during LoadFromFile.
		/// </summary>
		public Dictionary<int, StrucCTblFightSoulScoreStar> m_hTblFightSoulScoreStar = new Dictionary<int, StrucCTblFightSoulScoreStar>();
        public static string m_strFile = "gamedata/tbdata/table/fightsoulscorestar";
		/// <summary>
		/// Maps each column position to a field name, or to NODEFINE, taken from the header line;
		/// both parsing and saving walk this map.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each record, the column positions whose numeric cell was empty on load.
		/// </summary>
		private Dictionary<StrucCTblFightSoulScoreStar, List<int>> spaceList = new Dictionary<StrucCTblFightSoulScoreStar, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblFightSoulScoreStar, string[]> cellList = new Dictionary<StrucCTblFightSoulScoreStar, string[]>();
        /// <summary>
        /// The column names this class can parse; any other header becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>() { "Id", "ItemId", "Star", "Level", "StarAttr", "LevelAttr", "StarUpConsumeNum", "StarConsume", "LevelUpConsumeNum", "LevelConsume", "ReturnItem" };
    }
}
