/*
 * Loads a tab-separated text table into groups of rows keyed by Quality, and can write the loaded
 * rows back to the text file. LoadFromFile takes bytes handed over by PreLoadFileBundle, or reads
 * them itself. It keeps every line, maps header cells through keyList, parses each data row and
 * passes it to _AddItem. _AddItem puts rows whose Quality is blank, zero or unparsable into the
 * group of the last key added. Blank number cells and unknown-column cells are remembered in
 * spaceList and cellList so that SaveToFile can reproduce them. SaveToFile needs an earlier
 * LoadFromFile, since it reuses the stored header lines, anIndex and filePath.
 */
namespace Tableload
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    //std code, Do not modify
    public class CTblMasterEquipQuality
    {
        public static string m_strFile = "gamedata/tbdata/table/masterequipquality";
        /// <summary>
        /// Each key maps to the rows of one group in load order. The first entry carries the key as
        /// read; later entries had a blank, zero or unparsable Quality and were given the key by
        /// _AddItem.
        /// </summary>
        public Dictionary<int, List<StrucCTblMasterEquipQuality>> m_hTblMasterEquipQuality = new Dictionary<int, List<StrucCTblMasterEquipQuality>>();
        /// <summary>
        /// Static, so every instance of this class shares it. LoadFromFile resets it to 0, so a row
        /// with an empty Quality is attached only to a key added earlier in the same load.
        /// </summary>
        public static int m_nLastKey = 0;
/// <summary>
/// Maps a column index to its header name, or to NODEFINE for names outside keyList. The load
/// parses columns and the save writes them by this map.
/// </summary>
private Dictionary<int, string> anIndex = new Dictionary<int, string>();
/// <summary>
/// Holds, per row object, the indexes of number columns whose cell was empty, so that the save
/// writes those cells empty instead of 0.
/// </summary>
private Dictionary<StrucCTblMasterEquipQuality, List<int>> spaceList = new Dictionary<StrucCTblMasterEquipQuality, List<int>>();
/// <summary>
/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
/// </summary>
private Dictionary<StrucCTblMasterEquipQuality, string[]> cellList = new Dictionary<StrucCTblMasterEquipQuality, string[]>();
/// <summary>
/// Known column names. Any header cell not in this list becomes NODEFINE.
/// </summary>
public List<string> keyList = new List<string>(){"Quality", "Level", "Consum"};
        /// <summary>
        /// Set only when LoadFromFile reads the table itself. SaveToFile returns at once while it
        /// is null or empty.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last load, blank ones included. SaveToFile copies back only the first
        /// two.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        private byte[] textBytes;
        /// <summary>
        /// Fetches the table asynchronously and stores its bytes for the next LoadFromFile to
        /// parse. If LoadFromFile runs before the callback fires, textBytes is still null and the
        /// file is read directly. The callback receives m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // The $area$ token is replaced by area; m_strFile as assigned here has no such token,
            // so the name comes out unchanged.
            var fileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                callback(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clearing the maps keeps row objects from an earlier load out of spaceList and
            // cellList.
            m_hTblMasterEquipQuality.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            m_nLastKey = 0;

            oVecLines = new List<string>();
            var fileName = m_strFile.Replace("$area$", area);

            // Preloaded bytes skip this read. In that case filePath keeps its value from an
            // earlier direct load, or stays null so that SaveToFile does nothing.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Substring(9) drops the leading "gamedata/", giving path +
                // "tbdata/table/masterequipquality.txt".
                filePath = path + fileName.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;
        	
            Stream stream = new MemoryStream(textBytes);
            // StreamReader honours a byte order mark, so the UTF-16 text written by SaveToFile
            // reads back correctly; text without a mark is decoded as UTF-8.
            var fReader = new StreamReader(stream);

            // first two rows are useless
            var szLine = fReader.ReadLine();
            oVecLines.Add(szLine);
            while (szLine != null)
            {
                szLine = fReader.ReadLine();
                // Blank lines are logged but still kept, so oVecLines indexes stay aligned with
                // file lines. Count + 1 is the 1-based number of the line about to be added, for
                // example 3 for the third line.
                if (szLine != null && string.IsNullOrEmpty(szLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (szLine != null)
                    oVecLines.Add(szLine);
            }
            fReader.Close();

            // check if  colomn number changed
            var szHeadvec = oVecLines[1].Split('\t');


            // A column-count mismatch is only logged; loading continues with the per-column
            // mapping below.
            if (szHeadvec.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.LogTable,
                    string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            for (uint i = 0; i < szHeadvec.Length; i++)
            {
                var keyName = szHeadvec[i];
                if (!keyList.Contains(keyName))
                {
                    LSLog.Log(LSLogTag.LogTable,
                      string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, szHeadvec[i]));
                    // Unknown columns are kept under NODEFINE so that their cells survive a save.
                    keyName = "NODEFINE";
                }

                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = keyName;
                }
                else
                {
                    anIndex.Add((int)i, keyName);
                }
            }

            // from the third row is the configured data
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // Blank lines are skipped here. In error messages, i + 1 is the 1-based file line,
                // so the first data line at i = 2 reports row 3.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var szOneLinevec = oVecLines[(int)i].Split('\t');

                var oItem = new StrucCTblMasterEquipQuality();

                var index = 0;
                foreach (var szOptVal in szOneLinevec)
                {
                    // Cells past the header's column count are ignored, and SaveToFile does not
                    // write them back.
                    if (index > anIndex.Count - 1)
                    {
                        index++;
                        continue;
                    }
                    switch (anIndex[index])
                    {
                        case "Quality":
                            {
                                if (szOptVal.Length > 0)
                                {
                                    // On a failed parse, TryParse leaves m_nQuality at 0, so
                                    // _AddItem treats a non-numeric Quality like a blank one and
                                    // the row joins the previous group.
                                    if (!int.TryParse(szOptVal, out oItem.m_nQuality))
                                    {
                                        if (!string.IsNullOrEmpty(szOptVal))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuality");
                                    }
                                }
                                else
                                {
                                    // A blank cell becomes 0 and its column index is recorded for
                                    // the save. With Quality blank, _AddItem later attaches the
                                    // row to the last key.
                                    oItem.m_nQuality = 0;
                                    List<int> spaceColumns;

                            // The first blank column of a row creates its list and later blank
                            // columns of the same row append to it. For example, with the header
                            // in keyList order, blank Quality and Level give [0, 1].
                            if (spaceList.TryGetValue(oItem, out spaceColumns))
                                    {
                                        spaceColumns.Add(index);
                                    }
                                    else
                                    {
                                        spaceColumns = new List<int>();
                                        spaceColumns.Add(index);
                                        spaceList.Add(oItem, spaceColumns);
                                    }
                                }
                                break;
                            }
                        case "Level":
                            {
                                if (szOptVal.Length > 0)
                                {
                                    if (!int.TryParse(szOptVal, out oItem.m_nLevel))
                                    {
                                        if (!string.IsNullOrEmpty(szOptVal))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
                                    }
                                }
                                else
                                {
                                    oItem.m_nLevel = 0;
                                    List<int> spaceColumns;

                            if (spaceList.TryGetValue(oItem, out spaceColumns))
                                    {
                                        spaceColumns.Add(index);
                                    }
                                    else
                                    {
                                        spaceColumns = new List<int>();
                                        spaceColumns.Add(index);
                                        spaceList.Add(oItem, spaceColumns);
                                    }
                                }
                                break;
                            }
                        case "Consum":
                            {
                                if (szHeadvec.Length > index)
                                {
                                    oItem.m_strConsum = szOptVal;
                                }
                                break;
                            }
                        case "NODEFINE":
                            {
                                // The whole split row is kept so that the save can take the cell
                                // at each NODEFINE index. Several NODEFINE columns in one row
                                // share this one array.
                                cellList[oItem] = szOneLinevec;
                                break;
                            }
                    }

                    index ++;
                }
                
                // A rejected row stops the load with false and leaves the groups added so far in
                // the table. textBytes is cleared so that the next load reads afresh.
                if (!_AddItem(oItem.m_nQuality, oItem)) { textBytes = null; return false; }
            }

            // The line count includes both header lines and any blank lines. The column count is
            // keyList's, not the header's.
            LSLog.Log(LSLogTag.LogTable,
                string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            
            // With the buffer cleared, a later LoadFromFile reads the file directly unless
            // PreLoadFileBundle runs again first.
            textBytes = null; //free
            return true;
        }

        public void SaveToFile()
        {
            if(string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();

            // The two header lines are copied verbatim. Data lines are rebuilt from the loaded
            // objects, so blank data lines are not written.
            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Groups come out in dictionary enumeration order, and rows within a group in the
            // order they were loaded.
            foreach (var kp in m_hTblMasterEquipQuality)
            {
                 for (var i = 0; i < kp.Value.Count; i++)
                {
                    var oItem = kp.Value[i];
                    List<int> spaceColumns;
                    var hasSpace = spaceList.TryGetValue(oItem, out spaceColumns);

                    // Each row gets one cell per header column, separated by tabs and ended with
                    // \r\n.
                    for (int j = 0, iLen = anIndex.Count; j < iLen; j++)
                    {
                        // Recorded blank cells are written empty rather than 0. The i == 0 and j
                        // == 0 case is exempt, so column 0 of a group's first row always goes
                        // through the switch.
                        if ((i != 0 || j != 0) && hasSpace && spaceColumns.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[j])
                            {
                                case "Quality":
                                    {
                                        // Only a group's first row writes the key. Later rows
                                        // leave Quality empty so that they load back into the same
                                        // group; a continuation row read from a literal 0
                                        // therefore saves as an empty cell.
                                        if (i == 0)
                                            sb.Append(oItem.m_nQuality.ToString());
                                        else
                                            sb.Append("");
                                        break;
                                    }
                                case "Level":
                                    sb.Append(oItem.m_nLevel.ToString());
                                    break;
                                case "Consum":
                                    sb.Append(oItem.m_strConsum.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // The cell comes from the row's original split; a row shorter
                                    // than the header leaves it empty.
                                    if (cellList.TryGetValue(oItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                    break;
                            }
                        }

                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            // Clearing the attributes lets the overwrite succeed on a read-only file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the whole file as UTF-16 little-endian text.
            var fwright = new StreamWriter(filePath, false, Encoding.Unicode);
            fwright.Write(sb);
            fwright.Close();
            fwright.Dispose();
        }

        /// <summary>
        /// Returns the stored group list itself, so adding to it changes the table. Returns null
        /// when the key is absent.
        /// </summary>
        public List<StrucCTblMasterEquipQuality> Get(int nQuality)
        {
            if (m_hTblMasterEquipQuality.ContainsKey(nQuality))
                return m_hTblMasterEquipQuality[nQuality];

            return null;
        }



/// <summary>
/// Called once per data row. A nQuality of 0 stands for a blank, zero or unparsable cell.
/// </summary>
public bool _AddItem(int nQuality, StrucCTblMasterEquipQuality poItem)
{
    if (nQuality == 0)
    {
        // Example: rows with Quality 3, blank and blank form one group under 3 with three rows,
        // and the two later rows get m_nQuality set to 3.
        nQuality = m_nLastKey;
        if (nQuality == 0)
        {
            // The first keyed row of a load must carry a key, because a blank one has no group to
            // join; the whole load fails.
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
            return false;
        }
        else
        {
            poItem.m_nQuality = nQuality;
            // Get cannot return null here, because m_nLastKey is set only after its group has been
            // added.
            Get(nQuality).Add(poItem);
            return true;
        }
    }

    // A nonzero key that already exists fails the load, even when its group is not the last one
    // added.
    if (Get(nQuality) != null)
    {
        LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality:{1} is repeated!", m_strFile, nQuality));
        return false;
    }

    var oVec = new List<StrucCTblMasterEquipQuality>();
    oVec.Add(poItem);
    m_hTblMasterEquipQuality.Add(nQuality, oVec);
    // Only non-blank keys update the last key, so following blank-key rows attach to this group.
    m_nLastKey = nQuality;
    return true;
}



}
}
