/*
 * Reads the country-code table, a tab-separated text file, into a dictionary keyed by m_nID and
 * can rewrite that file from the loaded rows. Bytes come either from an earlier asynchronous
 * bundle load stored in textBytes or from LoadTableTxt, and a successful or failed parse clears
 * them. Header names pick a field for each column position, and unknown names are read as NODEFINE
 * so their cells survive a save. SaveToFile only works after LoadFromFile has read the text file,
 * because it reuses the loaded lines, column map and per-row records of blank and unknown cells.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;
namespace Tableload
{
    // table columns' data struct
    [Serializable]
    public class StrucCTblCountryCode// 配置数据结构
    {		
        /// <summary>
        /// Row key; a repeated ID aborts the load at that row.
        /// </summary>
        public int	m_nID;	// no.primary key 
        public string	m_strComment;	// remark 
        public string	m_strCountryName;	// country name 
        /// <summary>
        /// Parsed as any int; the loader does not limit it to 0 or 1.
        /// </summary>
        public int	m_nShowInUI;	// The flag bit of the display interface (no 0, yes 1) 
        public int	m_nIsoID;	// ISO 3166-1 numeric code 
        public string	m_strPictureName;	// flag picture file name(no extension) 
        public string	m_strAtlasName;	// atlas name 
        public string	m_strIsoCode;	// Country Code 
        /// <summary>
        /// Text fields start empty so the ToString calls in SaveToFile have a value even when a row
        /// lacks that column.
        /// </summary>
        public StrucCTblCountryCode()
        {
            m_nID = 0;
            m_strComment = "";
            m_strCountryName = "";
            m_nShowInUI = 0;
            m_nIsoID = 0;
            m_strPictureName = "";
            m_strAtlasName = "";
            m_strIsoCode = "";
        }

        /// <summary>
        /// Order is int, two strings, two ints, three strings, matching Serialize; there is no
        /// field count in the stream, so both sides must agree.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_strComment = DataUtil.ReadString(br);
            m_strCountryName = DataUtil.ReadString(br);
            m_nShowInUI = br.ReadInt32();
            m_nIsoID = br.ReadInt32();
            m_strPictureName = DataUtil.ReadString(br);
            m_strAtlasName = DataUtil.ReadString(br);
            m_strIsoCode = DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nID);
            DataUtil.Write(bw, m_strComment);
            DataUtil.Write(bw, m_strCountryName);
            bw.Write(m_nShowInUI);
            bw.Write(m_nIsoID);
            DataUtil.Write(bw, m_strPictureName);
            DataUtil.Write(bw, m_strAtlasName);
            DataUtil.Write(bw, m_strIsoCode);
        }
    }
    // table define
    public class CTblCountryCode
    {
        /// <summary>
        /// LoadFromFile cuts the first nine characters, "gamedata/", from this path to form the
        /// text file name.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/country_code";

        /// <summary>
        /// Loaded rows by ID; only _AddItem adds to it, so IDs are unique.
        /// </summary>
        public Dictionary<int, StrucCTblCountryCode> m_hTblCountryCode = new Dictionary<int, StrucCTblCountryCode>();
        /// <summary>
        /// Maps each header position to a known column name or NODEFINE, and sets the number of
        /// cells per row on save.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Positions of number cells that were blank in the file, per row object; since the row
        /// class uses reference equality, lookups need the same object that was loaded.
        /// </summary>
        private Dictionary<StrucCTblCountryCode, List<int>> spaceList = new Dictionary<StrucCTblCountryCode, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblCountryCode, string[]> cellList = new Dictionary<StrucCTblCountryCode, string[]>();
        /// <summary>
        /// Known column names; a header differing in count triggers a log, and names outside the
        /// list are treated as NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>(){
			"ID",
			"Comment",
			"CountryName",
			"ShowInUI",
			"IsoID",
			"PictureName",
			"AtlasName",
			"IsoCode",
			};
        /// <summary>
        /// Only assigned when the text file is read directly, which is what lets SaveToFile find a
        /// target.
        /// </summary>
        string filePath;
        List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Filled by the bundle callback or LoadTableTxt and set back to null once LoadFromFile
        /// finishes parsing.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Does not wait: LoadFromFile run before the callback fires finds textBytes still null and
        /// reads the text file itself.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string _strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(_strFile, (byte[] bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        /// <summary>
        /// Clears all previous state first, so a failed load leaves only the rows parsed before the
        /// failure. Returns false for missing bytes or a repeated ID.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblCountryCode.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var _strFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, _strFile);
                // Example: path "root/" gives "root/tbdata/table/country_code.txt".
                filePath = path + _strFile.Substring(9) + ".txt";
            }

            if (textBytes == null)
            {
                return false;
            }
            // Without a byte order mark the bytes are read as UTF-8, the StreamReader default.
            Stream sr = new MemoryStream(textBytes);
            StreamReader sReader = new StreamReader(sr);
            string szLine = sReader.ReadLine();
            oVecLines.Add(szLine);
            while (szLine != null)
            {
                szLine = sReader.ReadLine();
                // Empty lines stay in oVecLines so reported row numbers match the file; they are
                // skipped as rows.
                if (szLine != null && string.IsNullOrEmpty(szLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (szLine != null) oVecLines.Add(szLine);
            }
            sReader.Close();
            // The header is the second line; a file with fewer than two lines throws here.
            string[] szColNames = oVecLines[1].Split('\t');
            // Only a warning: known columns are still found by name wherever they sit.
            if (szColNames.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Error, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint oCol = 0; oCol < szColNames.Length; oCol++)
            {
                var key = szColNames[oCol];
                // Example: an added column "Region" becomes NODEFINE, and rows then keep their
                // cells so a save does not lose it.
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Error, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, szColNames[oCol]));
                    // Key-》 The same as csv csonfiguration file "NODEFINE"
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)oCol))
                {
                    anIndex[(int)oCol] = key;
                }
                else
                {
                    anIndex.Add((int)oCol, key);
                }
            }

            // oRow + 1 turns the list index into the file's 1-based line number for messages.
            for (uint oRow = 2; oRow < oVecLines.Count; oRow++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)oRow].Trim()))
                    continue;
                string[] szCell = oVecLines[(int)oRow].Split('\t');
                StrucCTblCountryCode poItem = new StrucCTblCountryCode();
                // Missing trailing cells leave constructor defaults and are not marked blank, so a
                // save writes "0" or nothing for them.
                for (int oCol = 0, size = szCell.Length; oCol < size; ++oCol)
                {
                    string szTemp = szCell[oCol];
                    // Cells beyond the header's column count are ignored.
                    if (oCol > anIndex.Count - 1) continue;
                    switch (anIndex[oCol])
                    {
                        case "ID":
                            if (szTemp.Length > 0)
                            {
                                // On a bad number such as "abc" TryParse sets the field to 0 and
                                // the row is logged; a save then writes "0".
                                if (!int.TryParse(szTemp, out poItem.m_nID))
                                {
                                    if (!string.IsNullOrEmpty(szTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, oRow + 1, "nID");
                                }
                            }
                            else
                            {
                                // A blank ID becomes 0 and is recorded, so only one row may have a
                                // blank or zero ID before the duplicate check fails.
                                poItem.m_nID = 0;
                                List<int> Data;
                                if (spaceList.TryGetValue(poItem, out Data))
                                {
                                    Data.Add(oCol);
                                }
                                else
                                {
                                    Data = new List<int>();
                                    Data.Add(oCol);
                                    spaceList.Add(poItem, Data);
                                }
                            }
                            break;
                        case "Comment":
                            // Text is taken unchanged, and an empty text cell is simply written
                            // back empty.
                            if (szColNames.Length > oCol)
                            {
                                poItem.m_strComment = szTemp;
                            }
                            break;
                        case "CountryName":
                            if (szColNames.Length > oCol)
                            {
                                poItem.m_strCountryName = szTemp;
                            }
                            break;
                        case "ShowInUI":
                            if (szTemp.Length > 0)
                            {
                                if (!int.TryParse(szTemp, out poItem.m_nShowInUI))
                                {
                                    if (!string.IsNullOrEmpty(szTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, oRow + 1, "nShowInUI");
                                }
                            }
                            else
                            {
                                poItem.m_nShowInUI = 0;
                                List<int> Data;
                                if (spaceList.TryGetValue(poItem, out Data))
                                {
                                    Data.Add(oCol);
                                }
                                else
                                {
                                    Data = new List<int>();
                                    Data.Add(oCol);
                                    spaceList.Add(poItem, Data);
                                }
                            }
                            break;
                        case "IsoID":
                            if (szTemp.Length > 0)
                            {
                                if (!int.TryParse(szTemp, out poItem.m_nIsoID))
                                {
                                    if (!string.IsNullOrEmpty(szTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, oRow + 1, "nIsoID");
                                }
                            }
                            else
                            {
                                poItem.m_nIsoID = 0;
                                List<int> Data;
                                if (spaceList.TryGetValue(poItem, out Data))
                                {
                                    Data.Add(oCol);
                                }
                                else
                                {
                                    Data = new List<int>();
                                    Data.Add(oCol);
                                    spaceList.Add(poItem, Data);
                                }
                            }
                            break;
                        case "PictureName":
                            if (szColNames.Length > oCol)
                            {
                                poItem.m_strPictureName = szTemp;
                            }
                            break;
                        case "AtlasName":
                            if (szColNames.Length > oCol)
                            {
                                poItem.m_strAtlasName = szTemp;
                            }
                            break;
                        case "IsoCode":
                            if (szColNames.Length > oCol)
                            {
                                poItem.m_strIsoCode = szTemp;
                            }
                            break;
                        case "NODEFINE":
                            // The row's full cell array is stored once even if several columns are
                            // NODEFINE.
                            cellList[poItem] = szCell;
                            break;
                    }
                }
                // 把读出来的内容添加到结构中
                if (!_AddItem(poItem.m_nID, poItem))
                {
                    // Clears the buffered bytes so the next call does not reuse this input.
                    textBytes = null;
                    return false;
                }
            }
            // The line count covers the header lines and blank lines; the column count is
            // keyList's, not the file's.
            LSLog.Log(LSLogTag.Error, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;

        }

        //相对路径保存表方便取相对位置
        public void SaveToFile()
        {
            // Nothing is written unless a text-file load has set filePath.
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            // The first two lines are written back as read; data rows come from m_hTblCountryCode
            // in enumeration order, and blank lines are dropped.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var item in m_hTblCountryCode)
            {
                StrucCTblCountryCode poItem = item.Value;
                List<int> Data;
                // bTrue says whether this row had any blank number cell; Data is only read when it
                // is true.
                bool bTrue = spaceList.TryGetValue(poItem, out Data);
                for (int oCol = 0, size = anIndex.Count; oCol < size; ++oCol)
                {
                    // A blank number cell is written blank, keeping the file as it was.
                    if (bTrue && Data.Contains(oCol))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[oCol])
                        {
                            case "ID":
                                sb.Append(poItem.m_nID.ToString());
                                break;
                            case "Comment":
                                sb.Append(poItem.m_strComment.ToString());
                                break;
                            case "CountryName":
                                sb.Append(poItem.m_strCountryName.ToString());
                                break;
                            case "ShowInUI":
                                sb.Append(poItem.m_nShowInUI.ToString());
                                break;
                            case "IsoID":
                                sb.Append(poItem.m_nIsoID.ToString());
                                break;
                            case "PictureName":
                                sb.Append(poItem.m_strPictureName.ToString());
                                break;
                            case "AtlasName":
                                sb.Append(poItem.m_strAtlasName.ToString());
                                break;
                            case "IsoCode":
                                sb.Append(poItem.m_strIsoCode.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Copies back the original cell at this position, or nothing when
                                // the row had fewer cells.
                                if (cellList.TryGetValue(poItem, out cells) && oCol < cells.Length) sb.Append(cells[oCol]);
                                break;
                        }
                    }
                    // Tabs between cells and "\r\n" after the last cell of each row.
                    if (oCol < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears read-only before overwriting; skipped when the file is missing.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the file in UTF-16 little-endian with a byte order mark.
            var _StreamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
            _StreamWriter.Write(sb);
            // 关掉打开的文件
            _StreamWriter.Close();
            _StreamWriter.Dispose();
        }

        /// <summary>
        /// Null when the ID is not in the table.
        /// </summary>
        public StrucCTblCountryCode Get(int nID)
        {
            if (m_hTblCountryCode.ContainsKey(nID))
                return m_hTblCountryCode[nID];
            return null;
        }
        /// <summary>
        /// Logs and returns false for a repeated ID, which makes LoadFromFile stop.
        /// </summary>
        public bool _AddItem(int nID, StrucCTblCountryCode poItem)
        {
            if (Get(nID) != null)
            {
                // The uint cast affects only the message, so an ID of -2 shows as 4294967294.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
                return false;
            }
            m_hTblCountryCode.Add(nID, poItem);
            return true;
        }
    }
}
