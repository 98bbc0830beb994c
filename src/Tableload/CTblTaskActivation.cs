/*
 * Reads the task activation table, a tab-separated text, into StrucCTblTaskActivation records
 * keyed by ID, and can write them back to the text file it came from. It follows the same flow as
 * CTblTask. The bytes come from a bundle preload or a disk read, the header line is mapped column
 * by column into anIndex, and each non-empty data line becomes one record. Empty integer cells are
 * noted per record so that a save leaves them empty. Rows with unknown columns are kept whole so
 * that those cells are written back unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    /// <summary>
    /// 表格配置生成类
    /// </summary>
    public class CTblTaskActivation
    {
        /// <summary>
        /// Relative table path. The first nine characters, "gamedata/", are cut off to build the
        /// disk path: with path "out/", for example, the result is
        /// "out/tbdata/table/task_activation.txt".
        /// </summary>
        public static string m_strFile = "gamedata/tbdata" + "/table/task_activation";

        /// <summary>
        /// Loaded records keyed by ID, filled only through _AddItem.
        /// </summary>
        public Dictionary<int, StrucCTblTaskActivation> m_hTblTaskActivation = new Dictionary<int, StrucCTblTaskActivation>();

        /// <summary>
        /// Maps each header position to its column name, with "NODEFINE" for names that are not in
        /// keyList.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// StrucCTblTaskActivation does not override Equals or GetHashCode, so this map and
        /// cellList match records by reference. Each row's new instance gets its own entry, which
        /// holds the positions of its empty integer cells.
        /// </summary>
        private Dictionary<StrucCTblTaskActivation, List<int>> spaceList = new Dictionary<StrucCTblTaskActivation, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblTaskActivation, string[]> cellList = new Dictionary<StrucCTblTaskActivation, string[]>();

        /// <summary>
        /// Known column names; any other header name is mapped to "NODEFINE", and its cells are
        /// kept for the save.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "ID","Activation","Type","Reward","Title"
        };
        /// <summary>
        /// Fetches the table from a bundle asynchronously; when the bytes arrive they wait in
        /// textBytes, and the callback receives m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
           
            var custonFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(custonFile, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        /// <summary>
        /// Returns false when no bytes are available or an ID repeats; otherwise it parses every
        /// non-empty data line and returns true.
        /// </summary>
        public bool LoadFromFile(string path = "",string area = "land")
        {
            m_hTblTaskActivation.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var custonFile = m_strFile.Replace("$area$", area);
            // Preloaded bytes skip the disk read, and so skip setting filePath.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, custonFile);
                filePath = path + custonFile.Substring(9) + ".txt";
            }
            if (textBytes == null)
            {
                return false;
            }
            Stream Input = new MemoryStream(textBytes);
            StreamReader oStreamReader = new StreamReader(Input);

            string strLine = oStreamReader.ReadLine();

            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = oStreamReader.ReadLine();
                // Blank lines are logged and kept, but skipped as rows.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null) oVecLines.Add(strLine);
            }
            oStreamReader.Close();
            // The second line of the file names the columns, so the file needs at least two lines.
            string[] aKeys =   oVecLines[1].Split('\t');
            if(aKeys.Length!=keyList.Count)
            {
                LSLog.Log(LSLogTag.PUBLIC,
                    String.Format(
                        "File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",
                        m_strFile));
            }
            for (uint i = 0; i < aKeys.Length; i++)
            
            {
                string theKey = aKeys[i];
                if (!keyList.Contains(theKey))
                {
                    LSLog.Log(LSLogTag.PUBLIC,
                        String.Format(
                            "Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
                            m_strFile,aKeys[i]));
                    theKey = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int) i] = theKey;
                }
                else
                {
                    anIndex.Add((int) i, theKey);
                }
            }
            // Parsing starts at the third line; error messages report i + 1, the line's 1-based
            // number in the file.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
                    continue;
                string[] aVecLine = oVecLines[(int) i].Split('\t');
                StrucCTblTaskActivation newStruc = new StrucCTblTaskActivation();
			    int j = 0;
			    int size = aVecLine.Length;	
                // Reads at most as many cells as the header has; missing trailing cells keep the
                // constructor defaults of 0 and empty text.
                while (j< size)
                {
                    string value = aVecLine[j];
                    if (j > anIndex.Count - 1)
                    {
                        break;
                    }
				    switch (anIndex[j]) 
				    {		
                     // An empty ID is read as 0 and its column is noted in spaceList. Text that
                     // cannot be parsed is logged and also ends as 0, because int.TryParse writes
                     // 0 on failure. Two rows with empty IDs therefore both map to 0, and the
                     // second one fails in _AddItem.
                     case "ID": 
                        if (value.Length > 0) 
                        {
						    if (!int.TryParse (value, out newStruc.m_nID)) {
								if (!string.IsNullOrEmpty(value))
									LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
						}
					} else {
						newStruc.m_nID = 0;
						List<int> rows;
						if (spaceList.TryGetValue(newStruc, out rows)) {
							rows.Add(j);
						} else {
							rows = new List<int> ();
							rows.Add(j);
							spaceList.Add (newStruc, rows);
						}
					}
			    break;
                     case "Activation": 
                        if (value.Length > 0) 
                        {
						    if (!int.TryParse (value, out newStruc.m_nActivation)) {
								if (!string.IsNullOrEmpty(value))
									LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nActivation");
						}
					} else {
						newStruc.m_nActivation = 0;
						List<int> rows;
						if (spaceList.TryGetValue(newStruc, out rows)) {
							rows.Add(j);
						} else {
							rows = new List<int> ();
							rows.Add(j);
							spaceList.Add (newStruc, rows);
						}
					}
			    break;
                     case "Type": 
                        if (value.Length > 0) 
                        {
						    if (!int.TryParse (value, out newStruc.m_nType)) {
								if (!string.IsNullOrEmpty(value))
									LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType");
						}
					} else {
						newStruc.m_nType = 0;
						List<int> rows;
						if (spaceList.TryGetValue(newStruc, out rows)) {
							rows.Add(j);
						} else {
							rows = new List<int> ();
							rows.Add(j);
							spaceList.Add (newStruc, rows);
						}
					}
			    break;
                     // String columns keep the cell text unchanged, empty text included.
                     case "Reward": 
                     if (aKeys.Length > j) 
						{
							newStruc.m_strReward = value; 
						}
			    break;
                     case "Title": 
                     if (aKeys.Length > j) 
						{
							newStruc.m_strTitle = value; 
						}
			    break;
				    // Keeps the whole split row for this record so SaveToFile can take each
				    // unknown column's cell by its position.
				    case "NODEFINE":
				        cellList[newStruc] = aVecLine;
				        break;
				    }
				    j++;
                }
                // The first repeated ID ends the load with false; rows added before it stay in
                // m_hTblTask.
                if (_AddItem(newStruc.m_nID, newStruc) != true)
                {
                    textBytes = null;
                    return false;
                }
            }
		    LSLog.Log(LSLogTag.PUBLIC, String.Format("Load File{0} ok, {1} lines, {2} cols",
				    m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Writes the first two kept lines, then every record as tab-separated cells, overwriting
        /// filePath in UTF-16; it returns at once if no disk load has set filePath.
        /// </summary>
        public void SaveToFile()
	    {
		    if (string.IsNullOrEmpty(filePath)) return;
		    sb= new StringBuilder();
		    sb.Append(oVecLines[0]);
		    sb.AppendLine ();
		    sb.Append(oVecLines[1]);
		    sb.AppendLine ();
		    foreach (KeyValuePair<int, StrucCTblTaskActivation> pair in m_hTblTaskActivation)
            {
                StrucCTblTaskActivation newStruc = pair.Value;
			    List<int> rows;
			    bool skip = spaceList.TryGetValue(newStruc, out rows);
			    int j = 0;
			    int len = anIndex.Count;
                while(j < len)
			    {
				    // Columns noted as empty during the load are written empty even if the field
				    // has changed since.
				    if (skip && rows.Contains(j))
				    {
					    sb.Append("");
					    if (j < anIndex.Count-1) sb.Append("\t");
					    else sb.Append("\r\n");
					    j++;
					    continue;
				    }
				    switch (anIndex[j])
				    {
					    case "ID":
						    sb.Append(newStruc.m_nID.ToString());
					    break;
					    case "Activation":
						    sb.Append(newStruc.m_nActivation.ToString());
					    break;
					    case "Type":
						    sb.Append(newStruc.m_nType.ToString());
					    break;
					    case "Reward":
						    sb.Append(newStruc.m_strReward.ToString());
					    break;
					    case "Title":
						    sb.Append(newStruc.m_strTitle.ToString());
					    break;
					    // Unknown columns copy the kept cell at the same position, or write
					    // nothing when no row was kept.
					    case "NODEFINE":
						    string[] cells;
						    if (cellList.TryGetValue(newStruc, out cells) && j < cells.Length) sb.Append(cells[j]);
					    break;
				    }
				    if (j < anIndex.Count - 1) sb.Append("\t");
				    else
				    {
					    sb.Append("\r\n");
				    }
				    j++;
			    }
		    }
		    // Resets attributes such as read-only so the StreamWriter can overwrite the file.
		    if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
		    StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
		    sw.Write(sb);
		    sw.Close();
		    sw.Dispose();		
	    }
        public StrucCTblTaskActivation Get(int nID)
        {
            if(m_hTblTaskActivation.ContainsKey(nID))
                 return m_hTblTaskActivation[nID];
			return null;
        }

	    /// <summary>
	    /// Rejects an ID that is already present, logging it as uint, so -1 shows as 4294967295.
	    /// </summary>
	    public bool _AddItem(int nID, StrucCTblTaskActivation poItem)
        {
			if (Get(nID) != null) {
				LSLog.LogErrorFormat (string.Format ("Load File {0} failed, nID {1} repeat", m_strFile,
						((uint)nID)));
				return false;
			}

            m_hTblTaskActivation.Add(nID, poItem);
            return true;
        }



	    /// <summary>
	    /// Set only by a disk read in LoadFromFile; SaveToFile writes to this path.
	    /// </summary>
	    private string filePath;
	    /// <summary>
	    /// Every line read by the last load; SaveToFile copies the lines at indices 0 and 1.
	    /// </summary>
	    private List<string> oVecLines;
	    public StringBuilder sb;
        /// <summary>
        /// Bytes for the next LoadFromFile, cleared when a load finishes or stops on a repeated ID.
        /// </summary>
        private byte[] textBytes;
    }
}
