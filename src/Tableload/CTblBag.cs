/*
 * Defines the bag row record with a binary form, and a loader that reads the tab-separated bag
 * table into rows keyed by their ID column and can write it back. The loader follows the same flow
 * as the aura table: an optional asynchronous bundle preload, a synchronous fallback read that
 * also fixes the save path, a header line that maps positions to names, and empty-cell and
 * unknown-column bookkeeping that SaveToFile uses. StrucCTblBag's Serialize and Deserialize must
 * keep the same field order for a round trip.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{

/// <summary>
/// Row of the bag table. It does not override Equals or GetHashCode, so the loader's spaceList and
/// cellList find a row only by the same object instance.
/// </summary>
[Serializable]
public class StrucCTblBag
{
	public int m_nID;
	public int m_nMaxSize;//bag max size
	public string m_strDescription;

	/// <summary>
	/// Defaults are 0 and the empty string, which is what a row keeps for any column its line
	/// lacks.
	/// </summary>
	public StrucCTblBag()
	{
		m_nID = 0;
		m_nMaxSize = 0;
		m_strDescription = "";
	}
	/// <summary>
	/// Reads the fields in the order Serialize writes them: two 32-bit integers, then the
	/// description in DataUtil's string format; a change to one side must be matched in the other.
	/// </summary>
	public void Deserialize(BinaryReader br)
	{
		m_nID = br.ReadInt32();
		m_nMaxSize = br.ReadInt32();
		m_strDescription = GameData.DataUtil.ReadString(br);
	}
	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nID);
		bw.Write(m_nMaxSize);
		GameData.DataUtil.Write(bw, m_strDescription);
	}
}

public class CTblBag
{
	public static string m_strFile = "gamedata/tbdata/table/bag";
	public Dictionary<int,StrucCTblBag> m_hTblBag  = new Dictionary<int,StrucCTblBag> ();

    /// <summary>
    /// Header position to column name for the last load; unknown names become "NODEFINE".
    /// </summary>
    Dictionary<int,string> anIndex = new Dictionary<int,string>();
    /// <summary>
    /// Positions of empty integer cells per row object, so SaveToFile writes them back empty
    /// instead of "0".
    /// </summary>
    Dictionary<StrucCTblBag,List<int>> spaceList = new Dictionary<StrucCTblBag,List<int>> ();
    /// <summary>
    /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
    /// </summary>
    Dictionary<StrucCTblBag,string[]> cellList = new Dictionary<StrucCTblBag,string[]> ();
	public List<string> keyList = new List<string>(){
"ID",
"MaxSize",
"Description",
};
	private string filePath;

    //工具保存
	private List<string> oVecLines;
	public StringBuilder sb;

    
    byte[] textBytes;//预加载的Bundle表文件
	public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
	{
        var sources = m_strFile.Replace("$area$", area);

        tablemgr.Instance.tableHelper.LoadBundleFileAsync(sources , (bytes) => {
            textBytes = bytes;
            if (callback != null) callback(m_strFile);
        });
	}

	public bool LoadFromFile(string path = "", string area = "land")
	{
		m_hTblBag.Clear();
		anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
		oVecLines = new List<string>();


        var sources = m_strFile.Replace("$area$", area);
        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sources);
            // With the shown m_strFile, Substring(9) removes "gamedata/", so a path of "out/"
            // gives "out/tbdata/table/bag.txt"; filePath is set only on this synchronous branch.
            filePath = path + sources.Substring(9) + ".txt";
        }

        if (textBytes == null) 
            return false; //空的原因是LoadBundleFileAsync回调慢于本方法调用

		//使用System.IO.FileMode.Open，if: read file twice, error:file used by others 
        
        Stream stream = new MemoryStream(textBytes);
        StreamReader sr = new StreamReader(stream);
		string strLine = sr.ReadLine();
		oVecLines.Add (strLine);
		while (strLine != null) {
			strLine = sr.ReadLine();
			// Blank lines are logged and kept, but skipped as rows.
			if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
				LSLog.LogErrorFormat ("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
			if (strLine != null)
				oVecLines.Add(strLine);
		}
		sr.Close ();

		var keySplits = oVecLines[1].Split ('\t');
		if (keySplits.Length != keyList.Count) {
			LSLog.Log (LSLogTag.DREAMTEST, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}
        for (uint j = 0; j < keySplits.Length; j++)
        {
            var key = keySplits[j];
            if (!keyList.Contains(key))
            {
                LSLog.Log(LSLogTag.DREAMTEST, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keySplits[j]));
                key = "NODEFINE";
            }
            if (anIndex.ContainsKey((int)j))
            {
                anIndex[(int)j] = key;
            }
            else
            {
                anIndex.Add((int)j, key);
            }
        }
		
		for (uint i = 2; i < oVecLines.Count; i++) {
			if (string.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
			var splits = oVecLines[(int)i].Split ('\t');
			StrucCTblBag stItem = new StrucCTblBag ();
			for (int sj = 0;sj < splits.Length;sj++)
			{
				string cell = splits [sj];

				// Cells beyond the header's last position are skipped and lost on save.
				if(sj>anIndex.Count-1)
				{
					continue;
				}
				switch (anIndex[sj])
				{
					case "ID":
                        // An ID cell that is empty or not an integer leaves m_nID at 0, so a
                        // second such row makes _AddItem fail and stops the load.
                        if(cell.Length>0)
                        {
							if (!int.TryParse (cell, out stItem.m_nID)) 
							{
							    if(!string.IsNullOrEmpty( cell))
							        LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nID");
							}
                        }
                        else
                        {
                            stItem.m_nID = 0;
							List<int> tempList;
							if (spaceList.TryGetValue (stItem, out tempList)) {
								tempList.Add (sj);
							} else {
								tempList = new List<int>();
								tempList.Add (sj);
								spaceList.Add (stItem, tempList);
							}
                        }
						break;
					case "MaxSize":
                        if(cell.Length>0)
                        {
							if (!int.TryParse (cell, out stItem.m_nMaxSize)) 
							{
							    if(!string.IsNullOrEmpty( cell))
							        LSLog.LogErrorFormat ("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nMaxSize");
							}
                        }
                        else
                        {
                            stItem.m_nMaxSize = 0;
							List<int> tempList;
							if (spaceList.TryGetValue (stItem, out tempList)) {
								tempList.Add (sj);
							} else {
								tempList = new List<int>();
								tempList.Add (sj);
								spaceList.Add (stItem, tempList);
							}
                        }
						break;
					case "Description":
                        if(keySplits.Length>sj)
                        {
						    stItem.m_strDescription = cell;
                        }
						break;
					case "NODEFINE":
						cellList[stItem] = splits;
						break;
				}
			}
			// On a repeated ID the load returns false partway, keeping the rows added before it.
			if (!_AddItem (stItem.m_nID, stItem))
			{
				textBytes = null;
				return false;
			}
		}
		LSLog.Log(LSLogTag.DREAMTEST, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        textBytes = null;
		return true;
	}

	public void SaveToFile()
	{
		// No file is written unless a synchronous load set filePath.
		if (string.IsNullOrEmpty(filePath))
			return;

		sb = new StringBuilder ();
		sb.Append (oVecLines[0]);
		sb.AppendLine ();
		sb.Append (oVecLines[1]);
		sb.AppendLine ();
		
		foreach (var pair in m_hTblBag) 
		{
			var o = pair.Value;
			bool exist = spaceList.TryGetValue (o, out List<int> spaceIndexs);

			// Each row is written with one cell per header position, in header order,
			// tab-separated and ending in "\r\n".
			for(int sj=0,sl = anIndex.Count;sj<sl;sj++)
			{
				if (exist && spaceIndexs.Contains (sj)) 
				{
					sb.Append ("");
				}
				else {
					switch (anIndex[sj])
					{
						case "ID":
						sb.Append (o.m_nID.ToString());
						break;
						case "MaxSize":
						sb.Append (o.m_nMaxSize.ToString());
						break;
						case "Description":
						sb.Append (o.m_strDescription.ToString());
						break;
						case "NODEFINE":
						string[] cells;
						if (cellList.TryGetValue(o, out cells) && sj < cells.Length) sb.Append(cells[sj]);
						break;
					}
				}
				if (sj < anIndex.Count - 1)
					sb.Append ("\t");
				else {
					sb.Append ("\r\n");
				}
			}
		}

		// If the file exists, its read-only flag is cleared so it can be overwritten; otherwise the
		// writer creates it.
		if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
		StreamWriter sw = new StreamWriter(filePath,false,Encoding.Unicode);
		sw.Write (sb);
		sw.Close ();
		sw.Dispose();
	}

	public StrucCTblBag Get(int nID)
	{
		if (m_hTblBag.ContainsKey (nID))
			return m_hTblBag [nID];
		else
			return null;
	}
	public bool _AddItem(int nID,StrucCTblBag poItem)
	{
		// Duplicates are rejected without changing the dictionary; the ID is logged as uint, so -1
		// shows as 4294967295.
		if (Get(nID)!=null) 
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
			return false;
		}
		m_hTblBag.Add (nID, poItem);
		return true;
	}
}
}
