/*
 * Loads a tab-separated table into lists of records keyed by the Quality column, and can write the
 * loaded records back to the text file. The bytes come from one of two places: PreLoadFileBundle,
 * whose async callback stores them for the next LoadFromFile, or the text file that LoadFromFile
 * reads itself. LoadFromFile maps each header name to its column position in anIndex and parses
 * every data row into one record. It then hands each record to _AddItem, which groups rows with a
 * blank key under the previous key. SaveToFile needs the lines, column map, blank-cell positions
 * and unknown-column cells kept by the last LoadFromFile.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;
//Gen By Tool. Don't modify it!!
namespace Tableload
{
    public class CTblGateItemStarUpConsume
    {
		/// <summary>
		/// Set only when LoadFromFile reads the text file itself. An empty value makes SaveToFile
		/// return without writing.
		/// </summary>
		private string filePath;
        /// <summary>
        /// Every line of the last load, blank ones included. Index 0 is the first line, index 1
        /// holds the header names, and data starts at index 2. SaveToFile copies the first two back
        /// as they are.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Public, so callers can read the text built by the last SaveToFile.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Bytes waiting to be parsed. LoadFromFile sets this to null after use, on success and
        /// after a failed _AddItem, so the next load fetches its data again.
        /// </summary>
        private Byte[] textBytes;
        public static string m_strFile = "gamedata/tbdata/table/gateitemstarupconsume";
        /// <summary>
        /// Maps a key to the rows that share it. The first list entry is the row that carried the
        /// key; later entries had a blank key cell.
        /// </summary>
        public Dictionary<int, List<StrucCTblGateItemStarUpConsume>> m_hTblGateItemStarUpConsume =
            new Dictionary<int, List<StrucCTblGateItemStarUpConsume>>();
        public static int m_nLastKey = 0;
                /// <summary>
                /// Maps each column position to its header name, or to NODEFINE for headers not in
                /// keyList. Parsing and saving both dispatch on it, so the file's columns may come
                /// in any order.
                /// </summary>
                private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each record, the positions of numeric cells that were blank in the file, so
		/// SaveToFile writes them blank again instead of as 0. A record with no blank numeric cell
		/// has no entry.
		/// </summary>
		private Dictionary<StrucCTblGateItemStarUpConsume, List<int>> spaceList = new Dictionary<StrucCTblGateItemStarUpConsume, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblGateItemStarUpConsume, string[]> cellList = new Dictionary<StrucCTblGateItemStarUpConsume, string[]>();
		/// <summary>
		/// Header names this class parses. A file whose header count differs from this list only
		/// logs a message.
		/// </summary>
		public List<string> keyList = new List<string>()
        {
                        "Quality",
			"Star",
			"BaseConsume",
			"PartCount",
			"BookExp",
			    };

        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // m_strFile holds no $area$ placeholder, so Replace returns it unchanged here.
            string file = m_strFile.Replace("$area$", area);
            // The bytes are used only if this callback has run before LoadFromFile is called. The
            // callback receives m_strFile, not the replaced path.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) => {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All parse state is reset first, so a reload replaces the previous contents instead
            // of merging with them.
            m_hTblGateItemStarUpConsume.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string file = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                // Substring(9) drops the leading "gamedata/", so with an empty path filePath
                // becomes "tbdata/table/gateitemstarupconsume.txt".
                filePath = path + file.Substring(9) + ".txt";
            }

            // Null here means neither the preloaded bytes nor the text file gave any data.
            if (textBytes == null)
            {
                return false;
            }

            Stream fin = new MemoryStream(textBytes);
            StreamReader fstream = new StreamReader(fin);

            String line = fstream.ReadLine();
            oVecLines.Add(line);

            // Blank rows are logged and still kept, so row numbers in later messages match the
            // file. The data loop then skips them.
            while (line != null)
            {
                line = fstream.ReadLine();
		                
                if (line != null && string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                
                if (line != null)
                    oVecLines.Add(line);
            }
            fstream.Close();
                        // oVecLines[1] is the header row, so a file with fewer than two lines has
                        // no entry here and the indexing throws.
                        string[] keyword = oVecLines[1].Split('\t');
            // A count mismatch is only logged, and loading goes on with whichever columns match by
            // name.
            if (keyword.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Lockstep, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < keyword.Length; i++)
            {
                string s = keyword[i];
                // Unknown headers map to "NODEFINE", whose case keeps the row's cells for the
                // save.
                if (!keyList.Contains(s))
                {
                    LSLog.Log(LSLogTag.Lockstep, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keyword[i]));
                    s = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if(anIndex.ContainsKey((int)i))
                {
                     anIndex[(int)i] = s;
                }
                else
                {
                    anIndex.Add((int)i, s);
                }
                            }
            
            // i indexes oVecLines from the file's first line, so i + 1 in the error messages is
            // the 1-based line number in the file.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] values = oVecLines[(int)i].Split('\t');
                
                // In a row with fewer cells than headers, the missing columns are not assigned and
                // get no spaceList entry.
                StrucCTblGateItemStarUpConsume item = new StrucCTblGateItemStarUpConsume();
                int colIndex = 0;
                foreach (string strTemp in values)
                {
                                        // Cells past the header count are ignored. Skipping
                                        // colIndex++ here does no harm, because every later cell
                                        // is past the end too.
                                        if (colIndex > anIndex.Count - 1) continue;
                    switch (anIndex[colIndex])
                    {
                                                
                        
                        // A cell that fails int.TryParse, such as "abc" or "99999999999", logs an
                        // error and leaves m_nQuality at 0. _AddItem then treats it like a blank
                        // key and attaches the row to the previous key.
                        case "Quality":
			                                if (strTemp.Length > 0)
			                {
			                    if (int.TryParse(strTemp, out item.m_nQuality) == false)
			                    {
			                        if (!String.IsNullOrEmpty(strTemp))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuality");
			                    }
			                }
			                else
			                {
			                    // A blank key cell gives 0, which tells _AddItem to use the
			                    // previous key. The recorded position lets SaveToFile leave this
			                    // cell blank again.
			                    item.m_nQuality = 0;
					List<int> cl;           
					// The record is registered on its first blank cell; later blank cells of the
					// same row add their positions to that list.
					if (spaceList.TryGetValue(item, out cl))
					{
					    cl.Add(colIndex);
					}
					else
					{
						cl = new List<int>();
						cl.Add(colIndex);
						spaceList.Add(item,cl);
					}
			                 }
				                        break;
			                        
                        case "Star":
			                                if (strTemp.Length > 0)
			                {
			                    if (int.TryParse(strTemp, out item.m_nStar) == false)
			                    {
			                        if (!String.IsNullOrEmpty(strTemp))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStar");
			                    }
			                }
			                else
			                {
			                    item.m_nStar = 0;
					List<int> cl;           
					if (spaceList.TryGetValue(item, out cl))
					{
					    cl.Add(colIndex);
					}
					else
					{
						cl = new List<int>();
						cl.Add(colIndex);
						spaceList.Add(item,cl);
					}
			                 }
				                        break;
			                        
                        // The text is stored as it stands. An empty cell stores an empty string
                        // and gets no spaceList entry, but SaveToFile writes it back empty anyway.
                        case "BaseConsume":
			                                if (keyword.Length > colIndex)
			                {
				                item.m_strBaseConsume = strTemp;
                                                        }
			                
				                        break;
			                        
                        case "PartCount":
			                                if (strTemp.Length > 0)
			                {
			                    if (int.TryParse(strTemp, out item.m_nPartCount) == false)
			                    {
			                        if (!String.IsNullOrEmpty(strTemp))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPartCount");
			                    }
			                }
			                else
			                {
			                    item.m_nPartCount = 0;
					List<int> cl;           
					if (spaceList.TryGetValue(item, out cl))
					{
					    cl.Add(colIndex);
					}
					else
					{
						cl = new List<int>();
						cl.Add(colIndex);
						spaceList.Add(item,cl);
					}
			                 }
				                        break;
			                        
                        case "BookExp":
			                                if (strTemp.Length > 0)
			                {
			                    if (int.TryParse(strTemp, out item.m_nBookExp) == false)
			                    {
			                        if (!String.IsNullOrEmpty(strTemp))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBookExp");
			                    }
			                }
			                else
			                {
			                    item.m_nBookExp = 0;
					List<int> cl;           
					if (spaceList.TryGetValue(item, out cl))
					{
					    cl.Add(colIndex);
					}
					else
					{
						cl = new List<int>();
						cl.Add(colIndex);
						spaceList.Add(item,cl);
					}
			                 }
				                        break;
			                        
                        case "NODEFINE":
                            // The whole row is stored, whichever NODEFINE column is reached.
                            // SaveToFile later takes each unknown column's cell from it by
                            // position.
                            cellList[item] = values;
                            break;
                    }
                    colIndex++;
                }
                                    
                // Example: Quality cells 3, blank, blank give one list under key 3 holding all
                // three records, each with m_nQuality set to 3. A non-zero key that was already
                // used, however many rows earlier, fails the whole load.
                if (!_AddItem(item.m_nQuality, item))
                {
                    textBytes = null;
                    return false;
                }
                            }
            // The line count covers every stored line, blank ones included; the column count is
            // keyList's, not the file's.
            LSLog.Log(LSLogTag.Lockstep, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;
            
            return true;
        }
        
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // Only the first two lines are copied back. Blank data lines from the file are not
            // written, and data rows follow the dictionary's enumeration order.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            
            foreach (KeyValuePair<int, List<StrucCTblGateItemStarUpConsume>> kv in m_hTblGateItemStarUpConsume)
            {
                for (var i = 0; i < kv.Value.Count; i++)
                {
                    var item = kv.Value[i];
					
					List<int> cl;           
					bool exist = spaceList.TryGetValue(item,out cl);
					
		            // Columns are written in anIndex order, which is the file's header order, so
		            // each row lines up with the header line copied above.
		            for (int j = 0, len = anIndex.Count; j < len; ++j)
		            {
						// A cell recorded as blank is written blank, except column 0 of a group's
						// first row. i == 0 is the row that carried the key.
						if ((i != 0 || j != 0) && exist && cl.Contains(j))
						{
							sb.Append("");
						}
						else
						{
                        switch (anIndex[j])
                        {
                            case "Quality":
                                // Only a group's first row writes the key; continuation rows get
                                // an empty cell, which restores the blank-key layout that _AddItem
                                // folded into one list. Example: key 3 with three rows saves as 3,
                                // blank, blank.
                                if (i == 0)
                                {
                                    sb.Append(item.m_nQuality.ToString());
                                }
				else
				{
					sb.Append("");
				}  
                                break;
                                
                            case "Star":
                                sb.Append(item.m_nStar.ToString());
                                break;
                                
                            case "BaseConsume":
                                sb.Append(item.m_strBaseConsume.ToString());
                                break;
                                
                            case "PartCount":
                                sb.Append(item.m_nPartCount.ToString());
                                break;
                                
                            case "BookExp":
                                sb.Append(item.m_nBookExp.ToString());
                                break;
                                
                            case "NODEFINE":
                                string[] cells;
                                // Writes the cell at the same position in the stored row, but only
                                // if that row had that many cells; otherwise the cell stays empty.
                                if (cellList.TryGetValue(item, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                                
                            default: break;
                        }
						}
		                // Cells are joined with tabs, and each row ends in CRLF whatever line
		                // endings the loaded file used.
		                if (j < anIndex.Count - 1)
		                    sb.Append("\t");
		                else
		                {
		                    sb.Append("\r\n");
		                }
                    }
                }
            }
            //写文件
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            // The read-only attribute was cleared above so this can overwrite the file.
            // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark.
            StreamWriter fstream = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            fstream.Write(sb);
            fstream.Close();
            fstream.Dispose();
        }
        
                /// <summary>
                /// Returns the stored list itself, so a caller that changes it changes the loaded
                /// table. Returns null for a key that was never added.
                /// </summary>
                public List<StrucCTblGateItemStarUpConsume> Get(int nQuality)
        {
            if (m_hTblGateItemStarUpConsume.ContainsKey(nQuality))
                return m_hTblGateItemStarUpConsume[nQuality];
            return null;
        }
                /// <summary>
                /// Zero means no key, so 0 can never be a real key. m_nLastKey is static and reset by
                /// LoadFromFile, so a load whose first row has an empty key fails.
                /// </summary>
                public bool _AddItem(int nQuality, StrucCTblGateItemStarUpConsume poItem)
        {
            if (nQuality == 0)
            {
                nQuality = m_nLastKey;
                if (nQuality == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                    
                poItem.m_nQuality = nQuality;
                // Get returns the list created for the most recent new key, and this row is
                // appended to it.
                Get(nQuality).Add(poItem);
            }
            else if (Get(nQuality) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality:{1} is repeated!", m_strFile, nQuality));
                return false;
            }
            else
            {
                List<StrucCTblGateItemStarUpConsume> poList = new List<StrucCTblGateItemStarUpConsume>();
                poList.Add(poItem);
                m_hTblGateItemStarUpConsume.Add(nQuality, poList);
                // Remembered so that following rows with a blank key join this group.
                m_nLastKey = nQuality;
            }
            
            return true;
        }
                    }
}
