/*
 * Loads a tab-separated table of buddy rows into m_hTblBuddy, keyed by TemplateID, and can write
 * the loaded rows back out as a text file. The bytes come either from PreLoadFileBundle, which
 * parks them in textBytes for the next LoadFromFile, or from a synchronous read inside
 * LoadFromFile, which is also the only place that sets filePath for SaveToFile. LoadFromFile maps
 * each header column to a field name through anIndex and parses every data row into a
 * StrucCTblBuddy. Along the way it records, per row, which integer cells were blank (spaceList)
 * and the raw cells of unknown columns (cellList). SaveToFile replays the two header lines and
 * then uses those same collections, so it writes what the most recent load left behind, plus
 * anything added to m_hTblBuddy since.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;

namespace Tableload
{
    /// <summary>
    /// Buddy.txt数据绑定类
    /// </summary>
    public class CTblBuddy
    {
        /// <summary>
        /// Static and public, so one value is shared by every instance. It is the asset path handed
        /// to the table helper, the name printed in every log message, and the string passed to the
        /// preload callback. The $area$ replacement only changes it if the token is present, and
        /// this value has none. Cutting the first nine characters ("gamedata/") gives the file path
        /// fragment "tbdata/table/buddy".
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/buddy";

        /// <summary>
        /// Only the synchronous branch of LoadFromFile assigns this. When the bytes came from a
        /// preload, it keeps whatever an earlier load stored, or stays null. SaveToFile returns
        /// without writing when it is null or empty.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Holds every line of the last loaded text, including blank lines. Index 0 is the first
        /// header line and index 1 holds the column names; data starts at index 2. SaveToFile reads
        /// indices 0 and 1 directly, so it needs a LoadFromFile to have run first.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Rebuilt from scratch by each SaveToFile and left holding the complete text that was
        /// written, so it can be inspected after a save.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// Maps TemplateID to its parsed row. _AddItem refuses an ID that is already present, so
        /// each ID appears at most once.
        /// </summary>
        public Dictionary<int, StrucCTblBuddy> m_hTblBuddy = new Dictionary<int,StrucCTblBuddy>();

        /// <summary>
        /// Maps each header column position to the field name it feeds, or to "NODEFINE" for names
        /// not in keyList. After a load its Count equals the number of header columns, and both the
        /// parse and the save walk columns through it, which keeps them in the file's own column
        /// order.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row, lists the column positions of integer cells that were empty in the file.
        /// An empty integer cell loads as 0, and this record lets the save write an empty cell
        /// again instead of "0". Example: if FiveElements sits at position 5 and is blank in a row,
        /// m_nFiveElements is 0 but this row's list holds 5. Text columns never need an entry,
        /// because an empty string is written back as empty anyway.
        /// </summary>
        Dictionary<StrucCTblBuddy, List<int>> spaceList = new Dictionary<StrucCTblBuddy, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblBuddy, string[]> cellList = new Dictionary<StrucCTblBuddy, string[]>();
        /// <summary>
        /// The 53 column names the parser knows: 23 are parsed as integers and 30 are kept as text,
        /// and each name has a matching case in both the load and save switches. Columns are
        /// matched by name, not position, so a file with these names in another order loads the
        /// same. Any header name not listed here becomes "NODEFINE".
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "TemplateID",
            "Name",
            "Description",
            "Remark",
            "ElementSupport",
            "FiveElements",
            "ReceiveFiveElementsInPVE",
            "Remark2",
            "Kind",
            "DevilBoss",
            "Job",
            "ModelID",
            "NPCtype",
            "FootHalo",
            "Scale",
            "HeadHPAssetID",
            "MaxHitCount",
            "Steady",
            "ShockOrCounterID",
            "BerserkEffID",
            "BerserkSkillID",
            "Sight",
            "PVEAI",
            "AIScript",
            "AIbehavior",
            "BehaviorTree",
            "BTParamId",
            "RecoverValue",
            "SkillMap",
            "SecondSkillMap",
            "Body",
            "NotCatch",
            "NotBeatOff",
            "NotHitFly",
            "StageAction",
            "Score",
            "BeHitDropItem",
            "SteadyShieldData",
            "SteadyShieldSkill",
            "BrokenAdsorb",
            "IgnoreGroundBlock",
            "ExtendAction",
            "KillScore",
            "CommonSkillVoiceId",
            "MaxProtectPoint",
            "ModelSizeLevel",
            "Mass",
            "MassTriggerHpPercent",
            "ComboAim",
            "FallShakeCamera",
            "HightModelID",
            "TimeAddEnergyValue",
            "FiveEleShieldData"
        };
        /// <summary>
        /// Bytes waiting to be parsed. They are set by the preload or by the synchronous load and
        /// cleared after each parse, whether it succeeds or fails.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Starts an asynchronous fetch of the table bytes and stores them in textBytes for the
        /// next LoadFromFile. When the bytes arrive, the optional callback receives m_strFile, not
        /// the url that was actually fetched. If LoadFromFile runs before the bytes arrive, it does
        /// its own synchronous read. The bytes delivered later then wait in textBytes until another
        /// LoadFromFile consumes them.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // area only changes the result when m_strFile contains "$area$". With the value above,
            // url equals m_strFile whatever area is.
            string url = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(url, (bytes) =>
            {
                // Whatever the helper passes, null included, replaces textBytes. A null here makes
                // the next LoadFromFile fall back to the synchronous read.
                textBytes = bytes;
                // The callback is optional. When it is present, it is the signal that LoadFromFile
                // can now parse the preloaded bytes without touching the file system.
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Parses the table text into m_hTblBuddy and returns true. It returns false when no bytes
        /// can be obtained, or when a row repeats a TemplateID. All collections are emptied first,
        /// so a false return leaves either nothing loaded or only the rows before the duplicate.
        /// Steps: get bytes, split them into lines, map header columns, parse each data row, and
        /// add it by TemplateID. textBytes is cleared on every path that gets past the byte check.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // initialize list
            m_hTblBuddy.Clear();
            // The side tables are reset together with the main table. This way SaveToFile never
            // sees blank-cell or unknown-cell records that belong to rows from an earlier load.
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();

            // open table file
            oVecLines = new List<string>();

            // url is the asset path given to the helper. With its first nine characters cut off,
            // it also forms the relative part of filePath.
            string url = m_strFile.Replace("$area$", area);

            // Preloaded bytes take priority. If a preload has delivered bytes, they are parsed
            // even when this call's path or area differs from the preload's, and filePath is not
            // updated.
            if (textBytes == null)
            {
                // path and url are handed to the helper, which decides where the text comes from.
                // A null result is caught by the check below.
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, url);
                // This needs url to be at least nine characters long, or Substring throws.
                // Example: with path "data/", filePath becomes "data/" + "tbdata/table/buddy" +
                // ".txt", which is "data/tbdata/table/buddy.txt".
                filePath = path + url.Substring(9) + ".txt";
            }

            // Returns with all collections already cleared, so callers see an empty table after
            // this failure.
            if (textBytes == null)
                return false;

            // The StreamReader checks for a byte order mark and falls back to UTF-8 otherwise. The
            // save writes UTF-16 with a mark, so a file saved here reads back through this same
            // path.
            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);


            // The first line is read before the loop so it is always stored at index 0. That keeps
            // the column-name line at index 1, which the header mapping below relies on.
            string line = sr.ReadLine();

            oVecLines.Add(line);
            // ReadLine strips the line ending, whether it is "\r\n" or "\n". Stored lines
            // therefore carry no trailing carriage return, and the last cell of each row is clean.
            while (line != null)
            {
                line = sr.ReadLine();
                // Blank or whitespace-only lines are reported but still kept in oVecLines. Parsing
                // skips them, and oVecLines.Count + 1 is the 1-based number of the line just read.
                if (line != null && string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));

                if (line != null)
                    oVecLines.Add(line);
            }
            // Closing the reader also closes the MemoryStream under it. Parsing from here on works
            // only on the strings in oVecLines.
            sr.Close();

            // 加载栏位对应关系表
            string[] astrChangeIndex = oVecLines[1].Split('\t');

            // A count mismatch is only logged and loading goes on. With the same 53 names in a
            // different order, nothing is logged. With one extra column, both this message and the
            // new-column message below appear.
            if (astrChangeIndex.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // The loop walks header positions left to right. Position i in this line becomes key i
            // in anIndex, and data cells are later looked up by that same position.
            for (uint i = 0; i < astrChangeIndex.Length; ++i)
            {
                string astrChange = astrChangeIndex[i];
                // List.Contains compares names exactly and case-sensitively. A header "templateID"
                // is therefore not matched and becomes NODEFINE, and TemplateID then stays at its
                // default for every row.
                if (!keyList.Contains(astrChange))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, " +
                        "Please Rebuild code!!(*Editor can skip*)", m_strFile, astrChangeIndex[i]));
                    // Columns that are not in keyList are mapped to "NODEFINE". Loading keeps
                    // their cells and saving writes them back, so their contents survive a round
                    // trip.
                    astrChange = "NODEFINE";
                } 
                
                // anIndex is cleared at the start of each load, so no index from an earlier load
                // remains.
                if (anIndex.ContainsKey((int)i))
                {
                    // Header names may repeat. If two columns are both named Name, both positions
                    // map to the same field. Cells are read left to right, so the right-hand value
                    // wins, and the save writes that value into both columns.
                    anIndex[(int)i] = astrChange;
                }
                else
                {
                    // Each position from 0 up to the header length gets exactly one entry, so
                    // anIndex.Count ends equal to the header's column count. The row loop and the
                    // save both depend on that.
                    anIndex.Add((int)i, astrChange);
                }
            }

            // i is the index into oVecLines, so i + 1 in the error messages is the 1-based line
            // number in the file. Example: the first data row has i = 2 and is reported as row 3.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                // Blank and whitespace-only lines produce no row and no table entry. The save
                // writes only table entries, so such lines do not reappear in a saved file.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Cells are split on every tab, with no quoting, so no cell can contain a tab.
                // Example: "12\tFoo" gives two cells. Every column after the second is then left
                // unset for that row.
                string[] aTemp = oVecLines[(int)i].Split('\t');

                // A new object is made for each line. The same object is the value in m_hTblBuddy
                // and the key in spaceList and cellList, which is how the save finds that row's
                // records.
                StrucCTblBuddy stBuddy = new StrucCTblBuddy();

                int count = 0;
                int max = aTemp.Length;
                for (; count < max; ++count)
                {
                    string strTmp = aTemp[count];
                    // Cells beyond the header's width are skipped and never saved. Example: with
                    // 53 header columns, a row of 55 cells loses its last two cells. A row shorter
                    // than the header leaves its remaining fields as StrucCTblBuddy initializes
                    // them.
                    if (count > anIndex.Count - 1) continue;
                    // Integer cases set the field and log "incorrect" on text that will not parse;
                    // the logged column label is the field name with an "n" prefix. Text cases
                    // copy the cell as it is.
                    switch (anIndex[count])
                    {
                        // TemplateID becomes the dictionary key once the row is finished, so
                        // whatever this case leaves in m_nTemplateID decides where the row is
                        // stored. Example: "007" parses to 7, and the row is then found by Get(7).
                        case "TemplateID":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    // When TryParse fails it sets the field to 0, so a malformed
                                    // ID such as "A12" is logged and the row is stored under key
                                    // 0.
                                    if (!int.TryParse(strTmp, out stBuddy.m_nTemplateID))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTemplateID");
                                    }
                                }
                                else
                                {
                                    // An empty ID is also stored as key 0. Recording the position
                                    // lets the save write the ID cell back as empty rather than
                                    // "0".
                                    stBuddy.m_nTemplateID = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    // The first blank integer cell of a row creates that row's
                                    // list, and later ones are added to it. Example: if Job and
                                    // Scale are both blank, the row's list holds both of their
                                    // positions, in column order.
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        // Text cells are stored exactly as split, with no trimming. " Bob " keeps
                        // its spaces, and an empty cell stays "" and is saved as "".
                        case "Name":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strName = strTmp;
                                }

                                break;
                            }
                        case "Description":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    // A description may hold any character except a tab. The save
                                    // writes it as UTF-16, so non-ASCII text survives a load and
                                    // save.
                                    stBuddy.m_strDescription = strTmp;
                                }

                                break;
                            }
                        case "Remark":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strRemark = strTmp;
                                }

                                break;
                            }
                        case "ElementSupport":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strElementSupport = strTmp;
                                }

                                break;
                            }
                        // Thousands separators do not parse: "1,000" is logged as incorrect, loads
                        // as 0, and is saved as "0". It is not recorded as blank, because the cell
                        // was not empty.
                        case "FiveElements":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    // TryParse uses the integer style, which allows a leading sign
                                    // and surrounding white space but no decimal point or
                                    // exponent.
                                    if (!int.TryParse(strTmp, out stBuddy.m_nFiveElements))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFiveElements");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nFiveElements = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        // A decimal such as "1.5" fails to parse, so the field becomes 0 with an
                        // error logged, and the save writes "0" instead of the original text.
                        case "ReceiveFiveElementsInPVE":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nReceiveFiveElementsInPVE))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nReceiveFiveElementsInPVE");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nReceiveFiveElementsInPVE = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "Remark2":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strRemark2 = strTmp;
                                }

                                break;
                            }
                        case "Kind":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    // Kind is kept as text, so any value loads without a parse
                                    // check or a log entry.
                                    stBuddy.m_strKind = strTmp;
                                }

                                break;
                            }
                        case "DevilBoss":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strDevilBoss = strTmp;
                                }

                                break;
                            }
                        // Surrounding spaces are accepted: " 12" parses to 12 and is saved as
                        // "12", so the spaces are lost in a round trip.
                        case "Job":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nJob))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nJob");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nJob = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        // Values beyond the int range fail to parse. "99999999999" is larger than
                        // 2147483647, so it loads as 0 with an error logged and is saved as "0".
                        case "ModelID":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nModelID))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nModelID");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nModelID = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        // Negative values parse: "-3" loads as -3 and is saved as "-3".
                        case "NPCtype":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nNPCtype))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNPCtype");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nNPCtype = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "FootHalo":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strFootHalo = strTmp;
                                }

                                break;
                            }
                        // Hex text such as "0x10" does not parse with the integer style, so it
                        // loads as 0 and is logged.
                        case "Scale":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nScale))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nScale");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nScale = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "HeadHPAssetID":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strHeadHPAssetID = strTmp;
                                }

                                break;
                            }
                        // Exponent notation is rejected: "1e3" loads as 0 with an error logged,
                        // not as 1000.
                        case "MaxHitCount":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nMaxHitCount))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMaxHitCount");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nMaxHitCount = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        // Steady is kept as text. Numeric-looking content here is not checked, and
                        // it is saved exactly as read.
                        case "Steady":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strSteady = strTmp;
                                }

                                break;
                            }
                        case "ShockOrCounterID":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strShockOrCounterID = strTmp;
                                }

                                break;
                            }
                        case "BerserkEffID":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strBerserkEffID = strTmp;
                                }

                                break;
                            }
                        // The int limits themselves parse: "2147483647" loads intact and is
                        // written back unchanged.
                        case "BerserkSkillID":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nBerserkSkillID))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBerserkSkillID");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nBerserkSkillID = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "Sight":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strSight = strTmp;
                                }

                                break;
                            }
                        case "PVEAI":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strPVEAI = strTmp;
                                }

                                break;
                            }
                        case "AIScript":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strAIScript = strTmp;
                                }

                                break;
                            }
                        case "AIbehavior":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strAIbehavior = strTmp;
                                }

                                break;
                            }
                        case "BehaviorTree":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strBehaviorTree = strTmp;
                                }

                                break;
                            }
                        // The lower limit "-2147483648" also parses and is written back unchanged.
                        // "-2147483649" is out of range, so it loads as 0 with an error logged.
                        case "BTParamId":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nBTParamId))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBTParamId");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nBTParamId = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "RecoverValue":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strRecoverValue = strTmp;
                                }

                                break;
                            }
                        case "SkillMap":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strSkillMap = strTmp;
                                }

                                break;
                            }
                        case "SecondSkillMap":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strSecondSkillMap = strTmp;
                                }

                                break;
                            }
                        // A leading plus sign is accepted: "+7" loads as 7 but is saved as "7", so
                        // the sign is dropped.
                        case "Body":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nBody))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBody");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nBody = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        // Words do not parse: "true" or "yes" load as 0 with an error logged, and
                        // the save writes "0".
                        case "NotCatch":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nNotCatch))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNotCatch");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nNotCatch = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "NotBeatOff":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nNotBeatOff))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNotBeatOff");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nNotBeatOff = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        // A cell of only spaces has a non-zero length, so it takes the parse
                        // branch, not the blank branch. It fails, is logged, is not recorded in
                        // spaceList, and is saved as "0" rather than blank.
                        case "NotHitFly":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nNotHitFly))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNotHitFly");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nNotHitFly = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "StageAction":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strStageAction = strTmp;
                                }

                                break;
                            }
                        // "-0" parses to 0 and is saved as "0". Leading zeros such as "0010" are
                        // dropped the same way and saved as "10".
                        case "Score":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nScore))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nScore");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nScore = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "BeHitDropItem":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strBeHitDropItem = strTmp;
                                }

                                break;
                            }
                        case "SteadyShieldData":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strSteadyShieldData = strTmp;
                                }

                                break;
                            }
                        case "SteadyShieldSkill":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strSteadyShieldSkill = strTmp;
                                }

                                break;
                            }
                        case "BrokenAdsorb":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nBrokenAdsorb))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBrokenAdsorb");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nBrokenAdsorb = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "IgnoreGroundBlock":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strIgnoreGroundBlock = strTmp;
                                }

                                break;
                            }
                        case "ExtendAction":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strExtendAction = strTmp;
                                }

                                break;
                            }
                        // The number just past the maximum, "2147483648", fails to parse and loads
                        // as 0 with an error, unlike "2147483647".
                        case "KillScore":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nKillScore))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nKillScore");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nKillScore = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "CommonSkillVoiceId":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nCommonSkillVoiceId))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCommonSkillVoiceId");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nCommonSkillVoiceId = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "MaxProtectPoint":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nMaxProtectPoint))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMaxProtectPoint");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nMaxProtectPoint = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "ModelSizeLevel":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nModelSizeLevel))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nModelSizeLevel");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nModelSizeLevel = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        // Mass is a text column even though MassTriggerHpPercent is an integer.
                        // Any text here, including "abc", loads silently and is saved unchanged.
                        case "Mass":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strMass = strTmp;
                                }

                                break;
                            }
                        // A percent sign is not accepted: "50%" fails to parse, so it loads as 0
                        // with an error logged.
                        case "MassTriggerHpPercent":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nMassTriggerHpPercent))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMassTriggerHpPercent");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nMassTriggerHpPercent = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "ComboAim":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nComboAim))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nComboAim");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nComboAim = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "FallShakeCamera":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strFallShakeCamera = strTmp;
                                }

                                break;
                            }
                        case "HightModelID":
                            {
                                //Load Table Data
                                if (strTmp.Length > 0)
                                {
                                    if (!int.TryParse(strTmp, out stBuddy.m_nHightModelID))
                                    {
                                        if (!string.IsNullOrEmpty(strTmp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nHightModelID");
                                    }
                                }
                                else
                                {
                                    stBuddy.m_nHightModelID = 0;
                                        
                                    //Recode Empty col/row
                                    List<int> data;
                                    if (spaceList.TryGetValue(stBuddy, out data))
                                    {
                                        data.Add(count);
                                    }
                                    else
                                    {
                                        data = new List<int>();
                                        data.Add(count);
                                        spaceList.Add(stBuddy, data);
                                    }
                                }

                                break;
                            }
                        case "TimeAddEnergyValue":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strTimeAddEnergyValue = strTmp;
                                }

                                break;
                            }
                        // This is the last name in keyList. After this case, only NODEFINE columns
                        // remain to be handled.
                        case "FiveEleShieldData":
                            {
                                //Load Table Data
                                if (astrChangeIndex.Length > count)
                                {
                                    stBuddy.m_strFiveEleShieldData = strTmp;
                                }

                                break;
                            }
                        // Cells under unknown columns are kept for the save without a log entry; the
                        // header check has already reported the column.
                        case "NODEFINE":
                            // The whole cell array of the row is stored, not only this cell. The
                            // save can then index it by column position directly. When a row has
                            // several unknown columns, each one stores the same array again.
                            cellList[stBuddy] = aTemp;
                            break;
                    }
                }

                // A repeated TemplateID aborts the whole load and returns false. Rows added before
                // the duplicate stay in m_hTblBuddy, and textBytes is cleared on this path too.
                // Empty or unparsable ids all become 0, so two such rows also count as a
                // duplicate.
                if (!_AddItem(stBuddy.m_nTemplateID, stBuddy))
                {
                    textBytes = null;
                    return false;
                }
            }
            //Debug
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols"
                                        , m_strFile, oVecLines.Count, keyList.Count));

            // The message above counts every stored line, including the two header lines and any
            // blank lines, and it reports keyList's size rather than the header's. Clearing
            // textBytes makes the next load read the file again, unless a new preload arrives
            // first.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the header lines and then one tab-separated line per entry in m_hTblBuddy. The
        /// file is overwritten as UTF-16. It does nothing when filePath is empty, which happens
        /// whenever the last load used preloaded bytes. It reads oVecLines[0] and [1], so a
        /// successful LoadFromFile must come before it.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            
            sb = new StringBuilder();
            // Both header lines are copied verbatim rather than rebuilt from keyList, so column
            // names and order stay as in the source. AppendLine uses the environment's newline,
            // while data rows end with "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows follow the dictionary's enumeration order, not the order of lines in the source
            // file.
            foreach (var item in m_hTblBuddy)
            {
                StrucCTblBuddy stBuddy = item.Value;
                List<int> emptyList;
                // succ is false for rows that had no blank integer cells. It is also false for
                // rows added through _AddItem after the load, whose integer fields are then all
                // written as numbers.
                bool succ = spaceList.TryGetValue(stBuddy, out emptyList);
                // Each row gets exactly anIndex.Count cells, however many it had in the source.
                // This keeps every saved line the same width as the header.
                for (int i = 0, cnt = anIndex.Count; i < cnt; i++)
                {
                    // A column recorded as blank is written empty whatever the field now holds.
                    // Example: blank FiveElements loaded as 0; if m_nFiveElements is later set to
                    // 4, the save still writes an empty cell.
                    if (succ && emptyList.Contains(i))
                    {
                        // Nothing is added for the cell itself, but the separator below is still
                        // appended, so later columns keep their positions.
                        sb.Append("");
                    }
                    else
                    {
                        // The column name at this position picks the field to write, so reordered
                        // or duplicated header columns are written back in their file positions.
                        switch (anIndex[i])
                        {
                            case "TemplateID":
                                {
                                    // Integers are written in canonical form. "007" comes back as
                                    // "7", and an ID that failed to parse comes back as "0".
                                    sb.Append(stBuddy.m_nTemplateID.ToString());
                                    break;
                                }
                            case "Name":
                                {
                                    // Text fields are written as loaded, with their original
                                    // spaces, because the load did not trim them.
                                    sb.Append(stBuddy.m_strName.ToString());
                                    break;
                                }
                            case "Description":
                                {
                                    sb.Append(stBuddy.m_strDescription.ToString());
                                    break;
                                }
                            case "Remark":
                                {
                                    sb.Append(stBuddy.m_strRemark.ToString());
                                    break;
                                }
                            case "ElementSupport":
                                {
                                    sb.Append(stBuddy.m_strElementSupport.ToString());
                                    break;
                                }
                            case "FiveElements":
                                {
                                    // A cell that failed to parse is written as "0" here, since
                                    // only truly empty cells were recorded in spaceList.
                                    sb.Append(stBuddy.m_nFiveElements.ToString());
                                    break;
                                }
                            case "ReceiveFiveElementsInPVE":
                                {
                                    sb.Append(stBuddy.m_nReceiveFiveElementsInPVE.ToString());
                                    break;
                                }
                            case "Remark2":
                                {
                                    sb.Append(stBuddy.m_strRemark2.ToString());
                                    break;
                                }
                            case "Kind":
                                {
                                    sb.Append(stBuddy.m_strKind.ToString());
                                    break;
                                }
                            case "DevilBoss":
                                {
                                    sb.Append(stBuddy.m_strDevilBoss.ToString());
                                    break;
                                }
                            case "Job":
                                {
                                    sb.Append(stBuddy.m_nJob.ToString());
                                    break;
                                }
                            case "ModelID":
                                {
                                    sb.Append(stBuddy.m_nModelID.ToString());
                                    break;
                                }
                            case "NPCtype":
                                {
                                    sb.Append(stBuddy.m_nNPCtype.ToString());
                                    break;
                                }
                            case "FootHalo":
                                {
                                    sb.Append(stBuddy.m_strFootHalo.ToString());
                                    break;
                                }
                            case "Scale":
                                {
                                    sb.Append(stBuddy.m_nScale.ToString());
                                    break;
                                }
                            case "HeadHPAssetID":
                                {
                                    sb.Append(stBuddy.m_strHeadHPAssetID.ToString());
                                    break;
                                }
                            case "MaxHitCount":
                                {
                                    sb.Append(stBuddy.m_nMaxHitCount.ToString());
                                    break;
                                }
                            case "Steady":
                                {
                                    sb.Append(stBuddy.m_strSteady.ToString());
                                    break;
                                }
                            case "ShockOrCounterID":
                                {
                                    sb.Append(stBuddy.m_strShockOrCounterID.ToString());
                                    break;
                                }
                            case "BerserkEffID":
                                {
                                    sb.Append(stBuddy.m_strBerserkEffID.ToString());
                                    break;
                                }
                            case "BerserkSkillID":
                                {
                                    sb.Append(stBuddy.m_nBerserkSkillID.ToString());
                                    break;
                                }
                            case "Sight":
                                {
                                    sb.Append(stBuddy.m_strSight.ToString());
                                    break;
                                }
                            case "PVEAI":
                                {
                                    sb.Append(stBuddy.m_strPVEAI.ToString());
                                    break;
                                }
                            case "AIScript":
                                {
                                    sb.Append(stBuddy.m_strAIScript.ToString());
                                    break;
                                }
                            case "AIbehavior":
                                {
                                    sb.Append(stBuddy.m_strAIbehavior.ToString());
                                    break;
                                }
                            case "BehaviorTree":
                                {
                                    sb.Append(stBuddy.m_strBehaviorTree.ToString());
                                    break;
                                }
                            case "BTParamId":
                                {
                                    sb.Append(stBuddy.m_nBTParamId.ToString());
                                    break;
                                }
                            case "RecoverValue":
                                {
                                    sb.Append(stBuddy.m_strRecoverValue.ToString());
                                    break;
                                }
                            case "SkillMap":
                                {
                                    sb.Append(stBuddy.m_strSkillMap.ToString());
                                    break;
                                }
                            case "SecondSkillMap":
                                {
                                    sb.Append(stBuddy.m_strSecondSkillMap.ToString());
                                    break;
                                }
                            case "Body":
                                {
                                    sb.Append(stBuddy.m_nBody.ToString());
                                    break;
                                }
                            case "NotCatch":
                                {
                                    sb.Append(stBuddy.m_nNotCatch.ToString());
                                    break;
                                }
                            case "NotBeatOff":
                                {
                                    sb.Append(stBuddy.m_nNotBeatOff.ToString());
                                    break;
                                }
                            case "NotHitFly":
                                {
                                    sb.Append(stBuddy.m_nNotHitFly.ToString());
                                    break;
                                }
                            case "StageAction":
                                {
                                    sb.Append(stBuddy.m_strStageAction.ToString());
                                    break;
                                }
                            case "Score":
                                {
                                    sb.Append(stBuddy.m_nScore.ToString());
                                    break;
                                }
                            case "BeHitDropItem":
                                {
                                    sb.Append(stBuddy.m_strBeHitDropItem.ToString());
                                    break;
                                }
                            case "SteadyShieldData":
                                {
                                    sb.Append(stBuddy.m_strSteadyShieldData.ToString());
                                    break;
                                }
                            case "SteadyShieldSkill":
                                {
                                    sb.Append(stBuddy.m_strSteadyShieldSkill.ToString());
                                    break;
                                }
                            case "BrokenAdsorb":
                                {
                                    sb.Append(stBuddy.m_nBrokenAdsorb.ToString());
                                    break;
                                }
                            case "IgnoreGroundBlock":
                                {
                                    sb.Append(stBuddy.m_strIgnoreGroundBlock.ToString());
                                    break;
                                }
                            case "ExtendAction":
                                {
                                    sb.Append(stBuddy.m_strExtendAction.ToString());
                                    break;
                                }
                            case "KillScore":
                                {
                                    sb.Append(stBuddy.m_nKillScore.ToString());
                                    break;
                                }
                            case "CommonSkillVoiceId":
                                {
                                    sb.Append(stBuddy.m_nCommonSkillVoiceId.ToString());
                                    break;
                                }
                            case "MaxProtectPoint":
                                {
                                    sb.Append(stBuddy.m_nMaxProtectPoint.ToString());
                                    break;
                                }
                            case "ModelSizeLevel":
                                {
                                    sb.Append(stBuddy.m_nModelSizeLevel.ToString());
                                    break;
                                }
                            case "Mass":
                                {
                                    // Mass is written exactly as read, because it was never
                                    // converted to a number.
                                    sb.Append(stBuddy.m_strMass.ToString());
                                    break;
                                }
                            case "MassTriggerHpPercent":
                                {
                                    sb.Append(stBuddy.m_nMassTriggerHpPercent.ToString());
                                    break;
                                }
                            case "ComboAim":
                                {
                                    sb.Append(stBuddy.m_nComboAim.ToString());
                                    break;
                                }
                            case "FallShakeCamera":
                                {
                                    sb.Append(stBuddy.m_strFallShakeCamera.ToString());
                                    break;
                                }
                            case "HightModelID":
                                {
                                    sb.Append(stBuddy.m_nHightModelID.ToString());
                                    break;
                                }
                            case "TimeAddEnergyValue":
                                {
                                    sb.Append(stBuddy.m_strTimeAddEnergyValue.ToString());
                                    break;
                                }
                            case "FiveEleShieldData":
                                {
                                    sb.Append(stBuddy.m_strFiveEleShieldData.ToString());
                                    break;
                                }
                            // Unknown columns have no field, so they are saved from the cells kept at
                            // load.
                            case "NODEFINE":
                                // An unknown column is written only when this row kept its cells
                                // and the row reached this position. Past the row's end nothing is
                                // written, leaving an empty cell. Rows added after the load have
                                // no stored cells, so they get empty unknown columns.
                                string[] cells;
                                if (cellList.TryGetValue(stBuddy, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    
                    // Tabs separate cells and "\r\n" ends the row after the last column. With 53
                    // columns, each line holds 52 tabs.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            
            // Resets the attributes so that a read-only file can be overwritten by the writer
            // below.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // false truncates any existing file. Encoding.Unicode writes UTF-16 little-endian with
            // a byte order mark, which the reader in LoadFromFile detects.
            var sw = new StreamWriter(filePath, false, Encoding.Unicode);
            // Writes all the accumulated text at once. sb still holds it after the writer is
            // closed.
            sw.Write(sb);
            // Close flushes the buffered text and releases the file. Dispose afterwards adds
            // nothing further.
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        ///查询指定Item
        /// </summary>
        /// <returns>指定Item的内存引用</returns>
        public StrucCTblBuddy Get(int nTemplateID)
        {
            if (m_hTblBuddy.ContainsKey(nTemplateID))
                return m_hTblBuddy[nTemplateID];

            return null;
        }

        ///Add一个Item
        public bool _AddItem(int nTemplateID, StrucCTblBuddy poItem)
        {
            // The only check is the ID, so any two rows with the same TemplateID, including two
            // empty or unparsable ones at 0, collide. The ID is printed as uint, so -1 appears in
            // the message as 4294967295. Since it is public, callers can add rows after a load;
            // those rows have no blank or unknown-cell records.
            if (null != Get(nTemplateID))
            {
                //只做同个ID重复Key测试
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, (uint)nTemplateID), new object[0]);
                return false;
            }

            // The check above ensures the key is absent, so this Add cannot hit an existing key.
            m_hTblBuddy.Add(nTemplateID, poItem);
            return true;
        }
    }
}
