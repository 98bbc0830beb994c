/*
 * Loads the aura table from tab-separated text, keeps its rows in a dictionary keyed by AuraID,
 * and can write the table back to disk. The text comes either from bytes fetched ahead of time by
 * PreLoadFileBundle or from LoadTableTxt. LoadFromFile maps the header row to column positions,
 * fills one StrucCTblAura per data row, and rejects a repeated AuraID. It also records empty ID
 * cells and the cells of unknown columns. SaveToFile uses those records and the two stored header
 * lines to rebuild the text. Saving writes nothing unless the last load read from disk and so set
 * filePath.
 */
using System.Collections.Generic;
using System.IO;
using Tableload;
using GameData;
using System.Text;
using System;

namespace Tableload
{
    /// <summary>
    /// One row of the aura table; its binary read and write order must stay matched, like the other
    /// table records.
    /// </summary>
    [System.Serializable]
    public class StrucCTblAura
    {
        public int m_nAuraID;
        public string m_strDescription;
        public string m_strKind;
        public string m_strMainAssetID;
        public string m_strAttachEff;

        public StrucCTblAura()
        {
            m_nAuraID = 0;
            m_strDescription = "";
            m_strKind = "";
            m_strMainAssetID = "";
            m_strAttachEff = "";
        }

        public void Deserialize(BinaryReader br)
        {
            m_nAuraID = br.ReadInt32();
            m_strDescription = DataUtil.ReadString(br);
            m_strKind = DataUtil.ReadString(br);
            m_strMainAssetID = DataUtil.ReadString(br);
            m_strAttachEff = DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nAuraID);
            DataUtil.Write(bw, m_strDescription);
            DataUtil.Write(bw, m_strKind);
            DataUtil.Write(bw, m_strMainAssetID);
            DataUtil.Write(bw, m_strAttachEff);
        }
    }
    /// <summary>
    /// Owns the loaded aura rows and the bookkeeping that SaveToFile needs to reproduce the text
    /// layout.
    /// </summary>
    public class CTblAura
    {
        public Dictionary<int, StrucCTblAura> m_hTblAura = new Dictionary<int, StrucCTblAura>();
        /// <summary>
        /// Maps each column position to its header name, or to NODEFINE for an unrecognised header.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Keyed by the row object itself; the class defines no Equals override, so lookups go by
        /// reference and only find the exact instance created during load.
        /// </summary>
        private Dictionary<StrucCTblAura, List<int>> spaceList = new Dictionary<StrucCTblAura, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblAura, string[]> cellList = new Dictionary<StrucCTblAura, string[]>();
        public List<string> keyList = new List<string>() { "AuraID", "Description", "Kind", "MainAssetID", "AttachEff" };
        public static string m_strFile = "gamedata/tbdata/table/AuraTemp";
        /// <summary>
        /// Set only when LoadFromFile reads the text through LoadTableTxt.
        /// </summary>
        private string filePath;
        /// <summary>
        /// All non-null lines of the last load, blank ones included; SaveToFile copies the first
        /// two back unchanged.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        private byte[] textBytes;
        /// <summary>
        /// The path argument is not used here. The bytes are stored in textBytes, so the next
        /// LoadFromFile parses them instead of reading from disk.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string bundlePath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(bundlePath, delegate (byte[] bytes)
            {
                this.textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }
        //从文件加载
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblAura.Clear();
            anIndex.Clear();
            this.spaceList.Clear();
            this.cellList.Clear();
            oVecLines = new List<string>();

            string realPath = m_strFile.Replace("$area$", area);
            if (this.textBytes == null)
            {
                this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, realPath);
                // Drops the first nine characters of realPath; with m_strFile as given, path "x/"
                // yields "x/tbdata/table/AuraTemp.txt".
                this.filePath = path + realPath.Substring(9) + ".txt";
            }
            if (this.textBytes == null) return false;

            Stream s = new MemoryStream(this.textBytes);
            StreamReader sr = new StreamReader(s);
            string line = sr.ReadLine();
            oVecLines.Add(line);
            while (line != null)
            {
                line = sr.ReadLine();
                // The reported row is one-based, because the line has not been added yet; with
                // three lines already stored it reports row 4.
                if ((line != null) && (String.IsNullOrEmpty(line.Trim())))//检查空行
                {
                    // Empty rows are reported and kept, but skipped when parsing.
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));
                }
                if (line != null)
                    oVecLines.Add(line);

            }
            sr.Close();

            // The first line is kept only for saving and the second holds the headers, so the text
            // needs at least two lines or this index throws.
            string[] asKeys = oVecLines[1].Split('\t');

            // A differing column count is only logged; loading continues, and unknown columns
            // become NODEFINE below.
            if (asKeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            //字段
            for (uint j = 0; j < asKeys.Length; j++)
            {
                var key_ = asKeys[j];
                if (!keyList.Contains(key_))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, asKeys[j]));
                    // Columns the code does not recognise are mapped to NODEFINE, so their values
                    // are kept on load and written back on save.
                    key_ = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (!anIndex.ContainsKey((int)j))
                {
                    anIndex.Add((int)j, key_);
                }
                else
                {
                    anIndex[(int)j] = key_;

                }
            }

            //数据
            // 从第三行开始读取
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // Blank rows never reach m_hTblAura, so SaveToFile drops them from the rewritten
                // text.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] asSub = oVecLines[(int)i].Split('\t');
                StrucCTblAura pStrucItem = new StrucCTblAura();
                int nIndex = 0, nLen = asSub.Length;
                foreach (var subitem_ in asSub)
                {
                    // Cells beyond the header's last column are ignored.
                    if (nIndex > anIndex.Count - 1) {
                        continue;
                    }
                    switch (anIndex[nIndex])
                    {
                        case "AuraID":
                            if (subitem_.Length > 0)
                            {
                                // On a failed parse TryParse leaves the ID at 0, and the row is
                                // still added under that ID.
                                if (!int.TryParse(subitem_, out pStrucItem.m_nAuraID))
                                {
                                    if (!String.IsNullOrEmpty(subitem_))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, i + 1, "nAuraID");
                                }
                            }
                            else
                            {
                                // An empty ID cell becomes 0; a second row with an empty ID also
                                // gets key 0 and makes _AddItem fail the load.
                                pStrucItem.m_nAuraID = 0;
                                List<int> vec;
                                if (this.spaceList.TryGetValue(pStrucItem, out vec))
                                {
                                    vec.Add(nIndex);
                                }
                                else
                                {
                                    vec = new List<int>();
                                    vec.Add(nIndex);
                                    this.spaceList.Add(pStrucItem, vec);
                                }
                            }
                            break;
                        case "Description":
                            if (asKeys.Length > nIndex) { pStrucItem.m_strDescription = subitem_;};
                            break;
                        case "Kind":
                            if (asKeys.Length > nIndex) { pStrucItem.m_strKind = subitem_;};
                            break;
                        case "MainAssetID":
                            if (asKeys.Length > nIndex) { pStrucItem.m_strMainAssetID = subitem_;};
                            break;
                        case "AttachEff":
                            if (asKeys.Length > nIndex) { pStrucItem.m_strAttachEff = subitem_;};
                            break;
                        case "NODEFINE":
                            // Keeps the whole split row, so SaveToFile can pick the NODEFINE cell
                            // by its column index.
                            cellList[pStrucItem] = asSub;
                            break;
                        default:
                            break;
                    }
                    nIndex++;
                }

                // On a repeated ID the load stops, but the rows added before it stay in
                // m_hTblAura.
                if (!_AddItem(pStrucItem.m_nAuraID, pStrucItem))
                {
                    // 加入对应的字段不需要报错, 会出现加入不同的数据进入的情况, 除非重复代码就报错
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols",
                m_strFile, (uint)oVecLines.Count, (uint)keyList.Count));
            // Cleared so the next load fetches fresh bytes instead of reparsing these.
            this.textBytes = null;
            return true;
        }

        //保存到文件
        public void SaveToFile()
        {
            // filePath is null, not empty, when the bytes were never read from disk. This check
            // returns in that case too.
            if (string.IsNullOrEmpty(this.filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows are written in the dictionary's enumeration order, and columns follow anIndex,
            // i.e. the header order read at load time.
            foreach (KeyValuePair<int, StrucCTblAura> pairTemp in m_hTblAura)
            {
                StrucCTblAura pStrucItem = pairTemp.Value;
                List<int> vec;
                bool bHasSpace = this.spaceList.TryGetValue(pStrucItem, out vec);
                for (int j = 0, count = anIndex.Count; j < count; j++)
                {
                    // A column recorded in spaceList is written empty, so a blank ID cell stays
                    // blank instead of becoming "0".
                    if (bHasSpace && vec.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "AuraID":
                                sb.Append(pStrucItem.m_nAuraID.ToString());
                                break;
                            case "Description":
                                sb.Append(pStrucItem.m_strDescription.ToString());
                                break;
                            case "Kind":
                                sb.Append(pStrucItem.m_strKind.ToString());
                                break;
                            case "MainAssetID":
                                sb.Append(pStrucItem.m_strMainAssetID.ToString());
                                break;
                            case "AttachEff":
                                sb.Append(pStrucItem.m_strAttachEff.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Writes nothing when the stored row had fewer cells than this
                                // column index.
                                if (cellList.TryGetValue(pStrucItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }
                    // Columns are tab-separated and each row ends with CRLF, including the last
                    // one.
                    if (j < anIndex.Count - 1) sb.Append("\t");
                    else
                        sb.Append("\r\n");
                }
            }

            // Resets attributes such as read-only so the StreamWriter can overwrite the file.
            if (System.IO.File.Exists(this.filePath)) System.IO.File.SetAttributes(this.filePath, System.IO.FileAttributes.Normal);
            // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark, and false
            // overwrites any existing content.
            StreamWriter sw = new StreamWriter(this.filePath, false, System.Text.Encoding.Unicode);

            sw.Write(sb);
            sw.Close();
            sw.Dispose();

        }

        //获取数据
        public StrucCTblAura Get(int nAuraID)
        {
            // A missing ID yields null, which _AddItem relies on to detect repeats.
            if (m_hTblAura.ContainsKey(nAuraID))
                return m_hTblAura[nAuraID];
            else
                return null;
        }

        //添加数据
        public bool _AddItem(int nAuraID, StrucCTblAura poItem)
        {
            if (Get(nAuraID) != null)
            {
                // The UInt32 cast shows negative IDs as large numbers; ID -1 is logged as
                // 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nAuraID {1} repeat", m_strFile, (UInt32)nAuraID));
                return false;
            }

            m_hTblAura.Add(nAuraID, poItem);
            return true;
        }
    }

}
