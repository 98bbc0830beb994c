/*
 * Loads the tab-separated device CPU frequency table into StrucCTblDevicecpufrequency rows keyed
 * by id, and can write them back, using the same steps as CTblDesignnation.
 * StrucCTblDevicecpufrequency can also read and write one row in binary through BinaryReader,
 * BinaryWriter and DataUtil. CTblDevicecpufrequency takes bytes from PreLoadFileBundle or from a
 * synchronous read. It maps header positions to the four known columns or NODEFINE and parses each
 * later line into a row. SaveToFile rebuilds the text from those rows.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using GameData;

//*******************
//[设备cpu频率]
namespace Tableload
{

[System.Serializable]
public class  StrucCTblDevicecpufrequency
{
	/// <summary>
	/// Used as the row's key in m_hTblDevicecpufrequency.
	/// </summary>
	public int	m_nid;
	public string	m_strdevicetype;	//设备类型
	public string	m_strproductname;	//型号
	public int	m_ncpufrequency;	//cpu频率

	/// <summary>
	/// The strings start empty rather than null, so SaveToFile's ToString calls also work for rows
	/// whose text cells were missing.
	/// </summary>
	public StrucCTblDevicecpufrequency()	//reset all the member data
	{
		m_nid = 0;
		m_strdevicetype = "";
		m_strproductname = "";
		m_ncpufrequency = 0;
	}

	/// <summary>
	/// Reads the fields in the order Serialize writes them (id, device type, product name,
	/// frequency); changing one order without the other misreads every later field.
	/// </summary>
	public void Deserialize(BinaryReader br)
	{
		m_nid	 			= br.ReadInt32();
		m_strdevicetype	 	= DataUtil.ReadString(br);
		m_strproductname	 = DataUtil.ReadString(br);
		m_ncpufrequency	 = br.ReadInt32();
	}

	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nid);
		DataUtil.Write(bw, m_strdevicetype);
		DataUtil.Write(bw, m_strproductname);
		bw.Write(m_ncpufrequency);
	}
}//end of class StrucCTblDevicecpufrequency


/////////////////////////////////////////////////////////////
public class CTblDevicecpufrequency
{
	/// <summary>
	/// The nine characters "gamedata/" are cut off for the save path, which gives path +
	/// "tbdata/table/devicecpufrequency.txt".
	/// </summary>
	public static string m_strFile = "gamedata/tbdata/table/devicecpufrequency";

	// key: StrucCTblDevicecpufrequency.nid
	public Dictionary<int, StrucCTblDevicecpufrequency> m_hTblDevicecpufrequency = new Dictionary<int, StrucCTblDevicecpufrequency>();

	/// <summary>
	/// Column position to header name, or NODEFINE for a header not in keyList.
	/// </summary>
	private Dictionary<int,string> anIndex = new Dictionary<int, string>();
	public List<string> keyList = new List<string>() {
		"id",
		"devicetype",
		"productname",
		"cpufrequency",
	};
	/// <summary>
	/// Keyed by row object. This class does not override Equals or GetHashCode, so each row
	/// instance is its own key.
	/// </summary>
	private Dictionary<StrucCTblDevicecpufrequency,List<int>> spaceList = new Dictionary<StrucCTblDevicecpufrequency, List<int>>();
	/// <summary>
	/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	/// </summary>
	private Dictionary<StrucCTblDevicecpufrequency, string[]> cellList = new Dictionary<StrucCTblDevicecpufrequency, string[]>();

	/// <summary>
	/// Set only by a synchronous read; while it is unset, SaveToFile returns at once.
	/// </summary>
	string filePath = null;
	List<string> oVecLines = null;
	public StringBuilder sb = null;

	/// <summary>
	/// Filled by the preload callback and cleared after every parse attempt.
	/// </summary>
	byte[] textBytes	= null;

	public void PreLoadFileBundle(string path="", string area = "land", Action<string> callback = null) {
		var tablePath = m_strFile.Replace("$area$", area);
		// Only after this callback has run does LoadFromFile skip its own read and skip setting
		// filePath.
		tablemgr.Instance.tableHelper.LoadBundleFileAsync(tablePath,(bytes) => {
			textBytes = bytes;
			if (callback != null)
			{
				callback(m_strFile);
			}
		});
	}

	//load table from file
	public bool LoadFromFile(string path="", string area = "land")
	{
		// Every per-load collection is reset, so a reload replaces the table instead of merging
		// into it.
		m_hTblDevicecpufrequency.Clear();
		anIndex.Clear();
		spaceList.Clear();
		cellList.Clear();
		oVecLines = new List<string>();

		var tablePath  = m_strFile.Replace("$area$", area);
		if (textBytes == null)
		{
			textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tablePath);
			filePath = path + tablePath.Substring(9) + ".txt";
		}

		if (textBytes == null)
		{
			return false;
		}

		Stream stream = new MemoryStream(textBytes);
		StreamReader reader = new StreamReader(stream);

		string line = reader.ReadLine();
		oVecLines.Add(line);
		while(line != null){
			line = reader.ReadLine();
			if(line != null && string.IsNullOrEmpty(line.Trim()))
			{
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile, oVecLines.Count+1);
			}
			if (line != null)
			{
				oVecLines.Add(line);
			}
		}
		reader.Close();
		// Needs at least two lines; the second line holds the headers.
		var keyTitles = oVecLines[1].Split('\t');
		if (keyTitles.Length != keyList.Count) {
			LSLog.Log(LSLogTag.System,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}
		for (uint i = 0; i < keyTitles.Length; i++) {
			var nowKeyTitle = keyTitles[i];
			if (!keyList.Contains(nowKeyTitle)) {
				LSLog.Log(LSLogTag.System,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keyTitles[i]));
				nowKeyTitle = "NODEFINE";
			}
			// anIndex is cleared at the start of each load.
			if (anIndex.ContainsKey((int)i)) {
				anIndex[(int)i] = nowKeyTitle;
			} else {
				anIndex.Add((int)i, nowKeyTitle);
			}
		}
		for(uint i=2; i<oVecLines.Count; i++)
		{
			if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
			    continue;
			string[] vecDatas = oVecLines[(int)i].Split('\t');

			StrucCTblDevicecpufrequency oItem = new StrucCTblDevicecpufrequency();

			for(int j = 0, n = vecDatas.Length; j < n; j++)
			{
				string strTemp = vecDatas[j];

				// Cells beyond the last header are ignored, both here and on save.
				if (j > anIndex.Count - 1) {
					continue;
				}
				switch (anIndex[j]) {
				case "id":
					// An empty id becomes 0 and is noted in spaceList, so a second row with an
					// empty id collides with the first in _AddItem.
					if(strTemp.Length>0)
					{
						if(!int.TryParse(strTemp, out oItem.m_nid))
						{
							if(!string.IsNullOrEmpty(strTemp))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nid");
						}
					}
					else
					{
						oItem.m_nid = 0;
						List<int> columns;
						if(spaceList.TryGetValue(oItem, out columns)){
							columns.Add(j);
						}else{
							columns = new List<int>();
							columns.Add(j);
							spaceList.Add(oItem, columns);
						}
					}
					break;
				case "devicetype":
					if(keyTitles.Length>j){
						oItem.m_strdevicetype = (strTemp);
					}
					break;
				case "productname":
					if(keyTitles.Length>j){
						oItem.m_strproductname = (strTemp);
					}
					break;
				case "cpufrequency":
					if(strTemp.Length>0)
					{
						if(!int.TryParse(strTemp, out oItem.m_ncpufrequency))
						{
							if(!string.IsNullOrEmpty(strTemp))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"ncpufrequency");
						}
					}
					else
					{
						oItem.m_ncpufrequency = 0;
						List<int> columns;
						if(spaceList.TryGetValue(oItem, out columns)){
							columns.Add(j);
						}else{
							columns = new List<int>();
							columns.Add(j);
							spaceList.Add(oItem, columns);
						}
					}
					break;
				case "NODEFINE":
					// Keeps the whole split row so the save can write back the cells of unknown
					// columns.
					cellList[oItem] = vecDatas;
					break;
				}
			}

			// press the data
			if(!_AddItem(oItem.m_nid, oItem))
			{
				// Clearing textBytes makes the next load fetch the bytes again.
				textBytes = null;
				return false;
			}
		}

		LSLog.Log(LSLogTag.System,string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile, oVecLines.Count,keyList.Count));

		textBytes = null;
		return true;
	}

	/// <summary>
	/// Writes the original two header lines, then one line for each loaded row with anIndex.Count
	/// cells.
	/// </summary>
	public void SaveToFile()
	{
		if (string.IsNullOrEmpty(filePath))
			return;
		sb = new System.Text.StringBuilder();
		sb.Append(oVecLines[0]);
		sb.AppendLine();
		sb.Append(oVecLines[1]);
		sb.AppendLine();
		foreach (KeyValuePair<int,StrucCTblDevicecpufrequency> pair in m_hTblDevicecpufrequency)
		{
			StrucCTblDevicecpufrequency oItem = pair.Value;
			List<int> columns;
			bool find = spaceList.TryGetValue(oItem, out columns);

			for (int i = 0, count = anIndex.Count; i < count; i++) {
				if (find && columns.Contains(i)) {
					sb.Append("");
				} else {
					switch (anIndex[i]) {
				case "id":
					sb.Append((oItem.m_nid).ToString ());
					break;
				case "devicetype":
					sb.Append((oItem.m_strdevicetype).ToString ());
					break;
				case "productname":
					sb.Append((oItem.m_strproductname).ToString ());
					break;
				case "cpufrequency":
					sb.Append((oItem.m_ncpufrequency).ToString ());
					break;
				case "NODEFINE":
						string[] cells;
						// Cells missing from a short source row are written empty.
						if (cellList.TryGetValue(oItem, out cells) && i < cells.Length) sb.Append(cells[i]);
						break;
					}
				}

				if (i < anIndex.Count - 1) sb.Append("\t");
				else {
					sb.Append("\r\n");
				}
			}
		}
		// Skipped when the file is missing. Clearing the attributes lets a read-only file be
		// overwritten.
		if (File.Exists(filePath)) File.SetAttributes(filePath,FileAttributes.Normal);
		// Overwrites the file in UTF-16 little-endian with a byte-order mark.
		StreamWriter sw = new StreamWriter(filePath,false,System.Text.Encoding.Unicode);
		sw.Write(sb);
		sw.Close();
		sw.Dispose();
	}

	/// <summary>
	/// Returns null when no row has this id.
	/// </summary>
	public StrucCTblDevicecpufrequency Get(int nid)
	{
		if (m_hTblDevicecpufrequency.ContainsKey(nid))
			return m_hTblDevicecpufrequency[nid];
		else
			return null;
	}

	public bool _AddItem(int nid, StrucCTblDevicecpufrequency poItem)
	{
		if(Get(nid) != null)
		{
			// A duplicate id is logged and rejected; the cast prints a negative id as a large
			// unsigned number.
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nid {1} repeat", m_strFile,(uint)nid));
			return false;
		}
		else
		{
			m_hTblDevicecpufrequency.Add(nid, poItem);
			return true;
		}
	}

}// end of class CTblDevicecpufrequency

}// end of namespace Tableload
