/*
 * Loads the tab-separated NPC table into m_hTblNpc, keyed by the ID column, and can write it back
 * as a text file. LoadFromFile uses the bytes left by PreLoadFileBundle or fetches them through
 * tablemgr, maps each header column to a name in keyList, parses every data row into a
 * StrucCTblNpc and adds it through _AddItem. While parsing it records which int cells were empty
 * (spaceList) and the raw cells of rows with unknown columns (cellList). SaveToFile uses those
 * records and the two kept header lines to rewrite the rows in the file's column layout, and Get
 * looks up one row by ID.
 */
namespace Tableload{
public class CTblNpc
{
    /// <summary>
    /// Target path for SaveToFile. It is set only when LoadFromFile fetches the bytes itself. After
    /// a load from preloaded bundle bytes it keeps its previous value, which is null before any
    /// such fetch, and saving then does nothing.
    /// </summary>
    private string filePath;

    /// <summary>
    /// Table path given to both loaders. Any "$area$" in it is replaced by the area argument; the
    /// value shown here contains none, so it is used unchanged.
    /// </summary>
    public static string m_strFile= "gamedata/tbdata/table/npc";
    /// <summary>
    /// Rows by key, filled only through _AddItem during LoadFromFile and cleared at the start of
    /// each load.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, StrucCTblNpc> m_hTblNpc = new System.Collections.Generic.Dictionary<int, StrucCTblNpc>();

    private System.Collections.Generic.List<string> oVecLines;
    private System.Collections.Generic.Dictionary<int, string> anIndex = new System.Collections.Generic.Dictionary<int, string>();
    /// <summary>
    /// Per row object, the positions of int cells that were empty in the file. Such a cell loads as
    /// 0 but is saved empty: a row "7\t\tGuard" records [1], and its saved line starts
    /// "7\t\tGuard", not "7\t0\tGuard".
    /// </summary>
    private System.Collections.Generic.Dictionary<StrucCTblNpc, System.Collections.Generic.List<int>> spaceList = new System.Collections.Generic.Dictionary<StrucCTblNpc, System.Collections.Generic.List<int>>();
    // The cells of each row that has a NODEFINE column, so the save writes those cells back.
    private System.Collections.Generic.Dictionary<StrucCTblNpc, string[]> cellList = new System.Collections.Generic.Dictionary<StrucCTblNpc, string[]>();
    public System.Text.StringBuilder sb;

    /// <summary>
    /// Column names this class parses. A header with a different count only logs a message, and any
    /// header name not in this list becomes NODEFINE.
    /// </summary>
    public System.Collections.Generic.List<string> keyList = new System.Collections.Generic.List<string>(){
"ID",
"TemplateID",
"Name",
"City",
"XYZ",
"FunctionID",
"NpcshopID",
"Npcdialog",
"CloseTalk",
"ClickTalk",
"ClickAction",
"BubbleParam",
"Direction",
"Camp",
 };

