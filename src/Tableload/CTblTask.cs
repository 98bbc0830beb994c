/*
 * Loads the task table, a tab-separated text held as bytes, into StrucCTblTask records keyed by
 * TaskID, and can write those records back to the text file. Bytes come either from
 * PreLoadFileBundle, which stores them for the next LoadFromFile, or from a disk read inside
 * LoadFromFile; each load clears the bytes afterwards, so a later load reads again. LoadFromFile
 * maps each header column to a known key or to NODEFINE in anIndex, notes empty integer cells in
 * spaceList and keeps whole rows that have unknown columns in cellList. SaveToFile uses all three
 * so that empty cells stay empty and unknown columns keep their text. SaveToFile depends on an
 * earlier LoadFromFile that read from disk, because only that sets the path, and it reuses the
 * first two lines that load kept.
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
    public class CTblTask
    {
        /// <summary>
        /// Table path relative to the data root; LoadFromFile cuts off its first nine characters,
        /// the "gamedata/" prefix, to build the disk path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata" + "/table/task";

        /// <summary>
        /// Parsed records keyed by TaskID, filled only through _AddItem, which rejects a repeated
        /// ID.
        /// </summary>
        public Dictionary<int, StrucCTblTask> m_hTblTask = new Dictionary<int, StrucCTblTask>();

        /// <summary>
        /// Maps each column position in the header to its column name, storing "NODEFINE" for
        /// unknown names; its count sets how many cells each row is read and written with.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// For each record, the column positions of integer cells that were empty in the file, so
        /// SaveToFile writes them empty instead of as 0.
        /// </summary>
        private Dictionary<StrucCTblTask, List<int>> spaceList = new Dictionary<StrucCTblTask, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblTask, string[]> cellList = new Dictionary<StrucCTblTask, string[]>();

        /// <summary>
        /// Column names this class knows; a header name not in this list is mapped to "NODEFINE"
        /// and its cells are kept on load and written back on save.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "TaskID","Desc","TaskName","TaskDescription","TaskDetail","TaskType","LevelLimit","PreTask","NextTask","StartCondition","FinishCondition","StartDialog","FinishDialog","FinishEvent","AwardID","FinishType","PlaceHolder","TaskJump"
        };
        /// <summary>
        /// Starts an asynchronous bundle load; when the bytes arrive they are kept in textBytes for
        /// the next LoadFromFile, and the callback then receives m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
           
            // Puts the area name in place of a $area$ token when the table path contains one.
            var custonFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(custonFile, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        /// <summary>
        /// Rebuilds all table state from the bytes and returns false when no bytes are available or
        /// a TaskID repeats; on that failure the records added before the repeat stay in
        /// m_hTblTask.
        /// </summary>
        public bool LoadFromFile(string path = "",string area = "land")
        {
            m_hTblTask.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var custonFile = m_strFile.Replace("$area$", area);
            // Bytes left by PreLoadFileBundle are used as they are; only a disk read sets
            // filePath, so after a bundle load filePath keeps any earlier value.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, custonFile);
                // Example: path "D:/proj/" gives "D:/proj/" + "tbdata/table/task" + ".txt" =
                // "D:/proj/tbdata/table/task.txt".
                filePath = path + custonFile.Substring(9) + ".txt";
            }
            if (textBytes == null)
            {
                return false;
            }
            Stream Input = new MemoryStream(textBytes);
            StreamReader oStreamReader = new StreamReader(Input);

            string strLine = oStreamReader.ReadLine();

            // The first line is kept apart from the data rows and copied unchanged by SaveToFile.
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = oStreamReader.ReadLine();
                // Blank lines are logged and still kept, but skipped as rows.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null) oVecLines.Add(strLine);
            }
            oStreamReader.Close();
            // The second line of the file holds the tab-separated column names, so the file needs
            // at least two lines for this index to exist.
            string[] aKeys =   oVecLines[1].Split('\t');
            // A count mismatch is only logged; loading goes on with the header as found.
            if(aKeys.Length!=keyList.Count)
            {
                LSLog.Log(LSLogTag.PUBLIC,
                    String.Format(
                        "File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",
                        m_strFile));
            }
            // Every header position gets an entry, so anIndex.Count equals the header's column
            // count.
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
            // Data starts on the third line; i + 1 in error messages is therefore the 1-based line
            // number in the file.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
                    continue;
                // Cells beyond the header width are dropped by the break below; a row with fewer
                // cells leaves the remaining fields as the new record had them.
                string[] aVecLine = oVecLines[(int) i].Split('\t');
                StrucCTblTask newStruc = new StrucCTblTask();
			    int j = 0;
			    int size = aVecLine.Length;	
                while (j< size)
                {
                    string value = aVecLine[j];
                    if (j > anIndex.Count - 1)
                    {
                        break;
                    }
				    switch (anIndex[j]) 
				    {		
                     // An empty TaskID becomes 0 and its column is noted in spaceList; text that
                     // fails to parse is logged and also ends as 0, because int.TryParse writes 0
                     // on failure.
                     case "TaskID": 
                        if (value.Length > 0) 
                        {
						    if (!int.TryParse (value, out newStruc.m_nTaskID)) {
								if (!string.IsNullOrEmpty(value))
									LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTaskID");
						}
					} else {
						newStruc.m_nTaskID = 0;
						List<int> rows;
						// spaceList is keyed by this record object, so the first empty integer
						// cell in a row creates the list and later ones append to it. Example: if
						// the header follows keyList order, empty TaskType and NextTask cells give
						// [5, 8].
						if (spaceList.TryGetValue(newStruc, out rows)) {
							rows.Add(j);
						} else {
							rows = new List<int> ();
							rows.Add(j);
							spaceList.Add (newStruc, rows);
						}
					}
			    break;
                     // String columns store the cell text unchanged, empty text included.
                     case "Desc": 
                     if (aKeys.Length > j) 
						{
							newStruc.m_strDesc = value; 
						}
			    break;
                     case "TaskName": 
                     if (aKeys.Length > j) 
						{
							newStruc.m_strTaskName = value; 
						}
			    break;
                     case "TaskDescription": 
                     if (aKeys.Length > j) 
						{
							newStruc.m_strTaskDescription = value; 
						}
			    break;
                     case "TaskDetail": 
                     if (aKeys.Length > j) 
						{
							newStruc.m_strTaskDetail = value; 
						}
			    break;
                     case "TaskType": 
                        if (value.Length > 0) 
                        {
						    if (!int.TryParse (value, out newStruc.m_nTaskType)) {
								if (!string.IsNullOrEmpty(value))
									LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTaskType");
						}
					} else {
						newStruc.m_nTaskType = 0;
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
                     case "LevelLimit": 
                        if (value.Length > 0) 
                        {
						    if (!int.TryParse (value, out newStruc.m_nLevelLimit)) {
								if (!string.IsNullOrEmpty(value))
									LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevelLimit");
						}
					} else {
						newStruc.m_nLevelLimit = 0;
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
                     case "PreTask": 
                     if (aKeys.Length > j) 
						{
							newStruc.m_strPreTask = value; 
						}
			    break;
                     case "NextTask": 
                        if (value.Length > 0) 
                        {
						    if (!int.TryParse (value, out newStruc.m_nNextTask)) {
								if (!string.IsNullOrEmpty(value))
									LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNextTask");
						}
					} else {
						newStruc.m_nNextTask = 0;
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
                     case "StartCondition": 
                     if (aKeys.Length > j) 
						{
							newStruc.m_strStartCondition = value; 
						}
			    break;
                     case "FinishCondition": 
                     if (aKeys.Length > j) 
						{
							newStruc.m_strFinishCondition = value; 
						}
			    break;
                     case "StartDialog": 
                        if (value.Length > 0) 
                        {
						    if (!int.TryParse (value, out newStruc.m_nStartDialog)) {
								if (!string.IsNullOrEmpty(value))
									LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStartDialog");
						}
					} else {
						newStruc.m_nStartDialog = 0;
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
                     case "FinishDialog": 
                        if (value.Length > 0) 
                        {
						    if (!int.TryParse (value, out newStruc.m_nFinishDialog)) {
								if (!string.IsNullOrEmpty(value))
									LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFinishDialog");
						}
					} else {
						newStruc.m_nFinishDialog = 0;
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
                     case "FinishEvent": 
                        if (value.Length > 0) 
                        {
						    if (!int.TryParse (value, out newStruc.m_nFinishEvent)) {
								if (!string.IsNullOrEmpty(value))
									LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFinishEvent");
						}
					} else {
						newStruc.m_nFinishEvent = 0;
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
                     case "AwardID": 
                     if (aKeys.Length > j) 
						{
							newStruc.m_strAwardID = value; 
						}
			    break;
                     case "FinishType": 
                     if (aKeys.Length > j) 
						{
							newStruc.m_strFinishType = value; 
						}
			    break;
                     case "PlaceHolder": 
                     if (aKeys.Length > j) 
						{
							newStruc.m_strPlaceHolder = value; 
						}
			    break;
                    case "TaskJump":
						if (aKeys.Length > j) 
						{
							newStruc.m_strTaskJump = value; 
						}
			        break;		
				    // Stores the whole split row for this record, with repeated unknown columns
				    // storing the same array again, so SaveToFile can find each unknown cell by
				    // its column position.
				    case "NODEFINE":
				        cellList[newStruc] = aVecLine;
				        break;
				    }
				    j++;
                }
                // A repeated TaskID stops the load at this row and clears textBytes, so the next
                // load reads the bytes again.
                if (_AddItem(newStruc.m_nTaskID, newStruc) != true)
                {
                    textBytes = null;
                    return false;
                }
            }
		    // The logged column count is the size of keyList, not the size of the header.
		    LSLog.Log(LSLogTag.PUBLIC, String.Format("Load File{0} ok, {1} lines, {2} cols",
				    m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Overwrites filePath with the first two stored lines, then one line per record with
        /// anIndex.Count cells; empty lines from the source are not written back.
        /// </summary>
        public void SaveToFile()
	    {
		    // Does nothing until a disk load has set filePath.
		    if (string.IsNullOrEmpty(filePath)) return;
		    sb= new StringBuilder();
		    sb.Append(oVecLines[0]);
		    // The first two lines end with Environment.NewLine, while the data rows end with
		    // "\r\n".
		    sb.AppendLine ();
		    sb.Append(oVecLines[1]);
		    sb.AppendLine ();
		    // Rows are written in m_hTblTask's enumeration order.
		    foreach (KeyValuePair<int, StrucCTblTask> pair in m_hTblTask)
            {
                StrucCTblTask newStruc = pair.Value;
			    List<int> rows;
			    bool skip = spaceList.TryGetValue(newStruc, out rows);
			    int j = 0;
			    int len = anIndex.Count;
                while(j < len)
			    {
				    // A cell noted as empty during the load is written empty, whatever the field
				    // holds now.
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
					    case "TaskID":
						    sb.Append(newStruc.m_nTaskID.ToString());
					    break;
					    case "Desc":
						    sb.Append(newStruc.m_strDesc.ToString());
					    break;
					    case "TaskName":
						    sb.Append(newStruc.m_strTaskName.ToString());
					    break;
					    case "TaskDescription":
						    sb.Append(newStruc.m_strTaskDescription.ToString());
					    break;
					    case "TaskDetail":
						    sb.Append(newStruc.m_strTaskDetail.ToString());
					    break;
					    case "TaskType":
						    sb.Append(newStruc.m_nTaskType.ToString());
					    break;
					    case "LevelLimit":
						    sb.Append(newStruc.m_nLevelLimit.ToString());
					    break;
					    case "PreTask":
						    sb.Append(newStruc.m_strPreTask.ToString());
					    break;
					    case "NextTask":
						    sb.Append(newStruc.m_nNextTask.ToString());
					    break;
					    case "StartCondition":
						    sb.Append(newStruc.m_strStartCondition.ToString());
					    break;
					    case "FinishCondition":
						    sb.Append(newStruc.m_strFinishCondition.ToString());
					    break;
					    case "StartDialog":
						    sb.Append(newStruc.m_nStartDialog.ToString());
					    break;
					    case "FinishDialog":
						    sb.Append(newStruc.m_nFinishDialog.ToString());
					    break;
					    case "FinishEvent":
						    sb.Append(newStruc.m_nFinishEvent.ToString());
					    break;
					    case "AwardID":
						    sb.Append(newStruc.m_strAwardID.ToString());
					    break;
					    case "FinishType":
						    sb.Append(newStruc.m_strFinishType.ToString());
					    break;
					    case "PlaceHolder":
						    sb.Append(newStruc.m_strPlaceHolder.ToString());
					    break;
					    case "TaskJump":
						    sb.Append(newStruc.m_strTaskJump.ToString());
					    break;
					    // Unknown columns take the cell at the same position from the row kept
					    // during the load; with no kept row, or a row too short, the cell stays
					    // empty.
					    case "NODEFINE":
						    string[] cells;
						    if (cellList.TryGetValue(newStruc, out cells) && j < cells.Length) sb.Append(cells[j]);
					    break;
				    }
				    // A tab goes between cells and CRLF after the last one, so each row has
				    // exactly anIndex.Count cells.
				    if (j < anIndex.Count - 1) sb.Append("\t");
				    else
				    {
					    sb.Append("\r\n");
				    }
				    j++;
			    }
		    }
		    // Clears attributes such as read-only so that the overwrite can open the file.
		    if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
		    // false makes the writer overwrite instead of append; Encoding.Unicode writes UTF-16
		    // little-endian with a byte-order mark.
		    StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
		    sw.Write(sb);
		    sw.Close();
		    sw.Dispose();		
	    }
        /// <summary>
        /// Returns null for an unknown TaskID instead of throwing.
        /// </summary>
        public StrucCTblTask Get(int nTaskID)
        {
            if(m_hTblTask.ContainsKey(nTaskID))
                 return m_hTblTask[nTaskID];
			return null;
        }

	    /// <summary>
	    /// Adds a record unless its ID is already present. On a repeat it logs the ID cast to uint,
	    /// so -1 appears as 4294967295, and returns false.
	    /// </summary>
	    public bool _AddItem(int nTaskID, StrucCTblTask poItem)
        {
			if (Get(nTaskID) != null) {
				LSLog.LogErrorFormat (string.Format ("Load File {0} failed, nTaskID {1} repeat", m_strFile,
						((uint)nTaskID)));
				return false;
			}

            m_hTblTask.Add(nTaskID, poItem);
            return true;
        }



	    /// <summary>
	    /// Disk path of the loaded table, set only when LoadFromFile reads from disk; SaveToFile
	    /// writes to this path.
	    /// </summary>
	    private string filePath;
	    /// <summary>
	    /// Every line of the last load, empty ones included; SaveToFile reuses the lines at indices
	    /// 0 and 1.
	    /// </summary>
	    private List<string> oVecLines;
	    /// <summary>
	    /// Holds the text built by the last SaveToFile.
	    /// </summary>
	    public StringBuilder sb;
        /// <summary>
        /// Bytes waiting for the next LoadFromFile, cleared when a load finishes or stops on a
        /// repeated ID.
        /// </summary>
        private byte[] textBytes;
    }
}
