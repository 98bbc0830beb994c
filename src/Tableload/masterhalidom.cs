/*
 * Defines the row type of a table keyed by ItemID, and the loader that fills it from a
 * tab-separated text file and writes it back. The row type also reads and writes itself in binary,
 * in the same field order as keyList. LoadFromFile takes bytes from PreLoadFileBundle or reads the
 * file itself, maps header cells to known columns or NODEFINE, and parses each row into a
 * StrucCTblMasterHalidom. It hands each row to _AddItem, which puts rows with a blank, zero or
 * unparsable ItemID into the group of the last key added. SaveToFile rebuilds the text from these
 * groups, the stored header lines, and the blank and unknown cells kept during the load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{

    /// <summary>
    /// One table row. It overrides neither Equals nor GetHashCode, so the loader's spaceList and
    /// cellList key on each row object's identity.
    /// </summary>
    [Serializable]
    public class StrucCTblMasterHalidom 
    {
        public int m_nItemID;
        public int m_nStar;
        public string m_strName;
        public string m_strIcon;
        public string m_strAtlas;
        public int m_nEquipPos;
        public string m_strAttr;
        public string m_strEquipDesc;
        public int m_nUnlockSystemID;

        public StrucCTblMasterHalidom()
        {
            // Strings start empty rather than null. A row with fewer cells than the header still
            // saves, because the save calls ToString on each string field.
            m_nItemID = 0;
            m_nStar = 0;
            m_strName = "";
            m_strIcon = "";
            m_strAtlas = "";
            m_nEquipPos = 0;
            m_strAttr = "";
            m_strEquipDesc = "";
            m_nUnlockSystemID = 0;
        }

        /// <summary>
        /// Reads in the order Serialize writes: each int as 4 bytes, each string through
        /// GameData.DataUtil. A change to one order must be mirrored in the other.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nItemID = br.ReadInt32();
            m_nStar = br.ReadInt32();
            m_strName = GameData.DataUtil.ReadString(br);
            m_strIcon = GameData.DataUtil.ReadString(br);
            m_strAtlas = GameData.DataUtil.ReadString(br);
            m_nEquipPos = br.ReadInt32();
            m_strAttr = GameData.DataUtil.ReadString(br);
            m_strEquipDesc = GameData.DataUtil.ReadString(br);
            m_nUnlockSystemID = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nItemID);
            bw.Write(m_nStar);
            GameData.DataUtil.Write(bw, m_strName);
            GameData.DataUtil.Write(bw, m_strIcon);
            GameData.DataUtil.Write(bw, m_strAtlas);
            bw.Write(m_nEquipPos);
            GameData.DataUtil.Write(bw, m_strAttr);
            GameData.DataUtil.Write(bw, m_strEquipDesc);
            bw.Write(m_nUnlockSystemID);
        }
    }

    //std code, Do not modify
    public class CTblMasterHalidom
    {
        public static string m_strFile = "gamedata/tbdata/table/masterhalidom";
        /// <summary>
        /// Each ItemID maps to the rows of one group in load order. Rows after the first had a
        /// blank, zero or unparsable ItemID and took the group's key.
        /// </summary>
        public Dictionary<int, List<StrucCTblMasterHalidom>> m_hTblMasterHalidom = new Dictionary<int, List<StrucCTblMasterHalidom>>();
        /// <summary>
        /// Static and shared by every instance, and reset by LoadFromFile; a row with an empty
        /// ItemID joins the last key added.
        /// </summary>
        public static int m_nLastKey = 0;
/// <summary>
/// Maps a column index to its header name, or to NODEFINE for unknown names. Both the parse and the
/// save walk the columns by this map.
/// </summary>
private Dictionary<int, string> anIndex = new Dictionary<int, string>();
/// <summary>
/// Holds, per row object, the indexes of number columns whose cell was blank, so that the save
/// writes them blank again instead of 0.
/// </summary>
private Dictionary<StrucCTblMasterHalidom, List<int>> spaceList = new Dictionary<StrucCTblMasterHalidom, List<int>>();
/// <summary>
/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
/// </summary>
private Dictionary<StrucCTblMasterHalidom, string[]> cellList = new Dictionary<StrucCTblMasterHalidom, string[]>();
/// <summary>
/// Column names the loader knows; header cells not in this list are treated as NODEFINE and kept
/// on load and written back on save.
/// </summary>
public List<string> keyList = new List<string>(){"ItemID", "Star", "Name", "Icon", "Atlas", "EquipPos", "Attr", "EquipDesc", "UnlockSystemID"};
        /// <summary>
        /// Set only when LoadFromFile reads the file itself. SaveToFile returns at once while it is
        /// empty.
        /// </summary>
        private string filePath;
        /// <summary>
        /// All lines of the last load. The save reuses only the first two, as the header.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        private byte[] textBytes;
        /// <summary>
        /// Fetches the table asynchronously and stores the bytes for the next LoadFromFile. A
        /// LoadFromFile that runs before the callback finds no bytes and reads the file directly.
        /// The callback receives m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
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
            // Clearing every per-load map keeps row objects from an earlier load from matching in
            // spaceList or cellList.
            m_hTblMasterHalidom.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();
            var fileName = m_strFile.Replace("$area$", area);

            // Preloaded bytes skip this read. filePath then keeps its value from an earlier direct
            // load, or stays null so that SaveToFile does nothing.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Substring(9) strips "gamedata/", so filePath is path +
                // "tbdata/table/masterhalidom.txt".
                filePath = path + fileName.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;
        	
            Stream stream = new MemoryStream(textBytes);
            // StreamReader honours a byte order mark, so the UTF-16 output of SaveToFile reads
            // back correctly; text without a mark decodes as UTF-8.
            var fReader = new StreamReader(stream);

            // first two rows are useless
            var szLine = fReader.ReadLine();
            oVecLines.Add(szLine);
            while (szLine != null)
            {
                szLine = fReader.ReadLine();
                // A blank line is logged but still stored, so oVecLines indexes match file lines.
                // Count + 1 is the 1-based number of the line being added.
                if (szLine != null && string.IsNullOrEmpty(szLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (szLine != null)
                    oVecLines.Add(szLine);
            }
            fReader.Close();

            // check if  colomn number changed
            var szHeadvec = oVecLines[1].Split('\t');


            // Only logged; the per-column mapping below still decides how each column is read.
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
                    // Unknown headers become NODEFINE, and their cells are kept per row and
                    // written back by the save.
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
                // Blank lines are skipped. i + 1 in the error messages is the 1-based file line,
                // for example row 3 for the first data line at i = 2.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var szOneLinevec = oVecLines[(int)i].Split('\t');

                var oItem = new StrucCTblMasterHalidom();

                var index = 0;
                foreach (var szOptVal in szOneLinevec)
                {
                    // Cells beyond the header count are skipped, and the save does not write them
                    // back.
                    if (index > anIndex.Count - 1)
                    {
                        index++;
                        continue;
                    }
                    switch (anIndex[index])
                    {
                        case "ItemID":
                            {
                                if (szOptVal.Length > 0)
                                {
                                    // An ItemID such as "abc" fails TryParse and leaves 0, so the
                                    // row joins the previous group just as a blank one would.
                                    if (!int.TryParse(szOptVal, out oItem.m_nItemID))
                                    {
                                        if (!string.IsNullOrEmpty(szOptVal))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nItemID");
                                    }
                                }
                                else
                                {
                                    // A blank ItemID reaches _AddItem as 0, and its column is
                                    // recorded so that the save writes it blank.
                                    oItem.m_nItemID = 0;
                                    List<int> spaceColumns;

                            // With the header in keyList order, a row with blank ItemID, Star and
                            // EquipPos records [0, 1, 5] under its row object.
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
                        case "Star":
                            {
                                if (szOptVal.Length > 0)
                                {
                                    // A non-numeric Star logs its 1-based row and leaves 0. Unlike
                                    // a blank cell it is not recorded, so the save writes 0.
                                    if (!int.TryParse(szOptVal, out oItem.m_nStar))
                                    {
                                        if (!string.IsNullOrEmpty(szOptVal))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStar");
                                    }
                                }
                                else
                                {
                                    oItem.m_nStar = 0;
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
                        case "Name":
                            {
                                // Text columns are copied as they are; an empty cell stays empty
                                // and nothing is recorded for it.
                                if (szHeadvec.Length > index)
                                {
                                    oItem.m_strName = szOptVal;
                                }
                                break;
                            }
                        case "Icon":
                            {
                                if (szHeadvec.Length > index)
                                {
                                    oItem.m_strIcon = szOptVal;
                                }
                                break;
                            }
                        case "Atlas":
                            {
                                if (szHeadvec.Length > index)
                                {
                                    oItem.m_strAtlas = szOptVal;
                                }
                                break;
                            }
                        case "EquipPos":
                            {
                                if (szOptVal.Length > 0)
                                {
                                    if (!int.TryParse(szOptVal, out oItem.m_nEquipPos))
                                    {
                                        if (!string.IsNullOrEmpty(szOptVal))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nEquipPos");
                                    }
                                }
                                else
                                {
                                    oItem.m_nEquipPos = 0;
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
                        case "Attr":
                            {
                                if (szHeadvec.Length > index)
                                {
                                    oItem.m_strAttr = szOptVal;
                                }
                                break;
                            }
                        case "EquipDesc":
                            {
                                if (szHeadvec.Length > index)
                                {
                                    oItem.m_strEquipDesc = szOptVal;
                                }
                                break;
                            }
                        case "UnlockSystemID":
                            {
                                if (szOptVal.Length > 0)
                                {
                                    if (!int.TryParse(szOptVal, out oItem.m_nUnlockSystemID))
                                    {
                                        if (!string.IsNullOrEmpty(szOptVal))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nUnlockSystemID");
                                    }
                                }
                                else
                                {
                                    oItem.m_nUnlockSystemID = 0;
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
                        case "NODEFINE":
                            {
                                // The whole split row is stored once per row, so every NODEFINE
                                // column is later read from the same array by its index.
                                cellList[oItem] = szOneLinevec;
                                break;
                            }
                    }

                    index ++;
                }
                
                // A rejected row ends the load with false and leaves the earlier groups in place.
                // textBytes is cleared so that the next load reads afresh.
                if (!_AddItem(oItem.m_nItemID, oItem)) { textBytes = null; return false; }
            }

            // The line count covers both header lines and blank lines. The column count is
            // keyList's, not the header's.
            LSLog.Log(LSLogTag.LogTable,
                string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            
            // With the buffer cleared, the next LoadFromFile reads the file directly unless
            // PreLoadFileBundle runs again.
            textBytes = null; //free
            return true;
        }

        public void SaveToFile()
        {
            if(string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();

            // The two header lines are copied as they were read. Data lines are rebuilt from the
            // objects, so blank data lines are not written.
            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Groups are written in dictionary enumeration order, and each group's rows in their
            // load order.
            foreach (var kp in m_hTblMasterHalidom)
            {
                 for (var i = 0; i < kp.Value.Count; i++)
                {
                    var oItem = kp.Value[i];
                    List<int> spaceColumns;
                    var hasSpace = spaceList.TryGetValue(oItem, out spaceColumns);

                    for (int j = 0, iLen = anIndex.Count; j < iLen; j++)
                    {
                        // Recorded blank cells are written empty. Column 0 of a group's first row
                        // is exempt, so it always goes through the switch.
                        if ((i != 0 || j != 0) && hasSpace && spaceColumns.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[j])
                            {
                                case "ItemID":
                                    {
                                        // Only a group's first row writes its ItemID. Later rows
                                        // get an empty cell, so they load back into the same
                                        // group, even when they were read from a literal 0 or a
                                        // non-numeric id.
                                        if (i == 0)
                                            sb.Append(oItem.m_nItemID.ToString());
                                        else
                                            sb.Append("");
                                        break;
                                    }
                                case "Star":
                                    sb.Append(oItem.m_nStar.ToString());
                                    break;
                                case "Name":
                                    sb.Append(oItem.m_strName.ToString());
                                    break;
                                case "Icon":
                                    sb.Append(oItem.m_strIcon.ToString());
                                    break;
                                case "Atlas":
                                    sb.Append(oItem.m_strAtlas.ToString());
                                    break;
                                case "EquipPos":
                                    sb.Append(oItem.m_nEquipPos.ToString());
                                    break;
                                case "Attr":
                                    sb.Append(oItem.m_strAttr.ToString());
                                    break;
                                case "EquipDesc":
                                    sb.Append(oItem.m_strEquipDesc.ToString());
                                    break;
                                case "UnlockSystemID":
                                    sb.Append(oItem.m_nUnlockSystemID.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // Taken from the row's original split by column index; a row
                                    // shorter than the header leaves the cell empty.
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

            // Removes read-only before writing.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the file as UTF-16 little-endian text.
            var fwright = new StreamWriter(filePath, false, Encoding.Unicode);
            fwright.Write(sb);
            fwright.Close();
            fwright.Dispose();
        }

        /// <summary>
        /// Returns the stored group list itself, so changes to it change the table. Returns null
        /// for an unknown ItemID.
        /// </summary>
        public List<StrucCTblMasterHalidom> Get(int nItemID)
        {
            if (m_hTblMasterHalidom.ContainsKey(nItemID))
                return m_hTblMasterHalidom[nItemID];

            return null;
        }



/// <summary>
/// Called once per data row. An nItemID of 0 stands for a blank, zero or unparsable cell.
/// </summary>
public bool _AddItem(int nItemID, StrucCTblMasterHalidom poItem)
{
    if (nItemID == 0)
    {
        // Example: rows with ItemID 1001, blank and 1002 give group 1001 with two rows and group
        // 1002 with one. The blank row's m_nItemID becomes 1001.
        nItemID = m_nLastKey;
        if (nItemID == 0)
        {
            // A keyless row before any keyed row has no group to join, so the whole load fails.
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
            return false;
        }
        else
        {
            poItem.m_nItemID = nItemID;
            // Get cannot return null here, because m_nLastKey is set only after its group is
            // added.
            Get(nItemID).Add(poItem);
            return true;
        }
    }

    // A repeated nonzero ItemID fails the load, even when it repeats a group other than the last.
    if (Get(nItemID) != null)
    {
        LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID:{1} is repeated!", m_strFile, nItemID));
        return false;
    }

    var oVec = new List<StrucCTblMasterHalidom>();
    oVec.Add(poItem);
    m_hTblMasterHalidom.Add(nItemID, oVec);
    // Only a row that opens a new group moves the last key, so blank-key rows that follow join it.
    m_nLastKey = nItemID;
    return true;
}



}
}
