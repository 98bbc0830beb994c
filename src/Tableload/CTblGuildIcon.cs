/*
 * Loads a tab-separated guild icon table into a map keyed by icon index, and can write that map
 * back out as text. The bytes come from PreLoadFileBundle's async callback or, if none are
 * waiting, from a direct read inside LoadFromFile. Either way they are parsed once and then
 * dropped. The first two lines are kept word for word as headers, and the second one names the
 * columns; anIndex maps each column position to a known name or NODEFINE. During the load,
 * spaceList and cellList record blank cells and cells of unknown columns so that SaveToFile can
 * reproduce them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

//guildicon

namespace Tableload
{
    public class CTblGuildIcon
    {
        /// <summary>
        /// Rows keyed by IconIndex. They are filled only through _AddItem, so each key appears at
        /// most once.
        /// </summary>
        public Dictionary<int, StrucCTblGuildIcon> m_hTblGuildIcon = new Dictionary<int, StrucCTblGuildIcon>();
        public static string m_strFile = @"gamedata/tbdata/table/guildicon";
        /// <summary>
        /// Disk path of the .txt copy that SaveToFile writes. It is set only when LoadFromFile
        /// reads the bytes itself.
        /// </summary>
        string filePath;
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        List<string> oVecLines;
        /// <summary>
        /// Bytes waiting to be parsed. PreLoadFileBundle sets them, and LoadFromFile consumes them
        /// and sets them back to null once parsing ends, on success and on a repeated key.
        /// </summary>
        byte[] textBytes = null;

        public StringBuilder sb;//真正写入的stringbuilder
        /// <summary>
        /// Starts an async bundle load and parks the bytes in textBytes; path is not used. The
        /// caller must wait for callback, which receives m_strFile, before calling LoadFromFile, or
        /// that call reads the file directly instead.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // With the current value of m_strFile, which holds no "$area$", this Replace leaves
            // the path unchanged.
            string assetPath = m_strFile.Replace("$area$", area);

            tablemgr.Instance.tableHelper.LoadBundleFileAsync(assetPath, (bytes) =>
            {
                textBytes = bytes;

                callback?.Invoke(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Both maps and anIndex are cleared so a reload never mixes rows or columns from an
            // earlier load.
            m_hTblGuildIcon.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string filepath = m_strFile.Replace("$area$", area);
            // Preloaded bytes take precedence. Only without them is the file read here and
            // filePath set.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filepath);
                // Substring(9) drops the leading "gamedata/", so path "root/" gives
                // "root/tbdata/table/guildicon.txt".
                filePath = path + filepath.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;

            Stream fs = new MemoryStream(textBytes);

            StreamReader sr = new StreamReader(fs);
            string strLine = sr.ReadLine();
            // Index 0 is stored without checks. SaveToFile writes oVecLines[0] and [1] back
            // unchanged as the two header lines.
            oVecLines.Add(strLine);
            // Blank lines are logged but still kept, so the row numbers in later errors stay true
            // to the file. The data loop then skips them.
            while (strLine != null)
            {
                strLine = sr.ReadLine();
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            sr.Close();

            //********************第二行*********************
            string[] strKeys = oVecLines[1].Split('\t');
            // A mismatch only logs. Loading goes on, and unknown headers map to NODEFINE so their
            // cells are kept for the save.
            if (strKeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            //把第二行的名字和激励加载到anIndex中   int是index，string是名字
            for (UInt32 i = 0; i < strKeys.Length; i++)
            {
                string name = strKeys[i];
                if (!keyList.Contains(name))
                {
                    LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strKeys[i]));
                    name = "NODEFINE";
                }

                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = name;
                }
                else
                {
                    anIndex.Add((int)i, name);
                }
            }

            //*********************真正内容*********************
            for (UInt32 strIndex = 2; strIndex < oVecLines.Count; strIndex++)
            {
                // Data rows start at index 2, after both header lines. strIndex + 1 in the error
                // logs is the 1-based row in the file.
                if (string.IsNullOrEmpty(oVecLines[(int)strIndex].Trim()))
                    continue;
                string[] s = oVecLines[(int)strIndex].Split('\t');

                StrucCTblGuildIcon tblData = new StrucCTblGuildIcon();
                for (int i = 0, max = s.Length; i < max; i++)
                {
                    String oneData = s[i];
                    // Cells past the last header column are dropped, so SaveToFile does not write
                    // them back.
                    if (i > anIndex.Count - 1)
                        break; 

                    switch (anIndex[i])
                    {
                        case "IconIndex":
                            if (oneData.Length > 0)
                            {
                                // TryParse leaves 0 on failure, so "12a" logs an error and the row
                                // is kept with index 0, which SaveToFile then writes as "0".
                                if (!int.TryParse(oneData, out tblData.m_nIconIndex))
                                {
                                    if (!string.IsNullOrEmpty(oneData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, strIndex + 1, "nIconIndex");
                                }
                            }
                            else
                            {
                                // A blank key becomes 0 and its column is noted in spaceList, so
                                // the save writes it blank again rather than "0". Two rows whose
                                // key is blank or 0 collide in _AddItem.
                                tblData.m_nIconIndex = 0;
                                List<int> temp;
                                if(spaceList.TryGetValue(tblData, out temp))
                                {
                                    temp.Add(i);
                                }else
                                {
                                    temp = new List<int>();
                                    temp.Add(i);
                                    spaceList.Add(tblData, temp);
                                }
                            }
                            break;
                        case "Desc":
                            if(s.Length>i)
                            {
                                tblData.m_strDesc = oneData;
                            }
                            break;
                        case "Atlas":
                            if (s.Length > i)
                            {
                                tblData.m_strAtlas = oneData;
                            }
                            break;
                        case "Icon":
                            if(s.Length>i)
                            {
                                tblData.m_strIcon = oneData;
                                
                            }
                            break;
                        case "NODEFINE":
                            // Stores the whole split row. SaveToFile later takes only the cells at
                            // NODEFINE positions from it.
                            cellList[tblData] = s;
                            break;
                    }

                }

                // A repeated key ends the load with false; rows added before it stay in the map.
                if (!_AddItem(tblData.m_nIconIndex, tblData))
                {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, (object)oVecLines.Count, (object)keyList.Count));

            // Dropping the bytes means the next LoadFromFile reads the file again unless
            // PreLoadFileBundle runs first.
            textBytes = null;

            return true;
        }

        public void SaveToFile()
        {
            // Nothing is written unless some earlier LoadFromFile read the file directly, since
            // only that path sets filePath.
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows come out in the map's enumeration order. Columns follow the header order held
            // in anIndex, so the cells line up under the copied header.
            foreach (KeyValuePair<int, StrucCTblGuildIcon> pair in m_hTblGuildIcon)
            {
                StrucCTblGuildIcon oTblData = pair.Value;
                List<int> spaceLocation;
                bool getLocation = spaceList.TryGetValue(oTblData, out spaceLocation);
                for (int i = 0, max = anIndex.Count; i < max; i++)
                {
                    // A cell noted as blank on load is written empty with its separator, so the
                    // file's blank cells stay blank.
                    if(getLocation&&spaceLocation.Contains(i))
                    {
                        sb.Append("");
                        if (i < anIndex.Count - 1) sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                        continue;
                    }
                    switch (anIndex[i])
                    {
                        case "IconIndex":
                            sb.Append(oTblData.m_nIconIndex.ToString());
                            break;
                        case "Desc":
                            sb.Append(oTblData.m_strDesc.ToString());
                            break;
                        case "Atlas":
                            sb.Append(oTblData.m_strAtlas.ToString());
                            break;
                        case "Icon":
                            sb.Append(oTblData.m_strIcon.ToString());
                            break;
                        case "NODEFINE":
                            string[] cells;
                            if (cellList.TryGetValue(oTblData, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                    }
                    // A tab goes between cells and a CRLF after the last one, so every row has
                    // anIndex.Count cells.
                    if (i < anIndex.Count - 1) sb.Append("\t"); else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Resets attributes such as read-only so that the overwrite below is not refused.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Replaces the whole file, writing UTF-16 text through Encoding.Unicode.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        public StrucCTblGuildIcon Get(int nIconIndex)
        {
            // Returns null for a missing key instead of throwing.
            if (m_hTblGuildIcon.ContainsKey(nIconIndex))
                return m_hTblGuildIcon[nIconIndex];
            return null;
        }

        public bool _AddItem(int nIconIndex, StrucCTblGuildIcon poItem)
        {
            StrucCTblGuildIcon IconIndex = Get(nIconIndex);
            if (IconIndex != null)
            {
                // The cast shows a negative key as unsigned, so -1 prints as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nIconIndex {1} repeat", m_strFile, (UInt32)nIconIndex));
                return false;
            }
            m_hTblGuildIcon.Add(nIconIndex, poItem);

            return true;
        }

        //单元格有跳格，写空字符串的Item与哪行行数
        private Dictionary<StrucCTblGuildIcon, List<int>> spaceList = new Dictionary<StrucCTblGuildIcon, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblGuildIcon, string[]> cellList = new Dictionary<StrucCTblGuildIcon, string[]>();
        /// <summary>
        /// The header names this class knows. Their count is checked against the header row, and
        /// only these names get a column other than NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            "IconIndex", "Desc", "Atlas", "Icon", 
        };
    }
}
