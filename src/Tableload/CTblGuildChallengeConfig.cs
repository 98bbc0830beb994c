/*
 * Loads a tab-separated table into lists of rows grouped by their StageId column, and can write
 * the loaded rows back to the same text file. The bytes come either from PreLoadFileBundle, which
 * stores them for the next LoadFromFile, or from the table helper's text loader. Only the text
 * loader path records where SaveToFile writes. LoadFromFile keeps every line, maps the header
 * names on the second line to column positions in anIndex, and parses each later line through one
 * switch case per header. It then passes each row to _AddItem, which starts a group for a nonzero
 * StageId or appends the row to the group opened last. While parsing it records which numeric
 * cells were empty and the cells of unknown columns, and SaveToFile uses those records and the
 * same header order to rebuild the file's layout; m_nLastKey is static and shared across
 * instances, and textBytes is cleared by each load.
 */
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;

namespace Tableload
{
    /// <summary>
    /// One instance holds one loaded copy of the table. The public dictionary and the private
    /// bookkeeping maps are rebuilt together by each LoadFromFile and read together by SaveToFile,
    /// so they describe the same load only until the next one starts.
    /// </summary>
    public class CTblGuildChallengeConfig
    {
        /// <summary>
        /// Maps each StageId to its rows in file order. In the file, the first row of a group
        /// carries the key, and the rows after it with a blank or 0 StageId are appended to the
        /// same list; _AddItem copies the key into their m_nStageId. For example, the lines
        /// "7\t...", "\t...", "8\t..." give key 7 with two rows and key 8 with one.
        /// </summary>
        public Dictionary<int, List<StrucCTblGuildChallengeConfig>> m_hTblGuildChallengeConfig = new Dictionary<int, List<StrucCTblGuildChallengeConfig>>();
        /// <summary>
        /// Path of the table without extension. LoadFromFile and PreLoadFileBundle pass it through
        /// Replace("$area$", area), but this literal has no such token, so the area argument leaves
        /// it unchanged. It is also the name printed in every log line and the value handed to the
        /// preload callback.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/guildchallengeconfig";
        /// <summary>
        /// Text file that SaveToFile overwrites. LoadFromFile sets it only on the branch that reads
        /// the table through LoadTableTxt. A load from preloaded bytes leaves it at its previous
        /// value, which is null for an instance that has never loaded from text.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Maps column position to header name, taken from the file's key row. Headers not in
        /// keyList map to "NODEFINE". It is cleared at the start of each load.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row, the column indexes of its numeric cells that were empty in the file. Those
        /// cells are stored as 0 in the row, so without this record SaveToFile would write 0 where
        /// the file had nothing. String columns never appear here, because an empty string already
        /// writes back empty. Entries are keyed by the row itself and cleared on each load.
        /// </summary>
        private Dictionary<StrucCTblGuildChallengeConfig, List<int>> spaceList = new Dictionary<StrucCTblGuildChallengeConfig,List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblGuildChallengeConfig, string[]> cellList = new Dictionary<StrucCTblGuildChallengeConfig, string[]>();
        /// <summary>
        /// Header names this class knows; each has a case in the load switch and in the save
        /// switch, and there are 48 of them. Their order here only matters for the count compared
        /// against the key row. Columns are matched by name, so a file may list them in any order.
        /// A header missing from this list becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string> {
        "StageId",
        "PId",
        "Level",
        "TargetHp",
        "Reward",
        "Drop",
        "AI",
        "Behavior",
        "Attack",
        "Defense",
        "BaojiLevel",
        "RenxingLevel",
        "MingzhongLevel",
        "ShanbiLevel",
        "BaojiHurt",
        "BaojiHurtIgnore",
        "DefinitelyHurt",
        "DefinitelyHurtIgnor",
        "BaojiLevelRate",
        "RenxingLevelRate",
        "MingzhongLevelRate",
        "ShanbiLevelRate",
        "BaojiHurtRate",
        "BaojiHurtIgnoreRate",
        "JinHurt",
        "MuHurt",
        "ShuiHurt",
        "HuoHurt",
        "TuHurt",
        "QuanHurt",
        "JinDefense",
        "MuDefense",
        "ShuiDefense",
        "HuoDefense",
        "TuDefense",
        "QuanDefense",
        "JinHurtRate",
        "MuHurtRate",
        "ShuiHurtRate",
        "HuoHurtRate",
        "TuHurtRate",
        "QuanHurtRate",
        "JinDefenseRate",
        "MuDefenseRate",
        "ShuiDefenseRate",
        "HuoDefenseRate",
        "TuDefenseRate",
        "QuanDefenseRate",
        } ;
        /// <summary>
        /// Key of the group opened most recently by _AddItem, used to place rows whose StageId is
        /// 0. Being static, it is shared by every instance of this class rather than held per
        /// table.
        /// </summary>
        public static int m_nLastKey = 0;
        /// <summary>
        /// Every line of the last loaded text, including the first two header lines and any blank
        /// lines, stored at index equal to line number minus one. SaveToFile copies indexes 0 and 1
        /// from here verbatim, so it needs a load to have filled this list first.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Holds the text built by the last SaveToFile call; each save replaces it with a new
        /// builder.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Raw table bytes waiting to be parsed. The preload callback or LoadFromFile sets them,
        /// and every load that gets past the null check sets them back to null, so each set of
        /// bytes is parsed once.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Fetches the table bytes through the table helper's bundle loader and keeps them in
        /// textBytes, so that a later LoadFromFile parses them without reading the text file. The
        /// callback receives m_strFile once the bytes are stored. A LoadFromFile that runs before
        /// the callback finds textBytes null and reads the text file instead; bytes that arrive
        /// after that load stay in textBytes for the next one.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // This local shadows the filePath field, so preloading never sets the save path. After
            // a bundle load, SaveToFile only writes if an earlier text load on this instance had
            // set the field.
            string filePath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filePath, bytes =>
            {
                // Replaces any earlier bytes that no load has parsed yet.
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        public bool LoadFromFile( string path = "", string area = "land")
        {
            // The table and blank-cell records are cleared first, so a reload does not mix rows
            // from two loads. m_nLastKey is static and is reset here.
            m_hTblGuildChallengeConfig.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            // A fresh list for each load, filled below with every line of the text, blank ones
            // included.
            oVecLines = new List<string>();
            // Equals m_strFile because the literal has no $area$ token; LoadTableTxt receives it
            // together with path.
            string fileIndex = m_strFile.Replace("$area$", area);
            // Bytes left by PreLoadFileBundle win over the text file. Only when none are waiting
            // does the load read text and record the path SaveToFile will write to.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileIndex);
                // Substring(9) drops the leading "gamedata/", which is nine characters, from
                // fileIndex. With path "data/" the save path becomes
                // "data/tbdata/table/guildchallengeconfig.txt". The path is set even when
                // LoadTableTxt returns null.
                filePath = path + fileIndex.Substring(9) + ".txt";
            }
            // Null here means no preloaded bytes were waiting and LoadTableTxt returned null. The
            // maps were already cleared above, so the instance is left with an empty table.
            if (textBytes == null)
                return false;
            // StreamReader reads UTF-8 by default but switches to the encoding named by a byte
            // order mark at the start of the bytes. That is why the UTF-16 text that SaveToFile
            // writes, which starts with a mark, reads back correctly here.
            Stream st = new MemoryStream(textBytes);
            StreamReader st_r = new StreamReader(st);
            // Reading stops at the first null from ReadLine, the end of the bytes. Every line is
            // collected before any is parsed, so row numbers in later logs can be taken from list
            // positions.
            string textLine = st_r.ReadLine();
            oVecLines.Add(textLine);
            while (textLine != null)
            {
                textLine = st_r.ReadLine();
                // A blank or whitespace-only line is logged and kept in oVecLines, but skipped as a row.
                // The row number is 1-based: Count + 1 is this line's position in the file.
                if (textLine != null && string.IsNullOrEmpty(textLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (textLine != null)
                    oVecLines.Add(textLine);
            }
            // Closing the reader also closes the MemoryStream under it. Everything needed later is
            // now in oVecLines.
            st_r.Close();
            // Index 1 is the key row, split on tabs like the data lines, so header i names cell i
            // of every data line. The text must have at least two lines for this index to exist.
            string[] Keys = oVecLines[1].Split('\t');
            // A count mismatch is only logged; loading goes on and matches columns by name. For
            // example, a file with 49 headers, one of them new, logs here and then has the new
            // header mapped to NODEFINE below.
            if (Keys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.LOGSTATICTABLE, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
            }
            // Gives anIndex exactly one entry per header, so anIndex.Count equals Keys.Length. The
            // parse loop and SaveToFile both use that count as the number of columns.
            for (uint i = 0; i < Keys.Length; ++i)
            {
                // If two headers share a known name, both positions map to it, and during parsing
                // the later column's cell overwrites the field set from the earlier one.
                string key = Keys[i];
                // Headers not in keyList are renamed NODEFINE here. The parse switch keeps their
                // cells so that SaveToFile writes them back.
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.LOGSTATICTABLE, $"Load File{m_strFile} has changed, , {Keys[i]} is New Add, Please Rebuild code!!(*Editor can skip*)");
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }
            }
            // Data starts at index 2, the third line of the text. i is the list index, so i + 1 in
            // the error logs below is the 1-based line number; for the first data line that is row
            // 3.
            for (uint i = 2; i < oVecLines.Count; ++i){
                // Blank lines produce no row and leave m_nLastKey alone, so a continuation row
                // after a blank line still joins the group above it.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // The split is on tabs only, so spaces inside a cell stay part of it, and a
                // trailing tab yields one more empty cell.
                string[] strplit = oVecLines[(int)i].Split('\t'); 
                // A new row object per line. Fields whose columns are missing from a short line
                // keep their initial values, and they are not recorded in spaceList.
                StrucCTblGuildChallengeConfig oChild = new StrucCTblGuildChallengeConfig();
                // Cells are walked in file order, so each is routed by the header at the same
                // position.
                for (int iCol = 0; iCol < strplit.Length; ++iCol)
                {
                    string text = strplit[iCol];
                    // Cells beyond the header count are ignored here. SaveToFile writes only
                    // anIndex.Count columns, so such extra cells are lost on save.
                    if(iCol > anIndex.Count - 1)
                    {
                        continue;
                    }
                    // Dispatch is by header name rather than by position, which is what lets the
                    // file reorder its columns.
                    switch(anIndex[iCol])
                    {
            	        case("StageId"):
                            // An empty StageId cell marks a continuation of the previous group.
                            // The field is set to 0 and the column is recorded so that the save
                            // keeps the cell blank; _AddItem later replaces the 0 with the group's
                            // key.
                            if(text.Length > 0)
                            {
            					// int.TryParse accepts surrounding whitespace and a leading sign.
            					// On failure it sets the field to 0, and after the log the row
            					// still goes to _AddItem with that 0, so an unparsable StageId
            					// such as "1a" joins the previous group.
            					if(!int.TryParse(text, out oChild.m_nStageId))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStageId");
            					}
                            }
                            else
                            {
                                oChild.m_nStageId = 0;
                                List<int> value;
                                // The row's index list is created on its first empty cell and
                                // extended on each later one, so it ends with the blank column
                                // indexes in ascending order. Example: a line whose cells 0 and 5
                                // are empty yields [0, 5].
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        // Same pattern as StageId for each int column: text is parsed, a parse
            	        // failure is logged with the 1-based row and stored as 0, and an empty
            	        // cell is stored as 0 and recorded in spaceList.
            	        case("PId"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nPId))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPId");
            					}
                            }
                            else
                            {
                                oChild.m_nPId = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("Level"):
                            // Example: "+3" parses to 3 because a leading sign is allowed, and " 3
                            // " parses as well because surrounding whitespace is allowed.
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nLevel))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
            					}
                            }
                            else
                            {
                                oChild.m_nLevel = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("TargetHp"):
                            // The only numeric column parsed as long. A value above int.MaxValue
                            // (2147483647), such as 3000000000, loads here without the parse error
                            // an int column would log.
                            if(text.Length > 0)
                            {
            					if(!long.TryParse(text, out oChild.m_lTargetHp))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "lTargetHp");
            					}
                            }
                            else
                            {
                                oChild.m_lTargetHp = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("Reward"):
                            // String columns copy the cell as it stands, empty included, and never
                            // enter spaceList. There is no parse step and so no error log.
                            if(Keys.Length > iCol)
                            {
            					oChild.m_strReward = text;
                            }
                        break;
            	        case("Drop"):
                            // As with Reward, the text is kept verbatim. It cannot contain a tab,
                            // but any other characters, spaces included, survive a save unchanged.
                            if(Keys.Length > iCol)
                            {
            					oChild.m_strDrop = text;
                            }
                        break;
            	        case("AI"):
                            if(Keys.Length > iCol)
                            {
            					oChild.m_strAI = text;
                            }
                        break;
            	        case("Behavior"):
                            // The column named in the error log is the field name, here nBehavior,
                            // not the header text, and the row is i + 1.
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nBehavior))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBehavior");
            					}
                            }
                            else
                            {
                                oChild.m_nBehavior = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("Attack"):
                            // Examples: "-15" loads as -15; "15.5" fails int.TryParse, is logged
                            // and loads as 0; "" loads as 0 and is recorded so that it saves
                            // blank.
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nAttack))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAttack");
            					}
                            }
                            else
                            {
                                oChild.m_nAttack = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("Defense"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nDefense))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDefense");
            					}
                            }
                            else
                            {
                                oChild.m_nDefense = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("BaojiLevel"):
                            // A value beyond int range, such as 2147483648, fails the parse, is
                            // logged and loads as 0. Only TargetHp accepts larger numbers.
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nBaojiLevel))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBaojiLevel");
            					}
                            }
                            else
                            {
                                oChild.m_nBaojiLevel = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("RenxingLevel"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nRenxingLevel))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRenxingLevel");
            					}
                            }
                            else
                            {
                                oChild.m_nRenxingLevel = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("MingzhongLevel"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nMingzhongLevel))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMingzhongLevel");
            					}
                            }
                            else
                            {
                                oChild.m_nMingzhongLevel = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("ShanbiLevel"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nShanbiLevel))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShanbiLevel");
            					}
                            }
                            else
                            {
                                oChild.m_nShanbiLevel = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("BaojiHurt"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nBaojiHurt))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBaojiHurt");
            					}
                            }
                            else
                            {
                                oChild.m_nBaojiHurt = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("BaojiHurtIgnore"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nBaojiHurtIgnore))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBaojiHurtIgnore");
            					}
                            }
                            else
                            {
                                oChild.m_nBaojiHurtIgnore = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("DefinitelyHurt"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nDefinitelyHurt))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDefinitelyHurt");
            					}
                            }
                            else
                            {
                                oChild.m_nDefinitelyHurt = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("DefinitelyHurtIgnor"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nDefinitelyHurtIgnor))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDefinitelyHurtIgnor");
            					}
                            }
                            else
                            {
                                oChild.m_nDefinitelyHurtIgnor = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("BaojiLevelRate"):
                            // The Rate columns are ints like the others, so fractional text such
                            // as "0.5" fails the parse, is logged and loads as 0.
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nBaojiLevelRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBaojiLevelRate");
            					}
                            }
                            else
                            {
                                oChild.m_nBaojiLevelRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("RenxingLevelRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nRenxingLevelRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRenxingLevelRate");
            					}
                            }
                            else
                            {
                                oChild.m_nRenxingLevelRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("MingzhongLevelRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nMingzhongLevelRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMingzhongLevelRate");
            					}
                            }
                            else
                            {
                                oChild.m_nMingzhongLevelRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("ShanbiLevelRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nShanbiLevelRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShanbiLevelRate");
            					}
                            }
                            else
                            {
                                oChild.m_nShanbiLevelRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("BaojiHurtRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nBaojiHurtRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBaojiHurtRate");
            					}
                            }
                            else
                            {
                                oChild.m_nBaojiHurtRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("BaojiHurtIgnoreRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nBaojiHurtIgnoreRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBaojiHurtIgnoreRate");
            					}
                            }
                            else
                            {
                                oChild.m_nBaojiHurtIgnoreRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("JinHurt"):
                            // The default style of int.TryParse does not accept a thousands
                            // separator, so "1,000" is logged and loads as 0.
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nJinHurt))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nJinHurt");
            					}
                            }
                            else
                            {
                                oChild.m_nJinHurt = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("MuHurt"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nMuHurt))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMuHurt");
            					}
                            }
                            else
                            {
                                oChild.m_nMuHurt = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("ShuiHurt"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nShuiHurt))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShuiHurt");
            					}
                            }
                            else
                            {
                                oChild.m_nShuiHurt = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("HuoHurt"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nHuoHurt))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nHuoHurt");
            					}
                            }
                            else
                            {
                                oChild.m_nHuoHurt = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("TuHurt"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nTuHurt))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTuHurt");
            					}
                            }
                            else
                            {
                                oChild.m_nTuHurt = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("QuanHurt"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nQuanHurt))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuanHurt");
            					}
                            }
                            else
                            {
                                oChild.m_nQuanHurt = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("JinDefense"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nJinDefense))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nJinDefense");
            					}
                            }
                            else
                            {
                                oChild.m_nJinDefense = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("MuDefense"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nMuDefense))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMuDefense");
            					}
                            }
                            else
                            {
                                oChild.m_nMuDefense = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("ShuiDefense"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nShuiDefense))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShuiDefense");
            					}
                            }
                            else
                            {
                                oChild.m_nShuiDefense = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("HuoDefense"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nHuoDefense))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nHuoDefense");
            					}
                            }
                            else
                            {
                                oChild.m_nHuoDefense = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("TuDefense"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nTuDefense))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTuDefense");
            					}
                            }
                            else
                            {
                                oChild.m_nTuDefense = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("QuanDefense"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nQuanDefense))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuanDefense");
            					}
                            }
                            else
                            {
                                oChild.m_nQuanDefense = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("JinHurtRate"):
                            // An empty cell is recorded even though the field would be 0 either
                            // way. "" and "0" therefore load the same value but save differently:
                            // "" comes back empty and "0" comes back as 0.
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nJinHurtRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nJinHurtRate");
            					}
                            }
                            else
                            {
                                oChild.m_nJinHurtRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("MuHurtRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nMuHurtRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMuHurtRate");
            					}
                            }
                            else
                            {
                                oChild.m_nMuHurtRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("ShuiHurtRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nShuiHurtRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShuiHurtRate");
            					}
                            }
                            else
                            {
                                oChild.m_nShuiHurtRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("HuoHurtRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nHuoHurtRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nHuoHurtRate");
            					}
                            }
                            else
                            {
                                oChild.m_nHuoHurtRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("TuHurtRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nTuHurtRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTuHurtRate");
            					}
                            }
                            else
                            {
                                oChild.m_nTuHurtRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("QuanHurtRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nQuanHurtRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuanHurtRate");
            					}
                            }
                            else
                            {
                                oChild.m_nQuanHurtRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("JinDefenseRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nJinDefenseRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nJinDefenseRate");
            					}
                            }
                            else
                            {
                                oChild.m_nJinDefenseRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("MuDefenseRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nMuDefenseRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMuDefenseRate");
            					}
                            }
                            else
                            {
                                oChild.m_nMuDefenseRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("ShuiDefenseRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nShuiDefenseRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShuiDefenseRate");
            					}
                            }
                            else
                            {
                                oChild.m_nShuiDefenseRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("HuoDefenseRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nHuoDefenseRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nHuoDefenseRate");
            					}
                            }
                            else
                            {
                                oChild.m_nHuoDefenseRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("TuDefenseRate"):
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nTuDefenseRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTuDefenseRate");
            					}
                            }
                            else
                            {
                                oChild.m_nTuDefenseRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
            	        case("QuanDefenseRate"):
                            // After this case only NODEFINE remains. A keyList entry without a
                            // case of its own would fall out of the switch, neither loaded into a
                            // field nor kept in cellList.
                            if(text.Length > 0)
                            {
            					if(!int.TryParse(text, out oChild.m_nQuanDefenseRate))
            					{
            						if(!string.IsNullOrEmpty(text))
            							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuanDefenseRate");
            					}
                            }
                            else
                            {
                                oChild.m_nQuanDefenseRate = 0;
                                List<int> value;
                                if(spaceList.TryGetValue(oChild, out value))
                                {
                                    value.Add(iCol);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(iCol);
                                    spaceList.Add(oChild, value);
                                }
                            }
                        break;
                        // Columns whose header is not in keyList were renamed NODEFINE when the
                        // key row was read. Their cells are kept here and written back on save.
                        case("NODEFINE"):
                            // The whole split line is stored, not just this cell, so SaveToFile
                            // can index it by column. With two unknown columns the same array is
                            // stored twice, which has no further effect.
                            cellList[oChild] = strplit;
                        break;
                    }
                }
                // A row is keyed only after all its cells are read. A false result stops the load
                // at this row: rows before it stay in the table and the rest of the text is not
                // parsed.
                if(!_AddItem(oChild.m_nStageId, oChild))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The line count includes the two header lines and any blank lines. The column count
            // is keyList's 48, not the number of headers in the file.
            LSLog.Log(LSLogTag.LOGSTATICTABLE, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
            // Bytes are dropped here and on a failed row above. Without this, the next load would
            // reparse the same bundle bytes instead of reading the file again.
            textBytes = null;
            return true;
        }
        public void SaveToFile()
        {
            // Returns when filePath is null or empty. filePath is set only when LoadFromFile
            // reads from text rather than from preloaded bytes.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // AppendLine uses Environment.NewLine, while the data lines below end with an explicit
            // \r\n; on Windows both are \r\n.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Groups are written in the dictionary's enumeration order, which .NET does not
            // promise to match insertion order, and each group's rows in list order. Blank lines
            // from the original text are not reproduced, since only rows are written.
            foreach (var iter in m_hTblGuildChallengeConfig)
            {
                for (int j = 0, max2 = iter.Value.Count; j < max2; j++)
                {
                    StrucCTblGuildChallengeConfig oChild = iter.Value[j];
                    List<int> value;
                    // value is null when hasSpace is false; the && below stops before
                    // value.Contains in that case.
                    bool hasSpace = spaceList.TryGetValue(oChild, out value);
                    // Writes one cell per header from the loaded key row, so the output has as
                    // many columns as the file had.
                    for (int i = 0, max = anIndex.Count ; i < max ; ++i)
                    {
                        // & binds tighter than &&, so this reads ((j != 0 || i != 0) & hasSpace)
                        // && value.Contains(i). A cell that was empty on load is written empty,
                        // except column 0 of a group's first row, which always goes through the
                        // switch. Example: in a file laid out like keyList, a continuation row
                        // with blank StageId (column 0) and Attack (column 8) has [0, 8] recorded,
                        // and both cells come out empty.
                        if ((j != 0 || i != 0) & hasSpace && value.Contains(i))
                        {
                            // Appending an empty string adds nothing; the tab or line end is still
                            // added after the switch.
                            sb.Append("");
                        }
                        else
                        {
                            // The output keeps the column order read from the file's key row, not
                            // the order of keyList. Columns the loader did not know are written
                            // from the cells kept on load.
                            switch(anIndex[i]){
                                case("StageId"):
            // Only the first row of each group shows the key, and later rows get an empty cell,
            // which is the continuation layout the loader reads. Rows that had an explicit 0
            // StageId in the file are also written blank, since they joined their group the same
            // way.
            if (j == 0)
                sb.Append(oChild.m_nStageId.ToString());
            else
                sb.Append("");
                                break;
                                case("PId"):
                                    // Numeric fields are written in their plain integer form. A
                                    // cell loaded as "007" comes back as "7", and an unparsable
                                    // cell, stored as 0 and not recorded as empty, comes back as
                                    // "0".
                                    sb.Append(oChild.m_nPId);
                                break;
                                case("Level"):
                                    sb.Append(oChild.m_nLevel);
                                break;
                                case("TargetHp"):
                                    // Written from the long field, so values beyond int range
                                    // round-trip.
                                    sb.Append(oChild.m_lTargetHp);
                                break;
                                case("Reward"):
                                    // Reward, Drop and AI are written back as loaded unless
                                    // edited, so an empty cell stays empty without help from
                                    // spaceList.
                                    sb.Append(oChild.m_strReward.ToString());
                                break;
                                case("Drop"):
                                    sb.Append(oChild.m_strDrop.ToString());
                                break;
                                case("AI"):
                                    sb.Append(oChild.m_strAI.ToString());
                                break;
                                case("Behavior"):
                                    sb.Append(oChild.m_nBehavior);
                                break;
                                case("Attack"):
                                    sb.Append(oChild.m_nAttack);
                                break;
                                case("Defense"):
                                    sb.Append(oChild.m_nDefense);
                                break;
                                case("BaojiLevel"):
                                    sb.Append(oChild.m_nBaojiLevel);
                                break;
                                case("RenxingLevel"):
                                    sb.Append(oChild.m_nRenxingLevel);
                                break;
                                case("MingzhongLevel"):
                                    sb.Append(oChild.m_nMingzhongLevel);
                                break;
                                case("ShanbiLevel"):
                                    sb.Append(oChild.m_nShanbiLevel);
                                break;
                                case("BaojiHurt"):
                                    sb.Append(oChild.m_nBaojiHurt);
                                break;
                                case("BaojiHurtIgnore"):
                                    sb.Append(oChild.m_nBaojiHurtIgnore);
                                break;
                                case("DefinitelyHurt"):
                                    sb.Append(oChild.m_nDefinitelyHurt);
                                break;
                                case("DefinitelyHurtIgnor"):
                                    sb.Append(oChild.m_nDefinitelyHurtIgnor);
                                break;
                                case("BaojiLevelRate"):
                                    sb.Append(oChild.m_nBaojiLevelRate);
                                break;
                                case("RenxingLevelRate"):
                                    sb.Append(oChild.m_nRenxingLevelRate);
                                break;
                                case("MingzhongLevelRate"):
                                    sb.Append(oChild.m_nMingzhongLevelRate);
                                break;
                                case("ShanbiLevelRate"):
                                    sb.Append(oChild.m_nShanbiLevelRate);
                                break;
                                case("BaojiHurtRate"):
                                    sb.Append(oChild.m_nBaojiHurtRate);
                                break;
                                case("BaojiHurtIgnoreRate"):
                                    sb.Append(oChild.m_nBaojiHurtIgnoreRate);
                                break;
                                case("JinHurt"):
                                    // Each case reads the field that the load switch fills for the
                                    // same header. A new column needs an entry in keyList and a
                                    // case in both switches; otherwise it is treated as NODEFINE
                                    // and kept only as raw text.
                                    sb.Append(oChild.m_nJinHurt);
                                break;
                                case("MuHurt"):
                                    sb.Append(oChild.m_nMuHurt);
                                break;
                                case("ShuiHurt"):
                                    sb.Append(oChild.m_nShuiHurt);
                                break;
                                case("HuoHurt"):
                                    sb.Append(oChild.m_nHuoHurt);
                                break;
                                case("TuHurt"):
                                    sb.Append(oChild.m_nTuHurt);
                                break;
                                case("QuanHurt"):
                                    sb.Append(oChild.m_nQuanHurt);
                                break;
                                case("JinDefense"):
                                    sb.Append(oChild.m_nJinDefense);
                                break;
                                case("MuDefense"):
                                    sb.Append(oChild.m_nMuDefense);
                                break;
                                case("ShuiDefense"):
                                    sb.Append(oChild.m_nShuiDefense);
                                break;
                                case("HuoDefense"):
                                    sb.Append(oChild.m_nHuoDefense);
                                break;
                                case("TuDefense"):
                                    sb.Append(oChild.m_nTuDefense);
                                break;
                                case("QuanDefense"):
                                    sb.Append(oChild.m_nQuanDefense);
                                break;
                                case("JinHurtRate"):
                                    sb.Append(oChild.m_nJinHurtRate);
                                break;
                                case("MuHurtRate"):
                                    sb.Append(oChild.m_nMuHurtRate);
                                break;
                                case("ShuiHurtRate"):
                                    sb.Append(oChild.m_nShuiHurtRate);
                                break;
                                case("HuoHurtRate"):
                                    sb.Append(oChild.m_nHuoHurtRate);
                                break;
                                case("TuHurtRate"):
                                    sb.Append(oChild.m_nTuHurtRate);
                                break;
                                case("QuanHurtRate"):
                                    sb.Append(oChild.m_nQuanHurtRate);
                                break;
                                case("JinDefenseRate"):
                                    sb.Append(oChild.m_nJinDefenseRate);
                                break;
                                case("MuDefenseRate"):
                                    sb.Append(oChild.m_nMuDefenseRate);
                                break;
                                case("ShuiDefenseRate"):
                                    sb.Append(oChild.m_nShuiDefenseRate);
                                break;
                                case("HuoDefenseRate"):
                                    sb.Append(oChild.m_nHuoDefenseRate);
                                break;
                                case("TuDefenseRate"):
                                    sb.Append(oChild.m_nTuDefenseRate);
                                break;
                                case("QuanDefenseRate"):
                                    sb.Append(oChild.m_nQuanDefenseRate);
                                break;
                                case("NODEFINE"):
                                    string[] cells;
                                    // Writes the cell at the same column index from the line kept
                                    // on load. The length check covers lines shorter than the
                                    // header row. A row with no kept line, such as one added to a
                                    // list after loading, gets an empty cell.
                                    if (cellList.TryGetValue(oChild, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            }
                        }
                        // A tab goes between cells and \r\n after the last one, so every row has
                        // anIndex.Count cells even when some are empty; with 48 columns that is 47
                        // tabs per line.
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // Opening a read-only file for writing would throw, so an existing file's attributes
            // are reset to Normal first. A missing file is created by the writer.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, FileAttributes.Normal);
            // append is false, so existing content is replaced. Encoding.Unicode writes UTF-16
            // little-endian with a byte order mark, which the StreamReader in LoadFromFile detects
            // on the next text load.
            var writer = new StreamWriter(filePath, false, Encoding.Unicode);
            // The whole text was built in memory before the file was opened, so an exception while
            // building leaves the old file untouched.
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
        }
        /// <summary>
        /// Returns the stored list for the key, with rows in file order, or null for an unknown
        /// key. The list is the one kept in the table, so callers that change it change the table
        /// and what SaveToFile writes. _AddItem uses the null result to tell a new key from a
        /// repeated one.
        /// </summary>
        public List<StrucCTblGuildChallengeConfig> Get(int nStageId)
        {
            if(m_hTblGuildChallengeConfig.ContainsKey(nStageId))
                return m_hTblGuildChallengeConfig[nStageId];
            else
                return null;
        }
        /// <summary>
        /// Puts one parsed row into the table. A nonzero key opens a new group and fails if that
        /// key already has one, and a zero key appends the row to the group opened last. It returns
        /// false, after logging, on a repeated key or on a zero key when no group is open yet.
        /// </summary>
        public bool _AddItem(int nStageId, StrucCTblGuildChallengeConfig poItem)
        {
            // 0 stands for an empty StageId cell and also for an explicit or unparsable 0, since
            // the parser stores all three as 0.
            if (nStageId == 0)
            {
                // The static m_nLastKey is only set when a new group is opened below, and LoadFromFile
                // resets it to 0.
                nStageId = m_nLastKey;
                // Reached when the first data row of a load has an empty or 0 StageId, because no
                // group has been opened since LoadFromFile reset m_nLastKey.
                if (nStageId == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                // Gives the row its group's key, so callers see the real StageId on continuation
                // rows. Example: after key 101 was opened, a blank-key row ends up in the list
                // under 101 with m_nStageId 101.
                poItem.m_nStageId = nStageId;
                // During LoadFromFile this finds the list opened by the row that last set
                // m_nLastKey in the same load.
                Get(nStageId).Add(poItem);
            }
            else if (Get(nStageId) != null)
            {
                // A nonzero key already in the table means two lines start a group with the same
                // StageId. For example, lines keyed 101, blank, 102, 101 fail on the fourth, and
                // LoadFromFile then stops with false.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nStageId:{1} is repeated!", m_strFile, nStageId));
                return false;
            }
            else
            {
                // A new key starts a group and becomes the target of the zero-key rows that
                // follow. Negative keys are accepted like positive ones; only 0 is treated
                // specially.
                var oValue = new List<StrucCTblGuildChallengeConfig>();
                oValue.Add(poItem);
                m_hTblGuildChallengeConfig.Add(nStageId, oValue);
                m_nLastKey = nStageId;
            }
            return true;
        }
    }
}
