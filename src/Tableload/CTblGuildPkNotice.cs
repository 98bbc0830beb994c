/*
 * Loads the guild PK notice table into m_hTblGuildPkNotice, where one GuildPkType can own several
 * rows kept as a list, and can write it back to its text file. The header line maps column
 * positions to names, spaceList remembers empty cells per row, and cellList keeps the cells of
 * rows with unknown columns. _AddItem attaches a row whose GuildPkType is empty or 0 to the last
 * key that started a group, which is tracked in the static m_nLastKey. SaveToFile writes each
 * group back with the key only on its first row, so the saved file groups the same way when read
 * again.
 */
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;

namespace Tableload
{
    /// <summary>
    /// One notice row. Deserialize reads fields in the order Serialize writes them: two 32-bit
    /// integers, then three strings through GameData.DataUtil. Changing one order without the other
    /// misreads every later field.
    /// </summary>
    [Serializable]
    public class StrucCTblGuildPkNotice
    {
        public int m_nGuildPkType;
        public int m_nNoticeType;
        public string m_strDesc;
        public string m_strTimePoint;
        public string m_strInfo;

        /// <summary>
        /// Strings start empty rather than null, so SaveToFile can call ToString on them for rows
        /// that lack those cells.
        /// </summary>
        public StrucCTblGuildPkNotice()
        {
            m_nGuildPkType = 0;
            m_nNoticeType = 0;
            m_strDesc = "";
            m_strTimePoint = "";
            m_strInfo = "";
        }

        public void Deserialize(BinaryReader br)
        {
            m_nGuildPkType = br.ReadInt32();
            m_nNoticeType = br.ReadInt32();
            m_strDesc = GameData.DataUtil.ReadString(br);
            m_strTimePoint = GameData.DataUtil.ReadString(br);
            m_strInfo = GameData.DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(this.m_nGuildPkType);
            bw.Write(this.m_nNoticeType);
            GameData.DataUtil.Write(bw, this.m_strDesc);
            GameData.DataUtil.Write(bw, this.m_strTimePoint);
            GameData.DataUtil.Write(bw, this.m_strInfo);
        }
    }

    public class CTblGuildPkNotice
    {
        /// <summary>
        /// Rows grouped by GuildPkType, in file order within each list.
        /// </summary>
        public Dictionary<int, List<StrucCTblGuildPkNotice>> m_hTblGuildPkNotice = new Dictionary<int, List<StrucCTblGuildPkNotice>>();
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        private string filePath;
        private List<string> oVecLines;
        /// <summary>
        /// For each row, the positions of its empty integer cells, which the save writes back
        /// empty.
        /// </summary>
        private Dictionary<StrucCTblGuildPkNotice, List<int>> spaceList = new Dictionary<StrucCTblGuildPkNotice, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblGuildPkNotice, string[]> cellList = new Dictionary<StrucCTblGuildPkNotice, string[]>();
        public static string m_strFile = "gamedata/tbdata/table/guildpknotice";
        public StringBuilder sb;
        private byte[] textBytes;
        public List<string> keyList = new List<string> {"GuildPkType","NoticeType","Desc","TimePoint","Info" };
        /// <summary>
        /// Last key that started a group, used to attach continuation rows. It is static, so all
        /// instances share it, and LoadFromFile does not reset it.
        /// </summary>
        public static int m_nLastKey = 0;

        /// <summary>
        /// Starts an async fetch of the bytes. If LoadFromFile runs after the callback, it parses
        /// these bytes instead of reading the file itself.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string sAreaFile = m_strFile.Replace("$area$", area);

            tablemgr.Instance.tableHelper.LoadBundleFileAsync(sAreaFile, (byte[] bytes) => {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        /// <summary>
        /// Replaces all loaded state with the parsed table. Returns false when no bytes are found
        /// or _AddItem rejects a row; rows added before that stay loaded.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblGuildPkNotice.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string sAreaFile = m_strFile.Replace("$area$", area);

            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sAreaFile);
                // filePath is path, plus the table name without its first 9 characters
                // (gamedata/), plus .txt. It is set only when the bytes are read here.
                filePath = path + sAreaFile.Substring(9) + ".txt";
            }

            if (textBytes == null) return false;

            Stream pStream = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(pStream);

            string sLine = reader.ReadLine();
            oVecLines.Add(sLine);

            while (sLine != null)
            {
                sLine = reader.ReadLine();
                if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (sLine != null) oVecLines.Add(sLine);
            }
            reader.Close();

            // Column names come from the second line. A count that differs from keyList only logs.
            string[] indexs = oVecLines[1].Split('\t');
            if (indexs.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Default, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < indexs.Length; i++)
            {
                var strKey = indexs[i];
                if (!keyList.Contains(strKey))
                {
                    LSLog.Log(LSLogTag.Default, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, indexs[i]));
                    // An unrecognised header keeps its position under the name NODEFINE.
                    strKey = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = strKey;
                } else
                {
                    anIndex.Add((int)i, strKey);
                }
            }

