/*
 * Loads the star-up table from tab-separated text, keeping one list of rows per item ID, and can
 * save it back. The first line is passed through, the second gives column names, and each later
 * line is parsed into a row record whose empty numeric cells are remembered for the save. _AddItem
 * groups rows under the most recent nonzero item ID, so a row with an empty, zero or unreadable ID
 * belongs to the group above it. SaveToFile writes from the lines, column map, blank records and
 * path that the last LoadFromFile left behind.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload
{
    /// <summary>
    /// Serialize and Deserialize share the order item ID, star level, skill ID, then description,
    /// and must be changed together.
    /// </summary>
    [System.Serializable]
    public class StrucCTblGateItemStarUp
    {
        public int m_nCopyItemID;   //道具ID
        public int m_nStarLv;   //星级
        public int m_nSkillID;  //技能ID
        public string m_strDesc;    //技能简述
        public StrucCTblGateItemStarUp()
        {
            	m_nCopyItemID = 0;
				m_nStarLv = 0;
				m_nSkillID = 0;
				m_strDesc = "";
        }
        public void Deserialize(BinaryReader br)
        {
			m_nCopyItemID = br.ReadInt32();
			m_nStarLv = br.ReadInt32();
			m_nSkillID = br.ReadInt32();
			m_strDesc = GameData.DataUtil.ReadString(br);
        }
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nCopyItemID);
			bw.Write(m_nStarLv);
			bw.Write(m_nSkillID);
			GameData.DataUtil.Write(bw, m_strDesc);
		}
    }

public class CTblGateItemStarUp
{
	public static string m_strFile = "gamedata/tbdata/table/gateitemstarup";
    /// <summary>
    /// Static and shared across instances; LoadFromFile resets it, like the star table's last key.
    /// </summary>
    public static int m_nLastKey = 0;


	/// <summary>
	/// Item ID to rows in load order. The head row carried the ID in the file; the rest had it
	/// blank, zero or unreadable.
	/// </summary>
	public Dictionary<int, List<StrucCTblGateItemStarUp>> m_hTblGateItemStarUp = new Dictionary<int, List<StrucCTblGateItemStarUp>>();
	private Dictionary<int, string> anIndex = new Dictionary<int, string>();       //索引0, 1, 2, 3, ... 到列名字符串的映射
	/// <summary>
	/// Keyed by row object reference. Each list holds the numeric columns that were empty in that
	/// row.
	/// </summary>
	private Dictionary<StrucCTblGateItemStarUp, List<int>> spaceList = new Dictionary<StrucCTblGateItemStarUp, List<int>>(); //记录空白列，及所在行  
	// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	private Dictionary<StrucCTblGateItemStarUp, string[]> cellList = new Dictionary<StrucCTblGateItemStarUp, string[]>();
	/// <summary>
	/// Headers outside this list become NODEFINE columns, whose cells are copied through on save.
	/// </summary>
	public List<string> keyList = new List<string>() { "CopyItemID", "StarLv", "SkillID", "Desc" };
	/// <summary>
	/// Assigned only when LoadFromFile reads from disk; SaveToFile returns at once while it is null
	/// or empty.
	/// </summary>
	private string filePath;
	private List<string> oVecLines;
	public StringBuilder sb;
    private byte[] textBytes;
	/// <summary>
	/// The next LoadFromFile parses these stored bytes instead of reading disk, and in that case
	/// leaves filePath as it was.
	/// </summary>
	public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
	{
		var file = m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
        {
            textBytes = bytes;
            callback?.Invoke(m_strFile);
        });
    }

	/// <summary>
	/// Returns false if no bytes are available or a row is rejected. A rejected row leaves the
	/// earlier rows in place and the static last key at the last accepted ID.
	/// </summary>
	public bool LoadFromFile(string path = "", string area = "land")
	{
		m_hTblGateItemStarUp.Clear();
		anIndex.Clear();
		m_nLastKey = 0;
        spaceList.Clear();
        cellList.Clear();
		oVecLines = new List<string>();

        var file = m_strFile.Replace("$area$", area);
        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
            // With path "res/", the leading "gamedata/" is cut and this gives
            // "res/tbdata/table/gateitemstarup.txt".
            filePath = path + file.Substring(9) + ".txt";
		}

		if (textBytes == null)
		{
			return false;
		}
		Stream stream = new MemoryStream(textBytes);
		StreamReader oReader = new StreamReader(stream);
		string tempText = oReader.ReadLine();	//注释
		oVecLines.Add(tempText);
		while (tempText != null)
		{
			tempText = oReader.ReadLine();
			// Blank lines are logged with the number they will have once added, then kept, and
			// skipped when rows are parsed.
			if (tempText != null && string.IsNullOrEmpty(tempText.Trim()))
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
			if (tempText != null)
				oVecLines.Add(tempText);
		}
		oReader.Close();
        //解析列标题
        string[] keys = oVecLines[1].Split('\t');
        // A mismatch with keyList is only logged, and loading continues.
        if (keys.Length != keyList.Count)
        {
            LSLog.Log(LSLogTag.GameData, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
        }
		// anIndex records the header name at each position; rows are later read by this position
		// map.
		for (uint i = 0; i < keys.Length; i++)
		{
			string key = keys[i];
			if (!keyList.Contains(key))
			{
				LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keys[i]));
				key = "NODEFINE";
			}
			if (anIndex.ContainsKey((int)i))
			{
				anIndex[(int)i] = key;
			}
			else
			{
				anIndex.Add((int)i, key);
			}
		}
			//从第三行开始为数据
		for (uint i = 2; i < oVecLines.Count; i++)
		{
			if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
			    continue;
			string[] cols = oVecLines[(int)i].Split('\t');
			StrucCTblGateItemStarUp stItem = new StrucCTblGateItemStarUp();
			// Cells beyond the header count are dropped. Missing trailing cells keep their
			// defaults and are not marked blank, so the save writes 0 or "" for them.
			for (int j = 0, jcmp = cols.Length; j < jcmp; ++j)
			{
				string cell = cols[j];
				if (j > anIndex.Count - 1) { continue; }
				switch (anIndex[j])
				{
					case "CopyItemID":
						// An empty ID cell leaves 0, which _AddItem reads as "same item as the row
						// above". A non-numeric cell is logged and also ends up 0, through
						// TryParse's failure output.
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out stItem.m_nCopyItemID))
							{
								if (!string.IsNullOrEmpty(cell))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCopyItemID");
							}
						}
						else
						{
							stItem.m_nCopyItemID = 0;
							List<int> indeList;
							if (spaceList.TryGetValue(stItem, out indeList))
							{
								indeList.Add(j);
							}
							else
							{
								indeList = new List<int>();
								indeList.Add(j);
								spaceList.Add(stItem, indeList);
							}
						}
						break;
					case "StarLv":
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out stItem.m_nStarLv))
							{
								if (!string.IsNullOrEmpty(cell))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStarLv");
							}
						}
						else
						{
							stItem.m_nStarLv = 0;
							List<int> indeList;
							if (spaceList.TryGetValue(stItem, out indeList))
							{
								indeList.Add(j);
							}
							else
							{
								indeList = new List<int>();
								indeList.Add(j);
								spaceList.Add(stItem, indeList);
							}
						}
						break;
					case "SkillID":
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out stItem.m_nSkillID))
							{
								if (!string.IsNullOrEmpty(cell))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSkillID");
							}
						}
						else
						{
							stItem.m_nSkillID = 0;
							List<int> indeList;
							if (spaceList.TryGetValue(stItem, out indeList))
							{
								indeList.Add(j);
							}
							else
							{
								indeList = new List<int>();
								indeList.Add(j);
								spaceList.Add(stItem, indeList);
							}
						}
						break;
					case "Desc":
						// The description is copied as it is, so an empty cell stays an empty
						// string and is not tracked in spaceList.
						if (keys.Length > j)
						{
							stItem.m_strDesc = cell;
						}
						break;

					case "NODEFINE":
						// The full cell array of the row is kept for the save to index by column.
						cellList[stItem] = cols;
						break;
				}
			}
			// On rejection, textBytes is cleared so a retry reads from disk.
			if (!_AddItem(stItem.m_nCopyItemID, stItem))
			{
				textBytes = null;
				return false;
			}
		}
		LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        textBytes = null;
		return true;
	}
    /// <summary>
    /// Writes the two stored header lines and then each row, tab-separated, ending rows in \r\n and
    /// encoding as UTF-16. Without an earlier LoadFromFile, oVecLines is null.
    /// </summary>
    public void SaveToFile()
    {
        if (string.IsNullOrEmpty(filePath))
            return;
        sb = new StringBuilder();
        sb.Append(oVecLines[0]);
        sb.AppendLine();
        sb.Append(oVecLines[1]);
        sb.AppendLine();
        foreach (KeyValuePair<int, List<StrucCTblGateItemStarUp>> pair in m_hTblGateItemStarUp)
        {
            for (int i = 0; i < pair.Value.Count; i++)
            {
                StrucCTblGateItemStarUp stItem = pair.Value[i];
                List<int> intList;
                bool bHaveSpace = spaceList.TryGetValue(stItem, out intList);
                for (int j = 0, jcmp = anIndex.Count; j < jcmp; j++)
                {
                    // Blank numeric cells come back out empty, but column 0 of a group's first row
                    // is exempt so the item ID is written there.
                    if ((i != 0 || j != 0) && bHaveSpace && intList.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "CopyItemID":
                                // Continuation rows leave the ID cell empty, restoring the
                                // grouping on the next load.
                                if (i == 0)	sb.Append(stItem.m_nCopyItemID.ToString());
                                else sb.Append("");
                                break;
                            case "StarLv":
                                sb.Append(stItem.m_nStarLv.ToString());
                                break;
                            case "SkillID":
                                sb.Append(stItem.m_nSkillID.ToString());
                                break;
                            case "Desc":
                                sb.Append(stItem.m_strDesc.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Unknown columns take the stored cell at the same index, or stay
                                // empty if that row was short.
                                if (cellList.TryGetValue(stItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }

                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
        }//end foreach

        // Resets the attributes so a read-only file can still be replaced.
        if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
        StreamWriter oStreamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
        oStreamWriter.Write(sb);
        oStreamWriter.Close();
        oStreamWriter.Dispose();
    }
    #region function
	/// <summary>
	/// Returns the stored list itself, or null for an unknown item ID.
	/// </summary>
	public List<StrucCTblGateItemStarUp> Get(int nCopyItemID)
	{
		if (m_hTblGateItemStarUp.ContainsKey(nCopyItemID))
			return m_hTblGateItemStarUp[nCopyItemID];
		return null;
	}
    /// <summary>
    /// A nonzero ID must be new and becomes m_nLastKey; zero joins the last group and takes its ID.
    /// For example, IDs 1001, 0, 1002 give 1001 two rows and 1002 one row; 0 as the first row, or
    /// 1001 appearing again, fails the load.
    /// </summary>
    public bool _AddItem(int nCopyItemID, StrucCTblGateItemStarUp poItem)
	{
        if (nCopyItemID == 0)
        {
            nCopyItemID = m_nLastKey;
            if (nCopyItemID == 0)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                return false;
            }
            poItem.m_nCopyItemID = nCopyItemID;
            Get(nCopyItemID).Add(poItem);
            return true;
        }

        if (Get(nCopyItemID) != null)
        {
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nCopyItemID:{1} is repeated!", m_strFile, nCopyItemID));
            return false;
        }
        List<StrucCTblGateItemStarUp> pList = new List<StrucCTblGateItemStarUp>();
        pList.Add(poItem);
        m_hTblGateItemStarUp.Add(nCopyItemID, pList);
        m_nLastKey = nCopyItemID;
        return true;
	}

    #endregion function
}
}
