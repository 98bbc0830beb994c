/*
 * Loads a tab-separated table into a one-to-one map from ItemID to a row object, and can write it
 * back to the text file. LoadFromFile uses bytes from PreLoadFileBundle or reads the file, maps
 * header cells to ItemID or NODEFINE, and passes each row to _AddItem, which rejects any repeated
 * key. No row inherits a key from an earlier row, so blank and unparsable ids all become key 0.
 * SaveToFile rebuilds one line per entry from anIndex. It writes recorded blank cells blank and
 * NODEFINE cells from each row's original split.
 */
namespace Tableload
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// A row object with one field. With no Equals or GetHashCode override, spaceList and cellList
    /// tell rows apart by object identity.
    /// </summary>
    [Serializable]
    public class StrucCTblMasterWuXingLu 
    {
        public int m_nItemID;

        public StrucCTblMasterWuXingLu()
        {
            m_nItemID = 0;
        }

        /// <summary>
        /// Reads the single 32-bit id that Serialize writes.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nItemID = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nItemID);
        }
    }

    //std code, Do not modify
    public class CTblMasterWuXingLu
    {
        public static string m_strFile = "gamedata/tbdata/table/masterwuxinglu";
        /// <summary>
        /// One row per key. A second row with the same id, including a second blank id, fails the
        /// load.
        /// </summary>
        public Dictionary<int, StrucCTblMasterWuXingLu> m_hTblMasterWuXingLu = new Dictionary<int, StrucCTblMasterWuXingLu>();
/// <summary>
/// Maps a column index to its header name, or to NODEFINE for unknown names. Parse and save both go
/// by this map.
/// </summary>
private Dictionary<int, string> anIndex = new Dictionary<int, string>();
/// <summary>
/// Rows whose ItemID cell was blank, with that column's index, so the save writes the id blank
/// rather than 0.
/// </summary>
private Dictionary<StrucCTblMasterWuXingLu, List<int>> spaceList = new Dictionary<StrucCTblMasterWuXingLu, List<int>>();
/// <summary>
/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
/// </summary>
private Dictionary<StrucCTblMasterWuXingLu, string[]> cellList = new Dictionary<StrucCTblMasterWuXingLu, string[]>();
/// <summary>
/// The only known column; every other header cell becomes NODEFINE.
/// </summary>
public List<string> keyList = new List<string>(){"ItemID"};
        /// <summary>
        /// Set only by a direct read in LoadFromFile. SaveToFile returns at once while it is empty.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        private byte[] textBytes;
        /// <summary>
        /// Stores bundle bytes for the next LoadFromFile. Loading before the callback fires finds
        /// no bytes and reads the file directly instead.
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
            // There is no last-key state in this table, so clearing the maps resets everything a
            // load depends on.
            m_hTblMasterWuXingLu.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();
            var fileName = m_strFile.Replace("$area$", area);

            // With preloaded bytes this read is skipped, and filePath keeps its earlier value, or
            // null.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Substring(9) strips "gamedata/", so filePath becomes path +
                // "tbdata/table/masterwuxinglu.txt".
                filePath = path + fileName.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;
        	
            Stream stream = new MemoryStream(textBytes);
            // A byte order mark is honoured, so the UTF-16 text from SaveToFile reads back; text
            // without a mark decodes as UTF-8.
            var fReader = new StreamReader(stream);

            // first two rows are useless
            var szLine = fReader.ReadLine();
            oVecLines.Add(szLine);
            while (szLine != null)
            {
                szLine = fReader.ReadLine();
                // A blank line is logged with its 1-based number, Count + 1, and still kept, so
                // stored indexes match file lines.
                if (szLine != null && string.IsNullOrEmpty(szLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (szLine != null)
                    oVecLines.Add(szLine);
            }
            fReader.Close();

            // check if  colomn number changed
            var szHeadvec = oVecLines[1].Split('\t');


            // Only logged; loading goes on with the per-column mapping.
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
                    // Unknown headers become NODEFINE, so their cells are kept and written back by
                    // the save.
                    keyName = "NODEFINE";
                }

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
                // Blank lines are skipped. i + 1 in error messages is the 1-based file line, for
                // example row 3 at i = 2.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var szOneLinevec = oVecLines[(int)i].Split('\t');

                var oItem = new StrucCTblMasterWuXingLu();

                var index = 0;
                foreach (var szOptVal in szOneLinevec)
                {
                    // Cells past the header width are ignored, and the save does not write them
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
                                    // A non-numeric id logs an error and leaves 0, so the row is
                                    // stored under key 0, or fails as a repeat if key 0 is already
                                    // taken.
                                    if (!int.TryParse(szOptVal, out oItem.m_nItemID))
                                    {
                                        if (!string.IsNullOrEmpty(szOptVal))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nItemID");
                                    }
                                }
                                else
                                {
                                    // A blank id becomes 0 and is stored under key 0; a second
                                    // blank-id row fails as a repeat.
                                    oItem.m_nItemID = 0;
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
                                // The whole split row is kept, so the save reads each NODEFINE
                                // cell by its column index.
                                cellList[oItem] = szOneLinevec;
                                break;
                            }
                    }

                    index ++;
                }
                
                // The first rejected row ends the load with false and keeps the rows added before
                // it. textBytes is cleared so the next load reads afresh.
                if (!_AddItem(oItem.m_nItemID, oItem)) { textBytes = null; return false; }
            }

            LSLog.Log(LSLogTag.LogTable,
                string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            
            // With the buffer cleared, a later load reads the file directly unless
            // PreLoadFileBundle runs again.
            textBytes = null; //free
            return true;
        }

        public void SaveToFile()
        {
            if(string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();

            // The two header lines are copied verbatim, and blank data lines are not written back.
            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Entries are written in dictionary enumeration order, one line each.
            foreach (var kp in m_hTblMasterWuXingLu)
            {
                var oItem = kp.Value;
                List<int> spaceColumns;
                var hasSpace = spaceList.TryGetValue(oItem, out spaceColumns);

                for (int j = 0, iLen = anIndex.Count; j < iLen; j++)
                {
                    // There is no group rule here, so every recorded blank, column 0 included, is
                    // written empty. A blank id saved this way loads back as 0.
                    if (hasSpace && spaceColumns.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "ItemID":
                                // An id that loaded as 0 from a non-numeric cell was not recorded
                                // as blank, so it is written as 0.
                                sb.Append(oItem.m_nItemID.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Taken from the row's original split; a row shorter than the
                                // header leaves the cell empty.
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

            // Clearing the attributes allows overwriting a read-only file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the whole file as UTF-16 little-endian text.
            var fwright = new StreamWriter(filePath, false, Encoding.Unicode);
            fwright.Write(sb);
            fwright.Close();
            fwright.Dispose();
        }

        /// <summary>
        /// Returns the stored row object itself, or null for an unknown id.
        /// </summary>
        public StrucCTblMasterWuXingLu Get(int nItemID)
        {
            if (m_hTblMasterWuXingLu.ContainsKey(nItemID))
                return m_hTblMasterWuXingLu[nItemID];

            return null;
        }



/// <summary>
/// Key 0 is handled like any other key here, so only one row may have a blank or unparsable id.
/// </summary>
public bool _AddItem(int nItemID, StrucCTblMasterWuXingLu poItem)
{
    if (Get(nItemID) != null)
    {
        // The id is logged as unsigned, so a negative id such as -1 shows as 4294967295.
        LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID {1} repeat", m_strFile, (uint)nItemID));
        return false;
    }

    m_hTblMasterWuXingLu.Add(nItemID, poItem);
    return true;
}



}
}