    /// <summary>
    /// Bytes waiting to be parsed, set by PreLoadFileBundle's callback or by LoadFromFile. A load
    /// that reaches the rows sets it back to null on success or on a duplicate key, so the next
    /// load fetches again.
    /// </summary>
    private byte[] textBytes;
    /// <summary>
    /// Stores bundle bytes for the next LoadFromFile. That load uses them only if the callback has
    /// already run; otherwise it fetches the table itself. The callback receives m_strFile, not the
    /// area-substituted path.
    /// </summary>
    public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
    {
        var ab = m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync(ab, (bytes) =>
        {
            textBytes = bytes;
            if (callback != null)
            {
                callback(m_strFile);
            }
        });
    }
    public bool LoadFromFile(string path = "", string area = "land" )
    {
    // All state is reset first, so a load returning false leaves the table empty or holding only
    // the rows read before the failure.
    m_hTblNpc.Clear();
    anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
    oVecLines = new System.Collections.Generic.List<string>();
        var ab = m_strFile.Replace("$area$", area);

        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, ab);
            // Substring(9) drops the first 9 characters of the table path, so for the shown
            // m_strFile the save target becomes path + "tbdata/table/npc.txt".
            this.filePath = path + ab.Substring(9)  + ".txt";
        }
        if (textBytes == null) { return false; }
        System.IO.Stream s = new System.IO.MemoryStream(textBytes);
        // StreamReader detects a byte order mark, so text saved as UTF-16 by SaveToFile reads back
        // correctly; with no mark it reads UTF-8.
        System.IO.StreamReader sr = new System.IO.StreamReader(s);
        string line = sr.ReadLine();
        oVecLines.Add(line);
        while (line != null)
        {
            line = sr.ReadLine();
            // Warns with the 1-based row number, and the blank line is still added. It is skipped
            // as an NPC row.
            if (line != null && string.IsNullOrEmpty(line.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
            if (line != null) oVecLines.Add(line);
        }

        sr.Close();

        // Header names are not trimmed, so a name with stray spaces fails the keyList check and
        // becomes NODEFINE.
        string[] strIndexes = oVecLines[1].Split('\t');

        if (strIndexes.Length != keyList.Count)
        {
        LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
                }
        for (uint i = 0; i < strIndexes.Length; ++i)
        {
          		string str_trim = strIndexes[i];
          		if (!keyList.Contains(str_trim)){
          			LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strIndexes[i]));
          			 // Columns not in keyList are mapped to NODEFINE; their cells are kept on load and
          			 // saved back.
          			 str_trim = "NODEFINE";
          			}
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = str_trim;
                }
                else
                {
                    anIndex.Add((int)i, str_trim);
                }
            
        }
        // i + 1 in the error messages is the 1-based file row: index 2 is reported as row 3.
        for (uint i = 2; i < oVecLines.Count; ++i)
        {
            // Blank lines make no row, so SaveToFile drops them.
            if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                continue;
            string[] strValues = oVecLines[(int)i].Split('\t');
            StrucCTblNpc stItem = new StrucCTblNpc();
            int nLen = strValues.Length;
            for (int nIndex = 0; nIndex < nLen; ++nIndex)
            {
                string strIndex = strValues[nIndex];
                // Cells past the header's column count are ignored, so they are lost on save.
                if (nIndex > anIndex.Count -1) {
                continue;
                }
                #region 转换赋值
                switch (anIndex[nIndex])
                {
                case "ID":
                    {

                        // In int columns, text that int.TryParse rejects is logged and left as 0,
                        // since TryParse writes 0 on failure, and it is saved back as "0". An
                        // empty cell also gives 0 but is recorded in spaceList, so it saves empty.
                        if (strIndex.Length > 0)
                        {
                            if (!int.TryParse(strIndex, out stItem.m_nID)) { if (!string.IsNullOrEmpty(strIndex)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nID"); }
                        } else
                        {
                            stItem.m_nID = 0;
                            System.Collections.Generic.List <int> temp;
                            if(spaceList.TryGetValue(stItem, out temp)) {
                            temp.Add(nIndex);
                            }else{
                            temp = new System.Collections.Generic.List<int>();
                            temp.Add(nIndex);
                            spaceList.Add(stItem, temp);
                            }
                        }
                        break;
                    }
                case "TemplateID":
                    {

                        if (strIndex.Length > 0)
                        {
                            if (!int.TryParse(strIndex, out stItem.m_nTemplateID)) { if (!string.IsNullOrEmpty(strIndex)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nTemplateID"); }
                        } else
                        {
                            stItem.m_nTemplateID = 0;
                            System.Collections.Generic.List <int> temp;
                            if(spaceList.TryGetValue(stItem, out temp)) {
                            temp.Add(nIndex);
                            }else{
                            temp = new System.Collections.Generic.List<int>();
                            temp.Add(nIndex);
                            spaceList.Add(stItem, temp);
                            }
                        }
                        break;
                    }
                case "Name":
                    {

                        // String columns keep the raw cell text. An empty one stays "" and needs
                        // no spaceList entry, since it saves back empty.
                        if (strIndexes.Length > nIndex)
                        {
                            stItem.m_strName = strIndex;
                        }
                        break;
                    }
                case "City":
                    {

                        if (strIndex.Length > 0)
                        {
                            if (!int.TryParse(strIndex, out stItem.m_nCity)) { if (!string.IsNullOrEmpty(strIndex)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nCity"); }
                        } else
                        {
                            stItem.m_nCity = 0;
                            System.Collections.Generic.List <int> temp;
                            if(spaceList.TryGetValue(stItem, out temp)) {
                            temp.Add(nIndex);
                            }else{
                            temp = new System.Collections.Generic.List<int>();
                            temp.Add(nIndex);
                            spaceList.Add(stItem, temp);
                            }
                        }
                        break;
                    }
                case "XYZ":
                    {

                        if (strIndexes.Length > nIndex)
                        {
                            stItem.m_strXYZ = strIndex;
                        }
                        break;
                    }
                case "FunctionID":
                    {

                        if (strIndex.Length > 0)
                        {
                            if (!int.TryParse(strIndex, out stItem.m_nFunctionID)) { if (!string.IsNullOrEmpty(strIndex)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nFunctionID"); }
                        } else
                        {
                            stItem.m_nFunctionID = 0;
                            System.Collections.Generic.List <int> temp;
                            if(spaceList.TryGetValue(stItem, out temp)) {
                            temp.Add(nIndex);
                            }else{
                            temp = new System.Collections.Generic.List<int>();
                            temp.Add(nIndex);
                            spaceList.Add(stItem, temp);
                            }
                        }
                        break;
                    }
                case "NpcshopID":
                    {

                        if (strIndex.Length > 0)
                        {
                            if (!int.TryParse(strIndex, out stItem.m_nNpcshopID)) { if (!string.IsNullOrEmpty(strIndex)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nNpcshopID"); }
                        } else
                        {
                            stItem.m_nNpcshopID = 0;
                            System.Collections.Generic.List <int> temp;
                            if(spaceList.TryGetValue(stItem, out temp)) {
                            temp.Add(nIndex);
                            }else{
                            temp = new System.Collections.Generic.List<int>();
                            temp.Add(nIndex);
                            spaceList.Add(stItem, temp);
                            }
                        }
                        break;
                    }
                case "Npcdialog":
                    {

                        if (strIndexes.Length > nIndex)
                        {
                            stItem.m_strNpcdialog = strIndex;
                        }
                        break;
                    }
                case "CloseTalk":
                    {

                        if (strIndexes.Length > nIndex)
                        {
                            stItem.m_strCloseTalk = strIndex;
                        }
                        break;
                    }
                case "ClickTalk":
                    {

                        if (strIndexes.Length > nIndex)
                        {
                            stItem.m_strClickTalk = strIndex;
                        }
                        break;
                    }
                case "ClickAction":
                    {

                        if (strIndexes.Length > nIndex)
                        {
                            stItem.m_strClickAction = strIndex;
                        }
                        break;
                    }
                case "BubbleParam":
                    {

                        if (strIndexes.Length > nIndex)
                        {
                            stItem.m_strBubbleParam = strIndex;
                        }
                        break;
                    }
                case "Direction":
                    {

                        if (strIndex.Length > 0)
                        {
                            if (!int.TryParse(strIndex, out stItem.m_nDirection)) { if (!string.IsNullOrEmpty(strIndex)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nDirection"); }
                        } else
                        {
                            stItem.m_nDirection = 0;
                            System.Collections.Generic.List <int> temp;
                            if(spaceList.TryGetValue(stItem, out temp)) {
                            temp.Add(nIndex);
                            }else{
                            temp = new System.Collections.Generic.List<int>();
                            temp.Add(nIndex);
                            spaceList.Add(stItem, temp);
                            }
                        }
                        break;
                    }
                case "Camp":
                    {

                        if (strIndex.Length > 0)
                        {
                            if (!int.TryParse(strIndex, out stItem.m_nCamp)) { if (!string.IsNullOrEmpty(strIndex)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nCamp"); }
                        } else
                        {
                            stItem.m_nCamp = 0;
                            System.Collections.Generic.List <int> temp;
                            if(spaceList.TryGetValue(stItem, out temp)) {
                            temp.Add(nIndex);
                            }else{
                            temp = new System.Collections.Generic.List<int>();
                            temp.Add(nIndex);
                            spaceList.Add(stItem, temp);
                            }
                        }
                        break;
                    }
                // Keeps the whole split row. Several unknown columns in one row store the same
                // array, and the save picks each cell by its own position.
                case "NODEFINE":
                   {cellList[stItem] = strValues; break;}
                default:
                    break;
                }
                #endregion
            }
           // Rows are keyed by m_nID. An empty or unparsable ID is 0, so two such rows collide and
           // the load returns false; rows added before the collision stay in m_hTblNpc.
           if (!_AddItem(stItem.m_nID, stItem)) { textBytes = null; return false; }
        }
        // The line count includes the two header lines and any blank lines; the column count is
        // keyList's, not the file's.
        LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        textBytes = null;
        return true;
    }
    /// <summary>
    /// Does nothing until a load has fetched its own bytes and set filePath. Writes the two kept
    /// header lines, then one line per entry of m_hTblNpc in its enumeration order, with one cell
    /// per header column.
    /// </summary>
    public void SaveToFile()
    {
        if(string.IsNullOrEmpty(this.filePath)) return;
        sb = new System.Text.StringBuilder();
        // The header lines end with Environment.NewLine, while data rows end with "\r\n".
        sb.Append(oVecLines[0]); sb.AppendLine();
        sb.Append(oVecLines[1]); sb.AppendLine();
        foreach (var item in m_hTblNpc)
        {
            var line = item.Value ;
            System.Collections.Generic.List<int> temp;
            // temp holds the positions to leave empty in this row; a row with no empty int cell
            // has no entry.
            bool exsit = spaceList.TryGetValue(line , out temp);
            for (int i = 0, max = anIndex.Count; i < max; ++i)
            {
                // A recorded empty cell gets only its separator: a tab, or "\r\n" after the last
                // column.
                if(exsit && temp.Contains(i)){ sb.Append(i < anIndex.Count - 1 ? "\t" : "\r\n"); continue;}
                switch (anIndex[i])
                {
                case "ID":
                    sb.Append(line.m_nID.ToString());
                    break;
                case "TemplateID":
                    sb.Append(line.m_nTemplateID.ToString());
                    break;
                case "Name":
                    sb.Append(line.m_strName.ToString());
                    break;
                case "City":
                    sb.Append(line.m_nCity.ToString());
                    break;
                case "XYZ":
                    sb.Append(line.m_strXYZ.ToString());
                    break;
                case "FunctionID":
                    sb.Append(line.m_nFunctionID.ToString());
                    break;
                case "NpcshopID":
                    sb.Append(line.m_nNpcshopID.ToString());
                    break;
                case "Npcdialog":
                    sb.Append(line.m_strNpcdialog.ToString());
                    break;
                case "CloseTalk":
                    sb.Append(line.m_strCloseTalk.ToString());
                    break;
                case "ClickTalk":
                    sb.Append(line.m_strClickTalk.ToString());
                    break;
                case "ClickAction":
                    sb.Append(line.m_strClickAction.ToString());
                    break;
                case "BubbleParam":
                    sb.Append(line.m_strBubbleParam.ToString());
                    break;
                case "Direction":
                    sb.Append(line.m_nDirection.ToString());
                    break;
                case "Camp":
                    sb.Append(line.m_nCamp.ToString());
                    break;
                case "NODEFINE":
                   {
                    string[] cells;
                    // Writes the original cell at this position for rows that had unknown columns.
                    // The i < cells.Length check skips it when the row was shorter than the
                    // header, which leaves the cell empty.
                    if (cellList.TryGetValue(line, out cells) && i < cells.Length) sb.Append(cells[i]);
                   break;
                   }
                default:
                    break;
                }

                if(i < anIndex.Count - 1) sb.Append("\t");
                else{sb.Append("\r\n");}
            }
        }
        // Clears attributes such as read-only so the writer below can overwrite the file.
        if (System.IO.File.Exists(this.filePath)) System.IO.File.SetAttributes(this.filePath, System.IO.FileAttributes.Normal);
        // Replaces the whole file, encoded as UTF-16 little-endian with a byte order mark.
        System.IO.StreamWriter sw = new System.IO.StreamWriter(this.filePath, false, System.Text.Encoding.Unicode);
        sw.Write(sb);
        sw.Close();
        sw.Dispose();
    }

	 /// <summary>
    ///根据ID找到对应的数据对象
    /// </summary>
    /// <param name="nID">ID</param>
    public StrucCTblNpc Get(int nID)
    {
        // Returns null for a missing key, so callers must check. The key is tested with
        // ContainsKey before the indexer is read.
        if (m_hTblNpc.ContainsKey(nID))
            return m_hTblNpc[nID];
        return null;
    }
    /// <summary>
    /// 添加数据对象，同一ID重复添加时，返回false，加载失败
    /// </summary>
    /// <param name="poItem">数据对象</param>
    public bool _AddItem(int nID, StrucCTblNpc poItem)
    {
        // Presence is decided by the key alone, through Get. The error message casts the key to
        // uint, so -1 is reported as 4294967295.
        if (Get(nID) == null)
        {
            m_hTblNpc.Add(nID, poItem);
            return true;
        }
        LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
        return false;
    }
}
}
