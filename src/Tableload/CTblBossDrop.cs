/*
 * Loads a tab-separated boss drop table into StrucCTblBossDrop rows keyed by TemplateID, and can
 * write the loaded rows back to a text file. The bytes come either from PreLoadFileBundle, which
 * caches them in textBytes for the next LoadFromFile, or from a direct table read inside
 * LoadFromFile. Loading keeps every raw line in oVecLines and maps each header column to a known
 * name or NODEFINE in anIndex. It also records blank TemplateID cells in spaceList and the cells
 * of unknown columns in cellList. SaveToFile rebuilds the file from these structures, so it needs
 * a completed LoadFromFile and a filePath set by a load that read the table directly.
 */
namespace Tableload
{
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

public class CTblBossDrop
{
	/// <summary>
	/// Table path without extension; LoadFromFile drops its first nine characters, "gamedata/", to
	/// build the save path.
	/// </summary>
	public static string m_strFile = "gamedata/tbdata/table/bossdrop";
	
	public Dictionary<int,StrucCTblBossDrop> m_hTblBossDrop = new Dictionary<int,StrucCTblBossDrop>();
    
	/// <summary>
	/// Maps each column index to its header name, or to NODEFINE for a header missing from keyList;
	/// it drives both parsing and the column order on save.
	/// </summary>
	Dictionary<int, string> anIndex = new Dictionary<int, string>();
	/// <summary>
	/// Rows whose TemplateID cell was empty, with the column indexes of those cells, so SaveToFile
	/// writes them back empty instead of as 0.
	/// </summary>
	Dictionary<StrucCTblBossDrop, List<int>> spaceList = new Dictionary<StrucCTblBossDrop, List<int>>();
	/// <summary>
	/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	/// </summary>
	Dictionary<StrucCTblBossDrop, string[]> cellList = new Dictionary<StrucCTblBossDrop, string[]>();
    /// <summary>
    /// Expected header names in code order; a header not in this list is mapped to NODEFINE and its
    /// values are kept and written back on save.
    /// </summary>
    public List<string> keyList = new List<string>(){"TemplateID", "FirstDropPrize", "DropPrize"};
	
    /// <summary>
    /// Save target, set only when LoadFromFile reads the table itself rather than using preloaded
    /// bytes.
    /// </summary>
    string filePath;
    /// <summary>
    /// Every line of the last loaded file, including blank ones; index 0 is the description line
    /// and index 1 the header.
    /// </summary>
    List<string> oVecLines;
    public StringBuilder sb;

    /// <summary>
    /// Bytes handed from PreLoadFileBundle to the next LoadFromFile; every path through
    /// LoadFromFile after a read clears them.
    /// </summary>
    byte[] textBytes;
    /// <summary>
    /// Fetches the table bytes asynchronously and stores them for LoadFromFile; the callback
    /// receives m_strFile once they arrive. A LoadFromFile that runs before then finds textBytes
    /// null and reads the table directly.
    /// </summary>
    public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
    {
        string source = m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync(source, (byte[] bytes) =>
        {
            textBytes = bytes;
            if (callback != null) callback(m_strFile);
        });
    }
    public bool LoadFromFile(string path = "", string area = "land")
	{
		// Resets all parse state so a reload never mixes rows, column maps or kept cells from an
		// earlier file.
		m_hTblBossDrop.Clear();
		anIndex.Clear();
		spaceList.Clear();
		cellList.Clear();
		oVecLines = new List<string>();
		
		string source = m_strFile.Replace("$area$", area);
		// Preloaded bytes win; only without them is the table read directly and filePath set.
		if (textBytes == null)
		{
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, source);
            // Example: path "root/" with source "gamedata/tbdata/table/bossdrop" gives
            // "root/tbdata/table/bossdrop.txt".
            filePath = path + source.Substring(9)+".txt";
        }

        // With no bytes from either source the load fails, and the tables are already cleared.
        if (textBytes == null)
            return false;

