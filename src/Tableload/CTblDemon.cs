using System;
using System.Collections.Generic;
using System.IO;
using System.Text;


namespace Tableload
{
	public class CTblDemon
	{
	/// <summary>
	/// Target of SaveToFile. It is set only when LoadFromFile reads the text itself, so a load fed
	/// by PreLoadFileBundle leaves the earlier value, or null, in place.
	/// </summary>
	private string filePath;
	/// <summary>
	/// Every raw line of the last load, including the two header lines that SaveToFile copies back
	/// verbatim, so SaveToFile needs a prior LoadFromFile to fill it.
	/// </summary>
	private List<string> oVecLines;

		public static string m_strFile = "gamedata/tbdata/table/demon";
		/// <summary>
		/// Rows keyed by their ID column; a repeated ID fails the load.
		/// </summary>
		public Dictionary<int, StrucCTblDemon> m_hTblDemon = new Dictionary<int, StrucCTblDemon>();
		private Dictionary<int,string> anIndex   = new Dictionary<int,string>();
		/// <summary>
		/// For each row object, the column positions whose numeric cell was blank, so the save
		/// writes them empty instead of the 0 the field holds.
		/// </summary>
		private Dictionary<StrucCTblDemon, List<int>> spaceList = new Dictionary<StrucCTblDemon, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblDemon, string[]> cellList = new Dictionary<StrucCTblDemon, string[]>();
		/// <summary>
		/// Titles this class knows how to parse; any other header title is handled as NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>() { "ID", "Elements", "RefineCost", };
		public StringBuilder sb;

		/// <summary>
		/// Bytes waiting to be parsed. LoadFromFile sets this back to null when it ends, so one
		/// preload feeds one load.
		/// </summary>
		private byte[] textBytes;

		/// <summary>
		/// Starts an asynchronous bundle load. The callback receives m_strFile once the bytes are
		/// stored, and LoadFromFile must be called after that to parse them.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string filepath = m_strFile.Replace("$area$", area);
			
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(filepath, (bytes) =>
			{
				textBytes = bytes;
				if (callback != null)
					callback(m_strFile);
			});
		}

	public bool LoadFromFile(string path = "", string area = "land") {
			m_hTblDemon.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			
			string filepath = m_strFile.Replace("$area$", area);
		if (textBytes==null) {
			textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filepath);
			// Drops the first nine characters of the table path: with path "root/",
			// "gamedata/tbdata/table/demon" gives "root/tbdata/table/demon.txt".
			filePath = path + filepath.Substring(9) + ".txt" ;
		}

		// Returns false when neither the preload nor the synchronous read produced bytes; the maps
		// have already been cleared by this point.
		if (textBytes == null) {
			return false;
		}
		Stream stream = new MemoryStream(textBytes);
		StreamReader sr = new StreamReader(stream);	
		string  strInputLine = sr.ReadLine();

		// The first line is stored before the loop, so an oVecLines index equals the zero-based
		// line number and Count+1 in the error below is the one-based number of the line being
		// read.
		oVecLines.Add(strInputLine);//dumy
		while (strInputLine != null)
		{
			strInputLine = sr.ReadLine();
			// Blank lines are logged but still kept, so line numbering stays aligned; the parse
			// loop skips them later.
			if ( strInputLine != null&& string.IsNullOrEmpty(strInputLine.Trim()))
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
			if (strInputLine != null)
				oVecLines.Add(strInputLine);
		}
		sr.Close();

