/*
 * Loads a tab-separated star table into lists of row records grouped by quality, and can write the
 * table back as text. The first line is copied through unparsed, the second line names the
 * columns, and each later line becomes a row. PreLoadFileBundle may supply the bytes ahead of
 * time. LoadFromFile maps each header to a field by position, parses every row and hands it to
 * _AddItem, where a row with quality 0 joins the group of the previous keyed row, so row order
 * matters. SaveToFile relies on state left by LoadFromFile: the first two stored lines, the column
 * map, the blank-cell records and the path set when the bytes were read from disk.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload
{
    /// <summary>
    /// One table row. Deserialize and Serialize use the same field order, with the two strings in
    /// the middle going through DataUtil, so a change to one must be made in the other or binary
    /// records will be misread.
    /// </summary>
    [System.Serializable]
    public class StrucCTblGateItemStar
    {
        public int m_nQuality;  //品质
        public int m_nLevel;    //星级
        public int m_nConsumeCount; //普通材料个数
        public string m_strConsumeOthere;   //其他普通材料
        public string m_strReturnResource;  //返还道具
        public int m_nReturnPartCount;  //返还碎片的个数
        /// <summary>
        /// Every field starts at 0 or an empty string. A row keeps these values for cells it lacks,
        /// and SaveToFile then writes them out.
        /// </summary>
        public StrucCTblGateItemStar()
        {
            	m_nQuality = 0;
				m_nLevel = 0;
				m_nConsumeCount = 0;
				m_strConsumeOthere = "";
				m_strReturnResource = "";
				m_nReturnPartCount = 0;
        }
        /// <summary>
        /// The reader must sit at the start of a record written by Serialize, because fields are
        /// read back purely by position.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
			m_nQuality = br.ReadInt32();
			m_nLevel = br.ReadInt32();
			m_nConsumeCount = br.ReadInt32();
			m_strConsumeOthere = GameData.DataUtil.ReadString(br);
			m_strReturnResource = GameData.DataUtil.ReadString(br);
			m_nReturnPartCount = br.ReadInt32();
        }
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nQuality);
			bw.Write(m_nLevel);
			bw.Write(m_nConsumeCount);
			GameData.DataUtil.Write(bw, m_strConsumeOthere);
			GameData.DataUtil.Write(bw, m_strReturnResource);
			bw.Write(m_nReturnPartCount);
		}
    }

public class CTblGateItemStar
{
	/// <summary>
	/// LoadFromFile drops the first nine characters of this name, "gamedata/", to build the path on
	/// disk. This name holds no $area$ token, so the area replace leaves it unchanged.
	/// </summary>
	public static string m_strFile = "gamedata/tbdata/table/gateitemstar";
    /// <summary>
    /// Static, so the last key is shared by all instances; each load resets it, so a file whose
    /// first row lacks a key fails to load.
    /// </summary>
    public static int m_nLastKey = 0;


	/// <summary>
	/// Maps each quality to its rows in file order. The first entry of a list is the row that
	/// carried the key; later entries are rows whose quality cell was blank, 0 or not a number.
	/// </summary>
	public Dictionary<int, List<StrucCTblGateItemStar>> m_hTblGateItemStar = new Dictionary<int, List<StrucCTblGateItemStar>>();
	private Dictionary<int, string> anIndex = new Dictionary<int, string>();       //索引0, 1, 2, 3, ... 到列名字符串的映射
	/// <summary>
	/// Rows are compared by reference, since the row class does not override equality. Each list
	/// holds the column indexes of numeric cells that were empty in that row.
	/// </summary>
	private Dictionary<StrucCTblGateItemStar, List<int>> spaceList = new Dictionary<StrucCTblGateItemStar, List<int>>(); //记录空白列，及所在行  
	// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	private Dictionary<StrucCTblGateItemStar, string[]> cellList = new Dictionary<StrucCTblGateItemStar, string[]>();
	/// <summary>
	/// Any header not in this list is mapped to NODEFINE, and its cells are carried through to the
	/// save unchanged.
	/// </summary>
	public List<string> keyList = new List<string>() { "Quality", "Level", "ConsumeCount", "ConsumeOthere", "ReturnResource", "ReturnPartCount" };
	/// <summary>
	/// Set only when LoadFromFile reads the bytes itself. A load from preloaded bytes keeps the
	/// earlier value, and SaveToFile does nothing while it is null or empty.
	/// </summary>
	private string filePath;
	private List<string> oVecLines;
	public StringBuilder sb; 
    /// <summary>
    /// PreLoadFileBundle fills this and LoadFromFile consumes it. LoadFromFile sets it back to null
    /// on success or on a rejected row, so the next load reads from disk unless another preload
    /// runs first.
    /// </summary>
    private byte[] textBytes;
	/// <summary>
	/// The callback receives m_strFile once the bytes are stored. A LoadFromFile that runs before
	/// then finds textBytes null and reads from disk instead.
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
	/// Clears all state, including the static last key, and then parses the text. Returns false
	/// when no bytes are found or when _AddItem rejects a row; rows added before the rejected one
	/// stay in the table.
	/// </summary>
	public bool LoadFromFile(string path = "", string area = "land")
	{
		m_hTblGateItemStar.Clear();
		anIndex.Clear();
        m_nLastKey = 0;
        spaceList.Clear();
        cellList.Clear();
		oVecLines = new List<string>();

        var file = m_strFile.Replace("$area$", area);
        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
            // With path "res/", this gives "res/tbdata/table/gateitemstar.txt".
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
			// Whitespace-only lines are logged with their 1-based line number, oVecLines.Count +
			// 1, yet still stored; the parse loop skips them later. For example, an empty third
			// line logs row 3.
			if (tempText != null && string.IsNullOrEmpty(tempText.Trim()))
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
			if (tempText != null)
				oVecLines.Add(tempText);
		}
		oReader.Close();
        //解析列标题
        string[] keys = oVecLines[1].Split('\t');
        // A header count that differs from keyList only logs a message; loading goes on with
        // whatever headers the file has.
        if (keys.Length != keyList.Count)
        {
            LSLog.Log(LSLogTag.GameData, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
        }
		// Cells are matched to fields by their column position in this file, not by the order of
		// keyList.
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
			// Cells past the last header are ignored. A row with fewer cells than headers leaves
			// the missing fields at their defaults without recording them as blank, so the save
			// writes 0 or an empty string there.
			string[] cols = oVecLines[(int)i].Split('\t');
			StrucCTblGateItemStar stItem = new StrucCTblGateItemStar();
			for (int j = 0, jcmp = cols.Length; j < jcmp; ++j)
			{
				string cell = cols[j];
				if (j > anIndex.Count - 1) { continue; }
				switch (anIndex[j])
				{
					case "Quality":
						// An empty cell becomes 0 and its column goes into spaceList, so the save
						// writes it empty again. A cell that fails to parse is logged and left at
						// 0, because TryParse outputs 0 on failure; for Quality that turns the row
						// into a continuation row.
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out stItem.m_nQuality))
							{
								if (!string.IsNullOrEmpty(cell))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuality");
							}
						}
						else
						{
							stItem.m_nQuality = 0;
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
					case "Level":
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out stItem.m_nLevel))
							{
								if (!string.IsNullOrEmpty(cell))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
							}
						}
						else
						{
							stItem.m_nLevel = 0;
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
					case "ConsumeCount":
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out stItem.m_nConsumeCount))
							{
								if (!string.IsNullOrEmpty(cell))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nConsumeCount");
							}
						}
						else
						{
							stItem.m_nConsumeCount = 0;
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
					case "ConsumeOthere":
						// String cells are copied as they are, empty or not, and are not recorded
						// in spaceList.
						if (keys.Length > j)
						{
							stItem.m_strConsumeOthere = cell;
						}
						break;
					case "ReturnResource":
						if (keys.Length > j)
						{
							stItem.m_strReturnResource = cell;
						}
						break;
					case "ReturnPartCount":
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out stItem.m_nReturnPartCount))
							{
								if (!string.IsNullOrEmpty(cell))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nReturnPartCount");
							}
						}
						else
						{
							stItem.m_nReturnPartCount = 0;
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
					case "NODEFINE":
						// Every NODEFINE column of a row stores the same full cell array, which
						// the save then indexes by column number.
						cellList[stItem] = cols;
						break;
				}
			}
			// _AddItem may rewrite stItem.m_nQuality to the previous key. A rejected row stops the
			// load at once.
			if (!_AddItem(stItem.m_nQuality, stItem))
			{
				textBytes = null;
				return false;
			}
		}
		// The column count in this log is keyList.Count, not the number of headers in the file.
		LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        textBytes = null;
		return true;
	}
    /// <summary>
    /// Overwrites filePath with UTF-16 text in which each row ends in \r\n. Groups come out in the
    /// dictionary's enumeration order and rows within a group in load order. This reads oVecLines,
    /// so it needs a prior LoadFromFile.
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
        foreach (KeyValuePair<int, List<StrucCTblGateItemStar>> pair in m_hTblGateItemStar)
        {
            for (int i = 0; i < pair.Value.Count; i++)
            {
                StrucCTblGateItemStar stItem = pair.Value[i];
                List<int> intList;
                bool bHaveSpace = spaceList.TryGetValue(stItem, out intList);
                for (int j = 0, jcmp = anIndex.Count; j < jcmp; j++)
                {
                    // Recorded blanks are written empty, except column 0 of a group's first row,
                    // which carries the key. For example, a continuation row whose quality cell
                    // was blank has column 0 in spaceList and i above 0, so that cell comes out
                    // empty as in the source.
                    if ((i != 0 || j != 0) && bHaveSpace && intList.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "Quality":
                                // Only a group's first row prints its quality. Continuation rows
                                // get an empty cell, even though _AddItem set their m_nQuality to
                                // the group key.
                                if (i == 0)	sb.Append(stItem.m_nQuality.ToString());
                                else sb.Append("");
                                break;
                            case "Level":
                                sb.Append(stItem.m_nLevel.ToString());
                                break;
                            case "ConsumeCount":
                                sb.Append(stItem.m_nConsumeCount.ToString());
                                break;
                            case "ConsumeOthere":
                                sb.Append(stItem.m_strConsumeOthere.ToString());
                                break;
                            case "ReturnResource":
                                sb.Append(stItem.m_strReturnResource.ToString());
                                break;
                            case "ReturnPartCount":
                                sb.Append(stItem.m_nReturnPartCount.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // If the stored row was shorter than the header, the unknown
                                // column's cell is left empty.
                                if (cellList.TryGetValue(stItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }

                    // Every row gets anIndex.Count cells joined by tabs, so each row is as wide as
                    // the header.
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
        }//end foreach

        // Clears attributes such as read-only so that the overwrite can proceed.
        if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
        StreamWriter oStreamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
        oStreamWriter.Write(sb);
        oStreamWriter.Close();
        oStreamWriter.Dispose();
    }
    #region function
	/// <summary>
	/// Returns the live list stored in the table, so changes to it change the table; returns null
	/// when the quality is absent.
	/// </summary>
	public List<StrucCTblGateItemStar> Get(int nQuality)
	{
		if (m_hTblGateItemStar.ContainsKey(nQuality))
			return m_hTblGateItemStar[nQuality];
		return null;
	}
    /// <summary>
    /// A nonzero key opens a new group and becomes m_nLastKey. A zero key appends the row to the
    /// group of m_nLastKey and stamps that key into the row. For example, qualities 3, 0, 0, 5 give
    /// key 3 with three rows and key 5 with one; a second 3 later, or a 0 before any key, fails the
    /// load.
    /// </summary>
    public bool _AddItem(int nQuality, StrucCTblGateItemStar poItem)
	{
        if (nQuality == 0)
        {
            nQuality = m_nLastKey;
            if (nQuality == 0)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                return false;
            }
            poItem.m_nQuality = nQuality;
            Get(nQuality).Add(poItem);
            return true;
        }

        if (Get(nQuality) != null)
        {
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality:{1} is repeated!", m_strFile, nQuality));
            return false;
        }
        List<StrucCTblGateItemStar> pList = new List<StrucCTblGateItemStar>();
        pList.Add(poItem);
        m_hTblGateItemStar.Add(nQuality, pList);
        m_nLastKey = nQuality;
        return true;
	}

    #endregion function
}
}
