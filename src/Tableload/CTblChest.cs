/*
 * Loads the tab-separated chest table into one record per item ID, and can write the loaded data
 * back as text. StrucCTblChest holds a row and can also read and write itself in a binary form.
 * LoadFromFile takes bytes preloaded by PreLoadFileBundle or reads them itself, maps header names
 * to column positions, and parses each data row into a StrucCTblChest. It passes each row to
 * _AddItem, which rejects a repeated ID. spaceList and cellList, keyed by row object, let
 * SaveToFile restore empty cells and unknown columns as they were read.
 */
#region useheads
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

#pragma warning disable 169
#endregion

namespace Tableload
{
#region StrucCTblChest

/// <summary>
/// One chest row. It does not override Equals or GetHashCode, so the dictionaries keyed by it in
/// CTblChest match by reference, and each loaded row is its own key.
/// </summary>
[System.Serializable]
public class StrucCTblChest
{
    public int    m_nItemID;    //物品ID
    public string m_strName;    //名称
    public int    m_nSubType;    //物品类型
    public int    m_nIsChip;    //是否碎片
    public string m_strPrize;    //预览获得物品
    public string m_strDrop;    //随机掉落ID
    public int    m_nKeyID;    //钥匙ID
    public string m_strParam;    //参数

    /// <summary>
    /// A row shorter than the header keeps these defaults for its missing columns, and the save
    /// writes them out, for example "0" for a missing SubType.
    /// </summary>
    public StrucCTblChest()
    {
        m_nItemID = 0;
        m_strName = "";
        m_nSubType = 0;
        m_nIsChip = 0;
        m_strPrize = "";
        m_strDrop = "";
        m_nKeyID = 0;
        m_strParam = "";
    }

    /// <summary>
    /// Reads the fields in exactly the order Serialize writes them. Int fields take four bytes
    /// through BinaryReader, and strings go through DataUtil. Changing one order without the other
    /// misaligns every later field.
    /// </summary>
    public void Deserialize(BinaryReader br)
    {
        m_nItemID = br.ReadInt32();
        m_strName = DataUtil.ReadString(br);
        m_nSubType = br.ReadInt32();
        m_nIsChip = br.ReadInt32();
        m_strPrize = DataUtil.ReadString(br);
        m_strDrop = DataUtil.ReadString(br);
        m_nKeyID = br.ReadInt32();
        m_strParam = DataUtil.ReadString(br);
    }

    /// <summary>
    /// Mirror of Deserialize: a new field must go at the same position in both methods.
    /// </summary>
    public void Serialize(BinaryWriter bw)
    {
        bw.Write(m_nItemID);
        DataUtil.Write(bw, m_strName);
        bw.Write(m_nSubType);
        bw.Write(m_nIsChip);
        DataUtil.Write(bw, m_strPrize);
        DataUtil.Write(bw, m_strDrop);
        bw.Write(m_nKeyID);
        DataUtil.Write(bw, m_strParam);
    }
}
#endregion

    /// <summary>
    /// Unlike the chat table, each key holds a single row, and no key carries over from one row to
    /// the next.
    /// </summary>
    public class CTblChest
    {
        /// <summary>
        /// Maps an item ID to its row. An empty or unparsable ItemID cell gives 0, so key 0 can
        /// hold only one row.
        /// </summary>
        public Dictionary<int, StrucCTblChest> m_hTblChest = new Dictionary<int, StrucCTblChest>();

        /// <summary>
        /// Set only when LoadFromFile reads the text itself, so SaveToFile does nothing after a
        /// load that used only bundle bytes.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the file, blank ones included. Index 0 is only copied back on save, index
        /// 1 is the header, and data starts at index 2.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Maps a column position to its header name, or to "NODEFINE" for an unknown header. Its
        /// count sets how many cells each row reads and writes.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Pending file bytes that the next LoadFromFile uses instead of reading the file. Cleared
        /// when a load returns true or when _AddItem rejects a row.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Records, for each row object, the positions of empty cells in the int columns, so the
        /// save writes them empty instead of the 0 the parser stored.
        /// </summary>
        private Dictionary<StrucCTblChest, List<int> > spaceList = new Dictionary<StrucCTblChest, List<int> >();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblChest, string[]> cellList = new Dictionary<StrucCTblChest, string[]>();
        public List<string> keyList = new List<string>() { "ItemID", "Name", "SubType", "IsChip", "Prize", "Drop", "KeyID", "Param",  };

        /// <summary>
        /// Holds no "$area$" token, so the area argument does not change it. Substring(9) drops
        /// "gamedata/", which gives a save path of path + "tbdata/table/chest.txt".
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/chest";

