/*
 * Loads a tab-separated table in which several lines can share one BuddyId: a line with a blank
 * BuddyId joins the group of the most recent line that had one. m_hTblArtifactBuddy therefore maps
 * each id to a list of rows in file order. Reading, header mapping and the recording of blank and
 * unknown cells work as in CTblArtifact. _AddItem does the grouping through the static m_nLastKey,
 * which LoadFromFile resets at each start. SaveToFile writes each group back with the id on its
 * first line only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload {
    /// <summary>
    /// Loading and saving follow CTblArtifact. The difference is that each key holds a list of rows
    /// instead of a single row.
    /// </summary>
    public class CTblArtifactBuddy {
        /// <summary>
        /// Each list starts with the row that brought in the id, followed by the rows with a zero
        /// id that came after it.
        /// </summary>
        public Dictionary<int, List<StrucCTblArtifactBuddy>> m_hTblArtifactBuddy = new Dictionary<int, List<StrucCTblArtifactBuddy>>();
        static public string m_strFile = "gamedata/tbdata/table/artifact_buddy";
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        Dictionary<StrucCTblArtifactBuddy, List<int>> spaceList = new Dictionary<StrucCTblArtifactBuddy, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblArtifactBuddy, string[]> cellList = new Dictionary<StrucCTblArtifactBuddy, string[]>();
        public List<string> keyList = new List<string>{"BuddyId", "Name", "ArtifactId", "ModelId", "TextureId", "EffectId", "SkillId", "SprintSkillId", "OriginalSkillId", "OriginalSprintSkillId"};
        /// <summary>
        /// Id of the most recent group started in the current load. Because it is static, every
        /// instance shares it.
        /// </summary>
        public static int m_nLastKey = 0;

        #region Fields
        private string filePath;
        private List<string> oVecLines;		// Table Load File Contents
        public StringBuilder sb;
        #endregion

        #region LoadFromFile
        /// <summary>
        /// Bytes from PreLoadFileBundle or from LoadFromFile's own fetch. They are cleared after
        /// each parse.
        /// </summary>
        private byte[] textBytes;
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null){
            string file = m_strFile.Replace ("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes)=>{
                textBytes = bytes;
                if (callback != null)
                    callback (m_strFile);
            });
        }
        
        /// <summary>
        /// Also resets m_nLastKey, so the first data line of every load has to carry a non-zero
        /// BuddyId.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land") {
            m_hTblArtifactBuddy.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            m_nLastKey = 0;

            oVecLines = new List<string>();

            //Read file.
            string file = m_strFile.Replace ("$area$", area);
            if (textBytes == null) {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt (path, file);
                // Dropping "gamedata/" gives the save path path +
                // "tbdata/table/artifact_buddy.txt". This happens only when the bytes are fetched
                // here.
                filePath = path + file.Substring (9) + ".txt";
            }
            if (textBytes == null)
                return false;

            Stream s = new MemoryStream (textBytes);
            StreamReader sr = new StreamReader (s);
            string row = sr.ReadLine ();
            oVecLines.Add (row);
            while (row != null) {
                row = sr.ReadLine ();
                if (row != null && string.IsNullOrEmpty (row.Trim())) {
                    LSLog.LogErrorFormat ("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
                }
                if (row != null)
                    oVecLines.Add (row);
            }

            sr.Close ();

            // The header row is at index 1, so the data needs at least two lines.
            string[] anIndex1 = oVecLines[1].Split('\t');

            if(anIndex1.Length!=keyList.Count){
                LSLog.Log((LSLogTag)5,string.Format ("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
            }

            //get info about key
            for (uint nCol = 0; nCol < anIndex1.Length; nCol++) {
                // Header positions map to names in the file's own order, and names not in keyList
                // become NODEFINE.
                string key=anIndex1[nCol];
                if (!keyList.Contains (key)) {
                    LSLog.Log((LSLogTag)5,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, anIndex1[nCol]));
                    key = "NODEFINE";
                }
                if (anIndex.ContainsKey ((int)nCol)) {
                    anIndex [(int)nCol] = key;
                } else {
                    anIndex.Add ((int)nCol, key);
                }
            }

            //get data
            for (uint nLine = 2; nLine < oVecLines.Count; nLine++) {
                // Skipping blank lines means they do not end a group, so a line with a blank id
                // after a blank line still joins the group before it.
                if (string.IsNullOrEmpty(oVecLines[(int)nLine].Trim()))
                    continue;
                string[] anElement = oVecLines[(int)nLine].Split('\t');
                StrucCTblArtifactBuddy stInfo = new StrucCTblArtifactBuddy();
                int i = 0;
                int size = anElement.Length;
                while (i < size)
                {
                    string str = anElement[i];
                    if (i > anIndex.Count - 1) { }
                    else
                    {
                        switch (anIndex[i])
                        {
                        // A blank BuddyId gives 0 and is recorded in spaceList, and _AddItem then
                        // treats the row as a continuation. Text that fails to parse also gives 0
                        // and joins the previous group, after an error is logged.
                        case "BuddyId":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out stInfo.m_nBuddyId))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nLine+1,"nBuddyId");
                                }
                            }
                            else
                            {
                                stInfo.m_nBuddyId = 0;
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
                        case "Name":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strName = str;
                            }
                            break;
                        // ArtifactId, SkillId, SprintSkillId, OriginalSkillId and
                        // OriginalSprintSkillId treat blank and invalid cells the same way but
                        // play no part in grouping.
                        case "ArtifactId":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out stInfo.m_nArtifactId))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nLine+1,"nArtifactId");
                                }
                            }
                            else
                            {
                                stInfo.m_nArtifactId = 0;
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
                        case "ModelId":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strModelId = str;
                            }
                            break;
                        case "TextureId":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strTextureId = str;
                            }
                            break;
                        case "EffectId":
                            if (anIndex1.Length > i)
                            {
                                stInfo.m_strEffectId = str;
                            }
                            break;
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
                        case "SprintSkillId":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out stInfo.m_nSprintSkillId))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nLine+1,"nSprintSkillId");
                                }
                            }
                            else
                            {
                                stInfo.m_nSprintSkillId = 0;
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
                        case "OriginalSkillId":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out stInfo.m_nOriginalSkillId))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nLine+1,"nOriginalSkillId");
                                }
                            }
                            else
                            {
                                stInfo.m_nOriginalSkillId = 0;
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
                        case "OriginalSprintSkillId":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out stInfo.m_nOriginalSprintSkillId))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nLine+1,"nOriginalSprintSkillId");
                                }
                            }
                            else
                            {
                                stInfo.m_nOriginalSprintSkillId = 0;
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
                        // Stores the row's whole split line for the save to pick unknown cells
                        // from by position.
                        case "NODEFINE":
                            cellList[stInfo] = anElement;
                            break;
                        }
                    }
                    i++;
                }
                // After a successful call, a continuation row carries its group's id in
                // m_nBuddyId.
                if(!_AddItem(stInfo.m_nBuddyId, stInfo))
                {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log((LSLogTag)5, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes makes the next load fetch the text again instead of reusing a
            // preload.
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
            // Returns without writing unless a load fetched its own bytes and set filePath.
            if (string.IsNullOrEmpty(filePath))
                return;
            
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Groups come in the dictionary's enumeration order and rows within a group in list
            // order. Here i is a row's place within its group and j is the column.
            foreach (var glon in m_hTblArtifactBuddy)
            {
                for(int i = 0; i < glon.Value.Count; i++)
                {
                StrucCTblArtifactBuddy stInfo = glon.Value[i];
                List<int> valueNums;
                var searchTag = this.spaceList.TryGetValue(stInfo, out valueNums);
                    for(int j = 0, count = anIndex.Count; j < count; j++)
                    {
                        // The cell with i==0 and j==0 skips the blank check so the first row of a
                        // group always writes its id. Every other cell recorded as blank on load
                        // is written blank.
                        if((i!=0||j!=0) && searchTag && valueNums.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[j])
                            {
                                // Example: lines "5\tA" and "\tB" load into group 5 and save as
                                // "5\tA" and "\tB". A later line whose file cell held a literal
                                // "0" also saves with a blank BuddyId.
                                case "BuddyId":
                                    if(i==0)
                                    sb.Append(stInfo.m_nBuddyId.ToString());
                                    else
                                    sb.Append("");
                                break;
                                case "Name":
                                    sb.Append(stInfo.m_strName.ToString());
                                break;
                                case "ArtifactId":
                                    sb.Append(stInfo.m_nArtifactId.ToString());
                                break;
                                case "ModelId":
                                    sb.Append(stInfo.m_strModelId.ToString());
                                break;
                                case "TextureId":
                                    sb.Append(stInfo.m_strTextureId.ToString());
                                break;
                                case "EffectId":
                                    sb.Append(stInfo.m_strEffectId.ToString());
                                break;
                                case "SkillId":
                                    sb.Append(stInfo.m_nSkillId.ToString());
                                break;
                                case "SprintSkillId":
                                    sb.Append(stInfo.m_nSprintSkillId.ToString());
                                break;
                                case "OriginalSkillId":
                                    sb.Append(stInfo.m_nOriginalSkillId.ToString());
                                break;
                                case "OriginalSprintSkillId":
                                    sb.Append(stInfo.m_nOriginalSprintSkillId.ToString());
                                break;
                                case "NODEFINE":
                                    string[] cells;
                                    if (cellList.TryGetValue(stInfo, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                            }

                        }
                        // Tabs go between cells and "\r\n" follows the last one, so ten columns
                        // give nine tabs per line.
                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }

            }

            // Clears attributes such as read-only before overwriting. This is skipped if the file does
            // not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Replaces the whole file with UTF-16 little-endian text.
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
        public List<StrucCTblArtifactBuddy> Get(int nBuddyId)
        {
            // Returns the whole group list, or null when the id has no group.
            if (m_hTblArtifactBuddy.ContainsKey(nBuddyId))
                return m_hTblArtifactBuddy[nBuddyId];
            else
                return null;
        }

        #endregion

        #region _AddItem
        /// <summary>
        /// Returns false when the first data line has no id or when a non-zero id already has a
        /// group. An id can therefore appear only once as a group start, even with other ids in
        /// between.
        /// </summary>
        public bool _AddItem(int nBuddyId,StrucCTblArtifactBuddy poItem)
        {
            if (nBuddyId == 0)
            {
                // A zero id, from a blank cell, text that fails to parse or a literal "0", joins
                // the most recent group.
                nBuddyId = m_nLastKey;
                if (nBuddyId == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                // The row's id is replaced so that callers see the group's id. spaceList still
                // marks the cell as blank for saving.
                poItem.m_nBuddyId=nBuddyId;
                // Within one instance's load, m_nLastKey names a group added earlier in that load,
                // so Get finds its list here.
                Get(nBuddyId).Add(poItem);
                return true;
            }
            if (Get(nBuddyId) != null)
            {
                // Raised for a repeated non-zero id. Rows already stored stay in the dictionary.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nBuddyId:{1} is repeated!", m_strFile, nBuddyId));
                return false;
            }
            List<StrucCTblArtifactBuddy> temppList = new List<StrucCTblArtifactBuddy>();
            temppList.Add(poItem);
            m_hTblArtifactBuddy.Add(nBuddyId, temppList);
            // Only rows with a non-zero id move the last key, so a run of zero-id rows all join
            // the same group.
            m_nLastKey = nBuddyId;
            return true;
        }
        #endregion
    }//CTblArtifactBuddy

    #region StrucCTblArtifactBuddy
    #endregion
}//namespace
