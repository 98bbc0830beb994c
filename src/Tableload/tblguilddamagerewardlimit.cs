/*
 * Loads a tab-separated table of reward limits per level from text bytes into a dictionary keyed
 * by level, and writes the current entries back to a text file. Bytes come from a
 * PreLoadFileBundle callback or are fetched inside LoadFromFile, which also sets the save path.
 * The title line is mapped to fields through anIndex; unknown columns are kept in cellList and
 * empty level cells in spaceList, so SaveToFile can write them back as loaded.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameData;

namespace Tableload
{
	/// <summary>
	/// One row: an int level and a reward limit string, read and written in that order.
	/// </summary>
	[Serializable]
	public class StrucCTblGuildDamageRewardLimit
	{
        public int m_nLevel;
		public string m_strRewardLimit;
		public StrucCTblGuildDamageRewardLimit()
		{			
			m_nLevel = 0;
			m_strRewardLimit = "";
		}
		public void  Deserialize(System.IO.BinaryReader  br)
		{
			m_nLevel = br.ReadInt32();
			m_strRewardLimit = DataUtil.ReadString(br);
		}
		public void  Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nLevel);
			DataUtil.Write(bw , m_strRewardLimit);
		}
	}

    public class CTblGuildDamageRewardLimit
	{
        /// <summary>
        /// The Replace calls leave this as is; with its first nine characters dropped it gives the
        /// save path "tbdata/table/guilddamageRewardLimit.txt", letter case included.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/guilddamageRewardLimit";
		public Dictionary<int, StrucCTblGuildDamageRewardLimit > m_hTblGuildDamageRewardLimit = new Dictionary<int, StrucCTblGuildDamageRewardLimit>();
		/// <summary>
		/// Column position to title, with "NODEFINE" for unknown titles. It is cleared on each
		/// load.
		/// </summary>
		Dictionary<int, string > anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Assigned only when LoadFromFile fetches the bytes itself; while it is null or empty
        /// SaveToFile writes nothing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Keeps the two header lines that SaveToFile writes back, so a load must come first.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Bytes waiting for LoadFromFile, set by the preload callback or by the load itself and
        /// cleared when a load ends.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Row object, by reference, to the positions of empty Level cells, so the save writes them
        /// empty rather than "0".
        /// </summary>
        Dictionary<StrucCTblGuildDamageRewardLimit, List<int>> spaceList = new Dictionary<StrucCTblGuildDamageRewardLimit, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblGuildDamageRewardLimit, string[]> cellList = new Dictionary<StrucCTblGuildDamageRewardLimit, string[]>();
        public List<string> keyList = new List<string>() { "Level", "RewardLimit" };

        /// <summary>
        /// The bytes stored by the asynchronous callback are parsed by the next LoadFromFile, which
        /// should follow the callback.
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
			// Clearing first means a failed load leaves only the rows read before the failure.
			m_hTblGuildDamageRewardLimit.Clear();
			anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
			oVecLines = new List<string>();
            string strAssetName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
			{
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt( path, strAssetName );
                // For path "E:/t/", filePath is "E:/t/tbdata/table/guilddamageRewardLimit.txt".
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
                // Count + 1 is the 1-based row number of this line. Blank lines are reported and
                // kept, but skipped as rows.
                if ( strLine!=null && string.IsNullOrEmpty(strLine.Trim()) ) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (strLine != null) oVecLines.Add(strLine);
			}
			reader.Close();
			string[] oTitle =oVecLines[1].Split('\t');
			// A title count that differs from keyList is logged and parsing carries on.
			if( oTitle.Length != keyList.Count )
            {
                LSLog.Log(LSLogTag.Tbload,  String.Format( "File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile ) );
			}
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

			// Data starts after the two header lines; i + 1 is the 1-based file row used in error
			// logs.
			for(uint i=2; i<oVecLines.Count; i++)
			{
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] oValue = oVecLines[(int)i].Split('\t');
				StrucCTblGuildDamageRewardLimit oItem = new StrucCTblGuildDamageRewardLimit();
				int j=0;
				foreach(string s in oValue)
				{
					if(j>anIndex.Count-1)
					{
						break;
					}
					switch(anIndex[j])
					{
					case "Level":
						if(s.Length > 0)
						{
                            // Text such as "3b" loads as level 0 and is logged, so it can collide
                            // with another level 0 row.
                            if (!int.TryParse(s, out oItem.m_nLevel))
							{
                                if (!string.IsNullOrEmpty(s)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
							}
						}
						else
						{
                            // An empty level is stored as 0 and its position marked. Two rows with
                            // empty levels both use key 0, so the second ends the load with false.
                            oItem.m_nLevel =0;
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
					case "RewardLimit":
					{
                        if (oTitle.Length > j)
						{
							oItem.m_strRewardLimit = s.ToString();
						}
						break;
					}
					case "NODEFINE":
						// Keeps the row's cells so unknown columns can be written back by
						// position.
						cellList[oItem] = oValue;
						break;
					}
					j++;
				}
                if (!_AddItem(oItem.m_nLevel, oItem))
				{
					textBytes = null;
					return false;
				}
			}

            LSLog.Log(LSLogTag.Tbload, String.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count) );
            textBytes = null;
            return true;
		}

        /// <summary>
        /// Writes the two kept header lines, then one tab-separated line per level in the
        /// dictionary's enumeration order, placing each cell where anIndex puts it.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;

            sb = new StringBuilder();
            sb.Append(oVecLines[0]); sb.AppendLine();
            sb.Append(oVecLines[1]); sb.AppendLine();
            foreach (KeyValuePair<int, StrucCTblGuildDamageRewardLimit> kv in m_hTblGuildDamageRewardLimit)
            {
                StrucCTblGuildDamageRewardLimit oItem = kv.Value;
                List<int> splits;
                bool bIsSpace = spaceList.TryGetValue(oItem, out splits);
                for (int i = 0, l = anIndex.Count; i < l; i++)
                {
                    // An empty loaded level cell is written empty again instead of "0".
                    if( bIsSpace && splits.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "Level":
                                sb.Append(oItem.m_nLevel.ToString());
                                break;
                            case "RewardLimit":
                                sb.Append(oItem.m_strRewardLimit.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // A row with no stored cells, or too few, gets an empty cell here.
                                if (cellList.TryGetValue(oItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    if (i < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears attributes such as read-only before the file is replaced.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the whole file as UTF-16 little-endian text with a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }
		
        /// <summary>
        /// Returns null when no row has this level.
        /// </summary>
        public StrucCTblGuildDamageRewardLimit Get(int nLevel)
		{
			if(m_hTblGuildDamageRewardLimit.ContainsKey(nLevel)) return m_hTblGuildDamageRewardLimit[nLevel];
			return null;
		}

        /// <summary>
        /// On a repeated level it logs and returns false, keeping the first entry; the uint cast
        /// prints -1 as 4294967295.
        /// </summary>
        public bool _AddItem(int nLevel, StrucCTblGuildDamageRewardLimit poItem)
		{
            if (Get(nLevel) != null)
			{
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)nLevel));
				return false;

			}
            m_hTblGuildDamageRewardLimit.Add(nLevel, poItem);
			return true;
		}

	
	}
	
}
