/*
 * Loads a tab-separated guild copy table from text bytes into a dictionary keyed by copy id, and
 * can write the current entries back to a text file. The bytes come either from a
 * PreLoadFileBundle callback or from a fetch inside LoadFromFile, which is also the only place the
 * save path is set. The second line's titles decide, through anIndex, which field each cell fills;
 * unknown titles become NODEFINE. Two number columns are parsed, and their empty cells are
 * remembered in spaceList so SaveToFile can restore them. Duplicate ids end the load with false.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameData;

namespace Tableload
{
	/// <summary>
	/// One guild copy row: two ints then five strings, in the order Serialize and Deserialize
	/// share.
	/// </summary>
	[Serializable]
	public class StrucCTblGuildCopy
	{
        public int m_nCopyID;
		public int m_nBossTID;
		public string m_strNormalHpPercentReward;
		public string m_strCircleHpPercentReward;
		public string m_strCircleRewardShow;
		public string m_strProgressRewardShow1;
		public string m_strProgressRewardShow2;
		public StrucCTblGuildCopy()
		{			
			m_nCopyID = 0;
			m_nBossTID = 0;
			m_strNormalHpPercentReward = "";
			m_strCircleHpPercentReward = "";
			m_strCircleRewardShow = "";
			m_strProgressRewardShow1 = "";
			m_strProgressRewardShow2 = "";
		}
		public void  Deserialize(System.IO.BinaryReader  br)
		{
			m_nCopyID = br.ReadInt32();
			m_nBossTID = br.ReadInt32();
			m_strNormalHpPercentReward = DataUtil.ReadString(br);
			m_strCircleHpPercentReward = DataUtil.ReadString(br);
			m_strCircleRewardShow = DataUtil.ReadString(br);
			m_strProgressRewardShow1 = DataUtil.ReadString(br);
			m_strProgressRewardShow2 = DataUtil.ReadString(br);
		}
		public void  Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nCopyID);
			bw.Write(m_nBossTID);
			DataUtil.Write(bw , m_strNormalHpPercentReward);
			DataUtil.Write(bw , m_strCircleHpPercentReward);
			DataUtil.Write(bw , m_strCircleRewardShow);
			DataUtil.Write(bw , m_strProgressRewardShow1);
			DataUtil.Write(bw , m_strProgressRewardShow2);
		}
	}

    public class CTblGuildCopy
	{
        /// <summary>
        /// The Replace calls leave this unchanged, as it has no $area$ marker; dropping its first
        /// nine characters gives "tbdata/table/guildcopy" for the save path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/guildcopy";
		public Dictionary<int, StrucCTblGuildCopy > m_hTblGuildCopy = new Dictionary<int, StrucCTblGuildCopy>();
		/// <summary>
		/// Maps each column position to its title, or to "NODEFINE" for an unknown title. It is
		/// cleared at the start of each load.
		/// </summary>
		Dictionary<int, string > anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Assigned only when LoadFromFile fetches bytes itself, so a load from preloaded bytes
        /// keeps any earlier value.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Holds the header lines that SaveToFile writes back, so SaveToFile depends on a prior
        /// load.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Filled by PreLoadFileBundle's callback or LoadFromFile, and reset to null at the end of
        /// every load, success or failure.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Row object to the positions of its empty CopyID or BossTID cells; lookups go by object
        /// reference.
        /// </summary>
        Dictionary<StrucCTblGuildCopy, List<int>> spaceList = new Dictionary<StrucCTblGuildCopy, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblGuildCopy, string[]> cellList = new Dictionary<StrucCTblGuildCopy, string[]>();
        /// <summary>
        /// Titles with a matching field; a title missing here is read into cellList instead of a
        /// field.
        /// </summary>
        public List<string> keyList = new List<string>() { "CopyID", "BossTID", "NormalHpPercentReward", "CircleHpPercentReward", "CircleRewardShow", "ProgressRewardShow1", "ProgressRewardShow2" };

        /// <summary>
        /// The fetch is asynchronous: the callback stores the bytes and reports m_strFile, and only
        /// a later LoadFromFile parses them.
        /// </summary>
        public void PreLoadFileBundle( string path = "", string area = "land", Action<string> callback = null)
        {
            string strAssetName = m_strFile.Replace( "$area$", area );
            tablemgr.Instance.tableHelper.LoadBundleFileAsync( strAssetName, delegate(byte[] bytes) { 
                textBytes = bytes;  
                if ( callback !=null) callback(m_strFile);
            });
        }

		public bool LoadFromFile(string path="",string area = "land")
		{
			// Each load starts from empty tables and maps, so entries from an earlier load never
			// mix with new ones.
			m_hTblGuildCopy.Clear();
			anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
			oVecLines = new List<string>();
            string strAssetName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
			{
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt( path, strAssetName );
                // For path "C:/x/", filePath is "C:/x/tbdata/table/guildcopy.txt".
                filePath = path + strAssetName.Substring( 9 ) + ".txt";
            }
            if (textBytes == null) return false;
            Stream resObj = new MemoryStream(textBytes);
			StreamReader reader = new StreamReader(resObj);
			string strLine = reader.ReadLine();
			oVecLines.Add(strLine);
			while (strLine != null)
			{
				strLine = reader.ReadLine();
                // The reported row is 1-based: Count + 1 is the number of the line just read.
                // Blank lines are still added, but skipped as rows.
                if ( strLine!=null && string.IsNullOrEmpty(strLine.Trim()) ) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (strLine != null) oVecLines.Add(strLine);
			}
			reader.Close();
			string[] oTitle =oVecLines[1].Split('\t');
			// A title count different from keyList is only logged; parsing goes on with whatever
			// titles the file has.
			if( oTitle.Length != keyList.Count )
            {
                LSLog.Log(LSLogTag.Tbload,  String.Format( "File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile ) );
			}
			// Builds position-to-title pairs; with titles "BossTID\tCopyID", position 0 fills
			// m_nBossTID and position 1 fills m_nCopyID.
			for(uint i=0; i<oTitle.Length; i++)
			{
				string s=oTitle[i];
				if(!keyList.Contains(s))
				{
                    LSLog.Log(LSLogTag.Tbload, String.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, oTitle[i]));
					s="NODEFINE";
				}
				if(anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = s;
				}
				else
				{
					anIndex.Add((int)i,s);
				}		
			}

			// Index 2 is the first data row; blank lines are skipped here but still counted in the
			// reported row numbers.
			for(uint i=2; i<oVecLines.Count; i++)
			{
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Extra cells beyond the title count are ignored by the break below; missing
                // trailing cells leave fields at their defaults.
                string[] oValue = oVecLines[(int)i].Split('\t');
				StrucCTblGuildCopy oItem = new StrucCTblGuildCopy();
				int j=0;
				foreach(string s in oValue)
				{
					if(j>anIndex.Count-1)
					{
						break;
					}
					switch(anIndex[j])
					{
					case "CopyID":
						if(s.Length > 0)
						{
                            // TryParse accepts surrounding spaces, so " 12 " loads as 12 and saves
                            // back as "12"; text like "x" loads as 0, is logged, and saves as "0".
                            if (!int.TryParse(s, out oItem.m_nCopyID))
							{
                                if (!string.IsNullOrEmpty(s)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCopyID");
							}
						}
						else
						{
                            // An empty id becomes 0 and is marked so the save leaves the cell
                            // empty. Two such rows share key 0, so the second makes the load fail.
                            oItem.m_nCopyID =0;
                            List<int> splits = new List<int>();
                            if (spaceList.TryGetValue(oItem, out splits))
                            {
                                splits.Add(j);
                            }
                            else
                            {
                                splits = new List<int>();
                                splits.Add(j);
                                spaceList.Add(oItem, splits);
                            }
						}
						break;
					case "BossTID":
						if(s.Length > 0)
						{
                            if (!int.TryParse(s, out oItem.m_nBossTID))
							{
                                if (!string.IsNullOrEmpty(s)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBossTID");
							}
						}
						else
						{
                            // Handled like an empty CopyID; a row empty in both columns, with
                            // titles in keyList order, ends up with positions 0 and 1 in one list.
                            oItem.m_nBossTID =0;
                            List<int> splits = new List<int>();
                            if (spaceList.TryGetValue(oItem, out splits))
                            {
                                splits.Add(j);
                            }
                            else
                            {
                                splits = new List<int>();
                                splits.Add(j);
                                spaceList.Add(oItem, splits);
                            }
						}
						break;
					case "NormalHpPercentReward":
					{
                        if (oTitle.Length > j)
						{
							oItem.m_strNormalHpPercentReward = s.ToString();
						}
						break;
					}
					case "CircleHpPercentReward":
					{
                        if (oTitle.Length > j)
						{
							oItem.m_strCircleHpPercentReward = s.ToString();
						}
						break;
					}
					case "CircleRewardShow":
					{
                        if (oTitle.Length > j)
						{
							oItem.m_strCircleRewardShow = s.ToString();
						}
						break;
					}
					case "ProgressRewardShow1":
					{
                        if (oTitle.Length > j)
						{
							oItem.m_strProgressRewardShow1 = s.ToString();
						}
						break;
					}
					case "ProgressRewardShow2":
					{
                        if (oTitle.Length > j)
						{
							oItem.m_strProgressRewardShow2 = s.ToString();
						}
						break;
					}
					// The row's full cell array is kept, and the save takes each unknown column's
					// cell by its position.
					case "NODEFINE":
						cellList[oItem] = oValue;
						break;
					}
					j++;
				}
                // A repeated CopyID stops the load here and leaves only the rows added so far in
                // the table.
                if (!_AddItem(oItem.m_nCopyID, oItem))
				{
					textBytes = null;
					return false;
				}
			}

            LSLog.Log(LSLogTag.Tbload, String.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count) );
            // Cleared, as on failure, so each later load fetches fresh bytes.
            textBytes = null;
            return true;
		}

        /// <summary>
        /// Rebuilds the file from the two kept header lines plus the current entries, in title
        /// order. NODEFINE columns come out with their loaded cells.
        /// </summary>
        public void SaveToFile()
        {
            // Without a path from an earlier load, nothing is written.
            if (string.IsNullOrEmpty(filePath)) return;

            sb = new StringBuilder();
            // Header lines are written exactly as loaded, ending with the platform newline from
            // AppendLine, while data rows end with "\r\n".
            sb.Append(oVecLines[0]); sb.AppendLine();
            sb.Append(oVecLines[1]); sb.AppendLine();
            // Row order follows dictionary enumeration, not the order in the file.
            foreach (KeyValuePair<int, StrucCTblGuildCopy> kv in m_hTblGuildCopy)
            {
                StrucCTblGuildCopy oItem = kv.Value;
                List<int> splits;
                bool bIsSpace = spaceList.TryGetValue(oItem, out splits);
                // The column count and order come from the loaded title line, so unknown columns
                // keep their places.
                for (int i = 0, l = anIndex.Count; i < l; i++)
                {
                    // An empty loaded cell is written empty again instead of the 0 held in the
                    // field.
                    if( bIsSpace && splits.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "CopyID":
                                sb.Append(oItem.m_nCopyID.ToString());
                                break;
                            case "BossTID":
                                sb.Append(oItem.m_nBossTID.ToString());
                                break;
                            case "NormalHpPercentReward":
                                sb.Append(oItem.m_strNormalHpPercentReward.ToString());
                                break;
                            case "CircleHpPercentReward":
                                sb.Append(oItem.m_strCircleHpPercentReward.ToString());
                                break;
                            case "CircleRewardShow":
                                sb.Append(oItem.m_strCircleRewardShow.ToString());
                                break;
                            case "ProgressRewardShow1":
                                sb.Append(oItem.m_strProgressRewardShow1.ToString());
                                break;
                            case "ProgressRewardShow2":
                                sb.Append(oItem.m_strProgressRewardShow2.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Rows without stored cells, or with too few of them, get an empty
                                // cell in that column.
                                if (cellList.TryGetValue(oItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // Tabs go between cells and "\r\n" after the last one.
                    if (i < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Resets attributes such as read-only, so the overwrite below can open the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Replaces the whole file with UTF-16 little-endian text and its byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }
		
        /// <summary>
        /// Returns null when the id is absent.
        /// </summary>
        public StrucCTblGuildCopy Get(int nCopyID)
		{
			if(m_hTblGuildCopy.ContainsKey(nCopyID)) return m_hTblGuildCopy[nCopyID];
			return null;
		}

        public bool _AddItem(int nCopyID, StrucCTblGuildCopy poItem)
		{
            if (Get(nCopyID) != null)
			{
                // The uint cast shows a negative id as a large number, e.g. -2 as 4294967294.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nCopyID {1} repeat", m_strFile, (uint)nCopyID));
				return false;

			}
            m_hTblGuildCopy.Add(nCopyID, poItem);
			return true;
		}

	
	}
	
}