        /// <summary>
        /// Starts an asynchronous bundle read. The bytes are used only if the callback fires before
        /// the next LoadFromFile. The callback receives m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Returns false when no bytes can be obtained or when an ID repeats. Earlier rows are
        /// cleared first, so a rejected row leaves only the rows added before it.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblChest.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string file = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                filePath = path + file.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;
            Stream fs = new MemoryStream(textBytes);
            // The default StreamReader detects a byte-order mark, so the UTF-16 file SaveToFile
            // writes can be read again.
            StreamReader reader = new StreamReader(fs);
            // The first line is kept unparsed, only to be written back on save.
            string szLine = reader.ReadLine();
            oVecLines.Add(szLine);

            while (szLine != null)
            {
                szLine = reader.ReadLine();
                if (szLine != null && string.IsNullOrEmpty(szLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (szLine != null)
                    oVecLines.Add(szLine);
            }
            reader.Close();

            // The header is the second line, so the text needs at least two lines for this index.
            string[] temp0 = oVecLines[1].Split('\t');
            // A column-count mismatch is only logged; loading goes on with the header that is
            // present.
            if (temp0.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Test, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // Columns are matched by name, so reordered columns still fill the right fields.
            for (uint i = 0; i < temp0.Length; i++)
            {
                string key = temp0[i];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Test, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, temp0[(int)i]));
                    key = "NODEFINE";
                }

                // anIndex is cleared at the start of each load, so no stale entries past the
                // current header width remain.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }
            }

            // Error messages print i + 1, so the first data line is reported as row 3.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Split keeps empty strings between tabs, so an empty cell still occupies its
                // position.
                string[] temp = oVecLines[(int)i].Split('\t');
                StrucCTblChest stChest = new StrucCTblChest();

                int a = 0;
                foreach (string szTemp in temp)
                {
                    if (a > anIndex.Count - 1) //多余列, 过滤
                    {
                        a++;
                        continue;
                    }

                    // Positions past the row's own length are never visited, so a short row keeps
                    // its constructor defaults there.
                    switch (anIndex[a])
                    {
                        // An empty ItemID stores the row under key 0 and marks position a as
                        // empty. A second row with an empty ID then fails the load as a repeat.
                        case "ItemID":
                            if (szTemp.Length > 0)
                            {
                                // On a parse failure int.TryParse leaves 0, so the row is stored
                                // under key 0 as well.
                                if (!int.TryParse(szTemp, out stChest.m_nItemID))
                                {
                                    if (!String.IsNullOrEmpty(szTemp))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nItemID");
                                }
                            }
                            else
                            {
                                stChest.m_nItemID = 0;
                                List<int> slist;
                                if (spaceList.TryGetValue(stChest, out slist))
                                {
                                    slist.Add(a);
                                }
                                else
                                {
                                    slist = new List<int>();
                                    slist.Add(a);
                                    spaceList.Add(stChest, slist);
                                }
                            }
                            break;
                        // String columns keep the cell text as is, including empty. The length
                        // check is always true here, because anIndex was filled from temp0.
                        case "Name":
                            if (temp0.Length > a)
                            {
                                stChest.m_strName = (szTemp);
                            }
                            break;
                        case "SubType":
                            if (szTemp.Length > 0)
                            {
                                if (!int.TryParse(szTemp, out stChest.m_nSubType))
                                {
                                    if (!String.IsNullOrEmpty(szTemp))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSubType");
                                }
                            }
                            else
                            {
                                stChest.m_nSubType = 0;
                                List<int> slist;
                                if (spaceList.TryGetValue(stChest, out slist))
                                {
                                    slist.Add(a);
                                }
                                else
                                {
                                    slist = new List<int>();
                                    slist.Add(a);
                                    spaceList.Add(stChest, slist);
                                }
                            }
                            break;
                        case "IsChip":
                            if (szTemp.Length > 0)
                            {
                                if (!int.TryParse(szTemp, out stChest.m_nIsChip))
                                {
                                    if (!String.IsNullOrEmpty(szTemp))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIsChip");
                                }
                            }
                            else
                            {
                                stChest.m_nIsChip = 0;
                                List<int> slist;
                                if (spaceList.TryGetValue(stChest, out slist))
                                {
                                    slist.Add(a);
                                }
                                else
                                {
                                    slist = new List<int>();
                                    slist.Add(a);
                                    spaceList.Add(stChest, slist);
                                }
                            }
                            break;
                        case "Prize":
                            if (temp0.Length > a)
                            {
                                stChest.m_strPrize = (szTemp);
                            }
                            break;
                        case "Drop":
                            if (temp0.Length > a)
                            {
                                stChest.m_strDrop = (szTemp);
                            }
                            break;
                        case "KeyID":
                            if (szTemp.Length > 0)
                            {
                                if (!int.TryParse(szTemp, out stChest.m_nKeyID))
                                {
                                    if (!String.IsNullOrEmpty(szTemp))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nKeyID");
                                }
                            }
                            else
                            {
                                stChest.m_nKeyID = 0;
                                List<int> slist;
                                if (spaceList.TryGetValue(stChest, out slist))
                                {
                                    slist.Add(a);
                                }
                                else
                                {
                                    slist = new List<int>();
                                    slist.Add(a);
                                    spaceList.Add(stChest, slist);
                                }
                            }
                            break;
                        case "Param":
                            if (temp0.Length > a)
                            {
                                stChest.m_strParam = (szTemp);
                            }
                            break;
                        // Stores the whole split row; SaveToFile later takes each unknown cell
                        // from it by position.
                        case "NODEFINE":
                            cellList[stChest] = temp;
                            break;
                        default:
                            break;
                    }
                    a++;
                }

