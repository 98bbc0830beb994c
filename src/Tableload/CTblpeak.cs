using System;
namespace Tableload{
public class CTblpeak
{
    /// <summary>
    /// Set only when LoadFromFile fetches the bytes itself, to path + "tbdata/table/peak.txt" for
    /// the shown m_strFile. While it is null or empty, SaveToFile returns at once.
    /// </summary>
    private string filePath;

    public static string m_strFile= "gamedata/tbdata/table/peak";
    /// <summary>
    /// Rows by CopyID, not by a field named ID. It is filled by LoadFromFile and reset at the start
    /// of each load.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, StrucCTblpeak> m_hTblpeak = new System.Collections.Generic.Dictionary<int, StrucCTblpeak>();

    private System.Collections.Generic.List<string> oVecLines;
    /// <summary>
    /// Position to header name. Its count, which is the header's cell count, bounds both the cells
    /// parsed per row and the cells written per row.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, string> anIndex = new System.Collections.Generic.Dictionary<int, string>();
    /// <summary>
    /// Keys are row objects. StrucCTblpeak has no Equals or GetHashCode override, so each row has
    /// its own entry by reference. Only int columns are recorded, because the string ones save back
    /// empty on their own.
    /// </summary>
    private System.Collections.Generic.Dictionary<StrucCTblpeak, System.Collections.Generic.List<int>> spaceList = new System.Collections.Generic.Dictionary<StrucCTblpeak, System.Collections.Generic.List<int>>();
    // The cells of each row that has a NODEFINE column, so the save writes those cells back.
    private System.Collections.Generic.Dictionary<StrucCTblpeak, string[]> cellList = new System.Collections.Generic.Dictionary<StrucCTblpeak, string[]>();
    public System.Text.StringBuilder sb;

    /// <summary>
    /// Fourteen known names. A header naming fewer, more or other columns only logs a message, and
    /// the unknown ones are carried as NODEFINE.
    /// </summary>
    public System.Collections.Generic.List<string> keyList = new System.Collections.Generic.List<string>(){
"CopyID",
"Level",
"SkillLevel",
"Life",
"Attack",
"Defence",
"LifePercent",
"AttackPercent",
"DefencePercent",
"WuxingAttack",
"WuxingDefence",
"WuxingPercent",
"Secondary",
"SecondaryPercent",
 };

