/*
 * Loads the step-guide table, a tab-separated text file, into lists of rows keyed by integer id,
 * and can write the rows back to the same file. The first line is kept as a header and the second
 * line names the columns. LoadFromFile takes bytes that PreLoadFileBundle staged earlier, or else
 * reads them from disk. It maps each column position to a known field name, parses each data row
 * into a StrucCTblStepGuide and hands the row to _AddItem. Rows with a blank id join the group of
 * the last explicit id, so one id can own several rows. Blank integer cells are recorded per row
 * in spaceList so that SaveToFile writes them back blank instead of 0; SaveToFile also writes the
 * first two raw lines unchanged, and it does nothing until a disk load has set the save path.
 */
using System;

using System.Collections.Generic;

using System.IO;

using System.Text;

using LitJson;

namespace Tableload
{
    public class CTblStepGuide {
        /// <summary>
        /// Table path relative to the data root. When it builds the save path, LoadFromFile strips
        /// the first nine characters, "gamedata/", so the save target becomes path +
        /// "tbdata/table/stepguide.txt".
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/stepguide";

        /// <summary>
        /// Static, so it is shared by every instance. LoadFromFile resets it to 0, so the id carried
        /// over to rows with a blank id does not leak from one load into the next.
        /// </summary>
        public static int m_nLastKey = 0;

        /// <summary>
        /// Maps each id to its rows in file order. The first element is the row that carried the
        /// id; any later elements come from following rows whose id cell was blank (see _AddItem).
        /// The map is cleared at the start of every LoadFromFile.
        /// </summary>
        public Dictionary<int, List<StrucCTblStepGuide>> m_hTblStepGuide = new Dictionary<int, List<StrucCTblStepGuide>>();



        /// <summary>
        /// Save target for SaveToFile. Only a disk read in LoadFromFile sets it, so a load from
        /// staged bundle bytes leaves whatever value an earlier disk load stored here.
        /// </summary>
        private string filePath;

        /// <summary>
        /// Maps column position to column name, built from the key row. Names that are not in
        /// keyList are stored as "NODEFINE", so their cells are ignored on load and written empty
        /// on save.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// Column names the parser knows. The key row is checked against this list by count and by
        /// name; a mismatch is only logged, and loading carries on.
        /// </summary>
        public List<string> keyList = new List<string>() { "id","step","name","type","typeParam","uiType","content","uipath","uikey","uichild","featureName","featureEff","opType","mask","quickComp" };



        //不需要输出的字段

        private Dictionary<StrucCTblStepGuide, List<int>> spaceList = new Dictionary<StrucCTblStepGuide, List<int>>();



        private List<string> oVecLines;

        /// <summary>
        /// Holds the full text built by the last SaveToFile; each save replaces it.
        /// </summary>
        public System.Text.StringBuilder sb;

        /// <summary>
        /// Set by PreLoadFileBundle and consumed by the next LoadFromFile, which clears it once
        /// read so later loads read from disk again.
        /// </summary>
        private byte[] textBytes;  //用于分包加载的临时byte存储

        /// <summary>
        /// Starts an asynchronous bundle read and parks the bytes in textBytes. Call LoadFromFile
        /// only after the callback fires; before that it reads from disk instead. The callback
        /// receives m_strFile, and the path argument is not used here.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string filePath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filePath, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Rebuilds the table from scratch. It returns false when no bytes are found or when
        /// _AddItem rejects a row; rows parsed before the failing one stay in m_hTblStepGuide. The
        /// file must have at least two lines, because the key row is read from index 1.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")