		var titles = oVecLines[1].Split('\t');
		// A count mismatch only logs; parsing goes on with whatever columns the header has.
		if (titles.Length != keyList.Count)
		{
			LSLog.Log(LSLogTag.data, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
		}
		for (uint i = 0; i < titles.Length; i++)
		{
			var title = titles[i];
			// Unknown titles map to NODEFINE so their cells are kept on load and saved back,
			// which keeps their data on a save.
			if (!keyList.Contains(title))
			{
				LSLog.Log(LSLogTag.data, $"Load File{m_strFile} has changed, , {titles[i]} is New Add, Please Rebuild code!!(*Editor can skip*)");
				title = "NODEFINE";
			}
			// anIndex is cleared at the start of each load, so it holds only the current header's
			// columns.
			if(anIndex.ContainsKey((int)i))
			{
				anIndex[(int)i] = title;
			}
			else
			{
				anIndex.Add((int)i, title);
			}
		}
		// Data starts at index 2, and i+1 in the error messages is the one-based line number in
		// the file.
		for (uint i = 2; i < oVecLines.Count; ++i)
		{
			if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
			    continue;
			var cells = oVecLines[(int)i].Split('\t');
			StrucCTblDemon oStrucTblItem = new StrucCTblDemon();
			for (int m = 0; m < cells.Length; m++)
			{
				string pValue = cells[m];
				// Cells beyond the header's column count are ignored and so are lost on save.
				if (m > anIndex.Count - 1)
					continue;
				switch (anIndex[m])
				{
					case "ID":
					{
						// A non-numeric ID logs an error, TryParse leaves the field at 0, and the
						// row is still added.
						if (pValue.Length > 0)
						{
							if (!int.TryParse(pValue, out oStrucTblItem.m_nID))
							{
								if (!(string.IsNullOrEmpty(pValue)))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nID");
							}
						}
						else
						{
							// A blank cell becomes 0 and its position is recorded in spaceList so
							// SaveToFile writes it blank again. Two rows with blank IDs both get
							// key 0, so the second fails the load.
							oStrucTblItem.m_nID = 0;
							List<int> cellList;
							if (spaceList.TryGetValue(oStrucTblItem, out cellList))
							{
								cellList.Add(m);
							}
							else
							{
								cellList = new List<int>();
								cellList.Add(m);
								spaceList.Add(oStrucTblItem, cellList);
							}
						}
						break;
					}
					case "Elements":
					{
						if (pValue.Length > 0)
						{
							if (!int.TryParse(pValue, out oStrucTblItem.m_nElements))
							{
								if (!(string.IsNullOrEmpty(pValue)))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nElements");
							}
						}
						else
						{
							oStrucTblItem.m_nElements = 0;
							List<int> cellList;
							if (spaceList.TryGetValue(oStrucTblItem, out cellList))
							{
								cellList.Add(m);
							}
							else
							{
								cellList = new List<int>();
								cellList.Add(m);
								spaceList.Add(oStrucTblItem, cellList);
							}
						}
						break;
					}
					case "RefineCost":
					{
						if (titles.Length > m)
						{
							oStrucTblItem.m_strRefineCost = pValue;
						}
						break;
					}
					case "NODEFINE":
					{
						// The whole split row is stored; SaveToFile takes from it only the cells
						// at NODEFINE positions.
						this.cellList[oStrucTblItem] = cells;
						break;
					}
					}
				}
			// The first repeated ID ends the load with false, and rows added before it stay in
			// m_hTblDemon.
			if (!_AddItem(oStrucTblItem.m_nID, oStrucTblItem))
			{
				textBytes = null;
				return false;
			}
		}
		LSLog.Log(LSLogTag.data, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");

		textBytes = null;
		return true;
	}

	public void SaveToFile() {
		// A null filePath stops the save as an empty one does.
		if(string.IsNullOrEmpty(filePath))
			return;

		sb = new StringBuilder();
		sb.Append(oVecLines[0]);
		sb.AppendLine();
		sb.Append(oVecLines[1]);
		sb.AppendLine();
		
		// Rows come out in dictionary enumeration order, which need not match their order in the
		// file.
		foreach(var key_value in m_hTblDemon) {
			var one = key_value.Value;
			List<int> cellList;
			bool isContain = spaceList.TryGetValue(one, out cellList);
			for (int m =0 ,max = anIndex.Count; m < max; m ++) {
				// Positions recorded as blank on load are written empty, whatever the field holds
				// now.
				if (isContain && cellList.Contains(m)) {
					sb.Append("");
				} else {
				switch (anIndex[m])
				{
					case "ID" : sb.Append(one.m_nID.ToString()); break;
					case "Elements" : sb.Append(one.m_nElements.ToString()); break;
					case "RefineCost" : sb.Append(one.m_strRefineCost.ToString()); break;
					case "NODEFINE" : string[] cells; if (this.cellList.TryGetValue(one, out cells) && m < cells.Length) sb.Append(cells[m]); break;
				}
				}
				// A tab goes between cells and CRLF after the last one; the two header lines above
				// use AppendLine instead.
				if (m < anIndex.Count-1)
					sb.Append("\t");
				else {
					sb.Append("\r\n");
				}
			}
		}
		// Clears a read-only attribute so the overwrite can go ahead.
		if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
		// Overwrites the file as UTF-16 little-endian with a byte order mark.
		StreamWriter sw = new StreamWriter(filePath,false, Encoding.Unicode);
		sw.Write(sb);
		sw.Close();
		sw.Dispose();
	}

	// 获取列表
	public StrucCTblDemon Get(int nID)
	{
		// Returns null for an unknown ID; _AddItem relies on this to detect repeats.
		if(m_hTblDemon.ContainsKey(nID)) return m_hTblDemon[nID];
		return null;
	}

	// 添加
	public bool _AddItem(int nID, StrucCTblDemon poItem)
	{
		if (Get(nID) != null)
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, nID));
			return false;
		}
		m_hTblDemon.Add(nID, poItem);
		return true;
	}

}