            // Parsing starts at index 2, past the first line and the header. Whitespace-only lines
            // are skipped.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var strs = oVecLines[(int)i].Split('\t');
                var pBase = new StrucCTblGuildPkNotice();
                for (int nTmp = 0, _nMax = strs.Length; nTmp < _nMax; nTmp++)
                {
                    var str = strs[nTmp];
                    // Extra cells past the header are ignored.
                    if (nTmp > (anIndex.Count - 1))
                        continue;
                    switch (anIndex[nTmp])
                    {
                        case "GuildPkType":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out pBase.m_nGuildPkType))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGuildPkType");
                                }
                            } else
                            {
                                // An empty GuildPkType becomes 0, which _AddItem treats as a
                                // continuation of the previous group. The column position is
                                // recorded so the save leaves the cell empty.
                                pBase.m_nGuildPkType = 0;
                                List<int> arlInfo;
                                if (spaceList.TryGetValue(pBase, out arlInfo))
                                {
                                    arlInfo.Add(nTmp);
                                } else
                                {
                                    arlInfo = new List<int>();
                                    arlInfo.Add(nTmp);
                                    spaceList.Add(pBase, arlInfo);
                                }
                            }
                            break;
                        case "NoticeType":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out pBase.m_nNoticeType))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNoticeType");
                                }
                            } else
                            {
                                // An empty NoticeType is stored as 0 but remembered as empty for
                                // the save.
                                pBase.m_nNoticeType = 0;
                                List<int> arlInfo;
                                if (spaceList.TryGetValue(pBase, out arlInfo))
                                {
                                    arlInfo.Add(nTmp);
                                } else
                                {
                                    arlInfo = new List<int>();
                                    arlInfo.Add(nTmp);
                                    spaceList.Add(pBase, arlInfo);
                                }
                            }
                            break;
                        case "Desc":
                            // String cells are stored exactly as written, empty ones included, and
                            // are not tracked in spaceList.
                            if (indexs.Length > nTmp)
                            {
                                pBase.m_strDesc = str;
                            }
                            break;
                        case "TimePoint":
                            if (indexs.Length > nTmp)
                            {
                                pBase.m_strTimePoint = str;
                            }
                            break;
                        case "Info":
                            if (indexs.Length > nTmp)
                            {
                                pBase.m_strInfo = str;
                            }
                            break;
                        case "NODEFINE":
                            // Keeps the whole split row for the NODEFINE cells.
                            cellList[pBase] = strs;
                            break;
                    }
                }
                // Example: rows with GuildPkType 5, empty and 7 give key 5 with two rows and key 7
                // with one. _AddItem sets the empty row's m_nGuildPkType to 5.
                if (!_AddItem(pBase.m_nGuildPkType, pBase))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Default, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the two header lines back, then every row of every group, and overwrites filePath
        /// as UTF-16. Returns without writing when filePath is empty. It needs a prior load for
        /// oVecLines and anIndex.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var _pBases in m_hTblGuildPkNotice)
            {
                for (int n = 0; n < _pBases.Value.Count; n++)
                {
                    var pBase = _pBases.Value[n];
                    List<int> arlInfo;
                    bool bEmpty = spaceList.TryGetValue(pBase, out arlInfo);
                    for (int i = 0, imax = anIndex.Count; i < imax; i++)
                    {
                        // The first cell of a group's first row is never blanked from spaceList;
                        // every other recorded empty cell is written empty.
                        if ((n != 0 || i != 0) && bEmpty && arlInfo.Contains(i))
                        {
                            sb.Append("");
                        } else
                        {
                            switch (anIndex[i])
                            {
                                case "GuildPkType":
                                    // Only the first row of a group writes the key, and later rows
                                    // leave that cell empty so they read back into the same group.
                                    // Example: key 5 with two rows is written as 5, then an empty
                                    // cell.
                                    if (n == 0) sb.Append(pBase.m_nGuildPkType.ToString());
                                    else
                                        sb.Append("");
                                    break;
                                case "NoticeType":
                                    sb.Append(pBase.m_nNoticeType.ToString());
                                    break;
                                case "Desc":
                                    sb.Append(pBase.m_strDesc.ToString());
                                    break;
                                case "TimePoint":
                                    sb.Append(pBase.m_strTimePoint.ToString());
                                    break;
                                case "Info":
                                    sb.Append(pBase.m_strInfo.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // A cell missing from the stored row is written empty.
                                    if (cellList.TryGetValue(pBase, out cells) && i < cells.Length) sb.Append(cells[i]);
                                    break;
                            }
                        }
                        // Each row gets anIndex.Count cells separated by tabs and ends with CRLF.
                        if (i < anIndex.Count - 1) sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // Clears read-only and other attributes so the overwrite does not fail on them.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            var output = new StreamWriter(filePath, false, Encoding.Unicode);
            output.Write(sb);
            output.Close();
            output.Dispose();
        }

        /// <summary>
        /// Returns the stored list itself, so adding to it, as _AddItem does, changes the group.
        /// Returns null when the key is absent.
        /// </summary>
        public List<StrucCTblGuildPkNotice> Get(int nGuildPkType)
        {
            if (m_hTblGuildPkNotice.ContainsKey(nGuildPkType)) return m_hTblGuildPkNotice[nGuildPkType];
            return null;
        }

        public bool _AddItem(int nGuildPkType, StrucCTblGuildPkNotice poItem)
        {
            // A key of 0 means this row continues the last group. The load fails if no group was
            // started or that key is missing from the current dictionary; otherwise the row takes
            // that key and joins its list.
            if (nGuildPkType == 0)
            {
                nGuildPkType = m_nLastKey;
                if (nGuildPkType == 0 || Get(nGuildPkType) == null)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nGuildPkType = nGuildPkType;
                Get(nGuildPkType).Add(poItem);
                return true;
            }
            // A non-zero key that already has a group fails the load, so a group's rows must be
            // contiguous in the file: keys 5, 7, 5 are rejected.
            if (Get(nGuildPkType) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nGuildPkType:{1} is repeated!", m_strFile, nGuildPkType));
                return false;
            }
            var objs = new List<StrucCTblGuildPkNotice>();
            objs.Add(poItem);
            m_hTblGuildPkNotice.Add(nGuildPkType, objs);
            // Only a new group updates m_nLastKey, so continuation rows attach to the most recent
            // group start.
            m_nLastKey = nGuildPkType;
            return true;
        }
    }
}
