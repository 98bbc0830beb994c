using Tableload;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using LitJson;
using System.Xml.Serialization;

namespace Tableload
{
#if OTHER_VERSION
    // Another copy of StrucCTblRobotBuddy (the row with Serialize/Deserialize in StrucCTblRobotBuddy.cs is built).
    [Serializable]
    public class StrucCTblRobotBuddy
    {
        public int m_nLevel;
        public string m_strBuddyList;
        public StrucCTblRobotBuddy()
        {
            m_nLevel = 0;
            m_strBuddyList = "";
        }

    };
#endif

    /// <summary>
    /// Table of robot buddy lists keyed by level, loaded from a tab-separated file whose first line
    /// is kept as is and whose second line names the columns.
    /// </summary>
    public class CTblRobotBuddy
    {
        public Dictionary<int, StrucCTblRobotBuddy> m_hTblRobotBuddy = new Dictionary<int, StrucCTblRobotBuddy>();
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Keyed by record instance, so each entry lists the column indexes of one row's blank
        /// integer cells; SaveToFile writes those cells back blank instead of as 0.
        /// </summary>
        Dictionary<StrucCTblRobotBuddy, List<int>> spaceList = new Dictionary<StrucCTblRobotBuddy, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblRobotBuddy, string[]> cellList = new Dictionary<StrucCTblRobotBuddy, string[]>();
        private string filePath;
        public List<string> keyList = new List<string>() {"Level","BuddyList" };
        public static string m_strFile = "gamedata/tbdata/table/robotbuddy";
        private List<string> oVecLines;//每行字符串
        public StringBuilder sb;
        private byte[] textBytes;

        /**
        * @brief 预加载bundle
        */
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // The path holds no "$area$" token, so the area argument leaves the name unchanged.
            string fileName = m_strFile.Replace("$area$", area);
            // Bytes arriving here are consumed by the next LoadFromFile, which then skips its own
            // file read and leaves filePath as it was.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
            {
                this.textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        //读取表格文件
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Both tables and anIndex are cleared before parsing.
            m_hTblRobotBuddy.Clear();
            anIndex.Clear();

            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();

            //使用资源加载表格
            string fileName = m_strFile.Replace("$area$", area);
            // filePath is set only when the text is read here, so a load from preloaded bundle
            // bytes gives SaveToFile no target unless an earlier load set one.
            if (textBytes == null) {
                this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Substring(9) drops the first nine characters of the name, so the saved path is
                // relative to the "gamedata/" prefix, e.g. "tbdata/table/robotbuddy.txt".
                filePath = path + fileName.Substring(9) + ".txt";
            }
            if (this.textBytes == null)
            {
                return false;
            }

            Stream s = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(s);
            string sLine = reader.ReadLine();
            // The first line is stored even when null, so an empty file makes the header lookup
            // below fail.
            oVecLines.Add(sLine);
            while (sLine != null)
            {
                sLine = reader.ReadLine();
                // Blank rows are logged and still kept, but the row parser skips them.
                if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (sLine != null)
                    oVecLines.Add(sLine);
            }
            reader.Close();

            // Line 0 is only carried through to the save; line 1 holds the column names that map
            // each cell to a field.
            string[] strIndexList = oVecLines[1].Split(new Char[] { '\t' });
            if (strIndexList.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Default, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            for (uint i = 0; i < strIndexList.Length; ++i)
            {
                string str = strIndexList[i];
                // Unknown columns map to "NODEFINE" so their cells are kept on load and written
                // back on save.
                if (!keyList.Contains(str))
                {
                    LSLog.Log(LSLogTag.Default, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strIndexList[i]));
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

            // Data starts on the third line; the logged row number i + 1 is the 1-based line in
            // the file.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] strList = oVecLines[(int)i].Split(new Char[] { '\t' });
                StrucCTblRobotBuddy vRecord = new StrucCTblRobotBuddy();
                for (int j = 0, count = strList.Length; j < count; ++j)
                {
                    string str = strList[j];
                    // Cells beyond the header's width are ignored.
                    if (j > anIndex.Count - 1) continue;
                    switch (anIndex[j])
                    {
                        case "Level":
                            if (str.Length > 0)
                            {
                                // On a parse failure TryParse leaves 0 in the field and only a log
                                // line is written; the row is still added.
                                if (!Int32.TryParse(str, out vRecord.m_nLevel))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
                                }
                            }
                            else
                            {
                                // A blank Level cell becomes key 0 and is remembered so the save
                                // writes it blank again.
                                vRecord.m_nLevel = 0;
                                List<int> list;
                                if (spaceList.TryGetValue(vRecord, out list))
                                {
                                    list.Add(j);
                                }
                                else
                                {
                                    list = new List<int>();
                                    list.Add(j);
                                    spaceList.Add(vRecord, list);
                                }
                            }
                            break;
                        case "BuddyList":
                            if (strIndexList.Length > j)
                            {
                                vRecord.m_strBuddyList = str;
                            }
                            break;
                        case "NODEFINE":
                            cellList[vRecord] = strList;
                            break;
                        default:
                            break;
                    }
                }

                // A repeated level aborts the whole load with false, leaving the rows read so far
                // in the table.
                if (!_AddItem(vRecord.m_nLevel, vRecord))
                {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.Default, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Dropping the bytes makes the next load read the file again instead of reusing this
            // buffer.
            textBytes = null;
            return true;
        }

        //保存表格文件
        public void SaveToFile()
        {
            // Without a path from a direct file load there is nowhere to write, so nothing is
            // saved.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new System.Text.StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows are written in dictionary order, not necessarily the order they had in the
            // file.
            foreach (var kv in m_hTblRobotBuddy)
            {
                StrucCTblRobotBuddy vRecord = kv.Value;

                List<int> list;
                bool isSpace = spaceList.TryGetValue(vRecord, out list);
                for (int i = 0, count = anIndex.Count; i < count; ++i)
                {
                    if (isSpace && list.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "Level":
                                sb.Append(vRecord.m_nLevel.ToString());
                                break;
                            case "BuddyList":
                                sb.Append(vRecord.m_strBuddyList.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(vRecord, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            default:
                                break;
                        }
                    }


                    // Fields are tab-separated and each row ends with CRLF, whatever line endings
                    // the source used.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // The read-only flag is cleared first so the overwrite below can open the file; this
            // is skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The file is rewritten as UTF-16 with a byte-order mark.
            StreamWriter outstream = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            outstream.Write(sb);
            outstream.Close();
            outstream.Dispose();
        }

        public StrucCTblRobotBuddy Get(int nLevel)
        {
            if (m_hTblRobotBuddy.ContainsKey(nLevel))
                return m_hTblRobotBuddy[nLevel];
            else
                return null;
        }

        /// <summary>
        /// Returns false and logs on a duplicate level so the caller can stop the load; the key is
        /// logged as unsigned, so -1 shows as 4294967295.
        /// </summary>
        public bool _AddItem(int nLevel, StrucCTblRobotBuddy poItem)
        {
            if (Get(nLevel) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)nLevel));
                return false;
            }

            m_hTblRobotBuddy.Add(nLevel, poItem);
            return true;
        }
    };



}
