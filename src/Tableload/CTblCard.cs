/*
 * Loads the tab-separated card table into StrucCTblCard rows keyed by the Count column, and writes
 * them back to text. Bytes come from PreLoadFileBundle's callback when present, otherwise from
 * tableHelper.LoadTableTxt, which also sets the save path. LoadFromFile builds anIndex from the
 * header line, then parses each row. Every known column is an int, so any blank cell in those
 * columns lands in spaceList, and rows with unknown columns keep their cells in cellList.
 * SaveToFile rebuilds the text from these and must run after LoadFromFile on the same instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Text;


namespace Tableload
{
    public class CTblCard
    {
        /// <summary>
        /// Rows keyed by their Count value. A duplicate Count stops the load, so each key maps to
        /// exactly one row.
        /// </summary>
        public Dictionary<int, StrucCTblCard> m_hTblCard = new Dictionary<int, StrucCTblCard>();
        /// <summary>
        /// Path without an extension. Substring(9) in LoadFromFile strips "gamedata/", giving
        /// "tbdata/table/card" plus ".txt" after the path argument.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/card";
        
        /// <summary>
        /// Column position to header name, or NODEFINE for a header not in keyList. SaveToFile
        /// writes exactly this many cells per row.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        //存储 空差值 的字段
        private Dictionary<StrucCTblCard, List<int>> spaceList =
            new Dictionary<StrucCTblCard, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblCard, string[]> cellList =
            new Dictionary<StrucCTblCard, string[]>();
        /// <summary>
        /// The recognised column names. Others parse as "NODEFINE" and their cells are saved back.
        /// </summary>
        public List<string> keyList = new List<string>(){
                "Count","GoldDropID","YBDropID","FellowDropID","LimitDropID"
        };


        //文件路径
        private string filePath;

        /// <summary>
        /// All raw lines, including the first two header lines that the save copies back verbatim.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;

        //表格内容 二进制数据
        private byte[] textBytes;



        //预设bundle包的地方
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // Substitutes area for $area$. This m_strFile has no placeholder, so file is the same
            // string, and path is ignored.
            string file = m_strFile.Replace("$area$", area);
           
           // textBytes is consumed and cleared by the next LoadFromFile. The callback receives
           // m_strFile.
           tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) => {
               textBytes = bytes;
               if (callback != null)
                   callback(m_strFile);
           });

        } 

       

        /// <summary>
        /// Returns false when no bytes are available or two rows share a Count, and true after
        /// every non-blank row is stored.
        /// </summary>
        public bool LoadFromFile(string path = "",string area = "land")
        {
            m_hTblCard.Clear();
            spaceList.Clear();
            cellList.Clear();
            // All four per-load collections are reset first, so one instance can be reloaded.
            // StrucCTblCard has no Equals override, so spaceList and cellList match rows by
            // reference, and each row is a new object.
            anIndex.Clear();
            oVecLines = new List<string>();
           
            var realFileName = m_strFile.Replace("$area$", area);
            
         
            // Bundle bytes from PreLoadFileBundle are used when present. Only a disk read records
            // filePath, so a bundle load keeps whatever path an earlier load left, possibly none.
            if (textBytes == null) {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, realFileName);
				filePath = path + realFileName.Substring(9) + ".txt";
            } 
            if (textBytes == null) {
                return false;
            }

            using (Stream stream = new MemoryStream(textBytes))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    // The first line is added before the loop, and blank lines are kept so indices
                    // stay aligned with file rows. A blank line is logged with its 1-based row,
                    // oVecLines.Count + 1: after three stored lines it logs row 4.
                    var line = reader.ReadLine();
                    oVecLines.Add(line);
                    while (line != null)
                    {
                        line = reader.ReadLine();
                        if (line != null && string.IsNullOrEmpty(line.Trim()))
                            LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                        if (line != null)
                            oVecLines.Add(line);
                    }
                }
            }

            // The column names come from index 1. A count mismatch with keyList is only logged.
            string[] keys = oVecLines[1].Split('\t');
            if (keys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            //列名和代码中写的不一致
            var d = (uint)0;
            while (d < (uint)keys.Length)
            {
                var index = keys[d];
                // Unrecognised headers become NODEFINE, so their cells are preserved rather than
                // dropped.
                if (!keyList.Contains(index))
                {
                    LSLog.Log(LSLogTag.table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile, keys[(int)d]));
                    index = "NODEFINE";
                }

                if (anIndex.ContainsKey((int)d))
                {
                    anIndex[(int)d] = index;
                }
                else
                {
                    anIndex.Add((int)d, index);
                }


                d++;
            }
            //开始进行内容的导入
            for (var i = (uint)2; i < (uint)oVecLines.Count; ++i)
            {
                // Blank rows are skipped here and therefore disappear on save.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] tmpStrings = oVecLines[(int)i].Split('\t');
                StrucCTblCard oStruc = new StrucCTblCard();
                    int _iter_index =0 , _iter_count =tmpStrings.Length;
                    while (_iter_index < _iter_count) {

                        var sValue = tmpStrings[_iter_index];

                        // Cells past the last header column are ignored and are not written back.
                        if (_iter_index > anIndex.Count - 1)
                        {
                        }
                        else {
                            switch (anIndex[_iter_index])
                            {
                                            case "Count":
                                            
										// Empty cell: the field stays 0 and the column index joins
										// this row's spaceList entry, so the save writes it back
										// empty. Non-numeric cell: TryParse leaves 0 and an error
										// names the 1-based row, so i = 5 logs row 6, and the cell
										// is later saved as 0.
										if (sValue.Length > 0) {
											if (!int.TryParse(sValue, out oStruc.m_nCount)) {
												if (!string.IsNullOrEmpty(sValue))
													LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nCount");
											}
									   
										}
										else {
											oStruc.m_nCount = 0;
					
											List<int> tmpList;
											if (spaceList.TryGetValue(oStruc,out tmpList)) {
												tmpList.Add(_iter_index);
											}
											else {
												tmpList = new List<int>();
												tmpList.Add(_iter_index);
												spaceList.Add(oStruc,tmpList);
											}
										}
									
								break;										case "GoldDropID":
											
										if (sValue.Length > 0) {
											if (!int.TryParse(sValue, out oStruc.m_nGoldDropID)) {
												if (!string.IsNullOrEmpty(sValue))
													LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nGoldDropID");
											}
									   
										}
										else {
											oStruc.m_nGoldDropID = 0;
					
											List<int> tmpList;
											if (spaceList.TryGetValue(oStruc,out tmpList)) {
												tmpList.Add(_iter_index);
											}
											else {
												tmpList = new List<int>();
												tmpList.Add(_iter_index);
												spaceList.Add(oStruc,tmpList);
											}
										}
									
								break;										case "YBDropID":
											
										if (sValue.Length > 0) {
											if (!int.TryParse(sValue, out oStruc.m_nYBDropID)) {
												if (!string.IsNullOrEmpty(sValue))
													LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nYBDropID");
											}
									   
										}
										else {
											oStruc.m_nYBDropID = 0;
					
											List<int> tmpList;
											if (spaceList.TryGetValue(oStruc,out tmpList)) {
												tmpList.Add(_iter_index);
											}
											else {
												tmpList = new List<int>();
												tmpList.Add(_iter_index);
												spaceList.Add(oStruc,tmpList);
											}
										}
									
								break;										case "FellowDropID":
											
										if (sValue.Length > 0) {
											if (!int.TryParse(sValue, out oStruc.m_nFellowDropID)) {
												if (!string.IsNullOrEmpty(sValue))
													LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nFellowDropID");
											}
									   
										}
										else {
											oStruc.m_nFellowDropID = 0;
					
											List<int> tmpList;
											if (spaceList.TryGetValue(oStruc,out tmpList)) {
												tmpList.Add(_iter_index);
											}
											else {
												tmpList = new List<int>();
												tmpList.Add(_iter_index);
												spaceList.Add(oStruc,tmpList);
											}
										}
									
								break;										case "LimitDropID":
											
										if (sValue.Length > 0) {
											if (!int.TryParse(sValue, out oStruc.m_nLimitDropID)) {
												if (!string.IsNullOrEmpty(sValue))
													LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nLimitDropID");
											}
									   
										}
										else {
											oStruc.m_nLimitDropID = 0;
					
											List<int> tmpList;
											if (spaceList.TryGetValue(oStruc,out tmpList)) {
												tmpList.Add(_iter_index);
											}
											else {
												tmpList = new List<int>();
												tmpList.Add(_iter_index);
												spaceList.Add(oStruc,tmpList);
											}
										}
									
								// The row's full cell array is stored once. SaveToFile indexes
								// into it by column for every NODEFINE column.
								break;										case "NODEFINE":
                                    cellList[oStruc] = tmpStrings;


                                    break;
                            }

                        }

                            _iter_index++;
                    }

                        // The key is the parsed Count, so a blank Count cell gives key 0. A
                        // duplicate returns false with the earlier rows left in m_hTblCard.
                        // textBytes is cleared on both exits, so the next load reads afresh.
                        if (!_AddItem(oStruc.m_nCount, oStruc))
                    {
                        textBytes = null;
                        return false;
                    }
                }

            // The line total counts both header lines and blank lines. The column figure is
            // keyList.Count, not the file's header count.
            LSLog.Log(LSLogTag.table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        public void SaveToFile()
        {
            if(string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var item in m_hTblCard)
            {
                StrucCTblCard tmpStrucItem = item.Value;
                    List<int> tmpList;
                    // hasSpace is looked up once per row. Its list holds the columns that were
                    // blank in the source.
                    bool hasSpace = spaceList.TryGetValue(tmpStrucItem, out tmpList);

                for (int col = 0,colCount = anIndex.Count; col < colCount; col++)
                {

                    // A cell that was blank at load is written blank instead of as the 0 in the
                    // field.
                    if (hasSpace && tmpList.Contains(col)) {
                            sb.Append("");
                    }
                    else {
				    switch (anIndex[col])
				    {

						    case "Count":
						        sb.Append(tmpStrucItem.m_nCount.ToString());
						        break;

						    case "GoldDropID":
						        sb.Append(tmpStrucItem.m_nGoldDropID.ToString());
						        break;

						    case "YBDropID":
						        sb.Append(tmpStrucItem.m_nYBDropID.ToString());
						        break;

						    case "FellowDropID":
						        sb.Append(tmpStrucItem.m_nFellowDropID.ToString());
						        break;

						    case "LimitDropID":
						        sb.Append(tmpStrucItem.m_nLimitDropID.ToString());
						        break;

                            case "NODEFINE":
                                string[] cells;
                                // A NODEFINE cell comes from the stored array. A column beyond
                                // that row's length writes nothing, which leaves an empty cell.
                                if (cellList.TryGetValue(tmpStrucItem, out cells) && col < cells.Length) sb.Append(cells[col]);
                                break;
                    }
                    }


                    // Tabs separate cells and \r\n ends each data row. The header lines use
                    // AppendLine instead.
                    if (col < anIndex.Count-1)
                        sb.Append("\t");
                    else
                    {
                            sb.Append("\r\n");
                    }

                }

            }
            


            // Clears read-only so the overwrite succeeds; skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal );
            // Replaces the file as UTF-16 little-endian text with a byte order mark, which is what
            // Encoding.Unicode produces through StreamWriter.
            var file = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);//原先为Unicode编码
            file.Write(sb);
            file.Close();
            file.Dispose();
        }

        /// <summary>
        /// Returns null when no row has this Count.
        /// </summary>
        public StrucCTblCard Get(int nCount)
        {
            if (m_hTblCard.ContainsKey(nCount))
                return m_hTblCard[nCount];
            return null;
        }

        /// <summary>
        /// Refuses a Count that is already stored, logging it and returning false, which fails the
        /// whole load.
        /// </summary>
        public bool _AddItem(int nCount, StrucCTblCard poItem)
        {
            if (Get(nCount) != null)
            {
                //add log
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nCount {1} repeat", m_strFile , (uint)nCount));
                return false;
            }

            m_hTblCard.Add(nCount, poItem);

            return true;
        }
    }
}
