/*
 * Loads a tab-separated table into lists of StrucCTblBuddyAssistance rows grouped by the Quality
 * column, and writes them back in the same layout. A row whose Quality is empty or 0 continues the
 * group of the last row that had a Quality, tracked through the static m_nLastKey, so a file can
 * state a quality once and follow it with several star rows. Bytes come from PreLoadFileBundle or
 * are read inside LoadFromFile; header names map positions to fields, and unknown columns become
 * NODEFINE with their cells kept for saving. SaveToFile relies on the state left by the last
 * LoadFromFile and blanks the Quality cell of every row after the first in a group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Tableload
{
public class CTblBuddyAssistance
{
    public static string m_strFile = "gamedata/tbdata/table/buddyassistance";

    /// <summary>
    /// Quality to the rows of that group in file order; the first element is the row that carried
    /// the Quality value, later ones are continuation rows.
    /// </summary>
    public Dictionary<int, List<StrucCTblBuddyAssistance>> m_hTblBuddyAssistance = new Dictionary<int, List<StrucCTblBuddyAssistance>>();
    Dictionary<int, string> anIndex = new Dictionary<int, string>();
    /// <summary>
    /// Row object, matched by reference, to the column positions that were empty on load;
    /// SaveToFile writes those cells empty again.
    /// </summary>
    Dictionary<StrucCTblBuddyAssistance, List<int>> spaceList = new Dictionary<StrucCTblBuddyAssistance, List<int>>();
    // The cells of each row that has a NODEFINE column, so the save writes those cells back.
    Dictionary<StrucCTblBuddyAssistance, string[]> cellList = new Dictionary<StrucCTblBuddyAssistance, string[]>();
    /// <summary>
    /// Known column names; any other header name is mapped to NODEFINE.
    /// </summary>
    public List<string> keyList = new List<string> { "Quality", "Star", "Attr" };
    /// <summary>
    /// This is static, so it is shared by every instance. It is reset at the start of each load,
    /// so a file whose first row lacks a quality cannot attach to the last key from an earlier load.
    /// </summary>
    public static int m_nLastKey = 0;
    /// <summary>
    /// Set only when LoadFromFile reads the file itself; SaveToFile returns at once while it is
    /// null or empty.
    /// </summary>
    private string filePath;
	private List<string> oVecLines; //当前table所有行
	public StringBuilder sb;
    /// <summary>
    /// Bytes pending parse; PreLoadFileBundle fills it and LoadFromFile clears it after parsing.
    /// </summary>
    private byte[] textBytes;

    /// <summary>
    /// Fetches the bytes asynchronously and reports m_strFile through callback; LoadFromFile has to
    /// run after the callback to use them.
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

    public bool LoadFromFile(string path="", string area="land")
	{
        // The current table's dictionary and the blank-cell record are cleared, and m_nLastKey is
        // reset.
        m_hTblBuddyAssistance.Clear();
        spaceList.Clear();
        cellList.Clear();
        anIndex.Clear();
        m_nLastKey = 0;
        oVecLines = new List<string>();
        string filename = m_strFile.Replace("$area$", area);

        // Preloaded bytes win; filePath is recorded only on this synchronous path, as path plus
        // m_strFile without its first nine characters plus ".txt".
        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
            filePath = path + filename.Substring(9) + ".txt";
        }
        if (textBytes == null) return false;
        Stream ms = new MemoryStream(textBytes);
        StreamReader sr = new StreamReader(ms);
        string line = sr.ReadLine();
        oVecLines.Add(line);
        while (line != null) 
        {
            line = sr.ReadLine();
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
		// Blank lines stay in oVecLines but are skipped; nRow + 1 in messages is the 1-based row
		// number.
		for(uint nRow = 2; nRow < oVecLines.Count; nRow++)
		{
			if (string.IsNullOrEmpty(oVecLines[(int)nRow].Trim()))
			    continue;
			string[] vecText = oVecLines[(int)nRow].Split('\t');
			StrucCTblBuddyAssistance poItem = new StrucCTblBuddyAssistance();
            for (int cell = 0, cnt = vecText.Length; cell < cnt; cell++ )
            {
                string curText = vecText[cell];
                if (cell > anIndex.Count - 1) continue;
                switch (anIndex[cell])
                {
                    case "Quality":
                        // An empty Quality is stored as 0 and its position recorded in spaceList,
                        // and _AddItem then treats the 0 as "same group as the previous row". A
                        // non-numeric value also leaves 0 after the logged error, so that row
                        // joins the previous group too.
                        if (curText.Length > 0)
                        {
                            if (!int.TryParse(curText, out poItem.m_nQuality))
                            {
                                if (!string.IsNullOrEmpty(curText)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow + 1, "nQuality");
                            }
                        }
                        else
                        {
                            poItem.m_nQuality = 0;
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
                    case "Star":
                        // Star follows the same rule: an empty cell becomes 0 and is remembered so
                        // the save writes it empty, not as 0.
                        if (curText.Length > 0)
                        {
                            if (!int.TryParse(curText, out poItem.m_nStar))
                            {
                                if (!string.IsNullOrEmpty(curText)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow + 1, "nStar");
                            }
                        }
                        else
                        {
                            poItem.m_nStar = 0;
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
                    case "Attr":
				        if ( vecIndex.Length > cell )
				        {
					        poItem.m_strAttr =  curText;
				        }
						break;
				// The whole split row is stored so SaveToFile can copy any unknown column by
				// position.
				case "NODEFINE":
					cellList[poItem] = vecText;
					break;
				}
			}
            // Keyed by the parsed Quality, which is 0 for continuation rows; _AddItem resolves
            // that to the current group.
            if (!_AddItem(poItem.m_nQuality, poItem))
            {
                textBytes = null;
                return false;
            }
        }
        LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        textBytes = null;
		return true;
	}

    /// <summary>
    /// Writes both header lines unchanged, then every row of every group with columns in anIndex
    /// order, tab-separated and ended by "\r\n", overwriting filePath as UTF-16 (Encoding.Unicode)
    /// after clearing a read-only attribute.
    /// </summary>
    public void SaveToFile()
    {
        if (string.IsNullOrEmpty(filePath)) return;
        sb = new StringBuilder();
        sb.Append(oVecLines[0]);
        sb.AppendLine();
        sb.Append(oVecLines[1]);
        sb.AppendLine();
        foreach (KeyValuePair<int, List<StrucCTblBuddyAssistance>> kp in m_hTblBuddyAssistance)
        {
            for (int j = 0; j < kp.Value.Count; j++ )
            {
                StrucCTblBuddyAssistance itor = kp.Value[j];
                List<int> anList;
                bool hasSpace = spaceList.TryGetValue(itor, out anList);
                for (int i = 0, cnt = anIndex.Count; i < cnt; i++)
                {
                    // Cells empty on load are written empty, except column 0 of a group's first
                    // row, which always goes through the switch.
                    if ((j != 0 || i != 0) && hasSpace && anList.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            // Only a group's first row shows its Quality. Loading "3\t1\ta" then
                            // "\t2\tb" gives key 3 with two rows, the second's m_nQuality set to
                            // 3, and saving writes "3\t1\ta" and "\t2\tb" again; a later row that
                            // held an explicit 0 is also saved with an empty Quality.
                            case "Quality":
                                if (j == 0) sb.Append(itor.m_nQuality.ToString());
                                else
                                {
                                    sb.Append("");
                                }
                                break;
                            case "Star":
                                sb.Append(itor.m_nStar.ToString());
                                break;
                            case "Attr":
                                sb.Append(itor.m_strAttr.ToString());
                                break;
                            // Copies the kept cell at this position; a missing store or a short
                            // row yields an empty cell.
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(itor, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    if (i < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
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
    /// Returns the group's list, or null when no row has this Quality.
    /// </summary>
    public List<StrucCTblBuddyAssistance> Get(int nQuality)
    {
        if (m_hTblBuddyAssistance.ContainsKey(nQuality)) return m_hTblBuddyAssistance[nQuality];
        return null;
    }

    /// <summary>
    /// A Quality of 0 means "continue the last group": the row is appended to m_nLastKey's list and
    /// given that Quality, and loading fails if no group exists yet. A nonzero Quality that already
    /// has a group fails as a repeat; otherwise it opens a new list and becomes m_nLastKey.
    /// Qualities 2, 0, 0, 5 give key 2 with three rows and key 5 with one, while 2, 0, 2 fails on
    /// the third row.
    /// </summary>
    public bool _AddItem(int nQuality, StrucCTblBuddyAssistance poItem)
    {
        if (nQuality == 0)
        {
            nQuality = m_nLastKey;
            if (nQuality == 0)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                return false;
            }
            poItem.m_nQuality=nQuality;
            Get(nQuality).Add(poItem);
            return true;
        }
        if (Get(nQuality) != null)
        {
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality:{1} is repeated!", m_strFile, nQuality));
            return false;            
        }
        List<StrucCTblBuddyAssistance> list = new List<StrucCTblBuddyAssistance>();
        list.Add(poItem);
        m_hTblBuddyAssistance.Add(nQuality, list);
        m_nLastKey = nQuality;
        return true;

    }
}
}