        {

            // Resets all per-load state first, so a second call does not mix in rows or blank-cell
            // records from the previous file.
            m_hTblStepGuide.Clear();
            anIndex.Clear();
            spaceList.Clear();
            m_nLastKey = 0;

            oVecLines = new List<string>();

            string filePath = m_strFile.Replace("$area$", area);
            // Staged bundle bytes take priority. Only when there are none is the file read from
            // disk and the save path recorded.
            if (textBytes == null) {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filePath);
                // Substring(9) drops the leading "gamedata/" (nine characters). For example, path
                // "D:/data/" gives "D:/data/tbdata/table/stepguide.txt".
                this.filePath = path + filePath.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;
            
            Stream stream = new MemoryStream(textBytes);
            // Cleared at once, so the staged bytes are used only once even if parsing later
            // returns early.
            textBytes = null;

            StreamReader sr = new StreamReader(stream);

            string line = sr.ReadLine();

            // The first line is the header; it is kept for SaveToFile but never parsed.
            oVecLines.Add(line);

            while (line != null)

            {

                // The logged row number is oVecLines.Count+1 because a line is logged before it is
                // added. With two lines already stored, the next line is reported as row 3, its
                // 1-based position in the file.
                line = sr.ReadLine();
                // Blank lines are logged and still kept, but skipped as rows.
                if (line != null && string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
                if (line != null)

                    oVecLines.Add(line);

            }

            sr.Close();

            
            // The second line supplies the column names. Its tab order decides which field each
            // cell fills, so columns can be reordered in the file without code changes.
            string[] rowKeys = oVecLines[1].Split('\t');
            if (rowKeys.Length != keyList.Count) {
                LSLog.Log(LSLogTag.Error, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // i runs over every column of the key row, so anIndex ends up with exactly
            // rowKeys.Length entries, numbered from 0.
            for (uint i = 0; i < rowKeys.Length; ++i)

            {
                string key = rowKeys[i];
                if (!keyList.Contains(key)) {
                    LSLog.Log(LSLogTag.Error, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, rowKeys[i]));
                    key = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }

            }


            // Data starts at index 2. The rl+1 in the error logs is the 1-based line number in the
            // file.
            for (uint rl = 2; rl < oVecLines.Count; ++rl)

            {
                // Blank or whitespace-only lines produce no row, so SaveToFile does not write them
                // back.
                if (string.IsNullOrEmpty(oVecLines[(int)rl].Trim()))
                    continue;
                string[] lineFields = oVecLines[(int)rl].Split('\t');

                // Any field without a matching cell keeps the constructor's default.
                StrucCTblStepGuide oItem = new StrucCTblStepGuide();

                for (var j = 0; j < lineFields.Length; ++j)

                {

                    string cell = lineFields[j];

                    // Cells beyond the last named column are dropped.
                    if (j > anIndex.Count - 1)
                        continue;

                    switch (anIndex[(int)j])
                    {
                        // All integer columns follow one pattern. A non-empty cell is parsed; if
                        // that fails, TryParse leaves 0 and the cell is logged. An empty cell
                        // gives 0, and its column index is recorded in spaceList under this row,
                        // so SaveToFile writes it blank rather than 0.
                        case "id":
                            if (cell.Length > 0)
                            {
                                if (!int.TryParse(cell, out oItem.m_nid))
                                {
                                    if (!string.IsNullOrEmpty(cell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, rl+1, "nid");
                                }
                            }
                            else
                            {
                                // A blank id becomes 0, which _AddItem treats as "same id as the
                                // previous explicit id".
                                oItem.m_nid = 0;
                                List<int> lstSpaceColumn;

                                if (spaceList.TryGetValue(oItem, out lstSpaceColumn))
                                {
                                    lstSpaceColumn.Add(j);
                                }
                                else
                                {
                                    lstSpaceColumn = new List<int>();
                                    lstSpaceColumn.Add(j);
                                    spaceList.Add(oItem, lstSpaceColumn);
                                }
                            } 
                            break;
                        case "step":
                            if (cell.Length > 0)
                            {
                                if (!int.TryParse(cell, out oItem.m_nstep))
                                {
                                    if (!string.IsNullOrEmpty(cell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, rl+1, "nstep");
                                }
                            }
                            else
                            {
                                oItem.m_nstep = 0;
                                List<int> lstSpaceColumn;

                                if (spaceList.TryGetValue(oItem, out lstSpaceColumn))
                                {
                                    lstSpaceColumn.Add(j);
                                }
                                else
                                {
                                    lstSpaceColumn = new List<int>();
                                    lstSpaceColumn.Add(j);
                                    spaceList.Add(oItem, lstSpaceColumn);
                                }
                            } 
                            break;
                        // String columns copy the cell verbatim, empty cells included. They need
                        // no blank record, because an empty string is written back as empty.
                        case "name":
                            if (rowKeys.Length > j)
                            {
                                oItem.m_strname = cell;
                            }
                            break;
                        case "type":
                            if (cell.Length > 0)
                            {
                                if (!int.TryParse(cell, out oItem.m_ntype))
                                {
                                    if (!string.IsNullOrEmpty(cell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, rl+1, "ntype");
                                }
                            }
                            else
                            {
                                oItem.m_ntype = 0;
                                List<int> lstSpaceColumn;

                                if (spaceList.TryGetValue(oItem, out lstSpaceColumn))
                                {
                                    lstSpaceColumn.Add(j);
                                }
                                else
                                {
                                    lstSpaceColumn = new List<int>();
                                    lstSpaceColumn.Add(j);
                                    spaceList.Add(oItem, lstSpaceColumn);
                                }
                            } 
                            break;
                        case "typeParam":
                            if (rowKeys.Length > j)
                            {
                                oItem.m_strtypeParam = cell;
                            }
                            break;
                        case "uiType":
                            if (rowKeys.Length > j)
                            {
                                oItem.m_struiType = cell;
                            }
                            break;
                        case "content":
                            if (rowKeys.Length > j)
                            {
                                oItem.m_strcontent = cell;
                            }
                            break;
                        case "uipath":
                            if (rowKeys.Length > j)
                            {
                                oItem.m_struipath = cell;
                            }
                            break;
                        case "uikey":
                            if (rowKeys.Length > j)
                            {
                                oItem.m_struikey = cell;
                            }
                            break;
                        case "uichild":
                            if (rowKeys.Length > j)
                            {
                                oItem.m_struichild = cell;
                            }
                            break;
                        case "featureName":
                            if (rowKeys.Length > j)
                            {
                                oItem.m_strfeatureName = cell;
                            }
                            break;
                        case "featureEff":
                            if (rowKeys.Length > j)
                            {
                                oItem.m_strfeatureEff = cell;
                            }
                            break;
                        case "opType":
                            if (cell.Length > 0)
                            {
                                if (!int.TryParse(cell, out oItem.m_nopType))
                                {
                                    if (!string.IsNullOrEmpty(cell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, rl+1, "nopType");
                                }
                            }
                            else
                            {
                                oItem.m_nopType = 0;
                                List<int> lstSpaceColumn;

                                if (spaceList.TryGetValue(oItem, out lstSpaceColumn))
                                {
                                    lstSpaceColumn.Add(j);
                                }
                                else
                                {
                                    lstSpaceColumn = new List<int>();
                                    lstSpaceColumn.Add(j);
                                    spaceList.Add(oItem, lstSpaceColumn);
                                }
                            } 
                            break;
                        case "mask":
                            if (cell.Length > 0)
                            {
                                if (!int.TryParse(cell, out oItem.m_nmask))
                                {
                                    if (!string.IsNullOrEmpty(cell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, rl+1, "nmask");
                                }
                            }
                            else
                            {
                                oItem.m_nmask = 0;
                                List<int> lstSpaceColumn;

                                if (spaceList.TryGetValue(oItem, out lstSpaceColumn))
                                {
                                    lstSpaceColumn.Add(j);
                                }
                                else
                                {
                                    lstSpaceColumn = new List<int>();
                                    lstSpaceColumn.Add(j);
                                    spaceList.Add(oItem, lstSpaceColumn);
                                }
                            } 
                            break;
                        case "quickComp":
                            if (cell.Length > 0)
                            {
                                if (!int.TryParse(cell, out oItem.m_nquickComp))
                                {
                                    if (!string.IsNullOrEmpty(cell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, rl+1, "nquickComp");
                                }
                            }
                            else
                            {
                                oItem.m_nquickComp = 0;
                                List<int> lstSpaceColumn;

                                if (spaceList.TryGetValue(oItem, out lstSpaceColumn))
                                {
                                    lstSpaceColumn.Add(j);
                                }
                                else
                                {
                                    lstSpaceColumn = new List<int>();
                                    lstSpaceColumn.Add(j);
                                    spaceList.Add(oItem, lstSpaceColumn);
                                }
                            } 
                            break;
                        // Cells under unknown columns are read but not stored.
                        case "NODEFINE":
                            //没有对应的处理逻辑
                            break;
                    }

                }

                // The first rejected row ends the load with false, and the rows after it are not
                // parsed.
                if (!_AddItem(oItem.m_nid, oItem))

                {

                    return false;

                }

            }
            // The reported line count includes the header, the key row and any blank lines.
            LSLog.Log(LSLogTag.Error, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;

        }





        /// <summary>
        /// Rebuilds the text from the in-memory rows and overwrites the file recorded by the last
        /// disk load, encoded as UTF-16 (Encoding.Unicode). Columns follow anIndex, so the output
        /// keeps the loaded file's column order and unknown columns come out empty.
        /// </summary>
        public void SaveToFile() {

            // filePath is null, not "", when nothing has been loaded from disk; this check stops
            // that case too.
            if (string.IsNullOrEmpty(filePath))
                return;


            sb = new System.Text.StringBuilder();


            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Groups are written in the dictionary's enumeration order. Within a group, rows keep
            // file order.
            foreach (var kv in m_hTblStepGuide)

            {
                for (int o = 0; o < kv.Value.Count; ++o)
                {
                    StrucCTblStepGuide stitem = kv.Value[o];
                    List<int> lstSpaceColumn;

                    bool hasSpaceItem = spaceList.TryGetValue(stitem, out lstSpaceColumn);

                    // A cell recorded as blank at load is written empty, so a blank step cell
                    // comes back as an empty cell, not 0. The one exception is the first column of
                    // a group's first row, which always goes through the switch.
                    for (int l = 0, ll = anIndex.Count; l < ll; ++l)
                    {
                        //非第一行不记录key
                        if ((o != 0 || l != 0) && hasSpaceItem && lstSpaceColumn.Contains(l))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[l])
                            {
                                case "id":
                                    // Only the first row of a group gets the id. Follower rows get
                                    // an empty id cell, so reloading the file attaches them to the
                                    // same group again.
                                    if (o == 0)
                                        sb.Append(stitem.m_nid);
                                    else
                                        sb.Append("");
                                    break;
                                case "step":
                                        sb.Append(stitem.m_nstep);
                                    break;
                                case "name":
                                        sb.Append(stitem.m_strname);
                                    break;
                                case "type":
                                        sb.Append(stitem.m_ntype);
                                    break;
                                case "typeParam":
                                        sb.Append(stitem.m_strtypeParam);
                                    break;
                                case "uiType":
                                        sb.Append(stitem.m_struiType);
                                    break;
                                case "content":
                                        sb.Append(stitem.m_strcontent);
                                    break;
                                case "uipath":
                                        sb.Append(stitem.m_struipath);
                                    break;
                                case "uikey":
                                        sb.Append(stitem.m_struikey);
                                    break;
                                case "uichild":
                                        sb.Append(stitem.m_struichild);
                                    break;
                                case "featureName":
                                        sb.Append(stitem.m_strfeatureName);
                                    break;
                                case "featureEff":
                                        sb.Append(stitem.m_strfeatureEff);
                                    break;
                                case "opType":
                                        sb.Append(stitem.m_nopType);
                                    break;
                                case "mask":
                                        sb.Append(stitem.m_nmask);
                                    break;
                                case "quickComp":
                                        sb.Append(stitem.m_nquickComp);
                                    break;
                                case "NODEFINE":
                                        sb.Append("");
                                    break;
                            }
                        }
                        // Cells are tab-separated and each row ends with "\r\n". The two header
                        // lines end with whatever newline AppendLine uses.
                        if (l < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                            sb.Append("\r\n");
                    }
                }
            }
            // Clears a read-only flag so the overwrite succeeds; skipped if the file does not
            // exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // false means overwrite rather than append.
            StreamWriter writer = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            writer.Write(sb);
            writer.Close();
            writer.Dispose();

        }
        /// <summary>
        /// Returns the group for an id, or null when the id is absent. _AddItem relies on the null
        /// to detect a new id.
        /// </summary>
        public List<StrucCTblStepGuide> Get( int nid)

        {

            if (m_hTblStepGuide.ContainsKey(nid))

                return m_hTblStepGuide[nid];

            else

                return null;

        }

        /// <summary>
        /// Adds a row under nid, or under m_nLastKey when nid is 0. For example, rows with ids 5,
        /// blank, blank, 7 give {5: three rows, 7: one row}, and the two blank rows get m_nid set
        /// to 5. An explicit id of 0 is handled like a blank one. Returns false when a 0 id arrives
        /// before any explicit id, or when a non-zero id repeats.
        /// </summary>
        public bool _AddItem( int nid, StrucCTblStepGuide poItem) {

            if (nid == 0) {
                nid = m_nLastKey;
                if (nid == 0)
                {
                    // Reached when no non-zero id has been added yet in this load.
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                else
                {
                    poItem.m_nid = nid;
                    Get(nid).Add(poItem);
                    return true;
                }
            }
            if ( Get(nid) != null)

            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nid:{1} is repeated!", m_strFile, nid));

                return false;

            }
            List<StrucCTblStepGuide> oList = new List<StrucCTblStepGuide>();

            oList.Add(poItem);
            m_hTblStepGuide.Add(nid, oList);

            // Only explicit ids update the carried key, so a run of blank-id rows all joins the
            // same group.
            m_nLastKey = nid;
            return true;

        }

    }

}
