/*
 * Reads a tab-separated activity display table into m_hTblActivityDisplay, keyed by ID, and can
 * rewrite it as a text file. LoadFromFile uses the bytes left by PreLoadFileBundle if its callback
 * has run. Otherwise it fetches them through LoadTableTxt and records filePath, and only that case
 * lets SaveToFile write. Parsing maps the second line's names to indexes in anIndex and converts
 * rows from the third line on. Blank numeric cells are noted in spaceList and rows with unknown
 * columns in cellList, so SaveToFile can write those cells as they were.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Tableload
{

public class CTblActivityDisplay
{
	/// <summary>
	/// Loaded rows by ID; _AddItem refuses a second row with an ID already present.
	/// </summary>
	public Dictionary<int, StrucCTblActivityDisplay> m_hTblActivityDisplay  = new Dictionary<int, StrucCTblActivityDisplay>();

	//index of each column
	private Dictionary<int, string> anIndex = new Dictionary<int, string>();
	/// <summary>
	/// Numeric columns whose cells were empty, listed per row object and looked up again by that
	/// same object when saving.
	/// </summary>
	private Dictionary<StrucCTblActivityDisplay, List<int>> spaceList = new Dictionary<StrucCTblActivityDisplay, List<int>>();
	/// <summary>
	/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	/// </summary>
	private Dictionary<StrucCTblActivityDisplay, string[]> cellList = new Dictionary<StrucCTblActivityDisplay, string[]>();
	/// <summary>
	/// Target of SaveToFile; it is assigned only on the LoadTableTxt branch of LoadFromFile and is
	/// never cleared.
	/// </summary>
	private string filePath;
	/// <summary>
	/// All lines of the last load, blank ones included; the first two are copied back unchanged on
	/// save.
	/// </summary>
	private List<string> oVecLines;

    //列名相关
    public List<string> keyList = new List<string>() { 
 "ID","ActSysType","TypeID","ActID","TabName","TabOrder",
};
    /// <summary>
    /// Holds the text of the most recent save after SaveToFile returns.
    /// </summary>
    public StringBuilder sb;
    /// <summary>
    /// Bytes waiting to be parsed; a load sets this to null again when it ends with success or a
    /// repeated ID.
    /// </summary>
    private byte[] textBytes;

    /// <summary>
    /// Only queues the bundle read. The bytes are used only by a LoadFromFile call made after the
    /// callback fires, and that load leaves filePath as it was.
    /// </summary>
    public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback= null)
    {
        string szPathFileName = m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync(szPathFileName, (bytes) => {
            textBytes = bytes;
            if (callback != null) callback(m_strFile);
        });
    }

    /// <summary>
    /// Returns false if no bytes can be had or an ID repeats. All dictionaries are emptied first,
    /// so nothing from an earlier load survives.
    /// </summary>
    public bool LoadFromFile(string path = "", string area = "land")
	{
		m_hTblActivityDisplay.Clear();
		anIndex.Clear();
		spaceList.Clear();
		cellList.Clear();
		oVecLines = new List<string>();
		string szPathFileName = m_strFile.Replace("$area$", area);
        if (textBytes == null) {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, szPathFileName);

            // Cutting the first 9 characters removes "gamedata/", turning the name into
            // "tbdata/table/activity_display" before path and ".txt" are added.
            filePath = path + szPathFileName.Substring(9) + ".txt";
        }

        if (textBytes == null) return false;

        Stream file = new MemoryStream(textBytes);
            
        StreamReader sr = new StreamReader(file);

		//read all line to memory
		string szLine = sr.ReadLine();		
		// The first line is kept for the save even though it is not parsed.
		oVecLines.Add(szLine);

		while (szLine != null)
		{
			szLine = sr.ReadLine();
			// A blank line is reported and kept, but skipped as a row.
			if (szLine != null && string.IsNullOrEmpty(szLine.Trim()))
                LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
            // Storing every non-null line keeps oVecLines indexes equal to file line number minus
            // one.
            if (szLine != null) oVecLines.Add(szLine);
		}
        
        sr.Close();

		//check Table Format
		string[] fieldNames = oVecLines[1].Split('\t');
		// A mismatch only logs; loading goes on with whatever names match.
		if (fieldNames.Length != keyList.Count) {
			LSLog.Log (LSLogTag.ERROR, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}

		//get index of group and level etc..from Field from the second line
		for (uint i = 0; i < fieldNames.Length; i++) {
			string szKey = fieldNames [i];
			if (!keyList.Contains (szKey)) {
				LSLog.Log (LSLogTag.ERROR, string.Format ("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, fieldNames [i]));
				// Unknown columns are marked NODEFINE, so their cells are kept on load and written
				// back on save.
				szKey = "NODEFINE";
			}

			// anIndex is cleared at the start of each load, so no stale higher indexes stay in place.
			if (anIndex.ContainsKey ((int)i)) {
				anIndex [(int)i] = szKey;
			} else {
				anIndex.Add ((int)i, szKey);
			}
				
		}

		//read from line3
		for (uint i = 2; i < oVecLines.Count; i++) {
			string szTemp = oVecLines [(int)i];
			if (string.IsNullOrEmpty(szTemp.Trim())) continue;
			string[] aszField = szTemp.Split ('\t');
			StrucCTblActivityDisplay poItem = new StrucCTblActivityDisplay();

			int j = 0, size = aszField.Length;
			while (j < size) {
                string buffer = aszField[j];
                // A row longer than the header has its extra cells skipped, as no column name maps
                // them.
                if (j > anIndex.Count - 1)
                {
                    j++;
                    continue;
				}

				switch (anIndex [j]) { 
                case "ID":
                        // Blank cells become 0 and are listed in spaceList; text that does not
                        // parse logs the 1-based line i + 1 and leaves 0, which is later saved as
                        // 0.
                        if (buffer.Length > 0) { if (!int.TryParse(buffer, out poItem.m_nID)) {if(!string.IsNullOrEmpty(buffer))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nID");} } else { poItem.m_nID = 0; List<int> vecUseless;if (spaceList.TryGetValue(poItem, out vecUseless)){ vecUseless.Add(j);} else{vecUseless=new List<int>();vecUseless.Add(j);spaceList.Add(poItem, vecUseless);}}
                    break;
                case "ActSysType":
                        if (buffer.Length > 0) { if (!int.TryParse(buffer, out poItem.m_nActSysType)) {if(!string.IsNullOrEmpty(buffer))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nActSysType");} } else { poItem.m_nActSysType = 0; List<int> vecUseless;if (spaceList.TryGetValue(poItem, out vecUseless)){ vecUseless.Add(j);} else{vecUseless=new List<int>();vecUseless.Add(j);spaceList.Add(poItem, vecUseless);}}
                    break;
                case "TypeID":
                        if (buffer.Length > 0) { if (!int.TryParse(buffer, out poItem.m_nTypeID)) {if(!string.IsNullOrEmpty(buffer))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nTypeID");} } else { poItem.m_nTypeID = 0; List<int> vecUseless;if (spaceList.TryGetValue(poItem, out vecUseless)){ vecUseless.Add(j);} else{vecUseless=new List<int>();vecUseless.Add(j);spaceList.Add(poItem, vecUseless);}}
                    break;
                case "ActID":
                        if (buffer.Length > 0) { if (!int.TryParse(buffer, out poItem.m_nActID)) {if(!string.IsNullOrEmpty(buffer))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nActID");} } else { poItem.m_nActID = 0; List<int> vecUseless;if (spaceList.TryGetValue(poItem, out vecUseless)){ vecUseless.Add(j);} else{vecUseless=new List<int>();vecUseless.Add(j);spaceList.Add(poItem, vecUseless);}}
                    break;
                case "TabName":
                        // j is already below the header width here, so the cell is always copied
                        // as text; an empty TabName stays an empty string and is not listed in
                        // spaceList.
                        if (fieldNames.Length > j) { poItem.m_strTabName = buffer;}
                    break;
                case "TabOrder":
                        if (buffer.Length > 0) { if (!int.TryParse(buffer, out poItem.m_nTabOrder)) {if(!string.IsNullOrEmpty(buffer))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nTabOrder");} } else { poItem.m_nTabOrder = 0; List<int> vecUseless;if (spaceList.TryGetValue(poItem, out vecUseless)){ vecUseless.Add(j);} else{vecUseless=new List<int>();vecUseless.Add(j);spaceList.Add(poItem, vecUseless);}}
                    break;
                case "NODEFINE":
					// The row's full cell array is stored once per row, whatever the number of
					// unknown columns.
					cellList[poItem] = aszField;
					break;
				}

				j++;
			}

            // A blank ID cell gives key 0, so a second such row fails the whole load.
            if (!_AddItem(poItem.m_nID, poItem)) { textBytes = null; return false; }
        }
		LSLog.Log(LSLogTag.ERROR,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

        // Clearing the buffer means a later load will not parse these bytes again.
        textBytes = null;
        return true;
    }

    /// <summary>
    /// Rebuilds the text from loaded rows using anIndex for column order, then overwrites filePath.
    /// Skipped blank lines are lost, and rows with unknown columns get back the cells they had.
    /// </summary>
    public void SaveToFile()
    {
        // A null filePath, when the bytes came from a bundle, stops the save as an empty one does.
        if (string.IsNullOrEmpty(filePath)) return;

        sb = new StringBuilder();
        sb.Append(oVecLines[0]);
        sb.AppendLine();
        sb.Append(oVecLines[1]);
        sb.AppendLine();
        foreach (var kv in m_hTblActivityDisplay)
        {
            StrucCTblActivityDisplay item = kv.Value;
            List<int> useless;
            bool isUseless = spaceList.TryGetValue(item, out useless);
            for (int i = 0, length = anIndex.Count; i < length; i++)
            {
                // A column listed as empty for this row is written as nothing, keeping the cell
                // blank.
                if (isUseless && useless.Contains(i))
                {
                    sb.Append("");
                }
                else
                {
                    switch (anIndex[i])
                    {
                        case "ID":
                            sb.Append(item.m_nID.ToString());
                            break;
                        case "ActSysType":
                            sb.Append(item.m_nActSysType.ToString());
                            break;
                        case "TypeID":
                            sb.Append(item.m_nTypeID.ToString());
                            break;
                        case "ActID":
                            sb.Append(item.m_nActID.ToString());
                            break;
                        case "TabName":
                            // TabName is written as it was loaded, so an empty cell comes back
                            // empty.
                            sb.Append(item.m_strTabName.ToString());
                            break;
                        case "TabOrder":
                            sb.Append(item.m_nTabOrder.ToString());
                            break;
                        case "NODEFINE":
                            string[] cells;
                            if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;

                    }
                }
                // Tabs separate cells and CRLF ends each row, so a row always has one cell per
                // header column.
                if (i < anIndex.Count - 1) sb.Append("\t"); else { sb.Append("\r\n"); }
            }
        }

        // Clearing the attributes removes any read-only flag before the file is opened for
        // writing.
        if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
        // The file is overwritten, not appended, and is encoded as UTF-16 little-endian with a
        // byte-order mark.
        StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
        sw.Write(sb);
        sw.Close();
        sw.Dispose();
    }

    /// <summary>
    /// A missing ID yields null; _AddItem relies on that to spot repeats.
    /// </summary>
    public StrucCTblActivityDisplay Get(int nID)
	{ 
		if(m_hTblActivityDisplay.ContainsKey(nID))
            return m_hTblActivityDisplay[nID];
        else
            return null;
	}

	public bool _AddItem(int nID, StrucCTblActivityDisplay poItem)
	{
		if(Get(nID) != null)
		{
			// The ID is cast to uint for the log text, so a negative ID shows as a large positive
			// number.
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)(nID)));
			return false;
		}

		m_hTblActivityDisplay.Add(nID, poItem);
		return true;
	}

    public static string m_strFile = "gamedata/tbdata/table/activity_display";
};

}
