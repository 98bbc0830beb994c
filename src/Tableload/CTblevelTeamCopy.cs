/*
 * Defines a table row of three integer ids and a loader that stores one row per NormalCopyId. The
 * row type writes and reads itself in a fixed binary order. The loader takes text bytes, preloaded
 * by PreLoadFileBundle or read in LoadFromFile, maps header names to columns and adds each parsed
 * row through _AddItem, which refuses repeated keys. Unlike the grouped tables, it keeps no last
 * key. SaveToFile writes the rows back as tab-separated text, restoring empty cells from spaceList
 * and unknown columns from cellList.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameData;

namespace Tableload
{
/// <summary>
/// Serialize and Deserialize use the same three-field order; they must change together to stay
/// compatible.
/// </summary>
[Serializable]
public class StrucCTblevelTeamCopy 
{
	public int m_nNormalCopyId;
	public int m_nHardCopyId;
	public int m_nIndex;

	public StrucCTblevelTeamCopy()
	{
		m_nNormalCopyId = 0;
		m_nHardCopyId = 0;
		m_nIndex = 0;
	}

	public void Deserialize(BinaryReader br)
	{
		m_nNormalCopyId = br.ReadInt32();
		m_nHardCopyId = br.ReadInt32();
		m_nIndex = br.ReadInt32();

	}

	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nNormalCopyId);
		bw.Write(m_nHardCopyId);
		bw.Write(m_nIndex);

	}
};

public class CTblevelTeamCopy 
{
	/// <summary>
	/// One row object per NormalCopyId; each key appears at most once.
	/// </summary>
	public Dictionary<int, StrucCTblevelTeamCopy> m_hTblevelTeamCopy = new Dictionary<int, StrucCTblevelTeamCopy>();
	private Dictionary<int, string> anIndex = new Dictionary<int, string>();
	/// <summary>
	/// Keyed by row instance, since the row class does not override Equals. It lists the columns
	/// that were empty on load, so the save writes them empty instead of 0.
	/// </summary>
	private Dictionary<StrucCTblevelTeamCopy, List<int>> spaceList = new Dictionary<StrucCTblevelTeamCopy, List<int>>();
	/// <summary>
	/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	/// </summary>
	private Dictionary<StrucCTblevelTeamCopy, string[]> cellList = new Dictionary<StrucCTblevelTeamCopy, string[]>();
	/// <summary>
	/// Column names this loader parses; any other header becomes NODEFINE.
	/// </summary>
	public List<string> keyList = new List<string>{"NormalCopyId","HardCopyId","Index"};

	/// <summary>
	/// Set only when LoadFromFile reads the text itself; while it is null or empty, SaveToFile
	/// writes nothing.
	/// </summary>
	private string filePath;
	private List< string >		oVecLines;
        public System.Text.StringBuilder sb;

	/// <summary>
	/// Substring(9) in LoadFromFile drops the leading "gamedata/", so the .txt path ends in
	/// "tbdata/table/levelteamcopy.txt".
	/// </summary>
	public static string m_strFile = "gamedata/tbdata/table/levelteamcopy";
    private byte[] textBytes;
    /// <summary>
    /// Fetches the bundle bytes asynchronously for the next LoadFromFile; if that load starts
    /// first, it reads the text itself.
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
		// State from the last load is cleared, so a failed load keeps only the rows added before
		// the failure.
		m_hTblevelTeamCopy.Clear();
		anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
		oVecLines = new List<string>();
		string sAreaFile = m_strFile.Replace("$area$", area);
        // Preloaded bytes win; otherwise the text is read here and filePath is set from path.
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
			// A blank line is logged with its 1-based line number and kept, but it is skipped as a
			// row and is not written back on save.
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
		for ( uint i = 0; i < aVecTitle.Length; i++ )
		{
			string key = aVecTitle[i];
			if (!keyList.Contains(key))
            {
                LSLog.Log(LSLogTag.LogTable, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, aVecTitle[i]));
                // Unrecognised columns are marked NODEFINE, so their cells are kept on load and
                // written back on save.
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
			StrucCTblevelTeamCopy oItem = new StrucCTblevelTeamCopy();

			// Cells past the header's width are ignored; missing cells leave their fields at 0
			// with no spaceList entry, so the save writes "0" there.
			for (int n = 0; n < aVec.Length; n++)
			{
			    string s = aVec[n];
			    if (n > (anIndex.Count - 1))
		        {
		            continue;
		        }
				switch (anIndex[n])
				{
					case "NormalCopyId":
						// A bad integer stays 0 and is logged with its 1-based line number; an
						// empty cell sets 0 and records its column for the save.
						if (s.Length > 0)
						{
							if(!int.TryParse(s, out oItem.m_nNormalCopyId))
							{
								if(!string.IsNullOrEmpty(s))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNormalCopyId");
							}
						}
						else
						{
							oItem.m_nNormalCopyId = 0;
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
					case "HardCopyId":
						if (s.Length > 0)
						{
							if(!int.TryParse(s, out oItem.m_nHardCopyId))
							{
								if(!string.IsNullOrEmpty(s))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nHardCopyId");
							}
						}
						else
						{
							oItem.m_nHardCopyId = 0;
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
					case "Index":
						if (s.Length > 0)
						{
							if(!int.TryParse(s, out oItem.m_nIndex))
							{
								if(!string.IsNullOrEmpty(s))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIndex");
							}
						}
						else
						{
							oItem.m_nIndex = 0;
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
						// The whole split row is kept, so the save can write any NODEFINE cell
						// back by position.
						cellList[oItem] = aVec;
					break;
					default:
					break;
				}
		    }
		    // An empty or invalid NormalCopyId becomes 0 and is stored under key 0 like any other
		    // value; a second such row counts as a repeat and fails the load.
		    if (!_AddItem(oItem.m_nNormalCopyId, oItem))
		    {
		        textBytes = null;
		        return false;
		    }
		}

		LSLog.Log(LSLogTag.LogTable, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        textBytes = null;
		return true;
	}

    public void SaveToFile()
    {
        if (string.IsNullOrEmpty(filePath))
        {
            return;
        }
        // The first two lines go out as read; then each row becomes tab-separated cells, one per
        // header position, ended by CRLF.
        sb = new StringBuilder();
        sb.Append(oVecLines[0]);
        sb.AppendLine();

        sb.Append(oVecLines[1]);
        sb.AppendLine();

        foreach (KeyValuePair<int, StrucCTblevelTeamCopy> kvp in m_hTblevelTeamCopy)
        {
            var oItem = kvp.Value;
            List<int> arlInfo;
            bool bEmpty = spaceList.TryGetValue(oItem, out arlInfo);
            int j = 0;
            int count = anIndex.Count;
            while (j < count)
            {
                // There is no grouping here, so any column that was empty on load, the key column
                // included, is written empty again. Example: a row loaded as "\t7\t1" is stored
                // under key 0 and saves as "\t7\t1", not "0\t7\t1".
                if (bEmpty && arlInfo.Contains(j))
                {
                    sb.Append("");
                }
                else
                {
                    switch (anIndex[j])
                    {
                        case "NormalCopyId":
                            sb.Append((oItem.m_nNormalCopyId).ToString());
                            break;
                        case "HardCopyId":
                            sb.Append((oItem.m_nHardCopyId).ToString());
                            break;
                        case "Index":
                            sb.Append((oItem.m_nIndex).ToString());
                            break;
                        case "NODEFINE":
                            {
                                string[] cells;
                                // Writes nothing when the row has no stored cells or was shorter
                                // than this column.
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
        FileInfo fileInfo = new FileInfo(filePath);
        // Removes the read-only attribute before overwriting. This is skipped if the file is missing.
        if (fileInfo.Exists) fileInfo.Attributes = FileAttributes.Normal;
        // The file is replaced, not appended to, and written as UTF-16 with a byte-order mark.
        StreamWriter streamWriter = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
        streamWriter.Write(sb);
        streamWriter.Close();
        streamWriter.Dispose();

    }

    //获取数据
    public StrucCTblevelTeamCopy Get(int nNormalCopyId) 
	{
		// Returns the stored row object itself, or null when the id is absent.
		if (m_hTblevelTeamCopy.ContainsKey(nNormalCopyId))
			return m_hTblevelTeamCopy[nNormalCopyId];
		else
			return null;
	}

	//添加数据
	public bool _AddItem(int nNormalCopyId, StrucCTblevelTeamCopy poItem )
	{
		// A repeated id fails the whole load; the first row with that id stays stored.
		if (Get(nNormalCopyId) != null)
		{
			// The id is logged as unsigned, so -1 shows as 4294967295.
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nNormalCopyId {1} repeat", m_strFile, (uint)nNormalCopyId));
			return false;
		}

		m_hTblevelTeamCopy.Add(nNormalCopyId, poItem);

        return true;
	}
}
}
