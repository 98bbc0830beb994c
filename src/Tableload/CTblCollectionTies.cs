/*
 * Loads a tab-separated table in which rows are grouped. A row with an ID starts a group, and rows
 * below it with a blank ID join that group, so the dictionary maps each ID to a list of rows in
 * file order. StrucCTblCollectionTies holds one row and can write or read its fields in a fixed
 * binary order. LoadFromFile parses the text through the header map anIndex, tracks blank numeric
 * cells in spaceList and the raw cells of unknown columns in cellList, and hands each row to
 * _AddItem. _AddItem decides group membership with the static m_nLastKey. SaveToFile writes the
 * groups back, giving the ID only on the first line of each group.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameData;

namespace Tableload
{
    /// <summary>
    /// One row of the table. The constructor sets empty strings and zeros, and these remain for any
    /// column a short row lacks.
    /// </summary>
    [Serializable]
    public class StrucCTblCollectionTies
    {
        public int m_nID;
        public string m_strIcon;
        public string m_strName;
        public int m_nLevel;
        public int m_nStar;
        public string m_strBuddyList;
        public string m_strAttr;
        public string m_strDesc;
        public StrucCTblCollectionTies()
        {
            m_nID = 0;
            m_strIcon = "";
            m_strName = "";
            m_nLevel = 0;
            m_nStar = 0;
            m_strBuddyList = "";
            m_strAttr = "";
            m_strDesc = "";
        }
        /// <summary>
        /// Reads the fields in the same order Serialize writes them: ID, Icon, Name, Level, Star,
        /// BuddyList, Attr, Desc. Changing the order or a field type in one method but not the
        /// other shifts every later field.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_strIcon = DataUtil.ReadString(br);
            m_strName = DataUtil.ReadString(br);
            m_nLevel = br.ReadInt32();
            m_nStar = br.ReadInt32();
            m_strBuddyList = DataUtil.ReadString(br);
            m_strAttr = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
        }
        /// <summary>
        /// Ints are written as four bytes each through BinaryWriter, and strings go through
        /// DataUtil.Write, which Deserialize reads back with DataUtil.ReadString.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nID);
            DataUtil.Write(bw, m_strIcon);
            DataUtil.Write(bw, m_strName);
            bw.Write(m_nLevel);
            bw.Write(m_nStar);
            DataUtil.Write(bw, m_strBuddyList);
            DataUtil.Write(bw, m_strAttr);
            DataUtil.Write(bw, m_strDesc);
        }
    }

    public class CTblCollectionTies
    {
        /// <summary>
        /// Each ID maps to its group in file order. Rows that joined a group carry the group's ID
        /// in m_nID.
        /// </summary>
        public Dictionary<int, List<StrucCTblCollectionTies>> m_hTblCollectionTies = new Dictionary<int, List<StrucCTblCollectionTies>>();
        /// <summary>
        /// Table name. LoadFromFile drops its first 9 characters to build the save path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/collection_ties";
        /// <summary>
        /// The last ID that started a group. It is static, so it is shared by all instances and
        /// survives between loads. A leading blank-ID row in a new load is still rejected, because
        /// an ID from an earlier table has no group in the new one.
        /// </summary>
        public static int m_nLastKey = 0;

        public StringBuilder sb;
        /// <summary>
        /// Set only when LoadFromFile fetches the bytes itself. SaveToFile does nothing while it is
        /// unset.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        /// <summary>
        /// Header position to field name, rebuilt on each load. Unknown names are stored as
        /// NODEFINE.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Per row, the positions of blank ID, Level or Star cells. The keys are row objects, and
        /// StrucCTblCollectionTies does not override equality, so each row is its own key.
        /// </summary>
        private Dictionary<StrucCTblCollectionTies, List<int>> spaceList = new Dictionary<StrucCTblCollectionTies, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblCollectionTies, string[]> cellList = new Dictionary<StrucCTblCollectionTies, string[]>();

        //行策划追加字段，需在此追加
        public List<string> keyList = new List<string> { "ID","Icon","Name","Level","Star","BuddyList","Attr","Desc"};
        /// <summary>
        /// Bytes supplied by PreLoadFileBundle. LoadFromFile uses them instead of fetching and
        /// clears them once parsing ends, whether it succeeds or fails.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Stores the bundle bytes in textBytes when the helper calls back, then passes the table
        /// name to the caller's callback. Run LoadFromFile after that callback to parse these
        /// bytes.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string bindFile = m_strFile.Replace("$area$", area);

            tablemgr.Instance.tableHelper.LoadBundleFileAsync(bindFile, bytes => {
                textBytes = bytes;
                if (callback != null)
                {
                    callback(m_strFile);
                }
            });

        }
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblCollectionTies.Clear();
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();
            oVecLines = new List<string>();
            string bindFile = m_strFile.Replace("$area$", area);

            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, bindFile);
                // With path "out/", this gives "out/tbdata/table/collection_ties.txt".
                filePath = path + (bindFile).Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;
            Stream ms = new MemoryStream(textBytes);
            // StreamReader detects a byte order mark, so UTF-16 output from SaveToFile reads back
            // correctly.
            StreamReader sr = new StreamReader(ms);
            string current = sr.ReadLine();
            oVecLines.Add(current);
            while (current != null)
            {
                current = sr.ReadLine();
                if (current != null)
                {
                    if (string.IsNullOrEmpty(current.Trim()))
                        LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                    oVecLines.Add(current);
                }
            }
            sr.Close();

            string[] keys = oVecLines[1].Split('\t');
            // A count mismatch is only logged, and parsing continues by header position.
            if (keys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Data, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < keys.Length; ++i)
            {
                string attr = keys[i];
                if (!keyList.Contains(attr))
                {
                    LSLog.Log(LSLogTag.Data, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keys[i]));
                    // An unknown column is mapped to "NODEFINE"; its cells are kept on load and
                    // written back on save.
                    attr = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = attr;
                }
                else
                {
                    anIndex.Add((int)i, attr);
                }
            }
            // Data begins at index 2. Whitespace-only lines are skipped and are lost on save.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] text = oVecLines[(int)i].Split('\t');
                StrucCTblCollectionTies tempData = new StrucCTblCollectionTies();
                for (int n = 0, count = text.Length; n < count; n++)
                {
                    string value = text[n];
                    if (n > anIndex.Count - 1)
                        continue;
                    switch (anIndex[n])
                    {
                        case "ID":
                            if (value.Length > 0)
                            {
                                // A non-numeric ID is logged and TryParse leaves 0, so the row
                                // joins the group above, as a blank ID would, but without a
                                // spaceList entry.
                                if (!int.TryParse(value, out tempData.m_nID))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
                                }
                            }
                            else
                            {
                                // A blank ID marks a row that continues the group above. Its
                                // position goes into spaceList, so the cell is written blank again
                                // on save.
                                tempData.m_nID = 0;
                                List<int> listint;
                                if (spaceList.TryGetValue(tempData, out listint))
                                {
                                    listint.Add(n);
                                }
                                else
                                {
                                    listint = new List<int>();
                                    listint.Add(n);
                                    spaceList.Add(tempData, listint);
                                }
                            }
                            break;
                        case "Icon":
                            if (keys.Length > n)
                            {
                                tempData.m_strIcon = value;
                            }
                            break;
                        case "Name":
                            if (keys.Length > n)
                            {
                                tempData.m_strName = value;
                            }
                            break;
                        case "Level":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out tempData.m_nLevel))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
                                }
                            }
                            else
                            {
                                // Level and Star work the same way: a blank cell becomes 0 in
                                // memory and stays blank on save, while a value that fails to
                                // parse becomes 0 and is written back as "0".
                                tempData.m_nLevel = 0;
                                List<int> listint;
                                if (spaceList.TryGetValue(tempData, out listint))
                                {
                                    listint.Add(n);
                                }
                                else
                                {
                                    listint = new List<int>();
                                    listint.Add(n);
                                    spaceList.Add(tempData, listint);
                                }
                            }
                            break;
                        case "Star":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out tempData.m_nStar))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStar");
                                }
                            }
                            else
                            {
                                tempData.m_nStar = 0;
                                List<int> listint;
                                if (spaceList.TryGetValue(tempData, out listint))
                                {
                                    listint.Add(n);
                                }
                                else
                                {
                                    listint = new List<int>();
                                    listint.Add(n);
                                    spaceList.Add(tempData, listint);
                                }
                            }
                            break;
                        case "BuddyList":
                            if (keys.Length > n)
                            {
                                tempData.m_strBuddyList = value;
                            }
                            break;
                        case "Attr":
                            if (keys.Length > n)
                            {
                                tempData.m_strAttr = value;
                            }
                            break;
                        case "Desc":
                            if (keys.Length > n)
                            {
                                tempData.m_strDesc = value;
                            }
                            break;
                        case "NODEFINE":
                            // Keeps the whole split row. The save uses only the positions that
                            // anIndex marks as NODEFINE.
                            cellList[tempData] = text;
                            break;
                        default:
                            break;
                    }
                }
                // _AddItem may rewrite tempData.m_nID to the group's ID. A rejected row ends the
                // load, with the rows added so far left in place.
                if (!_AddItem(tempData.m_nID, tempData))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Data, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing textBytes makes the next load fetch again unless new bundle bytes arrive.
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Rebuilds every row from the groups. The first row of each group writes its ID, and later
        /// rows leave the ID cell empty, so a reload puts them back into the same group. The output
        /// is UTF-16 with CRLF line ends.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int, List<StrucCTblCollectionTies>> kvp in m_hTblCollectionTies)
            {
                for (int i = 0; i < kvp.Value.Count; ++i)
                {
                    StrucCTblCollectionTies tempData = kvp.Value[i];
                    List<int> listint;
                    bool specail = spaceList.TryGetValue(tempData, out listint);
                    for (int n = 0, count = anIndex.Count; n < count; n++)
                    {
                        // For a group's first row, column 0 skips the blank-cell check so that its
                        // ID is always written. Elsewhere, a recorded blank cell stays empty.
                        // Example: group 5 with two rows writes "5" and then "" in the ID column.
                        if ((i != 0 || n != 0) && specail && listint.Contains(n))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[n])
                            {
                                case "ID":
                                    // Rows after the first write no ID even though m_nID holds the
                                    // group value, as happens for a non-numeric ID that joined the
                                    // group.
                                    if (i == 0)
                                        sb.Append(tempData.m_nID.ToString());
                                    else
                                        sb.Append("");
                                    break;
                                case "Icon":
                                    sb.Append(tempData.m_strIcon.ToString());
                                    break;
                                case "Name":
                                    sb.Append(tempData.m_strName.ToString());
                                    break;
                                case "Level":
                                    sb.Append(tempData.m_nLevel.ToString());
                                    break;
                                case "Star":
                                    sb.Append(tempData.m_nStar.ToString());
                                    break;
                                case "BuddyList":
                                    sb.Append(tempData.m_strBuddyList.ToString());
                                    break;
                                case "Attr":
                                    sb.Append(tempData.m_strAttr.ToString());
                                    break;
                                case "Desc":
                                    sb.Append(tempData.m_strDesc.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    if (cellList.TryGetValue(tempData, out cells) && n < cells.Length) sb.Append(cells[n]);
                                    break;
                            }
                        }
                        // The last header column ends the line. With 8 columns, positions 0 to 6
                        // get a tab and position 7 gets CRLF.
                        if (n < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // Clears read-only and similar attributes so that the overwrite can open the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }
        /// <summary>
        /// Returns the group list itself, so adding to it changes the table. Returns null for an
        /// unknown ID.
        /// </summary>
        public List<StrucCTblCollectionTies> Get(int nID)
        {
            if (m_hTblCollectionTies.ContainsKey(nID))
                return m_hTblCollectionTies[nID];
            return null;
        }
        /// <summary>
        /// A non-zero ID must be new; it starts a group and becomes m_nLastKey. A zero ID joins the
        /// group of m_nLastKey and takes its ID. Example: IDs 7, blank, blank, 9 give 7 with three
        /// rows and 9 with one row, and a second 7 further down fails the load.
        /// </summary>
        public bool _AddItem(int nID, StrucCTblCollectionTies poItem)
        {
            if (nID == 0)
            {
                // Zero, or an ID with no group in this table, means no group has been started yet.
                // The first data row must carry an ID.
                nID = m_nLastKey;
                if (nID == 0 || Get(nID) == null)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nID = nID;
                Get(nID).Add(poItem);
                return true;
            }
            if (Get(nID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!", m_strFile, nID));
                return false;
            }
            List<StrucCTblCollectionTies> listData = new List<StrucCTblCollectionTies>();
            listData.Add(poItem);
            m_hTblCollectionTies.Add(nID, listData);
            // Only a new group moves m_nLastKey. Joining rows leave it unchanged.
            m_nLastKey = nID;
            return true;
        }
    }
}
