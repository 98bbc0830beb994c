/*
 * Loads a tab-separated buff table into a dictionary of StrucCTblBuff rows keyed by BuffID, and
 * can write those rows back to a text file in the same column layout. The raw bytes come from an
 * earlier asynchronous PreLoadFileBundle call or, if none is waiting, from a synchronous read
 * inside LoadFromFile, which is also the only place the save path is set. The file's second line
 * names the columns, and each position maps to a known key or to NODEFINE. While parsing, the
 * loader records which integer cells were blank and keeps the raw cells of rows that have NODEFINE
 * columns, so SaveToFile can reproduce both. SaveToFile relies on state left by the last
 * LoadFromFile and must come after it. A second class holds a record that is written to and read
 * from a binary stream field by field in a fixed order.
 */
using System.Collections.Generic;
using System.IO;
using System;
using GameData;
using System.Text;

namespace Tableload
{
    /// <summary>
    /// Holds one buff table in memory. The private maps below are filled by LoadFromFile and read
    /// by SaveToFile. Without an earlier synchronous load, filePath stays null and SaveToFile
    /// writes nothing.
    /// </summary>
    public class CTblBuff
    {
        /// <summary>
        /// Rows keyed by BuffID. The loader fills it only through _AddItem, which refuses a
        /// repeated ID. It is cleared at the start of each load, so a failed load leaves only the
        /// rows read before the failure.
        /// </summary>
        public Dictionary<int, StrucCTblBuff> m_hTblBuff = new Dictionary<int, StrucCTblBuff>();
        /// <summary>
        /// Maps each column position in the file to its key from keyList, or to "NODEFINE". It is
        /// cleared at the start of each load.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions whose integer cell was blank in the file. The
        /// loader stores 0 in the field for such a cell, and SaveToFile writes an empty cell at
        /// these positions instead of the 0, so blanks survive a load and save. String columns are
        /// never recorded here.
        /// </summary>
        private Dictionary<StrucCTblBuff, List<int>> spaceList = new Dictionary<StrucCTblBuff, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblBuff, string[]> cellList = new Dictionary<StrucCTblBuff, string[]>();

        /// <summary>
        /// Resource path of the table, shared by all instances. Both loaders replace the token
        /// $area$ in it with the area argument. The value set here has no such token, so the result
        /// equals this string. LoadFromFile drops its first nine characters, the "gamedata/"
        /// prefix, to build the save path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/tbl_buff";

        /// <summary>
        /// Known column keys. A header key not in this list is mapped to "NODEFINE", and its cells
        /// are kept on load and written back on save.
        /// </summary>
        public List<string> keyList = new List<string> { "BuffID", "BuffType", "IsTypeUnique", "BuffKind", "BuffLocation", "BuffAttachMode", "LanguageName", "LanguageDescription", "Description", "AttributeEff", "Attribute", "IntervalAddAttribute", "ShowDescpiption", "IsFloat", "ShowType", "ShowPriority", "Priority", "Icon", "AddType", "MaxAdd", "Duration", "StartEffect", "AttachEffect", "EndEffect", "StartSound", "AttachSound", "EndSound", "AuraID", "DefaultAdd", "ReduceAddType", "IconBeReplaced", "KeepOnDead", "KeepOnSwitchHero"};

