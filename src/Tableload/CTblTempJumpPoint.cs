/*
 * Loads the tab-separated jump-point template table into a dictionary keyed by TemplateID, and can
 * write that dictionary back out as UTF-16 text. PreLoadFileBundle may fill textBytes ahead of
 * time. LoadFromFile parses those bytes, or fetches them itself when none are waiting, and clears
 * textBytes on both its success exit and its duplicate-ID exit. The file's second line names the
 * columns: LoadFromFile maps each column position to a field through anIndex, records blank
 * TemplateID cells in spaceList and rows holding unknown columns in cellList. SaveToFile reads
 * those same collections, plus oVecLines and filePath, so it needs a LoadFromFile call before it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;
namespace Tableload
{
    public class CTblTempJumpPoint
    {

        /// <summary>
        /// Set only when LoadFromFile reads the bytes itself. While it is null or empty, SaveToFile
        /// returns without writing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last loaded file, blank ones included. Index 0 is the first line,
        /// index 1 the column header, and data rows start at 2. SaveToFile copies the first two
        /// back unchanged.
        /// </summary>
        private List<string> oVecLines;

        /// <summary>
        /// Holds the text SaveToFile last built. It is replaced on every save and left in place
        /// afterwards.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// Raw file bytes waiting to be parsed. A non-null value makes LoadFromFile skip its own
        /// read, so bytes from PreLoadFileBundle are used by the next load, whichever area that
        /// load names.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// 提前异步预加载
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // The path argument is overwritten before use. With the m_strFile value assigned
            // below, which has no "$area$" token, Replace returns it unchanged.
            path = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(path, (bytes) =>
            {
                textBytes = bytes;
                // The callback receives m_strFile, not the resolved path. It runs after the bytes
                // are stored, so a LoadFromFile started from it parses them.
                callback?.Invoke(m_strFile);
            });
        }
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // The table, anIndex and the blank-cell record are cleared so a reload does not keep
            // entries from the previous load.
            m_hTblTempJumpPoint.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string tablePath = m_strFile.Replace("$area$", area);
            // When preloaded bytes are waiting, filePath keeps whatever an earlier direct load
            // set. A later SaveToFile then writes there, or does nothing if no direct load has
            // run.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tablePath);
                // Substring(9) drops the leading "gamedata/". Example: with path "D:/data/",
                // filePath becomes "D:/data/tbdata/table/template_jumppoint.txt".
                filePath = path + tablePath.Substring(9) + ".txt";
            }

            // With no bytes the table stays empty after the clears above, and false is returned.
            if (textBytes == null) return false;
            Stream s = new MemoryStream(textBytes);
            StreamReader objStreamReader = new StreamReader(s);

            // The first line is added even when it is null. An empty byte array therefore leaves a
            // single entry, and reading index 1 below throws.
            string strOneLine = objStreamReader.ReadLine();
            oVecLines.Add(strOneLine);
            while (strOneLine != null)
            {
                strOneLine = objStreamReader.ReadLine();
                // A blank or whitespace-only line is logged with its 1-based row number, which is
                // Count + 1 before the add. It is still stored, so later row numbers match the
                // file, and the parse loop skips it.
                if (strOneLine != null && string.IsNullOrEmpty(strOneLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strOneLine != null)
                    oVecLines.Add(strOneLine);
            }
            objStreamReader.Close();

            // Each tab-separated header name fixes what the cell at the same position in every
            // data row means.
            string[] strOneLineArry = oVecLines[1].Split('\t');
            // A width mismatch is only logged. Loading continues with whatever columns the header
            // names.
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
                    // A header name this class does not know is mapped to NODEFINE. Its cells are
                    // kept on load and written back on save.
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
            // The row number reported in errors is i + 1, the 1-based line in the file.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] oneLineArry = oVecLines[(int)i].Split('\t');
                StrucCTblTempJumpPoint oItem = new StrucCTblTempJumpPoint();

                for (int j = 0; j < oneLineArry.Length; j++)
                {
                    var cell = oneLineArry[j];
                    // Cells past the header width have no column name and are dropped. A row
                    // shorter than the header leaves the remaining fields as a new item holds
                    // them.
                    if (j > anIndex.Count - 1)
                    {
                        continue;
                    }
                    switch (anIndex[j])
                    {
                        case "TemplateID":
                            {
                                // A failed parse writes 0 into m_nTemplateID through the out
                                // argument and logs the column. The row is still added; for
                                // example, "12a" becomes ID 0.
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
                                    // An empty cell also gives 0, but its column index is stored
                                    // in spaceList under this item. SaveToFile then writes that
                                    // cell back empty rather than as "0".
                                    oItem.m_nTemplateID = 0;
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
                        case "Description":
                            // The check is against the header's width, not the row's. Since j is
                            // already below anIndex.Count, which equals the header width, this
                            // guard always passes.
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strDescription = cell;
                            }
                            break;
                        case "Name":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strName = cell;
                            }
                            break;
                        case "Kind":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strKind = cell;
                            }
                            break;
                        case "MainAssetID":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strMainAssetID = cell;
                            }
                            break;
                        case "OpenEffect":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strOpenEffect = cell;
                            }
                            break;
                        case "OpenEffectDiscontent":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strOpenEffectDiscontent = cell;
                            }
                            break;
                        case "CloseEffect":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strCloseEffect = cell;
                            }
                            break;
                        case "RemindEffect":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strRemindEffect = cell;
                            }
                            break;
                        case "GoGoEffect":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strGoGoEffect = cell;
                            }
                            break;
                        case "Area":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strArea = cell;
                            }
                            break;
                        case "ModelName":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strModelName = cell;
                            }
                            break;
                        case "BoxName":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strBoxName = cell;
                            }
                            break;
                        case "Scale":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strScale = cell;
                            }
                            break;
                        case "OffsetPos":
                            if (strOneLineArry.Length > j)
                            {
                                oItem.m_strOffsetPos = cell;
                            }
                            break;
                        case "NODEFINE":
                            // The whole split row is stored, so every NODEFINE column of a row
                            // shares one entry. SaveToFile picks cells[i] by the same column
                            // index.
                            cellList[oItem] = oneLineArry;
                            break;
                    }

                }
                // Rows are added as they are parsed. A repeated ID stops the load with the earlier
                // rows already in the table; two rows whose TemplateID is empty or unparsable both
                // count as 0 and collide this way.
                if (_AddItem(oItem.m_nTemplateID, oItem) == false)
                {
                    // Clearing the bytes on this exit makes the next load read the file again
                    // instead of reusing them.
                    textBytes = null;
                    return false;
                }
            }
            // The line count includes the two header lines and any blank lines. The column count
            // is keyList's size, not the header's.
            LSLog.Log(LSLogTag.LubanSystem, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Writes the first two lines verbatim, then one row per item in the dictionary's
        /// enumeration order. Each row's cells are written in header order using anIndex.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var one in m_hTblTempJumpPoint)
            {
                StrucCTblTempJumpPoint oItemNew = one.Value;
                // An item with no spaceList entry never gets blank cells, so its empty TemplateID
                // is written as "0".
                bool bSpace = spaceList.TryGetValue(oItemNew, out var list);
                for (int i = 0, imax = anIndex.Count; i < imax; ++i)
                {
                    if (bSpace && list.Contains(i))
                    {
                        // Appends nothing; the tab added below still keeps the column position.
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "TemplateID":
                                sb.Append(oItemNew.m_nTemplateID.ToString());
                                break;
                            case "Description":
                                sb.Append(oItemNew.m_strDescription.ToString());
                                break;
                            case "Name":
                                sb.Append(oItemNew.m_strName.ToString());
                                break;
                            case "Kind":
                                sb.Append(oItemNew.m_strKind.ToString());
                                break;
                            case "MainAssetID":
                                sb.Append(oItemNew.m_strMainAssetID.ToString());
                                break;
                            case "OpenEffect":
                                sb.Append(oItemNew.m_strOpenEffect.ToString());
                                break;
                            case "OpenEffectDiscontent":
                                sb.Append(oItemNew.m_strOpenEffectDiscontent.ToString());
                                break;
                            case "CloseEffect":
                                sb.Append(oItemNew.m_strCloseEffect.ToString());
                                break;
                            case "RemindEffect":
                                sb.Append(oItemNew.m_strRemindEffect.ToString());
                                break;
                            case "GoGoEffect":
                                sb.Append(oItemNew.m_strGoGoEffect.ToString());
                                break;
                            case "Area":
                                sb.Append(oItemNew.m_strArea.ToString());
                                break;
                            case "ModelName":
                                sb.Append(oItemNew.m_strModelName.ToString());
                                break;
                            case "BoxName":
                                sb.Append(oItemNew.m_strBoxName.ToString());
                                break;
                            case "Scale":
                                sb.Append(oItemNew.m_strScale.ToString());
                                break;
                            case "OffsetPos":
                                sb.Append(oItemNew.m_strOffsetPos.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // With no cellList entry, or a stored row shorter than i, the cell
                                // is written empty.
                                if (cellList.TryGetValue(oItemNew, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // Tabs go between cells and "\r\n" after the last one, while the two header
                    // lines end with AppendLine's platform newline.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Resetting the attributes clears read-only so the StreamWriter below can overwrite an
            // existing file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The false argument overwrites rather than appends. Encoding.Unicode writes UTF-16
            // little-endian with a byte order mark.
            var output = new StreamWriter(filePath, false, Encoding.Unicode);
            output.Write(sb);
            output.Close();
            output.Dispose();
        }

        /// <summary>
        /// Maps column position to header name, or to NODEFINE for names missing from keyList. It
        /// is rebuilt on each load and orders the cells on save.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each item, the column positions whose TemplateID cell was empty in the file.
        /// </summary>
        Dictionary<StrucCTblTempJumpPoint, List<int>> spaceList = new Dictionary<StrucCTblTempJumpPoint, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblTempJumpPoint, string[]> cellList = new Dictionary<StrucCTblTempJumpPoint, string[]>();
        /// <summary>
        /// Loaded items keyed by TemplateID. Changes made here are what SaveToFile writes.
        /// </summary>
        public Dictionary<int, StrucCTblTempJumpPoint> m_hTblTempJumpPoint = new Dictionary<int, StrucCTblTempJumpPoint>();

        /// <summary>
        /// Returns null for an absent ID, and _AddItem relies on that null to detect a free ID.
        /// </summary>
        public StrucCTblTempJumpPoint Get(int nTemplateID)
        {
            if (m_hTblTempJumpPoint.ContainsKey(nTemplateID))
                return m_hTblTempJumpPoint[nTemplateID];
            return null;
        }
        public bool _AddItem(int nTemplateID, StrucCTblTempJumpPoint poItem)
        {
            if (Get(nTemplateID) != null)
            {
                // The cast prints a negative ID as its unsigned value; for example, -1 shows as
                // 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, (uint)nTemplateID));
                return false;
            }
            m_hTblTempJumpPoint.Add(nTemplateID, poItem);
            return true;
        }

        /// <summary>
        /// Header names this class maps to fields. Any other name is loaded as NODEFINE, and the
        /// count is compared with the header width only to log a mismatch.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "TemplateID","Description","Name","Kind","MainAssetID","OpenEffect","OpenEffectDiscontent","CloseEffect","RemindEffect","GoGoEffect","Area","ModelName","BoxName","Scale","OffsetPos"
        };

        /// <summary>
        /// The lookup key for LoadTableTxt and LoadBundleFileAsync, the name in every log message,
        /// and, minus its first nine characters, the base of filePath.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/template_jumppoint";

    };
}
