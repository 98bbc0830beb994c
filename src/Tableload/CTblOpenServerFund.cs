/*
 * Loads the tab-separated open server fund table into m_hTblOpenServerFund, keyed by the ID
 * column, and can rewrite it as text. LoadFromFile parses bytes left by PreLoadFileBundle or
 * fetched through tablemgr, maps header columns to keyList names with unknown ones as NODEFINE,
 * and adds each data row as a StrucCTblOpenServerFund through _AddItem. The empty-int-cell
 * positions in spaceList and the raw rows in cellList let SaveToFile restore the file's layout.
 * StrucCTblOpenServerFund also has a binary form whose read and write orders must match.
 */
using System;
namespace Tableload{
public class CTblOpenServerFund
{
    private string filePath;

    /// <summary>
    /// The shown value has no "$area$", so the area argument changes nothing. Substring(9) drops
    /// the first 9 characters, so a fetching load saves to path +
    /// "tbdata/table/open_server_fund.txt".
    /// </summary>
    public static string m_strFile= "gamedata/tbdata/table/open_server_fund";
    public System.Collections.Generic.Dictionary<int, StrucCTblOpenServerFund> m_hTblOpenServerFund = new System.Collections.Generic.Dictionary<int, StrucCTblOpenServerFund>();

    private System.Collections.Generic.List<string> oVecLines;
    private System.Collections.Generic.Dictionary<int, string> anIndex = new System.Collections.Generic.Dictionary<int, string>();
    /// <summary>
    /// Keyed by the row object itself. StrucCTblOpenServerFund does not override Equals or
    /// GetHashCode, so lookups go by reference, and a row object replaced in the dictionary after
    /// loading loses its empty-cell record.
    /// </summary>
    private System.Collections.Generic.Dictionary<StrucCTblOpenServerFund, System.Collections.Generic.List<int>> spaceList = new System.Collections.Generic.Dictionary<StrucCTblOpenServerFund, System.Collections.Generic.List<int>>();
    // The cells of each row that has a NODEFINE column, so the save writes those cells back.
    private System.Collections.Generic.Dictionary<StrucCTblOpenServerFund, string[]> cellList = new System.Collections.Generic.Dictionary<StrucCTblOpenServerFund, string[]>();
    public System.Text.StringBuilder sb;

    /// <summary>
    /// Three known columns; the ID column is the dictionary key.
    /// </summary>
    public System.Collections.Generic.List<string> keyList = new System.Collections.Generic.List<string>(){
"ID",
"LevelReq",
"Reward",
 };

