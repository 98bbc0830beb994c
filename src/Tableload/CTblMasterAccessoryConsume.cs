/*
 * Defines the row type of a consumption table and a loader that groups rows by Quality. The row
 * type reads and writes itself in a fixed binary field order. The loader takes text bytes, either
 * preloaded by PreLoadFileBundle or read in LoadFromFile, maps header names to column roles and
 * passes each parsed row to _AddItem. A row with an empty or zero Quality joins the previous
 * Quality's group through the static m_nLastKey. SaveToFile writes the groups back as
 * tab-separated text, restoring empty cells from spaceList and unknown columns from cellList.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameData;

namespace Tableload
{
/// <summary>
/// One table row. Serialize and Deserialize use the same field order, so a stream written by one
/// reads back with the other; changing the order in only one of them breaks the format.
/// </summary>
[Serializable]
public class StrucCTblMasterAccessoryConsume 
{
	public int m_nQuality;
	public int m_nLevel;
	public string m_strQHConsume;
	public string m_strJLConsume;
	public string m_strConsumeJLOtherItem;
	public int m_nAttrPercent;

	public StrucCTblMasterAccessoryConsume()
	{
		m_nQuality = 0;
		m_nLevel = 0;
		m_strQHConsume = "";
		m_strJLConsume = "";
		m_strConsumeJLOtherItem = "";
		m_nAttrPercent = 0;
	}

	public void Deserialize(BinaryReader br)
	{
		m_nQuality = br.ReadInt32();
		m_nLevel = br.ReadInt32();
		// String fields go through DataUtil in both directions, so their byte layout is defined
		// there.
		m_strQHConsume = DataUtil.ReadString(br);
		m_strJLConsume = DataUtil.ReadString(br);
		m_strConsumeJLOtherItem = DataUtil.ReadString(br);
		m_nAttrPercent = br.ReadInt32();

	}

	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nQuality);
		bw.Write(m_nLevel);
		DataUtil.Write(bw, m_strQHConsume);
		DataUtil.Write(bw, m_strJLConsume);
		DataUtil.Write(bw, m_strConsumeJLOtherItem);
		bw.Write(m_nAttrPercent);

	}
};

/// <summary>
/// Uses the same load, group and save scheme as the coefficient table, keyed by Quality, with three
/// text columns copied as they stand.
/// </summary>
public class CTblMasterAccessoryConsume 
{
	/// <summary>
	/// Quality to its rows in file order; only the first row of each list had a Quality in the
	/// file.
	/// </summary>
	public Dictionary<int, List<StrucCTblMasterAccessoryConsume>> m_hTblMasterAccessoryConsume = new Dictionary<int, List<StrucCTblMasterAccessoryConsume>>();
	private Dictionary<int, string> anIndex = new Dictionary<int, string>();
	/// <summary>
	/// Keyed by the row object itself. The row class does not override Equals, so a lookup matches
	/// only the same instance, and the save therefore looks up the very objects that the load
	/// stored.
	/// </summary>
	private Dictionary<StrucCTblMasterAccessoryConsume, List<int>> spaceList = new Dictionary<StrucCTblMasterAccessoryConsume, List<int>>();
	/// <summary>
	/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	/// </summary>
	private Dictionary<StrucCTblMasterAccessoryConsume, string[]> cellList = new Dictionary<StrucCTblMasterAccessoryConsume, string[]>();
	public List<string> keyList = new List<string>{"Quality","Level","QHConsume","JLConsume","ConsumeJLOtherItem","AttrPercent"};

	/// <summary>
	/// Set only when LoadFromFile reads the text itself, so after a load from preloaded bytes it
	/// may still be null and SaveToFile then writes nothing.
	/// </summary>
	private string filePath;
	private List< string >		oVecLines;
        public System.Text.StringBuilder sb;

	/// <summary>
	/// Substring(9) in LoadFromFile drops the leading "gamedata/", giving a .txt path that ends in
	/// "tbdata/table/masteraccessoryconsume.txt".
	/// </summary>
	public static string m_strFile = "gamedata/tbdata/table/masteraccessoryconsume";
	/// <summary>
	/// This is static. LoadFromFile resets it, and it is updated only when a new non-zero
	/// Quality is added.
	/// </summary>
	public static int m_nLastKey = 0;
    private byte[] textBytes;
    /// <summary>
    /// Fetches the bundle bytes asynchronously for the next LoadFromFile; if that load starts
    /// before they arrive, it reads the text itself.
    /// </summary>
    public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
    {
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
		// Everything from the last load, including the static last key, is cleared, so a failed
		// load keeps only the rows added before the failure.
		m_hTblMasterAccessoryConsume.Clear();
		anIndex.Clear();
		m_nLastKey = 0;
        spaceList.Clear();
        cellList.Clear();
		oVecLines = new List<string>();
		string sAreaFile = m_strFile.Replace("$area$", area);
        // Preloaded bytes win; otherwise the text is read here and filePath is set to path plus
        // "tbdata/table/masteraccessoryconsume.txt".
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
        string itemLine = streamReader.ReadLine();
		oVecLines.Add(itemLine);
		while (itemLine != null) {
			//read row
			itemLine = streamReader.ReadLine();
			// A blank line is logged with its 1-based line number and kept in oVecLines. It is
			// skipped as a row, so the save does not write it back.
			if (itemLine != null && string.IsNullOrEmpty(itemLine.Trim()))
			{
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
			}

			if (itemLine != null)
				oVecLines.Add(itemLine);
		}
		streamReader.Close();

		string[] aVecTitle = oVecLines[1].Split('\t');

		if (aVecTitle.Length != keyList.Count)
		{
			LSLog.Log(LSLogTag.LogTable, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}
		// Each header position gets its name or NODEFINE; an unknown header is logged but does not
		// stop the load.
		for ( uint i = 0; i < aVecTitle.Length; i++ )
		{
			string key = aVecTitle[i];
			if (!keyList.Contains(key))
            {
                LSLog.Log(LSLogTag.LogTable, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, aVecTitle[i]));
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
			StrucCTblMasterAccessoryConsume oItem = new StrucCTblMasterAccessoryConsume();

			// Cells past the header's width are ignored. A row shorter than the header leaves its
			// missing integers at 0 and its strings at "", with no spaceList entry.
			for (int n = 0; n < aVec.Length; n++)
			{
			    string s = aVec[n];
			    if (n > (anIndex.Count - 1))
		        {
		            continue;
		        }
				switch (anIndex[n])
				{
					case "Quality":
						// An integer cell that fails to parse stays 0 and is logged with its
						// 1-based line number; an empty cell sets 0 and records its column in
						// spaceList so the save leaves it blank.
						if (s.Length > 0)
						{
							if(!int.TryParse(s, out oItem.m_nQuality))
							{
								if(!string.IsNullOrEmpty(s))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuality");
							}
						}
						else
						{
							oItem.m_nQuality = 0;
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
					case "QHConsume":
                        // Text cells are copied as they are, empty cells included, and are never
                        // recorded in spaceList; an empty value is written back empty anyway.
                        if (aVecTitle.Length > n) { oItem.m_strQHConsume = aVec[n]; }
						break;
					case "JLConsume":
                        if (aVecTitle.Length > n) { oItem.m_strJLConsume = aVec[n]; }
						break;
					case "ConsumeJLOtherItem":
                        if (aVecTitle.Length > n) { oItem.m_strConsumeJLOtherItem = aVec[n]; }
						break;
					case "AttrPercent":
						if (s.Length > 0)
						{
							if(!int.TryParse(s, out oItem.m_nAttrPercent))
							{
								if(!string.IsNullOrEmpty(s))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAttrPercent");
							}
						}
						else
						{
							oItem.m_nAttrPercent = 0;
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
						// The whole split row is kept, so the save can take any NODEFINE cell from
						// it by position.
						cellList[oItem] = aVec;
					break;
					default:
					break;
				}
		    }
		    // Quality picks the group. A failed add ends the load with false and drops the pending
		    // bytes.
		    if (!_AddItem(oItem.m_nQuality, oItem))
		    {
		        textBytes = null;
		        return false;
		    }
		}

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
        // A null or empty filePath skips the save.
        if (string.IsNullOrEmpty(filePath))
        {
            return;
        }
        sb = new StringBuilder();
        sb.Append(oVecLines[0]);
        sb.AppendLine();

        sb.Append(oVecLines[1]);
        sb.AppendLine();

        foreach (KeyValuePair<int, List<StrucCTblMasterAccessoryConsume>> kvp in m_hTblMasterAccessoryConsume)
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
                    // group's first row. Example: rows "2\t1\ta" and "\t2\tb" load as group 2, and
                    // the second row saves as "\t2\tb", not "2\t2\tb".
                    if ((m != 0 || j != 0) && bEmpty && arlInfo.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "Quality":
                                // Only a group's first row shows its Quality; the rest leave it
                                // blank, as in the file they came from.
                                if (m == 0)
                                    sb.Append((oItem.m_nQuality).ToString());
                                else
                                    sb.Append("");
                                break;
                            case "Level":
                                sb.Append((oItem.m_nLevel).ToString());
                                break;
                            case "QHConsume":
                                sb.Append((oItem.m_strQHConsume).ToString());
                                break;
                            case "JLConsume":
                                sb.Append((oItem.m_strJLConsume).ToString());
                                break;
                            case "ConsumeJLOtherItem":
                                sb.Append((oItem.m_strConsumeJLOtherItem).ToString());
                                break;
                            case "AttrPercent":
                                sb.Append((oItem.m_nAttrPercent).ToString());
                                break;
                            case "NODEFINE":
                                {
                                    string[] cells;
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
        // Clears read-only so the overwrite works, if the file already exists.
        if (fileInfo.Exists) fileInfo.Attributes = FileAttributes.Normal;
        // Passing false overwrites the file rather than appending to it.
        StreamWriter streamWriter = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
        streamWriter.Write(sb);
        streamWriter.Close();
        streamWriter.Dispose();

    }

    //获取数据
    public List<StrucCTblMasterAccessoryConsume> Get(int nQuality) 
	{
		// Returns the stored list itself, or null for a Quality never added.
		if (m_hTblMasterAccessoryConsume.ContainsKey(nQuality))
			return m_hTblMasterAccessoryConsume[nQuality];
		else
			return null;
	}

	//添加数据
	public bool _AddItem(int nQuality, StrucCTblMasterAccessoryConsume poItem )
	{
		// A zero Quality, from an empty or unparsable cell, joins the last added Quality's list
		// and takes that value. Example: Qualities 4, empty, 5 give two rows under 4 and one under
		// 5.
		if (nQuality == 0)
        {
            int key = CTblMasterAccessoryConsume.m_nLastKey;
            if (key == 0)
            {
                // With no earlier Quality to join, the first row must carry one, or the load
                // fails.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                return false;
            }
            else
            {
                poItem.m_nQuality = key;
                var list = Get(key);
                list.Add(poItem);
                return true;
            }
        }
        // A non-zero Quality may start only one group; a later repeat fails the load.
        if (Get(nQuality) != null)
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality:{1} is repeated!", m_strFile, nQuality));
			return false;
		}
        var item = new List<StrucCTblMasterAccessoryConsume>();
		item.Add(poItem);
        m_hTblMasterAccessoryConsume.Add(nQuality, item);
        // Remembers this Quality for the zero rows that follow.
        CTblMasterAccessoryConsume.m_nLastKey = nQuality;
        return true;
	}
}
}
