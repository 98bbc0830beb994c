/*
 * Declares the row type for a three-column table keyed by AsyncId, and the loader that reads the
 * table from tab-separated text and writes it back. StrucCTblAsyncRobot holds three integers and
 * reads and writes them in a fixed binary order. CTblAsyncRobot works in steps: PreLoadFileBundle
 * may supply bytes, and LoadFromFile parses them (or reads the text itself) while recording column
 * layout, blank cells and unknown cells. SaveToFile then rebuilds the file from that state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    /// <summary>
    ///  异步竞技场AI
    /// </summary>
    [Serializable]
    public class StrucCTblAsyncRobot
    {
        
        /// <summary>
        /// Values from the AsyncId, RobotId and RobotCount columns. A blank or unparsable cell
        /// leaves 0.
        /// </summary>
        public int m_nAsyncId;
        public int m_nRobotId;
        public int m_nRobotCount;

    	public StrucCTblAsyncRobot()
    	{
            m_nAsyncId = 0;
            m_nRobotId = 0;
            m_nRobotCount = 0;
        }

        /// <summary>
        /// Reads three 32-bit integers in the order Serialize writes them, 12 bytes from the
        /// current position. Changing the order in one method without the other breaks the round
        /// trip.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nAsyncId = br.ReadInt32();
            m_nRobotId = br.ReadInt32();
            m_nRobotCount = br.ReadInt32();
        }

        /// <summary>
        /// Writes 12 bytes: AsyncId, RobotId and RobotCount, each as a little-endian Int32.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nAsyncId);
            bw.Write(m_nRobotId);
            bw.Write(m_nRobotCount);
        }
    }

    /// <summary>
    ///  异步竞技场AI
    /// </summary>
    public class CTblAsyncRobot
    {
        /// <summary>
        /// filePath is built from this with its first 9 characters dropped, e.g. path followed by
        /// "tbdata/table/async_robot.txt".
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/async_robot";
        
        /// <summary>
        /// Header position to column name for the current load. A name missing from keyList becomes
        /// NODEFINE.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the positions of integer cells that were empty on load, so the save
        /// writes them empty instead of 0. StrucCTblAsyncRobot does not override equality, so
        /// lookups match the exact object.
        /// </summary>
        private Dictionary<StrucCTblAsyncRobot, List<int>> spaceList = new Dictionary<StrucCTblAsyncRobot, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblAsyncRobot, string[]> cellList = new Dictionary<StrucCTblAsyncRobot, string[]>();
        /// <summary>
        /// Rows keyed by AsyncId. A repeated AsyncId stops the load.
        /// </summary>
        public Dictionary<int, StrucCTblAsyncRobot> m_hTblAsyncRobot = new Dictionary<int, StrucCTblAsyncRobot>();

        /// <summary>
        /// Set only when the text is read through LoadTableTxt. SaveToFile does nothing while it is
        /// empty.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        private const int nLineCount = 2;

        /// <summary>
        /// Names recognised in the header. The load logs a note when the header width differs from
        /// these three.
        /// </summary>
        public List<string> keyList = new List<string> { "AsyncId", "RobotId", "RobotCount" };

        /// <summary>
        /// Bytes passed from PreLoadFileBundle. Each load that gets as far as parsing sets this
        /// back to null.
        /// </summary>
        private byte[] textBytes;
        
        /// <summary>
        /// Once the bundle arrives, its bytes are stored and the callback receives m_strFile. A
        /// later LoadFromFile uses these bytes and leaves filePath unchanged.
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
        /// Clears all state and parses the table. It returns false when no bytes are available or
        /// an AsyncId repeats. Rows added before the repeat stay in m_hTblAsyncRobot.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblAsyncRobot.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

          
            string strFile = m_strFile.Replace("$area$", area);
            
            // Only without preloaded bytes is the text read and filePath set.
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
        
            // Blank lines are logged with their 1-based row and kept, so each oVecLines index
            // stays one less than the file line number.
            while (oneLine != null)
            {
                oneLine = poRead.ReadLine();
                if (oneLine != null && string.IsNullOrEmpty(oneLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (oneLine != null)
                    oVecLines.Add(oneLine);
            }
        
            poRead.Close();
        
            // The text needs at least two lines, because the header is at index 1.
            string[] fistRow = oVecLines[nLineCount - 1].Split('\t');
            if (fistRow.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.GameData, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            //Key index to colname
            for (uint i = 0; i < fistRow.Length; i++)
            {
                // Example: the header "AsyncId\tMemo\tRobotId\tRobotCount" maps position 1 to
                // NODEFINE and keeps the other three names at their positions.
                string keyName = fistRow[i];
                if (!keyList.Contains(keyName))
                {
                    LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, fistRow[i]));
                    keyName = "NODEFINE";
                }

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
                // A blank data line creates no row and is gone after a save.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] word = oVecLines[(int)i].Split('\t');
                
                StrucCTblAsyncRobot Item = new StrucCTblAsyncRobot();
                
                for (int j = 0, jMax = word.Length; j < jMax; j++ )
                {
                    string strPerColInfo = word[j];
        
                    // Cells past the header width are ignored and lost on save.
                    if (j > anIndex.Count - 1)
                    {
                        continue;
                    }                    

                    switch (anIndex[j])
                    {
                        case "AsyncId":                                    
                            // An empty cell gives 0 and a spaceList entry for column j. A
                            // non-empty cell that is not an integer, such as "3.5", is logged with
                            // row i + 1 and left at 0 with no spaceList entry, so the save writes
                            // "0".
                            if(strPerColInfo.Length > 0)
	                        {
	                            if(!int.TryParse(strPerColInfo, out Item.m_nAsyncId))
                                {
                                    if(!string.IsNullOrEmpty(strPerColInfo))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAsyncId");
                                }
	                        }
                            else
                            {
	                            Item.m_nAsyncId = 0;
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
                        case "RobotId":                                    
                            if(strPerColInfo.Length > 0)
	                        {
	                            if(!int.TryParse(strPerColInfo, out Item.m_nRobotId))
                                {
                                    if(!string.IsNullOrEmpty(strPerColInfo))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRobotId");
                                }
	                        }
                            else
                            {
	                            Item.m_nRobotId = 0;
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
                        case "RobotCount":                                    
                            if(strPerColInfo.Length > 0)
	                        {
	                            if(!int.TryParse(strPerColInfo, out Item.m_nRobotCount))
                                {
                                    if(!string.IsNullOrEmpty(strPerColInfo))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRobotCount");
                                }
	                        }
                            else
                            {
	                            Item.m_nRobotCount = 0;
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
                        // Keeps the row's cells so the save can copy them back at each NODEFINE
                        // position.
                        case "NODEFINE":
                            cellList[Item] = word;
                            break;
                        default:
                            break;
                    }
                }
                // AsyncId is the key, so two rows with a blank AsyncId both get key 0 and the
                // second fails.
                if (!_AddItem(Item.m_nAsyncId, Item))
                {
                    textBytes = null;
                    return false;
                }
            }
        
            LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count,keyList.Count));
        
            textBytes = null;
            return true;
        }
        
        /// <summary>
        /// Rebuilds the text from the header lines in oVecLines and the items in m_hTblAsyncRobot.
        /// It needs a prior LoadFromFile and a non-empty filePath.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
        
            // The header lines go back as they were loaded.
            sb.Append(oVecLines[0]); //第一行
            sb.AppendLine();
            sb.Append(oVecLines[1]); //第二行
            sb.AppendLine();
        
            //每一行
            foreach (var v in m_hTblAsyncRobot)
            {
                StrucCTblAsyncRobot data = v.Value;
            
        
                List<int> tempSpace;
                // A row with no blank integer cells has no spaceList entry.
                bool result = spaceList.TryGetValue(data, out tempSpace);
            
                // Writes one cell per header position. Example: three columns give cell, tab,
                // cell, tab, cell, CRLF.
                for (int i = 0, iMax = anIndex.Count; i < iMax; i++)
                {
               
                    if (result && tempSpace.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
        
                        switch (anIndex[i])
                        {
                            case "AsyncId":                                   
                                sb.Append(data.m_nAsyncId.ToString());
                                break;
                            case "RobotId":                                   
                                sb.Append(data.m_nRobotId.ToString());
                                break;
                            case "RobotCount":                                   
                                sb.Append(data.m_nRobotCount.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Copies the original text at position i, or writes nothing when
                                // the row had fewer cells.
                                if (cellList.TryGetValue(data, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
        
                        }
                    }
        
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                        sb.Append("\r\n");
                }
            }
        
            // This removes the read-only flag before overwriting. It is skipped if the file is
            // missing.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The file is overwritten, not appended, as UTF-16 little-endian with a byte order
            // mark.
            var fs = new StreamWriter(filePath, false, Encoding.Unicode);
            fs.Write(sb);
            fs.Close();
            fs.Dispose();
        }

        /// <summary>
        /// Null when no row has this AsyncId.
        /// </summary>
        public StrucCTblAsyncRobot Get(int nAsyncId)
        {
        
            if (m_hTblAsyncRobot.ContainsKey(nAsyncId)) return m_hTblAsyncRobot[nAsyncId];
            else return null;
        }
        
        /// <summary>
        /// Rejects a key already in the table and logs it cast to uint. Otherwise it adds the item
        /// and returns true.
        /// </summary>
        public bool _AddItem(int nAsyncId, StrucCTblAsyncRobot poItem)
        {
        
            if (Get(nAsyncId) != null)
            {
                LSLog.LogErrorFormat(String.Format("Load File {0} failed, nAsyncId {1} repeat", m_strFile, (uint)nAsyncId));
                return false;
            }
        
            m_hTblAsyncRobot.Add(nAsyncId, poItem);
            return true;
        }
    }
}
