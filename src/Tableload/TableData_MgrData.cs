/*
 * Holds row records for two data tables, and a loader that reads the artifact grade table from
 * tab-separated text into a dictionary keyed by Level and can write it back out. The record
 * classes also carry a fixed binary layout through paired Deserialize and Serialize methods.
 * CTblArtifactGrade gets its bytes either ahead of time from PreLoadFileBundle or inside
 * LoadFromFile. It then parses a label line, a header line and data rows, and maps each column by
 * header name rather than by position. While loading it records which numeric cells were blank and
 * keeps the raw cells of rows that have unknown columns, so SaveToFile can rebuild the text with
 * those cells as they were. SaveToFile depends on state left by an earlier LoadFromFile: the two
 * saved lines, the column map and the file path.
 */
namespace Tableload
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using GameData;

    #region 实体类
    /// <summary>
    /// One row of the artifact grade table. The constructor sets every string to "" and every int
    /// to 0, and a row keeps these values for any column its text line does not reach.
    /// </summary>
    [Serializable]
    public class StrucCTblArtifactGrade
    {
        public int m_nLevel;
        public int m_nProp;
        public string m_strComsume;
        public int m_nComsume1;
        public int m_nProp1;
        public int m_nComsume2;
        public int m_nProp2;
        public int m_nComsume3;
        public int m_nProp3;
        public string m_strAttr1;
        public string m_strAttr2;
        public string m_strAttr3;
        public string m_strAttr4;
        public string m_strAttr5;
        public int m_nGrade;

        public StrucCTblArtifactGrade()
        {
            m_nLevel = 0;
            m_nProp = 0;
            m_strComsume = "";
            m_nComsume1 = 0;
            m_nProp1 = 0;
            m_nComsume2 = 0;
            m_nProp2 = 0;
            m_nComsume3 = 0;
            m_nProp3 = 0;
            m_strAttr1 = "";
            m_strAttr2 = "";
            m_strAttr3 = "";
            m_strAttr4 = "";
            m_strAttr5 = "";
            m_nGrade = 0;
        }

        /// <summary>
        /// Reads the fields in declaration order: ints as four-byte values through BinaryReader,
        /// strings through DataUtil.ReadString. The order must match Serialize exactly, because the
        /// stream carries no field names and a swapped pair would shift every later value.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nLevel = br.ReadInt32();
            m_nProp = br.ReadInt32();
            m_strComsume = DataUtil.ReadString(br);
            m_nComsume1 = br.ReadInt32();
            m_nProp1 = br.ReadInt32();
            m_nComsume2 = br.ReadInt32();
            m_nProp2 = br.ReadInt32();
            m_nComsume3 = br.ReadInt32();
            m_nProp3 = br.ReadInt32();
            m_strAttr1 = DataUtil.ReadString(br);
            m_strAttr2 = DataUtil.ReadString(br);
            m_strAttr3 = DataUtil.ReadString(br);
            m_strAttr4 = DataUtil.ReadString(br);
            m_strAttr5 = DataUtil.ReadString(br);
            m_nGrade = br.ReadInt32();
        }

        /// <summary>
        /// Writes the same fields in the same order that Deserialize reads them. Adding or moving a
        /// field means changing both methods together, or data written by one will be misread by
        /// the other.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nLevel);
            bw.Write(m_nProp);
            DataUtil.Write(bw, m_strComsume);
            bw.Write(m_nComsume1);
            bw.Write(m_nProp1);
            bw.Write(m_nComsume2);
            bw.Write(m_nProp2);
            bw.Write(m_nComsume3);
            bw.Write(m_nProp3);
            DataUtil.Write(bw, m_strAttr1);
            DataUtil.Write(bw, m_strAttr2);
            DataUtil.Write(bw, m_strAttr3);
            DataUtil.Write(bw, m_strAttr4);
            DataUtil.Write(bw, m_strAttr5);
            bw.Write(m_nGrade);
        }
    }

    /// <summary>
    /// Row record for an aura table, built the same way as StrucCTblArtifactGrade. In this file it
    /// has no text loader, only its binary Deserialize and Serialize pair.
    /// </summary>
    [Serializable]
    public class StrucCTblAuraTemplate
    {
        public int m_nAuraID;
        public int m_nAuraRange;
        public int m_nBuffKind;
        public int m_nBuffAttachMode;
        public string m_strLanguageName;
        public string m_strLanguageDescription;
        public string m_strDescription;
        public int m_nInterval;
        public int m_nDuration;
        public int m_nAuraRadius;
        public int m_nAuraBuffID;
        public string m_strAuraFollow;
        public int m_nAuraAutoEnd;

        public StrucCTblAuraTemplate()
        {
            m_nAuraID = 0;
            m_nAuraRange = 0;
            m_nBuffKind = 0;
            m_nBuffAttachMode = 0;
            m_strLanguageName = "";
            m_strLanguageDescription = "";
            m_strDescription = "";
            m_nInterval = 0;
            m_nDuration = 0;
            m_nAuraRadius = 0;
            m_nAuraBuffID = 0;
            m_strAuraFollow = "";
            m_nAuraAutoEnd = 0;
        }

        public void Deserialize(BinaryReader br)
        {
            // The sequence is four ints, three strings, four ints, one string and a final int.
            // Serialize mirrors this sequence, and any reader of the same bytes must follow it.
            m_nAuraID = br.ReadInt32();
            m_nAuraRange = br.ReadInt32();
            m_nBuffKind = br.ReadInt32();
            m_nBuffAttachMode = br.ReadInt32();
           
            m_strLanguageName = DataUtil.ReadString(br);
            m_strLanguageDescription = DataUtil.ReadString(br);
            m_strDescription = DataUtil.ReadString(br);
            m_nInterval = br.ReadInt32();
            m_nDuration = br.ReadInt32();
            m_nAuraRadius = br.ReadInt32();
            m_nAuraBuffID = br.ReadInt32();
            m_strAuraFollow = DataUtil.ReadString(br);
            m_nAuraAutoEnd = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nAuraID);
            bw.Write(m_nAuraRange);
            bw.Write(m_nBuffKind);
            bw.Write(m_nBuffAttachMode);
          
            DataUtil.Write(bw, m_strLanguageName);
            DataUtil.Write(bw, m_strLanguageDescription);
            DataUtil.Write(bw, m_strDescription);
            bw.Write(m_nInterval);
            bw.Write(m_nDuration);
            bw.Write(m_nAuraRadius);
            bw.Write(m_nAuraBuffID);
            DataUtil.Write(bw, m_strAuraFollow);
            bw.Write(m_nAuraAutoEnd);
        }
    }

    #endregion

    /// <summary>
    /// Loader for the artifact grade table. One instance holds the parsed rows plus the extra state
    /// needed to write the same file back, and each LoadFromFile call clears and rebuilds that
    /// state.
    /// </summary>
    public class CTblArtifactGrade//神物强化表(Artifact_grade.txt)
    {
        /// <summary>
        /// Resource name of the table. It has no $area$ token, so the Replace calls in this class
        /// leave it unchanged whatever area is passed.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/artifact_grade";
        //Key=nLevel
        public Dictionary<int, StrucCTblArtifactGrade> m_hTblArtifactGrade = new Dictionary<int, StrucCTblArtifactGrade>();
        /// <summary>
        /// Maps each column position to its header name, or to NODEFINE for headers not in keyList.
        /// Both the row parser and SaveToFile walk the columns through this map, so its count fixes
        /// how many cells each saved row gets.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions of numeric cells that were blank in the file.
        /// The key is the row instance itself, compared by reference because the row class does not
        /// override Equals. Lookups therefore only work with the exact objects stored in
        /// m_hTblArtifactGrade.
        /// </summary>
        private Dictionary<StrucCTblArtifactGrade, List<int>> spaceList = new Dictionary<StrucCTblArtifactGrade, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblArtifactGrade, string[]> cellList = new Dictionary<StrucCTblArtifactGrade, string[]>();
        /// <summary>
        /// Where SaveToFile writes. It is set only when LoadFromFile fetches the bytes itself, so a
        /// load fed by PreLoadFileBundle leaves it as it was. While it is null or empty, SaveToFile
        /// returns without writing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line read on the last load: index 0 is the label line, index 1 the header, and the
        /// rest are data. SaveToFile reuses the first two verbatim.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Text built by the last SaveToFile call; it can still be read after the write.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Known header names, in the same order as the row class fields. A header is matched by
        /// exact, case-sensitive string comparison, and any other header becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>()
                    {
                        "Level","Prop","Comsume","Comsume1","Prop1","Comsume2","Prop2","Comsume3","Prop3","Attr1","Attr2","Attr3","Attr4","Attr5","Grade"
                    };

        /// <summary>
        /// Raw file bytes waiting to be parsed, filled by PreLoadFileBundle or by LoadFromFile.
        /// They are set back to null when LoadFromFile finishes or stops on a repeated Level, so a
        /// later load fetches fresh bytes.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Starts fetching the table bytes through the table helper and stores them for the next
        /// LoadFromFile, which then skips its own fetch. The callback receives the table name once
        /// the bytes are stored. If LoadFromFile runs while textBytes is still null, it fetches the
        /// bytes itself.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string m_nFileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(m_nFileName, (bytes) =>
            {
                // Overwrites whatever textBytes holds at the moment the fetch completes.
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Parses the table bytes into m_hTblArtifactGrade. Returns true, or false when no bytes
        /// can be had or a Level repeats. The four collections are cleared first, so state from an
        /// earlier load cannot mix with this one.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblArtifactGrade.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();
            string m_nFileName = m_strFile.Replace("$area$", area);
            // Bytes already set by PreLoadFileBundle are used as they are, and filePath is left
            // unchanged.
            if (textBytes == null)
            {
                //从bundle中读取资源
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, m_nFileName);
                // Substring(9) drops the first nine characters, which for this name are
                // "gamedata/". With path "root/" the result is
                // "root/tbdata/table/artifact_grade.txt".
                filePath = path + m_nFileName.Substring(9) + ".txt";
            }
            // Returns false with the collections already cleared, so a failed fetch leaves the
            // table empty.
            if (textBytes == null)
                return false;

            // StreamReader detects a byte order mark if there is one, and otherwise decodes as
            // UTF-8.
            Stream stream = new MemoryStream(textBytes);

            StreamReader sr = new StreamReader(stream);
            // The first line is added before the loop, so oVecLines[0] is always the file's first
            // line and oVecLines[1] is the header.
            string strLine = sr.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = sr.ReadLine();
                // The reported row is 1-based: Count + 1 is the number of the line about to be
                // added. Blank lines are still kept, but skipped as rows below.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1 );

                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            sr.Close();

            //first column must be index, check whether change anything
            string[] titleData = oVecLines[1].Split('\t');
            // A header count that differs from keyList only logs a message. Loading continues, and
            // columns are matched by name below.
            if (titleData.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Builds the column map from the header. For example, the header "Level\tProp\tExtra"
            // gives 0→Level, 1→Prop and 2→NODEFINE. A known name repeated in two columns maps
            // both, and the later column's value wins for that field.
            for (uint m = 0; m < titleData.Length; m++)
            {
                string value = titleData[m];
                // Unknown headers map to "NODEFINE". Their cells are kept on load and written
                // back on save, so their contents survive a round trip.
                if (!keyList.Contains(value))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, titleData[m]));
                    value = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)m))//使用ContainsKey需引入命名空间 using System.Collections.Generic;
                {
                    anIndex[(int)m] = value;
                }
                else
                {
                    anIndex.Add((int)m, value);
                }
            }

            // Data starts at index 2. Lines that are blank after trimming are skipped, so they
            // vanish from a later save.
            for (uint nIndex = 2; nIndex < oVecLines.Count; nIndex++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)nIndex].Trim()))
                    continue;
                // Cells are split on tabs only, with no trimming or quoting, so any spaces in a
                // cell stay part of its value.
                string[] strTok = oVecLines[(int)nIndex].Split('\t');
                StrucCTblArtifactGrade pItem = new StrucCTblArtifactGrade();

                int i = 0;
                int length = strTok.Length;
                // Walks the cells by position. A line with fewer cells than the header leaves the
                // remaining fields at their constructor defaults and records nothing in spaceList,
                // so on save those numeric columns come out as "0" rather than blank.
                while (i < length)
                {
                    string value = strTok[i];
                    // Cells past the last header column have no name in anIndex. They are ignored,
                    // and they are not written back on save.
                    if (i > (anIndex.Count - 1)) // value is too long 
                    {
                        i++;
                        continue;
                    }

                    switch (anIndex[i])
                    {
                        case "Level":
                            // A non-empty cell is parsed. When parsing fails, TryParse leaves the
                            // field at 0 and the error names the 1-based file line, so nIndex 2 is
                            // reported as row 3. A cell of only spaces counts as non-empty here,
                            // so it fails the parse and is later saved as "0".
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out pItem.m_nLevel))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, (nIndex + 1),"nLevel" );
                                }
                            }
                            else
                            {
                                // A blank numeric cell becomes 0, and its column position is added
                                // to this row's spaceList entry so that SaveToFile writes an empty
                                // cell back instead of "0". For example, blank Prop and Grade
                                // cells in columns 1 and 14 leave spaceList[row] = [1, 14].
                                pItem.m_nLevel = 0;
                                List<int> ss;
                                if (spaceList.TryGetValue(pItem, out ss))
                                {
                                    ss.Add(i);
                                }
                                else
                                {
                                    ss = new List<int>();
                                    ss.Add(i);
                                    spaceList.Add(pItem, ss);
                                }
                            }
                            break;
                        case "Prop":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out pItem.m_nProp))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, (nIndex + 1),"nProp" );
                                }
                            }
                            else
                            {
                                pItem.m_nProp = 0;
                                List<int> ss;
                                if (spaceList.TryGetValue(pItem, out ss))
                                {
                                    ss.Add(i);
                                }
                                else
                                {
                                    ss = new List<int>();
                                    ss.Add(i);
                                    spaceList.Add(pItem, ss);
                                }
                            }
                            break;
                        case "Comsume":
                            // String columns keep a blank cell as "" and need no spaceList entry,
                            // because writing "" back restores the empty cell. i is always
                            // below titleData.Length here, since anIndex has one entry per header
                            // cell.
                            if (titleData.Length > i)
                            {
                                pItem.m_strComsume = value;
                            }
                            break;
                        // This and the other numeric columns follow the same pattern as Level:
                        // parse the cell when it is non-empty, otherwise set 0 and add a spaceList
                        // entry.
                        case "Comsume1":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out pItem.m_nComsume1))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, (nIndex + 1),"nComsume1" );
                                }
                            }
                            else
                            {
                                pItem.m_nComsume1 = 0;
                                List<int> ss;
                                if (spaceList.TryGetValue(pItem, out ss))
                                {
                                    ss.Add(i);
                                }
                                else
                                {
                                    ss = new List<int>();
                                    ss.Add(i);
                                    spaceList.Add(pItem, ss);
                                }
                            }
                            break;
                        case "Prop1":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out pItem.m_nProp1))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, (nIndex + 1),"nProp1" );
                                }
                            }
                            else
                            {
                                pItem.m_nProp1 = 0;
                                List<int> ss;
                                if (spaceList.TryGetValue(pItem, out ss))
                                {
                                    ss.Add(i);
                                }
                                else
                                {
                                    ss = new List<int>();
                                    ss.Add(i);
                                    spaceList.Add(pItem, ss);
                                }
                            }
                            break;
                        case "Comsume2":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out pItem.m_nComsume2))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, (nIndex + 1),"nComsume2" );
                                }
                            }
                            else
                            {
                                pItem.m_nComsume2 = 0;
                                List<int> ss;
                                if (spaceList.TryGetValue(pItem, out ss))
                                {
                                    ss.Add(i);
                                }
                                else
                                {
                                    ss = new List<int>();
                                    ss.Add(i);
                                    spaceList.Add(pItem, ss);
                                }
                            }
                            break;
                        case "Prop2":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out pItem.m_nProp2))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, (nIndex + 1),"nProp2" );
                                }
                            }
                            else
                            {
                                pItem.m_nProp2 = 0;
                                List<int> ss;
                                if (spaceList.TryGetValue(pItem, out ss))
                                {
                                    ss.Add(i);
                                }
                                else
                                {
                                    ss = new List<int>();
                                    ss.Add(i);
                                    spaceList.Add(pItem, ss);
                                }
                            }
                            break;
                        case "Comsume3":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out pItem.m_nComsume3))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, (nIndex + 1),"nComsume3" );
                                }
                            }
                            else
                            {
                                pItem.m_nComsume3 = 0;
                                List<int> ss;
                                if (spaceList.TryGetValue(pItem, out ss))
                                {
                                    ss.Add(i);
                                }
                                else
                                {
                                    ss = new List<int>();
                                    ss.Add(i);
                                    spaceList.Add(pItem, ss);
                                }
                            }
                            break;
                        case "Prop3":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out pItem.m_nProp3))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, (nIndex + 1),"nProp3" );
                                }
                            }
                            else
                            {
                                pItem.m_nProp3 = 0;
                                List<int> ss;
                                if (spaceList.TryGetValue(pItem, out ss))
                                {
                                    ss.Add(i);
                                }
                                else
                                {
                                    ss = new List<int>();
                                    ss.Add(i);
                                    spaceList.Add(pItem, ss);
                                }
                            }
                            break;
                        // The Attr columns are copied as text, like Comsume, so a blank cell is
                        // stored as "" and saved as "".
                        case "Attr1":
                            if (titleData.Length > i)
                            {
                                pItem.m_strAttr1 = value;
                            }
                            break;
                        case "Attr2":
                            if (titleData.Length > i)
                            {
                                pItem.m_strAttr2 = value;
                            }
                            break;
                        case "Attr3":
                            if (titleData.Length > i)
                            {
                                pItem.m_strAttr3 = value;
                            }
                            break;
                        case "Attr4":
                            if (titleData.Length > i)
                            {
                                pItem.m_strAttr4 = value;
                            }
                            break;
                        case "Attr5":
                            if (titleData.Length > i)
                            {
                                pItem.m_strAttr5 = value;
                            }
                            break;
                        case "Grade":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out pItem.m_nGrade))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, (nIndex + 1),"nGrade" );
                                }
                            }
                            else
                            {
                                pItem.m_nGrade = 0;
                                List<int> ss;
                                if (spaceList.TryGetValue(pItem, out ss))
                                {
                                    ss.Add(i);
                                }
                                else
                                {
                                    ss = new List<int>();
                                    ss.Add(i);
                                    spaceList.Add(pItem, ss);
                                }
                            }
                            break;
                        // Any unknown column stores the row's whole cell array. A row with several
                        // unknown columns assigns the same array each time, and SaveToFile picks
                        // out each unknown column by its position.
                        case "NODEFINE":
                            cellList[pItem] = strTok;
                            break;
                        default:
                            break;
                    }

                    i++;
                }

                // Rows are keyed by Level, so a row whose Level cell is blank or fails to parse is
                // added under 0, and a second such row counts as a repeat.
                if (!(_AddItem(pItem.m_nLevel, pItem)))
                {
                    // Stops at the first duplicate Level. Rows already added stay in the table.
                    // textBytes is cleared, so the next call reads the table again.
                    textBytes = null;
                    return false;
                }
            }

            // The line count includes the label line, the header and any blank lines, not just
            // data rows.
            LSLog.Log(LSLogTag.Table,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the file text from the loaded rows and overwrites filePath. It needs an earlier
        /// LoadFromFile for oVecLines and anIndex. Cells come from the current field values, so
        /// edits to rows in m_hTblArtifactGrade are written out. Rows added later through _AddItem
        /// have no spaceList or cellList entry, so every column is written from their fields.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            //第一行LABEL不变
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            // The header line is copied unchanged, so the column map used below still matches it.
            // AppendLine uses the platform newline, while data rows end with "\r\n".
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows are written in the dictionary's enumeration order, which is not guaranteed to
            // be the file's order. Blank lines from the file are not reproduced.
            foreach (var item in m_hTblArtifactGrade)
            {
                StrucCTblArtifactGrade eItem = item.Value;
                List<int> ss;
                bool bExist = spaceList.TryGetValue(eItem, out ss);
                for (int j = 0, bj = anIndex.Count; j < bj; j++)
                {
                    // Positions listed in spaceList are written as empty cells, restoring blanks
                    // that loading turned into 0.
                    if (bExist && ss.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "Level":	//等级
                                sb.Append(eItem.m_nLevel.ToString());
                                break;
                            case "Prop":	//非满级风暴要消耗的经验格式(前端用)nProp1|nProp2|nProp3
                                sb.Append(eItem.m_nProp.ToString());
                                break;
                            case "Comsume":	//非满级升级在消耗部分要读的经验格式|，前端用
                                sb.Append(eItem.m_strComsume.ToString());
                                break;
                            case "Comsume1":	//第一个要消耗的复数物品ID, 读取KEY*Tbl_GenericItemProp_XXX.txt
                                sb.Append(eItem.m_nComsume1.ToString());
                                break;
                            case "Prop1":	//第一个要消耗复数物品被使用增加的经验值
                                sb.Append(eItem.m_nProp1.ToString());
                                break;
                            case "Comsume2":	//第二个要消耗的复数物品ID, 读取KEY*Tbl_GenericItemProp_XXX.txt
                                sb.Append(eItem.m_nComsume2.ToString());
                                break;
                            case "Prop2":	//第二个要消耗复数物品被使用增加的经验值
                                sb.Append(eItem.m_nProp2.ToString());
                                break;
                            case "Comsume3":	//第三个要消耗的复数物品ID, 读取KEY*Tbl_GenericItemProp_XXX.txt
                                sb.Append(eItem.m_nComsume3.ToString());
                                break;
                            case "Prop3":	//第三个要消耗复数物品被使用增加的经验值
                                sb.Append(eItem.m_nProp3.ToString());
                                break;
                            case "Attr1":	//前端显示用等级信息, 格式:ArtifactPropIDList|ArtifactFactorList|IsTotalProp 
                                sb.Append(eItem.m_strAttr1.ToString());
                                break;
                            case "Attr2":	//前端显示用等级信息, 格式:ArtifactPropIDList|ArtifactFactorList|IsTotalProp
                                sb.Append(eItem.m_strAttr2.ToString());
                                break;
                            case "Attr3":	//前端显示用等级信息, 格式:ArtifactPropIDList|ArtifactFactorList|IsTotalProp
                                sb.Append(eItem.m_strAttr3.ToString());
                                break;
                            case "Attr4":	//前端显示用等级信息, 格式:ArtifactPropIDList|ArtifactFactorList|IsTotalProp
                                sb.Append(eItem.m_strAttr4.ToString());
                                break;
                            case "Attr5":	//前端显示用等级信息, 格式: ArtifactPropIDList|ArtifactFactorList|IsTotalProp
                                sb.Append(eItem.m_strAttr5.ToString());
                                break;
                            case "Grade":	//神物评级
                                sb.Append(eItem.m_nGrade.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Writes the cell this row had at position j when it was loaded. A
                                // row with no stored array, or whose line had fewer than j + 1
                                // cells, gets an empty cell.
                                if (cellList.TryGetValue(eItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                            default:
                                break;
                        }
                    }


                    // Cells are joined by tabs, and every row, including the last, ends with
                    // "\r\n", so the saved file ends with a line break.
                    if (j < (anIndex.Count - 1))
                        sb.Append("\t");
                    else
                        sb.Append("\r\n");
                }
            }

            // Sets the attributes to Normal so a read-only flag does not block the overwrite. This is
            // skipped when the file does not exist.
            FileInfo bw = new FileInfo(filePath);
            if (bw.Exists) bw.Attributes = FileAttributes.Normal;

            // Passing false makes the writer overwrite rather than append. Encoding.Unicode writes
            // UTF-16 little-endian with a byte order mark, which the StreamReader in LoadFromFile
            // detects on the next read.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns the row for a Level, or null when none was loaded, so callers must check for
        /// null.
        /// </summary>
        public StrucCTblArtifactGrade Get(int nLevel)
        {
            if (m_hTblArtifactGrade.ContainsKey(nLevel))
                return m_hTblArtifactGrade[nLevel];
            return null;
        }

        /// <summary>
        /// Adds a row under the given key and refuses, with a logged error, a key that is already
        /// present. LoadFromFile passes each row's m_nLevel, so there the key and the row's Level
        /// agree, but a direct caller can pass any key.
        /// </summary>
        public bool _AddItem(int nLevel, StrucCTblArtifactGrade poItem)
        {
            if (Get(nLevel) != null)
            {
                // The key is cast to uint only for the message, so a negative Level such as -1 is
                // printed as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)nLevel));
                return false;
            }
            m_hTblArtifactGrade.Add(nLevel, poItem);
            return true;
        }


    }

}
