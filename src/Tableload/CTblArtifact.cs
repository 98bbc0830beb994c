/*
 * Loads a tab-separated table into a dictionary of rows keyed by Id, and can write the table back
 * to a text file. The first line is kept as it is, the second line names the columns, and every
 * later non-blank line becomes one row. The bytes either come from PreLoadFileBundle, which
 * fetches them ahead of time, or are fetched by LoadFromFile itself through LoadTableTxt; only the
 * second way sets the save path. While parsing, LoadFromFile records two things for SaveToFile:
 * the positions of numeric cells that were blank, in spaceList, and the whole cell array of any
 * row with an unrecognised column, in cellList. With these a save can reproduce blanks and unknown
 * cells instead of writing 0 or dropping them. A repeated Id aborts the load, and the row type
 * StrucCTblArtifactBuddy at the end pairs binary reading and writing in one fixed field order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload {
    /// <summary>
    /// One instance holds one loaded table. The header mapping, blank-cell record and
    /// unknown-column cells of the last load stay in the instance, so SaveToFile depends on an
    /// earlier LoadFromFile call on the same object.
    /// </summary>
    public class CTblArtifact {
        /// <summary>
        /// Rows keyed by their parsed Id. Rows enter only through _AddItem, which rejects a key
        /// already present.
        /// </summary>
        public Dictionary<int, StrucCTblArtifact> m_hTblArtifact = new Dictionary<int, StrucCTblArtifact>();
        /// <summary>
        /// The "$area$" replacement below leaves this string unchanged because it holds no such
        /// marker. Dropping its first nine characters, "gamedata/", gives the relative part of the
        /// text file's save path.
        /// </summary>
        static public string m_strFile = "gamedata/tbdata/table/artifact";
        /// <summary>
        /// Maps each column position to the key name from the header row, with unknown names stored
        /// as NODEFINE. Its count sets how many cells every saved line gets, and its order sets
        /// their order.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the positions of numeric cells that were blank in the file. A row
        /// object with no blank numeric cell has no entry.
        /// </summary>
        Dictionary<StrucCTblArtifact, List<int>> spaceList = new Dictionary<StrucCTblArtifact, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblArtifact, string[]> cellList = new Dictionary<StrucCTblArtifact, string[]>();
        /// <summary>
        /// Known column names. A header that is not in this list becomes NODEFINE. The order of
        /// this list does not affect loading, because anIndex follows the file's own header order.
        /// </summary>
        public List<string> keyList = new List<string>{"Id", "Name", "ImgSp", "ImgEffect", "noImgSp", "noImgEffect", "IsOpen", "noOpenSuo", "AttrIcon", "powerIcon", "openBg", "noOpenBg", "powerDesc", "powerDesc_Note", "QualityItem", "QualityComsume", "QualityItem2", "QualityComsume2", "SkillDamageRatio", "QualityLevelLimit", "SkillId", "Sprint_SkillId", "SkillName", "SkillName_Note", "Effect", "Effect_Note", "Decompose"};

        #region Fields
        /// <summary>
        /// Target of SaveToFile. It is set only when LoadFromFile fetches the bytes itself.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line read by the last load, including the first line and the header row, which
        /// SaveToFile copies back unchanged.
        /// </summary>
        private List<string> oVecLines;		// Table Load File Contents
        /// <summary>
        /// Text built by the last SaveToFile call. It is still reachable after the file has been
        /// written.
        /// </summary>
        public StringBuilder sb;
        #endregion

        #region LoadFromFile
        /// <summary>
        /// Bytes waiting to be parsed. They come either from PreLoadFileBundle or from
        /// LoadFromFile's own fetch, and are cleared after each parse, so the next load fetches
        /// again.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Only stores the bytes when the asynchronous load finishes; parsing waits for a later
        /// LoadFromFile call, which then skips its own fetch. The callback receives the resource
        /// path.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null){
            string file = m_strFile.Replace ("$area$", area);
            // If LoadFromFile runs before this callback, it finds textBytes still null and fetches
            // the text through LoadTableTxt instead.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes)=>{
                textBytes = bytes;
                if (callback != null)
                    callback (m_strFile);
            });
        }
        
        /// <summary>
        /// Returns false when no bytes can be obtained or when an Id repeats, and true otherwise.
        /// Each call starts from empty maps, so after a failed load only the rows parsed before the
        /// failing one remain.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land") {
            m_hTblArtifact.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();

            //Read file.
            string file = m_strFile.Replace ("$area$", area);
            // With preloaded bytes this block is skipped. filePath then keeps the value an earlier
            // load gave it, or stays null, and a later save does nothing.
            if (textBytes == null) {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt (path, file);
                filePath = path + file.Substring (9) + ".txt";
            }
            // A null result from LoadTableTxt ends the load here, after the maps have already been
            // emptied.
            if (textBytes == null)
                return false;

            // The first line is stored even when it is null on empty input. Every later line is
            // stored until ReadLine returns null, blank ones included. In the log,
            // oVecLines.Count+1 is the 1-based line number the blank line will have.
            Stream s = new MemoryStream (textBytes);
            StreamReader sr = new StreamReader (s);
            string row = sr.ReadLine ();
            oVecLines.Add (row);
            while (row != null) {
                row = sr.ReadLine ();
                // A blank line is logged and added to oVecLines, but the data loop skips it.
                if (row != null && string.IsNullOrEmpty (row.Trim())) {
                    LSLog.LogErrorFormat ("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
                }
                if (row != null)
                    oVecLines.Add (row);
            }

            sr.Close ();

            // Index 1 is the header row, so the data must have at least two lines. Splitting on
            // tab gives one name per column, for example 27 names when the file matches keyList.
            string[] anIndex1 = oVecLines[1].Split('\t');

            // A column-count mismatch is only logged. Loading goes on, and columns are matched by
            // name.
            if(anIndex1.Length!=keyList.Count){
                LSLog.Log((LSLogTag)5,string.Format ("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
            }

            //get info about key
            for (uint nCol = 0; nCol < anIndex1.Length; nCol++) {
                // Maps header positions to keys, so columns may come in any order. For example, a
                // header "Id\tFoo\tName" gives 0→Id, 1→NODEFINE and 2→Name.
                string key=anIndex1[nCol];
                if (!keyList.Contains (key)) {
                    LSLog.Log((LSLogTag)5,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, anIndex1[nCol]));
                    // Unknown headers map to NODEFINE. Their cells are kept on load and written back
                    // on save, so data in such a column survives a save.
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load and filled here.
                if (anIndex.ContainsKey ((int)nCol)) {
                    anIndex [(int)nCol] = key;
                } else {
                    anIndex.Add ((int)nCol, key);
                }
            }

            //get data
            for (uint nLine = 2; nLine < oVecLines.Count; nLine++) {
                // Data starts at index 2, the third line. Whitespace-only lines are skipped, so
                // they neither become rows nor reappear in a save.
                if (string.IsNullOrEmpty(oVecLines[(int)nLine].Trim()))
                    continue;
                // Each line gets a fresh row object, and its cells are matched to columns by
                // position through anIndex.
                string[] anElement = oVecLines[(int)nLine].Split('\t');
                StrucCTblArtifact stInfo = new StrucCTblArtifact();
                int i = 0;
                int size = anElement.Length;
                while (i < size)
                {
                    string str = anElement[i];
                    // Cells beyond the last header column are ignored. A row with fewer cells
                    // leaves its missing fields as the row's constructor set them.
                    if (i > anIndex.Count - 1) { }
                    else
                    {
                        switch (anIndex[i])
                        {
                        // Id, IsOpen, QualityItem, QualityItem2, SkillId, Sprint_SkillId and
                        // Decompose are parsed as numbers. A non-empty cell goes through
                        // int.TryParse, which gives 0 for text that is not a valid integer and
                        // logs the 1-based line. A blank cell gives 0, and its position is added
                        // to this row's spaceList entry.
                        case "Id":
                            // Example: a line starting "\t" gives m_nId 0 and spaceList[stInfo] =
                            // [0], and a save writes that cell blank again. A cell "12a" also
                            // gives 0 and logs an error but records nothing, so a save writes "0"
                            // there.
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out stInfo.m_nId))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nLine+1,"nId");
                                }
                            }
                            else
                            {
                                stInfo.m_nId = 0;
                                List<int> arlInfo;
                                // The row's first blank numeric cell creates its list, and later
                                // blank numeric cells in the same row append their positions to
                                // it.
                                if (this.spaceList.TryGetValue(stInfo, out arlInfo))
                                {
                                    arlInfo.Add(i);
                                }
                                else
                                {
                                    arlInfo = new List<int>();
                                    arlInfo.Add(i);
                                    this.spaceList.Add(stInfo, arlInfo);
                                }
                            }
                            break;
                        case "Name":
                            // i is always below anIndex.Count, which equals anIndex1.Length, so
                            // this check always holds. String cells are stored as given, and an empty
                            // string is kept as empty.
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strName = str;
                            }
                            break;
                        case "ImgSp":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strImgSp = str;
                            }
                            break;
                        case "ImgEffect":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strImgEffect = str;
                            }
                            break;
                        case "noImgSp":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strnoImgSp = str;
                            }
                            break;
                        case "noImgEffect":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strnoImgEffect = str;
                            }
                            break;
                        // A blank IsOpen cell goes into the same spaceList entry as the row's
                        // other blank numeric cells.
                        case "IsOpen":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out stInfo.m_nIsOpen))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nLine+1,"nIsOpen");
                                }
                            }
                            else
                            {
                                stInfo.m_nIsOpen = 0;
                                List<int> arlInfo;
                                if (this.spaceList.TryGetValue(stInfo, out arlInfo))
                                {
                                    arlInfo.Add(i);
                                }
                                else
                                {
                                    arlInfo = new List<int>();
                                    arlInfo.Add(i);
                                    this.spaceList.Add(stInfo, arlInfo);
                                }
                            }
                            break;
                        case "noOpenSuo":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strnoOpenSuo = str;
                            }
                            break;
                        case "AttrIcon":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strAttrIcon = str;
                            }
                            break;
                        case "powerIcon":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strpowerIcon = str;
                            }
                            break;
                        case "openBg":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_stropenBg = str;
                            }
                            break;
                        case "noOpenBg":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strnoOpenBg = str;
                            }
                            break;
                        case "powerDesc":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strpowerDesc = str;
                            }
                            break;
                        case "powerDesc_Note":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strpowerDesc_Note = str;
                            }
                            break;
                        // A blank QualityItem cell is saved blank, while text that fails to parse
                        // is saved as "0".
                        case "QualityItem":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out stInfo.m_nQualityItem))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nLine+1,"nQualityItem");
                                }
                            }
                            else
                            {
                                stInfo.m_nQualityItem = 0;
                                List<int> arlInfo;
                                if (this.spaceList.TryGetValue(stInfo, out arlInfo))
                                {
                                    arlInfo.Add(i);
                                }
                                else
                                {
                                    arlInfo = new List<int>();
                                    arlInfo.Add(i);
                                    this.spaceList.Add(stInfo, arlInfo);
                                }
                            }
                            break;
                        case "QualityComsume":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strQualityComsume = str;
                            }
                            break;
                        case "QualityItem2":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out stInfo.m_nQualityItem2))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nLine+1,"nQualityItem2");
                                }
                            }
                            else
                            {
                                stInfo.m_nQualityItem2 = 0;
                                List<int> arlInfo;
                                if (this.spaceList.TryGetValue(stInfo, out arlInfo))
                                {
                                    arlInfo.Add(i);
                                }
                                else
                                {
                                    arlInfo = new List<int>();
                                    arlInfo.Add(i);
                                    this.spaceList.Add(stInfo, arlInfo);
                                }
                            }
                            break;
                        case "QualityComsume2":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strQualityComsume2 = str;
                            }
                            break;
                        case "SkillDamageRatio":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strSkillDamageRatio = str;
                            }
                            break;
                        case "QualityLevelLimit":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strQualityLevelLimit = str;
                            }
                            break;
                        // A blank SkillId cell is recorded the same way as the other numeric
                        // columns.
                        case "SkillId":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out stInfo.m_nSkillId))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nLine+1,"nSkillId");
                                }
                            }
                            else
                            {
                                stInfo.m_nSkillId = 0;
                                List<int> arlInfo;
                                if (this.spaceList.TryGetValue(stInfo, out arlInfo))
                                {
                                    arlInfo.Add(i);
                                }
                                else
                                {
                                    arlInfo = new List<int>();
                                    arlInfo.Add(i);
                                    this.spaceList.Add(stInfo, arlInfo);
                                }
                            }
                            break;
                        case "Sprint_SkillId":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out stInfo.m_nSprint_SkillId))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nLine+1,"nSprint_SkillId");
                                }
                            }
                            else
                            {
                                stInfo.m_nSprint_SkillId = 0;
                                List<int> arlInfo;
                                if (this.spaceList.TryGetValue(stInfo, out arlInfo))
                                {
                                    arlInfo.Add(i);
                                }
                                else
                                {
                                    arlInfo = new List<int>();
                                    arlInfo.Add(i);
                                    this.spaceList.Add(stInfo, arlInfo);
                                }
                            }
                            break;
                        case "SkillName":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strSkillName = str;
                            }
                            break;
                        case "SkillName_Note":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strSkillName_Note = str;
                            }
                            break;
                        case "Effect":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strEffect = str;
                            }
                            break;
                        case "Effect_Note":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strEffect_Note = str;
                            }
                            break;
                        // Decompose is the last known column. Text that fails to parse leaves 0,
                        // and the save writes "0".
                        case "Decompose":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out stInfo.m_nDecompose))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nLine+1,"nDecompose");
                                }
                            }
                            else
                            {
                                stInfo.m_nDecompose = 0;
                                List<int> arlInfo;
                                if (this.spaceList.TryGetValue(stInfo, out arlInfo))
                                {
                                    arlInfo.Add(i);
                                }
                                else
                                {
                                    arlInfo = new List<int>();
                                    arlInfo.Add(i);
                                    this.spaceList.Add(stInfo, arlInfo);
                                }
                            }
                            break;
                        // Each NODEFINE cell of a row stores the row's whole split line, so a
                        // second unknown column in the same row stores the same array again. The
                        // save picks its cell from this array by position.
                        case "NODEFINE":
                            cellList[stInfo] = anElement;
                            break;
                        }
                    }
                    i++;
                }
                // Rows are keyed by m_nId, so two rows with blank Ids both get key 0, and the
                // second one stops the load.
                if(!_AddItem(stInfo.m_nId, stInfo))
                {
                    // Clearing the bytes here means a retry fetches the data again instead of
                    // reusing a preload.
                    textBytes = null;
                    return false;
                }
            }

            // The logged line count includes the first line, the header row and any blank lines.
            LSLog.Log((LSLogTag)5, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes, here and on a failed load, makes the next load read the source
            // again.
            textBytes = null;
            return true;
        }
        #endregion

        #region CodeTemple SaveToFile
        /// <summary>
        /// Save To File.
        /// </summary>
        public void SaveToFile()
        {
            // Nothing is written unless a load that fetched its own bytes has set filePath.
            if (string.IsNullOrEmpty(filePath))
                return;
            
            // The first two source lines are copied unchanged, so header names, unknown ones
            // included, keep their original text.
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows are taken from m_hTblArtifact in its enumeration order rather than from
            // oVecLines. Blank source lines therefore disappear, and only rows stored by the last
            // load are written.
            foreach (var element in m_hTblArtifact)
            { 
                StrucCTblArtifact stInfo = element.Value;
                List<int> valueNums;
                var searchTag = this.spaceList.TryGetValue(stInfo, out valueNums);
                    // Every line gets exactly anIndex.Count cells, one per header column, whether
                    // the source line had more or fewer.
                    for(int i = 0, count = anIndex.Count; i < count; i++)
                    {
                        // A position recorded as blank on load is written blank. For example, a
                        // row whose Id cell was empty saves an empty cell there instead of "0".
                        if (searchTag && valueNums.Contains(i))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            // Numeric fields are written with int.ToString, so "007" in the file
                            // comes back as "7".
                            switch (anIndex[i])
                            {
                                case "Id":
                                    sb.Append(stInfo.m_nId.ToString());
                                break;
                                case "Name":
                                    sb.Append(stInfo.m_strName.ToString());
                                break;
                                case "ImgSp":
                                    sb.Append(stInfo.m_strImgSp.ToString());
                                break;
                                case "ImgEffect":
                                    sb.Append(stInfo.m_strImgEffect.ToString());
                                break;
                                case "noImgSp":
                                    sb.Append(stInfo.m_strnoImgSp.ToString());
                                break;
                                case "noImgEffect":
                                    sb.Append(stInfo.m_strnoImgEffect.ToString());
                                break;
                                case "IsOpen":
                                    sb.Append(stInfo.m_nIsOpen.ToString());
                                break;
                                case "noOpenSuo":
                                    sb.Append(stInfo.m_strnoOpenSuo.ToString());
                                break;
                                case "AttrIcon":
                                    sb.Append(stInfo.m_strAttrIcon.ToString());
                                break;
                                case "powerIcon":
                                    sb.Append(stInfo.m_strpowerIcon.ToString());
                                break;
                                case "openBg":
                                    sb.Append(stInfo.m_stropenBg.ToString());
                                break;
                                case "noOpenBg":
                                    sb.Append(stInfo.m_strnoOpenBg.ToString());
                                break;
                                case "powerDesc":
                                    sb.Append(stInfo.m_strpowerDesc.ToString());
                                break;
                                case "powerDesc_Note":
                                    sb.Append(stInfo.m_strpowerDesc_Note.ToString());
                                break;
                                case "QualityItem":
                                    sb.Append(stInfo.m_nQualityItem.ToString());
                                break;
                                case "QualityComsume":
                                    sb.Append(stInfo.m_strQualityComsume.ToString());
                                break;
                                case "QualityItem2":
                                    sb.Append(stInfo.m_nQualityItem2.ToString());
                                break;
                                case "QualityComsume2":
                                    sb.Append(stInfo.m_strQualityComsume2.ToString());
                                break;
                                case "SkillDamageRatio":
                                    sb.Append(stInfo.m_strSkillDamageRatio.ToString());
                                break;
                                case "QualityLevelLimit":
                                    sb.Append(stInfo.m_strQualityLevelLimit.ToString());
                                break;
                                case "SkillId":
                                    sb.Append(stInfo.m_nSkillId.ToString());
                                break;
                                case "Sprint_SkillId":
                                    sb.Append(stInfo.m_nSprint_SkillId.ToString());
                                break;
                                case "SkillName":
                                    sb.Append(stInfo.m_strSkillName.ToString());
                                break;
                                case "SkillName_Note":
                                    sb.Append(stInfo.m_strSkillName_Note.ToString());
                                break;
                                case "Effect":
                                    sb.Append(stInfo.m_strEffect.ToString());
                                break;
                                case "Effect_Note":
                                    sb.Append(stInfo.m_strEffect_Note.ToString());
                                break;
                                case "Decompose":
                                    sb.Append(stInfo.m_nDecompose.ToString());
                                break;
                                case "NODEFINE":
                                    string[] cells;
                                    // Writes the original text of an unknown column. Nothing is
                                    // written if the row stored no cells or its line was shorter
                                    // than this position.
                                    if (cellList.TryGetValue(stInfo, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            }

                        }
                        // Tabs go between cells and "\r\n" follows the last one, so 27 columns
                        // give 26 tabs per line.
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }

            }

            // Clears attributes such as read-only so the file can be overwritten. This is skipped if
            // the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Replaces the whole file with text written as UTF-16 little-endian through
            // Encoding.Unicode, whatever encoding the source had.
            StreamWriter sw = new StreamWriter(filePath,false,Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }
        #endregion

        #region Get
        /// <SUMMARY>
        /// Get.
        /// </SUMMARY>
        public StrucCTblArtifact Get(int nId)
        {
            // Returns null, not an exception, when the key is absent, and _AddItem relies on this
            // null to detect repeats.
            if (m_hTblArtifact.ContainsKey(nId))
                return m_hTblArtifact[nId];
            else
                return null;
        }

        #endregion

        #region _AddItem
        /// <summary>
        /// Public, so rows can be added outside a load, but a key already present is still rejected
        /// and the existing row is kept.
        /// </summary>
        public bool _AddItem(int nId,StrucCTblArtifact poItem)
        {
            if (Get(nId) != null)
            {
                // The Id is logged as unsigned, so a repeated -1 appears as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nId {1} repeat", m_strFile, (uint)nId));
                return false;
            }
            m_hTblArtifact.Add(nId, poItem);
            return true;
        }
        #endregion
    }//CTblArtifact

    #region StrucCTblArtifact

    /// <summary>
    /// One row of the table read by CTblArtifactBuddy. The constructor sets every field to 0 or "",
    /// so cells missing from a short line keep those values.
    /// </summary>
    [Serializable]
    public class StrucCTblArtifactBuddy{
        /// <summary>
        /// For a row that continues an earlier group, CTblArtifactBuddy._AddItem replaces this with
        /// the group's id.
        /// </summary>
        public int m_nBuddyId;			//Id
        public string m_strName;
        public int m_nArtifactId;
        public string m_strModelId;
        public string m_strTextureId;
        public string m_strEffectId;
        public int m_nSkillId;			//SkillId
            public int m_nSprintSkillId;
            public int m_nOriginalSkillId;
            public int m_nOriginalSprintSkillId;
            public StrucCTblArtifactBuddy() {
            m_nBuddyId = 0;
            m_strName = "";
            m_nArtifactId = 0;
            m_strModelId = "";
            m_strTextureId = "";
            m_strEffectId = "";
            m_nSkillId = 0;
            m_nSprintSkillId = 0;
            m_nOriginalSkillId = 0;
            m_nOriginalSprintSkillId = 0;
            }
        /// <summary>
        /// Reads the fields in the same order Serialize writes them. Changing the order or a
        /// field's type in one method and not the other makes existing binary data read into the
        /// wrong fields.
        /// </summary>
        public void Deserialize(BinaryReader br){
            
            m_nBuddyId = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_nArtifactId = br.ReadInt32();
            m_strModelId = DataUtil.ReadString(br);
            m_strTextureId = DataUtil.ReadString(br);
            m_strEffectId = DataUtil.ReadString(br);
            m_nSkillId = br.ReadInt32();
            m_nSprintSkillId = br.ReadInt32();
            m_nOriginalSkillId = br.ReadInt32();
            m_nOriginalSprintSkillId = br.ReadInt32();
        }		

        /// <summary>
        /// Writes integers as four-byte little-endian values through BinaryWriter and strings
        /// through DataUtil.Write, in the order Deserialize expects.
        /// </summary>
        public void Serialize(BinaryWriter bw){

            bw.Write(m_nBuddyId);
            DataUtil.Write(bw,m_strName);
            bw.Write(m_nArtifactId);
            DataUtil.Write(bw,m_strModelId);
            DataUtil.Write(bw,m_strTextureId);
            DataUtil.Write(bw,m_strEffectId);
            bw.Write(m_nSkillId);
            bw.Write(m_nSprintSkillId);
            bw.Write(m_nOriginalSkillId);
            bw.Write(m_nOriginalSprintSkillId);
        }
    }
    #endregion
}//namespace
