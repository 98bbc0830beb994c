/*
 * Loads a tab-separated robot-control table in which consecutive rows form groups under one
 * TypeId: a row with an empty or zero TypeId joins the group of the row above. Rows come from
 * PreLoadFileBundle's bytes or from disk. LoadFromFile maps header columns through anIndex and
 * hands each row to _AddItem, which uses the static m_nLastKey to find the open group. SaveToFile
 * writes the groups back, printing the TypeId only on each group's first line.
 * StrucCTblControlRobot holds one row and can also be written to or read from a binary stream.
 */
namespace Tableload
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    
    /// <summary>
    /// One table row; both binary methods handle its three ints in the same order.
    /// </summary>
    [Serializable]
    public class StrucCTblControlRobot
    {
        public int m_nTypeId;
        public int m_nTimes;
        public int m_nRobotId;
        public StrucCTblControlRobot()
        {
            m_nTypeId = 0; 
            m_nTimes = 0; 
            m_nRobotId = 0; 
        }
            
        /// <summary>
        /// Reads three 32-bit ints in the order TypeId, Times, RobotId, 12 bytes per record. The
        /// stream must use the layout Serialize writes.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nTypeId = br.ReadInt32();
            m_nTimes = br.ReadInt32();
            m_nRobotId = br.ReadInt32();
        }
        
        /// <summary>
        /// Writes each int as four little-endian bytes, in the order Deserialize reads them back.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nTypeId);
            bw.Write(m_nTimes);
            bw.Write(m_nRobotId);
        }
    }
    
    public class CTblControlRobot
    {
        /// <summary>
        /// Only stores the fetched bytes for the next LoadFromFile; no parsing happens here, and
        /// the callback receives m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "",string area = "land",Action<string> callback = null)
        {
            string fileName = m_strFile.Replace("$area$",area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName,(bytes)=>{
                textBytes = bytes;
                if(callback != null)
                    callback(m_strFile);
            });
        }
        /// <summary>
        /// Parses the rows into groups keyed by TypeId. Returns false when no bytes are available,
        /// when the first data row has no TypeId, or when a TypeId opens a second group.
        /// </summary>
        public bool LoadFromFile(string path = "",string area = "land")
        {
            m_hTblControlRobot.Clear();
            anIndex.Clear();
            // m_nLastKey is static, so it is zeroed before the first row; otherwise a leading row
            // without a TypeId could join a group from an earlier load.
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string fileName = m_strFile.Replace("$area$",area);
            if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,fileName);
                // With m_strFile "gamedata/tbdata/table/robotcontrol", Substring(9) gives
                // "tbdata/table/robotcontrol", so path "out/" yields
                // "out/tbdata/table/robotcontrol.txt". filePath is set only on this disk branch.
                filePath = path+fileName.Substring(9)+".txt";
            }

            if(textBytes == null)
                return false;

            Stream oStream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(oStream);

            string talkLine = sr.ReadLine();
            oVecLines.Add(talkLine);

            while(talkLine != null)
            {
                talkLine = sr.ReadLine();
                // Blank rows are logged and kept, but skipped as rows.
                if (talkLine != null && string.IsNullOrEmpty(talkLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (talkLine != null)
                    oVecLines.Add(talkLine);
            }
            sr.Close();

            // Row 1 is the key row; columns are matched by name, so their order in the file is
            // free.
            string[] strCheckSplit = oVecLines[1].Split('\t');
            if (strCheckSplit.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.TableLoad, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", (m_strFile)));
            }
            for (uint j = 0; j < strCheckSplit.Length; j++)
            {
                string key = strCheckSplit[j];
                if(!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strCheckSplit[j]));
                    key = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)j))
                {
                    anIndex[(int)j] = key;
                }
                else
                {
                    anIndex.Add((int)j, key);
                }
            }
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // Blank lines are skipped entirely, so a group continues across them.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
                StrucCTblControlRobot stStruc = new StrucCTblControlRobot();
                string[] strSplit = oVecLines[(int)i].Split('\t');
                for (int j = 0,jcnt = strSplit.Length; j < jcnt; j++)
                {
                    string subStr = strSplit[j];
                    if (j > anIndex.Count - 1)
                        continue;
                    switch (anIndex[j])
                    {
                        case "TypeId":
                            if (subStr.Length > 0)
                            {
                                if (!Int32.TryParse(subStr, out stStruc.m_nTypeId))
                                {
                                    if(!string.IsNullOrEmpty(subStr))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nTypeId");
                                }
                            }
                            else
                            {
                                // An empty TypeId becomes 0, which _AddItem reads as "same group
                                // as the row above"; the empty cell is also recorded in spaceList.
                                stStruc.m_nTypeId = 0;
                                List<int> cellList;
                                // StrucCTblControlRobot does not override Equals or GetHashCode,
                                // so spaceList is keyed by this row instance and each row gets its
                                // own entry.
                                if (spaceList.TryGetValue(stStruc, out cellList))
                                {
                                    cellList.Add(j);
                                }
                                else
                                {
									cellList = new List<int>();
									cellList.Add(j);
                                    spaceList.Add(stStruc, cellList);
                                }
                            }
                            break;
                        case "Times":
                            if (subStr.Length > 0)
                            {
                                if (!Int32.TryParse(subStr, out stStruc.m_nTimes))
                                {
                                    if(!string.IsNullOrEmpty(subStr))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nTimes");
                                }
                            }
                            else
                            {
                                stStruc.m_nTimes = 0;
                                List<int> cellList;
                                if (spaceList.TryGetValue(stStruc, out cellList))
                                {
                                    cellList.Add(j);
                                }
                                else
                                {
									cellList = new List<int>();
									cellList.Add(j);
                                    spaceList.Add(stStruc, cellList);
                                }
                            }
                            break;
                        case "RobotId":
                            if (subStr.Length > 0)
                            {
                                if (!Int32.TryParse(subStr, out stStruc.m_nRobotId))
                                {
                                    if(!string.IsNullOrEmpty(subStr))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nRobotId");
                                }
                            }
                            else
                            {
                                stStruc.m_nRobotId = 0;
                                List<int> cellList;
                                if (spaceList.TryGetValue(stStruc, out cellList))
                                {
                                    cellList.Add(j);
                                }
                                else
                                {
									cellList = new List<int>();
									cellList.Add(j);
                                    spaceList.Add(stStruc, cellList);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // Keeps the whole split row for this instance, so unknown columns can
                            // be written back from it.
                            cellList[stStruc] = strSplit;
                            break;
                    }
                }

                // For example, rows with TypeId 7, empty, empty, 9 give Get(7) a list of three and
                // Get(9) a list of one, and the two continuation rows get m_nTypeId 7.
                if (!_AddItem(stStruc.m_nTypeId, stStruc))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // The preloaded bytes are dropped, as after a failed load, so the next call reads again.
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Writes both header lines as read, then every row of every group on its own line, with
        /// each group's rows in the order they were added.
        /// </summary>
        public void SaveToFile()
        {
            if(string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int,List<StrucCTblControlRobot>> kvp in m_hTblControlRobot)
            {
                for(int jj = 0,jcnt = kvp.Value.Count;jj < jcnt;jj++)
                {
                    StrucCTblControlRobot _value = kvp.Value[jj];
                    List<int> cellList;
                    bool hasList = spaceList.TryGetValue(_value, out cellList);
                    for(int j = 0,jcnt2 = anIndex.Count;j < jcnt2; j++)
                    {
                        // The first cell of a group's first row is exempt from the blank-cell
                        // check; every other cell marked in spaceList is written empty.
                        if((jj != 0 || j != 0) && hasList && cellList.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch(anIndex[j])
                            {
                                case "TypeId":
                                    // Only a group's first line carries the TypeId; later lines
                                    // leave it empty, which makes them rejoin the same group when
                                    // the file is read back. For example, group 7 with three rows
                                    // is saved as "7\t…", "\t…", "\t…".
                                    if(jj == 0)
                                    {
                                        sb.Append(_value.m_nTypeId.ToString());
                                    }
                                    else
                                    {
                                        sb.Append("");
                                    }
                                    break;
                                case "Times":
                                    sb.Append(_value.m_nTimes.ToString());
                                    break;
                                case "RobotId":
                                    sb.Append(_value.m_nRobotId.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    if (this.cellList.TryGetValue(_value, out cells) && j < cells.Length) sb.Append(cells[j]);
                                    break;
                            }
                        }
                    
                        if(j < anIndex.Count-1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // Clears attributes such as read-only so the overwrite can proceed. This is skipped if
            // the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal); 
            // Overwrites the file in UTF-16 little-endian with a byte-order mark.
            StreamWriter sw = new StreamWriter(filePath,false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            //关闭此文件
            sw.Close();
            sw.Dispose();
        }    
        /// <summary>
        /// Returns the group's list object itself, so adding to it changes the table; returns null
        /// when the TypeId is unknown.
        /// </summary>
        public List<StrucCTblControlRobot> Get(int nTypeId) 
        { 
            if (m_hTblControlRobot.ContainsKey(nTypeId)) return m_hTblControlRobot[nTypeId];
            return null;
        }

        /// <summary>
        /// A TypeId of 0 means continuation, and an explicit "0" in the file counts the same as an
        /// empty cell: the row is appended to the group of m_nLastKey and its TypeId is set to that
        /// key. A nonzero TypeId must be new; reusing one, even the key of the group just above,
        /// fails the load.
        /// </summary>
        public bool _AddItem(int nTypeId, StrucCTblControlRobot poItem)
        {
            if (nTypeId == 0)
            {
                nTypeId = m_nLastKey;
                if (nTypeId == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                else
                {
                    poItem.m_nTypeId = nTypeId;
                    // Get cannot return null here, because m_nLastKey is set only after its group
                    // has been added.
                    Get(nTypeId).Add(poItem);
                    return true;
                }
            }
            else if (Get(nTypeId) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTypeId:{1} is repeated!", m_strFile, nTypeId));
                return false;
            }
            else
            {
                List<StrucCTblControlRobot> pHashVal = new List<StrucCTblControlRobot>{ poItem };
                m_hTblControlRobot.Add( nTypeId, pHashVal);
                // Only a new group moves m_nLastKey; continuation rows leave it unchanged.
                m_nLastKey = nTypeId;
                return true;
            }
        }

        /// <summary>
        /// Base table name; its first nine characters are dropped to build the save path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/robotcontrol";

        /// <summary>
        /// This is static, so it is shared by all instances. LoadFromFile resets it, so a new
        /// load does not start from the previous load's last key.
        /// </summary>
        public static int m_nLastKey = 0;
        public Dictionary<int, List<StrucCTblControlRobot>> m_hTblControlRobot = new Dictionary<int, List<StrucCTblControlRobot>>();

        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Maps column position to key or "NODEFINE"; its count sets the number of cells per saved
        /// line.
        /// </summary>
        private Dictionary<int,string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row instance, the columns whose number cell was empty on load.
        /// </summary>
        private Dictionary<StrucCTblControlRobot,List<int>> spaceList = new Dictionary<StrucCTblControlRobot, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblControlRobot,string[]> cellList = new Dictionary<StrucCTblControlRobot, string[]>();
        /// <summary>
        /// If the header lacks TypeId, every row keeps TypeId 0 and the load fails at the first
        /// row.
        /// </summary>
        public List<string> keyList = new List<string>(){"TypeId","Times","RobotId"};
        /// <summary>
        /// Bytes waiting for the next LoadFromFile; cleared after each parse attempt.
        /// </summary>
        private byte[] textBytes;
    }
}
