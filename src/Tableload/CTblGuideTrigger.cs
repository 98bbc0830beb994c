/*
 * Loads the guide trigger table from tab-separated text into records keyed by event id, and can
 * write that table back to the text file. Each record can also be copied to and from a binary
 * stream. LoadFromFile parses bytes from PreLoadFileBundle or from the table helper, maps header
 * names to fields and fills the dictionary. It also keeps the header lines, the column map, the
 * empty integer cells and the unknown-column cells that SaveToFile uses, so a save must follow a
 * load of the same instance.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using GameData;
using Tableload;
using System.Text;

namespace Tableload
{
	[System.Serializable()]
  public class StrucCTblGuideTrigger
  {	
	public int m_neventid;
	public string m_streventDesc;
	public string m_strtriggertype;
	public string m_struikey;
	public string m_struichild;
	public int m_nuietype;
    /// <summary>
    /// Defaults to 0 and "", which stay in place for cells a short row lacks.
    /// </summary>
    public StrucCTblGuideTrigger()
    {    
			m_neventid = 0;
			m_streventDesc = "";
			m_strtriggertype = "";
			m_struikey = "";
			m_struichild = "";
			m_nuietype = 0;
    }

    /// <summary>
    /// Must read fields in the same order Serialize writes them: an int, four strings through
    /// DataUtil, then an int.
    /// </summary>
    public void Deserialize(BinaryReader br)
    {
			m_neventid = br.ReadInt32();
			m_streventDesc = DataUtil.ReadString(br);
			m_strtriggertype = DataUtil.ReadString(br);
			m_struikey = DataUtil.ReadString(br);
			m_struichild = DataUtil.ReadString(br);
			m_nuietype = br.ReadInt32();
    }

    public void Serialize(BinaryWriter bw)
    {
	    bw.Write(m_neventid);
  		DataUtil.Write(bw, m_streventDesc);
  		DataUtil.Write(bw, m_strtriggertype);
  		DataUtil.Write(bw, m_struikey);
  		DataUtil.Write(bw, m_struichild);
	    bw.Write(m_nuietype);
    }
  }

  public class CTblGuideTrigger
  {
	/// <summary>
	/// Records by event id, cleared at each load and filled through _AddItem.
	/// </summary>
	public Dictionary<int, StrucCTblGuideTrigger> m_hTblGuideTrigger = new Dictionary<int, StrucCTblGuideTrigger>();
  	/// <summary>
  	/// Column position to field name, or NODEFINE for a header name not in keyList.
  	/// </summary>
  	private Dictionary<int, string> anIndex = new Dictionary<int, string>();

	/// <summary>
	/// This path has no $area$, so the area argument has no effect; path "" gives a save target of
	/// tbdata/table/guidetrigger.txt.
	/// </summary>
	public static string m_strFile = "gamedata/tbdata/table/guidetrigger";

	/// <summary>
	/// Set only when LoadFromFile reads the bytes itself, not after a preload.
	/// </summary>
	private string filePath;
	private List<string> oVecLines ;
	public StringBuilder sb ;
	/// <summary>
	/// Per record instance, the positions of empty integer cells, which a save writes back empty
	/// instead of "0".
	/// </summary>
	private Dictionary<StrucCTblGuideTrigger,List<int>> spaceList = new Dictionary<StrucCTblGuideTrigger, List<int>>();
	// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	private Dictionary<StrucCTblGuideTrigger, string[]> cellList = new Dictionary<StrucCTblGuideTrigger, string[]>();
	public List<string> keyList = new List<string>()
	{
		"eventid","eventDesc","triggertype","uikey","uichild","uietype"
	};
    /// <summary>
    /// Stores the bundle bytes for the next LoadFromFile; the callback gets m_strFile.
    /// </summary>
    public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
    {
        string file = m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (byte[] bytes) =>
        {
            textBytes = bytes;
            if (callback != null)
                callback(m_strFile);
        });
    }

    /// <summary>
    /// Set to null after each load that ends or stops on a duplicate, so each preload feeds one
    /// load.
    /// </summary>
    private byte[] textBytes = null;
    /// <summary>
    /// Returns false when no bytes are available or when an event id repeats; rows parsed before
    /// the repeat stay in the table.
    /// </summary>
    public bool LoadFromFile(string path = "", string area = "land")
    {
	    m_hTblGuideTrigger.Clear();
	    anIndex.Clear();
	    spaceList.Clear();
	    cellList.Clear();
	    oVecLines = new List<string>() ;
		var file = m_strFile.Replace("$area$", area);
	    if (textBytes == null)
	    {
        textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
        filePath = path + file.Substring(9)+ ".txt";
	    }

	    if (textBytes == null)
	        return false;
	    Stream sr = new MemoryStream(textBytes);
      StreamReader reader = new StreamReader(sr);
      var line = reader.ReadLine();
      oVecLines.Add(line);
      while (line != null)
      {
          line = reader.ReadLine();
          // Blank lines are logged and kept in oVecLines, then skipped as rows.
          if (line != null && string.IsNullOrEmpty(line.Trim()))
              LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
          if (line != null) oVecLines.Add(line);
      }

      reader.Close();

	    // The second line holds the column names; a count mismatch is only logged.
	    string[] temp = oVecLines[1].Split('\t');
	    if (temp.Length != keyList.Count)
	    {
		    LSLog.Log(LSLogTag.LogTable, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
	    }

	    for (uint it = 0; it < temp.Length; ++it)
	    {
            var keycheck = temp[it];
		    if (!keyList.Contains(keycheck))
		    {
			    LSLog.Log(LSLogTag.LogTable, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, temp[it]));
			    // Columns not in keyList have their cells kept when parsing and written back on save.
			    keycheck = "NODEFINE";
		    }
		    if (anIndex.ContainsKey((int) it))
		    {
			    anIndex[(int) it] = keycheck;
		    }
		    else
		    {
			    anIndex.Add((int) it, keycheck);
		    }
	    }

        // Data rows start at index 2, and errors report itline + 1 as the 1-based file row.
        for (uint itline = 2; itline < oVecLines.Count; ++itline)
        {
            if (string.IsNullOrEmpty(oVecLines[(int)itline].Trim()))
                continue;
            string[] items = oVecLines[(int)itline].Split('\t');
            StrucCTblGuideTrigger info = new StrucCTblGuideTrigger();

            for (int j = 0, itemLength = items.Length; j < itemLength; ++j)
            {
                string item = items[j];
                // Cells beyond the header width are ignored.
                if(j > anIndex.Count-1)
                {
                    continue;
                }
                switch(anIndex[j])
                {
						case "eventid":
        				if (item.Length>0)
        				{
        					// An unparsable value is logged and left as 0, and the row is still
        					// added.
        					if (!int.TryParse(item, out info.m_neventid) && !string.IsNullOrEmpty(item))
        						LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, itline + 1, "neventid");
        				}
        				else
        				{
        					// An empty cell makes the field 0 and records its position for the
        					// save; two rows with empty event ids collide on key 0.
        					info.m_neventid = 0;
				            List<int> tempList;
							if (spaceList.TryGetValue(info, out tempList))
							{
								tempList.Add(j);
							}
							else
							{
								tempList = new List<int>();
								tempList.Add(j);
								spaceList.Add(info, tempList);
							}
        				}
					break;
						case "eventDesc":
        				if (temp.Length > j)
        				{
        					info.m_streventDesc = item;
        				}
					break;
						case "triggertype":
        				if (temp.Length > j)
        				{
        					info.m_strtriggertype = item;
        				}
					break;
						case "uikey":
        				if (temp.Length > j)
        				{
        					info.m_struikey = item;
        				}
					break;
						case "uichild":
        				if (temp.Length > j)
        				{
        					info.m_struichild = item;
        				}
					break;
						case "uietype":
        				if (item.Length>0)
        				{
        					if (!int.TryParse(item, out info.m_nuietype) && !string.IsNullOrEmpty(item))
        						LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, itline + 1, "nuietype");
        				}
        				else
        				{
        					info.m_nuietype = 0;
				            List<int> tempList;
							if (spaceList.TryGetValue(info, out tempList))
							{
								tempList.Add(j);
							}
							else
							{
								tempList = new List<int>();
								tempList.Add(j);
								spaceList.Add(info, tempList);
							}
        				}
					break;
						case "NODEFINE":
        				// Keeps the full row so a save can pick each NODEFINE cell by position.
        				cellList[info] = items;
					break;
                }
            }
                // A repeated event id ends the load with false.
                if(false == _AddItem(info.m_neventid, info))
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
    /// Rewrites the text file from the loaded table: the two header lines as read, then one line
    /// per record in dictionary order. It returns at once when filePath is null or "".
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
	    foreach (KeyValuePair<int,StrucCTblGuideTrigger> kv in m_hTblGuideTrigger)
        {
		    StrucCTblGuideTrigger dataInfo = kv.Value;
		    List<int> result;
		    bool isHave = spaceList.TryGetValue(dataInfo , out result);
		    for (int i = 0, j = anIndex.Count; i < j; ++i)
		    {
			    // Columns recorded as empty on load are written as empty cells.
			    if (isHave&&result.Contains(i))
			    {
				    sb.Append("");
			    }
			    else
			    {
				    switch (anIndex[i])
				    {
						case "eventid":
							sb.Append(dataInfo.m_neventid.ToString());
							break;
						case "eventDesc":
							sb.Append(dataInfo.m_streventDesc.ToString());
							break;
						case "triggertype":
							sb.Append(dataInfo.m_strtriggertype.ToString());
							break;
						case "uikey":
							sb.Append(dataInfo.m_struikey.ToString());
							break;
						case "uichild":
							sb.Append(dataInfo.m_struichild.ToString());
							break;
						case "uietype":
							sb.Append(dataInfo.m_nuietype.ToString());
							break;
						case "NODEFINE":
							string[] cells;
							// Writes the kept cell at the same position, or nothing if the row was
							// shorter.
							if (cellList.TryGetValue(dataInfo, out cells) && i < cells.Length) sb.Append(cells[i]);
							break;
				    }
			    }
			    // Tabs separate cells, and the last cell ends the line with "\r\n".
			    if (i < anIndex.Count - 1)
				    sb.Append("\t");
			    else
			    {
				    sb.Append("\r\n");
			    }
		    }

	    }
	    // Clears attributes such as read-only before overwriting.
	    if (File.Exists(filePath)) File.SetAttributes(filePath,FileAttributes.Normal);
	    // Replaces the file contents, encoded as UTF-16 little-endian with a byte order mark.
	    StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
	    sw.Write(sb);
	    sw.Close();
	    sw.Dispose();
    }

    /// <summary>
    /// Returns null when the event id is not loaded.
    /// </summary>
    public StrucCTblGuideTrigger Get(int neventid)
    {
      if (m_hTblGuideTrigger.ContainsKey(neventid)) return m_hTblGuideTrigger[neventid];

      return null;
    }

	/// <summary>
	/// Adds only a new event id. A repeat is logged with the id cast to uint and returns false.
	/// </summary>
	public bool _AddItem(int neventid, StrucCTblGuideTrigger poItem)
    {
	      if (Get(neventid) != null) 
	      {
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, neventid {1} repeat",m_strFile, (uint) neventid));
	        return false;
	      }

  		  m_hTblGuideTrigger.Add(neventid, poItem);
	      return true;
    }
  }
}
