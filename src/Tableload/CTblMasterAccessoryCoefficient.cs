/*
 * Loads a tab-separated table from text bytes into groups of rows keyed by Grade, and can write it
 * back to its .txt file. PreLoadFileBundle may supply the bytes ahead of time; otherwise
 * LoadFromFile reads them itself. LoadFromFile then maps each header name to a column role and
 * hands each parsed data row to _AddItem. A row whose Grade is empty or zero joins the group of
 * the previous non-zero Grade through the static m_nLastKey. SaveToFile rebuilds the text from the
 * groups, using spaceList and cellList to restore blank cells and unknown columns as they were
 * loaded.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameData;

namespace Tableload
{
public class CTblMasterAccessoryCoefficient 
{
	/// <summary>
	/// Grade to its rows in file order; only the first row of each list had a Grade in the file,
	/// and later ones were empty or zero in that column.
	/// </summary>
	public Dictionary<int, List<StrucCTblMasterAccessoryCoefficient>> m_hTblMasterAccessoryCoefficient = new Dictionary<int, List<StrucCTblMasterAccessoryCoefficient>>();
	/// <summary>
	/// Column position to its name from keyList, or NODEFINE for a header outside keyList. It is
	/// rebuilt from the header on each load, and SaveToFile reads it to decide what goes in each
	/// column.
	/// </summary>
	private Dictionary<int, string> anIndex = new Dictionary<int, string>();
	/// <summary>
	/// For each row object, the column positions whose cell was empty on load, so the save writes
	/// those cells empty again instead of 0. A row with no empty cell has no entry.
	/// </summary>
	private Dictionary<StrucCTblMasterAccessoryCoefficient, List<int>> spaceList = new Dictionary<StrucCTblMasterAccessoryCoefficient, List<int>>();
	/// <summary>
	/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	/// </summary>
	private Dictionary<StrucCTblMasterAccessoryCoefficient, string[]> cellList = new Dictionary<StrucCTblMasterAccessoryCoefficient, string[]>();
	/// <summary>
	/// Column names this code can parse; any other header name is treated as NODEFINE.
	/// </summary>
	public List<string> keyList = new List<string>{"Grade","Level","IntensifyCoefficient","JLCoefficient"};

	/// <summary>
	/// Set only when LoadFromFile reads the bytes itself. When the bytes came from
	/// PreLoadFileBundle, it keeps its previous value, which is null on a fresh instance, so
	/// SaveToFile then writes nothing.
	/// </summary>
	private string filePath;
	/// <summary>
	/// Every line read on the last load, blank lines included; index 0 is written back verbatim and
	/// index 1 is the header.
	/// </summary>
	private List< string >		oVecLines;
    public System.Text.StringBuilder sb;

	/// <summary>
	/// Substring(9) in LoadFromFile drops the leading "gamedata/", so the .txt path ends in
	/// "tbdata/table/masteraccessorycoefficient.txt".
	/// </summary>
	public static string m_strFile = "gamedata/tbdata/table/masteraccessorycoefficient";
	/// <summary>
	/// This is static. It is reset to 0 at the start of each load and set when a non-zero Grade is
	/// added.
	/// </summary>
	public static int m_nLastKey = 0;
    /// <summary>
    /// Raw text waiting to be parsed, filled by PreLoadFileBundle's callback or by LoadFromFile,
    /// and set back to null once a load has read it.
    /// </summary>
    private byte[] textBytes;
    /// <summary>
    /// Fetches the bundle bytes asynchronously and keeps them for the next LoadFromFile; the
    /// callback receives m_strFile. If LoadFromFile runs before the bytes arrive, it reads the text
    /// itself, and the late bytes then wait for the following load.
    /// </summary>
    public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
    {
		// m_strFile as it stands has no $area$ token, so the name passes through unchanged.
		string sAreaFile = m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync(sAreaFile, (byte[] bytes) => {
            textBytes = bytes;
            if (callback != null)
                callback(m_strFile);
        });
    }

    //读取
    public bool LoadFromFile(string path = "", string area = "land") 
	{
		// Clears the tables and the static m_nLastKey first, so a load that fails keeps only the
		// rows added before the failure.
		m_hTblMasterAccessoryCoefficient.Clear();
		anIndex.Clear();
		CTblMasterAccessoryCoefficient.m_nLastKey = 0;
        spaceList.Clear();
        cellList.Clear();
		oVecLines = new List<string>();
		string sAreaFile = m_strFile.Replace("$area$", area);
        // Only when no preloaded bytes are waiting is the text read here, and only then is
        // filePath set; e.g. path "root/" gives
        // "root/tbdata/table/masteraccessorycoefficient.txt".
        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sAreaFile);
            filePath = path + sAreaFile.Substring(9) + ".txt";
        }
        if (textBytes == null)
        {
            return false;
        }

		Stream inputStream = new MemoryStream(textBytes);
 	    StreamReader streamReader = new StreamReader(inputStream);
        // The first line is stored even if it is null, which happens for empty text; the loop then
        // adds each following non-null line.
        string itemLine = streamReader.ReadLine();
		oVecLines.Add(itemLine);
		while (itemLine != null) {
			//read row
			itemLine = streamReader.ReadLine();
			// Blank lines are logged and still kept, but skipped as rows.
			if (itemLine != null && string.IsNullOrEmpty(itemLine.Trim()))
			{
				// Count + 1 is the 1-based line number that the blank line is about to take.
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
			}

			if (itemLine != null)
				oVecLines.Add(itemLine);
		}
		streamReader.Close();

		string[] aVecTitle = oVecLines[1].Split('\t');

		// A count mismatch is only logged; columns are still matched by name below.
		if (aVecTitle.Length != keyList.Count)
		{
			LSLog.Log(LSLogTag.LogTable, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}
		for ( uint i = 0; i < aVecTitle.Length; i++ )
		{
			string key = aVecTitle[i];
			if (!keyList.Contains(key))
            {
                LSLog.Log(LSLogTag.LogTable, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, aVecTitle[i]));
                // Unknown headers become NODEFINE, so their cells are kept on load and written
                // back on save.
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

		//begin from row3
		for ( uint i = 2; i < oVecLines.Count; i++ )
		{
			if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
			    continue;
			string[] aVec = oVecLines[(int)i].Split('\t');
			//struct
			StrucCTblMasterAccessoryCoefficient oItem = new StrucCTblMasterAccessoryCoefficient();

			// Cells past the header's width are ignored. A row shorter than the header leaves its
			// missing fields at 0 with no spaceList entry, so the save writes "0" in those cells.
			for (int n = 0; n < aVec.Length; n++)
			{
			    string s = aVec[n];
			    if (n > (anIndex.Count - 1))
		        {
		            continue;
		        }
				switch (anIndex[n])
				{
					case "Grade":
						// An integer cell that fails to parse is left at 0 by TryParse and logged
						// with its 1-based line number, but the load goes on. An empty cell sets 0
						// and records its column in spaceList.
						if (s.Length > 0)
						{
							if(!int.TryParse(s, out oItem.m_nGrade))
							{
								if(!string.IsNullOrEmpty(s))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGrade");
							}
						}
						else
						{
							oItem.m_nGrade = 0;
							List<int> clList0;
							if(spaceList.TryGetValue(oItem, out clList0))
							{
								clList0.Add(n);
							}
							else
							{
								clList0 = new List<int>();
								clList0.Add(n);
								spaceList.Add(oItem, clList0);	
							}
						}
						break;
					case "Level":
						if (s.Length > 0)
						{
							if(!int.TryParse(s, out oItem.m_nLevel))
							{
								if(!string.IsNullOrEmpty(s))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
							}
						}
						else
						{
							oItem.m_nLevel = 0;
							List<int> clList0;
							if(spaceList.TryGetValue(oItem, out clList0))
							{
								clList0.Add(n);
							}
							else
							{
								clList0 = new List<int>();
								clList0.Add(n);
								spaceList.Add(oItem, clList0);	
							}
						}
						break;
					case "IntensifyCoefficient":
						if (s.Length > 0)
						{
							if(!int.TryParse(s, out oItem.m_nIntensifyCoefficient))
							{
								if(!string.IsNullOrEmpty(s))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIntensifyCoefficient");
							}
						}
						else
						{
							oItem.m_nIntensifyCoefficient = 0;
							List<int> clList0;
							if(spaceList.TryGetValue(oItem, out clList0))
							{
								clList0.Add(n);
							}
							else
							{
								clList0 = new List<int>();
								clList0.Add(n);
								spaceList.Add(oItem, clList0);	
							}
						}
						break;
					case "JLCoefficient":
						if (s.Length > 0)
						{
							if(!int.TryParse(s, out oItem.m_nJLCoefficient))
							{
								if(!string.IsNullOrEmpty(s))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nJLCoefficient");
							}
						}
						else
						{
							oItem.m_nJLCoefficient = 0;
							List<int> clList0;
							if(spaceList.TryGetValue(oItem, out clList0))
							{
								clList0.Add(n);
							}
							else
							{
								clList0 = new List<int>();
								clList0.Add(n);
								spaceList.Add(oItem, clList0);	
							}
						}
						break;
					case "NODEFINE":
						// The whole split row is kept, so the save can pick any NODEFINE column
						// out of it by position.
						cellList[oItem] = aVec;
					break;
					default:
					break;
				}
		    }
		    // Grade picks the group. A failed add aborts the whole load and drops the pending
		    // bytes.
		    if (!_AddItem(oItem.m_nGrade, oItem))
		    {
		        textBytes = null;
		        return false;
		    }
		}

		// The count logged is all lines read, including the two header lines and any blank lines.
		LSLog.Log(LSLogTag.LogTable, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        textBytes = null;
		return true;
	}

    /// <summary>
    /// Writes the first two lines as read, then one line per stored row with a cell for each header
    /// position, separated by tabs and ended by CRLF, in UTF-16 with a byte-order mark, replacing
    /// the file.
    /// </summary>
    public void SaveToFile()
    {
        // A null or empty filePath stops the save here.
        if (string.IsNullOrEmpty(filePath))
        {
            return;
        }
        sb = new StringBuilder();
        sb.Append(oVecLines[0]);
        sb.AppendLine();

        sb.Append(oVecLines[1]);
        sb.AppendLine();

        foreach (KeyValuePair<int, List<StrucCTblMasterAccessoryCoefficient>> kvp in m_hTblMasterAccessoryCoefficient)
        {
            for (int m = 0; m < kvp.Value.Count; m++)
            {
                var oItem = kvp.Value[m];
                List<int> arlInfo;
                bool bEmpty = spaceList.TryGetValue(oItem, out arlInfo);
                int j = 0;
                int count = anIndex.Count;
                while (j < count)
                {
                    // A cell that was empty on load is written empty again, except column 0 of a
                    // group's first row. Example: rows "1\t5" and "\t6" load as group 1; the
                    // second row's Grade is blank on save, so the file again reads "1\t5" then
                    // "\t6".
                    if ((m != 0 || j != 0) && bEmpty && arlInfo.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "Grade":
                                // Only the first row of a group shows its Grade, matching how
                                // _AddItem grouped the rows.
                                if (m == 0)
                                    sb.Append((oItem.m_nGrade).ToString());
                                else
                                    sb.Append("");
                                break;
                            case "Level":
                                sb.Append((oItem.m_nLevel).ToString());
                                break;
                            case "IntensifyCoefficient":
                                sb.Append((oItem.m_nIntensifyCoefficient).ToString());
                                break;
                            case "JLCoefficient":
                                sb.Append((oItem.m_nJLCoefficient).ToString());
                                break;
                            case "NODEFINE":
                                {
                                    string[] cells;
                                    // Writes nothing when the row has no stored cells or was
                                    // shorter than this column.
                                    if (cellList.TryGetValue(oItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                    break;
                                }
                        }
                    }
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                    j++;

                }
            }
        }
        FileInfo fileInfo = new FileInfo(filePath);
        // Clears attributes such as read-only so the overwrite can go ahead. This is skipped
        // when the file does not exist.
        if (fileInfo.Exists) fileInfo.Attributes = FileAttributes.Normal;
        // Passing false overwrites the file instead of appending to it.
        StreamWriter streamWriter = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
        streamWriter.Write(sb);
        streamWriter.Close();
        streamWriter.Dispose();

    }

    //获取数据
    public List<StrucCTblMasterAccessoryCoefficient> Get(int nGrade) 
	{
		// Returns the live list, so a caller that changes it changes the table; returns null for a
		// Grade never added.
		if (m_hTblMasterAccessoryCoefficient.ContainsKey(nGrade))
			return m_hTblMasterAccessoryCoefficient[nGrade];
		else
			return null;
	}

	//添加数据
	public bool _AddItem(int nGrade, StrucCTblMasterAccessoryCoefficient poItem )
	{
		// A zero Grade comes from an empty or unparsable cell and means "same group as the row
		// above": the row takes the last added Grade. Example: Grades 3, empty, empty give one
		// list of three rows under 3, each with m_nGrade set to 3.
		if (nGrade == 0)
        {
            int key = CTblMasterAccessoryCoefficient.m_nLastKey;
            if (key == 0)
            {
                // A zero first row has no group to join, so the load fails.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                return false;
            }
            else
            {
                poItem.m_nGrade = key;
                var list = Get(key);
                list.Add(poItem);
                return true;
            }
        }
        // Each non-zero Grade may start only one group; repeating it later, even after other
        // Grades, fails the load.
        if (Get(nGrade) != null)
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nGrade:{1} is repeated!", m_strFile, nGrade));
			return false;
		}
        var item = new List<StrucCTblMasterAccessoryCoefficient>();
		item.Add(poItem);
        m_hTblMasterAccessoryCoefficient.Add(nGrade, item);
        // Remembers this Grade for the zero rows that follow.
        CTblMasterAccessoryCoefficient.m_nLastKey = nGrade;
        return true;
	}
}
}
