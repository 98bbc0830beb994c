/*
 * Covers the header table. StrucCTblHeader is one row with a binary Serialize/Deserialize pair,
 * and CTblHeader loads a tab-separated text file into a map of rows keyed by TemplateId and can
 * write it back. LoadFromFile takes its bytes from PreLoadFileBundle's buffer, or reads the file
 * through the table helper. It maps columns by the key names on the second line and hands each
 * parsed row to _AddItem, which rejects repeated keys. spaceList and cellList are filled during
 * the load and let SaveToFile restore blank integer cells and unknown-column cells.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload
{
    [System.Serializable]
    public class StrucCTblHeader
    {
        /// <summary>
        /// These defaults stay when a line has fewer cells than the header, or when a column is
        /// absent from the header.
        /// </summary>
        public StrucCTblHeader()
        {
            m_nTemplateId = 0;
            m_strName = "";
            m_strNameTips = "";
            m_nType = 0;
            m_nSourceId = 0;
            m_strDescription = "";
            m_strIcon = "";
        }

        /// <summary>
        /// Reads the fields in the order Serialize writes them. The stream carries no field names,
        /// so the two methods must change together. Integers use BinaryReader's 4-byte
        /// little-endian form, and strings go through DataUtil in both directions.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nTemplateId = br.ReadInt32();
            m_strName = GameData.DataUtil.ReadString(br);
            m_strNameTips = GameData.DataUtil.ReadString(br);
            m_nType = br.ReadInt32();
            m_nSourceId = br.ReadInt32();
            m_strDescription = GameData.DataUtil.ReadString(br);
            m_strIcon = GameData.DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nTemplateId);
            GameData.DataUtil.Write(bw, m_strName);
            GameData.DataUtil.Write(bw, m_strNameTips);
            bw.Write(m_nType);
            bw.Write(m_nSourceId);
            GameData.DataUtil.Write(bw, m_strDescription);
            GameData.DataUtil.Write(bw, m_strIcon);
        }

        /// ID
        public int m_nTemplateId;

        /// 名称
        public string m_strName;

        /// 名称描述
        public string m_strNameTips;

        /// 类型
        public int m_nType;

        /// 玩法Id
        public int m_nSourceId;

        /// 描述
        public string m_strDescription;

        /// 图标
        public string m_strIcon;
    }

    public class CTblHeader
    {
        /// <summary>
        /// Holds one row per TemplateId. A line whose TemplateId cell is blank or not a number is
        /// stored under 0, and a second such line fails the load.
        /// </summary>
        public Dictionary<int, StrucCTblHeader> m_hTblHeader = new Dictionary<int, StrucCTblHeader>();
        /// <summary>
        /// The default path holds no $area$ token, so the area argument leaves it unchanged.
        /// LoadFromFile's Substring(9) strips the leading "gamedata/".
        /// </summary>
        static public string m_strFile = "gamedata/tbdata/table/header";

        /// <summary>
        /// Maps column position to key. It is cleared at the start of each load.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Positions of the empty integer cells, per row. StrucCTblHeader is a class without an
        /// Equals override, so each row object is its own key.
        /// </summary>
        Dictionary<StrucCTblHeader, List<int>> spaceList = new Dictionary<StrucCTblHeader, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblHeader, string[]> cellList = new Dictionary<StrucCTblHeader, string[]>();
        /// <summary>
        /// The column names the loader parses. A header name not in this list is treated as
        /// NODEFINE and passed through unparsed.
        /// </summary>
        public List<string> keyList = new List<string>
                          {
                              "TemplateId",
"Name",
"NameTips",
"Type",
"SourceId",
"Description",
"Icon",
                          };
        /// <summary>
        /// Set only when LoadFromFile reads from disk. If every load used preloaded bytes it stays
        /// empty, and SaveToFile does nothing.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        public System.Text.StringBuilder sb;
        /// <summary>
        /// Bytes for the next load. PreLoadFileBundle may fill this buffer; otherwise LoadFromFile
        /// fills it from disk.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Stores the helper's bytes for the next LoadFromFile and passes m_strFile to the
        /// callback. A load that runs before the bytes arrive reads the file itself.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string bundlePath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(bundlePath, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Clears every map first, so the table holds only this file's rows; a load that stops at a
        /// rejected row keeps the rows before it. Unlike the guild table, every line must carry its
        /// own key.
        /// </summary>
        public bool LoadFromFile(
            string path = "",
            string area = "land")
        {
            m_hTblHeader.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string real_file = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, real_file);
                // With path "root/", this gives "root/tbdata/table/header.txt".
                filePath = path + real_file.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;

            // note 读取txt
            Stream s = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(s);

            string textStr = sr.ReadLine();

            // Storing the first line before the loop keeps each oVecLines index equal to the file
            // line number minus one.
            oVecLines.Add(textStr);
            while (textStr != null)
            {
                textStr = sr.ReadLine();
                // A blank line is logged and kept in oVecLines, but skipped as a row.
                if (textStr != null && String.IsNullOrEmpty(textStr.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (textStr != null)
                    oVecLines.Add(textStr);
            }
            sr.Close();

            // note 检查表是否被更改
            string[] oKeys = oVecLines[1].Split('\t');
            // A width mismatch is only logged. Columns are matched by name below, so reordered
            // columns still load correctly.
            if (oKeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.ConfigLoad, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i2 = 0; i2 < oKeys.Length; i2++)
            {
                string key = oKeys[i2];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.ConfigLoad, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, oKeys[i2]));
                    key = "NODEFINE";
                }

                if (anIndex.ContainsKey((int)i2))
                {
                    anIndex[(int)i2] = key;
                }
                else
                {
                    anIndex.Add((int)i2, key);
                }
            }

            // note 读取每行
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // Rows start at index 2. Skipped lines stay in oVecLines, so i + 1 in error
                // messages is the 1-based file line.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] oVec = oVecLines[(int)i].Split('\t');

                StrucCTblHeader oItem = new StrucCTblHeader();

                // note 读取每列
                for (int j = 0, max = oVec.Length; j < max; j++)
                {
                    string sVec = oVec[j];
                    // Cells past the header's width have no key and are neither parsed nor saved.
                    if (j > anIndex.Count - 1)
                        continue;
                    switch (anIndex[j])
                    {
                        case "TemplateId":
                            {
                                // A blank TemplateId becomes 0 and is recorded so the save writes
                                // it blank. Non-numeric text is logged and also leaves 0 through
                                // int.TryParse. Either way, _AddItem stores the row under key 0.
                                if (sVec.Length > 0)
                                {
                                    if (!int.TryParse(sVec, out oItem.m_nTemplateId))
                                    {
                                        if (!string.IsNullOrEmpty(sVec)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nTemplateId");
                                    }
                                }
                                else
                                {
                                    oItem.m_nTemplateId = 0;

                                    List<int> listSpace;
                                    if (spaceList.TryGetValue(oItem, out listSpace))
                                    {
                                        listSpace.Add(j);
                                    }
                                    else
                                    {
                                        listSpace = new List<int>();
                                        listSpace.Add(j);
                                        spaceList.Add(oItem, listSpace);
                                    }
                                }
                            }
                            break;
                        case "Name":
                            {
                                if (oKeys.Length > j)
                                {
                                    // String cells are copied unchanged, and an empty cell stays
                                    // an empty string, so string columns need no spaceList entry.
                                    oItem.m_strName = sVec;
                                }
                            }
                            break;
                        case "NameTips":
                            {
                                if (oKeys.Length > j)
                                {
                                    oItem.m_strNameTips = sVec;
                                }
                            }
                            break;
                        case "Type":
                            {
                                if (sVec.Length > 0)
                                {
                                    if (!int.TryParse(sVec, out oItem.m_nType))
                                    {
                                        if (!string.IsNullOrEmpty(sVec)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nType");
                                    }
                                }
                                else
                                {
                                    oItem.m_nType = 0;

                                    List<int> listSpace;
                                    if (spaceList.TryGetValue(oItem, out listSpace))
                                    {
                                        listSpace.Add(j);
                                    }
                                    else
                                    {
                                        listSpace = new List<int>();
                                        listSpace.Add(j);
                                        spaceList.Add(oItem, listSpace);
                                    }
                                }
                            }
                            break;
                        case "SourceId":
                            {
                                if (sVec.Length > 0)
                                {
                                    if (!int.TryParse(sVec, out oItem.m_nSourceId))
                                    {
                                        if (!string.IsNullOrEmpty(sVec)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nSourceId");
                                    }
                                }
                                else
                                {
                                    oItem.m_nSourceId = 0;

                                    List<int> listSpace;
                                    if (spaceList.TryGetValue(oItem, out listSpace))
                                    {
                                        listSpace.Add(j);
                                    }
                                    else
                                    {
                                        listSpace = new List<int>();
                                        listSpace.Add(j);
                                        spaceList.Add(oItem, listSpace);
                                    }
                                }
                            }
                            break;
                        case "Description":
                            {
                                if (oKeys.Length > j)
                                {
                                    oItem.m_strDescription = sVec;
                                }
                            }
                            break;
                        case "Icon":
                            {
                                if (oKeys.Length > j)
                                {
                                    oItem.m_strIcon = sVec;
                                }
                            }
                            break;
                        case "NODEFINE":
                            {
                                // The whole split line is kept. The save then reads each unknown
                                // column back from it by position.
                                cellList[oItem] = oVec;
                            }
                            break;
                        default:
                            break;
                    }
                }

                // A repeated key stops the load here with false, after the buffer is dropped.
                if (!_AddItem(oItem.m_nTemplateId, oItem))
                {
                    // note 第一个主键为空？
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.ConfigLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // The buffer is cleared here and on a failed row above. The next load reads from disk
            // unless it is preloaded again.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the two stored header lines, then each row in the dictionary's enumeration order
        /// with anIndex.Count tab-separated cells. Blank source lines are dropped, and every row is
        /// written at the header's width. It needs a prior LoadFromFile that read from disk.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new System.Text.StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var kv in m_hTblHeader)
            {
                var val = kv.Value;
                List<int> listSpace;
                bool isSpace = spaceList.TryGetValue(val, out listSpace);
                for (int j = 0, max = anIndex.Count; j < max; j++)
                {
                    // Unlike the guild table, there is no first-row exception here: every recorded
                    // blank is written empty, TemplateId included.
                    if (isSpace && listSpace.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                        switch (anIndex[j])
                        {
                            case "TemplateId":
                                {
                                    sb.Append(val.m_nTemplateId.ToString());
                                }
                                break;
                            case "Name":
                                {
                                    sb.Append(val.m_strName.ToString());
                                }
                                break;
                            case "NameTips":
                                {
                                    sb.Append(val.m_strNameTips.ToString());
                                }
                                break;
                            case "Type":
                                {
                                    sb.Append(val.m_nType.ToString());
                                }
                                break;
                            case "SourceId":
                                {
                                    sb.Append(val.m_nSourceId.ToString());
                                }
                                break;
                            case "Description":
                                {
                                    sb.Append(val.m_strDescription.ToString());
                                }
                                break;
                            case "Icon":
                                {
                                    sb.Append(val.m_strIcon.ToString());
                                }
                                break;
                            case "NODEFINE":
                                {
                                    string[] cells;
                                    // If the row has no stored line, or its line is shorter than
                                    // j, this cell is left empty.
                                    if (cellList.TryGetValue(val, out cells) && j < cells.Length) sb.Append(cells[j]);
                                }
                                break;
                        }
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears a read-only flag before overwriting. It is skipped if the file is not already on
            // disk.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Writes UTF-16 little-endian with a byte order mark and replaces the whole file.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns the stored row object itself, or null for an unknown key.
        /// </summary>
        public StrucCTblHeader Get(int nTemplateId)
        {
            if (m_hTblHeader.ContainsKey(nTemplateId))
                return m_hTblHeader[nTemplateId];
            return null;
        }

        /// <summary>
        /// Any repeated key fails, including a second blank one, which has key 0. The log casts the
        /// key to uint, so a TemplateId of -1 appears as 4294967295.
        /// </summary>
        public bool _AddItem(int nTemplateId, StrucCTblHeader poItem)
        {
            if (Get(nTemplateId) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateId {1} repeat", m_strFile, (uint)nTemplateId));
                return false;
            }

            m_hTblHeader.Add(nTemplateId, poItem);
            return true;
        }
    }
}
