/*
 * Loads a tab-separated table from bytes preloaded out of a bundle or read from a text file, turns
 * each data row into a StrucCTblAsyncCopy keyed by CopyID, and can write the table back to that
 * file. PreLoadFileBundle may fill textBytes first; LoadFromFile uses those bytes, and otherwise
 * reads the text itself and remembers filePath. The second line names the columns. anIndex,
 * spaceList and cellList record column positions, blank integer cells and unrecognised cells, so
 * SaveToFile can rebuild each row in the file's own column layout. LoadFromFile must run before
 * SaveToFile, since the save reads the lines and maps it kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    /// <summary>
    ///  异步竞技场配置
    /// </summary>
    public class CTblAsyncCopy
    {
        /// <summary>
        /// Base table path without extension. With the value shown, Replace("$area$", area) leaves
        /// it as is, and Substring(9) drops the leading "gamedata/" when filePath is built.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/async_copy";
        
        /// <summary>
        /// Maps each column position to its header name. Unknown headers are stored as "NODEFINE".
        /// The map is cleared and rebuilt on every load.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions whose integer cell was empty on load.
        /// SaveToFile writes an empty cell at those positions instead of the 0 the field holds, so
        /// blank cells stay blank after a save.
        /// </summary>
        private Dictionary<StrucCTblAsyncCopy, List<int>> spaceList = new Dictionary<StrucCTblAsyncCopy, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblAsyncCopy, string[]> cellList = new Dictionary<StrucCTblAsyncCopy, string[]>();
        /// <summary>
        /// Loaded rows keyed by CopyID. Only _AddItem fills it, and _AddItem rejects a key that is
        /// already present.
        /// </summary>
        public Dictionary<int, StrucCTblAsyncCopy> m_hTblAsyncCopy = new Dictionary<int, StrucCTblAsyncCopy>();

        /// <summary>
        /// Set only when LoadFromFile reads the text through LoadTableTxt. When the bytes came from
        /// PreLoadFileBundle it keeps its earlier value or stays empty, and SaveToFile does nothing
        /// while it is empty.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        /// <summary>
        /// Holds the text built by the most recent SaveToFile.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Number of header lines: column names come from index nLineCount - 1 (the second line),
        /// and data rows start at index nLineCount.
        /// </summary>
        private const int nLineCount = 2;

        /// <summary>
        /// The column names this class knows how to read. Header columns not listed here are logged,
        /// and their cells are kept and written back on save.
        /// </summary>
        public List<string> keyList = new List<string> { "CopyID", "Name", "AttackParam", "DefenseParam", "HPParam", "PassTime", "ResetCost", "VictoryReward", "DefeatReward" };

        /// <summary>
        /// Bytes passed from PreLoadFileBundle to LoadFromFile. LoadFromFile sets this to null once
        /// parsing has begun, so the next load fetches the bytes again.
        /// </summary>
        private byte[] textBytes;
        
        /// <summary>
        /// Starts an asynchronous bundle load and keeps the bytes for the next LoadFromFile. The
        /// callback receives m_strFile, not the area-substituted strFile. A LoadFromFile that runs
        /// before the callback fires reads the text file itself.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) =>
            {
                this.textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }
        
        /// <summary>
        /// Rebuilds the table from scratch: it clears every map, reads all lines, maps header names
        /// to positions, parses each data row and adds it through _AddItem. It returns false when
        /// no bytes are found or a CopyID repeats. Rows added before the repeat stay in
        /// m_hTblAsyncCopy.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblAsyncCopy.Clear();
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();
            oVecLines = new List<string>();
          
            string strFile = m_strFile.Replace("$area$", area);
            // Preloaded bytes take priority. Only without them is the text read from path, and
            // only then is filePath set. Example: path "out/" gives filePath
            // "out/tbdata/table/async_copy.txt".
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                filePath = path + strFile.Substring(9) + ".txt";
            }
        
            if (textBytes == null)
            {
                return false;
            }
        
            Stream stream = new MemoryStream(textBytes);
        
            StreamReader poRead = new StreamReader(stream);
            string oneLine = poRead.ReadLine();
            oVecLines.Add(oneLine);
        
            // Reads to the end of the text. A blank line is logged with the 1-based row it will
            // occupy, oVecLines.Count + 1 (3 when two lines are already stored), but it is still
            // kept, so row numbers in later messages match the file. The data loop skips it.
            while (oneLine != null)
            {
                oneLine = poRead.ReadLine();
                if (oneLine != null && string.IsNullOrEmpty(oneLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (oneLine != null)
                    oVecLines.Add(oneLine);
            }
        
            poRead.Close();
        
            // The text needs at least two lines, because the header is read from index 1. A column
            // count that differs from keyList only logs a note, and loading goes on.
            string[] fistRow = oVecLines[nLineCount - 1].Split('\t');
            if (fistRow.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.GameData, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            //Key index to colname
            for (uint i = 0; i < fistRow.Length; i++)
            {
                // Names are matched exactly and case-sensitively, so columns may come in any
                // order. Example: the header "Name\tCopyID" maps position 0 to Name and position 1
                // to CopyID.
                string keyName = fistRow[i];
                if (!keyList.Contains(keyName))
                {
                    LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, fistRow[i]));
                    keyName = "NODEFINE";
                }

                // The dictionary is cleared at the start of each load, so positions from an
                // earlier, wider header do not remain.
                if (!anIndex.ContainsKey((int)i))
                {
                    anIndex.Add((int)i, keyName);
                }
                else
                {
                    anIndex[(int)i] = keyName;
                }
            }

            //Values
            for (uint i = nLineCount; i < oVecLines.Count; ++i)
            {                          
                // A blank line produces no item, so it is missing from the saved output.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Split keeps empty cells, so cell index j lines up with header position j.
                string[] word = oVecLines[(int)i].Split('\t');
                
                // A fresh object for each row. It is also this row's key into spaceList and
                // cellList.
                StrucCTblAsyncCopy Item = new StrucCTblAsyncCopy();
                
                for (int j = 0, jMax = word.Length; j < jMax; j++ )
                {
                    string strPerColInfo = word[j];
        
                    // Cells beyond the header width have no column name and are dropped. They are
                    // not written back on save.
                    if (j > anIndex.Count - 1)
                    {
                        continue;
                    }                    

                    switch (anIndex[j])
                    {
                        case "CopyID":                                    
                            // An empty cell leaves the key at 0 and adds column j to spaceList. A
                            // non-numeric cell gets 0, the value TryParse gives on failure, and
                            // its 1-based row is logged. Example: "abc" on line index 4 logs row
                            // 5, and the item is stored under key 0.
                            if(strPerColInfo.Length > 0)
	                        {
	                            if(!int.TryParse(strPerColInfo, out Item.m_nCopyID))
                                {
                                    if(!string.IsNullOrEmpty(strPerColInfo))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCopyID");
                                }
	                        }
                            else
                            {
	                            Item.m_nCopyID = 0;
	                            List<int> tempList;
	                            // The row's list is created at its first blank integer column and
	                            // appended to after that. Example: a blank AttackParam at 2 and a
	                            // blank HPParam at 4 give the list [2, 4].
	                            if (spaceList.TryGetValue(Item, out tempList))
	                            {
	                                tempList.Add(j);
	                            }
	                            else
                                {
	                                tempList = new List<int>();
                                    tempList.Add(j);
	                                spaceList.Add(Item, tempList);
	                            }
                            }
                            break;
                        case "Name":                                    
                            // Text columns are stored as they are. An empty cell becomes an empty
                            // string and is written back unchanged, so text columns need no
                            // spaceList entry.
                            if (fistRow.Length > j)
                            { 
                                Item.m_strName = strPerColInfo;
                            }
                            break;
                        case "AttackParam":                                    
                            // Handled like CopyID: a blank cell becomes 0 and is recorded in
                            // spaceList, and a bad number is logged and left at 0. The other
                            // integer columns below follow the same pattern.
                            if(strPerColInfo.Length > 0)
	                        {
	                            if(!int.TryParse(strPerColInfo, out Item.m_nAttackParam))
                                {
                                    if(!string.IsNullOrEmpty(strPerColInfo))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAttackParam");
                                }
	                        }
                            else
                            {
	                            Item.m_nAttackParam = 0;
	                            List<int> tempList;
	                            if (spaceList.TryGetValue(Item, out tempList))
	                            {
	                                tempList.Add(j);
	                            }
	                            else
                                {
	                                tempList = new List<int>();
                                    tempList.Add(j);
	                                spaceList.Add(Item, tempList);
	                            }
                            }
                            break;
                        case "DefenseParam":                                    
                            if(strPerColInfo.Length > 0)
	                        {
	                            if(!int.TryParse(strPerColInfo, out Item.m_nDefenseParam))
                                {
                                    if(!string.IsNullOrEmpty(strPerColInfo))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDefenseParam");
                                }
	                        }
                            else
                            {
	                            Item.m_nDefenseParam = 0;
	                            List<int> tempList;
	                            if (spaceList.TryGetValue(Item, out tempList))
	                            {
	                                tempList.Add(j);
	                            }
	                            else
                                {
	                                tempList = new List<int>();
                                    tempList.Add(j);
	                                spaceList.Add(Item, tempList);
	                            }
                            }
                            break;
                        case "HPParam":                                    
                            if(strPerColInfo.Length > 0)
	                        {
	                            if(!int.TryParse(strPerColInfo, out Item.m_nHPParam))
                                {
                                    if(!string.IsNullOrEmpty(strPerColInfo))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nHPParam");
                                }
	                        }
                            else
                            {
	                            Item.m_nHPParam = 0;
	                            List<int> tempList;
	                            if (spaceList.TryGetValue(Item, out tempList))
	                            {
	                                tempList.Add(j);
	                            }
	                            else
                                {
	                                tempList = new List<int>();
                                    tempList.Add(j);
	                                spaceList.Add(Item, tempList);
	                            }
                            }
                            break;
                        case "PassTime":                                    
                            if(strPerColInfo.Length > 0)
	                        {
	                            if(!int.TryParse(strPerColInfo, out Item.m_nPassTime))
                                {
                                    if(!string.IsNullOrEmpty(strPerColInfo))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPassTime");
                                }
	                        }
                            else
                            {
	                            Item.m_nPassTime = 0;
	                            List<int> tempList;
	                            if (spaceList.TryGetValue(Item, out tempList))
	                            {
	                                tempList.Add(j);
	                            }
	                            else
                                {
	                                tempList = new List<int>();
                                    tempList.Add(j);
	                                spaceList.Add(Item, tempList);
	                            }
                            }
                            break;
                        case "ResetCost":                                    
                            if(strPerColInfo.Length > 0)
	                        {
	                            if(!int.TryParse(strPerColInfo, out Item.m_nResetCost))
                                {
                                    if(!string.IsNullOrEmpty(strPerColInfo))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nResetCost");
                                }
	                        }
                            else
                            {
	                            Item.m_nResetCost = 0;
	                            List<int> tempList;
	                            if (spaceList.TryGetValue(Item, out tempList))
	                            {
	                                tempList.Add(j);
	                            }
	                            else
                                {
	                                tempList = new List<int>();
                                    tempList.Add(j);
	                                spaceList.Add(Item, tempList);
	                            }
                            }
                            break;
                        case "VictoryReward":                                    
                            if (fistRow.Length > j)
                            { 
                                Item.m_strVictoryReward = strPerColInfo;
                            }
                            break;
                        case "DefeatReward":                                    
                            if (fistRow.Length > j)
                            { 
                                Item.m_strDefeatReward = strPerColInfo;
                            }
                            break;
                        // Keeps the whole split row. The save takes the cell at each NODEFINE
                        // position from it, so several unknown columns in one row share this one
                        // array.
                        case "NODEFINE":
                            cellList[Item] = word;
                            break;
                        default:
                            break;
                    }
                }
                // The first repeated CopyID stops the load. The remaining rows are skipped and
                // textBytes is cleared.
                if (!_AddItem(Item.m_nCopyID, Item))
                {
                    textBytes = null;
                    return false;
                }
            }
        
            // The line count includes the header and blank lines, and the column count is the size
            // of keyList, not the header width.
            LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count,keyList.Count));
        
            textBytes = null;
            return true;
        }
        
        /// <summary>
        /// Writes the two header lines, then one tab-separated line per loaded item in dictionary
        /// enumeration order, with cells in anIndex order. It needs a prior LoadFromFile to fill
        /// oVecLines and anIndex, and writes nothing when filePath is empty.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
        
            // The header lines are copied verbatim, so column names, unknown ones included,
            // survive a load and save.
            sb.Append(oVecLines[0]); //第一行
            sb.AppendLine();
            sb.Append(oVecLines[1]); //第二行
            sb.AppendLine();
        
            //每一行
            foreach (var v in m_hTblAsyncCopy)
            {
                StrucCTblAsyncCopy data = v.Value;
            
        
                List<int> tempSpace;
                // A row with no blank integer cells has no spaceList entry, and result stays
                // false.
                bool result = spaceList.TryGetValue(data, out tempSpace);
            
                // Walks header positions, not keyList, so unknown columns keep their places.
                // Example: the header "CopyID\tNote\tName" writes CopyID, then the stored Note
                // cell, then Name.
                for (int i = 0, iMax = anIndex.Count; i < iMax; i++)
                {
               
                    // An integer cell that was blank on load is written empty instead of as 0.
                    if (result && tempSpace.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
        
                        switch (anIndex[i])
                        {
                            case "CopyID":                                   
                                sb.Append(data.m_nCopyID.ToString());
                                break;
                            case "Name":                                   
                                sb.Append(data.m_strName.ToString());
                                break;
                            case "AttackParam":                                   
                                sb.Append(data.m_nAttackParam.ToString());
                                break;
                            case "DefenseParam":                                   
                                sb.Append(data.m_nDefenseParam.ToString());
                                break;
                            case "HPParam":                                   
                                sb.Append(data.m_nHPParam.ToString());
                                break;
                            case "PassTime":                                   
                                sb.Append(data.m_nPassTime.ToString());
                                break;
                            case "ResetCost":                                   
                                sb.Append(data.m_nResetCost.ToString());
                                break;
                            case "VictoryReward":                                   
                                sb.Append(data.m_strVictoryReward.ToString());
                                break;
                            case "DefeatReward":                                   
                                sb.Append(data.m_strDefeatReward.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Writes the original cell at this position, or nothing when the
                                // stored row was shorter.
                                if (cellList.TryGetValue(data, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
        
                        }
                    }
        
                    // Tabs separate the cells and CRLF ends the line, so each row has exactly
                    // anIndex.Count cells.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                        sb.Append("\r\n");
                }
            }
        
            // This clears a read-only flag so the overwrite can succeed. It is skipped if the file
            // does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Encoding.Unicode writes UTF-16 little-endian with a byte order mark, and the whole
            // file is replaced.
            var fs = new StreamWriter(filePath, false, Encoding.Unicode);
            fs.Write(sb);
            fs.Close();
            fs.Dispose();
        }

        /// <summary>
        /// Returns null when no row has this CopyID.
        /// </summary>
        public StrucCTblAsyncCopy Get(int nCopyID)
        {
        
            if (m_hTblAsyncCopy.ContainsKey(nCopyID)) return m_hTblAsyncCopy[nCopyID];
            else return null;
        }
        
        /// <summary>
        /// Adds the item under its key, or logs and returns false when the key is already present.
        /// The key is logged as uint, so -1 shows as 4294967295. Two rows with a blank CopyID both
        /// map to 0, and the second one fails here.
        /// </summary>
        public bool _AddItem(int nCopyID, StrucCTblAsyncCopy poItem)
        {
        
            if (Get(nCopyID) != null)
            {
                LSLog.LogErrorFormat(String.Format("Load File {0} failed, nCopyID {1} repeat", m_strFile, (uint)nCopyID));
                return false;
            }
        
            m_hTblAsyncCopy.Add(nCopyID, poItem);
            return true;
        }
    }
}
