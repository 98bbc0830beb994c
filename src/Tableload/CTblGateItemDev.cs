/*
 * Loads a tab-separated table into a dictionary of StrucCTblGateItemDev records keyed by
 * CopyItemID, and can write the same table back to a text file. PreLoadFileBundle may fill
 * textBytes first. LoadFromFile then parses those bytes, or reads the file itself when none are
 * waiting, and clears them when it is done. Parsing maps each header column to a known key or to
 * NODEFINE, and keeps side data that SaveToFile needs to rebuild each row: the raw lines, the
 * empty numeric cells and the rows with NODEFINE columns. SaveToFile writes nothing until a
 * LoadFromFile has read from disk, because only that path sets filePath.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using System.Collections.Generic;

namespace Tableload
{
    public class CTblGateItemDev
    {
         /// <summary>
         /// Fetches the table bytes through the table helper's bundle loader and parks them in
         /// textBytes, so the next LoadFromFile parses them instead of reading disk. The callback
         /// receives m_strFile, not the resolved tempPath. If LoadFromFile runs before the delegate
         /// has set textBytes, it reads from disk instead.
         /// </summary>
         public void PreLoadFileBundle(string path="", string area = "land", Action<string> callback=null)
        {
            // $area$ is replaced by area; the current m_strFile has no such token, so tempPath
            // equals m_strFile.
            string tempPath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(tempPath, delegate (byte[] bytes)
            {
                textBytes = bytes;
                if(callback!=null)callback.Invoke(m_strFile);
            });
        }

        /**
         *  Load File To Memory
         */
        public bool LoadFromFile( string path="", string area="land" )
        {
            // Every collection is reset first, so a reload replaces the previous table rather than
            // merging into it.
            m_hTblGateItemDev.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string strPath = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                // Disk is read only when no bundle bytes are waiting. filePath drops the first 9
                // characters of strPath: with the current m_strFile and path "root/", it becomes
                // "root/tbdata/table/gateitemdev.txt".
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,strPath);
                filePath = path + strPath.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;
                
            // StreamReader defaults to UTF-8 but honours a byte order mark, so the UTF-16 text
            // that SaveToFile writes reads back correctly.
            Stream sr = new MemoryStream(textBytes);
            StreamReader m_stream = new StreamReader(sr);

            // The first line is stored before the loop checks for null. oVecLines[0] and [1] are
            // the two header lines that SaveToFile copies verbatim, and data rows start at index
            // 2.
            string s = m_stream.ReadLine();
            oVecLines.Add(s);
            while (s != null)
            {
                // ReadLine returns null at end of stream, which ends the loop without storing
                // anything. A blank line is logged as row oVecLines.Count + 1, its 1-based line
                // number: with two lines stored, a blank third line logs row 3.
                s = m_stream.ReadLine();
                // Blank rows are only logged; they are kept in oVecLines but skipped as rows.
                if (s != null && string.IsNullOrEmpty(s.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (s != null) oVecLines.Add(s);
            }
            // Closing the reader also closes the underlying MemoryStream.
            m_stream.Close();

            // The second line holds the column keys. The data needs at least two lines; with
            // fewer, oVecLines[1] throws ArgumentOutOfRangeException.
            string[] sa = oVecLines[1].Split('\t');
            // A differing column count is only logged. Columns are still matched by name below, so
            // reordered or extra columns are tolerated.
            if (sa.Length != keyList.Count)
            { 
                 LSLog.Log(LSLogTag.DataTable, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile)); 
            }
            // 读取 index标记
            for ( uint i = 0; i != sa.Length; i ++ )
            {
                // anIndex maps each column position to its key. For a header
                // "CopyItemID\tNote\tType" where Note is not in keyList, anIndex becomes {0:
                // CopyItemID, 1: NODEFINE, 2: Type}.
                string tInput = sa[i];

                if (!keyList.Contains(tInput))
                {
                    LSLog.Log(LSLogTag.DataTable, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, sa[i]));
                    // Columns whose header is not in keyList map to "NODEFINE", so their cells are
                    // kept on load and written back on save.
                    tInput = "NODEFINE";
                }

                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[((int)i)] = tInput;
                }
                else
                {
                    anIndex.Add((int)i, tInput);
                }
            }

            // Each data row starts from a fresh record. Cell j goes to whatever field anIndex[j]
            // names, whatever the column order.
            for ( uint i=2; i != oVecLines.Count; i ++ )
            {
                if (string.IsNullOrEmpty(oVecLines[((int) i)].Trim()))
                    continue;
                // Splitting on tab keeps empty cells, so "5\t\t3" gives ["5", "", "3"] and the
                // positions stay aligned with the header.
                string[] poChars = oVecLines[((int) i)].Split('\t');
                StrucCTblGateItemDev new_tblGateItemDev = new StrucCTblGateItemDev();
                int j = 0;
                int len = poChars.Length;
                for( ; j != len ; j ++ )
                {
                    string infoStr = poChars[j];
                    // Cells past the header's width are ignored.
                    if (j > anIndex.Count - 1) { break; } // 防止字表定义值与Struct不一致 导致数组越界 
                    switch (anIndex[j])
                    {
                        case "CopyItemID":
                            // Integer columns share one pattern. A non-empty cell is parsed; on
                            // failure TryParse leaves the field 0, and the error names the 1-based
                            // line i + 1. An empty cell sets 0 and records column j in spaceList
                            // under this row, so SaveToFile writes it back empty instead of as
                            // "0". Type, LvLimit, LvTemplate, StarLvLimit and PartID repeat this
                            // pattern.
                            if (String.IsNullOrEmpty(infoStr) == false)
                            {
                                if (!Int32.TryParse(infoStr, out new_tblGateItemDev.m_nCopyItemID)
                                    && !string.IsNullOrEmpty(infoStr))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1, "nCopyItemID");
                            }
                            else
                            {
                                new_tblGateItemDev.m_nCopyItemID = 0;
                                List<int> ltEmpty = null;
                                // The first empty numeric cell of a row creates the list, and
                                // later ones append to it. With a header in keyList order, empty
                                // Type and LvLimit cells give [2, 5].
                                if(spaceList.TryGetValue(new_tblGateItemDev,out ltEmpty))
                                {
                                    ltEmpty.Add(j);
                                }
                                else
                                {
                                    ltEmpty = new List<int>();
                                    ltEmpty.Add(j);
                                    spaceList.Add(new_tblGateItemDev,ltEmpty);
                                }
                            }
                            break;
                        case "Comment":
                            // String columns store the raw cell text, empty text included, without
                            // parsing.
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strComment = infoStr;
                            break;
                        case "Type":
                            if (String.IsNullOrEmpty(infoStr) == false)
                            {
                                if (!Int32.TryParse(infoStr, out new_tblGateItemDev.m_nType)
                                    && !string.IsNullOrEmpty(infoStr))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1, "nType");
                            }
                            else
                            {
                                new_tblGateItemDev.m_nType = 0;
                                List<int> ltEmpty = null;
                                if(spaceList.TryGetValue(new_tblGateItemDev,out ltEmpty))
                                {
                                    ltEmpty.Add(j);
                                }
                                else
                                {
                                    ltEmpty = new List<int>();
                                    ltEmpty.Add(j);
                                    spaceList.Add(new_tblGateItemDev,ltEmpty);
                                }
                            }
                            break;
                        case "Description":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strDescription = infoStr;
                            break;
                        case "Item_Description":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strItem_Description = infoStr;
                            break;
                        case "LvLimit":
                            if (String.IsNullOrEmpty(infoStr) == false)
                            {
                                if (!Int32.TryParse(infoStr, out new_tblGateItemDev.m_nLvLimit)
                                    && !string.IsNullOrEmpty(infoStr))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1, "nLvLimit");
                            }
                            else
                            {
                                new_tblGateItemDev.m_nLvLimit = 0;
                                List<int> ltEmpty = null;
                                if(spaceList.TryGetValue(new_tblGateItemDev,out ltEmpty))
                                {
                                    ltEmpty.Add(j);
                                }
                                else
                                {
                                    ltEmpty = new List<int>();
                                    ltEmpty.Add(j);
                                    spaceList.Add(new_tblGateItemDev,ltEmpty);
                                }
                            }
                            break;
                        case "LvTemplate":
                            if (String.IsNullOrEmpty(infoStr) == false)
                            {
                                if (!Int32.TryParse(infoStr, out new_tblGateItemDev.m_nLvTemplate)
                                    && !string.IsNullOrEmpty(infoStr))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1, "nLvTemplate");
                            }
                            else
                            {
                                new_tblGateItemDev.m_nLvTemplate = 0;
                                List<int> ltEmpty = null;
                                if(spaceList.TryGetValue(new_tblGateItemDev,out ltEmpty))
                                {
                                    ltEmpty.Add(j);
                                }
                                else
                                {
                                    ltEmpty = new List<int>();
                                    ltEmpty.Add(j);
                                    spaceList.Add(new_tblGateItemDev,ltEmpty);
                                }
                            }
                            break;
                        case "LvMaterials":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strLvMaterials = infoStr;
                            break;
                        case "StarLvLimit":
                            if (String.IsNullOrEmpty(infoStr) == false)
                            {
                                if (!Int32.TryParse(infoStr, out new_tblGateItemDev.m_nStarLvLimit)
                                    && !string.IsNullOrEmpty(infoStr))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1, "nStarLvLimit");
                            }
                            else
                            {
                                new_tblGateItemDev.m_nStarLvLimit = 0;
                                List<int> ltEmpty = null;
                                if(spaceList.TryGetValue(new_tblGateItemDev,out ltEmpty))
                                {
                                    ltEmpty.Add(j);
                                }
                                else
                                {
                                    ltEmpty = new List<int>();
                                    ltEmpty.Add(j);
                                    spaceList.Add(new_tblGateItemDev,ltEmpty);
                                }
                            }
                            break;
                        case "ModelRotation":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strModelRotation = infoStr;
                            break;
                        case "ModelScale":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strModelScale = infoStr;
                            break;
                        case "ModelOffset":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strModelOffset = infoStr;
                            break;
                        case "UsableCount":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strUsableCount = infoStr;
                            break;
                        case "PartID":
                            if (String.IsNullOrEmpty(infoStr) == false)
                            {
                                if (!Int32.TryParse(infoStr, out new_tblGateItemDev.m_nPartID)
                                    && !string.IsNullOrEmpty(infoStr))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1, "nPartID");
                            }
                            else
                            {
                                new_tblGateItemDev.m_nPartID = 0;
                                List<int> ltEmpty = null;
                                if(spaceList.TryGetValue(new_tblGateItemDev,out ltEmpty))
                                {
                                    ltEmpty.Add(j);
                                }
                                else
                                {
                                    ltEmpty = new List<int>();
                                    ltEmpty.Add(j);
                                    spaceList.Add(new_tblGateItemDev,ltEmpty);
                                }
                            }
                            break;
                        case "SkillEffList":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strSkillEffList = infoStr;
                            break;
                        case "StarBaseAttr":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strStarBaseAttr = infoStr;
                            break;
                        case "StarAddAttr":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strStarAddAttr = infoStr;
                            break;
                        case "StarParam":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strStarParam = infoStr;
                            break;
                        case "AttackBase":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strAttackBase = infoStr;
                            break;
                        case "Decompose":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strDecompose = infoStr;
                            break;
                        case "ForbidPvpUse":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strForbidPvpUse = infoStr;
                            break;
                        case "ForbidEnterMatchType":
                            if (sa.Length <= j) { break; }
                            new_tblGateItemDev.m_strForbidEnterMatchType = infoStr;
                            break;
                        case "NODEFINE":
                            // The whole split row is stored, not just this cell. Several NODEFINE
                            // columns in one row therefore share one array indexed by column
                            // position, and SaveToFile reads cells[count] from it for each of
                            // them.
                            cellList[new_tblGateItemDev] = poChars;
                            break;
                        default:
                            break;
                    }
                }

                // The first repeated CopyItemID aborts the whole load with false; rows added
                // before it stay in the dictionary and textBytes is cleared.
                if (_AddItem(new_tblGateItemDev.m_nCopyItemID, new_tblGateItemDev) == false)
                {
                    textBytes = null;
                    return false;
                }
            }
            // The logged line count includes both header lines and any blank lines.
            LSLog.Log(LSLogTag.DataTable, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // The bytes are released here and on a failed row above, so the next load reads fresh
            // data.
            textBytes = null;
            return true;
        }

        /**
         * Save File
         */
        public void SaveToFile()
        {
            // filePath stays unset for bundle-loaded data; a null or empty filePath returns here.
            if (string.IsNullOrEmpty(filePath)) return;
            // sb is rebuilt on each save and stays public afterwards, holding the last text
            // written. The two header lines are copied as read. Each record then becomes one line
            // in the dictionary's enumeration order, so blank lines from the source are not
            // written back.
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (KeyValuePair<int,StrucCTblGateItemDev> item in m_hTblGateItemDev)
            {
                StrucCTblGateItemDev tmpInfo = item.Value;
                List<int> ltValue = null;
                // isEmpty means this row had at least one empty numeric cell; those column
                // positions are written as empty text.
                bool isEmpty = spaceList.TryGetValue(tmpInfo, out ltValue);
                // Columns follow anIndex, the header order from the last load, so the output keeps
                // the file's column layout even where it differs from keyList.
                for (int count = 0, cCount = anIndex.Count; count != cCount; ++count)
                {
                    if(isEmpty && ltValue.Contains(count))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[count])
                        {
                            case "CopyItemID":
                                sb.Append(tmpInfo.m_nCopyItemID.ToString());
                                break;
                            case "Comment":
                                sb.Append(tmpInfo.m_strComment.ToString());
                                break;
                            case "Type":
                                sb.Append(tmpInfo.m_nType.ToString());
                                break;
                            case "Description":
                                sb.Append(tmpInfo.m_strDescription.ToString());
                                break;
                            case "Item_Description":
                                sb.Append(tmpInfo.m_strItem_Description.ToString());
                                break;
                            case "LvLimit":
                                sb.Append(tmpInfo.m_nLvLimit.ToString());
                                break;
                            case "LvTemplate":
                                sb.Append(tmpInfo.m_nLvTemplate.ToString());
                                break;
                            case "LvMaterials":
                                sb.Append(tmpInfo.m_strLvMaterials.ToString());
                                break;
                            case "StarLvLimit":
                                sb.Append(tmpInfo.m_nStarLvLimit.ToString());
                                break;
                            case "ModelRotation":
                                sb.Append(tmpInfo.m_strModelRotation.ToString());
                                break;
                            case "ModelScale":
                                sb.Append(tmpInfo.m_strModelScale.ToString());
                                break;
                            case "ModelOffset":
                                sb.Append(tmpInfo.m_strModelOffset.ToString());
                                break;
                            case "UsableCount":
                                sb.Append(tmpInfo.m_strUsableCount.ToString());
                                break;
                            case "PartID":
                                sb.Append(tmpInfo.m_nPartID.ToString());
                                break;
                            case "SkillEffList":
                                sb.Append(tmpInfo.m_strSkillEffList.ToString());
                                break;
                            case "StarBaseAttr":
                                sb.Append(tmpInfo.m_strStarBaseAttr.ToString());
                                break;
                            case "StarAddAttr":
                                sb.Append(tmpInfo.m_strStarAddAttr.ToString());
                                break;
                            case "StarParam":
                                sb.Append(tmpInfo.m_strStarParam.ToString());
                                break;
                            case "AttackBase":
                                sb.Append(tmpInfo.m_strAttackBase.ToString());
                                break;
                            case "Decompose":
                                sb.Append(tmpInfo.m_strDecompose.ToString());
                                break;
                            case "ForbidPvpUse":
                                sb.Append(tmpInfo.m_strForbidPvpUse.ToString());
                                break;
                            case "ForbidEnterMatchType":
                                sb.Append(tmpInfo.m_strForbidEnterMatchType.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Only cells the original row had are copied. If the row had fewer
                                // cells than the header, nothing is written between the tabs.
                                if (cellList.TryGetValue(tmpInfo, out cells) && count < cells.Length) sb.Append(cells[count]);
                                break;
                        }
                    }
                    // Columns are joined with tabs and the last one gets CRLF. With 22 columns,
                    // positions 0 to 20 are followed by a tab and position 21 by \r\n.
                    if (count < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }


            }
            // Setting the attributes to Normal clears a read-only flag that would make the
            // overwrite fail.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            // false overwrites instead of appending. Encoding.Unicode writes UTF-16 little-endian
            // with a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
            return;
        }
        // Accessors
        public StrucCTblGateItemDev Get( int nCopyItemID )
        {
            // Returns null when the ID is absent; _AddItem relies on that to detect repeats.
            if (m_hTblGateItemDev.ContainsKey(nCopyItemID))
                return m_hTblGateItemDev[nCopyItemID];
                
            return null;
        }

        /// <summary>
        /// Adds the record under its ID unless that ID is already stored. In that case it logs,
        /// returns false and leaves the stored record unchanged. The log casts the ID to uint, so
        /// -1 appears as 4294967295.
        /// </summary>
        public bool _AddItem( int nCopyItemID, StrucCTblGateItemDev poItem )
        {
            if ( Get(nCopyItemID) != null )
            {
                LSLog.LogErrorFormat( string.Format("Load File {0} failed, nCopyItemID {1} repeat", m_strFile,(uint)nCopyItemID));
                return false;
            }
            m_hTblGateItemDev.Add(nCopyItemID, poItem);
            return true;
        }

        /// <summary>
        /// Set only when LoadFromFile reads from disk; SaveToFile writes to this path.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every raw line of the last load, blank ones included; only [0] and [1] are reused when
        /// saving.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Static, so changing it affects the load path and log messages of every instance.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/gateitemdev";
        /// <summary>
        /// Records by CopyItemID, filled only through _AddItem during a load.
        /// </summary>
        public Dictionary<int, StrucCTblGateItemDev> m_hTblGateItemDev = new Dictionary<int,StrucCTblGateItemDev>();
        /// <summary>
        /// Column position to key name or NODEFINE, rebuilt from the header on each load.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row, the column positions of numeric cells that were empty in the file.
        /// </summary>
        Dictionary<StrucCTblGateItemDev, List<int>> spaceList = new Dictionary<StrucCTblGateItemDev, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblGateItemDev, string[]> cellList = new Dictionary<StrucCTblGateItemDev, string[]>();
        /// <summary>
        /// The 22 keys this class can parse; any header name outside this list becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>{"CopyItemID","Comment","Type","Description","Item_Description","LvLimit","LvTemplate","LvMaterials","StarLvLimit","ModelRotation","ModelScale","ModelOffset","UsableCount","PartID","SkillEffList","StarBaseAttr","StarAddAttr","StarParam","AttackBase","Decompose","ForbidPvpUse","ForbidEnterMatchType"

        };

        /// <summary>
        /// Bytes from PreLoadFileBundle or from the disk read. LoadFromFile consumes them and sets
        /// this back to null after parsing ends or a repeated ID stops it.
        /// </summary>
        private byte[] textBytes;
    }

}
