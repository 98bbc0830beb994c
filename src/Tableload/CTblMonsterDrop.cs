/*
 * Holds monster drop rows and loads them from a tab-separated table into groups keyed by BuddyID.
 * StrucCTblMonsterDrop is one row, with binary Serialize and Deserialize that must handle its
 * fields in the same order. LoadFromFile parses each row by header name and hands it to _AddItem.
 * There, a row with a nonzero BuddyID starts a group and becomes m_nLastKey, and a row whose
 * BuddyID parses to 0 joins that last group. SaveToFile writes the groups back in the same
 * tab-separated form, with a BuddyID cell only on the first row of each group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
namespace Tableload
{
    /// <summary>
    /// One drop row. The class does not override Equals or GetHashCode, so spaceList and cellList
    /// key rows by reference, and each parsed row keeps its own entries even when two rows hold
    /// equal values.
    /// </summary>
    [System.Serializable]
    public class StrucCTblMonsterDrop
    {
        /// <summary>
        /// Every string starts as "", so a row whose trailing cells are absent still has non-null
        /// strings when SaveToFile calls ToString on them.
        /// </summary>
        public StrucCTblMonsterDrop()
        {
            m_nBuddyID = 0;
            m_nIndex = 0;
            m_strStage = "";
            m_nTimes = 0;
            m_strDropItems = "";
            m_strCountRange = "";
            m_strSettlement = "";
            m_strDropRange = "";
        }

        /// <summary>
        /// Reads the fields in exactly the order Serialize writes them. Ints take four bytes each
        /// through BinaryReader, and strings go through GameData.DataUtil, whose format must match
        /// its Write. Adding or moving a field in one method without the other shifts every later
        /// read.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nBuddyID = br.ReadInt32();
            m_nIndex = br.ReadInt32();
            m_strStage = GameData.DataUtil.ReadString(br);
            m_nTimes = br.ReadInt32();
            m_strDropItems = GameData.DataUtil.ReadString(br);
            m_strCountRange = GameData.DataUtil.ReadString(br);
            m_strSettlement = GameData.DataUtil.ReadString(br);
            m_strDropRange = GameData.DataUtil.ReadString(br);
        }
        /// <summary>
        /// Writes the layout Deserialize reads: BuddyID, Index, Stage, Times, then DropItems,
        /// CountRange, Settlement and DropRange.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nBuddyID);
            bw.Write(m_nIndex);
            GameData.DataUtil.Write(bw, m_strStage);
            bw.Write(m_nTimes);
            GameData.DataUtil.Write(bw, m_strDropItems);
            GameData.DataUtil.Write(bw, m_strCountRange);
            GameData.DataUtil.Write(bw, m_strSettlement);
            GameData.DataUtil.Write(bw, m_strDropRange);
        }


        public int m_nBuddyID;
		public int m_nIndex;
		public string m_strStage;
		public int m_nTimes;
		public string m_strDropItems;
		public string m_strCountRange;
		public string m_strSettlement;
		public string m_strDropRange;
    }

    public class CTblMonsterDrop
    {
        
        /// <summary>
        /// Each BuddyID maps to its rows in file order. Continuation rows are stored with the
        /// group's BuddyID filled in, not 0.
        /// </summary>
        public Dictionary<int, List<StrucCTblMonsterDrop>> m_hTblMonsterDrop = new Dictionary<int, List<StrucCTblMonsterDrop>>();
        /// <summary>
        /// Maps each header column position to a keyList name, or to "NODEFINE" for a name keyList
        /// lacks; both load and save walk the columns through it.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the positions of int cells that were empty on load, so the save
        /// writes them back empty instead of "0".
        /// </summary>
        Dictionary<StrucCTblMonsterDrop, List<int>> spaceList = new Dictionary<StrucCTblMonsterDrop, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblMonsterDrop, string[]> cellList = new Dictionary<StrucCTblMonsterDrop, string[]>();
        /// <summary>
        /// Column names this class can parse, matched by header name rather than by position.
        /// </summary>
        public List<string> keyList = new List<string>() {
				"BuddyID",
				"Index",
				"Stage",
				"Times",
				"DropItems",
				"CountRange",
				"Settlement",
				"DropRange",
			};
		/// <summary>
		/// Table name without extension, from which the load and save paths are built; any "$area$"
		/// in it is replaced by the area argument.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/monsterdrop";
        /// <summary>
        /// Assigned only when LoadFromFile reads the text itself, not when the bytes came from
        /// PreLoadFileBundle.
        /// </summary>
        string filePath;
        List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Bytes for the next LoadFromFile. When set, the load skips the disk, and it is cleared
        /// after a full pass or a repeated key.
        /// </summary>
        byte[] textBytes;

        /// <summary>
        /// Fetches the table asynchronously and only stores the bytes for LoadFromFile. The
        /// callback gets m_strFile unchanged, not the area-replaced name.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string _m_strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(_m_strFile, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblMonsterDrop.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            // Without this reset, a first row with no key could attach to a group left from an
            // earlier load or from another instance.
            m_nLastKey = 0;
            oVecLines = new List<string>();

            string _m_strFile = m_strFile.Replace("$area$", area);

            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, _m_strFile);
                // Substring(9) drops "gamedata/": with path "D:/res/" the save path is
                // "D:/res/tbdata/table/monsterdrop.txt".
                filePath = path + _m_strFile.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;
            Stream stream = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(stream);
            string strLine;
            // Stored before the loop so index 0 is always the first line; the header must be at
            // index 1.
            strLine = reader.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = reader.ReadLine();
				// A whitespace-only line is logged with row oVecLines.Count + 1: with two lines
				// already stored, it reports row 3. It is still stored below, so a line's index
				// plus one stays equal to its line number in the file.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            reader.Close();
            string[] keyStr = oVecLines[1].Split('\t');
            if (keyStr.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Log, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < keyStr.Length; ++i)
            {
                string str = keyStr[i];
                if(!keyList.Contains(str))
                {
                    LSLog.Log(LSLogTag.Log, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keyStr[i]));
                    str = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = str;
                }
                else
                {
                    anIndex.Add((int)i, str);
                }
            }
            // Data starts at index 2. Blank rows are skipped here, so they are neither grouped nor
            // written back on save.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] sValue = oVecLines[(int)i].Split('\t');
                StrucCTblMonsterDrop oItem = new StrucCTblMonsterDrop();
                for (int j = 0; j < sValue.Length; ++j)
                {
                    // Cells beyond the header's column count are dropped.
                    if (j > anIndex.Count - 1)
                        continue;
                    string temp = sValue[j];
                    switch(anIndex[j])
                    {
                        case "BuddyID":
                            {
                                // An empty BuddyID gives 0 and a spaceList entry, and that 0 later
                                // makes _AddItem treat the row as a continuation of the previous
                                // group. A non-numeric value such as "abc" logs an error and also
                                // becomes 0, so that row joins the previous group too.
                                if (temp.Length > 0)
                                {
                                    if (!int.TryParse(temp, out oItem.m_nBuddyID))
                                    {
                                        if (!string.IsNullOrEmpty(temp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nBuddyID");
                                    }

                                }
                                else
                                {
                                    oItem.m_nBuddyID = 0;
                                    List<int> values;
                                    if (spaceList.TryGetValue(oItem, out values))
                                    {
                                        values.Add(j);
                                    }
                                    else
                                    {
                                        values = new List<int>();
                                        values.Add(j);
                                        spaceList.Add(oItem, values);
                                    }
                                }
                            }
                            break;
                        case "Index":
                            {
                                if (temp.Length > 0)
                                {
                                    if (!int.TryParse(temp, out oItem.m_nIndex))
                                    {
                                        if (!string.IsNullOrEmpty(temp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nIndex");
                                    }

                                }
                                else
                                {
                                    oItem.m_nIndex = 0;
                                    List<int> values;
                                    if (spaceList.TryGetValue(oItem, out values))
                                    {
                                        values.Add(j);
                                    }
                                    else
                                    {
                                        values = new List<int>();
                                        values.Add(j);
                                        spaceList.Add(oItem, values);
                                    }
                                }
                            }
                            break;
                        case "Stage":
                            {
                                if (keyStr.Length > j)
                                {
                                    oItem.m_strStage = temp;
                                }
                            }
                            break;
                        case "Times":
                            {
                                if (temp.Length > 0)
                                {
                                    if (!int.TryParse(temp, out oItem.m_nTimes))
                                    {
                                        if (!string.IsNullOrEmpty(temp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nTimes");
                                    }

                                }
                                else
                                {
                                    oItem.m_nTimes = 0;
                                    List<int> values;
                                    if (spaceList.TryGetValue(oItem, out values))
                                    {
                                        values.Add(j);
                                    }
                                    else
                                    {
                                        values = new List<int>();
                                        values.Add(j);
                                        spaceList.Add(oItem, values);
                                    }
                                }
                            }
                            break;
                        case "DropItems":
                            {
                                if (keyStr.Length > j)
                                {
                                    oItem.m_strDropItems = temp;
                                }
                            }
                            break;
                        case "CountRange":
                            {
                                if (keyStr.Length > j)
                                {
                                    oItem.m_strCountRange = temp;
                                }
                            }
                            break;
                        case "Settlement":
                            {
                                if (keyStr.Length > j)
                                {
                                    oItem.m_strSettlement = temp;
                                }
                            }
                            break;
                        case "DropRange":
                            {
                                if (keyStr.Length > j)
                                {
                                    oItem.m_strDropRange = temp;
                                }
                            }
                            break;
                        case "NODEFINE":
                            {
                                // Keeps the whole row so the save can take each unknown cell from
                                // its own position.
                                cellList[oItem] = sValue;
                                continue;
                            }
                    }
                }
                // BuddyID cells 101, empty, empty, 102 give group 101 with three rows and group
                // 102 with one. A later row with 101 again fails as a repeat, so the rows of a
                // group must be contiguous in the file.
                if (!this._AddItem(oItem.m_nBuddyID, oItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The logged column count comes from keyList, not from the header.
            LSLog.Log(LSLogTag.Log, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            //释放txt数据
            textBytes = null;
            return true;
        }


        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            // Rebuilds the file from the last load's first two lines plus the current groups;
            // those lines end with Environment.NewLine, while row lines end with "\r\n".
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
        
            // Groups come out in the dictionary's enumeration order, and the rows of each group in
            // list order, which is file order.
            foreach (var kvpair in m_hTblMonsterDrop) {
                List<StrucCTblMonsterDrop> items = kvpair.Value;
                for (int index = 0; index < items.Count; index++) {
                    StrucCTblMonsterDrop item = items[index];
                List<int> values;
                bool isSpace = spaceList.TryGetValue(item, out values);

                int start = 0, end = anIndex.Count;
                {
                    for (int i = start; i < end; i++)
                    {
                        // On a group's first row, the cell at column position 0 is always written
                        // through the switch even if it was empty on load. On every other row, any
                        // cell recorded as empty is written empty.
                        if ((index != 0 || i != 0) && isSpace && values.Contains(i))
                        {
                            sb.Append(i < anIndex.Count - 1 ? "\t" : "\r\n");
                            continue;
                        }
                        switch (anIndex[i])
                        {
                            case "BuddyID":
                                {
                                    // Only a group's first row carries the BuddyID. Later rows get
                                    // an empty cell whether their cell was empty or "0": cells
                                    // "101", "", "0" are saved as "101", "", "".
                                    if (index == 0)
										sb.Append(item.m_nBuddyID.ToString());
                                    else
                                        sb.Append("");
                                }
                                break;
                            case "Index":
                                {
                                    sb.Append(item.m_nIndex.ToString());
                                }
                                break;
                            case "Stage":
                                {
                                    sb.Append(item.m_strStage.ToString());
                                }
                                break;
                            case "Times":
                                {
                                    sb.Append(item.m_nTimes.ToString());
                                }
                                break;
                            case "DropItems":
                                {
                                    sb.Append(item.m_strDropItems.ToString());
                                }
                                break;
                            case "CountRange":
                                {
                                    sb.Append(item.m_strCountRange.ToString());
                                }
                                break;
                            case "Settlement":
                                {
                                    sb.Append(item.m_strSettlement.ToString());
                                }
                                break;
                            case "DropRange":
                                {
                                    sb.Append(item.m_strDropRange.ToString());
                                }
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // An unknown column takes the loaded cell at the same position, or
                                // stays empty when the row has no saved cells or too few of them.
                                if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                        // Tabs go between cells and "\r\n" after the last, so each row line has
                        // anIndex.Count cells.
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            }

            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // false truncates any existing file; the text is written as UTF-16 little-endian.
            StreamWriter writer = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
        }
		/// <summary>
		/// Static, so it is shared by all instances; LoadFromFile resets it, so a table whose
		/// first row has no key fails to load.
		/// </summary>
		public static int m_nLastKey = 0;
        /// <summary>
        /// Returns the stored list itself, so adding to it changes the table. Returns null when the
        /// BuddyID has no group.
        /// </summary>
        public List<StrucCTblMonsterDrop> Get(int nBuddyID)
        {
            if (m_hTblMonsterDrop.ContainsKey(nBuddyID))
                return m_hTblMonsterDrop[nBuddyID];
            return null;
        }
        /// <summary>
        /// A key of 0 means the row continues the group named by m_nLastKey. Any other key must be
        /// new: it starts a group and becomes m_nLastKey. A key that already has a group fails.
        /// </summary>
        public bool _AddItem(int nBuddyID, StrucCTblMonsterDrop poItem)
        {
            if (nBuddyID == 0)
            {
                if (m_nLastKey == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                else {
                    // The row's BuddyID is overwritten with the group key, so no stored row keeps
                    // 0.
                    nBuddyID = m_nLastKey;
                  	poItem.m_nBuddyID = nBuddyID;
                    // Get cannot return null here, since m_nLastKey is reset on load and only
                    // names a group added in this load.
                    Get(nBuddyID).Add(poItem);
                    return true;
                }
            }
            else if (Get(nBuddyID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nBuddyID:{1} is repeated!", m_strFile, nBuddyID));
                return false;
            }
            else
            {
                List<StrucCTblMonsterDrop> items = new List<StrucCTblMonsterDrop>();
                items.Add(poItem);
                m_hTblMonsterDrop.Add(nBuddyID, items);
                // Later rows whose key is 0 join this group until another nonzero key arrives.
                m_nLastKey = nBuddyID;
                return true;
            }
        }

    }
}
