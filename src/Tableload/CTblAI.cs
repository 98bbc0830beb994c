/*
 * Loads a tab-separated text table into StrucCTblAI rows keyed by their ID, and can write those
 * rows back out as text. PreLoadFileBundle hands over the table bytes through a callback, which
 * stores them in textBytes. LoadFromFile then parses those bytes, or reads the file itself when
 * none are held. It maps header names to column positions in anIndex and passes each parsed row to
 * _AddItem. Empty integer cells are remembered per row in spaceList, and whole lines for unknown
 * headers in cellList, so that SaveToFile can reproduce them. SaveToFile writes nothing until a
 * load that read from disk has set filePath.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;


namespace Tableload
{
    /// <summary>
    /// Holds one table: the parsed rows in m_hTblAI, plus the raw lines, the column map and the
    /// empty-cell records that a save needs. Each LoadFromFile clears and rebuilds the parsed
    /// state. An instance therefore reflects only its most recent load, except for filePath, which
    /// is kept until a later disk load sets it again.
    /// </summary>
    public class CTblAI
    {
        //====> table file name
        public static string m_strFile = "gamedata/tbdata/table/ai";
        //===> File Handel array
        private string filePath;
        /// <summary>
        /// Every line of the last loaded file, blank ones included, in file order. Index 0 is
        /// copied back verbatim by SaveToFile, index 1 holds the column names, and data lines start
        /// at index 2. An index plus one is the file line number that the error logs report, so a
        /// problem in oVecLines[5] is logged as row 6.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// The text built by the most recent SaveToFile. It is replaced with a new builder on each
        /// save and, besides being written to disk, stays readable from outside afterwards.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Raw table bytes waiting to be parsed. PreLoadFileBundle fills it and LoadFromFile reads
        /// it when it is set. LoadFromFile sets it back to null once parsing ends, both after
        /// success and after a duplicate ID, so each set of bytes is parsed at most once.
        /// </summary>
        private byte[] textBytes;

        //===> File Load
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            // The area value replaces each $area$ placeholder in the table path. A path with no
            // placeholder, as m_strFile is initialised, passes through unchanged, so any area then
            // requests the same file.
            string tmpStrFile = m_strFile.Replace("$area$", area);
            // The bytes arrive through the callback rather than as a return value, so textBytes is
            // set only when the helper invokes it. A LoadFromFile call that runs before then can
            // still find textBytes null and take the disk branch instead.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(tmpStrFile, (bytes) =>
            {
                // Storing the bytes is all this callback does. Parsing waits for LoadFromFile,
                // which has to run after this point for these bytes to be the ones parsed.
                textBytes = bytes;

                // The caller's callback, if given, receives m_strFile as it stands, not the
                // substituted tmpStrFile that was requested.
                if (callback != null) callback(m_strFile);
            });
          
        }
        

        /// <summary>
        /// Rebuilds the table and returns true when every data row was added. The data comes from
        /// textBytes or, if none are held, from the text file under path. It returns false in two
        /// cases: no bytes can be obtained, or two rows share an ID. After a duplicate, the rows
        /// parsed before the clash stay in m_hTblAI. A header width that differs from keyList,
        /// unknown header names, blank lines and malformed numbers are only logged and never make
        /// it return false.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            //初始化重用表的各个数据结构
            m_hTblAI.Clear();
            // Together with m_hTblAI above, these collections are emptied before parsing. Get, the
            // duplicate check in _AddItem and SaveToFile all read them, and leftover rows or
            // column positions from an earlier load would otherwise mix with this one.
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            // The same $area$ substitution as in PreLoadFileBundle. It only affects the disk
            // branch below, because bytes already held are parsed as they are, whatever area was
            // passed here.
            string tmpStrFile = m_strFile.Replace("$area$", area);
            // Bytes handed over by PreLoadFileBundle take precedence. LoadTableTxt is called with
            // path and the table path only when no bytes are held.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tmpStrFile);
                // filePath is set only on this branch. After a load from bundle bytes it keeps
                // whatever an earlier disk load stored, or stays null so that SaveToFile does
                // nothing. Substring(9) drops the first nine characters of the table path: for
                // "gamedata/tbdata/table/ai" that removes "gamedata/". With path "root/", the
                // result is "root/tbdata/table/ai.txt".
                filePath = path + tmpStrFile.Substring(9) + ".txt";
            }

            // Both sources can fail to give bytes. The load then stops here with the collections
            // already emptied, so Get finds no rows until a later load succeeds.
            if (textBytes == null)
            {
                return false;
            }

            Stream tmpMS = new MemoryStream(textBytes);
            // StreamReader built on a stream detects a byte order mark, so it reads the UTF-16
            // text that SaveToFile writes. Bytes without a mark are read as UTF-8.
            StreamReader tmpRead = new StreamReader(tmpMS);
            string tmpStrLine;
            //按行读取文件的内容，但都存放在oVecLines数组里面
            tmpStrLine = tmpRead.ReadLine();
            oVecLines.Add(tmpStrLine);
            // ReadLine returns null at the end of the data, which ends the loop. The first line is
            // added before the loop, so the two header lines land at indexes 0 and 1.
            while (tmpStrLine != null)
            {
                // Each line read here becomes oVecLines[Count] once added, so at the blank check
                // below its 1-based file line number is Count + 1. For example, with five lines
                // already stored, a blank sixth line is logged as row 6.
                tmpStrLine = tmpRead.ReadLine();
                // Blank data lines are logged and kept in oVecLines, and skipped by the row loop.
                if (tmpStrLine != null && tmpStrLine.Trim().Equals(""))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                // Only the final null from ReadLine is left out. Every other line, whitespace-only
                // ones included, is stored so that list indexes keep matching file lines and the
                // row numbers in later logs stay correct.
                if (tmpStrLine != null)
                    oVecLines.Add(tmpStrLine);
            }
            // Closing the reader also closes the MemoryStream over textBytes. The byte array
            // itself stays referenced until textBytes is set to null at the end of the method.
            tmpRead.Close();
            //遍历表头字段
            string[] tmp = oVecLines[1].Split('\t');

            // The header is compared with keyList only by count, and a mismatch is just logged;
            // loading continues. The loop below decides name by name whether each column is known.
            // tmp keeps the header cells and is checked again by the two text columns further
            // down.
            if (tmp.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Gameplay, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // anIndex ends up with one entry per header cell, keyed by position from 0. The file
            // may therefore order known columns freely, and cells are still matched to fields by
            // name. For a header "ID\tKind\tFoo", anIndex becomes 0 to ID, 1 to Kind and 2 to
            // NODEFINE.
            for (uint i = 0; i < tmp.Length; i++)
            {
                string tmpString = tmp[i];
                // List.Contains compares exactly and case-sensitively, and header cells are not
                // trimmed. A header "id", or "Kind " with a trailing space, is therefore treated
                // as unknown and mapped to NODEFINE.
                if (!keyList.Contains(tmpString))
                {
                    LSLog.Log(LSLogTag.Gameplay, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, tmp[i]));
                    // An unknown header name is stored as "NODEFINE". Its cells are kept when
                    // parsing and written back when saving.
                    tmpString = "NODEFINE";
                }

                // anIndex is cleared at the start of each load, so each position is added once.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = tmpString;
                }
                else
                {
                    anIndex.Add((int)i, tmpString);
                }
            }
            //遍历每行中的每个字段
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // Lines that are empty or only whitespace produce no row. They are neither added
                // to m_hTblAI nor written again by SaveToFile, so a save drops them from the file.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Cells are split on tabs and not trimmed. int.TryParse accepts leading and
                // trailing spaces by default, so " 5 " in a numeric column still parses. The two
                // text columns keep their cells exactly as written.
                string[] tmpVecString = oVecLines[(int)i].Split('\t');

                // Each data line gets its own StrucCTblAI object. That same object is the key
                // under which spaceList and cellList record this line's empty integer columns and
                // raw cells, and later the value stored in m_hTblAI.
                StrucCTblAI tmpItems = new StrucCTblAI();
                for (int m = 0; m < tmpVecString.Length; m++)
                {
                    string tmpItem = tmpVecString[m];
                    // A line with more cells than the header has its extra cells ignored, and they
                    // are lost on save. A line with fewer cells leaves the remaining fields at
                    // whatever a new StrucCTblAI starts with, and nothing for them is recorded in
                    // spaceList.
                    if (m > anIndex.Count - 1)
                        continue;
                    // Columns mapped to "NODEFINE" keep the row's cells for the save. Any name
                    // without a case here matches nothing and leaves the row's fields untouched.
                    switch (anIndex[m])
                    {
                        // ID is parsed like the other integer columns, but its value becomes the
                        // row's key in m_hTblAI. An empty ID cell stores 0. An unparsable one also
                        // ends up 0, since int.TryParse sets its out value to 0 on failure. Two
                        // such rows therefore clash, and the second one stops the load.
                        case "ID":

                            // Integer columns follow one pattern. A non-empty cell is parsed into
                            // the field. An empty cell sets the field to 0 and records its column
                            // position for this row in spaceList, so that SaveToFile writes the
                            // cell back empty rather than as 0.
                            if (tmpItem.Length > 0)
                            {
                                // When parsing fails, int.TryParse has already set the field to 0.
                                // A cell such as "12a", or "99999999999", which is beyond the int
                                // range, therefore leaves 0 in the field, and the error names the
                                // 1-based line and the column.
                                if (!int.TryParse(tmpItem, out tmpItems.m_nID))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nID");
                                }
                            }
                            else
                            {
                                tmpItems.m_nID = 0;
                                List<int> tmpList;
                                // The first empty integer cell on a line creates the list and
                                // registers the row object as the key. Later empty cells on the
                                // same line find that list through TryGetValue and append their
                                // positions, so one line yields one list such as {2, 5}.
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        // Kind is stored as text with no parsing. An empty cell stays an empty
                        // string, and it is written back empty without needing a spaceList entry.
                        case "Kind":

                            if (tmp.Length > m)
                            {
                                tmpItems.m_strKind = tmpItem;
                            }
                            break;
                        // For a cell "150" the field gets 150. For an empty cell the field gets 0,
                        // and the column's position, for example 2 when NeedRunDistance is the
                        // third header, goes into this row's spaceList list.
                        case "NeedRunDistance":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nNeedRunDistance))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nNeedRunDistance");
                                }
                            }
                            else
                            {
                                // Setting 0 explicitly covers the empty case, where int.TryParse
                                // is never called, so the field does not depend on the value a new
                                // StrucCTblAI starts with.
                                tmpItems.m_nNeedRunDistance = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        // The cases from here to UseComboProb repeat the integer pattern of
                        // NeedRunDistance. Each writes only its own field, and its error message
                        // names the column with an n prefix, such as "nRestStandTime".
                        case "RestStandTime":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nRestStandTime))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nRestStandTime");
                                }
                            }
                            else
                            {
                                tmpItems.m_nRestStandTime = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "RestStandTimeRange":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nRestStandTimeRange))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nRestStandTimeRange");
                                }
                            }
                            else
                            {
                                tmpItems.m_nRestStandTimeRange = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "WanderDistanceRange":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nWanderDistanceRange))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nWanderDistanceRange");
                                }
                            }
                            else
                            {
                                tmpItems.m_nWanderDistanceRange = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        // int.TryParse accepts a leading sign, so a cell "-3" is stored as -3. No
                        // range check is made on any integer column here, so negative or very
                        // large values reach the fields as written.
                        case "StandTime":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nStandTime))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nStandTime");
                                }
                            }
                            else
                            {
                                tmpItems.m_nStandTime = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "StandTimeRange":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nStandTimeRange))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nStandTimeRange");
                                }
                            }
                            else
                            {
                                tmpItems.m_nStandTimeRange = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        // Columns whose names end in Prob get no bounds check either. A value of
                        // 150 or -5 loads without a message and is written back unchanged.
                        case "StandSelectTargetProb":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nStandSelectTargetProb))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nStandSelectTargetProb");
                                }
                            }
                            else
                            {
                                tmpItems.m_nStandSelectTargetProb = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "ApproachTimeOut":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nApproachTimeOut))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nApproachTimeOut");
                                }
                            }
                            else
                            {
                                tmpItems.m_nApproachTimeOut = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "ApproachDist":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nApproachDist))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nApproachDist");
                                }
                            }
                            else
                            {
                                tmpItems.m_nApproachDist = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        // ApproachDistMax is parsed on its own, with no comparison against
                        // ApproachDist. A row whose maximum is below the other value therefore
                        // loads without any log.
                        case "ApproachDistMax":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nApproachDistMax))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nApproachDistMax");
                                }
                            }
                            else
                            {
                                tmpItems.m_nApproachDistMax = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "ApproachOffset":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nApproachOffset))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nApproachOffset");
                                }
                            }
                            else
                            {
                                tmpItems.m_nApproachOffset = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "ApproachOffsetMax":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nApproachOffsetMax))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nApproachOffsetMax");
                                }
                            }
                            else
                            {
                                tmpItems.m_nApproachOffsetMax = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "PrimeTimeOut":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nPrimeTimeOut))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nPrimeTimeOut");
                                }
                            }
                            else
                            {
                                tmpItems.m_nPrimeTimeOut = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "TargetLastAttackerTime":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nTargetLastAttackerTime))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nTargetLastAttackerTime");
                                }
                            }
                            else
                            {
                                tmpItems.m_nTargetLastAttackerTime = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "OppoAttackProb":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nOppoAttackProb))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nOppoAttackProb");
                                }
                            }
                            else
                            {
                                tmpItems.m_nOppoAttackProb = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "OppoAttackCheckStartDelay":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nOppoAttackCheckStartDelay))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nOppoAttackCheckStartDelay");
                                }
                            }
                            else
                            {
                                tmpItems.m_nOppoAttackCheckStartDelay = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "OppoAttackCheckCycle":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nOppoAttackCheckCycle))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nOppoAttackCheckCycle");
                                }
                            }
                            else
                            {
                                tmpItems.m_nOppoAttackCheckCycle = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "PrimeAttackCheckCycle":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nPrimeAttackCheckCycle))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nPrimeAttackCheckCycle");
                                }
                            }
                            else
                            {
                                tmpItems.m_nPrimeAttackCheckCycle = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "BeHitCounterProb":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nBeHitCounterProb))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nBeHitCounterProb");
                                }
                            }
                            else
                            {
                                tmpItems.m_nBeHitCounterProb = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        // AttackNumMin and AttackNumMax are likewise parsed independently. Nothing
                        // here checks that the minimum does not exceed the maximum.
                        case "AttackNumMin":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nAttackNumMin))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nAttackNumMin");
                                }
                            }
                            else
                            {
                                tmpItems.m_nAttackNumMin = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "AttackNumMax":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nAttackNumMax))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nAttackNumMax");
                                }
                            }
                            else
                            {
                                tmpItems.m_nAttackNumMax = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "StandProp":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nStandProp))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nStandProp");
                                }
                            }
                            else
                            {
                                tmpItems.m_nStandProp = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "ProvokeProp":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nProvokeProp))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nProvokeProp");
                                }
                            }
                            else
                            {
                                tmpItems.m_nProvokeProp = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "ProvokeDis":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nProvokeDis))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nProvokeDis");
                                }
                            }
                            else
                            {
                                tmpItems.m_nProvokeDis = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "ApproachMinTime":

                            if (tmpItem.Length > 0)
                            {
                                // ApproachMinTime and ApproachMaxTime follow the same independent
                                // parsing. Any relation between the pair is left to the code that
                                // reads the fields.
                                if (!int.TryParse(tmpItem, out tmpItems.m_nApproachMinTime))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nApproachMinTime");
                                }
                            }
                            else
                            {
                                tmpItems.m_nApproachMinTime = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "ApproachMaxTime":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nApproachMaxTime))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nApproachMaxTime");
                                }
                            }
                            else
                            {
                                tmpItems.m_nApproachMaxTime = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "ApproachWaitTime":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nApproachWaitTime))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nApproachWaitTime");
                                }
                            }
                            else
                            {
                                tmpItems.m_nApproachWaitTime = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "PkTargetGroundRunawayProb":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nPkTargetGroundRunawayProb))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nPkTargetGroundRunawayProb");
                                }
                            }
                            else
                            {
                                tmpItems.m_nPkTargetGroundRunawayProb = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "UseFleeSkillWhileBeHitDuration":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nUseFleeSkillWhileBeHitDuration))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nUseFleeSkillWhileBeHitDuration");
                                }
                            }
                            else
                            {
                                tmpItems.m_nUseFleeSkillWhileBeHitDuration = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        // BestAttackDistance is the only text column besides Kind. Its cell is
                        // stored verbatim, with no parsing or validation, and written back
                        // verbatim.
                        case "BestAttackDistance":

                            if (tmp.Length > m)
                            {
                                tmpItems.m_strBestAttackDistance = tmpItem;
                            }
                            break;
                        case "UseComboProb":

                            if (tmpItem.Length > 0)
                            {
                                if (!int.TryParse(tmpItem, out tmpItems.m_nUseComboProb))
                                {
                                    if (!string.IsNullOrEmpty(tmpItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (uint)i + 1, "nUseComboProb");
                                }
                            }
                            else
                            {
                                tmpItems.m_nUseComboProb = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(tmpItems, out tmpList))
                                {
                                    tmpList.Add(m);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add(m);
                                    spaceList.Add(tmpItems, tmpList);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // A line with several unknown columns stores the same split line again
                            // for each of them. The save then picks each cell from that array by
                            // its column position.
                            cellList[tmpItems] = tmpVecString;
                            break;

                    }

                }
                // Rows are keyed by m_nID. A duplicate ID aborts the load and returns false, which
                // leaves m_hTblAI holding the rows added so far and clears textBytes.
                if (!_AddItem(tmpItems.m_nID, tmpItems))
                {
                    textBytes = null;
                    return false;
                }
            }

            // The logged line count is oVecLines.Count, which includes both header lines and any
            // blank lines. The column count is keyList.Count, the names this code knows, not the
            // file's header width. A file with 10 data rows and one blank line logs 13 lines.
            LSLog.Log(LSLogTag.Gameplay, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            // The bytes are released here and on the failure path above. A later call then reads
            // from disk instead of reusing bundle bytes that were already consumed.
            textBytes = null;

            return true;
        }

        //===> Write the Result to a file
        public void SaveToFile()
        {
            // Writes the two stored header lines and every row of m_hTblAI back to filePath,
            // replacing the file's contents. This early return means nothing happens until a
            // LoadFromFile has read the table from disk, since only that branch sets filePath.
            if (string.IsNullOrEmpty(filePath))
                return;

            // A new builder is made on each save, so after this method sb holds exactly the text
            // of the latest save.
            sb = new StringBuilder();

            // The first two stored lines are copied unchanged. Header names keep their spelling
            // even when a column was mapped to NODEFINE. AppendLine ends these lines with
            // Environment.NewLine, while data rows below always end with "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows are written in the enumeration order of m_hTblAI, which is not guaranteed to
            // match the original file order or sorted IDs.
            foreach (KeyValuePair<int, StrucCTblAI> item in m_hTblAI)
            {

                StrucCTblAI tmpitem = item.Value;
                List<int> tmplist;
                // The row object taken from m_hTblAI is the one LoadFromFile used as the spaceList
                // key. Only rows that had at least one empty integer cell find a list here.
                bool bresult = spaceList.TryGetValue(tmpitem, out tmplist);
                // Columns are written by position, from 0 to anIndex.Count - 1. Each row has as
                // many cells as the loaded header and follows its order, whatever order keyList
                // lists the names in.
                for (int i = 0, j = anIndex.Count; i < j; i++)
                {
                    // A column recorded as empty at load is written empty, so a blank cell comes
                    // back blank rather than as 0. A cell that held "0" in the file has no record
                    // and is written as "0".
                    if (bresult && tmplist.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        // Otherwise the field for that column name is turned into text with
                        // ToString. An integer written "007" in the file comes back as "7", and
                        // one that failed to parse comes back as "0".
                        switch (anIndex[i])
                        {
                            case "ID":
                            sb.Append(tmpitem.m_nID.ToString());
                                break;
                            case "Kind":
                            sb.Append(tmpitem.m_strKind.ToString());
                                break;
                            case "NeedRunDistance":
                            sb.Append(tmpitem.m_nNeedRunDistance.ToString());
                                break;
                            case "RestStandTime":
                            sb.Append(tmpitem.m_nRestStandTime.ToString());
                                break;
                            case "RestStandTimeRange":
                            sb.Append(tmpitem.m_nRestStandTimeRange.ToString());
                                break;
                            case "WanderDistanceRange":
                            sb.Append(tmpitem.m_nWanderDistanceRange.ToString());
                                break;
                            case "StandTime":
                            sb.Append(tmpitem.m_nStandTime.ToString());
                                break;
                            case "StandTimeRange":
                            sb.Append(tmpitem.m_nStandTimeRange.ToString());
                                break;
                            case "StandSelectTargetProb":
                            sb.Append(tmpitem.m_nStandSelectTargetProb.ToString());
                                break;
                            case "ApproachTimeOut":
                            sb.Append(tmpitem.m_nApproachTimeOut.ToString());
                                break;
                            case "ApproachDist":
                            sb.Append(tmpitem.m_nApproachDist.ToString());
                                break;
                            case "ApproachDistMax":
                            sb.Append(tmpitem.m_nApproachDistMax.ToString());
                                break;
                            case "ApproachOffset":
                            sb.Append(tmpitem.m_nApproachOffset.ToString());
                                break;
                            case "ApproachOffsetMax":
                            sb.Append(tmpitem.m_nApproachOffsetMax.ToString());
                                break;
                            case "PrimeTimeOut":
                            sb.Append(tmpitem.m_nPrimeTimeOut.ToString());
                                break;
                            case "TargetLastAttackerTime":
                            sb.Append(tmpitem.m_nTargetLastAttackerTime.ToString());
                                break;
                            case "OppoAttackProb":
                            sb.Append(tmpitem.m_nOppoAttackProb.ToString());
                                break;
                            case "OppoAttackCheckStartDelay":
                            sb.Append(tmpitem.m_nOppoAttackCheckStartDelay.ToString());
                                break;
                            case "OppoAttackCheckCycle":
                            sb.Append(tmpitem.m_nOppoAttackCheckCycle.ToString());
                                break;
                            case "PrimeAttackCheckCycle":
                            sb.Append(tmpitem.m_nPrimeAttackCheckCycle.ToString());
                                break;
                            case "BeHitCounterProb":
                            sb.Append(tmpitem.m_nBeHitCounterProb.ToString());
                                break;
                            case "AttackNumMin":
                            sb.Append(tmpitem.m_nAttackNumMin.ToString());
                                break;
                            case "AttackNumMax":
                            sb.Append(tmpitem.m_nAttackNumMax.ToString());
                                break;
                            case "StandProp":
                            sb.Append(tmpitem.m_nStandProp.ToString());
                                break;
                            case "ProvokeProp":
                            sb.Append(tmpitem.m_nProvokeProp.ToString());
                                break;
                            case "ProvokeDis":
                            sb.Append(tmpitem.m_nProvokeDis.ToString());
                                break;
                            case "ApproachMinTime":
                            sb.Append(tmpitem.m_nApproachMinTime.ToString());
                                break;
                            case "ApproachMaxTime":
                            sb.Append(tmpitem.m_nApproachMaxTime.ToString());
                                break;
                            case "ApproachWaitTime":
                            sb.Append(tmpitem.m_nApproachWaitTime.ToString());
                                break;
                            case "PkTargetGroundRunawayProb":
                            sb.Append(tmpitem.m_nPkTargetGroundRunawayProb.ToString());
                                break;
                            case "UseFleeSkillWhileBeHitDuration":
                            sb.Append(tmpitem.m_nUseFleeSkillWhileBeHitDuration.ToString());
                                break;
                            case "BestAttackDistance":
                            sb.Append(tmpitem.m_strBestAttackDistance.ToString());
                                break;
                            case "UseComboProb":
                            sb.Append(tmpitem.m_nUseComboProb.ToString());
                                break;
                            // An unknown column's original cells are kept at load, so saving writes
                            // them back.
                            case "NODEFINE":
                                string[] cells;
                                // The cell comes from this row's own stored line at the same
                                // position. Nothing is written when that line had fewer cells than
                                // the position, so the output cell is empty.
                                if (cellList.TryGetValue(tmpitem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // A tab follows every column except the last, which gets "\r\n". With three
                    // columns ID, Kind and NeedRunDistance, a row is written as "1\tA\t5\r\n".
                    if (i < (anIndex.Count - 1))
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears attributes such as read-only so that the StreamWriter can overwrite the file.
            // This is skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The writer overwrites rather than appends, since append is false. It uses
            // Encoding.Unicode, which is UTF-16 little-endian with a byte order mark, whatever
            // encoding the file was read in.
            StreamWriter tmpWriter = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            // The whole text is built in memory first and written in one call. A failure while
            // building the rows therefore leaves the file's contents as they were.
            tmpWriter.Write(sb);
            tmpWriter.Close();
            tmpWriter.Dispose();
        }

        //===> Searching function
        public StrucCTblAI Get(int nID)
        {
            // Returns the row stored under nID, or null when no row has that ID, so callers must
            // check the result. _AddItem relies on this null to detect an ID that is not yet
            // taken.
            if (m_hTblAI.ContainsKey(nID))
                return m_hTblAI[nID];

            return null;
        }

        //===> Add a item
        public bool _AddItem(int nID, StrucCTblAI poItem)
        {
            // Adds poItem under nID unless that ID is already present. In that case it logs and
            // returns false without replacing the existing row, and LoadFromFile stops at that
            // false.
            if (Get(nID) != null)
            {
                // The ID is cast to uint for the message, so a negative ID such as -1 is logged as
                // 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
                return false;
            }

            m_hTblAI.Add(nID, poItem);
            return true;
        }

        //===> Items
        public Dictionary<int, StrucCTblAI> m_hTblAI = new Dictionary<int, StrucCTblAI>();
        /// <summary>
        /// Maps each header position, from 0, to its column name or to "NODEFINE". LoadFromFile
        /// uses it to route cells to fields, and SaveToFile uses it to pick the field for each
        /// output position. Its entry count equals the header's cell count.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Maps a row object to the positions of its integer cells that were empty in the file.
        /// Rows with no empty integer cells have no entry. SaveToFile reads it to write those cells
        /// back blank instead of as 0.
        /// </summary>
        private Dictionary<StrucCTblAI, List<int>> spaceList = new Dictionary<StrucCTblAI, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblAI, string[]> cellList = new Dictionary<StrucCTblAI, string[]>();

        //===> Column name
        public List<string> keyList = new List<string>()
        {
        "ID",
    "Kind",
    "NeedRunDistance",
    "RestStandTime",
    "RestStandTimeRange",
    "WanderDistanceRange",
    "StandTime",
    "StandTimeRange",
    "StandSelectTargetProb",
    "ApproachTimeOut",
    "ApproachDist",
    "ApproachDistMax",
    "ApproachOffset",
    "ApproachOffsetMax",
    "PrimeTimeOut",
    "TargetLastAttackerTime",
    "OppoAttackProb",
    "OppoAttackCheckStartDelay",
    "OppoAttackCheckCycle",
    "PrimeAttackCheckCycle",
    "BeHitCounterProb",
    "AttackNumMin",
    "AttackNumMax",
    "StandProp",
    "ProvokeProp",
    "ProvokeDis",
    "ApproachMinTime",
    "ApproachMaxTime",
    "ApproachWaitTime",
    "PkTargetGroundRunawayProb",
    "UseFleeSkillWhileBeHitDuration",
    "BestAttackDistance",
    "UseComboProb",

        };
    }
}
