/*
 * Loads a tab-separated table into m_hTblNewPlayerActivityTask, keyed by the Day column, and can
 * write that table back to its text file. PreLoadFileBundle can supply the bytes ahead of time;
 * otherwise LoadFromFile reads them from disk through tablemgr. LoadFromFile keeps every raw line,
 * maps each header column to a field name through anIndex, and parses each later line into a
 * StrucCTblNewPlayerActivityTask. _AddItem groups the rows: a row whose Day is empty or zero joins
 * the list of the last row that had a key. SaveToFile rebuilds the text from the first two raw
 * lines, the grouped rows, the blank cells kept in spaceList and the unknown columns kept in
 * cellList, so it must follow a LoadFromFile on the same instance.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;


namespace Tableload
{
	public class CTblNewPlayerActivityTask
	{
        /// <summary>
        /// Each key holds the rows that share one Day value. The first item in a list is the row
        /// that carried the key, and the rest are continuation rows in the order they were parsed.
        /// </summary>
        public Dictionary<int, List<StrucCTblNewPlayerActivityTask> > m_hTblNewPlayerActivityTask =
			new Dictionary<int, List<StrucCTblNewPlayerActivityTask>>();		//内容列表
        /// <summary>
        /// Maps each column position to its header name. Columns whose header is not in keyList are
        /// mapped to "NODEFINE", so their cells are kept on load and written back on save.
        /// </summary>
        private Dictionary<Int32, string> anIndex = new Dictionary<Int32, string>();									//关键字索引
        /// <summary>
        /// For each parsed row, this holds the column positions of its integer cells that were
        /// empty in the file. Those cells load as 0, but SaveToFile writes them empty again, so a
        /// blank cell stays blank after a load and save.
        /// </summary>
        private Dictionary<StrucCTblNewPlayerActivityTask, List<Int32>> spaceList = new Dictionary<StrucCTblNewPlayerActivityTask, List<Int32>>(); //空白格
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblNewPlayerActivityTask, string[]> cellList = new Dictionary<StrucCTblNewPlayerActivityTask, string[]>();
		/// <summary>
		/// These are the header names that map to fields. The number of names is compared with the
		/// file's column count only to log a warning.
		/// </summary>
		public List<string> keyList = new List<string> { "Day", "DayTabName", "SubTabID", "SubTabName", "TaskID", "TaskName", "TaskType", "TaskCondition", "TaskDesc", "TaskReward", "Exp", "TaskJump" }; //所有关键字

		/// <summary>
		/// This is the disk path used by SaveToFile. Only LoadFromFile's disk branch sets it.
		/// </summary>
		private string filePath;
        /// <summary>
        /// Holds every line read from the file, blank lines included. Index 0 is the first line,
        /// index 1 is the header of column names, and data rows start at index 2.
        /// </summary>
        private List<string> oVecLines;										//原始行数据
        /// <summary>
        /// Holds the text built by the last SaveToFile call, and it is left in place after the
        /// write.
        /// </summary>
        public StringBuilder sb;
		
		/// <summary>
		/// These are the bytes handed in by PreLoadFileBundle. When they are set, the next
		/// LoadFromFile parses them instead of reading from disk.
		/// </summary>
		private byte[] textBytes;

        /// <summary>
        /// 预加载配表txt文件
        /// </summary>
        /// <param name="path">远程文件目录</param>
        /// <param name="area">服务器名(商店配表有的使用分服配表)</param>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // m_strFile contains no $area$ token, so area leaves the name unchanged.
            string filename = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filename, (bytes) =>
            {
                textBytes = bytes;
                // Once textBytes is stored, the callback receives m_strFile, not the resolved
                // filename.
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// 从txt文件加载所有记录
        /// </summary>
        /// <returns>true正确, false失败</returns>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All three collections and anIndex are reset so a reload does not keep or mix in rows
            // from the previous load.
            m_hTblNewPlayerActivityTask.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            m_nLastKey = 0;
            oVecLines = new List<string>();

            string filename = m_strFile.Replace("$area$", area);

            // When preloaded bytes are used, filePath keeps whatever an earlier disk load set. On
            // a first load it stays null, and SaveToFile then writes nothing.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
                // Substring(9) drops the first nine characters of the name. For example,
                // "gamedata/tbdata/table/newplayeractivitytask" becomes
                // "tbdata/table/newplayeractivitytask", so a path of "root/" gives
                // "root/tbdata/table/newplayeractivitytask.txt".
                filePath = path + filename.Substring(9) + ".txt";
            }
            // A missing file fails the load before any parsing, and the collections are already
            // empty at this point.
            if (textBytes == null) return false;

            Stream stream = new MemoryStream(textBytes);            
            StreamReader sr = new StreamReader(stream);         //表结构定义

            // The first line is stored even if it is null. The text needs at least two lines,
            // because oVecLines[1] is read below without a check.
            string strLine = sr.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)                         //加载所有行
            {
                strLine = sr.ReadLine();
                // Blank lines are logged and kept, but skipped as rows, so they join no key.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (strLine != null) oVecLines.Add(strLine);
            }
            sr.Close();

            // The meaning of each column comes from this header and not from keyList order, so the
            // file's columns may appear in any order.
            string[] acolumns = oVecLines[1].Split('\t');                   //加载第一行，定义了关键字的列表
            // A mismatch in the column count only logs a warning, and parsing goes on with the
            // columns the file actually has.
            if (acolumns.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Warning, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (UInt32 i = 0; i < acolumns.Length; i++)
            {
                string key = acolumns[i];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Warning, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, acolumns[i]));
                    key = "NODEFINE";                    
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                    anIndex.Add((int)i, key);
            }
             

            // Parsing starts after the header. In the error logs, i + 1 is the 1-based line number
            // in the file.
            for (UInt32 i = 2; i < oVecLines.Count; i++)                    //加载以下函数内容
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Cells beyond the header's width are ignored by the break below. A shorter line
                // leaves its remaining fields at the values a new StrucCTblNewPlayerActivityTask
                // starts with.
                string[] data = oVecLines[(int)i].Split('\t');
                StrucCTblNewPlayerActivityTask newItem = new StrucCTblNewPlayerActivityTask();            

                {
                    int nItemIndex = 0;
                    foreach (string strItemData in data)
                    {
                        if (nItemIndex > anIndex.Count - 1)	{ break; }

                        switch(anIndex[nItemIndex])//根据对应的字符串索引读取文件对应资料
                        {
							case "Day":
								// Integer columns all follow one pattern. A non-empty cell that
								// TryParse rejects logs an error and stays 0, because TryParse
								// writes 0 on failure. An empty cell is set to 0 and its column
								// goes into spaceList. For example, a Day of "abc" and an empty
								// Day both load as 0, and the row then joins the previous Day in
								// _AddItem.
								if (strItemData.Length > 0)
								{
									if (!int.TryParse(strItemData, out newItem.m_nDay))
									{ if (!string.IsNullOrEmpty(strItemData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDay"); }
								}
								else
								{
									newItem.m_nDay = 0;
									List<int> ls_list;
									// A row's first empty integer cell creates its list, and later
									// empty cells in the same row append to it.
									if (spaceList.TryGetValue(newItem, out ls_list))
									{
										ls_list.Add(nItemIndex);
									}
									else
									{
										ls_list = new List<int>();
										ls_list.Add(nItemIndex);
										spaceList.Add(newItem, ls_list);
									}
								}
								break;
							// Text columns copy the cell as it is, even when it is empty, so they
							// need no spaceList entry.
							case "DayTabName":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strDayTabName = strItemData;
								}
								break;
							case "SubTabID":
								if (strItemData.Length > 0)
								{
									if (!int.TryParse(strItemData, out newItem.m_nSubTabID))
									{ if (!string.IsNullOrEmpty(strItemData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSubTabID"); }
								}
								else
								{
									newItem.m_nSubTabID = 0;
									List<int> ls_list;
									if (spaceList.TryGetValue(newItem, out ls_list))
									{
										ls_list.Add(nItemIndex);
									}
									else
									{
										ls_list = new List<int>();
										ls_list.Add(nItemIndex);
										spaceList.Add(newItem, ls_list);
									}
								}
								break;
							case "SubTabName":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strSubTabName = strItemData;
								}
								break;
							case "TaskID":
								if (strItemData.Length > 0)
								{
									if (!int.TryParse(strItemData, out newItem.m_nTaskID))
									{ if (!string.IsNullOrEmpty(strItemData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTaskID"); }
								}
								else
								{
									newItem.m_nTaskID = 0;
									List<int> ls_list;
									if (spaceList.TryGetValue(newItem, out ls_list))
									{
										ls_list.Add(nItemIndex);
									}
									else
									{
										ls_list = new List<int>();
										ls_list.Add(nItemIndex);
										spaceList.Add(newItem, ls_list);
									}
								}
								break;
							case "TaskName":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strTaskName = strItemData;
								}
								break;
							case "TaskType":
								if (strItemData.Length > 0)
								{
									if (!int.TryParse(strItemData, out newItem.m_nTaskType))
									{ if (!string.IsNullOrEmpty(strItemData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTaskType"); }
								}
								else
								{
									newItem.m_nTaskType = 0;
									List<int> ls_list;
									if (spaceList.TryGetValue(newItem, out ls_list))
									{
										ls_list.Add(nItemIndex);
									}
									else
									{
										ls_list = new List<int>();
										ls_list.Add(nItemIndex);
										spaceList.Add(newItem, ls_list);
									}
								}
								break;
							case "TaskCondition":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strTaskCondition = strItemData;
								}
								break;
							case "TaskDesc":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strTaskDesc = strItemData;
								}
								break;
							case "TaskReward":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strTaskReward = strItemData;
								}
								break;
							case "Exp":
								if (strItemData.Length > 0)
								{
									if (!int.TryParse(strItemData, out newItem.m_nExp))
									{ if (!string.IsNullOrEmpty(strItemData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nExp"); }
								}
								else
								{
									newItem.m_nExp = 0;
									List<int> ls_list;
									if (spaceList.TryGetValue(newItem, out ls_list))
									{
										ls_list.Add(nItemIndex);
									}
									else
									{
										ls_list = new List<int>();
										ls_list.Add(nItemIndex);
										spaceList.Add(newItem, ls_list);
									}
								}
								break;
							case "TaskJump":
								if ( acolumns.Length > nItemIndex)
								{
									newItem.m_strTaskJump = strItemData;
								}
								break;
                            // The whole split line is stored, not just this cell, so SaveToFile
                            // can pick any unknown cell by its column position. A row with several
                            // unknown columns stores the same array again.
                            case "NODEFINE":
                                cellList[newItem] = data;
                                break;
                        }
                        nItemIndex++;
                    }

                    // The row is keyed by its parsed Day. A zero Day, whether the cell was empty
                    // or unparseable, makes it a continuation of the previous key.
                    if (!_AddItem(newItem.m_nDay, newItem))
                    {
                        textBytes = null;
                        // When false is returned, the rows accepted before the rejected one remain
                        // in m_hTblNewPlayerActivityTask.
                        return false;
                    }
                }
                
            }
			LSLog.Log(LSLogTag.Warning, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			// The bytes are dropped here and on a failed row above, so the next LoadFromFile
			// reads from disk unless PreLoadFileBundle runs again.
			textBytes = null;
            return true;
        }

        //保存文件
        public void SaveToFile()
        {
            // Saving needs a path set by a disk load. It also reads oVecLines, anIndex, spaceList
            // and cellList, so it has to come after a LoadFromFile on this instance.
            if (string.IsNullOrEmpty(filePath)) return;

            sb = new StringBuilder();
            // The first line and the header are written back exactly as read, so the column order
            // on disk does not change even though the rows are rebuilt from their fields.
            sb.Append(oVecLines[0]);
            // These two lines end with Environment.NewLine, while the data rows below end with
            // "\r\n".
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows are written grouped by key, and each group's continuation rows follow right
            // after its keyed row.
            foreach (KeyValuePair<Int32, List<StrucCTblNewPlayerActivityTask>> item in m_hTblNewPlayerActivityTask)
            {
                 for (int m = 0; m < item.Value.Count; m++)
                 {
                    StrucCTblNewPlayerActivityTask oItem = item.Value[m];

                    
                    List<int> ls_list;
                    // bWrite is true when the row had empty integer cells at load, and ls_list
                    // then holds their column positions.
                    bool bWrite = spaceList.TryGetValue(oItem, out ls_list);

                    // The column count comes from the header read at load, so unknown columns are
                    // written as well.
                    int nMaxCol = anIndex.Count;
                    for (Int32 i = 0; i < nMaxCol; i++)
                    {
                        // A recorded empty cell is written empty, except the first cell of a
                        // group's first row, which always goes through the switch. For example, a
                        // continuation row (m = 1) whose Exp was blank gets an empty Exp cell, not
                        // "0".
                        if ((m != 0 || i != 0) && (bWrite && ls_list.Contains(i)))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch(anIndex[i])
                            {
								case "Day":
									// Only the keyed row writes its Day. Continuation rows get an
									// empty Day cell, which makes the next load put them under the
									// same key again. For example, Day 3 with two rows writes "3"
									// once and one empty Day cell.
									if (m == 0) sb.Append(oItem.m_nDay.ToString()); else sb.Append("");
									break;
								case "DayTabName":
											sb.Append(oItem.m_strDayTabName.ToString());
									break;
								case "SubTabID":
											sb.Append(oItem.m_nSubTabID.ToString());
									break;
								case "SubTabName":
											sb.Append(oItem.m_strSubTabName.ToString());
									break;
								case "TaskID":
											sb.Append(oItem.m_nTaskID.ToString());
									break;
								case "TaskName":
											sb.Append(oItem.m_strTaskName.ToString());
									break;
								case "TaskType":
											sb.Append(oItem.m_nTaskType.ToString());
									break;
								case "TaskCondition":
											sb.Append(oItem.m_strTaskCondition.ToString());
									break;
								case "TaskDesc":
											sb.Append(oItem.m_strTaskDesc.ToString());
									break;
								case "TaskReward":
											sb.Append(oItem.m_strTaskReward.ToString());
									break;
								case "Exp":
											sb.Append(oItem.m_nExp.ToString());
									break;
								case "TaskJump":
											sb.Append(oItem.m_strTaskJump.ToString());
									break;
								case "NODEFINE":
									string[] cells;
									// The cell comes from the stored line at the same position. If
									// the row has no stored line, or its line is shorter than this
									// position, the cell is written empty.
									if (cellList.TryGetValue(oItem, out cells) && i < cells.Length) sb.Append(cells[i]);
									break;
                            }
                        }
                        // Cells are separated by tabs, and every row, including the last one, ends
                        // with "\r\n".
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            // Clears a read-only attribute so the overwrite can succeed. This is skipped if the
            // file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The whole file is rewritten as UTF-16 text (Encoding.Unicode).
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

		//按关键字查找
        public List<StrucCTblNewPlayerActivityTask> Get(Int32 nDay)
        {
            // Returns the stored list itself, so changes made through it are picked up by a later
            // SaveToFile. Returns null when the Day has no entry.
            if (m_hTblNewPlayerActivityTask.ContainsKey(nDay))
                return m_hTblNewPlayerActivityTask[nDay];
            else
                return null;
        }

		//加载内部使用，检测同一文件里关键字错误相同问题
        public bool _AddItem(Int32 nDay, StrucCTblNewPlayerActivityTask poItem)
        {
            // Zero means the row had no usable key, so it borrows the last one. For example, rows
            // with Day 1, empty and 2 give key 1 two items and key 2 one item. An empty Day on the
            // first data row has nothing to borrow, so the load fails.
            if (nDay == 0)
            {
                // m_nLastKey is static, so it is shared by all instances. LoadFromFile resets it
                // to 0.
                nDay = m_nLastKey;
                if (nDay == 0)
                {                	
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));                    
                    return false;
                }
                // The borrowed key is written into the row, so its Day field matches the list it
                // joins.
                poItem.m_nDay = nDay;
                Get(nDay).Add(poItem);
            }
            else
            {
                // A non-zero key that already has a list is a duplicate, and the load stops
                // instead of merging two groups.
                if (Get(nDay) != null)
                {                    
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, nDay:{1} is repeated!", m_strFile, nDay));                    
                    return false;
                }
                else
                {
                    List<StrucCTblNewPlayerActivityTask> oList = new List<StrucCTblNewPlayerActivityTask>();
                    oList.Add(poItem);
                    m_hTblNewPlayerActivityTask.Add(nDay, oList);
                }
                // Only keyed rows update m_nLastKey, so a run of continuation rows all join the
                // same key.
                m_nLastKey = nDay;
            }
            return true;
        }

        /// <summary>
        /// This is the table name passed to the loaders. The disk file is this name without its
        /// first nine characters, plus ".txt".
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/newplayeractivitytask";	//文件名字
        public static Int32 m_nLastKey = 0;													//记录最后关键字
	}
}