    /// <summary>
    /// Left by PreLoadFileBundle for one LoadFromFile, which sets it back to null after its rows
    /// are read.
    /// </summary>
    private byte[] textBytes;
    /// <summary>
    /// The callback reports m_strFile. LoadFromFile reads the stored bytes only if it runs after
    /// that callback; otherwise it fetches the table itself and sets filePath.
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
    /// <summary>
    /// Returns true when every data row was added, and false when no bytes come back or a CopyID
    /// repeats. The text needs a header on its second line; the first line is kept only for the
    /// save.
    /// </summary>
    public bool LoadFromFile(string path = "", string area = "land" )
    {
    // Clearing before the fetch means a failed load never keeps the previous table.
    m_hTblpeak.Clear();
    anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
    oVecLines = new System.Collections.Generic.List<string>();
        var ab = m_strFile.Replace("$area$", area);

        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, ab);
            // Substring(9) removes the first 9 characters of the table path before the folder
            // given in path is prepended.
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
            // Count + 1 is the 1-based number this line will have once it is added. The empty line
            // is still kept in oVecLines, and skipped as a row.
            if (line != null && string.IsNullOrEmpty(line.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
            if (line != null) oVecLines.Add(line);
        }

        sr.Close();

        // Names are compared untrimmed, so "Level " with a trailing space is treated as unknown.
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
          			 // An unknown column is mapped to NODEFINE. Its cells are kept on load and
          			 // written back on save.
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
        // Rows are parsed from index 2, and messages report i + 1, the 1-based file row.
        for (uint i = 2; i < oVecLines.Count; ++i)
        {
            // A blank line keeps its slot in oVecLines but gives no row, so it is not written
            // back.
            if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                continue;
            string[] strValues = oVecLines[(int)i].Split('\t');
            StrucCTblpeak stItem = new StrucCTblpeak();
            int nLen = strValues.Length;
            for (int nIndex = 0; nIndex < nLen; ++nIndex)
            {
                string strIndex = strValues[nIndex];
                // A row longer than the header has its extra cells dropped.
                if (nIndex > anIndex.Count -1) {
                continue;
                }
                #region 转换赋值
                switch (anIndex[nIndex])
                {
                case "CopyID":
                    {

                        // Only CopyID, Level and SkillLevel are ints. A rejected value such as
                        // "3x" is logged with its row, left at 0 by TryParse and saved as "0". An
                        // empty cell is also 0, but it is recorded in spaceList so the save leaves
                        // it empty.
                        if (strIndex.Length > 0)
                        {
                            if (!int.TryParse(strIndex, out stItem.m_nCopyID)) { if (!string.IsNullOrEmpty(strIndex)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nCopyID"); }
                        } else
                        {
                            stItem.m_nCopyID = 0;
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
                case "Level":
                    {

                        if (strIndex.Length > 0)
                        {
                            if (!int.TryParse(strIndex, out stItem.m_nLevel)) { if (!string.IsNullOrEmpty(strIndex)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nLevel"); }
                        } else
                        {
                            stItem.m_nLevel = 0;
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
                case "SkillLevel":
                    {

                        if (strIndex.Length > 0)
                        {
                            if (!int.TryParse(strIndex, out stItem.m_nSkillLevel)) { if (!string.IsNullOrEmpty(strIndex)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nSkillLevel"); }
                        } else
                        {
                            stItem.m_nSkillLevel = 0;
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
                case "Life":
                    {

                        // The eleven string columns take the cell as it is, so "" and text with
                        // spaces survive a save unchanged.
                        if (strValues.Length > nIndex)
                        {
                            stItem.m_strLife = strIndex;
                        }
                        break;
                    }
                case "Attack":
                    {

                        if (strValues.Length > nIndex)
                        {
                            stItem.m_strAttack = strIndex;
                        }
                        break;
                    }
                case "Defence":
                    {

                        if (strValues.Length > nIndex)
                        {
                            stItem.m_strDefence = strIndex;
                        }
                        break;
                    }
                case "LifePercent":
                    {

                        if (strValues.Length > nIndex)
                        {
                            stItem.m_strLifePercent = strIndex;
                        }
                        break;
                    }
                case "AttackPercent":
                    {

                        if (strValues.Length > nIndex)
                        {
                            stItem.m_strAttackPercent = strIndex;
                        }
                        break;
                    }
                case "DefencePercent":
                    {

                        if (strValues.Length > nIndex)
                        {
                            stItem.m_strDefencePercent = strIndex;
                        }
                        break;
                    }
                case "WuxingAttack":
                    {

                        if (strValues.Length > nIndex)
                        {
                            stItem.m_strWuxingAttack = strIndex;
                        }
                        break;
                    }
                case "WuxingDefence":
                    {

                        if (strValues.Length > nIndex)
                        {
                            stItem.m_strWuxingDefence = strIndex;
                        }
                        break;
                    }
                case "WuxingPercent":
                    {

                        if (strValues.Length > nIndex)
                        {
                            stItem.m_strWuxingPercent = strIndex;
                        }
                        break;
                    }
                case "Secondary":
                    {

                        if (strValues.Length > nIndex)
                        {
                            stItem.m_strSecondary = strIndex;
                        }
                        break;
                    }
                case "SecondaryPercent":
                    {

                        if (strValues.Length > nIndex)
                        {
                            stItem.m_strSecondaryPercent = strIndex;
                        }
                        break;
                    }
                // The whole split row is stored, so the save can write each unknown cell at its
                // own index.
                case "NODEFINE":
                   {cellList[stItem] = strValues; break;}
                default:
                    break;
                }
                #endregion
            }
           // A repeated CopyID aborts the load with false. Rows added before it stay in
           // m_hTblpeak, and textBytes is cleared. Rows with an empty CopyID all share key 0.
           if (!_AddItem(stItem.m_nCopyID, stItem)) { textBytes = null; return false; }
        }
        // Counts the lines read, headers and blanks included, and reports keyList's column count
        // rather than the file's.
        LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        textBytes = null;
        return true;
    }
    /// <summary>
    /// Returns without writing if filePath is unset. After the two kept header lines, each row of
    /// m_hTblpeak is written in enumeration order with exactly one cell per header column, ending
    /// in "\r\n".
    /// </summary>
    public void SaveToFile()
    {
        if(string.IsNullOrEmpty(this.filePath)) return;
        sb = new System.Text.StringBuilder();
        sb.Append(oVecLines[0]); sb.AppendLine();
        sb.Append(oVecLines[1]); sb.AppendLine();
        foreach (var item in m_hTblpeak)
        {
            var line = item.Value ;
            System.Collections.Generic.List<int> temp;
            // exsit is false for a row with no empty int cell, and the check below then never
            // skips a value.
            bool exsit = spaceList.TryGetValue(line , out temp);
            for (int i = 0, max = anIndex.Count; i < max; ++i)
            {
                // For example, a row "4\t\t20" records [1], so Level is written as nothing and the
                // saved line starts "4\t\t20" again.
                if(exsit && temp.Contains(i)){ sb.Append(i < anIndex.Count - 1 ? "\t" : "\r\n"); continue;}
                switch (anIndex[i])
                {
                case "CopyID":
                    sb.Append(line.m_nCopyID.ToString());
                    break;
                case "Level":
                    sb.Append(line.m_nLevel.ToString());
                    break;
                case "SkillLevel":
                    sb.Append(line.m_nSkillLevel.ToString());
                    break;
                case "Life":
                    // Strings are appended directly. The constructor's "" default gives an empty
                    // cell when the row had none.
                    sb.Append(line.m_strLife);
                    break;
                case "Attack":
                    sb.Append(line.m_strAttack);
                    break;
                case "Defence":
                    sb.Append(line.m_strDefence);
                    break;
                case "LifePercent":
                    sb.Append(line.m_strLifePercent);
                    break;
                case "AttackPercent":
                    sb.Append(line.m_strAttackPercent);
                    break;
                case "DefencePercent":
                    sb.Append(line.m_strDefencePercent);
                    break;
                case "WuxingAttack":
                    sb.Append(line.m_strWuxingAttack);
                    break;
                case "WuxingDefence":
                    sb.Append(line.m_strWuxingDefence);
                    break;
                case "WuxingPercent":
                    sb.Append(line.m_strWuxingPercent);
                    break;
                case "Secondary":
                    sb.Append(line.m_strSecondary);
                    break;
                case "SecondaryPercent":
                    sb.Append(line.m_strSecondaryPercent);
                    break;
                case "NODEFINE":
                   {
                    string[] cells;
                    // Unknown columns are rewritten from the stored cells; if the row had none,
                    // the cell stays empty.
                    if (cellList.TryGetValue(line, out cells) && i < cells.Length) sb.Append(cells[i]);
                   break;
                   }
                default:
                    break;
                }

                // Separators follow the header's column count, not the row's original length, so a
                // short row comes back padded. With 14 header columns, "4\t1" saves with 13 tabs,
                // SkillLevel as "0" and the strings empty.
                if(i < anIndex.Count - 1) sb.Append("\t");
                else{sb.Append("\r\n");}
            }
        }
        if (System.IO.File.Exists(this.filePath)) System.IO.File.SetAttributes(this.filePath, System.IO.FileAttributes.Normal);
        // Encoding.Unicode writes UTF-16 with a byte order mark, which LoadFromFile's StreamReader
        // recognises on the next read.
        System.IO.StreamWriter sw = new System.IO.StreamWriter(this.filePath, false, System.Text.Encoding.Unicode);
        sw.Write(sb);
        sw.Close();
        sw.Dispose();
    }

	 /// <summary>
    ///根据ID找到对应的数据对象
    /// </summary>
    /// <param name="nID">ID</param>
    public StrucCTblpeak Get(int nID)
    {
        // A null result means the CopyID is absent.
        if (m_hTblpeak.ContainsKey(nID))
            return m_hTblpeak[nID];
        return null;
    }
    /// <summary>
    /// 添加数据对象，同一ID重复添加时，返回false，加载失败
    /// </summary>
    /// <param name="poItem">数据对象</param>
    public bool _AddItem(int nID, StrucCTblpeak poItem)
    {
        // The key is logged as a signed value, so a negative CopyID shows with its sign.
        if (Get(nID) == null)
        {
            m_hTblpeak.Add(nID, poItem);
            return true;
        }
        LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, nID));
        return false;
    }
}
/// <summary>
/// Row record for the peak table. Every string field starts as "" and every int as 0, so a row
/// missing cells still saves without null values.
/// </summary>
[System.Serializable]
public class StrucCTblpeak
{
    public StrucCTblpeak()
    {
        m_nCopyID = 0;
        m_nLevel = 0;
        m_nSkillLevel = 0;
        m_strLife = "";
        m_strAttack = "";
        m_strDefence = "";
        m_strLifePercent = "";
        m_strAttackPercent = "";
        m_strDefencePercent = "";
        m_strWuxingAttack = "";
        m_strWuxingDefence = "";
        m_strWuxingPercent = "";
        m_strSecondary = "";
        m_strSecondaryPercent = "";
    }

    public int m_nCopyID;
    public int m_nLevel;
    public int m_nSkillLevel;
    public string m_strLife;
    public string m_strAttack;
    public string m_strDefence;
    public string m_strLifePercent;
    public string m_strAttackPercent;
    public string m_strDefencePercent;
    public string m_strWuxingAttack;
    public string m_strWuxingDefence;
    public string m_strWuxingPercent;
    public string m_strSecondary;
    public string m_strSecondaryPercent;

    /// <summary>
    /// Field order must match Serialize exactly: the three ints as 4-byte values, then the eleven
    /// strings through GameData.DataUtil. Adding a field means inserting it at the same place in
    /// both methods.
    /// </summary>
    public void Deserialize(System.IO.BinaryReader br)
    {
        m_nCopyID = br.ReadInt32();
        m_nLevel = br.ReadInt32();
        m_nSkillLevel = br.ReadInt32();
        m_strLife = GameData.DataUtil.ReadString(br);
        m_strAttack = GameData.DataUtil.ReadString(br);
        m_strDefence = GameData.DataUtil.ReadString(br);
        m_strLifePercent = GameData.DataUtil.ReadString(br);
        m_strAttackPercent = GameData.DataUtil.ReadString(br);
        m_strDefencePercent = GameData.DataUtil.ReadString(br);
        m_strWuxingAttack = GameData.DataUtil.ReadString(br);
        m_strWuxingDefence = GameData.DataUtil.ReadString(br);
        m_strWuxingPercent = GameData.DataUtil.ReadString(br);
        m_strSecondary = GameData.DataUtil.ReadString(br);
        m_strSecondaryPercent = GameData.DataUtil.ReadString(br);
    }
    /// <summary>
    /// Writes the same 14 fields in the same order Deserialize reads them.
    /// </summary>
    public void Serialize(System.IO.BinaryWriter bw)
    {
        bw.Write(m_nCopyID);
        bw.Write(m_nLevel);
        bw.Write(m_nSkillLevel);
        GameData.DataUtil.Write(bw, m_strLife);
        GameData.DataUtil.Write(bw, m_strAttack);
        GameData.DataUtil.Write(bw, m_strDefence);
        GameData.DataUtil.Write(bw, m_strLifePercent);
        GameData.DataUtil.Write(bw, m_strAttackPercent);
        GameData.DataUtil.Write(bw, m_strDefencePercent);
        GameData.DataUtil.Write(bw, m_strWuxingAttack);
        GameData.DataUtil.Write(bw, m_strWuxingDefence);
        GameData.DataUtil.Write(bw, m_strWuxingPercent);
        GameData.DataUtil.Write(bw, m_strSecondary);
        GameData.DataUtil.Write(bw, m_strSecondaryPercent);
    }
}
}
