/*
 * Loads the tab-separated card flash table into StrucCTblCardFlash rows keyed by the Id column,
 * and can write them back as text. LoadFromFile takes bytes preloaded by PreLoadFileBundle or
 * reads them through tableHelper.LoadTableTxt. It then maps header positions to known names or
 * NODEFINE and parses each row. Blank cells in the four int columns are remembered in spaceList,
 * and rows with unknown columns keep their raw cells in cellList. SaveToFile reads anIndex,
 * oVecLines, spaceList and cellList, so it depends on a prior LoadFromFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Text;


namespace Tableload
{
    public class CTblCardFlash
    {
        /// <summary>
        /// Rows keyed by parsed Id, with at most one row per Id.
        /// </summary>
        public Dictionary<int, StrucCTblCardFlash> m_hTblCardFlash = new Dictionary<int, StrucCTblCardFlash>();
        /// <summary>
        /// Path without an extension. LoadFromFile strips its first nine characters, "gamedata/",
        /// to build the save path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/cardflash";
        
        /// <summary>
        /// Header position to known column name, or NODEFINE. It sets the cell count of every saved
        /// row.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        //存储 空差值 的字段
        private Dictionary<StrucCTblCardFlash, List<int>> spaceList =
            new Dictionary<StrucCTblCardFlash, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblCardFlash, string[]> cellList =
            new Dictionary<StrucCTblCardFlash, string[]>();
        /// <summary>
        /// These are the parsed column names. Unknown headers are mapped to "NODEFINE", and their
        /// cells are kept for the save.
        /// </summary>
        public List<string> keyList = new List<string>(){
                "Id","StartTime","EndTime","BuddyId","Probability"
        };


        //文件路径
        private string filePath;

        private List<string> oVecLines;
        public StringBuilder sb;

        //表格内容 二进制数据
        private byte[] textBytes;



        //预设bundle包的地方
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // area would replace an $area$ placeholder, which this m_strFile lacks, so file equals
            // m_strFile. path is not used.
            string file = m_strFile.Replace("$area$", area);
           
           // The bytes are kept for the next LoadFromFile, which clears them after use. The
           // callback is given m_strFile.
           tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) => {
               textBytes = bytes;
               if (callback != null)
                   callback(m_strFile);
           });

        } 

       

        /// <summary>
        /// Returns false if no bytes are found or an Id repeats, otherwise true.
        /// </summary>
        public bool LoadFromFile(string path = "",string area = "land")
        {
            m_hTblCardFlash.Clear();
            // The index map and both per-row side tables are cleared, so stale rows from an
            // earlier load cannot reach the save. StrucCTblCardFlash has no Equals override, so
            // lookups match each row by reference.
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
           
            var realFileName = m_strFile.Replace("$area$", area);
            
         
            // Preloaded bytes skip the disk read, and filePath is then not updated. If no disk
            // load ever ran, it stays empty and SaveToFile does nothing.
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
                    // Blank lines are logged with their 1-based row, Count + 1 before the add, and
                    // still stored so indices match the file.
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

            // Header names are on index 1. A length mismatch with keyList is only logged.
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
                // Unknown headers map to NODEFINE so their cells survive a save.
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
                // Data rows start at index 2. Blank ones are skipped and not saved back.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] tmpStrings = oVecLines[(int)i].Split('\t');
                StrucCTblCardFlash oStruc = new StrucCTblCardFlash();
                    int _iter_index =0 , _iter_count =tmpStrings.Length;
                    while (_iter_index < _iter_count) {

                        var sValue = tmpStrings[_iter_index];

                        // Cells beyond the header width are dropped.
                        if (_iter_index > anIndex.Count - 1)
                        {
                        }
                        else {
                            switch (anIndex[_iter_index])
                            {
                                            case "Id":
                                            
										// An empty Id stays 0, and its column is recorded in
										// spaceList so it is saved empty. A non-numeric Id is left
										// 0 by TryParse and logged with the 1-based row: i = 2
										// reports row 3.
										if (sValue.Length > 0) {
											if (!int.TryParse(sValue, out oStruc.m_nId)) {
												if (!string.IsNullOrEmpty(sValue))
													LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nId");
											}
									   
										}
										else {
											oStruc.m_nId = 0;
					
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
									
								// StartTime and EndTime are kept as raw strings, empty ones
								// included, so they save back exactly as read.
								break;										case "StartTime":
												if (keys.Length > _iter_index) {
													oStruc.m_strStartTime = sValue;
												}
											
								break;										case "EndTime":
												if (keys.Length > _iter_index) {
													oStruc.m_strEndTime = sValue;
												}
											
								break;										case "BuddyId":
											
										if (sValue.Length > 0) {
											if (!int.TryParse(sValue, out oStruc.m_nBuddyId)) {
												if (!string.IsNullOrEmpty(sValue))
													LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nBuddyId");
											}
									   
										}
										else {
											oStruc.m_nBuddyId = 0;
					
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
									
								break;										case "Probability":
											
										if (sValue.Length > 0) {
											if (!int.TryParse(sValue, out oStruc.m_nProbability)) {
												if (!string.IsNullOrEmpty(sValue))
													LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nProbability");
											}
									   
										}
										else {
											oStruc.m_nProbability = 0;
					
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
									
								// One cell array is stored per row, shared by all NODEFINE columns
								// of that row.
								break;										case "NODEFINE":
                                    cellList[oStruc] = tmpStrings;


                                    break;
                            }

                        }

                            _iter_index++;
                    }

                        // A blank Id is keyed 0. A repeated Id ends the load with false, keeping
                        // the rows stored so far. textBytes is reset on both exits.
                        if (!_AddItem(oStruc.m_nId, oStruc))
                    {
                        textBytes = null;
                        return false;
                    }
                }

            // The reported line count includes the header and blank lines.
            LSLog.Log(LSLogTag.table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the two header lines, then each stored row in dictionary enumeration order with
        /// anIndex.Count cells. It does nothing when filePath is empty.
        /// </summary>
        public void SaveToFile()
        {
            if(string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var item in m_hTblCardFlash)
            {
                StrucCTblCardFlash tmpStrucItem = item.Value;
                    List<int> tmpList;
                    bool hasSpace = spaceList.TryGetValue(tmpStrucItem, out tmpList);

                for (int col = 0,colCount = anIndex.Count; col < colCount; col++)
                {

                    // Columns that were blank in the source are written empty instead of 0.
                    if (hasSpace && tmpList.Contains(col)) {
                            sb.Append("");
                    }
                    else {
				    switch (anIndex[col])
				    {

						    case "Id":
						        sb.Append(tmpStrucItem.m_nId.ToString());
						        break;

                            case "StartTime":
                                sb.Append(tmpStrucItem.m_strStartTime.ToString());
                                break;

                            case "EndTime":
                                sb.Append(tmpStrucItem.m_strEndTime.ToString());
                                break;

                            case "BuddyId":
                                sb.Append(tmpStrucItem.m_nBuddyId.ToString());
                                break;

                            case "Probability":
                                sb.Append(tmpStrucItem.m_nProbability.ToString());
                                break;

                            case "NODEFINE":
                                string[] cells;
                                // Unknown columns copy the stored cell. A row shorter than the
                                // header gives an empty cell.
                                if (cellList.TryGetValue(tmpStrucItem, out cells) && col < cells.Length) sb.Append(cells[col]);
                                break;
                    }
                    }


                    // Tab between cells and \r\n after the last. The header lines end with
                    // AppendLine.
                    if (col < anIndex.Count-1)
                        sb.Append("\t");
                    else
                    {
                            sb.Append("\r\n");
                    }

                }

            }
            


            // Removes read-only and other attributes. Skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal );
            // Overwrites the file in UTF-16 little-endian, with a byte order mark from
            // Encoding.Unicode.
            var file = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);//原先为Unicode编码
            file.Write(sb);
            file.Close();
            file.Dispose();
        }

        /// <summary>
        /// null means no row has this Id.
        /// </summary>
        public StrucCTblCardFlash Get(int nId)
        {
            if (m_hTblCardFlash.ContainsKey(nId))
                return m_hTblCardFlash[nId];
            return null;
        }

        /// <summary>
        /// Rejects an Id that is already stored, logging it and returning false.
        /// </summary>
        public bool _AddItem(int nId, StrucCTblCardFlash poItem)
        {
            if (Get(nId) != null)
            {
                //add log
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nId {1} repeat", m_strFile , (uint)nId));
                return false;
            }

            m_hTblCardFlash.Add(nId, poItem);

            return true;
        }
    }
}