        Stream stream = new MemoryStream (textBytes);
  		StreamReader dr = new StreamReader(stream);
		string szContent;
		
		//fist line is table describe,no import
		szContent = dr.ReadLine();
		// The description line is kept so SaveToFile can write it back unchanged.
		oVecLines.Add(szContent);
		while (null != szContent)
		{
			szContent = dr.ReadLine();	
			// Blank lines are logged but still kept, so row numbers in later messages match the
			// file; the data loop then skips them.
			if(szContent != null && string.IsNullOrEmpty(szContent.Trim()))
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile, oVecLines.Count +1);
			if(szContent != null)
				oVecLines.Add(szContent);		
		}
		
		dr.Close();
		
        // The second line holds the header names that define the columns.
        string[] aKeys = oVecLines[1].Split('\t');
        //检测加载的配置文件和工程中是否不一致
        if (aKeys.Length != keyList.Count)
        {
			//this is table delay define,no import
            LSLog.Log(LSLogTag.HARD, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}
		
		//检测表中的key是否有排序改变
		for(uint uiCol = 0; uiCol < aKeys.Length; uiCol++)
		{
            string szVal = aKeys[uiCol];
            // Example: a header of TemplateID, Note, DropPrize maps 0 to TemplateID, 1 to NODEFINE
            // and 2 to DropPrize. The cells of column 1 are then kept in cellList, and
            // FirstDropPrize is never set.
            if (!keyList.Contains(szVal))
            {
                //this is table delay define,no import
                LSLog.Log(LSLogTag.HARD, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, aKeys[uiCol]));
                szVal = "NODEFINE";
            }

            // anIndex is cleared at the start of each load, so no stale entries beyond the new
            // header remain.
            if (anIndex.ContainsKey((int)uiCol))
            {
                anIndex[(int)uiCol] = szVal;
            }
            else
            {
                anIndex.Add((int)uiCol, szVal);
            }
        }
		
