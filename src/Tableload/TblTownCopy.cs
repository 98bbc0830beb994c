/*
 * Loads the town copy table into row objects keyed by MapId and can write it back in the column
 * layout it was loaded with. LoadFromFile tries a bundle read first and uses the text file only
 * when that returns nothing. The header comes from the second line, and anIndex, spaceList and
 * cellList record what SaveToFile needs. Int columns are parsed with a blank-cell record, while
 * the three string columns are copied as they are.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload
{
    /// <summary>
    /// One row of the table. It has no Equals override, so spaceList and cellList tell rows apart
    /// by reference, one entry per row object.
    /// </summary>
    [Serializable]
    public class StrucCTblTownCopy {

        public int m_nMapId;
        public string m_strBirthPos;
        public int m_nCopyId;
        public string m_strDoorMovePos;
        public string m_strDoorUIPos;

        /// <summary>
        /// These defaults are what a line too short for a column keeps, and what SaveToFile then
        /// writes for that column.
        /// </summary>
        public StrucCTblTownCopy() {
            m_nMapId = 0;
            m_strBirthPos = "";
            m_nCopyId = 0;
            m_strDoorMovePos = "";
            m_strDoorUIPos = "";
        }
    };

    public class CTblTownCopy
    {
        /// <summary>
        /// The rows by MapId. A blank or unparsable MapId gives key 0, so only one such row fits.
        /// </summary>
        public Dictionary<int, StrucCTblTownCopy> m_hTblTownCopy = new Dictionary<int, StrucCTblTownCopy>();
        /// <summary>
        /// Set only when the bytes came from the text file, to path + "tbdata/table/town_copy.txt"
        /// once Substring(9) removes "gamedata/".
        /// </summary>
        private string filePath;
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        private List<string> oVecLines;

        private Dictionary<StrucCTblTownCopy, List<int>> spaceList = new Dictionary<StrucCTblTownCopy, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblTownCopy, string[]> cellList = new Dictionary<StrucCTblTownCopy, string[]>();

        public static string m_strFile = "gamedata/tbdata/table/town_copy";

        public StringBuilder sb;
        public List<string> keyList = new List<string>()
        {
            "MapId",
            "BirthPos",
            "CopyId",
            "DoorMovePos",
            "DoorUIPos",
        };
        /// <summary>
        /// There is no preload here. A successful bundle read skips the text file and leaves
        /// filePath as an earlier text load set it, which a later SaveToFile then uses.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            this.m_hTblTownCopy.Clear();
            anIndex.Clear();
            this.spaceList.Clear();
            this.cellList.Clear();
            this.oVecLines = new List<string>();
            var af = m_strFile.Replace("$area$", area);

            // The bytes are held in a local variable, so each call reads again and nothing carries
            // over between loads.
            byte[] textBytes = tablemgr.Instance.tableHelper.LoadBundleFile(af);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, af);
                filePath = path + af.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;

            Stream oStream = new MemoryStream(textBytes);
            StreamReader oBuffer = new StreamReader(oStream);
            string strLine = oBuffer.ReadLine();

            this.oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = oBuffer.ReadLine();
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null) this.oVecLines.Add(strLine);
            }

            oBuffer.Close();

            String[] asKey = oVecLines[1].Split('\t');

            if (asKey.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // Unknown header names become NODEFINE, and anIndex.Count ends equal to the number of
            // header names.
            for (uint i = 0; i < asKey.Length; i++)
            {
                string index = asKey[i];
                if (!keyList.Contains(index))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, asKey[i]));
                    index = "NODEFINE";
                }

                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = index;
                }
                else
                {
                    anIndex.Add((int)i, index);
                }
            }

            // 记录数据
            for (uint i = 2; i < this.oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(this.oVecLines[(int)i].Trim()))
                    continue;
                String[] asValue = this.oVecLines[(int)i].Split('\t');
                StrucCTblTownCopy speStrucCTblTownCopy = new StrucCTblTownCopy();
                for (int index = 0; index < asValue.Length; index++)
                {
                    String strToken = asValue[index];
                    if (index > anIndex.Count - 1)
                    {
                        continue;
                    }
                    switch (anIndex[index])
                    {
                        // MapId, like CopyId, follows the int pattern: a non-number is stored as 0
                        // and logged with the one-based row i + 1, and a blank is stored as 0 with
                        // its position put in spaceList.
                        case "MapId":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                if (!Int32.TryParse(strToken, out speStrucCTblTownCopy.m_nMapId))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMapId");
                                }
                            }
                            else
                            {
                                speStrucCTblTownCopy.m_nMapId = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTownCopy, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTownCopy, indexes);
                                }
                            }
                            break;
                        // String cells are taken as they are, blanks included, and are not
                        // recorded in spaceList. A blank is stored as "" and written back as "",
                        // so the saved cell is the same.
                        case "BirthPos":
                            if (asKey.Length > index)
                            {
                                speStrucCTblTownCopy.m_strBirthPos = strToken;
                            }
                            break;
                        case "CopyId":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                if (!Int32.TryParse(strToken, out speStrucCTblTownCopy.m_nCopyId))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCopyId");
                                }
                            }
                            else
                            {
                                speStrucCTblTownCopy.m_nCopyId = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTownCopy, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTownCopy, indexes);
                                }
                            }
                            break;
                        case "DoorMovePos":
                            if (asKey.Length > index)
                            {
                                speStrucCTblTownCopy.m_strDoorMovePos = strToken;
                            }
                            break;
                        case "DoorUIPos":
                            if (asKey.Length > index)
                            {
                                speStrucCTblTownCopy.m_strDoorUIPos = strToken;
                            }
                            break;
                        case "NODEFINE":
                            // The row's whole cell array is kept, and the save picks the cells at
                            // the unknown positions out of it.
                            cellList[speStrucCTblTownCopy] = asValue;
                            break;
                    }
                }

                // A repeated MapId makes _AddItem log and return false. The rows read before it
                // stay in m_hTblTownCopy.
                if (!this._AddItem(speStrucCTblTownCopy.m_nMapId, speStrucCTblTownCopy))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The column count in this log is keyList's size, 5, not the number of header names.
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, this.oVecLines.Count, this.keyList.Count));
            return true;
        }

        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            // The first two lines go out exactly as loaded, and each row follows in the
            // dictionary's enumeration order.
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (var item in m_hTblTownCopy)
            {

                StrucCTblTownCopy struc = item.Value;
                List<int> spaceIndex;
                bool hasSpace = spaceList.TryGetValue(struc, out spaceIndex);

                // The column count follows the loaded header. Each cell is blank if recorded in
                // spaceList, otherwise the field's value, or the kept cell for an unknown header.
                for (int i = 0, max = anIndex.Count; i < max; i++)
                {
                    // 空格就跳过
                    if (hasSpace && spaceIndex.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "MapId":
                                sb.Append(struc.m_nMapId.ToString());
                                break;
                            case "BirthPos":
                                // The string fields hold the loaded cell text, so they come back
                                // unchanged unless a row object was edited.
                                sb.Append(struc.m_strBirthPos.ToString());
                                break;
                            case "CopyId":
                                sb.Append(struc.m_nCopyId.ToString());
                                break;
                            case "DoorMovePos":
                                sb.Append(struc.m_strDoorMovePos.ToString());
                                break;
                            case "DoorUIPos":
                                sb.Append(struc.m_strDoorUIPos.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(struc, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // A tab follows every cell except the last, so five columns give four tabs and
                    // then "\r\n".
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }

            }
            // Resetting the attributes to Normal lets the writer overwrite a read-only file. The
            // writer then truncates it and writes UTF-16 with a byte order mark.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);

            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }
        /// <summary>
        /// Returns the row for nMapId, or null when there is none.
        /// </summary>
        public StrucCTblTownCopy Get(int nMapId)
        {
            if (this.m_hTblTownCopy.ContainsKey(nMapId))
                return this.m_hTblTownCopy[nMapId];
            else
                return null;
        }

        /// <summary>
        /// Adds a row unless its MapId is already present; a repeat is logged and returns false,
        /// and LoadFromFile stops there.
        /// </summary>
        public bool _AddItem(int nMapId, StrucCTblTownCopy poItem)
        {
            if (this.Get(nMapId) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nMapId {1} repeat",
                    m_strFile, (UInt32)nMapId));
                return false;
            }

            this.m_hTblTownCopy.Add(nMapId, poItem);
            return true;
        }
    }
}
