/*
 * Loads the guide step table from tab-separated text into records keyed by their id, and can write
 * that table back to the text file. Each record can also be copied to and from a binary stream.
 * LoadFromFile takes bytes either handed over earlier by PreLoadFileBundle or read through the
 * table helper. It maps each header column to a record field and parses every data row into a
 * StrucCTblGuideStep. The load also fills state that SaveToFile needs later: the raw header lines,
 * the column map, the empty integer cells and the cells of unknown columns, so a save must follow
 * a load of the same instance.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using GameData;
using Tableload;
using System.Text;

namespace Tableload
{
	/// <summary>
	/// One row of the table. The constructor sets every string to "" and every int to 0, so a field
	/// whose cell is missing from a short row keeps that default, and a later save writes it as ""
	/// or "0".
	/// </summary>
	[System.Serializable()]
  public class StrucCTblGuideStep
  {	
	public int m_nid;
	public int m_nSerialId;
	public string m_strname;
	public string m_streventid;
	public int m_nguidetype;
	public string m_strhandletype;
	public string m_struichild;
	public string m_struichildpos;
	public string m_strUIContent;
	public string m_strSoundGuide;
	public string m_strdyuiscrollviewevent;
	public string m_strdyuikey;
	public string m_strdyuichild;
	public int m_nchildUIType;
	public string m_strduration;
	public int m_nwaitTime;
	public string m_strUnlockNewFuncParam;
    public StrucCTblGuideStep()
    {    
			m_nid = 0;
			m_nSerialId = 0;
			m_strname = "";
			m_streventid = "";
			m_nguidetype = 0;
			m_strhandletype = "";
			m_struichild = "";
			m_struichildpos = "";
			m_strUIContent = "";
			m_strSoundGuide = "";
			m_strdyuiscrollviewevent = "";
			m_strdyuikey = "";
			m_strdyuichild = "";
			m_nchildUIType = 0;
			m_strduration = "";
			m_nwaitTime = 0;
			m_strUnlockNewFuncParam = "";
    }

    /// <summary>
    /// Reads the fields in exactly the order Serialize writes them, ints through
    /// BinaryReader.ReadInt32 and strings through DataUtil. The two methods must change together,
    /// or every field after the first mismatch is read from the wrong bytes.
    /// </summary>
    public void Deserialize(BinaryReader br)
    {
			m_nid = br.ReadInt32();
			m_nSerialId = br.ReadInt32();
			m_strname = DataUtil.ReadString(br);
			m_streventid = DataUtil.ReadString(br);
			m_nguidetype = br.ReadInt32();
			m_strhandletype = DataUtil.ReadString(br);
			m_struichild = DataUtil.ReadString(br);
			m_struichildpos = DataUtil.ReadString(br);
			m_strUIContent = DataUtil.ReadString(br);
			m_strSoundGuide = DataUtil.ReadString(br);
			m_strdyuiscrollviewevent = DataUtil.ReadString(br);
			m_strdyuikey = DataUtil.ReadString(br);
			m_strdyuichild = DataUtil.ReadString(br);
			m_nchildUIType = br.ReadInt32();
			m_strduration = DataUtil.ReadString(br);
			m_nwaitTime = br.ReadInt32();
			m_strUnlockNewFuncParam = DataUtil.ReadString(br);
    }

    /// <summary>
    /// Mirror of Deserialize; the field order here must stay identical to it.
    /// </summary>
    public void Serialize(BinaryWriter bw)
    {
	    bw.Write(m_nid);
	    bw.Write(m_nSerialId);
  		DataUtil.Write(bw, m_strname);
  		DataUtil.Write(bw, m_streventid);
	    bw.Write(m_nguidetype);
  		DataUtil.Write(bw, m_strhandletype);
  		DataUtil.Write(bw, m_struichild);
  		DataUtil.Write(bw, m_struichildpos);
  		DataUtil.Write(bw, m_strUIContent);
  		DataUtil.Write(bw, m_strSoundGuide);
  		DataUtil.Write(bw, m_strdyuiscrollviewevent);
  		DataUtil.Write(bw, m_strdyuikey);
  		DataUtil.Write(bw, m_strdyuichild);
	    bw.Write(m_nchildUIType);
  		DataUtil.Write(bw, m_strduration);
	    bw.Write(m_nwaitTime);
  		DataUtil.Write(bw, m_strUnlockNewFuncParam);
    }
  }

  public class CTblGuideStep
  {
	/// <summary>
	/// Records by id, filled by _AddItem during LoadFromFile, cleared at the start of each load and
	/// enumerated by SaveToFile.
	/// </summary>
	public Dictionary<int, StrucCTblGuideStep> m_hTblGuideStep = new Dictionary<int, StrucCTblGuideStep>();
  	/// <summary>
  	/// Maps each column position to its column name, or to "NODEFINE" for a name not in keyList. It
  	/// is cleared at the start of each load.
  	/// </summary>
  	private Dictionary<int, string> anIndex = new Dictionary<int, string>();

	/// <summary>
	/// Path template in which $area$ is replaced by the area argument; for example, area "land"
	/// gives gamedata/tbdata/table/land/guidestep.
	/// </summary>
	public static string m_strFile = "gamedata/tbdata/table/$area$/guidestep";

	/// <summary>
	/// Target of SaveToFile. It is set only when LoadFromFile reads the bytes itself, so a load fed
	/// by PreLoadFileBundle keeps whatever an earlier load set, or null.
	/// </summary>
	private string filePath;
	private List<string> oVecLines ;
	public StringBuilder sb ;
	/// <summary>
	/// For each record, the column positions whose integer cell was empty, so a save writes those
	/// cells empty instead of "0". Keys are record instances, which compare by reference because
	/// StrucCTblGuideStep defines no equality of its own.
	/// </summary>
	private Dictionary<StrucCTblGuideStep,List<int>> spaceList = new Dictionary<StrucCTblGuideStep, List<int>>();
	/// <summary>
	/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	/// </summary>
	private Dictionary<StrucCTblGuideStep, string[]> cellList = new Dictionary<StrucCTblGuideStep, string[]>();
	/// <summary>
	/// Column names that map to record fields. Any header name outside this list is logged and
	/// mapped to NODEFINE.
	/// </summary>
	public List<string> keyList = new List<string>()
	{
		"id","SerialId","name","eventid","guidetype","handletype","uichild","uichildpos","UIContent","SoundGuide","dyuiscrollviewevent","dyuikey","dyuichild","childUIType","duration","waitTime","UnlockNewFuncParam"
	};
    /// <summary>
    /// Starts an asynchronous bundle load and stores the bytes in textBytes, so the next
    /// LoadFromFile parses them instead of loading them itself. The callback receives m_strFile
    /// with $area$ still in it.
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
    /// Bytes waiting to be parsed. LoadFromFile sets this back to null when it finishes or stops on
    /// a duplicate id, so each preload feeds one load.
    /// </summary>
    private byte[] textBytes = null;
    /// <summary>
    /// Returns false when no bytes can be had or when a row repeats an id; on a duplicate, the
    /// table keeps the rows parsed before it. The second line names the columns, and data rows
    /// start at the third line.
    /// </summary>
    public bool LoadFromFile(string path = "", string area = "land")
    {
	    m_hTblGuideStep.Clear();
	    anIndex.Clear();
	    spaceList.Clear();
	    cellList.Clear();
	    oVecLines = new List<string>() ;
		var file = m_strFile.Replace("$area$", area);
	    if (textBytes == null)
	    {
        textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
        // Substring(9) drops the leading "gamedata/", so path "" and area "land" give
        // tbdata/table/land/guidestep.txt.
        filePath = path + file.Substring(9)+ ".txt";
	    }

	    if (textBytes == null)
	        return false;
	    Stream sr = new MemoryStream(textBytes);
      StreamReader reader = new StreamReader(sr);
      // The first line is stored even when it is null, and the loop reads until ReadLine returns
      // null. At least two lines are needed, because oVecLines[1] is read as the header.
      var line = reader.ReadLine();
      oVecLines.Add(line);
      while (line != null)
      {
          line = reader.ReadLine();
          // Blank lines are reported and kept in oVecLines, but skipped as rows.
          if (line != null && string.IsNullOrEmpty(line.Trim()))
              LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
          if (line != null) oVecLines.Add(line);
      }

      reader.Close();

	    // A column count that differs from keyList is only logged; loading goes on by matching
	    // names.
	    string[] temp = oVecLines[1].Split('\t');
	    if (temp.Length != keyList.Count)
	    {
		    LSLog.Log(LSLogTag.LogTable, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
	    }

	    // Builds the position-to-name map, so columns may come in any order; for example, a header
	    // "name\tid" maps 0 to name and 1 to id.
	    for (uint it = 0; it < temp.Length; ++it)
	    {
            var keycheck = temp[it];
		    if (!keyList.Contains(keycheck))
		    {
			    LSLog.Log(LSLogTag.LogTable, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, temp[it]));
			    // Unknown columns go to the NODEFINE case below, so their cells are kept on
			    // load and written back on save.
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

        // Reported row numbers are itline + 1, the 1-based line in the file; for example, the
        // first data row, itline 2, is logged as row 3.
        for (uint itline = 2; itline < oVecLines.Count; ++itline)
        {
            if (string.IsNullOrEmpty(oVecLines[(int)itline].Trim()))
                continue;
            string[] items = oVecLines[(int)itline].Split('\t');
            StrucCTblGuideStep info = new StrucCTblGuideStep();

            for (int j = 0, itemLength = items.Length; j < itemLength; ++j)
            {
                string item = items[j];
                // Cells past the last header column are dropped. A row shorter than the header
                // leaves its missing fields at their defaults.
                if(j > anIndex.Count-1)
                {
                    continue;
                }
                switch(anIndex[j])
                {
						case "id":
        				if (item.Length>0)
        				{
        					// An unparsable value leaves the 0 set by TryParse and is logged, but
        					// the row is still added.
        					if (!int.TryParse(item, out info.m_nid) && !string.IsNullOrEmpty(item))
        						LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, itline + 1, "nid");
        				}
        				else
        				{
        					// An empty id still keys the record as 0, so a second row with an
        					// empty id fails the load as a duplicate.
        					info.m_nid = 0;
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
						case "SerialId":
        				if (item.Length>0)
        				{
        					if (!int.TryParse(item, out info.m_nSerialId) && !string.IsNullOrEmpty(item))
        						LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, itline + 1, "nSerialId");
        				}
        				else
        				{
        					info.m_nSerialId = 0;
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
						case "name":
        				// Text cells are copied as they are, including an empty string.
        				if (temp.Length > j)
        				{
        					info.m_strname = item;
        				}
					break;
						case "eventid":
        				if (temp.Length > j)
        				{
        					info.m_streventid = item;
        				}
					break;
						case "guidetype":
        				if (item.Length>0)
        				{
        					if (!int.TryParse(item, out info.m_nguidetype) && !string.IsNullOrEmpty(item))
        						LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, itline + 1, "nguidetype");
        				}
        				else
        				{
        					info.m_nguidetype = 0;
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
						case "handletype":
        				if (temp.Length > j)
        				{
        					info.m_strhandletype = item;
        				}
					break;
						case "uichild":
        				if (temp.Length > j)
        				{
        					info.m_struichild = item;
        				}
					break;
						case "uichildpos":
        				if (temp.Length > j)
        				{
        					info.m_struichildpos = item;
        				}
					break;
						case "UIContent":
        				if (temp.Length > j)
        				{
        					info.m_strUIContent = item;
        				}
					break;
						case "SoundGuide":
        				if (temp.Length > j)
        				{
        					info.m_strSoundGuide = item;
        				}
					break;
						case "dyuiscrollviewevent":
        				if (temp.Length > j)
        				{
        					info.m_strdyuiscrollviewevent = item;
        				}
					break;
						case "dyuikey":
        				if (temp.Length > j)
        				{
        					info.m_strdyuikey = item;
        				}
					break;
						case "dyuichild":
        				if (temp.Length > j)
        				{
        					info.m_strdyuichild = item;
        				}
					break;
						case "childUIType":
        				if (item.Length>0)
        				{
        					if (!int.TryParse(item, out info.m_nchildUIType) && !string.IsNullOrEmpty(item))
        						LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, itline + 1, "nchildUIType");
        				}
        				else
        				{
        					info.m_nchildUIType = 0;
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
						case "duration":
        				if (temp.Length > j)
        				{
        					info.m_strduration = item;
        				}
					break;
						case "waitTime":
        				if (item.Length>0)
        				{
        					if (!int.TryParse(item, out info.m_nwaitTime) && !string.IsNullOrEmpty(item))
        						LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, itline + 1, "nwaitTime");
        				}
        				else
        				{
        					info.m_nwaitTime = 0;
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
						case "UnlockNewFuncParam":
        				if (temp.Length > j)
        				{
        					info.m_strUnlockNewFuncParam = item;
        				}
					break;
						case "NODEFINE":
        				// Stores the whole row once. SaveToFile takes cells[i] for each NODEFINE
        				// position i.
        				cellList[info] = items;
					break;
                }
            }
                // The record is keyed by its parsed id, and a repeated id stops the whole load.
                if(false == _AddItem(info.m_nid, info))
                {
                    textBytes = null;
                    return false;
                }
        }
        // The line count includes the header lines and any blank lines.
        LSLog.Log(LSLogTag.LogTable, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        // Cleared so the next load fetches the bytes again, unless another preload sets them
        // first.
        textBytes = null;
        return true;
    }

    /// <summary>
    /// Rewrites the text file from the current table: the two header lines as loaded, then one line
    /// per record, in dictionary order rather than the original row order. It returns early only
    /// when filePath is null or "".
    /// </summary>
    public void SaveToFile()
    {
	    if (string.IsNullOrEmpty(filePath))
        return;
	    sb = new StringBuilder();
	    // The header lines are written back as loaded, so unknown column names survive the save.
	    sb.Append(oVecLines[0]);   
	    // AppendLine uses Environment.NewLine, while data rows end with an explicit "\r\n".
	    sb.AppendLine();
	    sb.Append(oVecLines[1]);
	    sb.AppendLine();
	    foreach (KeyValuePair<int,StrucCTblGuideStep> kv in m_hTblGuideStep)
        {
		    StrucCTblGuideStep dataInfo = kv.Value;
		    List<int> result;
		    // isHave is false for a record with no empty integer cells; then every column is
		    // written from the record.
		    bool isHave = spaceList.TryGetValue(dataInfo , out result);
		    for (int i = 0, j = anIndex.Count; i < j; ++i)
		    {
			    if (isHave&&result.Contains(i))
			    {
				    sb.Append("");
			    }
			    else
			    {
				    switch (anIndex[i])
				    {
						case "id":
							// Integer fields are written in decimal, so a value that failed to
							// parse on load is saved as 0.
							sb.Append(dataInfo.m_nid.ToString());
							break;
						case "SerialId":
							sb.Append(dataInfo.m_nSerialId.ToString());
							break;
						case "name":
							sb.Append(dataInfo.m_strname.ToString());
							break;
						case "eventid":
							sb.Append(dataInfo.m_streventid.ToString());
							break;
						case "guidetype":
							sb.Append(dataInfo.m_nguidetype.ToString());
							break;
						case "handletype":
							sb.Append(dataInfo.m_strhandletype.ToString());
							break;
						case "uichild":
							sb.Append(dataInfo.m_struichild.ToString());
							break;
						case "uichildpos":
							sb.Append(dataInfo.m_struichildpos.ToString());
							break;
						case "UIContent":
							sb.Append(dataInfo.m_strUIContent.ToString());
							break;
						case "SoundGuide":
							sb.Append(dataInfo.m_strSoundGuide.ToString());
							break;
						case "dyuiscrollviewevent":
							sb.Append(dataInfo.m_strdyuiscrollviewevent.ToString());
							break;
						case "dyuikey":
							sb.Append(dataInfo.m_strdyuikey.ToString());
							break;
						case "dyuichild":
							sb.Append(dataInfo.m_strdyuichild.ToString());
							break;
						case "childUIType":
							sb.Append(dataInfo.m_nchildUIType.ToString());
							break;
						case "duration":
							sb.Append(dataInfo.m_strduration.ToString());
							break;
						case "waitTime":
							sb.Append(dataInfo.m_nwaitTime.ToString());
							break;
						case "UnlockNewFuncParam":
							sb.Append(dataInfo.m_strUnlockNewFuncParam.ToString());
							break;
						case "NODEFINE":
							string[] cells;
							// The bound check covers a row shorter than the header, whose cell is
							// then written empty.
							if (cellList.TryGetValue(dataInfo, out cells) && i < cells.Length) sb.Append(cells[i]);
							break;
				    }
			    }
			    // Tab between cells and CRLF after the last one. A NODEFINE cell appends its kept
			    // cell and gets its separator.
			    if (i < anIndex.Count - 1)
				    sb.Append("\t");
			    else
			    {
				    sb.Append("\r\n");
			    }
		    }

	    }
	    // Clears attributes such as read-only so the overwrite can open the file.
	    if (File.Exists(filePath)) File.SetAttributes(filePath,FileAttributes.Normal);
	    // Overwrites rather than appends, using Encoding.Unicode, which is UTF-16 little-endian
	    // with a byte order mark.
	    StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
	    sw.Write(sb);
	    sw.Close();
	    sw.Dispose();
    }

    /// <summary>
    /// Returns null, not an exception, for an id that was not loaded.
    /// </summary>
    public StrucCTblGuideStep Get(int nid)
    {
      if (m_hTblGuideStep.ContainsKey(nid)) return m_hTblGuideStep[nid];

      return null;
    }

	/// <summary>
	/// Refuses a repeated id and leaves the first record in place. The logged id is cast to uint,
	/// so -1 appears as 4294967295.
	/// </summary>
	public bool _AddItem(int nid, StrucCTblGuideStep poItem)
    {
	      if (Get(nid) != null) 
	      {
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nid {1} repeat",m_strFile, (uint) nid));
	        return false;
	      }

  		  m_hTblGuideStep.Add(nid, poItem);
	      return true;
    }
  }
}
