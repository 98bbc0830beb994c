/*
 * Loads a tab-separated table into memory as rows keyed by integer level, and can write those rows
 * back to the text file. PreLoadFileBundle may fetch the bytes asynchronously beforehand.
 * LoadFromFile then uses the cached bytes, or reads the table itself, and treats the first line as
 * text it keeps unchanged, the second as column headers and each later non-blank line as a row.
 * Headers are mapped to field names through anIndex, and unknown ones become NODEFINE. The cells
 * of rows with unknown columns go into cellList and the positions of empty Level cells go into
 * spaceList, so SaveToFile can reproduce them. SaveToFile needs filePath, which is set only by a
 * load that reads the table itself, and rebuilds the file from the first two kept lines plus the
 * rows in the dictionary.
 */
namespace Tableload
{

    using System.Text;

    //Attribute:装备消耗表 
    public class CTblMasterEquipConsume
	{
        /// <summary>
        /// Loaded rows keyed by their Level value; _AddItem rejects a second row with the same key,
        /// so each level appears once.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, StrucCTblMasterEquipConsume> m_hTblMasterEquipConsume = new System.Collections.Generic.Dictionary<int, StrucCTblMasterEquipConsume>();
		/// <summary>
		/// Resource path of the table without extension; LoadFromFile drops its first 9 characters
		/// when it builds filePath.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/masterequipconsume";
        private string filePath;
        /// <summary>
        /// Every non-null line read, including the first two lines and blank lines, in file order;
        /// SaveToFile copies only the first two back verbatim.
        /// </summary>
        private System.Collections.Generic.List<string> oVecLines;
        /// <summary>
        /// Column index to field name, built from the header line; unknown headers are stored as
        /// "NODEFINE". Its Count is the number of cells read per row and written per saved row.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, string> anIndex = new System.Collections.Generic.Dictionary<int, string>();
        /// <summary>
        /// Per row object, the column indexes whose cell was empty on load; only the Level column
        /// adds entries here. SaveToFile writes those cells back empty instead of writing the field
        /// value.
        /// </summary>
        private System.Collections.Generic.Dictionary<StrucCTblMasterEquipConsume, System.Collections.Generic.List<int>> spaceList = new System.Collections.Generic.Dictionary<StrucCTblMasterEquipConsume, System.Collections.Generic.List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private System.Collections.Generic.Dictionary<StrucCTblMasterEquipConsume, string[]> cellList = new System.Collections.Generic.Dictionary<StrucCTblMasterEquipConsume, string[]>();
        /// <summary>
        /// Expected header names, 41 in all; a header outside this list is treated as an unknown
        /// column.
        /// </summary>
        public System.Collections.Generic.List<string> keyList = new System.Collections.Generic.List<string> { "Level", "Consume1", "Consume2", "Consume3", "Consume4", "Consume5", "Consume6", "Consume7", "Consume8", "Consume9", "Consume10", "Consume11", "Consume12", "Consume13", "Consume14", "Consume15", "Consume16", "Consume17", "Consume18", "Consume19", "Consume20", "Consume21", "Consume22", "Consume23", "Consume24", "Consume25", "Consume26", "Consume27", "Consume28", "Consume29", "Consume30", "Consume31", "Consume32", "Consume33", "Consume34", "Consume35", "Consume36", "Consume37", "Consume38", "Consume39", "Consume40" };
        /// <summary>
        /// Holds the text built by the most recent SaveToFile call.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Bytes cached by PreLoadFileBundle. LoadFromFile uses them in place of reading the table
        /// itself, and clears them after a load, whether it succeeds or fails.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        ///  区分地图加载的地图资源
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            // Substitutes the area name for any $area$ placeholder in m_strFile.
            string newFile = m_strFile.Replace("$area$", area);
            // The bytes arrive later in the callback, so LoadFromFile only uses them if it runs
            // after this callback has fired.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(newFile, (byte[] bytes) =>
            {
                // Kept until the next LoadFromFile, which consumes and clears them.
                textBytes = bytes;

                // The callback receives m_strFile itself, not the area-substituted name.
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        ///  区分地图加载的地图资源
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
		{
			// All per-load state is reset so a reload does not mix rows, headers or kept cells
			// from an earlier file; filePath is not reset here.
			m_hTblMasterEquipConsume.Clear();
			anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new System.Collections.Generic.List<string>();
            string newFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                // Reached when no preloaded bytes are cached, or after a previous load cleared
                // them.
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, newFile);
                // Example: with path "data/", newFile "gamedata/tbdata/table/masterequipconsume"
                // loses its first 9 characters, giving "data/tbdata/table/masterequipconsume.txt".
                // When the bytes came from PreLoadFileBundle this line is skipped and filePath
                // keeps whatever an earlier load set.
                filePath = path + newFile.Substring(9) + ".txt";
            }
			if(textBytes == null)
				return false;
			// StreamReader detects a byte order mark and otherwise reads UTF-8, so the UTF-16 file
			// written by SaveToFile loads back correctly.
			System.IO.Stream MyStream =new System.IO.MemoryStream(textBytes);
			System.IO.StreamReader r = new System.IO.StreamReader(MyStream);
			// The first line is kept only so SaveToFile can write it back; it is not parsed.
			string template=r.ReadLine();
			oVecLines.Add(template);
			// Reads until end of stream. The terminating null is not added, so oVecLines holds
			// exactly the lines of the file.
			while(template != null)
			{
				template=r.ReadLine();
                // A blank or whitespace-only row is logged and kept in oVecLines, and skipped as a
                // row. Count+1 is the 1-based row number this line will have.
                if(template != null && string.IsNullOrEmpty(template.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
                if (template != null)
                    oVecLines.Add(template);
            }
            
			// Closing the reader also closes the underlying MemoryStream.
			r.Close();

            // The file must have at least two lines; with fewer, indexing oVecLines[1] throws.
            string[] stemplate = oVecLines[1].Split('\t');// 字段行为第2行
            // A count mismatch is only logged and loading continues. Columns are matched by header
            // name, not position, so the file's column order may differ from keyList.
            if(stemplate.Length != keyList.Count)
            {
                //系统错误
                LSLog.Log(LSLogTag.Default, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // anIndex ends with one entry per header cell, so its Count equals stemplate.Length.
            for (uint i = 0 ; i < stemplate.Length; i++)
            {
                string item = stemplate[i];
                // An unknown header maps to "NODEFINE". Its cells are then kept on load and
                // written back on save, so header and data stay aligned.
                if (!keyList.Contains(item))
                {
                    //文件错误
                    LSLog.Log(LSLogTag.Default, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, stemplate[i])); 
                    item = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = item;
                }
                else
                {
                    anIndex.Add((int)i, item);
                }
            }
		
            // Data rows start at the third line; i+1 is the 1-based row number used in error
            // messages.
            for (uint i = 2 ; i < oVecLines.Count; i++)
			{
				// Blank rows are skipped here, and because they produce no item they are not
				// written back by SaveToFile.
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] sTemplete = oVecLines[(int)i].Split('\t');

				// A fresh row object per line; columns absent from the header keep the
				// constructor's defaults.
				StrucCTblMasterEquipConsume poItem = new StrucCTblMasterEquipConsume();
                for (int j = 0, len = sTemplete.Length; j < len; j++)
                {
                    string sColumn = sTemplete[j];
                    // Cells past the last header column are dropped. They are stored nowhere, so
                    // SaveToFile does not write them back.
                    if (j > anIndex.Count - 1)
                    {
                        continue;
                    }
                    string fieldName = anIndex[j];
                    switch (fieldName)
                    {
                        case "Level":
                            // Example: "12" sets m_nLevel to 12; "abc" fails TryParse, which sets
                            // m_nLevel to 0, and the error is logged; an empty cell takes the else
                            // branch.
                            if (sTemplete[j].Length > 0)
                            {
                                if (!int.TryParse(sTemplete[j], out poItem.m_nLevel))
                                {
                                    if (!string.IsNullOrEmpty(sTemplete[j]))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nLevel");
                                }
                            }
                            else
                            {
                                // An empty Level becomes 0 and its column is recorded, so saving
                                // writes it back empty rather than as "0". Two rows with empty
                                // Level both get key 0, and the second makes _AddItem fail.
                                poItem.m_nLevel = 0;
                                System.Collections.Generic.List<int> spacelist;
                                // The list normally holds one index per row, unless the header
                                // repeats the Level column.
                                if (spaceList.TryGetValue(poItem, out spacelist))
                                {
                                    spacelist.Add(j);
                                }
                                else
                                {
                                    spacelist = new System.Collections.Generic.List<int>();
                                    spacelist.Add(j);
                                    spaceList.Add(poItem, spacelist);
                                }
                            }
                            break;
                        // Consume cells are stored as raw text with no parsing; an empty cell is
                        // stored as an empty string and saves back unchanged.
                        case "Consume1":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume1 = sTemplete[j];

                            }
                            break;
                        case "Consume2":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume2 = sTemplete[j];

                            }
                            break;
                        case "Consume3":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume3 = sTemplete[j];

                            }
                            break;
                        case "Consume4":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume4 = sTemplete[j];

                            }
                            break;
                        case "Consume5":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume5 = sTemplete[j];

                            }
                            break;
                        case "Consume6":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume6 = sTemplete[j];

                            }
                            break;
                        case "Consume7":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume7 = sTemplete[j];

                            }
                            break;
                        case "Consume8":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume8 = sTemplete[j];

                            }
                            break;
                        case "Consume9":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume9 = sTemplete[j];

                            }
                            break;
                        case "Consume10":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume10 = sTemplete[j];

                            }
                            break;
                        case "Consume11":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume11 = sTemplete[j];

                            }
                            break;
                        case "Consume12":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume12 = sTemplete[j];

                            }
                            break;
                        case "Consume13":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume13 = sTemplete[j];

                            }
                            break;
                        case "Consume14":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume14 = sTemplete[j];

                            }
                            break;
                        case "Consume15":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume15 = sTemplete[j];

                            }
                            break;
                        case "Consume16":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume16 = sTemplete[j];

                            }
                            break;
                        case "Consume17":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume17 = sTemplete[j];

                            }
                            break;
                        case "Consume18":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume18 = sTemplete[j];

                            }
                            break;
                        case "Consume19":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume19 = sTemplete[j];

                            }
                            break;
                        case "Consume20":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume20 = sTemplete[j];

                            }
                            break;
                        case "Consume21":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume21 = sTemplete[j];

                            }
                            break;
                        case "Consume22":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume22 = sTemplete[j];

                            }
                            break;
                        case "Consume23":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume23 = sTemplete[j];

                            }
                            break;
                        case "Consume24":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume24 = sTemplete[j];

                            }
                            break;
                        case "Consume25":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume25 = sTemplete[j];

                            }
                            break;
                        case "Consume26":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume26 = sTemplete[j];

                            }
                            break;
                        case "Consume27":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume27 = sTemplete[j];

                            }
                            break;
                        case "Consume28":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume28 = sTemplete[j];

                            }
                            break;
                        case "Consume29":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume29 = sTemplete[j];

                            }
                            break;
                        case "Consume30":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume30 = sTemplete[j];

                            }
                            break;
                        case "Consume31":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume31 = sTemplete[j];

                            }
                            break;
                        case "Consume32":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume32 = sTemplete[j];

                            }
                            break;
                        case "Consume33":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume33 = sTemplete[j];

                            }
                            break;
                        case "Consume34":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume34 = sTemplete[j];

                            }
                            break;
                        case "Consume35":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume35 = sTemplete[j];

                            }
                            break;
                        case "Consume36":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume36 = sTemplete[j];

                            }
                            break;
                        case "Consume37":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume37 = sTemplete[j];

                            }
                            break;
                        case "Consume38":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume38 = sTemplete[j];

                            }
                            break;
                        case "Consume39":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume39 = sTemplete[j];

                            }
                            break;
                        case "Consume40":
                            if(stemplate.Length > j)
                            {
                                poItem.m_strConsume40 = sTemplete[j];

                            }
                            break;    
                        // No field is assigned for unknown columns; the row's cells are kept for the
                        // save, and the next cell is handled on the following loop pass.
                        case "NODEFINE":
                            //保留不能识别的列的单元格
                            cellList[poItem] = sTemplete;
                            break;
                    }
                }

				// A repeated level aborts the whole load. The rest of the file is not read, and
				// textBytes is cleared.
				if(!_AddItem(poItem.m_nLevel, poItem) )
				{
					// Rows added before the duplicate stay in m_hTblMasterEquipConsume, so after a
					// false return the table is only partly filled.
					textBytes = null;
					return false;
				}
				
			}
            // The line count includes the two header lines and any blank lines, and the column
            // count is keyList's size, not the file's header width.
            LSLog.Log(LSLogTag.Default, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the cache makes the next LoadFromFile read fresh bytes instead of reusing
            // this data.
            textBytes = null;
            return true;
		}

        /// <summary>
        /// Needs a prior successful LoadFromFile that set filePath and filled oVecLines and
        /// anIndex; returns without writing when filePath is empty.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new System.Text.StringBuilder();
            // The first two lines are copied exactly as read; only the data rows are regenerated.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows are written in the dictionary's enumeration order, one line per stored row.
            foreach (System.Collections.Generic.KeyValuePair<int, StrucCTblMasterEquipConsume> pair in m_hTblMasterEquipConsume)
            {
                StrucCTblMasterEquipConsume poItem = pair.Value;
                System.Collections.Generic.List<int> spacelist;
                bool ifHave = spaceList.TryGetValue(poItem, out spacelist);

                // Each row is written with exactly anIndex.Count cells, matching the header width
                // recorded on load.
                for (int j = 0, len = anIndex.Count; j < len; j++)
                {
                    // Example: a row loaded with an empty Level has column 0 in its spaceList, so
                    // its line starts with a bare tab instead of "0".
                    bool ignore = ifHave && spacelist.Contains(j);
                    if (ignore)
                    {
                        // Even a skipped cell still gets its separator, so the columns after it
                        // stay aligned.
                        sb.Append(j < anIndex.Count - 1 ? "\t" : "\r\n");
                        continue;
                    }

                    string fieldName = anIndex[j];
                    switch (fieldName)
                    {
                        case "Level":
                            // A Level that failed to parse on load was stored as 0 and is written
                            // back as "0".
                            sb.Append(poItem.m_nLevel.ToString());
                            break;
                        case "Consume1":
                            sb.Append(poItem.m_strConsume1.ToString());
                            break;
                        case "Consume2":
                            sb.Append(poItem.m_strConsume2.ToString());
                            break;
                        case "Consume3":
                            sb.Append(poItem.m_strConsume3.ToString());
                            break;
                        case "Consume4":
                            sb.Append(poItem.m_strConsume4.ToString());
                            break;
                        case "Consume5":
                            sb.Append(poItem.m_strConsume5.ToString());
                            break;
                        case "Consume6":
                            sb.Append(poItem.m_strConsume6.ToString());
                            break;
                        case "Consume7":
                            sb.Append(poItem.m_strConsume7.ToString());
                            break;
                        case "Consume8":
                            sb.Append(poItem.m_strConsume8.ToString());
                            break;
                        case "Consume9":
                            sb.Append(poItem.m_strConsume9.ToString());
                            break;
                        case "Consume10":
                            sb.Append(poItem.m_strConsume10.ToString());
                            break;
                        case "Consume11":
                            sb.Append(poItem.m_strConsume11.ToString());
                            break;
                        case "Consume12":
                            sb.Append(poItem.m_strConsume12.ToString());
                            break;
                        case "Consume13":
                            sb.Append(poItem.m_strConsume13.ToString());
                            break;
                        case "Consume14":
                            sb.Append(poItem.m_strConsume14.ToString());
                            break;
                        case "Consume15":
                            sb.Append(poItem.m_strConsume15.ToString());
                            break;
                        case "Consume16":
                            sb.Append(poItem.m_strConsume16.ToString());
                            break;
                        case "Consume17":
                            sb.Append(poItem.m_strConsume17.ToString());
                            break;
                        case "Consume18":
                            sb.Append(poItem.m_strConsume18.ToString());
                            break;
                        case "Consume19":
                            sb.Append(poItem.m_strConsume19.ToString());
                            break;
                        case "Consume20":
                            sb.Append(poItem.m_strConsume20.ToString());
                            break;
                        case "Consume21":
                            sb.Append(poItem.m_strConsume21.ToString());
                            break;
                        case "Consume22":
                            sb.Append(poItem.m_strConsume22.ToString());
                            break;
                        case "Consume23":
                            sb.Append(poItem.m_strConsume23.ToString());
                            break;
                        case "Consume24":
                            sb.Append(poItem.m_strConsume24.ToString());
                            break;
                        case "Consume25":
                            sb.Append(poItem.m_strConsume25.ToString());
                            break;
                        case "Consume26":
                            sb.Append(poItem.m_strConsume26.ToString());
                            break;
                        case "Consume27":
                            sb.Append(poItem.m_strConsume27.ToString());
                            break;
                        case "Consume28":
                            sb.Append(poItem.m_strConsume28.ToString());
                            break;
                        case "Consume29":
                            sb.Append(poItem.m_strConsume29.ToString());
                            break;
                        case "Consume30":
                            sb.Append(poItem.m_strConsume30.ToString());
                            break;
                        case "Consume31":
                            sb.Append(poItem.m_strConsume31.ToString());
                            break;
                        case "Consume32":
                            sb.Append(poItem.m_strConsume32.ToString());
                            break;
                        case "Consume33":
                            sb.Append(poItem.m_strConsume33.ToString());
                            break;
                        case "Consume34":
                            sb.Append(poItem.m_strConsume34.ToString());
                            break;
                        case "Consume35":
                            sb.Append(poItem.m_strConsume35.ToString());
                            break;
                        case "Consume36":
                            sb.Append(poItem.m_strConsume36.ToString());
                            break;
                        case "Consume37":
                            sb.Append(poItem.m_strConsume37.ToString());
                            break;
                        case "Consume38":
                            sb.Append(poItem.m_strConsume38.ToString());
                            break;
                        case "Consume39":
                            sb.Append(poItem.m_strConsume39.ToString());
                            break;
                        case "Consume40":
                            sb.Append(poItem.m_strConsume40.ToString());
                            break;
                        case "NODEFINE":
                            //写回不能识别的列的单元格
                            string[] cells;
                            // cells holds the whole original row, so index j is the cell that sat
                            // under this unknown header. A row shorter than the header writes an
                            // empty cell here.
                            if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                            break;
                    }

                    // Tabs separate cells, and the last cell ends the line with CRLF.
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Resets attributes such as read-only first, so the overwrite below can open the file.
            // Skipped when the file does not exist yet.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            // Overwrites the file (append is false) as UTF-16 little-endian with a byte order
            // mark.
            var swrite = new System.IO.StreamWriter(filePath, false, Encoding.Unicode);
            swrite.Write(sb);
            // Close flushes the buffered text to disk; without it the file could be left
            // incomplete.
            swrite.Close();
            swrite.Dispose();
        }

        /// <summary>
        /// Returns null when no row has this level; _AddItem relies on that null to detect
        /// duplicates.
        /// </summary>
        public StrucCTblMasterEquipConsume Get(int nLevel)
        {
            if (m_hTblMasterEquipConsume.ContainsKey(nLevel))
                return m_hTblMasterEquipConsume[nLevel];
            return null;
        }


        /// <summary>
        /// Adds a row under nLevel unless the key is taken. A duplicate is logged and rejected
        /// without replacing the stored row, and the false result stops LoadFromFile.
        /// </summary>
        public bool _AddItem(int nLevel, StrucCTblMasterEquipConsume poItem)
        {
            if (Get(nLevel) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)nLevel));
                return false;
            }

			m_hTblMasterEquipConsume.Add( nLevel, poItem );

                    
            return true;
        }
    }
}
