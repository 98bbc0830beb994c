/*
 * Loads a tab-separated table into m_hTblTopstone keyed by ItemID, and can write it back to a text
 * file. The bytes come either from PreLoadFileBundle, which caches them in textBytes for the next
 * LoadFromFile, or from the table helper inside LoadFromFile itself. LoadFromFile maps each header
 * column to a known key or NODEFINE in anIndex and parses every later non-blank row into a
 * StrucCTblTopstone. While parsing it records blank number cells in spaceList and unknown-column
 * rows in cellList. SaveToFile reads oVecLines, anIndex, spaceList and cellList as that load left
 * them, so it needs a prior LoadFromFile; Get reads the resulting table.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;
using System;

namespace Tableload
{
public class CTblTopstone
{
	/// <summary>
	/// Bytes of the table text, filled by the bundle callback or by LoadFromFile and set back to
	/// null when a load ends, so each preload serves one load only.
	/// </summary>
	private byte[] textBytes;

	/// <summary>
	/// Replaces $area$ in the table path with area and loads the bundle asynchronously; the
	/// callback stores the bytes and then reports m_strFile, not the replaced path. LoadFromFile
	/// uses these bytes only if it runs after the callback.
	/// </summary>
	public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
	{
		string _path = m_strFile.Replace("$area$", area);
		tablemgr.Instance.tableHelper.LoadBundleFileAsync(_path, (_bytes) =>
		{
			textBytes = _bytes;
			if (callback != null)
				callback(m_strFile);
		});
	}
	
	public bool LoadFromFile(string path = "", string area = "land")
	{		
		// Every load starts from empty tables, so rows from an earlier load never carry over.
		m_hTblTopstone.Clear();
		anIndex.Clear();
		spaceList.Clear();
		cellList.Clear();
		oVecLines = new List<string>();
		var _path = m_strFile.Replace("$area$", area);
		// Bytes are fetched here only when no preload supplied them, and only then is filePath
		// set; after a bundle preload filePath keeps its earlier value, which is null on a first
		// load, and SaveToFile then writes nothing.
		if (textBytes == null)
		{
			textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,_path);
			// Substring(9) drops the leading "gamedata/", so with path "out/" the save target
			// becomes "out/tbdata/table/topstone.txt".
			filePath = path + _path.Substring(9) + ".txt";
		}
					  
		if (textBytes == null)
			return false;
		
		Stream ms = new MemoryStream(textBytes);
		StreamReader sr = new StreamReader(ms);
		// The first line is stored even if it is null; later lines are stored only while non-null,
		// so oVecLines keeps the file's lines in order for SaveToFile.
		var strLine = sr.ReadLine();
		oVecLines.Add(strLine);
		while (strLine!=null)
		{
			strLine = sr.ReadLine();
			// Blank rows are reported and still kept, but not parsed as items.
			if (strLine!=null && string.IsNullOrEmpty(strLine.Trim()))
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
   	 		if (strLine!=null)
				oVecLines.Add(strLine);
		}  
		sr.Close();
		
		// Column names come from the second line, index 1; a count that differs from keyList is
		// only logged and the load goes on.
		string[] kk = oVecLines[1].Split('\t');
		if (kk.Length != keyList.Count)
		{
			LSLog.Log(LSLogTag.LogConfig, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}

		// anIndex maps each column position to its key name, so both the parser and SaveToFile
		// walk columns by position.
		for (uint i = 0; i < kk.Length; i++)
		{
			var k = kk[i];
			if (!keyList.Contains(k))
			{
				LSLog.Log(LSLogTag.LogConfig, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, kk[i]));
				// Unknown columns are mapped to NODEFINE so their cells are kept on load and written
				// back on save.
				k = "NODEFINE";
			}
			// anIndex is cleared at the start of each load.
			if (anIndex.ContainsKey((int)i))
			{   
				anIndex[(int)i] = k;
			} else {
				anIndex.Add((int)i,k);
			}
		}
		//First two rows are Key and Remark
		for (uint i = 2; i < oVecLines.Count; i++)
		{
			if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
			    continue;
			string[] strFields = oVecLines[(int)i].Split('\t');
			StrucCTblTopstone poItem = new StrucCTblTopstone();
			
			for (int idx = 0, count = strFields.Length; idx < count; idx++)
			{
				string strField = strFields[idx];
				// Cells beyond the header's column count are ignored, so extra trailing cells in a
				// row are dropped and not written back.
				if (idx > anIndex.Count-1){
					continue;
				}
				switch(anIndex[idx])
				{
// Number columns: a non-empty cell is parsed, and a failed parse logs the error and leaves 0 as
// TryParse sets it. An empty cell sets 0 and adds this column index to the item's spaceList entry,
// so SaveToFile writes the cell empty instead of "0".
case "ItemID":
                    	if (strField.Length > 0)
                    	{
                        	if (!int.TryParse(strField, out poItem.m_nItemID))
                        	{
                            	if (!string.IsNullOrEmpty(strField))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nItemID");
                        	}
                    	}else{
                    		poItem.m_nItemID = 0;
                    		List<int> _lct;
                    		if (spaceList.TryGetValue(poItem, out _lct)){
                    			_lct.Add(idx);
                    		}else{
                    			_lct = new List<int>();
                    			_lct.Add(idx);
                    			spaceList.Add(poItem, _lct);
                    		}	                   		
 						}
break;
// Text columns copy the cell as it stands, empty cells included.
case "Name":
                		if (kk.Length > idx)
                		{
                        	poItem.m_strName = (strField);
                    	}
break;
case "Desc":
                		if (kk.Length > idx)
                		{
                        	poItem.m_strDesc = (strField);
                    	}
break;
case "Type":
                    	if (strField.Length > 0)
                    	{
                        	if (!int.TryParse(strField, out poItem.m_nType))
                        	{
                            	if (!string.IsNullOrEmpty(strField))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nType");
                        	}
                    	}else{
                    		poItem.m_nType = 0;
                    		List<int> _lct;
                    		if (spaceList.TryGetValue(poItem, out _lct)){
                    			_lct.Add(idx);
                    		}else{
                    			_lct = new List<int>();
                    			_lct.Add(idx);
                    			spaceList.Add(poItem, _lct);
                    		}	                   		
 						}
break;
case "MaxLevel":
                    	if (strField.Length > 0)
                    	{
                        	if (!int.TryParse(strField, out poItem.m_nMaxLevel))
                        	{
                            	if (!string.IsNullOrEmpty(strField))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nMaxLevel");
                        	}
                    	}else{
                    		poItem.m_nMaxLevel = 0;
                    		List<int> _lct;
                    		if (spaceList.TryGetValue(poItem, out _lct)){
                    			_lct.Add(idx);
                    		}else{
                    			_lct = new List<int>();
                    			_lct.Add(idx);
                    			spaceList.Add(poItem, _lct);
                    		}	                   		
 						}
break;
case "BaseAttr":
                		if (kk.Length > idx)
                		{
                        	poItem.m_strBaseAttr = (strField);
                    	}
break;
case "AddAttr":
                		if (kk.Length > idx)
                		{
                        	poItem.m_strAddAttr = (strField);
                    	}
break;
case "Best":
                    	if (strField.Length > 0)
                    	{
                        	if (!int.TryParse(strField, out poItem.m_nBest))
                        	{
                            	if (!string.IsNullOrEmpty(strField))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nBest");
                        	}
                    	}else{
                    		poItem.m_nBest = 0;
                    		List<int> _lct;
                    		if (spaceList.TryGetValue(poItem, out _lct)){
                    			_lct.Add(idx);
                    		}else{
                    			_lct = new List<int>();
                    			_lct.Add(idx);
                    			spaceList.Add(poItem, _lct);
                    		}	                   		
 						}
break;
case "BestIcon":
                		if (kk.Length > idx)
                		{
                        	poItem.m_strBestIcon = (strField);
                    	}
break;
case "FragID":
                    	if (strField.Length > 0)
                    	{
                        	if (!int.TryParse(strField, out poItem.m_nFragID))
                        	{
                            	if (!string.IsNullOrEmpty(strField))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nFragID");
                        	}
                    	}else{
                    		poItem.m_nFragID = 0;
                    		List<int> _lct;
                    		if (spaceList.TryGetValue(poItem, out _lct)){
                    			_lct.Add(idx);
                    		}else{
                    			_lct = new List<int>();
                    			_lct.Add(idx);
                    			spaceList.Add(poItem, _lct);
                    		}	                   		
 						}
break;
case "ResetItem":
                		if (kk.Length > idx)
                		{
                        	poItem.m_strResetItem = (strField);
                    	}
break;
case "NODEFINE":
					// The whole row array is stored, so each unknown column later reads its own
					// cell from it by index.
					cellList[poItem] = strFields;
break;
				}
			}
			
			//check value
			if(!_AddItem ( poItem.m_nItemID, poItem)){
				// On a repeated key the load stops with false, and rows added before it stay in
				// m_hTblTopstone.
				textBytes = null;
				return false;				
			}
		}
		LSLog.Log(LSLogTag.LogConfig, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
		textBytes = null;
		
		return true;
	}
	
	/// <summary>
	/// Writes the two stored header lines, then one line per item in the table's enumeration order;
	/// blank rows of the file are not written back. Each item writes every column in anIndex order,
	/// empty where spaceList recorded a blank cell, with tabs between columns and \r\n after the
	/// last.
	/// </summary>
	public void SaveToFile()
	{
		if(string.IsNullOrEmpty(filePath))return;

		sb = new StringBuilder();
		// The header lines end with AppendLine, which uses Environment.NewLine, while data rows
		// end with \r\n.
		sb.Append(oVecLines[0]);//key
		sb.AppendLine();
		sb.Append(oVecLines[1]);//description
		sb.AppendLine();
		
		foreach(KeyValuePair<int, StrucCTblTopstone> entry in m_hTblTopstone)
		{
			StrucCTblTopstone poItem = entry.Value;
			
			List<int> _lct;
			bool _next = spaceList.TryGetValue(poItem, out _lct);
			for (int idx = 0, count = anIndex.Count; idx < count; idx++)
			{
				if (_next && _lct.Contains(idx)){
					sb.Append("");
				}else{
					switch(anIndex[idx])
					{
case "ItemID":
            				sb.Append(poItem.m_nItemID.ToString());
break;
case "Name":
            				sb.Append(poItem.m_strName.ToString());
break;
case "Desc":
            				sb.Append(poItem.m_strDesc.ToString());
break;
case "Type":
            				sb.Append(poItem.m_nType.ToString());
break;
case "MaxLevel":
            				sb.Append(poItem.m_nMaxLevel.ToString());
break;
case "BaseAttr":
            				sb.Append(poItem.m_strBaseAttr.ToString());
break;
case "AddAttr":
            				sb.Append(poItem.m_strAddAttr.ToString());
break;
case "Best":
            				sb.Append(poItem.m_nBest.ToString());
break;
case "BestIcon":
            				sb.Append(poItem.m_strBestIcon.ToString());
break;
case "FragID":
            				sb.Append(poItem.m_nFragID.ToString());
break;
case "ResetItem":
            				sb.Append(poItem.m_strResetItem.ToString());
break;
case "NODEFINE":
						string[] cells;
						// A row shorter than this column index writes nothing for it.
						if (cellList.TryGetValue(poItem, out cells) && idx < cells.Length) sb.Append(cells[idx]);
break;
					}
				}
				if(idx<anIndex.Count-1)
					sb.Append("\t");
				else
                 	sb.Append("\r\n");
			}
		}
		// The read-only attribute is cleared so StreamWriter can overwrite the file;
		// Encoding.Unicode writes UTF-16 little-endian with a byte order mark.
		if (File.Exists(filePath)) File.SetAttributes( filePath, FileAttributes.Normal);
		StreamWriter output = new StreamWriter(filePath,false,System.Text.Encoding.Unicode);
		output.Write(sb);
		output.Close();
		output.Dispose();
	}
	
	/// <summary>
	/// Returns the item for this ItemID, or null when none was loaded.
	/// </summary>
	public StrucCTblTopstone Get(int nItemID)
	{
		if (m_hTblTopstone.ContainsKey(nItemID))
			return m_hTblTopstone[nItemID];
		return null;
	}
	
	/// <summary>
	/// Adds poItem under nItemID and returns true; a key already present logs an error and returns
	/// false, keeping the earlier item. Two rows with an empty ItemID both use key 0 and collide
	/// the same way.
	/// </summary>
	public bool _AddItem ( int nItemID, StrucCTblTopstone poItem )
	{		
		if ( Get(nItemID) != null )
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID {1} repeat",m_strFile,(uint)nItemID));
			return false;
		}
		
		m_hTblTopstone.Add ( nItemID, poItem );
		return true;
	}
	/// <summary>
	/// Loaded rows by ItemID, filled by LoadFromFile through _AddItem.
	/// </summary>
	public Dictionary<int, StrucCTblTopstone> m_hTblTopstone = new Dictionary<int, StrucCTblTopstone>();
	/// <summary>
	/// Column position to key name, or NODEFINE for a header name not in keyList.
	/// </summary>
	private Dictionary<int,string> anIndex = new Dictionary<int, string>();
	/// <summary>
	/// For each item, the indexes of its number columns that were empty in the file.
	/// </summary>
	private Dictionary<StrucCTblTopstone, List<int>> spaceList = new Dictionary<StrucCTblTopstone, List<int>>();
	// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	private Dictionary<StrucCTblTopstone, string[]> cellList = new Dictionary<StrucCTblTopstone, string[]>();
	public static string m_strFile = "gamedata/tbdata/table/topstone";
	/// <summary>
	/// Column names this class parses; any other header name becomes NODEFINE.
	/// </summary>
	public List<string> keyList = new List<string>(){"ItemID","Name","Desc","Type","MaxLevel","BaseAttr","AddAttr","Best","BestIcon","FragID","ResetItem"};

	/// <summary>
	/// Save target, set only by a LoadFromFile that fetched its own bytes.
	/// </summary>
	private string filePath;
	private List<string> oVecLines;
	public StringBuilder sb;
}
}
