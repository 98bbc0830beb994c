/*
 * Defines a vehicle template record and a loader that fills a TemplateID-keyed dictionary of them
 * from a tab-separated table, with a matching writer. StrucCTblTemplateVehicle starts every field
 * at 0 or an empty string, and can also be read from or written to a binary stream in a fixed
 * field order. CTblTemplateVehicle parses the table in LoadFromFile, using bytes either preloaded
 * by PreLoadFileBundle or read on demand. It maps each header column to a field through anIndex
 * and remembers blank integer cells in spaceList and rows with unknown columns in cellList.
 * SaveToFile depends on all of that state from the last load to rebuild each row in the file's own
 * column order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;
namespace Tableload
{
    [Serializable]
    public class StrucCTblTemplateVehicle
    {
        public int m_nTemplateID;
        public string m_strComment;
        public int m_nVehicleType;
        public string m_strAssetID;
        public string m_strModelName;
        public string m_strActingFile;
        public string m_strActingParams;
        public string m_strFollowPointNode;
        public string m_strPosOffset;
        public string m_strVehicleEnterToCarryEntityEnterAct;
        public string m_strVehicleLeaveAfterCarryEntityEnterAct;
        public string m_strVehicleEnterBeforeCarryEntityLeaveAct;
        public string m_strVehicleLeaveToCarryEntityLeaveAct;
        public string m_strDriverJumpInActing;
        public string m_strDriverAnim;
        public string m_strDriverOutActing;
        /// <summary>
        /// Strings start as "", which is what SaveToFile writes for any field a short row left
        /// unset; both ints start at 0.
        /// </summary>
        public StrucCTblTemplateVehicle()
        {
            m_nTemplateID = 0;
            m_strComment = "";
            m_nVehicleType = 0;
            m_strAssetID = "";
            m_strModelName = "";
            m_strActingFile = "";
            m_strActingParams = "";
            m_strFollowPointNode = "";
            m_strPosOffset = "";
            m_strVehicleEnterToCarryEntityEnterAct = "";
            m_strVehicleLeaveAfterCarryEntityEnterAct = "";
            m_strVehicleEnterBeforeCarryEntityLeaveAct = "";
            m_strVehicleLeaveToCarryEntityLeaveAct = "";
            m_strDriverJumpInActing = "";
            m_strDriverAnim = "";
            m_strDriverOutActing = "";
        }
        /// <summary>
        /// Reads fields in exactly the order Serialize writes them: the two ints as four-byte
        /// little-endian values and each string through DataUtil.ReadString. Reordering, adding or
        /// removing a field here must be mirrored in Serialize, or every later field is read from
        /// the wrong bytes.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nTemplateID = br.ReadInt32();
            m_strComment = DataUtil.ReadString(br);
            m_nVehicleType = br.ReadInt32();
            m_strAssetID = DataUtil.ReadString(br);
            m_strModelName = DataUtil.ReadString(br);
            m_strActingFile = DataUtil.ReadString(br);
            m_strActingParams = DataUtil.ReadString(br);
            m_strFollowPointNode = DataUtil.ReadString(br);
            m_strPosOffset = DataUtil.ReadString(br);
            m_strVehicleEnterToCarryEntityEnterAct = DataUtil.ReadString(br);
            m_strVehicleLeaveAfterCarryEntityEnterAct = DataUtil.ReadString(br);
            m_strVehicleEnterBeforeCarryEntityLeaveAct = DataUtil.ReadString(br);
            m_strVehicleLeaveToCarryEntityLeaveAct = DataUtil.ReadString(br);
            m_strDriverJumpInActing = DataUtil.ReadString(br);
            m_strDriverAnim = DataUtil.ReadString(br);
            m_strDriverOutActing = DataUtil.ReadString(br);
        }
        /// <summary>
        /// Writes the same sixteen fields in the order Deserialize reads them, so a stream written
        /// here reads back field for field.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nTemplateID);
            DataUtil.Write(bw, m_strComment);
            bw.Write(m_nVehicleType);
            DataUtil.Write(bw, m_strAssetID);
            DataUtil.Write(bw, m_strModelName);
            DataUtil.Write(bw, m_strActingFile);
            DataUtil.Write(bw, m_strActingParams);
            DataUtil.Write(bw, m_strFollowPointNode);
            DataUtil.Write(bw, m_strPosOffset);
            DataUtil.Write(bw, m_strVehicleEnterToCarryEntityEnterAct);
            DataUtil.Write(bw, m_strVehicleLeaveAfterCarryEntityEnterAct);
            DataUtil.Write(bw, m_strVehicleEnterBeforeCarryEntityLeaveAct);
            DataUtil.Write(bw, m_strVehicleLeaveToCarryEntityLeaveAct);
            DataUtil.Write(bw, m_strDriverJumpInActing);
            DataUtil.Write(bw, m_strDriverAnim);
            DataUtil.Write(bw, m_strDriverOutActing);
        }
    };
    public class CTblTemplateVehicle
    {

        /// <summary>
        /// Set only when LoadFromFile reads the file itself; with path "D:/data/" it becomes
        /// "D:/data/tbdata/table/template_vehicle.txt". While it is empty, SaveToFile writes
        /// nothing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// All lines of the last load, blank lines included. Index 1 is the header, and SaveToFile
        /// copies indexes 0 and 1 back verbatim.
        /// </summary>
        private List<string> oVecLines;

        /// <summary>
        /// The text built by the most recent SaveToFile; it is kept after the write.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// Bytes waiting to be parsed. When set, LoadFromFile uses them instead of reading, and it
        /// nulls them again after parsing.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// 提前异步预加载
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // The incoming path is discarded. Since the assigned m_strFile has no "$area$" token,
            // the area argument has no effect on the lookup either.
            path = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(path, (bytes) =>
            {
                textBytes = bytes;
                // Runs after textBytes is stored, so a load started from this callback parses the
                // preloaded data. The callback gets m_strFile, not the resolved path.
                callback?.Invoke(m_strFile);
            });
        }
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // spaceList is cleared along with the table because its keys are item objects from the
            // previous load. anIndex is cleared too.
            m_hTblTemplateVehicle.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string tablePath = m_strFile.Replace("$area$", area);
            // Preloaded bytes bypass this block, so filePath keeps the value from an earlier
            // direct load, or stays unset and saving does nothing.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tablePath);
                // Substring(9) removes the "gamedata/" prefix before the path argument is
                // prepended.
                filePath = path + tablePath.Substring(9) + ".txt";
            }

            // A missing file returns false with the table already emptied.
            if (textBytes == null) return false;
            Stream s = new MemoryStream(textBytes);
            StreamReader objStreamReader = new StreamReader(s);

            string strOneLine = objStreamReader.ReadLine();
            // A null first line is stored too, so an empty file leaves only one entry and
            // oVecLines[1] below throws.
            oVecLines.Add(strOneLine);
            while (strOneLine != null)
            {
                strOneLine = objStreamReader.ReadLine();
                // The logged row is Count + 1, the 1-based number the line is about to get. Blank
                // lines are kept so that row numbers in later errors still match the file.
                if (strOneLine != null && string.IsNullOrEmpty(strOneLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strOneLine != null)
                    oVecLines.Add(strOneLine);
            }
            objStreamReader.Close();

            // The header row decides which field each column position fills, independent of the
            // order in keyList.
            string[] strOneLineArry = oVecLines[1].Split('\t');
            // A header wider or narrower than keyList is only logged, and loading goes on.
            if (strOneLineArry.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.LubanSystem, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
            }
            for (uint i = 0; i < strOneLineArry.Length; i++)
            {
                var name = strOneLineArry[i];
                if (!keyList.Contains(name))
                {
                    LSLog.Log(LSLogTag.LubanSystem, $"Load File{m_strFile} has changed, , {strOneLineArry[i]} is New Add, Please Rebuild code!!(*Editor can skip*)");
                    // Unknown columns become NODEFINE, so their cells are kept when loading and
                    // written back on save.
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
            // Index 2 is the first data row, and i + 1 is its 1-based line number for error
            // messages.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] oneLineArry = oVecLines[(int)i].Split('\t');
                StrucCTblTemplateVehicle oItem = new StrucCTblTemplateVehicle();

                for (int j = 0; j < oneLineArry.Length; j++)
                {
                    var cell = oneLineArry[j];
                    // Cells beyond the header have no name and are ignored. Fields whose cells a
                    // short row lacks keep their constructor values.
                    if (j > anIndex.Count - 1)
                    {
                        continue;
                    }
                    switch (anIndex[j])
                    {
                        case "TemplateID":
                            {
                                // An unparsable cell leaves 0 through the out argument and is
                                // logged, but the row is still added. For example, "x5" gives ID
                                // 0.
                                if (cell.Length > 0)
                                {
                                    if (!int.TryParse(cell, out oItem.m_nTemplateID))
                                    {
                                        if (!string.IsNullOrEmpty(cell))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTemplateID");
                                    }
                                }
                                else
                                {
                                    // Empty means 0 as well, and the column index goes into
                                    // spaceList so the save reproduces the blank instead of
                                    // writing "0".
                                    oItem.m_nTemplateID = 0;
                                    // The key is this row's new object, so an entry already exists
                                    // here only when another integer cell of the same row was
                                    // blank first.
                                    if (spaceList.TryGetValue(oItem, out var list))
                                    {
                                        list.Add(j);
                                    }
                                    else
                                    {
                                        list = new List<int>();
                                        list.Add(j);
                                        spaceList.Add(oItem, list);
                                    }
                                }
                            }
                            break;
                        case "Comment":
                            // This compares against the header width rather than the row width.
                            // Because j is already below anIndex.Count, which equals the header
                            // width, it always passes.
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strComment = cell;
                            }
                            break;
                        case "VehicleType":
                            {
                                if (cell.Length > 0)
                                {
                                    // Same rule as TemplateID: a bad value becomes 0 with a logged
                                    // error naming nVehicleType.
                                    if (!int.TryParse(cell, out oItem.m_nVehicleType))
                                    {
                                        if (!string.IsNullOrEmpty(cell))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nVehicleType");
                                    }
                                }
                                else
                                {
                                    // Both integer columns share one spaceList entry per item.
                                    // With the header in keyList order, a row with TemplateID "5"
                                    // and an empty VehicleType gets list [2], and SaveToFile
                                    // writes "5", the Comment cell, then an empty third cell.
                                    oItem.m_nVehicleType = 0;
                                    if (spaceList.TryGetValue(oItem, out var list))
                                    {
                                        list.Add(j);
                                    }
                                    else
                                    {
                                        list = new List<int>();
                                        list.Add(j);
                                        spaceList.Add(oItem, list);
                                    }
                                }
                            }
                            break;
                        case "AssetID":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strAssetID = cell;
                            }
                            break;
                        case "ModelName":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strModelName = cell;
                            }
                            break;
                        case "ActingFile":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strActingFile = cell;
                            }
                            break;
                        case "ActingParams":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strActingParams = cell;
                            }
                            break;
                        case "FollowPointNode":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strFollowPointNode = cell;
                            }
                            break;
                        case "PosOffset":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strPosOffset = cell;
                            }
                            break;
                        case "VehicleEnterToCarryEntityEnterAct":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strVehicleEnterToCarryEntityEnterAct = cell;
                            }
                            break;
                        case "VehicleLeaveAfterCarryEntityEnterAct":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strVehicleLeaveAfterCarryEntityEnterAct = cell;
                            }
                            break;
                        case "VehicleEnterBeforeCarryEntityLeaveAct":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strVehicleEnterBeforeCarryEntityLeaveAct = cell;
                            }
                            break;
                        case "VehicleLeaveToCarryEntityLeaveAct":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strVehicleLeaveToCarryEntityLeaveAct = cell;
                            }
                            break;
                        case "DriverJumpInActing":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strDriverJumpInActing = cell;
                            }
                            break;
                        case "DriverAnim":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strDriverAnim = cell;
                            }
                            break;
                        case "DriverOutActing":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strDriverOutActing = cell;
                            }
                            break;
                        case "NODEFINE":
                            // Stores the whole split row. Repeated NODEFINE columns in one row
                            // assign the same array again, and SaveToFile reads cells[i] by
                            // position.
                            cellList[oItem] = oneLineArry;
                            break;
                    }

                }
                // A repeated ID aborts the load, leaving rows added so far in the table. Several
                // rows with blank or bad TemplateID all become 0, so the second of them triggers
                // this.
                if (_AddItem(oItem.m_nTemplateID, oItem) == false)
                {
                    // Dropping the bytes makes any retry read the source again.
                    textBytes = null;
                    return false;
                }
            }
            // Counts every stored line, including the two header lines and blanks, and reports
            // keyList's size rather than the header's width.
            LSLog.Log(LSLogTag.LubanSystem, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Requires a prior LoadFromFile: it indexes oVecLines[0] and [1] and uses anIndex,
        /// spaceList and cellList from that load. Items are written in the dictionary's enumeration
        /// order.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var one in m_hTblTemplateVehicle)
            {
                StrucCTblTemplateVehicle oItemNew = one.Value;
                // The lookup is by object reference. An item put into the table after loading, or
                // replacing a loaded one, has no entry, so its blank integer cells are written as
                // "0".
                bool bSpace = spaceList.TryGetValue(oItemNew, out var list);
                for (int i = 0, imax = anIndex.Count; i < imax; ++i)
                {
                    if (bSpace && list.Contains(i))
                    {
                        // Writes nothing for the cell; the separator below keeps later columns
                        // aligned.
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "TemplateID":
                                sb.Append(oItemNew.m_nTemplateID.ToString());
                                break;
                            case "Comment":
                                sb.Append(oItemNew.m_strComment.ToString());
                                break;
                            case "VehicleType":
                                sb.Append(oItemNew.m_nVehicleType.ToString());
                                break;
                            case "AssetID":
                                sb.Append(oItemNew.m_strAssetID.ToString());
                                break;
                            case "ModelName":
                                sb.Append(oItemNew.m_strModelName.ToString());
                                break;
                            case "ActingFile":
                                sb.Append(oItemNew.m_strActingFile.ToString());
                                break;
                            case "ActingParams":
                                sb.Append(oItemNew.m_strActingParams.ToString());
                                break;
                            case "FollowPointNode":
                                sb.Append(oItemNew.m_strFollowPointNode.ToString());
                                break;
                            case "PosOffset":
                                sb.Append(oItemNew.m_strPosOffset.ToString());
                                break;
                            case "VehicleEnterToCarryEntityEnterAct":
                                sb.Append(oItemNew.m_strVehicleEnterToCarryEntityEnterAct.ToString());
                                break;
                            case "VehicleLeaveAfterCarryEntityEnterAct":
                                sb.Append(oItemNew.m_strVehicleLeaveAfterCarryEntityEnterAct.ToString());
                                break;
                            case "VehicleEnterBeforeCarryEntityLeaveAct":
                                sb.Append(oItemNew.m_strVehicleEnterBeforeCarryEntityLeaveAct.ToString());
                                break;
                            case "VehicleLeaveToCarryEntityLeaveAct":
                                sb.Append(oItemNew.m_strVehicleLeaveToCarryEntityLeaveAct.ToString());
                                break;
                            case "DriverJumpInActing":
                                sb.Append(oItemNew.m_strDriverJumpInActing.ToString());
                                break;
                            case "DriverAnim":
                                sb.Append(oItemNew.m_strDriverAnim.ToString());
                                break;
                            case "DriverOutActing":
                                sb.Append(oItemNew.m_strDriverOutActing.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // An item without a stored row, or a stored row with fewer than i
                                // + 1 cells, gets an empty cell.
                                if (cellList.TryGetValue(oItemNew, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // Cells are joined with tabs and each data row ends with "\r\n". The two
                    // header lines above use AppendLine, which adds the platform newline.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Clearing the attributes removes read-only, which would otherwise block the overwrite
            // below.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Replaces the whole file rather than appending, and writes UTF-16 little-endian with
            // a byte order mark.
            var output = new StreamWriter(filePath, false, Encoding.Unicode);
            output.Write(sb);
            output.Close();
            output.Dispose();
        }

        /// <summary>
        /// Column position to header name, with NODEFINE for names keyList lacks. Each load clears
        /// and rebuilds it, and the save walks it to order every row's cells.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Per loaded item, the column positions of TemplateID and VehicleType cells that were
        /// empty in the file.
        /// </summary>
        Dictionary<StrucCTblTemplateVehicle, List<int>> spaceList = new Dictionary<StrucCTblTemplateVehicle, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblTemplateVehicle, string[]> cellList = new Dictionary<StrucCTblTemplateVehicle, string[]>();
        /// <summary>
        /// Loaded records keyed by TemplateID; SaveToFile writes whatever this dictionary holds at
        /// the time.
        /// </summary>
        public Dictionary<int, StrucCTblTemplateVehicle> m_hTblTemplateVehicle = new Dictionary<int, StrucCTblTemplateVehicle>();

        /// <summary>
        /// Null for an unknown ID; _AddItem treats a non-null result as a duplicate.
        /// </summary>
        public StrucCTblTemplateVehicle Get(int nTemplateID)
        {
            if (m_hTblTemplateVehicle.ContainsKey(nTemplateID))
                return m_hTblTemplateVehicle[nTemplateID];
            return null;
        }
        public bool _AddItem(int nTemplateID, StrucCTblTemplateVehicle poItem)
        {
            if (Get(nTemplateID) != null)
            {
                // The uint cast shows negative IDs as large unsigned numbers; for example, -2
                // prints as 4294967294.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, (uint)nTemplateID));
                return false;
            }
            m_hTblTemplateVehicle.Add(nTemplateID, poItem);
            return true;
        }

        /// <summary>
        /// Column names this loader maps to fields. Header names outside this list load as
        /// NODEFINE, and its count is only compared with the header width for a log line.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "TemplateID","Comment","VehicleType","AssetID","ModelName","ActingFile","ActingParams","FollowPointNode","PosOffset","VehicleEnterToCarryEntityEnterAct","VehicleLeaveAfterCarryEntityEnterAct","VehicleEnterBeforeCarryEntityLeaveAct","VehicleLeaveToCarryEntityLeaveAct","DriverJumpInActing","DriverAnim","DriverOutActing"
        };

        /// <summary>
        /// The key passed to LoadTableTxt and LoadBundleFileAsync and the name used in log
        /// messages. Without its first nine characters it forms the saved file path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/template_vehicle";

    };
}
