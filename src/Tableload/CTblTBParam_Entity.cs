/*
 * Loads a tab-separated text table into one row object per line, keyed by the BTParamId column,
 * and can write the loaded rows back to the same text file. PreLoadFileBundle can cache the table
 * bytes ahead of time; LoadFromFile then uses those bytes or reads the file from disk.
 * LoadFromFile treats the second line as the column header, maps each column position to a known
 * key, parses each later line into integer fields, and stores the row through _AddItem, which
 * rejects a repeated id. oVecLines, anIndex, spaceList and cellList are filled by LoadFromFile and
 * read by SaveToFile, so a save only reflects the most recent load. Get looks up a loaded row by
 * its id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    public class CTblTBParam_Entity
    {
        /// <summary>
        /// Target of SaveToFile. Only a disk read in LoadFromFile sets it, so a load from preloaded
        /// bytes leaves it unchanged, and it stays null if no disk load has happened.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every raw line of the last load, in file order. This includes the two lines before the
        /// data rows and any blank lines. SaveToFile copies index 0 and index 1 from here verbatim.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Holds the full text built by the most recent SaveToFile. Each save replaces it with a
        /// new builder.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Table path without extension. LoadFromFile and PreLoadFileBundle replace "$area$" in it
        /// with the area argument. The current value contains no such token, so the replace leaves
        /// it unchanged.
        /// </summary>
        public static string m_strFile = "gamedata/behaviac/param/Entity/TBParam_Entity";//table file name
        /// <summary>
        /// Bytes handed over by PreLoadFileBundle. LoadFromFile uses them in place of a disk read
        /// and sets this back to null when the load returns.
        /// </summary>
        private byte[] textBytes;//文本字节流

        /// <summary>
        /// 预加载文件
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // The cache and the callback both use the same m_strFile-based name that LoadFromFile
            // builds for its disk read.
            string tmpFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(tmpFile, (byte[] bytes) =>
            {
                // Cached until the next LoadFromFile, which consumes them and clears this field.
                this.textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// Returns true only when every non-blank data row parsed into a row object with a distinct
        /// BTParamId. When it returns false, m_hTblTBParam_Entity keeps only the rows added before
        /// the failure, or nothing if the bytes could not be read.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All per-load state is reset first, so a reload never mixes rows, empty-cell records
            // or unknown-column cells from the previous load.
            m_hTblTBParam_Entity.Clear();
            anIndex.Clear();
            this.spaceList.Clear();
            this.cellList.Clear();
            oVecLines = new List<string>();
            string tmpFile = m_strFile.Replace("$area$", area);
            // Preloaded bytes take precedence, and in that case the path argument is not used.
            if (this.textBytes == null)
            {
                this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tmpFile);
                // Substring(9) drops the first nine characters of the name. With path "root/",
                // "gamedata/behaviac/param/Entity/TBParam_Entity" becomes
                // "root/behaviac/param/Entity/TBParam_Entity.txt".
                this.filePath = path + tmpFile.Substring(9) + ".txt";
            }
            if (this.textBytes == null)
            {
                return false;
            }
            Stream stream = new MemoryStream(this.textBytes);
            // StreamReader detects a byte-order mark and otherwise decodes as UTF-8. Because of
            // that, the UTF-16 text written by SaveToFile can be read back by this method.
            StreamReader reader = new StreamReader(stream);
            string strLine = reader.ReadLine();
            // The first line is stored before the loop, so oVecLines[0] is always the file's first
            // line and oVecLines[1] its second.
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = reader.ReadLine();
                // Row numbers in the log are 1-based: Count + 1 is the line this text will occupy.
                // A whitespace-only line is still kept, but skipped as a row below.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);//避免MC表错进空行  
                if (strLine != null) oVecLines.Add(strLine);
            }
            // Closing the reader also closes the MemoryStream beneath it.
            reader.Close();

            // The second line of the file is the header, and its tab-separated names fix the
            // column order. The first line is never parsed; it is only written back on save.
            string[] keys = oVecLines[1].Split('\t');
            // A mismatch in column count is only logged and loading continues. Unknown names are
            // handled per column below, and known names may appear in any order.
            if (keys.Length != this.keyList.Count)
            {
                LSLog.Log(LSLogTag.LockStep, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // After this loop, anIndex maps each header position to its key. Example: header
            // "BTParamId\tFoo\tStandTime" gives 0→BTParamId, 1→NODEFINE, 2→StandTime. If the same
            // known name appears twice, both positions map to it. The later cell then overwrites
            // the field, and a save writes that value in both places.
            for (uint i = 0; i < keys.Length; i++)
            {
                string strTemp = keys[(int)i];
                // A key that keyList does not know is mapped to "NODEFINE". Its cells are kept
                // on load and written back on save.
                if (!this.keyList.Contains(strTemp))
                {
                    LSLog.Log(LSLogTag.LockStep, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keys[(int)i]));
                    strTemp = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (this.anIndex.ContainsKey((int)i))
                {
                    this.anIndex[(int)i] = strTemp;
                }
                else
                {
                    this.anIndex.Add((int)i, strTemp);
                }
            }

            // Data starts at index 2. iLine is also the zero-based line number in the file, which
            // is why error logs report iLine + 1.
            for (uint iLine = 2; iLine < oVecLines.Count; iLine++)
            {
                // Blank or whitespace-only lines are skipped here but remain in oVecLines, so the
                // numbering of later rows still matches the file.
                if (string.IsNullOrEmpty(oVecLines[(int)iLine].Trim()))
                    continue;
                string[] cols = oVecLines[(int)iLine].Split('\t');
                // Each line gets its own object. That object becomes the stored value and also the
                // key under which spaceList and cellList record this row's extra data.
                StrucCTblTBParam_Entity stItem = new StrucCTblTBParam_Entity();
                int i = 0;
                // Cells are matched to columns by position only. If a row has fewer cells than the
                // header, the remaining fields keep the values the new object starts with. They
                // are not recorded as empty, so SaveToFile writes those field values rather than
                // blank cells.
                int j = cols.Length;
                while (i < j)
                {
                    string strTemp = cols[i];
                    // Cells beyond the header width are ignored and are not written back. Example:
                    // with 25 header names, a row of 27 cells loses cells 25 and 26.
                    if (i > this.anIndex.Count - 1) { i++; continue; }//避免MC表多出列
                    switch (this.anIndex[i])
                    {
                        // An empty id cell becomes 0. If two rows leave it empty, both get id 0
                        // and the second one fails _AddItem, which ends the load.
                        case "BTParamId":
                            {
                                if (strTemp.Length > 0)
                                {
                                    // On failure int.TryParse sets the field to 0, so a bad cell
                                    // is logged and the row still loads with 0. The row number is
                                    // one-based: the data line at iLine 2 is reported as "row:3".
                                    if (!int.TryParse(strTemp, out stItem.m_nBTParamId)) if(!string.IsNullOrEmpty(strTemp))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nBTParamId");
                                }
                                else
                                {
                                    // An empty cell stores 0, and its position is also recorded so
                                    // SaveToFile can write it as an empty cell instead of "0".
                                    stItem.m_nBTParamId = 0;
                                    List<int> spaceCount;
                                    // The first empty cell of a row creates that row's list, and
                                    // later empty cells append to it. Example: cells 1 and 3 empty
                                    // gives [1, 3].
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        // Every integer column below repeats the BTParamId pattern; only the field
                        // it fills and the name used in the error log differ.
                        case "NeedRunDistance":
                            {
                                if (strTemp.Length > 0)
                                {
                                    // int.TryParse with its default integer style allows
                                    // surrounding whitespace and a leading sign. " 7" therefore
                                    // parses to 7, and SaveToFile later writes "7".
                                    if (!int.TryParse(strTemp, out stItem.m_nNeedRunDistance)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nNeedRunDistance");
                                }
                                else
                                {
                                    stItem.m_nNeedRunDistance = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "RestStandTime":
                            {
                                if (strTemp.Length > 0)
                                {
                                    // A decimal cell such as "7.5" fails to parse. It is logged,
                                    // stored as 0, and saved as "0".
                                    if (!int.TryParse(strTemp, out stItem.m_nRestStandTime)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nRestStandTime");
                                }
                                else
                                {
                                    stItem.m_nRestStandTime = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "RestStandTimeRange":
                            {
                                if (strTemp.Length > 0)
                                {
                                    // Negative values such as "-3" parse normally. No range is
                                    // checked for this field or any other.
                                    if (!int.TryParse(strTemp, out stItem.m_nRestStandTimeRange)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nRestStandTimeRange");
                                }
                                else
                                {
                                    stItem.m_nRestStandTimeRange = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "StandTime":
                            {
                                if (strTemp.Length > 0)
                                {
                                    // Only an empty cell is recorded in spaceList. Any cell with
                                    // text, valid or not, is written back from the stored field.
                                    if (!int.TryParse(strTemp, out stItem.m_nStandTime)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nStandTime");
                                }
                                else
                                {
                                    stItem.m_nStandTime = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "StandTimeRange":
                            {
                                if (strTemp.Length > 0)
                                {
                                    // A value above int.MaxValue, such as "2147483648", makes
                                    // TryParse fail. The field becomes 0 and the error is logged.
                                    if (!int.TryParse(strTemp, out stItem.m_nStandTimeRange)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nStandTimeRange");
                                }
                                else
                                {
                                    stItem.m_nStandTimeRange = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "WalkAroundMin":
                            {
                                if (strTemp.Length > 0)
                                {
                                    // A whitespace-only cell such as "  " has Length > 0, so it
                                    // takes the parse branch rather than the empty branch. Parsing
                                    // fails, the field is 0 and the cell is not recorded as empty,
                                    // so a save writes "0".
                                    if (!int.TryParse(strTemp, out stItem.m_nWalkAroundMin)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nWalkAroundMin");
                                }
                                else
                                {
                                    stItem.m_nWalkAroundMin = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "WalkAroundMax":
                            {
                                if (strTemp.Length > 0)
                                {
                                    // "+5" parses to 5, and SaveToFile writes it back as "5"
                                    // without the sign.
                                    if (!int.TryParse(strTemp, out stItem.m_nWalkAroundMax)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nWalkAroundMax");
                                }
                                else
                                {
                                    stItem.m_nWalkAroundMax = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "WalkAroundAngleMin":
                            {
                                if (strTemp.Length > 0)
                                {
                                    if (!int.TryParse(strTemp, out stItem.m_nWalkAroundAngleMin)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nWalkAroundAngleMin");
                                }
                                else
                                {
                                    // Empty cells in different columns of the same row all go into
                                    // one shared position list for that row.
                                    stItem.m_nWalkAroundAngleMin = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "WalkAroundAngleMax":
                            {
                                if (strTemp.Length > 0)
                                {
                                    if (!int.TryParse(strTemp, out stItem.m_nWalkAroundAngleMax)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nWalkAroundAngleMax");
                                }
                                else
                                {
                                    stItem.m_nWalkAroundAngleMax = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "StandSelectTargetProb":
                            {
                                if (strTemp.Length > 0)
                                {
                                    // Any int is accepted here; values such as 150 or -1 are
                                    // stored unchanged.
                                    if (!int.TryParse(strTemp, out stItem.m_nStandSelectTargetProb)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nStandSelectTargetProb");
                                }
                                else
                                {
                                    stItem.m_nStandSelectTargetProb = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "ApproachTimeOut":
                            {
                                if (strTemp.Length > 0)
                                {
                                    // Hexadecimal text such as "0x10" is not accepted by the
                                    // default integer style, so it is logged and stored as 0.
                                    if (!int.TryParse(strTemp, out stItem.m_nApproachTimeOut)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nApproachTimeOut");
                                }
                                else
                                {
                                    stItem.m_nApproachTimeOut = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "ApproachDist":
                            {
                                if (strTemp.Length > 0)
                                {
                                    // Thousands separators are not accepted, so "1,000" is logged
                                    // and stored as 0.
                                    if (!int.TryParse(strTemp, out stItem.m_nApproachDist)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nApproachDist");
                                }
                                else
                                {
                                    stItem.m_nApproachDist = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "ApproachDistMax":
                            {
                                if (strTemp.Length > 0)
                                {
                                    if (!int.TryParse(strTemp, out stItem.m_nApproachDistMax)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nApproachDistMax");
                                }
                                else
                                {
                                    stItem.m_nApproachDistMax = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "ApproachAngleMin":
                            {
                                if (strTemp.Length > 0)
                                {
                                    if (!int.TryParse(strTemp, out stItem.m_nApproachAngleMin)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nApproachAngleMin");
                                }
                                else
                                {
                                    stItem.m_nApproachAngleMin = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "ApproachAngleMax":
                            {
                                if (strTemp.Length > 0)
                                {
                                    if (!int.TryParse(strTemp, out stItem.m_nApproachAngleMax)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nApproachAngleMax");
                                }
                                else
                                {
                                    stItem.m_nApproachAngleMax = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "AttackTimeOut":
                            {
                                if (strTemp.Length > 0)
                                {
                                    // The error log names the field with its "n" prefix, such as
                                    // "nAttackTimeOut", rather than the header text.
                                    if (!int.TryParse(strTemp, out stItem.m_nAttackTimeOut)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nAttackTimeOut");
                                }
                                else
                                {
                                    stItem.m_nAttackTimeOut = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "OppoAttackProb":
                            {
                                if (strTemp.Length > 0)
                                {
                                    if (!int.TryParse(strTemp, out stItem.m_nOppoAttackProb)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nOppoAttackProb");
                                }
                                else
                                {
                                    stItem.m_nOppoAttackProb = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "RangeComboProb":
                            {
                                if (strTemp.Length > 0)
                                {
                                    if (!int.TryParse(strTemp, out stItem.m_nRangeComboProb)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nRangeComboProb");
                                }
                                else
                                {
                                    stItem.m_nRangeComboProb = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "ChangeSideProb":
                            {
                                if (strTemp.Length > 0)
                                {
                                    if (!int.TryParse(strTemp, out stItem.m_nChangeSideProb)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nChangeSideProb");
                                }
                                else
                                {
                                    stItem.m_nChangeSideProb = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "AttackNumMin":
                            {
                                if (strTemp.Length > 0)
                                {
                                    // Each bound is parsed on its own, and nothing checks that the
                                    // minimum does not exceed the maximum.
                                    if (!int.TryParse(strTemp, out stItem.m_nAttackNumMin)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nAttackNumMin");
                                }
                                else
                                {
                                    stItem.m_nAttackNumMin = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "AttackNumMax":
                            {
                                if (strTemp.Length > 0)
                                {
                                    if (!int.TryParse(strTemp, out stItem.m_nAttackNumMax)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nAttackNumMax");
                                }
                                else
                                {
                                    stItem.m_nAttackNumMax = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "StandActingProp":
                            {
                                if (strTemp.Length > 0)
                                {
                                    if (!int.TryParse(strTemp, out stItem.m_nStandActingProp)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nStandActingProp");
                                }
                                else
                                {
                                    stItem.m_nStandActingProp = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "ProvokeProp":
                            {
                                if (strTemp.Length > 0)
                                {
                                    if (!int.TryParse(strTemp, out stItem.m_nProvokeProp)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nProvokeProp");
                                }
                                else
                                {
                                    stItem.m_nProvokeProp = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        case "FirstApproachAttackProp":
                            {
                                if (strTemp.Length > 0)
                                {
                                    // This is the last of the 25 known keys; any other header name
                                    // reaches only the NODEFINE case.
                                    if (!int.TryParse(strTemp, out stItem.m_nFirstApproachAttackProp)) if (!string.IsNullOrEmpty(strTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLine + 1, "nFirstApproachAttackProp");
                                }
                                else
                                {
                                    stItem.m_nFirstApproachAttackProp = 0;
                                    List<int> spaceCount;
                                    if (this.spaceList.TryGetValue(stItem, out spaceCount))
                                    {
                                        spaceCount.Add(i);
                                    }
                                    else
                                    {
                                        spaceCount = new List<int>();
                                        spaceCount.Add(i);
                                        this.spaceList.Add(stItem, spaceCount);
                                    }
                                }
                                break;
                            }
                        // Cells of columns that were unknown at load time are kept for the save.
                        case "NODEFINE": this.cellList[stItem] = cols; break;
                    }
                    // Every cell advances to the next position, including cells whose column has
                    // no matching case.
                    i++;
                }
                // A repeated BTParamId stops the whole load. Rows after it are not read, and
                // textBytes is cleared.
                if (!this._AddItem(stItem.m_nBTParamId, stItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The logged line count includes the first two lines and any blank lines, and the
            // column count is keyList's, not the header's.
            LSLog.Log(LSLogTag.LockStep, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, this.keyList.Count));
            this.textBytes = null;
            return true;
        }

        /// <summary>
        /// This rebuilds the file from the loaded rows and writes nothing when filePath is unset.
        /// Columns follow anIndex, so the header order and any unknown columns from the last load
        /// are kept.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(this.filePath)) return;
            this.sb = new StringBuilder();
            // The first two lines are copied exactly as read. AppendLine adds Environment.NewLine
            // after each, while data rows end with "\r\n" below.
            sb.Append(this.oVecLines[0]);
            sb.AppendLine();
            sb.Append(this.oVecLines[1]);
            sb.AppendLine();
            // Rows are written in the order m_hTblTBParam_Entity enumerates them, which need not
            // match the order of the original lines. Blank lines from the source are not
            // reproduced.
            foreach (var value in this.m_hTblTBParam_Entity)
            {
                StrucCTblTBParam_Entity item = value.Value;
                List<int> spaceCount;
                // The empty-cell lookup runs once per row; when isSpace is false, spaceCount is
                // never read.
                bool isSpace = this.spaceList.TryGetValue(item, out spaceCount);
                // The loop covers each header position from the last load, so every data row gets
                // exactly as many cells as the header.
                for (int i = 0, iEnd = this.anIndex.Count; i < iEnd; i++)
                {
                    if (isSpace && spaceCount.Contains(i))
                    {
                        // This appends nothing, so the cell stays empty and only the separator
                        // that follows is written.
                        sb.Append("");
                    }
                    else
                    {
                        switch (this.anIndex[i])
                        {
                            case "BTParamId":
                                sb.Append(item.m_nBTParamId.ToString());
                                break;
                            case "NeedRunDistance":
                                sb.Append(item.m_nNeedRunDistance.ToString());
                                break;
                            case "RestStandTime":
                                sb.Append(item.m_nRestStandTime.ToString());
                                break;
                            case "RestStandTimeRange":
                                sb.Append(item.m_nRestStandTimeRange.ToString());
                                break;
                            case "StandTime":
                                sb.Append(item.m_nStandTime.ToString());
                                break;
                            case "StandTimeRange":
                                sb.Append(item.m_nStandTimeRange.ToString());
                                break;
                            case "WalkAroundMin":
                                sb.Append(item.m_nWalkAroundMin.ToString());
                                break;
                            case "WalkAroundMax":
                                sb.Append(item.m_nWalkAroundMax.ToString());
                                break;
                            case "WalkAroundAngleMin":
                                sb.Append(item.m_nWalkAroundAngleMin.ToString());
                                break;
                            case "WalkAroundAngleMax":
                                sb.Append(item.m_nWalkAroundAngleMax.ToString());
                                break;
                            case "StandSelectTargetProb":
                                sb.Append(item.m_nStandSelectTargetProb.ToString());
                                break;
                            case "ApproachTimeOut":
                                sb.Append(item.m_nApproachTimeOut.ToString());
                                break;
                            case "ApproachDist":
                                sb.Append(item.m_nApproachDist.ToString());
                                break;
                            case "ApproachDistMax":
                                sb.Append(item.m_nApproachDistMax.ToString());
                                break;
                            case "ApproachAngleMin":
                                sb.Append(item.m_nApproachAngleMin.ToString());
                                break;
                            case "ApproachAngleMax":
                                sb.Append(item.m_nApproachAngleMax.ToString());
                                break;
                            case "AttackTimeOut":
                                sb.Append(item.m_nAttackTimeOut.ToString());
                                break;
                            case "OppoAttackProb":
                                sb.Append(item.m_nOppoAttackProb.ToString());
                                break;
                            case "RangeComboProb":
                                sb.Append(item.m_nRangeComboProb.ToString());
                                break;
                            case "ChangeSideProb":
                                sb.Append(item.m_nChangeSideProb.ToString());
                                break;
                            case "AttackNumMin":
                                sb.Append(item.m_nAttackNumMin.ToString());
                                break;
                            case "AttackNumMax":
                                sb.Append(item.m_nAttackNumMax.ToString());
                                break;
                            case "StandActingProp":
                                sb.Append(item.m_nStandActingProp.ToString());
                                break;
                            case "ProvokeProp":
                                sb.Append(item.m_nProvokeProp.ToString());
                                break;
                            case "FirstApproachAttackProp":
                                sb.Append(item.m_nFirstApproachAttackProp.ToString());
                                break;
                            // An unknown column is written from the original text stored for that
                            // row. Nothing is written if the row had no cell at that position.
                            case "NODEFINE": string[] cells; if (this.cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]); break;
                        }
                    }
                    // With a 25-column header, positions 0 to 23 are followed by a tab and
                    // position 24 by "\r\n".
                    if (i < this.anIndex.Count - 1) sb.Append("\t");//避免最后一个元素添加分隔符  
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // This clears a read-only flag so the overwrite can succeed. It is skipped if the file
            // no longer exists at filePath.
            if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
            // The false argument overwrites any existing file. Encoding.Unicode writes UTF-16
            // little-endian text with a byte-order mark.
            StreamWriter sw = new StreamWriter(this.filePath, false, Encoding.Unicode);
            sw.Write(sb);
            // Closing the writer flushes the built text to disk.
            sw.Close();
            sw.Dispose();
        }
        /// <summary>
        /// Maps a column position to a known key or to "NODEFINE". Both the parse loop and
        /// SaveToFile use it, so it defines the column order.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each loaded row, the positions of cells that were empty in the source. SaveToFile
        /// writes an empty cell at those positions instead of the stored 0.
        /// </summary>
        private Dictionary<StrucCTblTBParam_Entity, List<int>> spaceList = new Dictionary<StrucCTblTBParam_Entity, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblTBParam_Entity, string[]> cellList = new Dictionary<StrucCTblTBParam_Entity, string[]>();

        /// <summary>
        /// The 25 column names that have a field and a switch case. It is used to check the header
        /// width and to detect unknown names, not to order columns.
        /// </summary>
        public List<string> keyList = new List<string>() { "BTParamId", "NeedRunDistance", "RestStandTime", "RestStandTimeRange", "StandTime", "StandTimeRange", "WalkAroundMin", "WalkAroundMax", "WalkAroundAngleMin", "WalkAroundAngleMax", "StandSelectTargetProb", "ApproachTimeOut", "ApproachDist", "ApproachDistMax", "ApproachAngleMin", "ApproachAngleMax", "AttackTimeOut", "OppoAttackProb", "RangeComboProb", "ChangeSideProb", "AttackNumMin", "AttackNumMax", "StandActingProp", "ProvokeProp", "FirstApproachAttackProp" };

        /// <summary>
        /// Every row from the last load, keyed by BTParamId. It is filled only through _AddItem,
        /// and each load clears it.
        /// </summary>
        public Dictionary<int, StrucCTblTBParam_Entity> m_hTblTBParam_Entity = new Dictionary<int, StrucCTblTBParam_Entity>();//table data container

        /// <summary>
        /// Returns null when the id is not loaded; callers must check for this.
        /// </summary>
        public StrucCTblTBParam_Entity Get(int nBTParamId)
        {
            if (this.m_hTblTBParam_Entity.ContainsKey(nBTParamId)) return (StrucCTblTBParam_Entity)this.m_hTblTBParam_Entity[nBTParamId];
            else return null;
        }

        /// <summary>
        /// A repeated id is logged and the existing row is kept. The new row is not stored, and
        /// false is returned.
        /// </summary>
        public bool _AddItem(int nBTParamId, StrucCTblTBParam_Entity poItem)
        {
            if (Get(nBTParamId) != null)//(int)(uint)  (uint) 0xFFFFFFFF -> (int) -1 -> (uint) 0xFFFFFFFF
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nBTParamId {1} repeat", m_strFile, (uint)nBTParamId));
                return false;
            }
            m_hTblTBParam_Entity.Add(nBTParamId, poItem);
            return true;
        }
    }
}
