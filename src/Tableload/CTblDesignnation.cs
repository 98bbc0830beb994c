/*
 * Loads a tab-separated designation table into StrucCTblDesignnation rows keyed by ID, and can
 * write those rows back to the text file they came from. The bytes come either from
 * PreLoadFileBundle's asynchronous callback or, if none are waiting, from a synchronous read in
 * LoadFromFile. That synchronous read also records the save path. The first line is kept as it
 * stands, the second gives the column headers, and anIndex maps each header position to a known
 * name or NODEFINE. Each later line becomes one row; empty integer cells are noted in spaceList
 * and unknown columns in cellList so SaveToFile can reproduce them.
 */
using System;
using System.Collections.Generic;
using GameData;

namespace Tableload
{
	public class CTblDesignnation
	{
		/// <summary>
		/// Path of the table without extension, shared by all instances. The loaders replace $area$
		/// with the area argument, which only changes the path if it contains that placeholder.
		/// </summary>
		public static string			m_strFile	= "gamedata/tbdata/table/designation";
		// key : StrucCTblDesignnation.nID
		public 	Dictionary<int, StrucCTblDesignnation>	m_hTblDesignnation	= new Dictionary<int, StrucCTblDesignnation>();
		/// <summary>
		/// Maps each column position of the header line to its header name, or to NODEFINE.
		/// LoadFromFile fills it and SaveToFile walks columns through it, so a save must follow the
		/// load that filled the table.
		/// </summary>
		private Dictionary<int,string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Headers this code knows. A header missing from this list is read as "NODEFINE" and its
		/// data is only kept for the save, so a new column needs both an entry here and a case in each switch.
		/// </summary>
		public List<string> keyList = new List<string>() {
			"ID",
			"Name",
			"Name_Note",
			"IconBg",
			"Icon",
			"Quality",
			"Type",
			"TimeType",
			"Time",
			"Attr",
			"AttrType",
			"ConditionDesc",
			"ConditionDesce_Note",
			"ConditionType",
			"ConditionValue",
			"Broadcast",
			"ItemId",
			"ItemSource",
			"Charm",
			"EffectName",
		};
		/// <summary>
		/// For each row, the positions of integer columns whose cell was empty. Those fields hold
		/// 0, but SaveToFile writes an empty cell back instead of "0".
		/// </summary>
		private Dictionary<StrucCTblDesignnation,List<int>> spaceList = new Dictionary<StrucCTblDesignnation, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblDesignnation,string[]> cellList = new Dictionary<StrucCTblDesignnation, string[]>();

		/// <summary>
		/// Set only by the synchronous read in LoadFromFile; while it is null or empty SaveToFile
		/// does nothing.
		/// </summary>
		string filePath = null;
		/// <summary>
		/// Every line of the last loaded file, blank ones included; SaveToFile copies the first two
		/// back as they stand.
		/// </summary>
		List<string> oVecLines = null;
		/// <summary>
		/// Holds the text built by the last SaveToFile call.
		/// </summary>
		public System.Text.StringBuilder sb = null;
		
		/// <summary>
		/// Raw bytes waiting to be parsed. PreLoadFileBundle fills it, and LoadFromFile clears it
		/// once parsing ends, so each preload feeds one load.
		/// </summary>
		byte[] textBytes	= null;
		
		// the value of path is the root path of files
		public void PreLoadFileBundle(string path="", string area = "land", Action<string> callback = null) {
			var tablePath = m_strFile.Replace("$area$", area);
			// The callback runs only after the helper delivers the bytes; a LoadFromFile call
			// after that parses them instead of reading the file. The callback receives m_strFile,
			// not the substituted path.
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(tablePath,(bytes) => {
				textBytes = bytes;
				if (callback != null)
				{
					callback(m_strFile);
				}
			});
		}
		/// <summary>
		/// Returns false when no bytes can be had or when two rows share an ID; rows added before
		/// the duplicate stay in m_hTblDesignnation.
		/// </summary>
		public bool LoadFromFile(string path="", string area = "land")
		{
			// All per-load state is reset first, so rows and column maps from an earlier load
			// cannot leak into this one or into its save.
			m_hTblDesignnation.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			var tablePath  = m_strFile.Replace("$area$", area);
			// Preloaded bytes take priority. Only this branch sets filePath, so a table loaded
			// from a bundle can only be saved if an earlier synchronous load set the path.
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tablePath);
				// Substring(9) drops the first nine characters:
				// "gamedata/tbdata/table/designation" becomes "tbdata/table/designation", so with
				// path "root/" the save target is "root/tbdata/table/designation.txt".
				filePath = path + tablePath.Substring(9) + ".txt";
			}
			
