/*
 * Loads a tab-separated table of score and reward rows into a dictionary keyed by score, and can
 * write those rows back to a text file. The bytes come either from PreLoadFileBundle, which only
 * stores them for the next LoadFromFile, or from a synchronous read inside LoadFromFile, which
 * also sets the save path. LoadFromFile maps each title column to a known name or NODEFINE, then
 * parses rows from the third line on. The column map, the record of blank cells and the kept
 * NODEFINE cells are shared with SaveToFile, which rebuilds the file from them, so a save is only
 * meaningful after a load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;


namespace Tableload
{
    public class CTblKofReward
    {
        /// <summary>
        /// Parsed rows keyed by their Score value; a second row with the same score stops the load.
        /// </summary>
        public Dictionary<int, StrucCTblKofReward> m_hTblKofReward = new Dictionary<int, StrucCTblKofReward>();
        /// <summary>
        /// Column index to column name, rebuilt from the title line on each load, with names not in
        /// keyList stored as NODEFINE. Its count sets how many cells SaveToFile writes for every
        /// row.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column indexes whose cell was empty in the file, so the save
        /// writes those cells empty instead of the 0 that loading put in the field.
        /// </summary>
        private Dictionary<StrucCTblKofReward,List<int>> spaceList = new Dictionary<StrucCTblKofReward,List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblKofReward, string[]> cellList = new Dictionary<StrucCTblKofReward, string[]>();

        private string filePath;
        /// <summary>
        /// Every line of the loaded text, blank ones included; indexes 0 and 1 are the two header
        /// lines that SaveToFile copies back unchanged.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Column names this class can parse, in file order; a title count that differs from this
        /// list only logs a message and loading goes on.
        /// </summary>
        public List<string> keyList = new List<string>(){"Score","Reward"};
        public StringBuilder sb;
        public static string m_strFile = @"gamedata/tbdata/table/kofreward";

        /// <summary>
        /// Bytes waiting to be parsed, set by the preload callback or by the synchronous read, and
        /// cleared after each load so the next load fetches the table again.
        /// </summary>
        private byte[] textBytes;
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string filepath = m_strFile.Replace("$area$", area);
            // The callback only stores the bytes and reports the table path; parsing waits for
            // LoadFromFile, which has to run after this callback for these bytes to be used.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filepath, bytes =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        public bool LoadFromFile(string path="", string area = "land")
        {
             m_hTblKofReward.Clear();
             anIndex.Clear();
             spaceList.Clear();
             cellList.Clear();
             oVecLines = new List<string>();
             string filepath = m_strFile.Replace("$area$", area);
             // Only when no preloaded bytes are waiting is the table read here and the save path
             // set; a load fed by PreLoadFileBundle leaves filePath as an earlier load left it.
             if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filepath);
                // Drops the first nine characters, "gamedata/", so with path "out/" the save path
                // becomes "out/tbdata/table/kofreward.txt".
                filePath = path + filepath.Substring(9)+".txt";
            }
             if (textBytes == null) return false;
             Stream loFs = new MemoryStream(textBytes);
             StreamReader loStreamReader = new StreamReader(loFs);
             string strLineText = loStreamReader.ReadLine();
             oVecLines.Add(strLineText);
             while (strLineText != null)
             {
                 strLineText = loStreamReader.ReadLine();
                 // A blank line is reported and still stored, but the data-row loop skips it.
                 if (strLineText != null && string.IsNullOrEmpty(strLineText.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile, oVecLines.Count+1);
                 if(strLineText!=null) oVecLines.Add(strLineText);
             }
             loStreamReader.Close();
             // Assumes the text has at least two lines: index 1 is the title row, and data rows
             // start at index 2.
             string[] oTitles = oVecLines[1].Split('\t');
             if(oTitles.Length!= keyList.Count)
             {
                 LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
             }
             uint row;
             for (row = 0; row < oTitles.Length; row++)
             {
                 var title = oTitles[row];
                 if(!keyList.Contains(title))
                 {
                     LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, oTitles[row]));
                     // Unknown columns are kept under this marker so their cells can be written
                     // back unchanged on save.
                     title = "NODEFINE";
                 }
                 if(anIndex.ContainsKey((int)row))
                 {
                     anIndex[(int)row] = title;
                 }else
                 {
                     anIndex.Add((int)row, title);
                 }
             }
                 
             // Logs report row+1, the 1-based line number, so oVecLines[2] is reported as row 3.
             for (row = 2; row < oVecLines.Count; row++)
             {
                 if (string.IsNullOrEmpty(oVecLines[(int)row].Trim()))
                     continue;
                 string[] strTemp = oVecLines[(int)row].Split('\t');
                 var data = new StrucCTblKofReward();
                 for (int i = 0, max = strTemp.Length; i < max; i++)
                 {
                     var value = strTemp[i];
                     // Cells past the last title column are dropped here and are not written back
                     // by the save.
                     if (i > anIndex.Count-1)
                     {
                         continue;
                     }
                     switch(anIndex[i])
                     {
                             case "Score":
                             // An unparsable Score logs an error and leaves 0, since TryParse
                             // writes 0 on failure; an empty cell also gives 0 but is recorded in
                             // spaceList instead of logged.
                             if (value.Length > 0)
                             {
                                 if (!int.TryParse(value, out data.m_nScore)) 
                                 {
                                     if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, row+1, "nScore");
                                 }
                             }
                             else
                             {
                                 data.m_nScore = 0;
                                 List<int> key;
                                 if(spaceList.TryGetValue(data, out key))
                                 {
                                     key.Add(i);
                                 }else
                                 {
                                     key = new List<int>();
                                     key.Add(i);
                                     spaceList.Add(data, key);
                                 }


                             }
                         break;
                             case "Reward":
                         
                             if(oTitles.Length>i)
                             {
                                 data.m_strReward = value;
                             }
                         break;
                             case "NODEFINE": 
                             // The whole split row is kept per row object; SaveToFile picks
                             // cells[i] for each NODEFINE column i.
                             cellList[data] = strTemp;
                         break;
                         default:
                         break;
                     }
                 }

                 // A duplicate score ends the load with false; rows added before it stay in the
                 // dictionary.
                 if (!_AddItem(data.m_nScore, data))
                 {
                     textBytes = null;
                     return false;
                 }
             }
             LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
             textBytes = null;
             return true;
         }

         /// <summary>
         /// Writes the two kept header lines and then every row in dictionary order, tab-separated,
         /// as UTF-16. Blank-recorded cells are written empty, unknown columns as loaded. Needs a prior
         /// synchronous load. A missing file is created; an existing one has its attributes reset
         /// first so a read-only file can be overwritten.
         /// </summary>
         public void SaveToFile()
         {
             if(string.IsNullOrEmpty(filePath))return;
             sb = new StringBuilder();
             sb.Append(oVecLines[0]);
             sb.AppendLine();
             sb.Append(oVecLines[1]);
             sb.AppendLine();
             foreach (var item in m_hTblKofReward)
             {
                 var data = item.Value;
                 List<int> key;
                 bool hasKey = spaceList.TryGetValue(data, out key);
                 for (int i = 0,max = anIndex.Count; i < max; i++)
                 {
                     // A cell that was empty on load is written empty even if the field was
                     // changed since.
                     if(hasKey && key.Contains(i))
                     {
                         sb.Append("");
                     }
                     else
                     {
                             switch(anIndex[i])
                             {
                                     case "Score":
                             sb.Append(data.m_nScore.ToString());
                             break;
                                     case "Reward":
                             sb.Append(data.m_strReward.ToString());
                             break;
                                     case "NODEFINE":
                             string[] cells;
                             if (cellList.TryGetValue(data, out cells) && i < cells.Length) sb.Append(cells[i]);
                             break;
                             }
                     }
                             // Cells are joined by tabs, and each row ends in CRLF after its last
                             // column.
                             if (i < anIndex.Count - 1) sb.Append("\t");
                             else
                             {
                                 sb.Append("\r\n");
                             }
                 }
             }

             FileAttributes attributes = FileAttributes.Normal;
             if (File.Exists(filePath)) File.SetAttributes(filePath, attributes);
             StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
             sw.Write(sb);
             sw.Close();
             sw.Dispose();
         }

        public StrucCTblKofReward Get(int nScore)
         {
             // Returns null for an unknown score, which _AddItem uses as its test for a score not
             // yet present.
             return m_hTblKofReward.ContainsKey(nScore) ? m_hTblKofReward[nScore] : null;
         }

        public bool _AddItem(int nScore,StrucCTblKofReward poItem)
        {
            if (Get(nScore) != null)
            {
                // The score is printed cast to uint, so a score of -1 shows as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nScore {1} repeat", m_strFile,(uint)nScore));
                return false;
            }
            m_hTblKofReward.Add(nScore,poItem);
            return true;
        }

    }
}
