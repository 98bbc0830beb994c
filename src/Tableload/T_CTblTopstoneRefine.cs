/*
 * Loads a tab-separated table into m_hTblTopstoneRefine, where each Quality key holds a list of
 * rows, and can write it back. StrucCTblTopstoneRefine holds one row, and its Deserialize and
 * Serialize handle the same five fields in the same order. CTblTopstoneRefine takes bytes from a
 * bundle preload or from the table helper, maps header columns to keys and parses each row. A row
 * whose Quality is blank or 0 joins the group of the last non-zero Quality through the static
 * m_nLastKey. SaveToFile needs a prior LoadFromFile and writes such continuation rows with an
 * empty Quality cell.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;
using System;

namespace Tableload
{
//---------一行数据---------
[Serializable]
public class StrucCTblTopstoneRefine
{
	//品质	
	public int m_nQuality;
	//精炼等级	
	public int m_nRefineLevel;
	//消耗道具	
	public string m_strConsumeItem;

	//需求碎片	
	public int m_nFragCount;

	//成功率	
	public int m_nRatio;

	
	/// <summary>
	/// Every field starts at 0 or an empty string, so a column missing from the file keeps that
	/// value, and ConsumeItem is never null when SaveToFile calls ToString on it.
	/// </summary>
	public StrucCTblTopstoneRefine()
	{
		m_nQuality = 0;//品质	
		m_nRefineLevel = 0;//精炼等级	
		m_strConsumeItem = "";//消耗道具	
		m_nFragCount = 0;//需求碎片	
		m_nRatio = 0;//成功率
	}		
  	
	/// <summary>
	/// Reads the fields in exactly the order Serialize writes them: Quality, RefineLevel,
	/// ConsumeItem, FragCount, Ratio. Changing one side without the other misreads every field
	/// after the change.
	/// </summary>
	public void Deserialize(BinaryReader br)
	{
		m_nQuality = br.ReadInt32();//品质
		m_nRefineLevel = br.ReadInt32();//精炼等级
		m_strConsumeItem = GameData.DataUtil.ReadString(br);//消耗道具
		m_nFragCount = br.ReadInt32();//需求碎片
		m_nRatio = br.ReadInt32();//成功率
	}
	
	public void Serialize(BinaryWriter bw)  
	{
		bw.Write(m_nQuality);//品质
		bw.Write(m_nRefineLevel);//精炼等级
		GameData.DataUtil.Write(bw,m_strConsumeItem);//消耗道具
		bw.Write(m_nFragCount);//需求碎片
		bw.Write(m_nRatio);//成功率
	}
}
public class CTblTopstoneRefine
{
	/// <summary>
	/// Bytes cached by PreLoadFileBundle for the next LoadFromFile, which sets them back to null
	/// when it ends.
	/// </summary>
	private byte[] textBytes;

	/// <summary>
	/// Fetches the table bundle for the area asynchronously; LoadFromFile uses the bytes only if it
	/// runs after this callback.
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
		m_hTblTopstoneRefine.Clear();
		anIndex.Clear();
		// m_nLastKey is static and shared by every instance, so resetting it here ties
		// continuation rows only to groups of this load.
		m_nLastKey = 0;
		spaceList.Clear();
		cellList.Clear();
		oVecLines = new List<string>();
		var _path = m_strFile.Replace("$area$", area);
		// Only a load that fetches its own bytes sets filePath: with path "out/", Substring(9)
		// drops "gamedata/" and gives "out/tbdata/table/topstonerefine.txt".
		if (textBytes == null)
		{
			textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,_path);
			filePath = path + _path.Substring(9) + ".txt";
		}
					  
		if (textBytes == null)
			return false;
		
		Stream ms = new MemoryStream(textBytes);
		StreamReader sr = new StreamReader(ms);
		var strLine = sr.ReadLine();
		oVecLines.Add(strLine);
		while (strLine!=null)
		{
			strLine = sr.ReadLine();
			if (strLine!=null && string.IsNullOrEmpty(strLine.Trim()))
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
   	 		if (strLine!=null)
				oVecLines.Add(strLine);
		}  
		sr.Close();
		
		// Header names come from the second line; a count that differs from keyList is only
		// logged.
		string[] kk = oVecLines[1].Split('\t');
		if (kk.Length != keyList.Count)
		{
			LSLog.Log(LSLogTag.LogConfig, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}

		for (uint i = 0; i < kk.Length; i++)
		{
			var k = kk[i];
			if (!keyList.Contains(k))
			{
				LSLog.Log(LSLogTag.LogConfig, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, kk[i]));
				k = "NODEFINE";
			}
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
			StrucCTblTopstoneRefine poItem = new StrucCTblTopstoneRefine();
			
			for (int idx = 0, count = strFields.Length; idx < count; idx++)
			{
				string strField = strFields[idx];
				// Cells beyond the header's column count are ignored and are not written back.
				if (idx > anIndex.Count-1){
					continue;
				}
				switch(anIndex[idx])
				{
// An empty Quality cell sets 0 and is recorded in spaceList; _AddItem then replaces that 0 with
// the previous group's key. A cell that fails to parse also leaves 0 after logging, so that row
// joins the previous group too.
case "Quality":
                    	if (strField.Length > 0)
                    	{
                        	if (!int.TryParse(strField, out poItem.m_nQuality))
                        	{
                            	if (!string.IsNullOrEmpty(strField))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nQuality");
                        	}
                    	}else{
                    		poItem.m_nQuality = 0;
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
case "RefineLevel":
                    	if (strField.Length > 0)
                    	{
                        	if (!int.TryParse(strField, out poItem.m_nRefineLevel))
                        	{
                            	if (!string.IsNullOrEmpty(strField))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nRefineLevel");
                        	}
                    	}else{
                    		poItem.m_nRefineLevel = 0;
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
case "ConsumeItem":
                		if (kk.Length > idx)
                		{
                        	poItem.m_strConsumeItem = (strField);
                    	}
break;
case "FragCount":
                    	if (strField.Length > 0)
                    	{
                        	if (!int.TryParse(strField, out poItem.m_nFragCount))
                        	{
                            	if (!string.IsNullOrEmpty(strField))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nFragCount");
                        	}
                    	}else{
                    		poItem.m_nFragCount = 0;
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
case "Ratio":
                    	if (strField.Length > 0)
                    	{
                        	if (!int.TryParse(strField, out poItem.m_nRatio))
                        	{
                            	if (!string.IsNullOrEmpty(strField))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nRatio");
                        	}
                    	}else{
                    		poItem.m_nRatio = 0;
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
case "NODEFINE":
					// The whole row array is stored, so SaveToFile can write each unknown column
					// from its own index.
					cellList[poItem] = strFields;
break;
				}
			}
			
			//check value
			if(!_AddItem ( poItem.m_nQuality, poItem)){
				// On a failed add the load stops with false, and groups added so far stay in the
				// table.
				textBytes = null;
				return false;				
			}
		}
		LSLog.Log(LSLogTag.LogConfig, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
		textBytes = null;
		
		return true;
	}
	
	/// <summary>
	/// Writes the two stored header lines, then every row of every group, one line per row, with
	/// tabs between columns and \r\n at the end.
	/// </summary>
	public void SaveToFile()
	{
		if(string.IsNullOrEmpty(filePath))return;

		sb = new StringBuilder();
		sb.Append(oVecLines[0]);//key
		sb.AppendLine();
		sb.Append(oVecLines[1]);//description
		sb.AppendLine();
		
		foreach(KeyValuePair<int, List<StrucCTblTopstoneRefine>> entry in m_hTblTopstoneRefine)
		{
			for(int i =0; i < entry.Value.Count; ++i)
			{
				StrucCTblTopstoneRefine poItem = entry.Value[i];
				
				List<int> _lct;
				bool _next = spaceList.TryGetValue(poItem, out _lct);
				for (int idx = 0, count = anIndex.Count; idx < count; idx++)
				{
					// Recorded blank cells are written empty, except column 0 of a group's first
					// row. Example: rows with Quality 3, blank, blank come back with 3 on the
					// first line and an empty Quality cell on the next two.
					if ((i != 0 || idx != 0) && _next && _lct.Contains(idx)){
						sb.Append("");
					}else{
						switch(anIndex[idx])
						{
case "Quality":
            					// Only a group's first row writes Quality; later rows, whose
            					// m_nQuality was set to the group key on load, leave the cell
            					// empty, so an explicit 0 in the file is also saved as empty.
            					if(i == 0)
								{
								sb.Append(poItem.m_nQuality.ToString());
								}
break;
case "RefineLevel":
            				sb.Append(poItem.m_nRefineLevel.ToString());
break;
case "ConsumeItem":
            				sb.Append(poItem.m_strConsumeItem.ToString());
break;
case "FragCount":
            				sb.Append(poItem.m_nFragCount.ToString());
break;
case "Ratio":
            				sb.Append(poItem.m_nRatio.ToString());
break;
case "NODEFINE":
						string[] cells;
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
		}
		
		// Clears read-only before overwriting; Encoding.Unicode writes UTF-16 little-endian with a
		// byte order mark.
		if (File.Exists(filePath)) File.SetAttributes( filePath, FileAttributes.Normal);
		StreamWriter output = new StreamWriter(filePath,false,System.Text.Encoding.Unicode);
		output.Write(sb);
		output.Close();
		output.Dispose();
	}
	
	/// <summary>
	/// Returns the whole row list for this Quality, or null if no group has it.
	/// </summary>
	public List<StrucCTblTopstoneRefine> Get(int nQuality)
	{
		if (m_hTblTopstoneRefine.ContainsKey(nQuality))
			return m_hTblTopstoneRefine[nQuality];
		return null;
	}
	
	/// <summary>
	/// A zero key appends poItem to the group of m_nLastKey and rewrites its m_nQuality to that
	/// key; a zero with no earlier group fails. A non-zero key must be new: it starts a fresh group
	/// and becomes m_nLastKey, so a Quality that reappears after another group is reported as
	/// repeated.
	/// </summary>
	public bool _AddItem ( int nQuality, StrucCTblTopstoneRefine poItem )
	{		
		if(nQuality == 0)
		{
			nQuality = m_nLastKey;
			if (nQuality == 0)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null",m_strFile));
				return false;
			}
			poItem.m_nQuality = nQuality;

			Get (nQuality).Add(poItem);
			return true;
		}

		if ( Get(nQuality) != null )
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality:{1} is repeated!",m_strFile, nQuality));
			return false;
		}
		
		List<StrucCTblTopstoneRefine> oTblTopstoneRefine = new List<StrucCTblTopstoneRefine>();
		oTblTopstoneRefine.Add(poItem);
		m_hTblTopstoneRefine.Add ( nQuality, oTblTopstoneRefine );
		m_nLastKey = nQuality;
		return true;
	}
	/// <summary>
	/// Rows grouped by Quality, each list in file order.
	/// </summary>
	public Dictionary<int,List<StrucCTblTopstoneRefine>> m_hTblTopstoneRefine = new Dictionary<int, List<StrucCTblTopstoneRefine>>();
	private Dictionary<int,string> anIndex = new Dictionary<int, string>();
	/// <summary>
	/// Keyed by row object, since the row class does not override equality; holds the indexes of
	/// number columns that were blank in the file.
	/// </summary>
	private Dictionary<StrucCTblTopstoneRefine, List<int>> spaceList = new Dictionary<StrucCTblTopstoneRefine, List<int>>();
	// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	private Dictionary<StrucCTblTopstoneRefine, string[]> cellList = new Dictionary<StrucCTblTopstoneRefine, string[]>();
	public static string m_strFile = "gamedata/tbdata/table/topstonerefine";
	/// <summary>
	/// Static and reset by LoadFromFile, so a leading zero-key row fails the load.
	/// </summary>
	public static int m_nLastKey = 0;
	/// <summary>
	/// Column names this class parses; any other header name becomes NODEFINE.
	/// </summary>
	public List<string> keyList = new List<string>(){"Quality","RefineLevel","ConsumeItem","FragCount","Ratio"};

	private string filePath;
	private List<string> oVecLines;
	public StringBuilder sb;
}
}