                // A repeated ID stops the load at once and drops the pending bytes.
                if (!_AddItem(stChest.m_nItemID, stChest))
                {
                    textBytes = null;
                    return false;
                }
            }

            // The line count includes the header and blank lines, and the column count is
            // keyList's length.
            LSLog.Log(LSLogTag.Test, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            // Dropping the bytes makes the next LoadFromFile read the file again unless it is
            // preloaded.
            textBytes = null;
            return true;
        }

        #region 修改原表数据及保存为EXCEL文件
        /// <summary>
        /// Rebuilds the body from m_hTblChest, so changes made to the loaded StrucCTblChest
        /// objects, or rows added with _AddItem, reach the file. Only the first two lines are
        /// copied as read.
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

            foreach (KeyValuePair<int, StrucCTblChest> item in m_hTblChest)
            {
                StrucCTblChest oStrucCTblChest = item.Value;
                List<int> spaceslist;
                bool isSpace = spaceList.TryGetValue(oStrucCTblChest, out spaceslist);

                // Each row writes anIndex.Count cells, which drops any extra cells past the
                // header.
                for (int i = 0, o = anIndex.Count; i < o; i++)
                {
                    // Every position recorded as empty is written empty, including ItemID. A row
                    // stored under key 0 because its ID cell was blank therefore saves with a
                    // blank ID and reloads the same way.
                    if (isSpace && spaceslist.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "ItemID":
                                sb.Append(oStrucCTblChest.m_nItemID.ToString());
                                break;
                            case "Name":
                                sb.Append(oStrucCTblChest.m_strName);
                                break;
                            case "SubType":
                                sb.Append(oStrucCTblChest.m_nSubType.ToString());
                                break;
                            case "IsChip":
                                sb.Append(oStrucCTblChest.m_nIsChip.ToString());
                                break;
                            case "Prize":
                                sb.Append(oStrucCTblChest.m_strPrize);
                                break;
                            case "Drop":
                                sb.Append(oStrucCTblChest.m_strDrop);
                                break;
                            case "KeyID":
                                sb.Append(oStrucCTblChest.m_nKeyID.ToString());
                                break;
                            case "Param":
                                sb.Append(oStrucCTblChest.m_strParam);
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // An unknown column is written from the stored split row at the
                                // same position, or left empty if the row has no stored cells.
                                if (cellList.TryGetValue(oStrucCTblChest, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            default:
                                break;

                        }
                    }
                    // Puts a tab between cells and CRLF after the last one, so every saved row has
                    // the header's width.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Removes read-only so the overwrite succeeds; skipped if the file is missing.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites rather than appends, in UTF-16 little-endian with a byte-order mark.
            StreamWriter mySw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            mySw.Write(sb);
            mySw.Close();
            mySw.Dispose();
        }
        #endregion

        /// <summary>
        /// Returns the stored object itself, so edits to it show up in the next SaveToFile. Returns
        /// null when the ID is absent.
        /// </summary>
        public StrucCTblChest Get(int nItemID)
        {
            if (m_hTblChest.ContainsKey(nItemID))
                return m_hTblChest[nItemID];
            return null;
        }

        /// <summary>
        /// Also usable after a load to add rows, which SaveToFile then writes. ID 0 is accepted
        /// like any other value.
        /// </summary>
        public bool _AddItem(int nItemID, StrucCTblChest poItem)
        {
            if (Get(nItemID) != null)
            {
                // The ID is printed as unsigned, so -1 appears as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID {1} repeat", m_strFile, (UInt32)nItemID));
                return false;
            }
            else
            {
                m_hTblChest.Add(nItemID, poItem);
                return true;
            }
        }
    }

}
