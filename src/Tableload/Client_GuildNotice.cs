/*
 * Defines the guild notice record with a binary layout, and a loader that parses the tab-separated
 * notice table into a map keyed by notice type and can write it back as text. The bytes come from
 * PreLoadFileBundle's async callback or, if none are waiting, from a direct read in LoadFromFile,
 * and they are dropped after parsing. anIndex maps each header column to Type, Desc, Info or
 * NODEFINE. spaceList and cellList keep blank and unknown cells so that SaveToFile can rebuild
 * each row under the copied header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

//guildnotice

namespace Tableload
{
    /// <summary>
    /// One notice row: an integer type and two text fields.
    /// </summary>
    [System.Serializable]
    public class StrucCTblGuildNotice
    {
        /// <summary>
        /// The strings start as "", so a row cut short before Desc or Info saves those cells as
        /// empty text.
        /// </summary>
        public StrucCTblGuildNotice()
        {
            m_nType = 0;
            m_strDesc = "";
            m_strInfo = "";
        }
        public int m_nType;		//公告类型 [导出Y类]
        public string m_strDesc;		//描述 [导出Y类]
        public string m_strInfo;		//公告 {param:word} [导出Y类]
        /// <summary>
        /// Reads the type as a little-endian Int32, then the two strings through
        /// DataUtil.ReadString. The order must match Serialize.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nType = br.ReadInt32();
            m_strDesc = GameData.DataUtil.ReadString(br);
            m_strInfo = GameData.DataUtil.ReadString(br);
        }
        /// <summary>
        /// Writes the type and then both strings in the order Deserialize reads them.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nType);
            GameData.DataUtil.Write(bw, m_strDesc);
            GameData.DataUtil.Write(bw, m_strInfo);
        }
    }

    public class CTblGuildNotice
    {
        /// <summary>
        /// Rows keyed by Type. _AddItem refuses a second row with the same type.
        /// </summary>
        public Dictionary<int, StrucCTblGuildNotice> m_hTblGuildNotice = new Dictionary<int, StrucCTblGuildNotice>();
        public static string m_strFile = @"gamedata/tbdata/table/guildnotice";
        string filePath;
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        List<string> oVecLines;
        byte[] textBytes = null;

        public StringBuilder sb;//真正写入的stringbuilder
        /// <summary>
        /// path is not used. The caller must wait for callback before calling LoadFromFile, or that
        /// call reads the file directly.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string assetPath = m_strFile.Replace("$area$", area);

            tablemgr.Instance.tableHelper.LoadBundleFileAsync(assetPath, (bytes) =>
            {
                textBytes = bytes;

                callback?.Invoke(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblGuildNotice.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string filepath = m_strFile.Replace("$area$", area);
            // Preloaded bytes win. Only a direct read sets filePath for SaveToFile.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filepath);
                // Substring(9) strips "gamedata/", so path "root/" gives
                // "root/tbdata/table/guildnotice.txt".
                filePath = path + filepath.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;

            Stream fs = new MemoryStream(textBytes);

            StreamReader sr = new StreamReader(fs);
            string strLine = sr.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = sr.ReadLine();
                // Blank lines are logged and kept so row numbers stay right. A blank line is
                // skipped as a row.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            sr.Close();

            //********************第二行*********************
            string[] strKeys = oVecLines[1].Split('\t');
            // A column-count mismatch only logs. Unknown headers become NODEFINE below, and their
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
                // Data starts at index 2, after both header lines. strIndex + 1 in the logs is the
                // 1-based file row.
                if (string.IsNullOrEmpty(oVecLines[(int)strIndex].Trim()))
                    continue;
                string[] s = oVecLines[(int)strIndex].Split('\t');

                StrucCTblGuildNotice tblData = new StrucCTblGuildNotice();
                for (int i = 0, max = s.Length; i < max; i++)
                {
                    String oneData = s[i];
                    // Cells beyond the header's columns are dropped and are not saved.
                    if (i > anIndex.Count - 1)
                        break; 

                    switch (anIndex[i])
                    {
                        case "Type":
                            if (oneData.Length > 0)
                            {
                                // TryParse leaves 0 on failure, so "a" logs and gives type 0,
                                // which clashes with any other row at type 0.
                                if (!int.TryParse(oneData, out tblData.m_nType))
                                {
                                    if (!string.IsNullOrEmpty(oneData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, strIndex + 1, "nType");
                                }
                            }
                            else
                            {
                                // A blank type becomes key 0 and is noted so the save writes it
                                // blank again.
                                tblData.m_nType = 0;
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
                        // Desc and Info keep the cell text exactly, spaces included. Because lines
                        // are split on tabs, a cell can never hold a tab.
                        case "Desc":
                            if(s.Length>i)
                            {
                                tblData.m_strDesc = oneData;
                            }
                            break;
                        case "Info":
                            if(s.Length>i)
                            {
                                tblData.m_strInfo = oneData;
                            }
                            break;
                        case "NODEFINE":
                            // Stores the whole split row. SaveToFile takes only the NODEFINE
                            // positions from it.
                            cellList[tblData] = s;
                            break;
                    }

                }

                // A repeated type ends the load with false; rows added before it stay in the map.
                if (!_AddItem(tblData.m_nType, tblData))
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
            // Nothing is written when the bytes came only from a preload, since filePath is then
            // unset.
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows come out in the map's enumeration order, with columns in the header order held
            // in anIndex.
            foreach (KeyValuePair<int, StrucCTblGuildNotice> pair in m_hTblGuildNotice)
            {
                StrucCTblGuildNotice oTblData = pair.Value;
                List<int> spaceLocation;
                bool getLocation = spaceList.TryGetValue(oTblData, out spaceLocation);
                for (int i = 0, max = anIndex.Count; i < max; i++)
                {
                    // A cell noted blank on load is written empty with its separator rather than
                    // as "0".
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
                        case "Type":
                            sb.Append(oTblData.m_nType.ToString());
                            break;
                        case "Desc":
                            sb.Append(oTblData.m_strDesc.ToString());
                            break;
                        case "Info":
                            sb.Append(oTblData.m_strInfo.ToString());
                            break;
                        case "NODEFINE":
                            string[] cells;
                            // A NODEFINE cell is written from the stored row at the same position.
                            // A row without one writes an empty cell.
                            if (cellList.TryGetValue(oTblData, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                    }
                    // A tab goes between cells and a CRLF after the last one.
                    if (i < anIndex.Count - 1) sb.Append("\t"); else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Resets attributes such as read-only so that the overwrite is not refused.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Replaces the file with UTF-16 text through Encoding.Unicode.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        public StrucCTblGuildNotice Get(int nType)
        {
            // Returns null for a missing type instead of throwing.
            if (m_hTblGuildNotice.ContainsKey(nType))
                return m_hTblGuildNotice[nType];
            return null;
        }

        public bool _AddItem(int nType, StrucCTblGuildNotice poItem)
        {
            StrucCTblGuildNotice Type = Get(nType);
            if (Type != null)
            {
                // The unsigned cast prints a negative type such as -1 as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nType {1} repeat", m_strFile, (UInt32)nType));
                return false;
            }
            m_hTblGuildNotice.Add(nType, poItem);

            return true;
        }

        //单元格有跳格，写空字符串的Item与哪行行数
        private Dictionary<StrucCTblGuildNotice, List<int>> spaceList = new Dictionary<StrucCTblGuildNotice, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblGuildNotice, string[]> cellList = new Dictionary<StrucCTblGuildNotice, string[]>();
        /// <summary>
        /// The known header names. Any other header maps to NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            "Type", "Desc", "Info", 
        };
    }
}
