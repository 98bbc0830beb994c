/*
 * Loads the guild PK score reward table, one row per Score with its Reward text, into
 * m_hTblGuildPkScoreReward, and can write it back to the text file it came from. LoadFromFile
 * takes bytes stored by PreLoadFileBundle or reads them itself, maps header columns by name,
 * parses each data row and adds it through _AddItem, which rejects repeated scores. SaveToFile
 * rebuilds the file from the two kept header lines and the stored rows, using spaceList and
 * cellList to restore empty and unknown cells.
 */
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;

namespace Tableload
{
    /// <summary>
    /// One reward row. Deserialize must read in the order Serialize writes: a 32-bit Score, then
    /// the Reward string through GameData.DataUtil.
    /// </summary>
    [Serializable]
    public class StrucCTblGuildPkScoreReward
    {
        public int m_nScore;
        public string m_strReward;

        public StrucCTblGuildPkScoreReward()
        {
            m_nScore = 0;
            m_strReward = "";
        }

        public void Deserialize(BinaryReader br)
        {
            m_nScore = br.ReadInt32();
            m_strReward = GameData.DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(this.m_nScore);
            GameData.DataUtil.Write(bw, this.m_strReward);
        }
    }

    public class CTblGuildPkScoreReward
    {
        /// <summary>
        /// Rows by Score, each score at most once.
        /// </summary>
        public Dictionary<int, StrucCTblGuildPkScoreReward> m_hTblGuildPkScoreReward = new Dictionary<int, StrucCTblGuildPkScoreReward>();
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Save target, set only when LoadFromFile reads the bytes itself.
        /// </summary>
        private string filePath;
        /// <summary>
        /// All lines of the loaded file; the save writes indexes 0 and 1 back unchanged.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// For each row, the positions whose cell was empty on load.
        /// </summary>
        private Dictionary<StrucCTblGuildPkScoreReward, List<int>> spaceList = new Dictionary<StrucCTblGuildPkScoreReward, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblGuildPkScoreReward, string[]> cellList = new Dictionary<StrucCTblGuildPkScoreReward, string[]>();
        public static string m_strFile = "gamedata/tbdata/table/guildpkscorereward";
        public StringBuilder sb;
        /// <summary>
        /// Pending bytes, set back to null after every load, whether it succeeds or fails.
        /// </summary>
        private byte[] textBytes;
        public List<string> keyList = new List<string> {"Score","Reward" };

        /// <summary>
        /// Fetches the bytes asynchronously. Call LoadFromFile after the callback fires so it
        /// parses them.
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
        /// Clears and rebuilds all state from the table. Returns false when there are no bytes or a
        /// Score repeats, leaving earlier rows loaded.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblGuildPkScoreReward.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string sAreaFile = m_strFile.Replace("$area$", area);

            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sAreaFile);
                // With path "data/", this gives data/tbdata/table/guildpkscorereward.txt.
                filePath = path + sAreaFile.Substring(9) + ".txt";
            }

            if (textBytes == null) return false;

            Stream pStream = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(pStream);

            string sLine = reader.ReadLine();
            oVecLines.Add(sLine);

            while (sLine != null)
            {
                // Reading stops at the first null. Every non-null line, blank or not, is kept, so
                // the save has the original header lines at indexes 0 and 1.
                sLine = reader.ReadLine();
                if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (sLine != null) oVecLines.Add(sLine);
            }
            reader.Close();

            // Header line. A column count unlike keyList's only logs.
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

            // Error logs give rows as i + 1, so the line at index 4 is logged as row 5.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var strs = oVecLines[(int)i].Split('\t');
                var pBase = new StrucCTblGuildPkScoreReward();
                for (int nTmp = 0, _nMax = strs.Length; nTmp < _nMax; nTmp++)
                {
                    var str = strs[nTmp];
                    if (nTmp > (anIndex.Count - 1))
                        continue;
                    switch (anIndex[nTmp])
                    {
                        case "Score":
                            if (str.Length > 0)
                            {
                                // A non-numeric cell logs an error and leaves Score at 0.
                                if (!int.TryParse(str, out pBase.m_nScore))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nScore");
                                }
                            } else
                            {
                                // An empty Score becomes key 0 and is remembered as empty for the
                                // save. Only one such row can load, since the next one repeats key
                                // 0.
                                pBase.m_nScore = 0;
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
                        case "Reward":
                            // Reward is taken as written, empty included, and is not recorded in
                            // spaceList.
                            if (indexs.Length > nTmp)
                            {
                                pBase.m_strReward = str;
                            }
                            break;
                        case "NODEFINE":
                            cellList[pBase] = strs;
                            break;
                    }
                }
                // A repeated Score stops the load here.
                if (!_AddItem(pBase.m_nScore, pBase))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Default, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;
            return true;
        }

        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // One line per stored row, with cells in header order.
            foreach (var poLevel in m_hTblGuildPkScoreReward)
            {
                var pBase = poLevel.Value;
                List<int> arlInfo;
                bool bEmpty = spaceList.TryGetValue(pBase, out arlInfo);
                for (int i = 0, imax = anIndex.Count; i < imax; i++)
                {
                    // A cell that was empty on load stays empty on save.
                    if ((bEmpty && arlInfo.Contains(i)))
                    {
                        sb.Append("");
                    } else
                    {
                        switch (anIndex[i])
                        {
                            case "Score":
                                sb.Append(pBase.m_nScore.ToString());
                                break;
                            case "Reward":
                                sb.Append(pBase.m_strReward.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // An unknown column takes its cell from the row's stored copy, or
                                // stays empty when that copy is too short.
                                if (cellList.TryGetValue(pBase, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    if (i < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Attributes are reset before the UTF-16 overwrite, so a read-only file can be
            // replaced.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            var output = new StreamWriter(filePath, false, Encoding.Unicode);
            output.Write(sb);
            output.Close();
            output.Dispose();
        }

        /// <summary>
        /// Returns the row with this Score, or null.
        /// </summary>
        public StrucCTblGuildPkScoreReward Get(int nScore)
        {
            if (m_hTblGuildPkScoreReward.ContainsKey(nScore)) return m_hTblGuildPkScoreReward[nScore];
            return null;
        }

        public bool _AddItem(int nScore, StrucCTblGuildPkScoreReward poItem)
        {
            if (Get(nScore) != null)
            {
                // Negative scores print unsigned in this message, for example -1 as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nScore {1} repeat", m_strFile, ((uint)nScore)));
                return false;
            }
            m_hTblGuildPkScoreReward.Add(nScore, poItem);
            return true;
        }
    }
}
