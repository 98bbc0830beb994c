/*
 * Loads the honor table from tab-separated text into m_hTblHonor, keyed by the ID column, and can
 * write the loaded rows back out. The bytes come from PreLoadFileBundle's asynchronous bundle read
 * or, when none are waiting, from LoadFromFile's own text read, which is the only step that sets
 * the save path. LoadFromFile keeps the raw lines and maps each header position to a known column
 * name in anIndex. For each row it also records which integer cells were blank (spaceList) and the
 * raw cells of rows that have unknown columns (cellList). SaveToFile reads all of these to rebuild
 * each line in the source column order, so it depends on an earlier LoadFromFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;
using System.Linq;
namespace Tableload
{
    /// <summary>
    /// 称号表 
    /// </summary>
    public class CTblHonor
    {
        /// <summary>
        /// Rows keyed by the parsed ID. Get and _AddItem read it and SaveToFile writes from it.
        /// Because it is public, any row changed here is what the next save writes.
        /// </summary>
        public Dictionary<int, StrucCTblHonor> m_hTblHonor = new Dictionary<int, StrucCTblHonor>(); //UID索引

        /// <summary>
        /// Maps each column position in the header row to its known key, or to "NODEFINE" when the
        /// header names a column absent from keyList. It is cleared at the start of each load.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        
        /// <summary>
        /// For each row object, the header positions of integer cells that were empty in the file.
        /// The loader stores 0 in the field, and SaveToFile writes these positions back as empty
        /// cells rather than "0", so a blank cell stays blank across a load and save.
        /// </summary>
        private Dictionary<StrucCTblHonor, List<int>> spaceList = new Dictionary<StrucCTblHonor, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblHonor, string[]> cellList = new Dictionary<StrucCTblHonor, string[]>();
        
        /// <summary>
        /// Assigned only when LoadFromFile reads the text itself. A load fed by PreLoadFileBundle
        /// leaves the earlier value in place, and SaveToFile does nothing while this is null or
        /// empty.
        /// </summary>
        private string filePath = null;//保存文件路径

		/// <summary>
		/// Every line from the last load, blank ones included. Index 0 is the first line, index 1
		/// the header, and data starts at index 2. SaveToFile copies indexes 0 and 1 verbatim.
		/// </summary>
		private List<string> oVecLines;//当前数据行

		/// <summary>
		/// Holds the text built by the last SaveToFile; each call replaces it.
		/// </summary>
		public StringBuilder sb;

        // 文件路径
        public static string m_strFile = "gamedata/tbdata/table/honor";

        /// <summary>
        /// The column names the parser understands. Header names outside this list map to NODEFINE,
        /// and a header count that differs from this list's count only logs a rebuild notice.
        /// </summary>
        public List<string> keyList = new List<string> { "ID",
"Name",
"NameDes",
"Tittle",
"TittleDes",
"Description",
"TaskDes",
"Icon",
"IconDi",
"Prize",
"TableType",
"SubType",
"SubTypeName",
"HonorType",
"JumpType",
"Condition",
"ExtraParam",
"ResetType",
"Period",
"SortID",
"IsGlobal",
"GlobalMax",
"HonorGroup",
"ShowEffect",
"IsNotice",
 };
        /// <summary>
        /// Raw table bytes. PreLoadFileBundle fills this and LoadFromFile uses it when set, then
        /// nulls it on success and on a duplicate key, so each preload feeds one load.
        /// </summary>
        private byte[] textBytes;

        #region 预加载文件

        /// <summary>
        /// Starts an asynchronous bundle read. When it finishes, the bytes are kept for the next
        /// LoadFromFile and callback receives m_strFile. A LoadFromFile that runs before completion
        /// reads the text file instead, and the late bytes then serve the load after it.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // The shown m_strFile contains no $area$ token, so the area argument leaves the path
            // unchanged.
            string fullPath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fullPath, (bytes) =>
            {
                // The bytes are only stored here; parsing waits for LoadFromFile.
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        #endregion

		//加载配置文件
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Every per-load collection is reset first, so rows, the header map and the blank and
			// cell records from an earlier load never mix with this one.
			m_hTblHonor.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();


			var fullPath = m_strFile.Replace("$area$", area);
			// Preloaded bytes take priority. Only without them is the text read here and the save
			// path recorded.
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fullPath);
				// Dropping the first nine characters removes "gamedata/". With path "" the save
				// target is "tbdata/table/honor.txt"; with path "out/" it is
				// "out/tbdata/table/honor.txt".
				filePath = path + fullPath.Substring(9) + ".txt";
			}

			// A missing table returns false after the collections were already cleared, so the
			// previous contents are gone.
			if (textBytes == null)
				return false;

			Stream stream = new MemoryStream(textBytes);
			// With no encoding argument, StreamReader detects a byte-order mark and otherwise
			// reads UTF-8.
			StreamReader reader = new StreamReader(stream);

			// The first line is stored before the loop, so oVecLines index n always holds file
			// line n + 1.
			var strLine = reader.ReadLine();
			oVecLines.Add(strLine);

			while (strLine != null)
			{
				strLine = reader.ReadLine();

				// Blank or whitespace-only lines are logged and kept, but skipped as records. The
				// logged row number is 1-based.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

				// Lines after the first are added only while not null, so the end-of-stream null
				// is never stored.
				if (strLine != null)
					oVecLines.Add(strLine);
			}

			reader.Close();

			// The header is the second line, and the first line is kept only for saving. The text
			// must have at least two lines for this index to exist.
			string[] head = oVecLines[1].Split('\t');

			// A mismatch is only logged. Columns are still matched by name below, so reordered or
			// extra columns still load.
			if (head.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			// Adds one anIndex entry per header cell, so afterwards anIndex.Count equals
			// head.Length.
			for (uint n = 0; n < head.Length; ++n)
			{
				string key = head[n];

				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, head[n]));
					// All unknown headers share the NODEFINE marker; their cells are kept raw per
					// row rather than parsed.
					key = "NODEFINE";
				}

				// anIndex is cleared at the start of each load.
				if (anIndex.ContainsKey((int)n))
				{


					anIndex[(int)n] = key;
				}
				else
				{
					anIndex.Add((int)n, key);
				}
			} //n

			// i + 1 is the 1-based file line used in error logs. For example, index 2 logs row 3.
			for (uint i = 2; i < oVecLines.Count; ++i)
			{
				var data = oVecLines[(int)i];
				// Whitespace-only rows create no entry, so a later save drops them.
				if (string.IsNullOrEmpty(data.Trim())) continue;

				// Split keeps empty cells. For example, "5\t\tx" gives three cells with an empty
				// middle one, which is how empty integer cells are detected below.
				string[] cols = data.Split('\t');
				// A fresh row object for each line. The same object is the key in spaceList and
				// cellList, which ties those records to this row.
				StrucCTblHonor strucCTblHonor = new StrucCTblHonor();

                // Cells a short row lacks are never visited, so those fields keep whatever the
                // constructor set.
                for (var t = 0; t < cols.Length; t++)
                {
	                var col = cols[t];
	                // Cells past the last header column are not parsed, and SaveToFile never
	                // writes them.
	                if (t > anIndex.Count - 1)
		                continue;
	                // Dispatch is by header name, so the column order in the file does not matter.
	                // Every integer column follows one pattern: a number is parsed; an empty cell
	                // becomes 0 and its position goes to spaceList; text that fails to parse is
	                // logged, and TryParse leaves 0 in the field.
	                switch (anIndex[t])
	                {
		                // The ID cell becomes the dictionary key. An empty ID gives key 0 and is
		                // recorded as blank, so two rows with empty IDs collide as duplicates.
		                case "ID":
		                {
			                if (col.Length > 0)
			                {
				                // "12" gives 12. "1.5", "abc" or an out-of-range "99999999999"
				                // each give 0 with an error logged, and that 0 is not marked
				                // blank, so a save writes "0" in its place.
				                if (!int.TryParse(col, out strucCTblHonor.m_nID))
				                {
					                // The logged column is the field name without its m_ prefix,
					                // such as "nID", not the header text.
					                if (!string.IsNullOrEmpty(col))
						                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
				                }
			                }
			                else
			                {
				                strucCTblHonor.m_nID = 0;
				                List<int> list;
				                // The first blank cell of a row creates its list and later ones
				                // append. For example, a row blank at positions 10 and 15 ends
				                // with [10, 15].
				                if (spaceList.TryGetValue(strucCTblHonor, out list))
				                {
					                list.Add(t);
				                }
				                else
				                {
					                list = new List<int>();
					                list.Add(t);
					                spaceList.Add(strucCTblHonor, list);
				                }
			                }

			                break;
		                }
		                // Text columns are copied as they are. An empty cell gives an empty string
		                // with no blank mark, and the save writes that empty string back, which
		                // matches the file.
		                case "Name":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonor.m_strName = col;
			                }

			                break;
		                }
		                case "NameDes":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonor.m_strNameDes = col;
			                }

			                break;
		                }
		                case "Tittle":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonor.m_strTittle = col;
			                }

			                break;
		                }
		                case "TittleDes":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonor.m_strTittleDes = col;
			                }

			                break;
		                }
		                case "Description":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonor.m_strDescription = col;
			                }

			                break;
		                }
		                case "TaskDes":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonor.m_strTaskDes = col;
			                }

			                break;
		                }
		                case "Icon":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonor.m_strIcon = col;
			                }

			                break;
		                }
		                case "IconDi":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonor.m_strIconDi = col;
			                }

			                break;
		                }
		                case "Prize":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonor.m_strPrize = col;
			                }

			                break;
		                }
		                // Parsed like ID, but the value is an ordinary field, so repeats across
		                // rows are allowed.
		                case "TableType":
		                {
			                if (col.Length > 0)
			                {
				                if (!int.TryParse(col, out strucCTblHonor.m_nTableType))
				                {
					                if (!string.IsNullOrEmpty(col))
						                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTableType");
				                }
			                }
			                else
			                {
				                strucCTblHonor.m_nTableType = 0;
				                List<int> list;
				                if (spaceList.TryGetValue(strucCTblHonor, out list))
				                {
					                list.Add(t);
				                }
				                else
				                {
					                list = new List<int>();
					                list.Add(t);
					                spaceList.Add(strucCTblHonor, list);
				                }
			                }

			                break;
		                }
		                // Same integer pattern. A blank SubType is saved back as blank even though
		                // the field holds 0.
		                case "SubType":
		                {
			                if (col.Length > 0)
			                {
				                if (!int.TryParse(col, out strucCTblHonor.m_nSubType))
				                {
					                if (!string.IsNullOrEmpty(col))
						                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSubType");
				                }
			                }
			                else
			                {
				                strucCTblHonor.m_nSubType = 0;
				                List<int> list;
				                if (spaceList.TryGetValue(strucCTblHonor, out list))
				                {
					                list.Add(t);
				                }
				                else
				                {
					                list = new List<int>();
					                list.Add(t);
					                spaceList.Add(strucCTblHonor, list);
				                }
			                }

			                break;
		                }
		                case "SubTypeName":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonor.m_strSubTypeName = col;
			                }

			                break;
		                }
		                case "HonorType":
		                {
			                if (col.Length > 0)
			                {
				                if (!int.TryParse(col, out strucCTblHonor.m_nHonorType))
				                {
					                if (!string.IsNullOrEmpty(col))
						                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nHonorType");
				                }
			                }
			                else
			                {
				                strucCTblHonor.m_nHonorType = 0;
				                List<int> list;
				                if (spaceList.TryGetValue(strucCTblHonor, out list))
				                {
					                list.Add(t);
				                }
				                else
				                {
					                list = new List<int>();
					                list.Add(t);
					                spaceList.Add(strucCTblHonor, list);
				                }
			                }

			                break;
		                }
		                case "JumpType":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonor.m_strJumpType = col;
			                }

			                break;
		                }
		                case "Condition":
		                {
			                if (col.Length > 0)
			                {
				                if (!int.TryParse(col, out strucCTblHonor.m_nCondition))
				                {
					                if (!string.IsNullOrEmpty(col))
						                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCondition");
				                }
			                }
			                else
			                {
				                strucCTblHonor.m_nCondition = 0;
				                List<int> list;
				                if (spaceList.TryGetValue(strucCTblHonor, out list))
				                {
					                list.Add(t);
				                }
				                else
				                {
					                list = new List<int>();
					                list.Add(t);
					                spaceList.Add(strucCTblHonor, list);
				                }
			                }

			                break;
		                }
		                case "ExtraParam":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonor.m_strExtraParam = col;
			                }

			                break;
		                }
		                case "ResetType":
		                {
			                if (col.Length > 0)
			                {
				                if (!int.TryParse(col, out strucCTblHonor.m_nResetType))
				                {
					                if (!string.IsNullOrEmpty(col))
						                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nResetType");
				                }
			                }
			                else
			                {
				                strucCTblHonor.m_nResetType = 0;
				                List<int> list;
				                if (spaceList.TryGetValue(strucCTblHonor, out list))
				                {
					                list.Add(t);
				                }
				                else
				                {
					                list = new List<int>();
					                list.Add(t);
					                spaceList.Add(strucCTblHonor, list);
				                }
			                }

			                break;
		                }
		                // Period is a plain int. Nothing here checks its sign or range beyond what
		                // int.TryParse accepts.
		                case "Period":
		                {
			                if (col.Length > 0)
			                {
				                if (!int.TryParse(col, out strucCTblHonor.m_nPeriod))
				                {
					                if (!string.IsNullOrEmpty(col))
						                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPeriod");
				                }
			                }
			                else
			                {
				                strucCTblHonor.m_nPeriod = 0;
				                List<int> list;
				                if (spaceList.TryGetValue(strucCTblHonor, out list))
				                {
					                list.Add(t);
				                }
				                else
				                {
					                list = new List<int>();
					                list.Add(t);
					                spaceList.Add(strucCTblHonor, list);
				                }
			                }

			                break;
		                }
		                // SortID is only stored. Nothing here sorts by it, and SaveToFile does not
		                // order rows by it.
		                case "SortID":
		                {
			                if (col.Length > 0)
			                {
				                if (!int.TryParse(col, out strucCTblHonor.m_nSortID))
				                {
					                if (!string.IsNullOrEmpty(col))
						                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSortID");
				                }
			                }
			                else
			                {
				                strucCTblHonor.m_nSortID = 0;
				                List<int> list;
				                if (spaceList.TryGetValue(strucCTblHonor, out list))
				                {
					                list.Add(t);
				                }
				                else
				                {
					                list = new List<int>();
					                list.Add(t);
					                spaceList.Add(strucCTblHonor, list);
				                }
			                }

			                break;
		                }
		                // IsGlobal parses any integer. Nothing here limits it to 0 or 1.
		                case "IsGlobal":
		                {
			                if (col.Length > 0)
			                {
				                if (!int.TryParse(col, out strucCTblHonor.m_nIsGlobal))
				                {
					                if (!string.IsNullOrEmpty(col))
						                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIsGlobal");
				                }
			                }
			                else
			                {
				                strucCTblHonor.m_nIsGlobal = 0;
				                List<int> list;
				                if (spaceList.TryGetValue(strucCTblHonor, out list))
				                {
					                list.Add(t);
				                }
				                else
				                {
					                list = new List<int>();
					                list.Add(t);
					                spaceList.Add(strucCTblHonor, list);
				                }
			                }

			                break;
		                }
		                case "GlobalMax":
		                {
			                if (col.Length > 0)
			                {
				                if (!int.TryParse(col, out strucCTblHonor.m_nGlobalMax))
				                {
					                if (!string.IsNullOrEmpty(col))
						                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGlobalMax");
				                }
			                }
			                else
			                {
				                strucCTblHonor.m_nGlobalMax = 0;
				                List<int> list;
				                if (spaceList.TryGetValue(strucCTblHonor, out list))
				                {
					                list.Add(t);
				                }
				                else
				                {
					                list = new List<int>();
					                list.Add(t);
					                spaceList.Add(strucCTblHonor, list);
				                }
			                }

			                break;
		                }
		                case "HonorGroup":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonor.m_strHonorGroup = col;
			                }

			                break;
		                }
		                // Same integer pattern as the other numeric columns.
		                case "ShowEffect":
		                {
			                if (col.Length > 0)
			                {
				                if (!int.TryParse(col, out strucCTblHonor.m_nShowEffect))
				                {
					                if (!string.IsNullOrEmpty(col))
						                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShowEffect");
				                }
			                }
			                else
			                {
				                strucCTblHonor.m_nShowEffect = 0;
				                List<int> list;
				                if (spaceList.TryGetValue(strucCTblHonor, out list))
				                {
					                list.Add(t);
				                }
				                else
				                {
					                list = new List<int>();
					                list.Add(t);
					                spaceList.Add(strucCTblHonor, list);
				                }
			                }

			                break;
		                }
		                case "IsNotice":
		                {
			                if (col.Length > 0)
			                {
				                if (!int.TryParse(col, out strucCTblHonor.m_nIsNotice))
				                {
					                if (!string.IsNullOrEmpty(col))
						                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIsNotice");
				                }
			                }
			                else
			                {
				                strucCTblHonor.m_nIsNotice = 0;
				                List<int> list;
				                if (spaceList.TryGetValue(strucCTblHonor, out list))
				                {
					                list.Add(t);
				                }
				                else
				                {
					                list = new List<int>();
					                list.Add(t);
					                spaceList.Add(strucCTblHonor, list);
				                }
			                }

			                break;
		                }
		                // The whole split row is stored once per row, however many unknown columns
		                // it has, so the save can pick cell k by header position. The indexer
		                // overwrites rather than throws when a second unknown column repeats the
		                // store.
		                case "NODEFINE":
		                {
			                cellList[strucCTblHonor] = cols;
			                break;
		                }
	                }

                } //t

				// The ID column is the key, and a missing or empty ID counts as 0. Stopping on a
				// duplicate leaves the table partly filled and clears textBytes.
				if (!_AddItem(strucCTblHonor.m_nID, strucCTblHonor))
				{
					textBytes = null;
					return false;
				}
			} //Set Structure

			// The logged line count includes the first two lines and blank lines, and the column
			// count is keyList's size rather than the header's.
			LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			// Clearing the bytes makes the next load read fresh input, either from the text file
			// or from a new preload.
			textBytes = null;
			return true;
		}

		//保存配置文件
		public void SaveToFile()
		{
			// Nothing is written until a load has read the text file directly and so set the path.
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
            //Write head
			sb.Append(oVecLines[0]);
            // AppendLine uses Environment.NewLine, while data rows end with "\r\n" below; on
            // Windows both are CRLF.
            sb.AppendLine();
			sb.Append(oVecLines[1]);
            sb.AppendLine();

            //Write body
			foreach (var kvp in m_hTblHonor)
			{
                // Rows come out in the dictionary's enumeration order; nothing here sorts them by
                // ID.
                var structCTblHonor = kvp.Value;
                List<int> list;
                // The lookup uses the same row object stored during load. A row put into
                // m_hTblHonor by other means has no entry and is written entirely from its fields.
                bool isSpace = spaceList.TryGetValue(structCTblHonor, out list);

                // Columns are emitted by header position, so the output keeps the source column
                // layout, including "NODEFINE" columns, written from the cells kept on load.
                for (int k = 0, c = anIndex.Count; k < c; k++)
                {
                    // A blank mark takes precedence over the field, so if code later sets a value
                    // on a field that was blank in the file, the save still writes an empty cell.
                    if (isSpace && list.Contains(k))
                    {
                        //有空格直接插入空字符
                        sb.Append("");
                    }
                    else
                    {
                        // Each header position maps to one name, so a column that appears twice in
                        // the header is written twice from the same field.
                        switch (anIndex[k])
                        {
                            case "ID":
                                {
                                    sb.Append(structCTblHonor.m_nID.ToString());
                                }
                                break;
                            // String fields are appended raw, so a tab or line break inside one
                            // would shift the columns or rows of the output.
                            case "Name":
                                {
                                    sb.Append(structCTblHonor.m_strName.ToString());
                                }
                                break;
                            case "NameDes":
                                {
                                    sb.Append(structCTblHonor.m_strNameDes.ToString());
                                }
                                break;
                            case "Tittle":
                                {
                                    sb.Append(structCTblHonor.m_strTittle.ToString());
                                }
                                break;
                            case "TittleDes":
                                {
                                    sb.Append(structCTblHonor.m_strTittleDes.ToString());
                                }
                                break;
                            case "Description":
                                {
                                    sb.Append(structCTblHonor.m_strDescription.ToString());
                                }
                                break;
                            case "TaskDes":
                                {
                                    sb.Append(structCTblHonor.m_strTaskDes.ToString());
                                }
                                break;
                            case "Icon":
                                {
                                    sb.Append(structCTblHonor.m_strIcon.ToString());
                                }
                                break;
                            case "IconDi":
                                {
                                    sb.Append(structCTblHonor.m_strIconDi.ToString());
                                }
                                break;
                            case "Prize":
                                {
                                    sb.Append(structCTblHonor.m_strPrize.ToString());
                                }
                                break;
                            case "TableType":
                                {
                                    sb.Append(structCTblHonor.m_nTableType.ToString());
                                }
                                break;
                            case "SubType":
                                {
                                    sb.Append(structCTblHonor.m_nSubType.ToString());
                                }
                                break;
                            case "SubTypeName":
                                {
                                    sb.Append(structCTblHonor.m_strSubTypeName.ToString());
                                }
                                break;
                            case "HonorType":
                                {
                                    sb.Append(structCTblHonor.m_nHonorType.ToString());
                                }
                                break;
                            case "JumpType":
                                {
                                    sb.Append(structCTblHonor.m_strJumpType.ToString());
                                }
                                break;
                            case "Condition":
                                {
                                    sb.Append(structCTblHonor.m_nCondition.ToString());
                                }
                                break;
                            case "ExtraParam":
                                {
                                    sb.Append(structCTblHonor.m_strExtraParam.ToString());
                                }
                                break;
                            case "ResetType":
                                {
                                    sb.Append(structCTblHonor.m_nResetType.ToString());
                                }
                                break;
                            case "Period":
                                {
                                    sb.Append(structCTblHonor.m_nPeriod.ToString());
                                }
                                break;
                            case "SortID":
                                {
                                    sb.Append(structCTblHonor.m_nSortID.ToString());
                                }
                                break;
                            case "IsGlobal":
                                {
                                    sb.Append(structCTblHonor.m_nIsGlobal.ToString());
                                }
                                break;
                            case "GlobalMax":
                                {
                                    sb.Append(structCTblHonor.m_nGlobalMax.ToString());
                                }
                                break;
                            case "HonorGroup":
                                {
                                    sb.Append(structCTblHonor.m_strHonorGroup.ToString());
                                }
                                break;
                            case "ShowEffect":
                                {
                                    sb.Append(structCTblHonor.m_nShowEffect.ToString());
                                }
                                break;
                            case "IsNotice":
                                {
                                    sb.Append(structCTblHonor.m_nIsNotice.ToString());
                                }
                                break;
                            case "NODEFINE":
                                {
                                    string[] cells;
                                    // Writes the original cell at header position k. A row with no
                                    // stored cells, or with fewer than k + 1 cells, leaves this
                                    // cell empty.
                                    if (cellList.TryGetValue(structCTblHonor, out cells) && k < cells.Length) sb.Append(cells[k]);
                                }
                                break;
                        }
                    }

                    //Not last elem, write elem spitter
                    if (k < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        // The last column ends the line with "\r\n" instead of a tab, so each row
                        // has anIndex.Count - 1 tabs.
                        sb.Append("\r\n");  } } //n

			}

			// Clears read-only and other attributes so the overwrite can proceed. This is skipped
			// if the file does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// false means overwrite rather than append. Encoding.Unicode writes UTF-16
			// little-endian with a byte-order mark, whatever encoding the source used.
			StreamWriter streamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
			streamWriter.Write(sb);
			// Close flushes the buffered text to the file.
			streamWriter.Close();
			streamWriter.Dispose();
		}

    /// <summary>
    /// 称号表 (主键)获得数据条目
    /// </summary>
    public StrucCTblHonor Get(int nID)
    {
        // Returns null for an unknown key, which _AddItem relies on to detect repeats.
        if (m_hTblHonor.ContainsKey(nID))
            return m_hTblHonor[nID];
        else
            return null;
    }

		/// <summary>
		/// Adds a row unless its key is already present. The loader passes the parsed ID as the
		/// key.
		/// </summary>
		public bool _AddItem(int nID, StrucCTblHonor poItem)
		{
			if (Get(nID) != null)
			{
				// The key is printed as uint, so an ID of -1 appears as 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
				return false;
			}

			m_hTblHonor.Add(nID, poItem);
			return true;
		}
	}
}