    /// <summary>
    /// Each LoadFromFile that reaches its rows consumes this and sets it back to null, so preloaded
    /// bytes serve one load only.
    /// </summary>
    private byte[] textBytes;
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
    /// <summary>
    /// Returns false if no bytes can be had or an ID repeats. A file with fewer than two lines has
    /// no header at index 1 to read.
    /// </summary>
    public bool LoadFromFile(string path = "", string area = "land" )
    {
    m_hTblOpenServerFund.Clear();
    anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
    oVecLines = new System.Collections.Generic.List<string>();
        var ab = m_strFile.Replace("$area$", area);

        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, ab);
            this.filePath = path + ab.Substring(9)  + ".txt";
        }
        if (textBytes == null) { return false; }
        System.IO.Stream s = new System.IO.MemoryStream(textBytes);
        System.IO.StreamReader sr = new System.IO.StreamReader(s);
        string line = sr.ReadLine();
        oVecLines.Add(line);
        while (line != null)
        {
            line = sr.ReadLine();
            // Count + 1 is the 1-based row number this line is about to get. The blank line is
            // kept but not parsed.
            if (line != null && string.IsNullOrEmpty(line.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
            if (line != null) oVecLines.Add(line);
        }

        sr.Close();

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
          			 // Unknown columns become NODEFINE. Their cells are kept on load and written back
          			 // on save.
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
        // Data rows begin at index 2, so (i + 1) in messages is the file's 1-based row number.
        for (uint i = 2; i < oVecLines.Count; ++i)
        {
            if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                continue;
            string[] strValues = oVecLines[(int)i].Split('\t');
            StrucCTblOpenServerFund stItem = new StrucCTblOpenServerFund();
            int nLen = strValues.Length;
            for (int nIndex = 0; nIndex < nLen; ++nIndex)
            {
                string strIndex = strValues[nIndex];
                if (nIndex > anIndex.Count -1) {
                continue;
                }
                #region 转换赋值
                switch (anIndex[nIndex])
                {
                case "ID":
                    {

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
                case "LevelReq":
                    {

                        // For example, a LevelReq cell "10a" fails TryParse: an error is logged,
                        // the field is 0 and the save writes "0". An empty cell is also 0, but it
                        // goes into spaceList and saves empty.
                        if (strIndex.Length > 0)
                        {
                            if (!int.TryParse(strIndex, out stItem.m_nLevelReq)) { if (!string.IsNullOrEmpty(strIndex)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nLevelReq"); }
                        } else
                        {
                            stItem.m_nLevelReq = 0;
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
                case "Reward":
                    {

                        // Reward keeps the raw text, empty included.
                        if (strIndexes.Length > nIndex)
                        {
                            stItem.m_strReward = strIndex;
                        }
                        break;
                    }
                case "NODEFINE":
                   {cellList[stItem] = strValues; break;}
                default:
                    break;
                }
                #endregion
            }
           // An ID cell that is empty or not a number gives key 0, so a second such row fails the
           // load.
           if (!_AddItem(stItem.m_nID, stItem)) { textBytes = null; return false; }
        }
        LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        textBytes = null;
        return true;
    }
    public void SaveToFile()
    {
        if(string.IsNullOrEmpty(this.filePath)) return;
        sb = new System.Text.StringBuilder();
        sb.Append(oVecLines[0]); sb.AppendLine();
        sb.Append(oVecLines[1]); sb.AppendLine();
        foreach (var item in m_hTblOpenServerFund)
        {
            var line = item.Value ;
            System.Collections.Generic.List<int> temp;
            bool exsit = spaceList.TryGetValue(line , out temp);
            for (int i = 0, max = anIndex.Count; i < max; ++i)
            {
                // Recorded empty positions receive only the separator that follows them.
                if(exsit && temp.Contains(i)){ sb.Append(i < anIndex.Count - 1 ? "\t" : "\r\n"); continue;}
                switch (anIndex[i])
                {
                case "ID":
                    sb.Append(line.m_nID.ToString());
                    break;
                case "LevelReq":
                    sb.Append(line.m_nLevelReq.ToString());
                    break;
                case "Reward":
                    sb.Append(line.m_strReward.ToString());
                    break;
                case "NODEFINE":
                   {
                    string[] cells;
                    // Unknown columns are refilled from the row's original cells. A row without
                    // them, or one shorter than the header at that position, gets an empty cell.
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
        if (System.IO.File.Exists(this.filePath)) System.IO.File.SetAttributes(this.filePath, System.IO.FileAttributes.Normal);
        // Overwrites the file in UTF-16 with a byte order mark, which the StreamReader in
        // LoadFromFile detects on the next load.
        System.IO.StreamWriter sw = new System.IO.StreamWriter(this.filePath, false, System.Text.Encoding.Unicode);
        sw.Write(sb);
        sw.Close();
        sw.Dispose();
    }

	 /// <summary>
    ///根据ID找到对应的数据对象
    /// </summary>
    /// <param name="nID">ID</param>
    public StrucCTblOpenServerFund Get(int nID)
    {
        if (m_hTblOpenServerFund.ContainsKey(nID))
            return m_hTblOpenServerFund[nID];
        return null;
    }
    /// <summary>
    /// 添加数据对象，同一ID重复添加时，返回false，加载失败
    /// </summary>
    /// <param name="poItem">数据对象</param>
    public bool _AddItem(int nID, StrucCTblOpenServerFund poItem)
    {
        // Negative keys are printed cast to uint in the error, so -2 appears as 4294967294.
        if (Get(nID) == null)
        {
            m_hTblOpenServerFund.Add(nID, poItem);
            return true;
        }
        LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
        return false;
    }
}
/// <summary>
/// The constructor defaults are 0 and "", so the fields of a row missing trailing cells still hold
/// values, and SaveToFile writes "0" or an empty cell for them.
/// </summary>
[Serializable]
public class StrucCTblOpenServerFund
{
    public StrucCTblOpenServerFund()
    {
        m_nID = 0;
        m_nLevelReq = 0;
        m_strReward = "";
    }

    public int m_nID;
    public int m_nLevelReq;
    public string m_strReward;

    /// <summary>
    /// Reads in the order Serialize writes: two 4-byte ints, then the string through
    /// GameData.DataUtil. Reordering one method and not the other shifts every later field.
    /// </summary>
    public void Deserialize(System.IO.BinaryReader br)
    {
        m_nID = br.ReadInt32();
        m_nLevelReq = br.ReadInt32();
        m_strReward = GameData.DataUtil.ReadString(br);
    }
    public void Serialize(System.IO.BinaryWriter bw)
    {
        bw.Write(m_nID);
        bw.Write(m_nLevelReq);
        GameData.DataUtil.Write(bw, m_strReward);
    }
}
}
