using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Tableload
{
public class CTblBuddyAct
{
    /// <summary>
    /// Table path without extension. LoadFromFile drops its first nine characters, "gamedata/",
    /// when building filePath, so a path of "out/" gives "out/tbdata/table/buddyact.txt".
    /// </summary>
    public static string m_strFile = "gamedata/tbdata/table/buddyact";

    /// <summary>
    /// Loaded rows keyed by TemplateID; _AddItem refuses a second row with an existing key, so each
    /// ID maps to exactly one row.
    /// </summary>
    public Dictionary<int, StrucCTblBuddyAct> m_hTblBuddyAct = new Dictionary<int, StrucCTblBuddyAct>();
    /// <summary>
    /// Column position to field name, taken from the header line, with unknown names stored as
    /// "NODEFINE"; SaveToFile walks these positions in order, so the saved column order follows the
    /// loaded header.
    /// </summary>
    Dictionary<int, string> anIndex = new Dictionary<int, string>();
    /// <summary>
    /// For each row, the column positions whose numeric cell was empty on load; StrucCTblBuddyAct
    /// does not override Equals or GetHashCode, so lookups match the row object by reference, and
    /// SaveToFile writes those cells empty instead of the 0 held in the field.
    /// </summary>
    Dictionary<StrucCTblBuddyAct, List<int>> spaceList = new Dictionary<StrucCTblBuddyAct, List<int>>();
    /// <summary>
    /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
    /// </summary>
    Dictionary<StrucCTblBuddyAct, string[]> cellList = new Dictionary<StrucCTblBuddyAct, string[]>();
    /// <summary>
    /// Column names this class understands; a header with a different count only logs a message,
    /// and any header name outside this list is treated as NODEFINE.
    /// </summary>
    public List<string> keyList = new List<string> { "TemplateID", "Name", "ClickRandomAct", "UplevelAct", "SwopAct", "TupoAct", "FashionAct", "RecruitAct", "SwopAudio", "ClickRandomAudio" };
    /// <summary>
    /// Set only when LoadFromFile reads the bytes itself; when the bytes came from
    /// PreLoadFileBundle it keeps its earlier value, and SaveToFile does nothing while it is null
    /// or empty.
    /// </summary>
    private string filePath;
	private List<string> oVecLines; //当前table所有行
	/// <summary>
	/// Holds the text built by the last SaveToFile, replaced on each call.
	/// </summary>
	public StringBuilder sb;
    /// <summary>
    /// Bytes waiting to be parsed; PreLoadFileBundle fills it, and LoadFromFile sets it back to
    /// null whether parsing finishes or stops on a duplicate key, so the next load fetches fresh
    /// data.
    /// </summary>
    private byte[] textBytes;

    /// <summary>
    /// Requests the table bytes asynchronously, stores them in textBytes when they arrive and then
    /// calls callback with m_strFile; LoadFromFile must run after that callback to use them,
    /// otherwise it still sees null and reads synchronously.
    /// </summary>
    public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback=null)
    {
        string filename=m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync(filename, (bytes) =>
        {
            textBytes = bytes;
            if (callback != null) callback(m_strFile);
        });
    }

    /// <summary>
    /// Returns false when no bytes can be obtained or a TemplateID repeats, and rows added before a
    /// repeat stay in m_hTblBuddyAct. Each cell goes to the field named by its column's header, so
    /// the column order in the file is free.
    /// </summary>
    public bool LoadFromFile(string path="", string area="land")
	{
        // Clear the previous results first so a reload never mixes old and new rows. anIndex is
        // rebuilt column by column below.
        m_hTblBuddyAct.Clear();
        anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
        oVecLines = new List<string>();
        string filename = m_strFile.Replace("$area$", area);
        // Preloaded bytes take priority; only without them is the file read here and filePath
        // recorded for saving.
        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
            filePath = path + filename.Substring(9) + ".txt";
        }

        if (textBytes == null) return false;
        // All lines are collected first, using StreamReader's default byte-order-mark detection;
        // the first line is added before the loop and ReadLine's final null is never stored.
        Stream ms = new MemoryStream(textBytes);
        StreamReader sr = new StreamReader(ms);
        string line = sr.ReadLine();
        oVecLines.Add(line);
        while (line != null) 
        {
            line = sr.ReadLine();
            // Blank rows are reported with their 1-based row number and kept in oVecLines, but are
            // not parsed as rows.
            if (line != null && string.IsNullOrEmpty(line.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
            if (line != null) oVecLines.Add(line);
        }
        sr.Close();

        string[] vecIndex = oVecLines[1].Split('\t');

        if (vecIndex.Length != keyList.Count)
        {
            LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
        }
        for (uint i = 0; i < vecIndex.Length;i++ )
        {
            string curCol = vecIndex[i];
            if (!keyList.Contains(curCol))
            {
                LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, vecIndex[i]));
                // Columns the code does not know are mapped to "NODEFINE". Their cells are
                // kept on load and written back on save.
                curCol = "NODEFINE";
            }
            if (anIndex.ContainsKey((int)i))
            {
                anIndex[(int)i] = curCol;
            }
            else
            {
                anIndex.Add((int)i, curCol);
            }
        }
		for(uint nRow = 2; nRow < oVecLines.Count; nRow++)
		{
			if (string.IsNullOrEmpty(oVecLines[(int)nRow].Trim()))
			    continue;
			// Cells are split on tabs only; a row shorter than the header leaves the remaining
			// fields at their constructor defaults, and cells past the last header column are
			// skipped.
			string[] vecText = oVecLines[(int)nRow].Split('\t');
			StrucCTblBuddyAct poItem = new StrucCTblBuddyAct();
            for (int cell = 0, cnt = vecText.Length; cell < cnt; cell++ )
            {
                string curText = vecText[cell];
                if (cell > anIndex.Count - 1) continue;
                switch (anIndex[cell])
                {
                    case "TemplateID":
                        // A non-numeric ID logs an error and TryParse leaves 0 in the field; an
                        // empty ID also becomes 0 but is recorded in spaceList so the save writes
                        // it empty. Either way the row is added under key 0, so a second such row
                        // fails the load as a duplicate.
                        if (curText.Length > 0)
                        {
                            if (!int.TryParse(curText, out poItem.m_nTemplateID))
                            {
                                if (!string.IsNullOrEmpty(curText)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow + 1, "nTemplateID");
                            }
                        }
                        else
                        {
                            poItem.m_nTemplateID = 0;
                            List<int> anList;
                            if (spaceList.TryGetValue(poItem, out anList))
                            {
                                anList.Add(cell);
                            }
                            else
                            {
                                anList = new List<int>();
                                anList.Add(cell);
                                spaceList.Add(poItem, anList);
                            }
                        }
						break;
                    case "Name":
				        if ( vecIndex.Length > cell )
				        {
					        poItem.m_strName =  curText;
				        }
						break;
                    case "ClickRandomAct":
                        if (vecIndex.Length > cell)
                        {
                            poItem.m_strClickRandomAct = curText;
                        }
						break;
                    case "UplevelAct":
                        if (vecIndex.Length > cell)
                        {
                            poItem.m_strUplevelAct = curText;
                        }
						break;
                    case "SwopAct":
                        if (vecIndex.Length > cell)
                        {
                            poItem.m_strSwopAct = curText;
                        }
						break;
                    case "TupoAct":
                        if (vecIndex.Length > cell)
                        {
                            poItem.m_strTupoAct = curText;
                        }
						break;
                    case "FashionAct":
                        if (vecIndex.Length > cell)
                        {
                            poItem.m_strFashionAct = curText;
                        }
						break;
                    case "RecruitAct":
                        if (vecIndex.Length > cell)
                        {
                            poItem.m_strRecruitAct = curText;
                        }
						break;
                    case "SwopAudio":
                        if (vecIndex.Length > cell)
                        {
                            poItem.m_strSwopAudio = curText;
                        }
						break;
                    case "ClickRandomAudio":
                        if (vecIndex.Length > cell)
                        {
                            poItem.m_strClickRandomAudio = curText;
                        }
						break;
				// Each NODEFINE cell of a row stores the same whole split row, so the save can
				// later pick any unknown column by its position.
				case "NODEFINE":
					cellList[poItem] = vecText;
					break;
				}
			}
            // The row is keyed by its parsed TemplateID; on a repeat the whole load stops and
            // returns false.
            if (!_AddItem(poItem.m_nTemplateID, poItem))
            {
                textBytes = null;
                return false;
            }
        }
        // The logged column count is the number of known columns, not the header's column count.
        LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        textBytes = null;
		return true;
	}

    /// <summary>
    /// Writes the two header lines unchanged, then one line per loaded row with columns in anIndex
    /// order, tab-separated and ended by "\r\n". The file is overwritten as UTF-16 little-endian
    /// (Encoding.Unicode), with the read-only attribute cleared first so an existing read-only file
    /// can be replaced.
    /// </summary>
    public void SaveToFile()
    {
        if (string.IsNullOrEmpty(filePath)) return;
        sb = new StringBuilder();
        sb.Append(oVecLines[0]);
        sb.AppendLine();
        sb.Append(oVecLines[1]);
        sb.AppendLine();
        // Rows come out in the dictionary's enumeration order, not sorted by ID.
        foreach (KeyValuePair<int, StrucCTblBuddyAct> kp in m_hTblBuddyAct)
        {
            StrucCTblBuddyAct itor = kp.Value;
            List<int> anList;
            bool hasSpace = spaceList.TryGetValue(itor, out anList);
            for (int i = 0, cnt = anIndex.Count; i < cnt; i++)
            {
                // Cells that were empty on load are written empty rather than as the stored 0.
                if (hasSpace && anList.Contains(i))
                {
                    sb.Append("");
                }
                else
                {
                    switch (anIndex[i])
                    {
                        case "TemplateID":
                            sb.Append(itor.m_nTemplateID.ToString());
                            break;
                        case "Name":
                            // The constructor sets every text field to "", so these ToString calls
                            // do not meet null for rows the loader built.
                            sb.Append(itor.m_strName.ToString());
                            break;
                        case "ClickRandomAct":
                            sb.Append(itor.m_strClickRandomAct.ToString());
                            break;
                        case "UplevelAct":
                            sb.Append(itor.m_strUplevelAct.ToString());
                            break;
                        case "SwopAct":
                            sb.Append(itor.m_strSwopAct.ToString());
                            break;
                        case "TupoAct":
                            sb.Append(itor.m_strTupoAct.ToString());
                            break;
                        case "FashionAct":
                            sb.Append(itor.m_strFashionAct.ToString());
                            break;
                        case "RecruitAct":
                            sb.Append(itor.m_strRecruitAct.ToString());
                            break;
                        case "SwopAudio":
                            sb.Append(itor.m_strSwopAudio.ToString());
                            break;
                        case "ClickRandomAudio":
                            sb.Append(itor.m_strClickRandomAudio.ToString());
                            break;
                        // Writes the cell kept from load at this same position; a row with no
                        // stored cells, or too few, gets an empty cell.
                        case "NODEFINE":
                            string[] cells;
                            if (cellList.TryGetValue(itor, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                    }
                }
                // The last column ends the line instead of adding a trailing tab.
                if (i < anIndex.Count - 1) sb.Append("\t");
                else
                {
                    sb.Append("\r\n");
                }
            }
        }
        if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
        StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
        sw.Write(sb);
        sw.Close();
        sw.Dispose();
    }

    /// <summary>
    /// Returns null when the ID is absent, which _AddItem uses as its "not yet present" test.
    /// </summary>
    public StrucCTblBuddyAct Get(int nTemplateID)
    {
        if (m_hTblBuddyAct.ContainsKey(nTemplateID)) return m_hTblBuddyAct[nTemplateID];
        return null;
    }

    /// <summary>
    /// Adds the row under nTemplateID unless that key exists; the duplicate message casts the key
    /// to uint, so an ID of -1 prints as 4294967295.
    /// </summary>
    public bool _AddItem(int nTemplateID, StrucCTblBuddyAct poItem)
    {
        if (Get(nTemplateID) != null)
        {
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, (uint)nTemplateID));
            return false;
        }
        m_hTblBuddyAct.Add(nTemplateID, poItem);
        return true;
    }
}
}