// 描  述：演化机关表格
[Serializable]
public class StrucCTblDemonAttrPool
{
	// 属性池ID
	public int m_nPoolId;
	// 索引
	public int m_nIndex;
	// 属性ID
	public int m_nID;
	// 属性取值
	public int m_nValue;
	// 掉落概率
	public int m_nDropProb;
	// 随机品质
	public int m_nAttrQuality;
	//! 构造函数
	public StrucCTblDemonAttrPool()
	{
		m_nPoolId = 0;
		m_nIndex = 0;
		m_nID = 0;
		m_nValue = 0;
		m_nDropProb = 0;
		m_nAttrQuality = 0;
	}

	/// <summary>
	/// Reads six 32-bit integers in field order. Serialize writes the same order, so a field change
	/// must be made in both.
	/// </summary>
	public void Deserialize(BinaryReader br)
	{		
		m_nPoolId = br.ReadInt32();
		m_nIndex = br.ReadInt32();
		m_nID = br.ReadInt32();
		m_nValue = br.ReadInt32();
		m_nDropProb = br.ReadInt32();
		m_nAttrQuality = br.ReadInt32();
	}
	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nPoolId);
		bw.Write(m_nIndex);
		bw.Write(m_nID);
		bw.Write(m_nValue);
		bw.Write(m_nDropProb);
		bw.Write(m_nAttrQuality);
	}
};
	public class CTblDemonAttrPool
	{
	private string filePath;
	private List<string> oVecLines;

		public static string m_strFile = "gamedata/tbdata/table/demonattrpool";
		/// <summary>
		/// Each PoolId maps to its group of rows in file order. A group starts at a row with a
		/// non-zero PoolId and takes in the following rows whose PoolId cell is blank or parses to
		/// 0.
		/// </summary>
		public Dictionary<int, List<StrucCTblDemonAttrPool>> m_hTblDemonAttrPool = new Dictionary<int, List<StrucCTblDemonAttrPool>>();
		private Dictionary<int,string> anIndex   = new Dictionary<int,string>();
		private Dictionary<StrucCTblDemonAttrPool, List<int>> spaceList = new Dictionary<StrucCTblDemonAttrPool, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblDemonAttrPool, string[]> cellList = new Dictionary<StrucCTblDemonAttrPool, string[]>();
		public List<string> keyList = new List<string>() { "PoolId", "Index", "ID", "Value", "DropProb", "AttrQuality", };
		public StringBuilder sb;

		private byte[] textBytes;

		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string filepath = m_strFile.Replace("$area$", area);
			
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(filepath, (bytes) =>
			{
				textBytes = bytes;
				if (callback != null)
					callback(m_strFile);
			});
		}

	public bool LoadFromFile(string path = "", string area = "land") {
			m_hTblDemonAttrPool.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			
			string filepath = m_strFile.Replace("$area$", area);
		if (textBytes==null) {
			textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filepath);
			filePath = path + filepath.Substring(9) + ".txt" ;
		}

		if (textBytes == null) {
			return false;
		}
		Stream stream = new MemoryStream(textBytes);
		StreamReader sr = new StreamReader(stream);	
		string  strInputLine = sr.ReadLine();

		oVecLines.Add(strInputLine);//dumy
		while (strInputLine != null)
		{
			strInputLine = sr.ReadLine();
			if ( strInputLine != null&& string.IsNullOrEmpty(strInputLine.Trim()))
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
			if (strInputLine != null)
				oVecLines.Add(strInputLine);
		}
		sr.Close();

		var titles = oVecLines[1].Split('\t');
		if (titles.Length != keyList.Count)
		{
			LSLog.Log(LSLogTag.data, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
		}
		for (uint i = 0; i < titles.Length; i++)
		{
			var title = titles[i];
			if (!keyList.Contains(title))
			{
				LSLog.Log(LSLogTag.data, $"Load File{m_strFile} has changed, , {titles[i]} is New Add, Please Rebuild code!!(*Editor can skip*)");
				title = "NODEFINE";
			}
			if(anIndex.ContainsKey((int)i))
			{
				anIndex[(int)i] = title;
			}
			else
			{
				anIndex.Add((int)i, title);
			}
		}
		for (uint i = 2; i < oVecLines.Count; ++i)
		{
			if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
			    continue;
			var cells = oVecLines[(int)i].Split('\t');
			StrucCTblDemonAttrPool oStrucTblItem = new StrucCTblDemonAttrPool();
			for (int m = 0; m < cells.Length; m++)
			{
				string pValue = cells[m];
				if (m > anIndex.Count - 1)
					continue;
				switch (anIndex[m])
				{
					case "PoolId":
					{
						if (pValue.Length > 0)
						{
							if (!int.TryParse(pValue, out oStrucTblItem.m_nPoolId))
							{
								if (!(string.IsNullOrEmpty(pValue)))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nPoolId");
							}
						}
						else
						{
							oStrucTblItem.m_nPoolId = 0;
							List<int> cellList;
							if (spaceList.TryGetValue(oStrucTblItem, out cellList))
							{
								cellList.Add(m);
							}
							else
							{
								cellList = new List<int>();
								cellList.Add(m);
								spaceList.Add(oStrucTblItem, cellList);
							}
						}
						break;
					}
					case "Index":
					{
						if (pValue.Length > 0)
						{
							if (!int.TryParse(pValue, out oStrucTblItem.m_nIndex))
							{
								if (!(string.IsNullOrEmpty(pValue)))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nIndex");
							}
						}
						else
						{
							oStrucTblItem.m_nIndex = 0;
							List<int> cellList;
							if (spaceList.TryGetValue(oStrucTblItem, out cellList))
							{
								cellList.Add(m);
							}
							else
							{
								cellList = new List<int>();
								cellList.Add(m);
								spaceList.Add(oStrucTblItem, cellList);
							}
						}
						break;
					}
					case "ID":
					{
						if (pValue.Length > 0)
						{
							if (!int.TryParse(pValue, out oStrucTblItem.m_nID))
							{
								if (!(string.IsNullOrEmpty(pValue)))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nID");
							}
						}
						else
						{
							oStrucTblItem.m_nID = 0;
							List<int> cellList;
							if (spaceList.TryGetValue(oStrucTblItem, out cellList))
							{
								cellList.Add(m);
							}
							else
							{
								cellList = new List<int>();
								cellList.Add(m);
								spaceList.Add(oStrucTblItem, cellList);
							}
						}
						break;
					}
					case "Value":
					{
						if (pValue.Length > 0)
						{
							if (!int.TryParse(pValue, out oStrucTblItem.m_nValue))
							{
								if (!(string.IsNullOrEmpty(pValue)))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nValue");
							}
						}
						else
						{
							oStrucTblItem.m_nValue = 0;
							List<int> cellList;
							if (spaceList.TryGetValue(oStrucTblItem, out cellList))
							{
								cellList.Add(m);
							}
							else
							{
								cellList = new List<int>();
								cellList.Add(m);
								spaceList.Add(oStrucTblItem, cellList);
							}
						}
						break;
					}
					case "DropProb":
					{
						if (pValue.Length > 0)
						{
							if (!int.TryParse(pValue, out oStrucTblItem.m_nDropProb))
							{
								if (!(string.IsNullOrEmpty(pValue)))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nDropProb");
							}
						}
						else
						{
							oStrucTblItem.m_nDropProb = 0;
							List<int> cellList;
							if (spaceList.TryGetValue(oStrucTblItem, out cellList))
							{
								cellList.Add(m);
							}
							else
							{
								cellList = new List<int>();
								cellList.Add(m);
								spaceList.Add(oStrucTblItem, cellList);
							}
						}
						break;
					}
					case "AttrQuality":
					{
						if (pValue.Length > 0)
						{
							if (!int.TryParse(pValue, out oStrucTblItem.m_nAttrQuality))
							{
								if (!(string.IsNullOrEmpty(pValue)))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nAttrQuality");
							}
						}
						else
						{
							oStrucTblItem.m_nAttrQuality = 0;
							List<int> cellList;
							if (spaceList.TryGetValue(oStrucTblItem, out cellList))
							{
								cellList.Add(m);
							}
							else
							{
								cellList = new List<int>();
								cellList.Add(m);
								spaceList.Add(oStrucTblItem, cellList);
							}
						}
						break;
					}
					case "NODEFINE":
					{
						this.cellList[oStrucTblItem] = cells;
						break;
					}
					}
				}
			// Keys by PoolId, which is 0 for a blank cell; _AddItem turns that into a continuation
			// of the previous group.
			if (!_AddItem(oStrucTblItem.m_nPoolId, oStrucTblItem))
			{
				textBytes = null;
				return false;
			}
		}
		LSLog.Log(LSLogTag.data, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");

		textBytes = null;
		return true;
	}

	public void SaveToFile() {
		if(string.IsNullOrEmpty(filePath))
			return;

		sb = new StringBuilder();
		sb.Append(oVecLines[0]);
		sb.AppendLine();
		sb.Append(oVecLines[1]);
		sb.AppendLine();
		
		foreach(var key_value in m_hTblDemonAttrPool) {
			// i is the row's position inside its group, and only position 0 writes the PoolId.
			for(int i=0;i<key_value.Value.Count;i++) {
				var one = key_value.Value[i];
			List<int> cellList;
			bool isContain = spaceList.TryGetValue(one, out cellList);
			for (int m =0 ,max = anIndex.Count; m < max; m ++) {
				// The (i!=0||m!=0) test keeps column 0 of a group's first row out of the blank
				// rule; for later rows the PoolId case writes blank itself. Example: lines
				// "7\t1..." and "\t2..." load as group 7 with two rows and save back as "7"
				// followed by an empty first cell.
				if ((i!=0||m!=0)&&isContain && cellList.Contains(m)) {
					sb.Append("");
				} else {
				switch (anIndex[m])
				{
					case "PoolId" : if(i==0) sb.Append(one.m_nPoolId.ToString()); else sb.Append(""); break;
					case "Index" : sb.Append(one.m_nIndex.ToString()); break;
					case "ID" : sb.Append(one.m_nID.ToString()); break;
					case "Value" : sb.Append(one.m_nValue.ToString()); break;
					case "DropProb" : sb.Append(one.m_nDropProb.ToString()); break;
					case "AttrQuality" : sb.Append(one.m_nAttrQuality.ToString()); break;
					case "NODEFINE" : string[] cells; if (this.cellList.TryGetValue(one, out cells) && m < cells.Length) sb.Append(cells[m]); break;
				}
				}
				if (m < anIndex.Count-1)
					sb.Append("\t");
				else {
					sb.Append("\r\n");
				}
			}
			}
		}
		if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
		StreamWriter sw = new StreamWriter(filePath,false, Encoding.Unicode);
		sw.Write(sb);
		sw.Close();
		sw.Dispose();
	}

	// 获取列表
	public List<StrucCTblDemonAttrPool> Get(int nPoolId)
	{
		if(m_hTblDemonAttrPool.ContainsKey(nPoolId)) return m_hTblDemonAttrPool[nPoolId];
		return null;
	}

	/// <summary>
	/// Static, so it is shared by all instances; LoadFromFile resets it, so a file whose first
	/// data row has a blank PoolId fails the load.
	/// </summary>
	public static int m_nLastKey = 0;
	// 添加
	public bool _AddItem(int nPoolId, StrucCTblDemonAttrPool poItem)
	{
		// PoolId 0 marks a continuation row: it joins the group of m_nLastKey and takes that key
		// as its own PoolId.
		if(nPoolId == 0)
		{
			nPoolId = m_nLastKey;
			if(nPoolId == 0)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
				return false;
			}
			poItem.m_nPoolId = nPoolId;
			// Get returns a list here because m_nLastKey is set only after its list was added.
			Get(nPoolId).Add(poItem);
			return true;
		}

		// A PoolId seen earlier fails the load, so each group must be one contiguous block of
		// lines.
		if (Get(nPoolId) != null)
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nPoolId:{1} is repeated!", m_strFile, nPoolId));
			return false;
		}
		List<StrucCTblDemonAttrPool> aList = new List<StrucCTblDemonAttrPool>();
		aList.Add(poItem);
		m_hTblDemonAttrPool.Add(nPoolId, aList);
		m_nLastKey = nPoolId;
		return true;
	}

}
}
