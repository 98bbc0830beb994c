/*
 * Loads a tab-separated guild challenge table from text bytes into a dictionary keyed by copy id,
 * and writes the current entries back to a text file. PreLoadFileBundle can fetch the bytes first;
 * otherwise LoadFromFile fetches them itself and records the save path. The second text line names
 * the columns, and anIndex ties each column position to a field. Empty number cells go into
 * spaceList and rows with unknown columns into cellList, so SaveToFile can write those cells back
 * as they were. Get and _AddItem look up and fill the dictionary.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameData;

namespace Tableload
{
	/// <summary>
	/// One challenge table row; Serialize and Deserialize must keep the same order, one int then
	/// three strings.
	/// </summary>
	[Serializable]
	public class StrucCTblGuildChallengeCopy
	{
        public int m_nCopyId;
		public string m_strChallengeBg;
		public string m_strChallengeName;
		public string m_strDesc;
		public StrucCTblGuildChallengeCopy()
		{			
			m_nCopyId = 0;
			m_strChallengeBg = "";
			m_strChallengeName = "";
			m_strDesc = "";
		}
		public void  Deserialize(System.IO.BinaryReader  br)
		{
			m_nCopyId = br.ReadInt32();
			m_strChallengeBg = DataUtil.ReadString(br);
			m_strChallengeName = DataUtil.ReadString(br);
			m_strDesc = DataUtil.ReadString(br);
		}
		public void  Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nCopyId);
			DataUtil.Write(bw , m_strChallengeBg);
			DataUtil.Write(bw , m_strChallengeName);
			DataUtil.Write(bw , m_strDesc);
		}
	}

    public class CTblGuildChallengeCopy
	{
        /// <summary>
        /// Contains no $area$ marker, so the Replace calls leave it as is. Its first nine
        /// characters, gamedata/, are dropped to build filePath.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/guildchallengecopy";
		public Dictionary<int, StrucCTblGuildChallengeCopy > m_hTblGuildChallengeCopy = new Dictionary<int, StrucCTblGuildChallengeCopy>();
		/// <summary>
		/// Maps each column position to its title, or to "NODEFINE" for a title not in keyList. It
		/// is cleared at the start of each load.
		/// </summary>
		Dictionary<int, string > anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Set only when LoadFromFile fetches the bytes itself; after a preload it keeps its
        /// earlier value, and while it is null SaveToFile writes nothing.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        private byte[] textBytes;
        /// <summary>
        /// For each row object, found by reference, the column positions whose number cell was
        /// empty, so SaveToFile writes an empty cell instead of 0.
        /// </summary>
        Dictionary<StrucCTblGuildChallengeCopy, List<int>> spaceList = new Dictionary<StrucCTblGuildChallengeCopy, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblGuildChallengeCopy, string[]> cellList = new Dictionary<StrucCTblGuildChallengeCopy, string[]>();
        /// <summary>
        /// Titles this class knows; any other title in the file becomes NODEFINE, and a count
        /// mismatch is only logged.
        /// </summary>
        public List<string> keyList = new List<string>() { "CopyId", "ChallengeBg", "ChallengeName", "Desc" };

        /// <summary>
        /// Starts an asynchronous fetch that stores the bytes for the next LoadFromFile, then
        /// passes m_strFile to the callback. LoadFromFile should run after the callback; if it runs
        /// first and finds no bytes, it fetches them itself.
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
			// All state from an earlier load is dropped before parsing, so a failed load leaves an
			// empty or partly filled table.
			m_hTblGuildChallengeCopy.Clear();
			anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
			oVecLines = new List<string>();
            string strAssetName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
			{
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt( path, strAssetName );
                // With path "D:/data/", filePath becomes
                // "D:/data/tbdata/table/guildchallengecopy.txt".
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
                // oVecLines.Count + 1 is the 1-based file row of the line just read. With two
                // lines stored, a blank third line reports row 3. Blank lines are still kept, but
                // skipped as rows.
                if ( strLine!=null && string.IsNullOrEmpty(strLine.Trim()) ) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (strLine != null) oVecLines.Add(strLine);
			}
			reader.Close();
			string[] oTitle =oVecLines[1].Split('\t');
			if( oTitle.Length != keyList.Count )
            {
                LSLog.Log(LSLogTag.Tbload,  String.Format( "File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile ) );
			}
			// Position i of anIndex names the field for cell i of every data row, so the file's
			// columns may come in any order.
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

			// Rows start at index 2 after the two header lines; i + 1 is the 1-based row reported
			// in errors.
			for(uint i=2; i<oVecLines.Count; i++)
			{
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] oValue = oVecLines[(int)i].Split('\t');
				StrucCTblGuildChallengeCopy oItem = new StrucCTblGuildChallengeCopy();
				int j=0;
				foreach(string s in oValue)
				{
					if(j>anIndex.Count-1)
					{
						break;
					}
					switch(anIndex[j])
					{
					case "CopyId":
						// A number that does not parse, such as "12a", leaves m_nCopyId at 0,
						// since TryParse sets its out value to 0, and is logged; it is later saved
						// as "0", not as the original text.
						if(s.Length > 0)
						{
                            if (!int.TryParse(s, out oItem.m_nCopyId))
							{
                                if (!string.IsNullOrEmpty(s)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCopyId");
							}
						}
						else
						{
                            // An empty id becomes 0 and its column is recorded, so the save writes
                            // the cell empty again. Two rows with empty ids both get key 0, and
                            // the second fails as a duplicate.
                            oItem.m_nCopyId =0;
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
					case "ChallengeBg":
					{
                        if (oTitle.Length > j)
						{
							oItem.m_strChallengeBg = s.ToString();
						}
						break;
					}
					case "ChallengeName":
					{
                        if (oTitle.Length > j)
						{
							oItem.m_strChallengeName = s.ToString();
						}
						break;
					}
					case "Desc":
					{
                        if (oTitle.Length > j)
						{
							oItem.m_strDesc = s.ToString();
						}
						break;
					}
					// The row keeps its whole cell array; SaveToFile picks each unknown column's
					// cell back out by position.
					case "NODEFINE":
						cellList[oItem] = oValue;
						break;
					}
					j++;
				}
                // The first duplicate key stops the load with false. The remaining rows are not
                // read, and textBytes is cleared.
                if (!_AddItem(oItem.m_nCopyId, oItem))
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
        /// Writes the two kept header lines, then one line per entry with columns in title order.
        /// Unknown ("NODEFINE") columns are written back with their loaded cells.
        /// </summary>
        public void SaveToFile()
        {
            // A null filePath returns here as well as an empty one.
            if (string.IsNullOrEmpty(filePath)) return;

            sb = new StringBuilder();
            sb.Append(oVecLines[0]); sb.AppendLine();
            sb.Append(oVecLines[1]); sb.AppendLine();
            // Rows come out in the dictionary's enumeration order, which need not match the order
            // they had in the file.
            foreach (KeyValuePair<int, StrucCTblGuildChallengeCopy> kv in m_hTblGuildChallengeCopy)
            {
                StrucCTblGuildChallengeCopy oItem = kv.Value;
                List<int> splits;
                bool bIsSpace = spaceList.TryGetValue(oItem, out splits);
                for (int i = 0, l = anIndex.Count; i < l; i++)
                {
                    // Writes an empty cell where the loaded cell was empty, rather than the 0
                    // stored in the field.
                    if( bIsSpace && splits.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "CopyId":
                                sb.Append(oItem.m_nCopyId.ToString());
                                break;
                            case "ChallengeBg":
                                sb.Append(oItem.m_strChallengeBg.ToString());
                                break;
                            case "ChallengeName":
                                sb.Append(oItem.m_strChallengeName.ToString());
                                break;
                            case "Desc":
                                sb.Append(oItem.m_strDesc.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // A row without stored cells, or with fewer cells than position i,
                                // gets an empty cell here.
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
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the file as UTF-16 little-endian text with a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }
		
        public StrucCTblGuildChallengeCopy Get(int nCopyId)
		{
			if(m_hTblGuildChallengeCopy.ContainsKey(nCopyId)) return m_hTblGuildChallengeCopy[nCopyId];
			return null;
		}

        /// <summary>
        /// Logs and returns false, leaving the existing entry in place, when the id is already
        /// present. The log casts the id to uint, so an id of -1 shows as 4294967295.
        /// </summary>
        public bool _AddItem(int nCopyId, StrucCTblGuildChallengeCopy poItem)
		{
            if (Get(nCopyId) != null)
			{
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nCopyId {1} repeat", m_strFile, (uint)nCopyId));
				return false;

			}
            m_hTblGuildChallengeCopy.Add(nCopyId, poItem);
			return true;
		}

	
	}
	
}