			if (textBytes == null)
			{
				return false;
			}
			
			System.IO.Stream stream = new System.IO.MemoryStream(textBytes);
			System.IO.StreamReader reader = new System.IO.StreamReader(stream);
			
			// The first line is stored even if null; the loop then appends each later non-null
			// line, so oVecLines mirrors the file line by line.
			string line = reader.ReadLine();
			oVecLines.Add(line);
			while(line != null){
				line = reader.ReadLine();
				// Count+1 is the 1-based number of the blank line, which is not yet added: a blank
				// third line is logged as row 3.
				if(line != null && string.IsNullOrEmpty(line.Trim()))
				{
					// Blank lines are logged and kept in oVecLines, but skipped as rows.
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile, oVecLines.Count+1);
				}
				if (line != null)
				{
					oVecLines.Add(line);
				}
			}
			reader.Close();
			// The second line holds the headers, so the file needs at least two lines. A count
			// mismatch is only logged, because columns are matched by name below.
			var keyTitles = oVecLines[1].Split('\t');
			if (keyTitles.Length != keyList.Count) {
				LSLog.Log(LSLogTag.System,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint i = 0; i < keyTitles.Length; i++) {
				var nowKeyTitle = keyTitles[i];
				// An unknown header becomes NODEFINE, so its cells are carried to the save
				// untouched.
				if (!keyList.Contains(nowKeyTitle)) {
					LSLog.Log(LSLogTag.System,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keyTitles[i]));
					nowKeyTitle = "NODEFINE";
				}
				// anIndex is cleared at the start of each load, so no stale positions beyond the new
				// header count survive.
				if (anIndex.ContainsKey((int)i)) {
					anIndex[(int)i] = nowKeyTitle;
				} else {
					anIndex.Add((int)i, nowKeyTitle);
				}
			}
			// Data starts at index 2; i+1 in the error messages is the row's 1-based line number.
			for(uint i=2; i<oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] vecDatas = oVecLines[(int)i].Split('\t');
				
				StrucCTblDesignnation oItem = new StrucCTblDesignnation();
				
				

				for(int j = 0, n = vecDatas.Length; j < n; j++)
				{					
					string strTemp = vecDatas[j];
				
					// Cells past the last header are dropped. A row with fewer cells than headers
					// leaves the missing fields at their defaults, and the save later writes those
					// defaults.
					if (j > anIndex.Count - 1) {
						continue;
					}
					// Each cell is routed by its column's header name rather than by position, so
					// the columns may appear in any order in the file.
					switch (anIndex[j]) {
					case "ID":
	                    // A non-empty cell that fails to parse is logged and left at 0 by
	                    // TryParse. An empty cell is set to 0 and its position is noted in
	                    // spaceList. Every integer column below follows this pattern.
	                    if(strTemp.Length>0)
						{
							if(!int.TryParse(strTemp, out oItem.m_nID))
							{
								if(!string.IsNullOrEmpty(strTemp))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nID");
							}
						}
						else
						{
							oItem.m_nID = 0;
							List<int> columns;
							// spaceList is keyed by this row object, so each row gets its own
							// list, created at its first empty integer cell.
							if(spaceList.TryGetValue(oItem, out columns)){
								columns.Add(j);
							}else{
								columns = new List<int>();
								columns.Add(j);
								spaceList.Add(oItem, columns);
							}
						}
						break;
					case "Name":
						// This check is always true because j is already below anIndex.Count,
						// which equals keyTitles.Length.
						if(keyTitles.Length>j){
							oItem.m_strName = (strTemp);
						}
						break;
					case "Name_Note":
						if(keyTitles.Length>j){
							oItem.m_strName_Note = (strTemp);
						}
						break;
					case "IconBg":
						if(keyTitles.Length>j){
							oItem.m_strIconBg = (strTemp);
						}
						break;
					case "Icon":
						if(keyTitles.Length>j){
							oItem.m_strIcon = (strTemp);
						}
						break;
					case "Quality":
	                    if(strTemp.Length>0)
						{
							if(!int.TryParse(strTemp, out oItem.m_nQuality))
							{
								if(!string.IsNullOrEmpty(strTemp))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nQuality");
							}
						}
						else
						{
							oItem.m_nQuality = 0;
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
					case "Type":
	                    if(strTemp.Length>0)
						{
							if(!int.TryParse(strTemp, out oItem.m_nType))
							{
								if(!string.IsNullOrEmpty(strTemp))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nType");
							}
						}
						else
						{
							oItem.m_nType = 0;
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
					case "TimeType":
	                    if(strTemp.Length>0)
						{
							if(!int.TryParse(strTemp, out oItem.m_nTimeType))
							{
								if(!string.IsNullOrEmpty(strTemp))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nTimeType");
							}
						}
						else
						{
							oItem.m_nTimeType = 0;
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
					case "Time":
	                    if(strTemp.Length>0)
						{
							if(!int.TryParse(strTemp, out oItem.m_nTime))
							{
								if(!string.IsNullOrEmpty(strTemp))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nTime");
							}
						}
						else
						{
							oItem.m_nTime = 0;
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
					case "Attr":
						if(keyTitles.Length>j){
							oItem.m_strAttr = (strTemp);
						}
						break;
					case "AttrType":
	                    if(strTemp.Length>0)
						{
							if(!int.TryParse(strTemp, out oItem.m_nAttrType))
							{
								if(!string.IsNullOrEmpty(strTemp))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nAttrType");
							}
						}
						else
						{
							oItem.m_nAttrType = 0;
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
					case "ConditionDesc":
						if(keyTitles.Length>j){
							oItem.m_strConditionDesc = (strTemp);
						}
						break;
					case "ConditionDesce_Note":
						if(keyTitles.Length>j){
							oItem.m_strConditionDesce_Note = (strTemp);
						}
						break;
					case "ConditionType":
	                    if(strTemp.Length>0)
						{
							if(!int.TryParse(strTemp, out oItem.m_nConditionType))
							{
								if(!string.IsNullOrEmpty(strTemp))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nConditionType");
							}
						}
						else
						{
							oItem.m_nConditionType = 0;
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
					case "ConditionValue":
						if(keyTitles.Length>j){
							oItem.m_strConditionValue = (strTemp);
						}
						break;
					case "Broadcast":
	                    if(strTemp.Length>0)
						{
							if(!int.TryParse(strTemp, out oItem.m_nBroadcast))
							{
								if(!string.IsNullOrEmpty(strTemp))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nBroadcast");
							}
						}
						else
						{
							oItem.m_nBroadcast = 0;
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
					case "ItemId":
	                    if(strTemp.Length>0)
						{
							if(!int.TryParse(strTemp, out oItem.m_nItemId))
							{
								if(!string.IsNullOrEmpty(strTemp))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nItemId");
							}
						}
						else
						{
							oItem.m_nItemId = 0;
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
					case "ItemSource":
	                    if(strTemp.Length>0)
						{
							if(!int.TryParse(strTemp, out oItem.m_nItemSource))
							{
								if(!string.IsNullOrEmpty(strTemp))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nItemSource");
							}
						}
						else
						{
							oItem.m_nItemSource = 0;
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
					case "Charm":
	                    if(strTemp.Length>0)
						{
							if(!int.TryParse(strTemp, out oItem.m_nCharm))
							{
								if(!string.IsNullOrEmpty(strTemp))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nCharm");
							}
						}
						else
						{
							oItem.m_nCharm = 0;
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
					case "EffectName":
						if(keyTitles.Length>j){
							oItem.m_strEffectName = (strTemp);
						}
						break;
					case "NODEFINE":
						// The whole row is stored, not one cell. Each NODEFINE column stores the
						// same array again, and SaveToFile picks cells out by position.
						cellList[oItem] = vecDatas;
						break;
					}
				}
				
				// press the data
				if(!_AddItem(oItem.m_nID, oItem))
				{
					// A repeated ID ends the load here, including two rows with empty IDs, since
					// both get 0.
					textBytes = null;
					return false;
				}
			}
			
			// The line count includes the two header lines and any blank lines; the column count
			// is keyList's size, not the file's.
			LSLog.Log(LSLogTag.System,string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile, oVecLines.Count,keyList.Count));
			textBytes = null;
			return true;
		}
		
		/// <summary>
		/// Rebuilds the file from the loaded rows: the two header lines as read, then one line for
		/// each table entry in the dictionary's enumeration order. Blank source lines are not
		/// written back.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new System.Text.StringBuilder();
			sb.Append(oVecLines[0]);
			// AppendLine uses Environment.NewLine, while data rows end in "\r\n".
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (KeyValuePair<int,StrucCTblDesignnation> pair in m_hTblDesignnation)
			{
				StrucCTblDesignnation oItem = pair.Value;
                List<int> columns;
				bool find = spaceList.TryGetValue(oItem, out columns);

				// Each row gets exactly anIndex.Count cells, one per header position, so cells
				// past the last header are lost.
				for (int i = 0, count = anIndex.Count; i < count; i++) {
					if (find && columns.Contains(i)) {
						sb.Append("");
					} else {
						switch (anIndex[i]) {
						case "ID":
							sb.Append((oItem.m_nID).ToString ());
							break;
						case "Name":
							sb.Append((oItem.m_strName).ToString ());
							break;
						case "Name_Note":
							sb.Append((oItem.m_strName_Note).ToString ());
							break;
						case "IconBg":
							sb.Append((oItem.m_strIconBg).ToString ());
							break;
						case "Icon":
							sb.Append((oItem.m_strIcon).ToString ());
							break;
						case "Quality":
							sb.Append((oItem.m_nQuality).ToString ());
							break;
						case "Type":
							sb.Append((oItem.m_nType).ToString ());
							break;
						case "TimeType":
							sb.Append((oItem.m_nTimeType).ToString ());
							break;
						case "Time":
							sb.Append((oItem.m_nTime).ToString ());
							break;
						case "Attr":
							sb.Append((oItem.m_strAttr).ToString ());
							break;
						case "AttrType":
							sb.Append((oItem.m_nAttrType).ToString ());
							break;
						case "ConditionDesc":
							sb.Append((oItem.m_strConditionDesc).ToString ());
							break;
						case "ConditionDesce_Note":
							sb.Append((oItem.m_strConditionDesce_Note).ToString ());
							break;
						case "ConditionType":
							sb.Append((oItem.m_nConditionType).ToString ());
							break;
						case "ConditionValue":
							sb.Append((oItem.m_strConditionValue).ToString ());
							break;
						case "Broadcast":
							sb.Append((oItem.m_nBroadcast).ToString ());
							break;
						case "ItemId":
							sb.Append((oItem.m_nItemId).ToString ());
							break;
						case "ItemSource":
							sb.Append((oItem.m_nItemSource).ToString ());
							break;
						case "Charm":
							sb.Append((oItem.m_nCharm).ToString ());
							break;
						case "EffectName":
							sb.Append((oItem.m_strEffectName).ToString ());
							break;
						case "NODEFINE":
							string[] cells;
							// Writes the source cell at the same position; if the source row was
							// too short to have it, the cell stays empty.
							if (cellList.TryGetValue(oItem, out cells) && i < cells.Length) sb.Append(cells[i]);
							break;
						}
					}

					// Tabs go between cells and "\r\n" after the last, so with three headers a row
					// is written as a\tb\tc\r\n.
					if (i < anIndex.Count - 1) sb.Append("\t");
					else {
						sb.Append("\r\n");
					}
				}
			}
            // Clears read-only and other attributes so the overwrite below can succeed. This
            // is skipped if the file does not exist.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath,System.IO.FileAttributes.Normal);
        // false makes it overwrite rather than append. Encoding.Unicode writes UTF-16
        // little-endian with a byte-order mark, whatever the source's encoding was.
        System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath,false,System.Text.Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		
		/// <summary>
		/// Returns null for an ID that was not loaded; _AddItem relies on this to detect
		/// duplicates.
		/// </summary>
		public StrucCTblDesignnation Get(int nID)
		{
			if (m_hTblDesignnation.ContainsKey(nID))
				return m_hTblDesignnation[nID];				
			else
				return null;
		}
		
		/// <summary>
		/// Adds the row only if its ID is new. The (uint) cast in the log shows a negative ID as
		/// its unsigned value, so -1 prints as 4294967295.
		/// </summary>
		public bool _AddItem(int nID, StrucCTblDesignnation poItem)
		{
			if(Get(nID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile,(uint)nID));
				return false;
			}
			else
			{
				m_hTblDesignnation.Add(nID, poItem);
				return true;
			}		
		}
	}
}
