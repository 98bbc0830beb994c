/*
 * Loads a tab-separated achievement table into m_hTblAchievementActiveDegree, where each ID maps
 * to a list of rows, and can write the loaded rows back to the text file. The bytes come either
 * from PreLoadFileBundle, which stores them for the next load, or from a direct read inside
 * LoadFromFile, and each load uses them up by setting textBytes back to null. The first text line
 * is kept verbatim, the second names the columns, and each later non-blank line becomes one row
 * object handed to _AddItem. A row whose ID cell is blank joins the list of the last new ID,
 * tracked in the static m_nLastKey. spaceList and cellList, filled during the load, let SaveToFile
 * write blank cells and unlisted columns back in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
/// <summary>
/// Holds one loaded table. LoadFromFile must run before SaveToFile, because the save reads
/// oVecLines, anIndex and the two row maps that the load fills.
/// </summary>
public class CTblAchievementActiveDegree
{

	/// <summary>
	/// Each key holds the row that first named that ID, followed in file order by the blank-ID rows
	/// that came after it.
	/// </summary>
	public Dictionary<int, List<StrucCTblAchievementActiveDegree>> m_hTblAchievementActiveDegree 
		= new	Dictionary<int, List<StrucCTblAchievementActiveDegree>>(); 
	/// <summary>
	/// Maps column position to field name for the current file; columns not in keyList map to
	/// "NODEFINE", whose cells are kept per row and written back on save.
	/// </summary>
	private Dictionary<int,string> anIndex=new Dictionary<int, string>(); //Index from 0
    //Every key's lines
    private Dictionary<StrucCTblAchievementActiveDegree,List<int>> spaceList 
        = new	Dictionary<StrucCTblAchievementActiveDegree,List<int>>();
    // The cells of each row that has a NODEFINE column, so the save writes those cells back.
    private Dictionary<StrucCTblAchievementActiveDegree,string[]> cellList
        = new Dictionary<StrucCTblAchievementActiveDegree,string[]>();
    /// <summary>
    /// A name added here without a matching case in both switches is neither parsed nor written, so
    /// that column saves as an empty cell in every row.
    /// </summary>
    public List<string> keyList = new List<string>() {// all arrays in Struc
         "ID","NeedActiveDegree","Reward","Type","Level" }; // key of keyValue
	
	/// <summary>
	/// The string holds no $area$ token, so the Replace calls leave it unchanged and the area
	/// argument does not alter the path.
	/// </summary>
	public static string  m_strFile="gamedata/tbdata/table/achievement_activedegree"; 
    /// <summary>
    /// Static, so it is shared by every instance; LoadFromFile resets it, so a file whose first
    /// data row has a blank ID fails the load.
    /// </summary>
    public static int m_nLastKey = 0; //key of last row
	/// <summary>
	/// Set only when LoadFromFile reads the text itself. When the bytes came from PreLoadFileBundle
	/// it keeps whatever an earlier load set, and SaveToFile writes nothing while it is empty.
	/// </summary>
	private string filePath;
    private List<string> oVecLines;
    /// <summary>
    /// Each save replaces it, so after SaveToFile it holds the text just written.
    /// </summary>
    public StringBuilder sb;
    //------PRIVATE------
    private byte[] textBytes;
    
    /// <summary>
    /// Starts an asynchronous bundle load and keeps the bytes in textBytes, where the next
    /// LoadFromFile uses them instead of reading the text file; callback receives m_strFile once
    /// the bytes have arrived.
    /// </summary>
    public void PreLoadFileBundle(string path="",string area="land", Action<string> callback = null)
    {
        string fullPath = m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync(fullPath, (bytes) => {
            textBytes = bytes;
            if (callback != null) callback(m_strFile);
        });
    }
	//get from file
    public bool LoadFromFile(string path = "", string area = "land")
    {
        // All state is cleared before the bytes are checked, so a false return leaves the table
        // empty.
        m_hTblAchievementActiveDegree.Clear();
        anIndex.Clear();
        m_nLastKey = 0;
        spaceList.Clear();
        cellList.Clear();
        oVecLines = new List<string>();
        string fullPath = m_strFile.Replace("$area$",area);
		if(textBytes ==null)
		{
		    textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,fullPath);
		    // Substring(9) drops the leading "gamedata/" (nine characters), so with path "out/"
		    // the save path becomes out/tbdata/table/achievement_activedegree.txt.
		    filePath = path +fullPath.Substring(9)+".txt" ;
		}
		if(textBytes==null)return false;
        Stream oStreamIn = new MemoryStream(textBytes);
        StreamReader oReader = new StreamReader(oStreamIn);
        string sTemp = oReader.ReadLine();
        oVecLines.Add(sTemp);
        while (sTemp != null)
        {
            sTemp = oReader.ReadLine();
            // Blank or whitespace-only rows are reported and kept in oVecLines, but not parsed.
            if (sTemp != null && string.IsNullOrEmpty(sTemp.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
            if (sTemp != null) oVecLines.Add(sTemp);
        }
        oReader.Close();
        //col Struc
        string[] aKey = oVecLines[1].Split('\t');
        // A width mismatch is only logged; the load goes on and maps each header by its name, not
        // by its position in keyList.
        if (aKey.Length != keyList.Count)
        {
            LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
        }
        // Every header position gets an entry, so anIndex.Count equals the header width, which
        // both the row loop and SaveToFile use as the column count.
        for (uint i = 0; i < aKey.Length; i++)
        {
            //find new  add
            string strAdd = aKey[i];
            if (!keyList.Contains(strAdd))
            {
                LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, aKey[i]));
                strAdd = "NODEFINE";
            }
            
            // anIndex is cleared at the start of each load, so no stale entries past the new
            // width remain.
            if (anIndex.ContainsKey((Int32)(i)))
            {               
                anIndex[(Int32)i] = strAdd;
            }
            else
            {
               anIndex.Add((Int32)i,strAdd);
            }
        }
        
        //first row with content
        for (uint i = 2; i < oVecLines.Count; i++)
        {
            // Blank rows yield no record, so they are not written by SaveToFile.
            if (string.IsNullOrEmpty(oVecLines[(Int32)i].Trim()))
                continue;
            // Split keeps empty cells, so "5\t\t" gives three cells and blank columns keep their
            // positions.
            String[] aLine = oVecLines[(Int32)i].Split('\t');
            StrucCTblAchievementActiveDegree newLine = new StrucCTblAchievementActiveDegree();

            //each col in line
            for (int j = 0, jj=aLine.Length; j < jj; ++j) // col of line
			{
                string strContent = aLine[j];
                // Cells past the header width are dropped and not kept for the save. Columns
                // missing from a short row keep the new object's defaults and are not marked
                // blank.
                if (j > anIndex.Count - 1)
                {
                    continue;
                }
                switch (anIndex[j])
                {
                    case "ID": //int
                    {
                        if (strContent.Length > 0)
                        {
                            // TryParse leaves 0 when it fails, so an ID such as "abc" is logged
                            // and then handled like a blank ID, joining the previous key's list.
                            if (!int.TryParse(strContent, out newLine.m_nID))
                            {
                                if (!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
                            }
                        }
                        else
                        {
                            // For rows "5\t100" and "\t200", the second row gets 0 here and the
                            // column is recorded, so _AddItem appends it to key 5's list and the
                            // save writes its ID cell blank again.
                            newLine.m_nID = 0;
                            if (spaceList.ContainsKey(newLine))
                            {
                                spaceList[newLine].Add(j);
                            }
                            else
                            {
                                spaceList.Add(newLine, new List<int>() { j });
                            }
                        }
                        
                        break;
                    }
                    case "NeedActiveDegree": //int
                    {
                        if (strContent.Length > 0)
                        {
                            if (!int.TryParse(strContent, out newLine.m_nNeedActiveDegree))
                            {
                                if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNeedActiveDegree");
                            }
                        }
                        else
                        {
                            // An empty cell becomes 0 and is recorded, so it saves as an empty
                            // cell rather than "0"; a cell that fails to parse also ends at 0 but
                            // is not recorded, so it saves as "0".
                            newLine.m_nNeedActiveDegree = 0;
                            if (spaceList.ContainsKey(newLine))
                            {
                                spaceList[newLine].Add(j);
                            }
                            else
                            {
                                spaceList.Add(newLine, new List<int>() { j });
                            }
                        }
                        break;
                    }
                    case "Reward": //string
                    {


                        if (aKey.Length > j)
                        {
                            // Strings are kept as read, empty included, so they need no blank
                            // tracking to save back the same.
                            newLine.m_strReward = strContent;

                        }
                        break;
                    }
                    case "Type": //int
                    {
                        if (strContent.Length > 0)
                        {
                            if (!int.TryParse(strContent, out newLine.m_nType))
                            {
                                if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType");
                            }
                        }
                        else
                        {
                            newLine.m_nType = 0;
                            if (spaceList.ContainsKey(newLine))
                            {
                                spaceList[newLine].Add(j);
                            }
                            else
                            {
                                spaceList.Add(newLine, new List<int>() { j });
                            }
                        }
                        break;
                    }
                    case "Level": //int
                    {
                        if (strContent.Length > 0)
                        {
                            if (!int.TryParse(strContent, out newLine.m_nLevel))
                            {
                                if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
                            }
                        }
                        else
                        {
                            newLine.m_nLevel = 0;
                            if (spaceList.ContainsKey(newLine))
                            {
                                spaceList[newLine].Add(j);
                            }
                            else
                            {
                                spaceList.Add(newLine, new List<int>() { j });
                            }
                        }
                        break;
                    }
                    case "NODEFINE":
                        {
                            // The whole split row is kept; each NODEFINE column of the row stores
                            // the same array, and the save takes cell j from it.
                            cellList[newLine] = aLine;
                            break;
                        }
                }  
            }
            // A rejected row ends the load at once, and rows added before it stay in the table.
            if (!_AddItem(newLine.m_nID, newLine))
            {
                textBytes = null;
                return false;
            }
        }
        LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
		// Dropping the bytes makes the next load read the text again unless PreLoadFileBundle runs
		// first.
		textBytes = null;
		return true;
    }

    //save to file
    public void SaveToFile()
    {
        // Without a path from a direct load, nothing is written.
        if (string.IsNullOrEmpty(filePath)) return;
        sb = new StringBuilder();
        sb.Append(oVecLines[0]);
        sb.AppendLine();
        sb.Append(oVecLines[1]);
        sb.AppendLine();
        // Rows go out in the dictionary's enumeration order, which Dictionary does not promise to
        // match the file's order.
        foreach (KeyValuePair<int, List<StrucCTblAchievementActiveDegree>> item in m_hTblAchievementActiveDegree)
        {
            for (int i = 0; i < item.Value.Count; i++)
            {
                StrucCTblAchievementActiveDegree oItem = item.Value[i];
                List<int> oList;
                for (int j = 0,jj=anIndex.Count; j < jj; ++j)
                {
                    // The first column of a key's first row skips the blank check, so it always
                    // goes through the switch below.
                    if (i!=0 || j!=0)
                    {
                        if (spaceList.TryGetValue(oItem, out oList) && oList.Contains(j))
                        {
                            // A blank cell is written as its separator alone (tab or line end), since
                            // the continue skips the separator step below; the columns keep their place.
                            sb.Append(j < anIndex.Count - 1 ? "\t" : "\r\n");
                            continue;
                        }
                    }
                    switch (anIndex[j])
                    {
                        case "ID":
                        {
                            // Rows after the first in a key's list write an empty ID so they
                            // reload into the same key; for key 5 with two rows the ID cells come
                            // out as "5" and "".
                            if (i != 0)
                            {
                                sb.Append("");
                            }
                            else
                            {
                                sb.Append(oItem.m_nID.ToString());
                            }
                            break;
                        }
                        case "NeedActiveDegree":
                        {
                            sb.Append(oItem.m_nNeedActiveDegree.ToString());
                            break;
                        }
                        case "Reward":
                        {
                            sb.Append(oItem.m_strReward.ToString());
                            break;
                        }
                        case "Type":
                        {
                            sb.Append(oItem.m_nType.ToString());
                            break;
                        }
                        case "Level":
                        {
                            sb.Append(oItem.m_nLevel.ToString());
                            break;
                        }
                        case "NODEFINE":
                        {
                                string[] cells;
                                // The cell is taken at the row's own position j; a stored row
                                // shorter than that writes nothing there.
                                if (cellList.TryGetValue(oItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }
                    if (j < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
        }
        // Resetting the attributes clears read-only so the writer below can overwrite the file.
        if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
        // Encoding.Unicode writes UTF-16 little-endian with a byte order mark, whatever encoding
        // the text had when it was read.
        StreamWriter oStreamOut = new StreamWriter(filePath, false, Encoding.Unicode);
        oStreamOut.Write(sb);
        oStreamOut.Close();
		oStreamOut.Dispose(); 
    }
    /// <summary>
    /// Returns the stored list itself, or null when the ID is absent, so adding to the returned
    /// list changes the table.
    /// </summary>
    public List<StrucCTblAchievementActiveDegree> Get(int nID)
    {
        if(m_hTblAchievementActiveDegree.ContainsKey(nID)) return m_hTblAchievementActiveDegree[nID];
        return null;
    }


    /// <summary>
    /// ID 0 marks a row without its own key; any other ID must not be in the table yet.
    /// </summary>
    public bool _AddItem(int nID, StrucCTblAchievementActiveDegree poItem)
    {
		if (nID == 0)    //add first , read from last
		{

            // A blank-ID row takes m_nLastKey; if no key has been added since the reset, the load
            // fails.
            nID = m_nLastKey;
            if (nID == 0)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                return false;
            }
            poItem.m_nID = nID;
            // m_nLastKey is set only after a key's list is added, so within one load of this
            // instance Get finds that list here.
            Get(nID).Add(poItem);
            return true;
		}
		else if (Get(nID) != null)
		{
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!", m_strFile, nID));
		    return false;
		}
        List<StrucCTblAchievementActiveDegree> listActiveDegree;
        listActiveDegree = new List<StrucCTblAchievementActiveDegree>();
        listActiveDegree.Add(poItem);
        m_hTblAchievementActiveDegree.Add(nID, listActiveDegree);
        // Only a new key moves m_nLastKey, so consecutive blank-ID rows all join the same key.
        m_nLastKey = nID;
		return true;
    }
}
}
