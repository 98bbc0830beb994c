/*
 * Loads a tab-separated table of grouped rows keyed by the "id" column. A row with an id starts a
 * group, and later rows with a blank id join it, so each id maps to a list of rows in file order.
 * StrucCTblComboAim holds one row and can write or read it in a fixed binary order. LoadFromFile
 * resets the static m_nLastKey, parses rows through the header map anIndex, and records blank
 * numeric cells in spaceList and the raw cells of unknown columns in cellList. _AddItem places
 * each row, and SaveToFile writes the groups back with the id only on each group's first line.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameData;

namespace Tableload
{
    /// <summary>
    /// One row. The constructor sets an empty string and zeros, and these stay for columns a short
    /// row lacks.
    /// </summary>
    [Serializable]
    public class StrucCTblComboAim
    {
        public int m_nid;
        public string m_strDesc;
        public int m_nTriggerType;
        public int m_nTriggerParam;
        public int m_nAddMp;
        public StrucCTblComboAim()
        {
            m_nid = 0;
            m_strDesc = "";
            m_nTriggerType = 0;
            m_nTriggerParam = 0;
            m_nAddMp = 0;
        }
        /// <summary>
        /// Reads in the order Serialize writes: id, Desc, TriggerType, TriggerParam, AddMp. Both
        /// methods must change together, or every later field is misread.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nid = br.ReadInt32();
            m_strDesc = DataUtil.ReadString(br);
            m_nTriggerType = br.ReadInt32();
            m_nTriggerParam = br.ReadInt32();
            m_nAddMp = br.ReadInt32();
        }
        /// <summary>
        /// Ints are written as four bytes each through BinaryWriter, and the string goes through
        /// DataUtil.Write, which Deserialize reads with DataUtil.ReadString.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nid);
            DataUtil.Write(bw, m_strDesc);
            bw.Write(m_nTriggerType);
            bw.Write(m_nTriggerParam);
            bw.Write(m_nAddMp);
        }
    }

    public class CTblComboAim
    {
        /// <summary>
        /// Groups by id in file order. Rows that joined a group carry the group's id in m_nid.
        /// </summary>
        public Dictionary<int, List<StrucCTblComboAim>> m_hTblComboAim = new Dictionary<int, List<StrucCTblComboAim>>();
        /// <summary>
        /// Table name. Dropping its first 9 characters gives "tbdata/table/combo_aim", the base of
        /// the save path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/combo_aim";
        /// <summary>
        /// Static, so it is shared across instances; LoadFromFile resets it. It holds the id of the
        /// most recent group.
        /// </summary>
        public static int m_nLastKey = 0;

        public StringBuilder sb;
        /// <summary>
        /// Set only when LoadFromFile fetches the bytes itself. SaveToFile returns at once while it
        /// is unset.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        /// <summary>
        /// Header position to field name, cleared and rebuilt on each load.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Per row, the positions of blank id, TriggerType, TriggerParam or AddMp cells.
        /// StrucCTblComboAim does not override equality, so each row object is its own key.
        /// </summary>
        private Dictionary<StrucCTblComboAim, List<int>> spaceList = new Dictionary<StrucCTblComboAim, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblComboAim, string[]> cellList = new Dictionary<StrucCTblComboAim, string[]>();

        //行策划追加字段，需在此追加
        public List<string> keyList = new List<string> { "id","Desc","TriggerType","TriggerParam","AddMp"};
        /// <summary>
        /// Bytes from PreLoadFileBundle. LoadFromFile uses them instead of fetching and clears them
        /// once parsing ends.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Stores the bundle bytes in textBytes when the helper calls back, then passes the table
        /// name to the caller's callback. LoadFromFile run after that parses these bytes.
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
            m_hTblComboAim.Clear();
            anIndex.Clear();
            // Resetting it here means a blank id on the first data row finds 0 and fails, rather
            // than joining a group from an earlier load.
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string bindFile = m_strFile.Replace("$area$", area);

            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, bindFile);
                // With path "out/", this gives "out/tbdata/table/combo_aim.txt".
                filePath = path + (bindFile).Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;
            Stream ms = new MemoryStream(textBytes);
            // StreamReader detects a byte order mark, so the UTF-16 text written by SaveToFile
            // reads back correctly.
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
                    // A column missing from keyList keeps its cells on load for the save.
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
            // Data starts at index 2. Whitespace-only lines are skipped and are not written back.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] text = oVecLines[(int)i].Split('\t');
                StrucCTblComboAim tempData = new StrucCTblComboAim();
                for (int n = 0, count = text.Length; n < count; n++)
                {
                    string value = text[n];
                    if (n > anIndex.Count - 1)
                        continue;
                    switch (anIndex[n])
                    {
                        case "id":
                            if (value.Length > 0)
                            {
                                // A non-numeric id is logged and TryParse leaves 0, so the row
                                // joins the group above without a spaceList entry.
                                if (!int.TryParse(value, out tempData.m_nid))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nid");
                                }
                            }
                            else
                            {
                                // A blank id continues the group above. Its position is recorded
                                // so that the save writes the cell blank.
                                tempData.m_nid = 0;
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
                        case "Desc":
                            if (keys.Length > n)
                            {
                                tempData.m_strDesc = value;
                            }
                            break;
                        case "TriggerType":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out tempData.m_nTriggerType))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTriggerType");
                                }
                            }
                            else
                            {
                                // The three int columns behave alike: a blank cell becomes 0 and
                                // stays blank on save, while a value that fails to parse becomes 0
                                // and is saved as "0".
                                tempData.m_nTriggerType = 0;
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
                        case "TriggerParam":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out tempData.m_nTriggerParam))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTriggerParam");
                                }
                            }
                            else
                            {
                                tempData.m_nTriggerParam = 0;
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
                        case "AddMp":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out tempData.m_nAddMp))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAddMp");
                                }
                            }
                            else
                            {
                                tempData.m_nAddMp = 0;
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
                        case "NODEFINE":
                            // Keeps the whole split row. The save uses only the NODEFINE positions
                            // from it.
                            cellList[tempData] = text;
                            break;
                        default:
                            break;
                    }
                }
                // _AddItem may replace m_nid with the group's id. A rejected row ends the load,
                // leaving the rows added so far.
                if (!_AddItem(tempData.m_nid, tempData))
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
        /// Rebuilds every row from the groups in header column order. Each group's first row writes
        /// its id and later rows leave that cell empty, so a reload regroups them the same way. The
        /// output is UTF-16 with CRLF line ends.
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
            foreach (KeyValuePair<int, List<StrucCTblComboAim>> kvp in m_hTblComboAim)
            {
                for (int i = 0; i < kvp.Value.Count; ++i)
                {
                    StrucCTblComboAim tempData = kvp.Value[i];
                    List<int> listint;
                    bool specail = spaceList.TryGetValue(tempData, out listint);
                    for (int n = 0, count = anIndex.Count; n < count; n++)
                    {
                        // For a group's first row, column 0 bypasses the blank-cell check, so its
                        // id is always written. A recorded blank cell anywhere else stays empty.
                        if ((i != 0 || n != 0) && specail && listint.Contains(n))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[n])
                            {
                                case "id":
                                    // Example: group 3 with rows A and B writes "3" for A and ""
                                    // for B in the id column.
                                    if (i == 0)
                                        sb.Append(tempData.m_nid.ToString());
                                    else
                                        sb.Append("");
                                    break;
                                case "Desc":
                                    sb.Append(tempData.m_strDesc.ToString());
                                    break;
                                case "TriggerType":
                                    sb.Append(tempData.m_nTriggerType.ToString());
                                    break;
                                case "TriggerParam":
                                    sb.Append(tempData.m_nTriggerParam.ToString());
                                    break;
                                case "AddMp":
                                    sb.Append(tempData.m_nAddMp.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    if (cellList.TryGetValue(tempData, out cells) && n < cells.Length) sb.Append(cells[n]);
                                    break;
                            }
                        }
                        // With 5 columns, positions 0 to 3 get a tab and position 4 gets CRLF.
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
        /// Returns the group list itself, so changes to it change the table. Returns null for an
        /// unknown id.
        /// </summary>
        public List<StrucCTblComboAim> Get(int nid)
        {
            if (m_hTblComboAim.ContainsKey(nid))
                return m_hTblComboAim[nid];
            return null;
        }
        /// <summary>
        /// A non-zero id must be new; it starts a group and becomes m_nLastKey. A zero id joins the
        /// group of m_nLastKey and takes its id. Example: ids 4, blank, 6 give 4 with two rows and
        /// 6 with one row.
        /// </summary>
        public bool _AddItem(int nid, StrucCTblComboAim poItem)
        {
            if (nid == 0)
            {
                nid = m_nLastKey;
                // Only zero is rejected here. This relies on LoadFromFile resetting m_nLastKey and
                // on this method setting it after each new group.
                if (nid == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nid = nid;
                Get(nid).Add(poItem);
                return true;
            }
            if (Get(nid) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nid:{1} is repeated!", m_strFile, nid));
                return false;
            }
            List<StrucCTblComboAim> listData = new List<StrucCTblComboAim>();
            listData.Add(poItem);
            m_hTblComboAim.Add(nid, listData);
            // Only a new group moves m_nLastKey. Joining rows leave it unchanged.
            m_nLastKey = nid;
            return true;
        }
    }
}
