/*
 * Loads a tab-separated table of two integer columns into StrucCTblPkWinRatio rows, keyed by each
 * row's WinRatio value, and can write the table back in the same layout. StrucCTblPkWinRatio can
 * also read and write itself as two 32-bit integers. CTblPkWinRatio uses the same call order as
 * CTblPkTitle: an optional PreLoadFileBundle, then LoadFromFile, which fills anIndex, spaceList
 * and cellList, then SaveToFile, which rebuilds the text from them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace Tableload
{
    /// <summary>
    /// One table row. Both fields start at 0, which is also what an empty or unparsable cell leaves
    /// in them.
    /// </summary>
    [System.Serializable]
    public class StrucCTblPkWinRatio
    {
        public int m_nWinRatio;		//每轮获胜概率
        public int m_nRatio;		//每轮获取积分

        public StrucCTblPkWinRatio()
        {
            m_nWinRatio = 0;
            m_nRatio = 0;
        }

        /// <summary>
        /// Reads the fields in the order Serialize writes them, 8 bytes per record. Changing the
        /// order in only one of the two methods breaks reading of existing data.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            this.m_nWinRatio = br.ReadInt32();
            this.m_nRatio = br.ReadInt32();
        }

        /// <summary>
        /// Writes both fields as little-endian 32-bit integers, WinRatio first.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nWinRatio);
            bw.Write(m_nRatio);
        }
    }
    
    public class CTblPkWinRatio
    {
        public static string m_strFile = "gamedata/tbdata/table/pkwinratio";

        private string filePath = "";
        private List<string> oVecLines = null;
        public StringBuilder sb = null;

        private byte[] textBytes = null;

        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            string fileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblPkWinRatio.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();

            string fileName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Substring(9) removes "gamedata/", giving path + "tbdata/table/pkwinratio.txt".
                // Only this branch sets filePath.
                this.filePath = path + fileName.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;

            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);

            string line = sr.ReadLine();
            oVecLines.Add(line);
            while (line != null)
            {
                line = sr.ReadLine();
                if (line != null && string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (line != null)
                    oVecLines.Add(line);
            }
            sr.Close();

            // Column names come from the second line and rows start at the third; a column-count
            // mismatch is only logged.
            string[] key = oVecLines[1].Split('\t');
            if(key.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Common, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            for (uint i = 0; i < key.Length; i++)
            {
                string index = key[i];
                if (!keyList.Contains(index))
                {
                    LSLog.Log(LSLogTag.Common, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, key[i]));
                    // Columns not in keyList are not parsed; their cells are kept and written back.
                    index = "NODEFINE";
                }
                if (this.anIndex.ContainsKey((int)i))
                {
                    this.anIndex[(int)i] = index;
                }
                else
                {
                    this.anIndex.Add((int)i, index);
                }
            }

            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] arrays = oVecLines[(int)i].Split('\t');
                StrucCTblPkWinRatio item = new StrucCTblPkWinRatio();
                // If a row has fewer cells than columns, the missing fields stay at the
                // constructor's 0 and are written as 0 on save.
                int j = 0, count = arrays.Length;
                while (j < count)
                {
                    string str = arrays[j];
                    if (j  > this.anIndex.Count -1)
                    {
                        j++;
                        continue;
                    }

                    switch (this.anIndex[j])
                    {
        			// int m_nWinRatio
        			case "WinRatio":
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nWinRatio))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nWinRatio");
        				}
        			}
                    else
                    {
                        // An empty WinRatio becomes 0, which is also the row key, so two rows with
                        // an empty WinRatio fail as duplicates.
                        item.m_nWinRatio = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			// int m_nRatio
        			case "Ratio":
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nRatio))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRatio");
        				}
        			}
                    else
                    {
                        item.m_nRatio = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			case "NODEFINE":
        			// The whole split row is kept, and SaveToFile indexes it later by column
        			// position.
        			cellList[item] = arrays;
        			break;

                    }
                    j++;
                }

                // Rows are keyed by the WinRatio value itself, so each ratio may appear only once.
                // Two rows with WinRatio 50 stop the load at the second one, and the rows before
                // it stay loaded.
                if (!_AddItem(item.m_nWinRatio, item))
                {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.Common, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;

            return true;
        }

        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// The keys are row objects. StrucCTblPkWinRatio keeps default reference equality, so each
        /// row maps to its own entry, and setting fields after insertion does not disturb lookups.
        /// </summary>
        private Dictionary<StrucCTblPkWinRatio, List<int>> spaceList = new Dictionary<StrucCTblPkWinRatio, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblPkWinRatio, string[]> cellList = new Dictionary<StrucCTblPkWinRatio, string[]>();

        public Dictionary<int, StrucCTblPkWinRatio> m_hTblPkWinRatio = new Dictionary<int, StrucCTblPkWinRatio>();

        public List<string> keyList = new List<string>()
        {
			"WinRatio",	//每轮获胜概率
			"Ratio",	//每轮获取积分
		};

        /// <summary>
        /// Rejects a repeated WinRatio with a logged error and false, leaving the table unchanged.
        /// </summary>
        public bool _AddItem(int nWinRatio, StrucCTblPkWinRatio poItem)
        {
            StrucCTblPkWinRatio pStrucKey = Get(nWinRatio);
            if (pStrucKey != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nWinRatio {1} repeat", m_strFile, (UInt32)nWinRatio));
                return false;
            }

            m_hTblPkWinRatio.Add(nWinRatio, poItem);
            return true;
        }

        public StrucCTblPkWinRatio Get(int nWinRatio)
        {
            if (m_hTblPkWinRatio.ContainsKey(nWinRatio))
                return (StrucCTblPkWinRatio)m_hTblPkWinRatio[nWinRatio];
            return null;
        }

        public void SaveToFile()
        {
            if (filePath == "")
                return;

            sb = new StringBuilder();

            // 开头
            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach(var ele in m_hTblPkWinRatio)
            {
                var item = ele.Value;
                List<int> list;
                // list is null for rows that had no empty numeric cell.
                bool isEmptyLine = spaceList.TryGetValue(item, out list);
                // 内容
                for (int i = 0, count = (int)anIndex.Count; i < count; ++i)
                {
                    if(isEmptyLine && list.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {                    
                        switch (anIndex[i])
                        {
                            case "WinRatio":		//每轮获胜概率
                        		sb.Append(item.m_nWinRatio.ToString());
                            break;
                                
                            case "Ratio":		//每轮获取积分
                        		sb.Append(item.m_nRatio.ToString());
                            break;
                                
                            case "NODEFINE":
                        		string[] cells;
                        		// A source row shorter than the header produces an empty cell
                        		// here.
                        		if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                        }
                    }

                    if (i >= anIndex.Count - 1)
                    {
                        sb.Append("\r\n");
                    }
                    else
                    {
                        sb.Append("\t");
                    }
                }
            }

            // Read-only is cleared, then the file is rewritten as UTF-16 with tab-separated cells
            // and \r\n after each row.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            var sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

    };
    
};