        /// <summary>
        /// Full target path for SaveToFile. It is built only when LoadFromFile reads the bytes
        /// itself. After a preloaded load it keeps whatever value it already held.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last loaded file in order, including the two header lines and any
        /// blank lines. SaveToFile copies the first two back verbatim.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Text built by the last SaveToFile call, replaced on each save.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// Raw file bytes, set by the PreLoadFileBundle callback or by LoadFromFile. Both exits at
        /// the end of a load set it back to null, so a preloaded buffer serves exactly one load.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Starts an asynchronous bundle read and keeps the bytes for the next LoadFromFile, which
        /// then skips its own read. If LoadFromFile runs before the bytes arrive, it reads the
        /// table synchronously. The late bytes are then kept and used by the following load. This
        /// branch never sets filePath.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var real = CTblBuff.m_strFile.Replace("$area$", area);
            // The lambda may run after this method returns. Until it runs, textBytes is unchanged.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(real, (bytes) => {
                textBytes = bytes;
                // The callback runs only after textBytes is set, so calling LoadFromFile from
                // inside it uses these bytes. It receives m_strFile, not the area-substituted
                // path.
                if (callback != null) callback(m_strFile);
            });
        }

        /// <summary>
        /// Rebuilds all in-memory state from the table text and returns true on success. It returns
        /// false when no bytes can be obtained or when a BuffID repeats. A malformed integer cell
        /// only logs an error, and the load goes on. The text must hold at least two lines, since
        /// the column keys are read from the second line without a check.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All four maps are cleared first, so no blank-cell position or saved NODEFINE cell
            // from an earlier load carries over into this one.
            m_hTblBuff.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var real = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, real);
                // Only reached without a preload. Example: with path "root/", the save path
                // becomes "root/tbdata/table/tbl_buff.txt", because Substring(9) removes the nine
                // characters of "gamedata/".
                filePath = path + real.Substring(9) + ".txt";
            }
            // No bytes from either source. The maps are already cleared at this point, so the
            // table is left empty.
            if (textBytes == null) return false;

            // A StreamReader built with default settings detects a byte order mark. UTF-8 text and
            // the UTF-16 text written by SaveToFile can therefore both be read back.
            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);
            string strContent = sr.ReadLine();

            // The first line is stored before the loop, and each later non-null line is stored
            // too, blank ones included. So list index k holds file line k + 1.
            oVecLines.Add(strContent);
            while (strContent != null)
            {
                strContent = sr.ReadLine();
                // A whitespace-only line is reported with its 1-based row number. With two lines
                // already stored, the next line is row 3. It is still stored, and the row parser
                // skips it later.
                if (strContent != null && string.IsNullOrEmpty(strContent.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strContent != null) oVecLines.Add(strContent);
            }
            sr.Close();
            // The second line (index 1) holds the column keys separated by tabs. The first line is
            // never parsed here.
            string[] keyArr = oVecLines[1].Split(new char[] { '\t' });
            // A column count that differs from keyList is only logged. Loading continues, and
            // cells are matched to fields by header name, not by position.
            if (keyArr.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.GameData, "File:" + m_strFile + " has changed, Please Rebuild code!!(*Editor can skip*)");
            }
            // Builds the position-to-key map. Known keys may appear in any order. Every unknown
            // key becomes NODEFINE, so several new columns share that one label and are told apart
            // only by position.
            for (uint i = 0; i < keyArr.Length; i++)
            {
                var key = keyArr[i];
                // A known key that appears twice maps both positions to the same field. The later
                // cell in a row then overwrites the earlier one, and the save writes that field at
                // both positions.
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keyArr[i]));
                    key = "NODEFINE";
                }
                // anIndex was cleared at the start of the load, so it holds only this header.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }

            }

            // Data starts at index 2, the third line of the file. Each row becomes a fresh
            // StrucCTblBuff, which is added under its BuffID only after all its cells are read.
            for (uint nLine = 2; nLine < oVecLines.Count; nLine++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)nLine].Trim()))
                    continue;
                // A row may hold fewer cells than the header. Fields for the missing columns keep
                // the values a new StrucCTblBuff starts with, and those columns are not recorded
                // as blank.
                string[] Content = oVecLines[(int)nLine].Split(new char[] { '\t' });
                StrucCTblBuff item = new StrucCTblBuff();
                for (int i = 0, max = Content.Length; i < max; i++)
                {
                    var str = Content[i];
                    // Cells past the last header column are dropped. This also keeps the anIndex
                    // lookup below within its keys 0 to Count - 1.
                    if (i > anIndex.Count - 1) continue;
                    switch (anIndex[i])
                    {
                        // Every integer column follows this pattern. A non-empty cell is parsed;
                        // on failure int.TryParse leaves the field at 0, and an error names the
                        // 1-based row and the field. An empty cell sets 0 and adds the column to
                        // this row's spaceList entry. Example: a row "12\t\t3" under BuffID,
                        // BuffType and IsTypeUnique gives BuffType 0 and a spaceList entry of [1].
                        // A cell that fails to parse, such as "1.5", is not recorded, so it is
                        // saved back as 0.
                        case "BuffID":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nBuffID))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuffID");
                                }
                            }
                            else
                            {
                                // An empty BuffID gives ID 0. A second row with an empty BuffID,
                                // or any row with ID 0, then stops the load as a repeat.
                                item.m_nBuffID = 0;
                                List<int> listCol;
                                // The first blank integer column of a row creates the list, and
                                // later blank columns of the same row are appended to it.
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "BuffType":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nBuffType))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuffType");
                                }
                            }
                            else
                            {
                                item.m_nBuffType = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "IsTypeUnique":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nIsTypeUnique))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nIsTypeUnique");
                                }
                            }
                            else
                            {
                                item.m_nIsTypeUnique = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "BuffKind":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nBuffKind))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuffKind");
                                }
                            }
                            else
                            {
                                item.m_nBuffKind = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "BuffLocation":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nBuffLocation))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuffLocation");
                                }
                            }
                            else
                            {
                                item.m_nBuffLocation = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "BuffAttachMode":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nBuffAttachMode))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuffAttachMode");
                                }
                            }
                            else
                            {
                                item.m_nBuffAttachMode = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        // String columns store the cell as it is, empty text included, and never
                        // touch spaceList, since an empty string already saves as an empty cell.
                        // The length check always holds here, because cells beyond the header were
                        // skipped above.
                        case "LanguageName":
                            if (keyArr.Length > i)
                            {
                                item.m_strLanguageName = str;
                            }
                            break;
                        case "LanguageDescription":
                            if (keyArr.Length > i)
                            {
                                item.m_strLanguageDescription = str;
                            }
                            break;
                        case "Description":
                            if (keyArr.Length > i)
                            {
                                item.m_strDescription = str;
                            }
                            break;
                        case "AttributeEff":
                            if (keyArr.Length > i)
                            {
                                item.m_strAttributeEff = str;
                            }
                            break;
                        case "Attribute":
                            if (keyArr.Length > i)
                            {
                                item.m_strAttribute = str;
                            }
                            break;
                        case "IntervalAddAttribute":
                            if (keyArr.Length > i)
                            {
                                item.m_strIntervalAddAttribute = str;
                            }
                            break;
                        case "ShowDescpiption":
                            if (keyArr.Length > i)
                            {
                                item.m_strShowDescpiption = str;
                            }
                            break;
                        case "IsFloat":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nIsFloat))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nIsFloat");
                                }
                            }
                            else
                            {
                                item.m_nIsFloat = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "ShowType":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nShowType))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nShowType");
                                }
                            }
                            else
                            {
                                item.m_nShowType = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "ShowPriority":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nShowPriority))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nShowPriority");
                                }
                            }
                            else
                            {
                                item.m_nShowPriority = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "Priority":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nPriority))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nPriority");
                                }
                            }
                            else
                            {
                                item.m_nPriority = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "Icon":
                            if (keyArr.Length > i)
                            {
                                item.m_strIcon = str;
                            }
                            break;
                        case "AddType":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nAddType))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nAddType");
                                }
                            }
                            else
                            {
                                item.m_nAddType = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "MaxAdd":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nMaxAdd))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nMaxAdd");
                                }
                            }
                            else
                            {
                                item.m_nMaxAdd = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "Duration":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nDuration))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nDuration");
                                }
                            }
                            else
                            {
                                item.m_nDuration = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "StartEffect":
                            if (keyArr.Length > i)
                            {
                                item.m_strStartEffect = str;
                            }
                            break;
                        case "AttachEffect":
                            if (keyArr.Length > i)
                            {
                                item.m_strAttachEffect = str;
                            }
                            break;
                        case "EndEffect":
                            if (keyArr.Length > i)
                            {
                                item.m_strEndEffect = str;
                            }
                            break;
                        case "StartSound":
                            if (keyArr.Length > i)
                            {
                                item.m_strStartSound = str;
                            }
                            break;
                        case "AttachSound":
                            if (keyArr.Length > i)
                            {
                                item.m_strAttachSound = str;
                            }
                            break;
                        case "EndSound":
                            if (keyArr.Length > i)
                            {
                                item.m_strEndSound = str;
                            }
                            break;
                        case "AuraID":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nAuraID))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nAuraID");
                                }
                            }
                            else
                            {
                                item.m_nAuraID = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "DefaultAdd":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nDefaultAdd))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nDefaultAdd");
                                }
                            }
                            else
                            {
                                item.m_nDefaultAdd = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "ReduceAddType":
                            if (keyArr.Length > i)
                            {
                                item.m_strReduceAddType = str;
                            }
                            break;
                        case "IconBeReplaced":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nIconBeReplaced))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nIconBeReplaced");
                                }
                            }
                            else
                            {
                                item.m_nIconBeReplaced = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "KeepOnDead":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nKeepOnDead))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nKeepOnDead");
                                }
                            }
                            else
                            {
                                item.m_nKeepOnDead = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        case "KeepOnSwitchHero":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nKeepOnSwitchHero))
                                {
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nKeepOnSwitchHero");
                                }
                            }
                            else
                            {
                                item.m_nKeepOnSwitchHero = 0;
                                List<int> listCol;
                                if (spaceList.TryGetValue(item, out listCol))
                                {
                                    listCol.Add(i);
                                }
                                else
                                {
                                    listCol = new List<int>();
                                    listCol.Add(i);
                                    spaceList.Add(item, listCol);
                                }
                            }
                            break;
                        // Cells under unknown headers are kept for the save.
                        case "NODEFINE":
                            // The whole row array is stored, not only this cell. A later NODEFINE
                            // column in the same row stores the same array again, and the save
                            // picks the cell by its column position.
                            cellList[item] = Content;
                            break;

                    }
                }

                // A repeated BuffID aborts the whole load. Rows added before it stay in
                // m_hTblBuff, and textBytes is cleared, so the next call reads the table again.
                if (!_AddItem(item.m_nBuffID, item))
                {
                    textBytes = null;
                    return false;
                }
            }

            // The column count in this message is that of keyList, not of the file's header.
            LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the table back as tab-separated text and overwrites the file at filePath. The two
        /// header lines are copied verbatim from the last load. Each row's cells follow that load's
        /// column order, so unknown columns keep their place. Rows added to m_hTblBuff after the
        /// load have no spaceList or cellList entry, so they are written from their fields alone.
        /// </summary>
        public void SaveToFile()
        {
            // A null or empty path means this instance never read the table synchronously, so
            // nothing is written.
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            // The header lines end with Environment.NewLine through AppendLine, while data rows
            // end with a fixed "\r\n" below.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows are written in the dictionary's enumeration order, which Dictionary does not
            // promise to match the order of adding or the file order.
            foreach (var kvp in m_hTblBuff)
            {
                var v = kvp.Value;
                List<int> listCol;
                var bIn = spaceList.TryGetValue(v, out listCol);//如果当前表格行的列配的有默认值
                // Loops over the header's column count, so every row gets exactly that many cells,
                // even if its line in the file had fewer or more.
                for (int i = 0, max = anIndex.Count; i < max; i++)
                {
                    if (bIn && listCol.Contains(i))//如果当前列配的有默认值，不添加值
                    {
                        // Example: a row loaded with an empty Duration cell holds 0 in m_nDuration
                        // and is written with an empty cell, not "0". A value set later in such a
                        // column of that row is also written as empty.
                        sb.Append("");

                    }
                    else
                    {
                        // Integers are written in decimal by StringBuilder.Append. Strings are
                        // written as stored, and a null string field adds nothing.
                        switch (anIndex[i])
                        {
                            case "BuffID":
                                sb.Append(v.m_nBuffID);
                                break;
                            case "BuffType":
                                sb.Append(v.m_nBuffType);
                                break;
                            case "IsTypeUnique":
                                sb.Append(v.m_nIsTypeUnique);
                                break;
                            case "BuffKind":
                                sb.Append(v.m_nBuffKind);
                                break;
                            case "BuffLocation":
                                sb.Append(v.m_nBuffLocation);
                                break;
                            case "BuffAttachMode":
                                sb.Append(v.m_nBuffAttachMode);
                                break;
                            case "LanguageName":
                                sb.Append(v.m_strLanguageName);
                                break;
                            case "LanguageDescription":
                                sb.Append(v.m_strLanguageDescription);
                                break;
                            case "Description":
                                sb.Append(v.m_strDescription);
                                break;
                            case "AttributeEff":
                                sb.Append(v.m_strAttributeEff);
                                break;
                            case "Attribute":
                                sb.Append(v.m_strAttribute);
                                break;
                            case "IntervalAddAttribute":
                                sb.Append(v.m_strIntervalAddAttribute);
                                break;
                            case "ShowDescpiption":
                                sb.Append(v.m_strShowDescpiption);
                                break;
                            case "IsFloat":
                                sb.Append(v.m_nIsFloat);
                                break;
                            case "ShowType":
                                sb.Append(v.m_nShowType);
                                break;
                            case "ShowPriority":
                                sb.Append(v.m_nShowPriority);
                                break;
                            case "Priority":
                                sb.Append(v.m_nPriority);
                                break;
                            case "Icon":
                                sb.Append(v.m_strIcon);
                                break;
                            case "AddType":
                                sb.Append(v.m_nAddType);
                                break;
                            case "MaxAdd":
                                sb.Append(v.m_nMaxAdd);
                                break;
                            case "Duration":
                                sb.Append(v.m_nDuration);
                                break;
                            case "StartEffect":
                                sb.Append(v.m_strStartEffect);
                                break;
                            case "AttachEffect":
                                sb.Append(v.m_strAttachEffect);
                                break;
                            case "EndEffect":
                                sb.Append(v.m_strEndEffect);
                                break;
                            case "StartSound":
                                sb.Append(v.m_strStartSound);
                                break;
                            case "AttachSound":
                                sb.Append(v.m_strAttachSound);
                                break;
                            case "EndSound":
                                sb.Append(v.m_strEndSound);
                                break;
                            case "AuraID":
                                sb.Append(v.m_nAuraID);
                                break;
                            case "DefaultAdd":
                                sb.Append(v.m_nDefaultAdd);
                                break;
                            case "ReduceAddType":
                                sb.Append(v.m_strReduceAddType);
                                break;
                            case "IconBeReplaced":
                                sb.Append(v.m_nIconBeReplaced);
                                break;
                            case "KeepOnDead":
                                sb.Append(v.m_nKeepOnDead);
                                break;
                            case "KeepOnSwitchHero":
                                sb.Append(v.m_nKeepOnSwitchHero);
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Takes the cell at this same position from the row's saved cells.
                                // A row with no saved cells, such as one added after the load, or
                                // a row whose line was shorter than this column, gets an empty
                                // cell.
                                if (cellList.TryGetValue(v, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    //添加分割符（）
                    if (i < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        // Every row, the last included, ends with a line break, so the written
                        // text ends with one.
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears a read-only flag so the overwrite can succeed. Skipped when the file does not
            // exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Encoding.Unicode writes UTF-16 little-endian with a byte order mark. The false
            // argument replaces the file's content rather than appending to it.
            var sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns the stored row for a BuffID, or null when there is none. A missing ID never
        /// throws, so callers must check for null.
        /// </summary>
        public StrucCTblBuff Get(int nBuffID)
        {
            if (m_hTblBuff.ContainsKey(nBuffID)) return m_hTblBuff[nBuffID];
            else return null;
        }

        /// <summary>
        /// Adds a row unless its ID is already present. In that case it logs, returns false and
        /// leaves the stored row in place. LoadFromFile treats false as a failed load.
        /// </summary>
        public bool _AddItem(int nBuffID, StrucCTblBuff poItem)
        {

            if (Get(nBuffID) != null)
            {
                // The ID is cast to uint for the message, so a negative ID such as -1 appears as
                // 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nBuffID {1} repeat", m_strFile, (uint)nBuffID));
                return false;
            }

            m_hTblBuff.Add(nBuffID, poItem);
            return true;
        }


    }

    /// <summary>
    /// Serializable record whose binary layout is fixed by field order: Deserialize reads exactly
    /// the sequence that Serialize writes, four integers and five strings interleaved. Any field
    /// added or moved must change in both methods at the same position, or every later field is
    /// read from the wrong bytes.
    /// </summary>
    [System.Serializable]
    public class StrucCTblBufMiddleWare
    {

        /// <summary>
        /// Sets every integer to 0 and every string to empty, so a new object has no null strings
        /// when it reaches Serialize.
        /// </summary>
        public StrucCTblBufMiddleWare()
        {
            m_nBufMWID = 0;
            m_strDescription = "";
            m_strBufEffName = "";
            m_nEffectMode = 0;
            m_strRadius = "";
            m_strAddBuffID = "";
            m_strRemoveBuffID = "";
            m_nNeedTarBuffType = 0;
            m_nMissileID = 0;
        }

        public int m_nBufMWID;
        public string m_strDescription;
        public string m_strBufEffName;
        public int m_nEffectMode;
        public string m_strRadius;
        public string m_strAddBuffID;
        public string m_strRemoveBuffID;
        public int m_nNeedTarBuffType;
        public int m_nMissileID;

        /// <summary>
        /// Reads m_nBufMWID, m_strDescription, m_strBufEffName, m_nEffectMode, m_strRadius,
        /// m_strAddBuffID, m_strRemoveBuffID, m_nNeedTarBuffType and m_nMissileID, in that order.
        /// Integers come from BinaryReader.ReadInt32 as four little-endian bytes each. Strings come
        /// from DataUtil.ReadString, which defines their format.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nBufMWID = br.ReadInt32();
            m_strDescription = DataUtil.ReadString(br);
            m_strBufEffName = DataUtil.ReadString(br);
            m_nEffectMode = br.ReadInt32();
            m_strRadius = DataUtil.ReadString(br);
            m_strAddBuffID = DataUtil.ReadString(br);
            m_strRemoveBuffID = DataUtil.ReadString(br);
            m_nNeedTarBuffType = br.ReadInt32();
            m_nMissileID = br.ReadInt32();
        }
        /// <summary>
        /// Writes the same sequence that Deserialize reads. Integers go through
        /// BinaryWriter.Write(int) as four bytes, and strings through DataUtil.Write, so both sides
        /// must use the matching DataUtil pair.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nBufMWID);
            DataUtil.Write(bw, m_strDescription);

            DataUtil.Write(bw, m_strBufEffName);

            bw.Write(m_nEffectMode);
            DataUtil.Write(bw, m_strRadius);

            DataUtil.Write(bw, m_strAddBuffID);

            DataUtil.Write(bw, m_strRemoveBuffID);

            bw.Write(m_nNeedTarBuffType);
            bw.Write(m_nMissileID);
        }
    }
}