		//fist and secode line is key and describe,no import
		for( uint uiRow=2; uiRow<oVecLines.Count; uiRow++)
		{
            // Blank lines kept for row numbering are skipped here and produce no row.
            if (string.IsNullOrEmpty(oVecLines[(int)uiRow].Trim()))
                continue;
            string[] aRecords = oVecLines[(int)uiRow].Split('\t');

            StrucCTblBossDrop oItem = new StrucCTblBossDrop();
            for (int i = 0, count = aRecords.Length; i < count; i++)
            {
                string szVal = aRecords[i];
                // Cells beyond the header's column count have no name and are dropped; they are
                // not written on save.
                if (i > anIndex.Count - 1)
                    continue;

                switch (anIndex[i])
                {
                    case "TemplateID":
                        if (szVal.Length > 0)
                        {
                            // A non-numeric ID is logged, and the failed TryParse leaves 0, so it
                            // also takes key 0. The reported row uiRow + 1 is the 1-based file
                            // line: index 2 reports row 3.
                            if (!int.TryParse(szVal, out oItem.m_nTemplateID))
                            {
                                if (!string.IsNullOrEmpty(szVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uiRow + 1, "nTemplateID");
                            }
                        }
                        else
                        {
                            // An empty ID cell becomes 0. Two rows with empty IDs both get key 0,
                            // so the second fails _AddItem and aborts the load.
                            oItem.m_nTemplateID = 0;

                            List<int> keyrow;
                            if (spaceList.TryGetValue(oItem, out keyrow))
                                keyrow.Add(i);
                            else
                            {
                                keyrow = new List<int>();
                                keyrow.Add(i);
                                spaceList.Add(oItem, keyrow);
                            }
                        }
                        break;
                    case "FirstDropPrize":
                        if (aKeys.Length > i)
                        {
                            oItem.m_strFirstDropPrize = szVal;
                        }
                        break;
                    case "DropPrize":
                        if (aKeys.Length > i)
                        {
                            oItem.m_strDropPrize = szVal;
                        }
                        break;
                    case "NODEFINE":
                        // The whole cell array is stored under the row, so SaveToFile can pick
                        // each NODEFINE cell by its column index.
                        cellList[oItem] = aRecords;
                        break;
                    default:

                        break;
                }
            }
            // One duplicate TemplateID aborts the whole load and leaves the rows added so far in
            // m_hTblBossDrop; textBytes is cleared in that case too.
            if (!_AddItem(oItem.m_nTemplateID, oItem))
            {
                textBytes = null;
                return false;
            }
		}
		
        // The line count includes the description, header and blank lines; the column count is
        // keyList's, not the file's.
        LSLog.Log(LSLogTag.HARD, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        // Cleared here as on failure, so the next load fetches fresh bytes instead of reusing the
        // cached ones.
        textBytes = null;
        return true;
	}

    /// <summary>
    /// Writes the two header lines as read, then one line per row in m_hTblBossDrop enumeration
    /// order, with columns in anIndex order. Blank lines and dropped extra cells are not written
    /// back.
    /// </summary>
    public void SaveToFile()
    {
        if (string.IsNullOrEmpty(filePath)) return;
        sb = new StringBuilder();
        sb.Append(oVecLines[0]);
        sb.AppendLine();
        sb.Append(oVecLines[1]);
        sb.AppendLine();
        foreach (KeyValuePair<int, StrucCTblBossDrop> item in m_hTblBossDrop)
        {
            StrucCTblBossDrop data = item.Value;
            List<int> keys;
            // ret is true only for rows whose TemplateID cell was empty.
            bool ret = spaceList.TryGetValue(data, out keys);
            for (int j = 0, count = anIndex.Count; j < count; j++)
            {

                if (ret && keys.Contains(j))
                {
                    sb.Append("");
                }
                else
                {
                    switch (anIndex[j])
                    {
                        case "TemplateID":
                            sb.Append(data.m_nTemplateID.ToString());
                            break;
                        case "FirstDropPrize":
                            sb.Append(data.m_strFirstDropPrize.ToString());
                            break;
                        case "DropPrize":
                            sb.Append(data.m_strDropPrize.ToString());
                            break;
                        case "NODEFINE":
                            string[] cells;
                            // Cell j of the kept array is the loaded text of NODEFINE column j.
                            if (cellList.TryGetValue(data, out cells) && j < cells.Length) sb.Append(cells[j]);
                            break;
                        default:
                            break;
                    }
                }
                // A tab goes between cells and CRLF after the last one; the header lines use
                // AppendLine instead.
                if (j < anIndex.Count - 1)
                    sb.Append("\t");
                else
                {
                    sb.Append("\r\n");
                }
            }
        }
        // Clears a read-only attribute so the overwrite is not refused.
        if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
        // Encoding.Unicode writes UTF-16 little-endian with a byte order mark, replacing the
        // existing file.
        var fs = new StreamWriter(filePath, false, Encoding.Unicode);
        fs.Write(sb);
        fs.Close();
        fs.Dispose();
    }
    /// <summary>
    /// Returns null when the ID is absent, which _AddItem uses as its duplicate test.
    /// </summary>
    public StrucCTblBossDrop Get(int nTemplateID)
	{
		if( m_hTblBossDrop.ContainsKey( nTemplateID ) )
			return m_hTblBossDrop[ nTemplateID ];
		return null;
	}	
	
	/// <summary>
	/// Adds the row unless its ID is taken; on a duplicate it logs, returns false and leaves the
	/// existing row in place.
	/// </summary>
	public bool _AddItem(int nTemplateID, StrucCTblBossDrop poItem)
	{
		if( Get(nTemplateID) != null )
		{
			// The uint cast makes a negative ID print as unsigned: -1 shows as 4294967295.
			LSLog.LogErrorFormat( string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, (uint)nTemplateID) );
			return false;
		}
		
		m_hTblBossDrop.Add( nTemplateID, poItem );
		return true;
	}
}
}
