/*
 * Loads the town NPC menu table, tab-separated text with two header rows, into lists of menu rows
 * grouped by ID, and can write them back. A row with a blank ID joins the group of the nearest
 * explicit ID above it, tracked through the static m_nLastKey, and SaveToFile writes such rows
 * with a blank ID again. The bytes come from PreLoadFileBundle or are read by LoadFromFile. Blank
 * integer cells and unrecognised columns are kept in side tables for the save, so saving needs a
 * prior load. StrucCTblTownNpcMenu is the row record, with binary read and write in a fixed field
 * order.
 */
namespace Tableload{

using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

public class CTblTownNpcMenu
{
	/// <summary>
	/// ID to its rows in file order; the first entry is the row that carried the ID, and later ones
	/// had a blank ID.
	/// </summary>
	public Dictionary<int,List<StrucCTblTownNpcMenu>> m_hTblTownNpcMenu = new Dictionary<int,List<StrucCTblTownNpcMenu>>();
	/// <summary>
	/// Column position to header key, or NODEFINE for a header not in keyList.
	/// </summary>
	private Dictionary<int,string> anIndex  = new Dictionary<int,string>(); 
	//键,行列，空格起始列位置
	private Dictionary<StrucCTblTownNpcMenu,List<int>> spaceList = new Dictionary<StrucCTblTownNpcMenu,List<int>>();
	// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	private Dictionary<StrucCTblTownNpcMenu,string[]> cellList = new Dictionary<StrucCTblTownNpcMenu,string[]>();
	/// <summary>
	/// Save target, set only when LoadFromFile reads the text itself.
	/// </summary>
	private string filePath;
	/// <summary>
	/// All file lines; SaveToFile copies indices 0 and 1.
	/// </summary>
	private List<string> oVecLines;
	public StringBuilder sb;
	public List<string> keyList = new List<string>(){"ID","MenuID","SortId","BtnName","BtnIcon","FunType","Param","Condition","OpenTimes","Desc"};
	public static string m_strFile = "gamedata/tbdata/table/town_npc_menu";
	/// <summary>
	/// Static, so it is shared between instances; LoadFromFile resets it, so a file whose first
	/// row has a blank ID fails to load.
	/// </summary>
	public static int m_nLastKey = 0;
	
	/// <summary>
	/// Pending bytes from PreLoadFileBundle or LoadTableTxt, cleared when a load finishes or aborts
	/// on a bad ID.
	/// </summary>
	private byte[] textBytes;
	
	/// <summary>
	/// Keeps asynchronously fetched bytes for the next LoadFromFile, then calls back with
	/// m_strFile; LoadFromFile should run after the callback.
	/// </summary>
	public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
	{
		var bundleFile = m_strFile.Replace("$area$", area);
		tablemgr.Instance.tableHelper.LoadBundleFileAsync(bundleFile, (byte[] bytes) => {
			textBytes = bytes;
			if (callback != null) callback(m_strFile);
		});
	}
	
	public bool LoadFromFile(string path="",string area = "land")
	{
		m_hTblTownNpcMenu.Clear();
		anIndex.Clear();
		// Resetting the static key stops a blank first row from joining a group left by an earlier
		// load or by another instance.
		m_nLastKey = 0;
		spaceList.Clear();
		cellList.Clear();
		oVecLines = new List<string>();
		string filename = m_strFile.Replace("$area$", area);

		if (textBytes == null)
		{
			textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
			// Substring(9) drops "gamedata/", giving path + "tbdata/table/town_npc_menu.txt".
			filePath = path + filename.Substring(9) + ".txt";
		}

		if (textBytes == null)
			return false;

		Stream objstream = new MemoryStream(textBytes);
		StreamReader objReader = new StreamReader(objstream);
		string oneLine = objReader.ReadLine();
		oVecLines.Add(oneLine);
		while( oneLine!= null)
		{
			oneLine =objReader.ReadLine();
			// Blank lines are logged with their 1-based row number but still stored; the parse
			// loop skips them.
			if(oneLine != null && string.IsNullOrEmpty(oneLine.Trim()))
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count + 1);
			if(oneLine!=null)
				oVecLines.Add(oneLine);
		}			
		objReader.Close();
		//判断列数是否和Load的一致
		//设置index
		string[] keys = oVecLines[1].Split((char)0x09);
		//判断列数是否正确，无特殊列则等于sm_nCount,如sm_nCount = 3,键值 1	2 	3  这样等于3(*有新加列要考Load)  如果含特殊列如 1	2	 	 则为3 + 1
		if(keys.Length != keyList.Count)
		{
			LSLog.Log(LSLogTag.Config,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
		}

		for(int i = 0;i < keys.Length;++i)
		{
			string strKey = keys[i];
			if(!keyList.Contains(strKey))
			{
				LSLog.Log(LSLogTag.Config,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile,keys[i]));
				// Unmapped headers load as NODEFINE; their cells are kept and written back on save.
				strKey = "NODEFINE";
			}

			if(anIndex.ContainsKey(i))
				anIndex[i] = strKey;
			else
				anIndex.Add(i,strKey);
		}
		//读数据	2起止行
		for(int nRow = 2; nRow < oVecLines.Count;++nRow)
		{
			if (string.IsNullOrEmpty(oVecLines[nRow].Trim()))
			    continue;
			string[] values = oVecLines[nRow].Split((char)0x09);
			StrucCTblTownNpcMenu m_oItem = new StrucCTblTownNpcMenu();
			for(int nCol = 0;nCol < values.Length;++nCol)
			{
				string value = values[nCol];
				// Cells beyond the header's column count are ignored and are lost on save.
				if (nCol > (anIndex.Count - 1))
				{
					continue;
				}
				switch(anIndex[nCol])
				{
				case "ID":
				{
					// An empty ID stores 0 and notes the column in spaceList, and _AddItem then
					// reads 0 as "continue the last group". A cell of "0" or an unparsable ID also
					// ends as 0 and is handled the same way.
					if(value.Length>0)
					{
					if(!Int32.TryParse(value,out m_oItem.m_nID))
					{ 
							//非法的值
							if(!String.IsNullOrEmpty(value))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nRow + 1,"nID");
					}}
						else
						{
							m_oItem.m_nID = 0;
							//记录空格起始列列位置
							List<int> oVec;
							if(spaceList.TryGetValue(m_oItem,out oVec))
								oVec.Add(nCol);
							else
							{
								oVec =  new List<int>();
								oVec.Add(nCol);
								spaceList.Add(m_oItem,oVec);
							}
						}
					}
				break;
				case "MenuID":
				{
					// As with every integer column here, an empty cell loads as 0 and is saved
					// blank through spaceList; a non-numeric cell is logged, loads as 0 and is
					// saved as 0.
					if(value.Length>0)
					{
					if(!Int32.TryParse(value,out m_oItem.m_nMenuID))
					{ 
							//非法的值
							if(!String.IsNullOrEmpty(value))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nRow + 1,"nMenuID");
					}}
						else
						{
							m_oItem.m_nMenuID = 0;
							//记录空格起始列列位置
							List<int> oVec;
							if(spaceList.TryGetValue(m_oItem,out oVec))
								oVec.Add(nCol);
							else
							{
								oVec =  new List<int>();
								oVec.Add(nCol);
								spaceList.Add(m_oItem,oVec);
							}
						}
					}
				break;
				case "SortId":
				{
					if(value.Length>0)
					{
					if(!Int32.TryParse(value,out m_oItem.m_nSortId))
					{ 
							//非法的值
							if(!String.IsNullOrEmpty(value))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nRow + 1,"nSortId");
					}}
						else
						{
							m_oItem.m_nSortId = 0;
							//记录空格起始列列位置
							List<int> oVec;
							if(spaceList.TryGetValue(m_oItem,out oVec))
								oVec.Add(nCol);
							else
							{
								oVec =  new List<int>();
								oVec.Add(nCol);
								spaceList.Add(m_oItem,oVec);
							}
						}
					}
				break;
				case "BtnName":
					if(keys.Length > nCol)
					{
						m_oItem.m_strBtnName = value;
					}
					break;
				case "BtnIcon":
					if(keys.Length > nCol)
					{
						m_oItem.m_strBtnIcon = value;
					}
					break;
				case "FunType":
				{
					if(value.Length>0)
					{
					if(!Int32.TryParse(value,out m_oItem.m_nFunType))
					{ 
							//非法的值
							if(!String.IsNullOrEmpty(value))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nRow + 1,"nFunType");
					}}
						else
						{
							m_oItem.m_nFunType = 0;
							//记录空格起始列列位置
							List<int> oVec;
							if(spaceList.TryGetValue(m_oItem,out oVec))
								oVec.Add(nCol);
							else
							{
								oVec =  new List<int>();
								oVec.Add(nCol);
								spaceList.Add(m_oItem,oVec);
							}
						}
					}
				break;
				case "Param":
				{
					if(value.Length>0)
					{
					if(!Int32.TryParse(value,out m_oItem.m_nParam))
					{ 
							//非法的值
							if(!String.IsNullOrEmpty(value))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nRow + 1,"nParam");
					}}
						else
						{
							m_oItem.m_nParam = 0;
							//记录空格起始列列位置
							List<int> oVec;
							if(spaceList.TryGetValue(m_oItem,out oVec))
								oVec.Add(nCol);
							else
							{
								oVec =  new List<int>();
								oVec.Add(nCol);
								spaceList.Add(m_oItem,oVec);
							}
						}
					}
				break;
				case "Condition":
					if(keys.Length > nCol)
					{
						m_oItem.m_strCondition = value;
					}
					break;
				case "OpenTimes":
				{
					if(value.Length>0)
					{
					if(!Int32.TryParse(value,out m_oItem.m_nOpenTimes))
					{ 
							//非法的值
							if(!String.IsNullOrEmpty(value))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nRow + 1,"nOpenTimes");
					}}
						else
						{
							m_oItem.m_nOpenTimes = 0;
							//记录空格起始列列位置
							List<int> oVec;
							if(spaceList.TryGetValue(m_oItem,out oVec))
								oVec.Add(nCol);
							else
							{
								oVec =  new List<int>();
								oVec.Add(nCol);
								spaceList.Add(m_oItem,oVec);
							}
						}
					}
				break;
				case "Desc":
					if(keys.Length > nCol)
					{
						m_oItem.m_strDesc = value;
					}
					break;
				case "NODEFINE":
					// The full row is kept for NODEFINE columns, and the save writes cells[j] for
					// each such column j.
					cellList[m_oItem] = values;
					break;
				}
			}
			// Any failure aborts the whole load and leaves the groups added so far in place.
			if(_AddItem(m_oItem.m_nID,m_oItem)==false)
			{
				textBytes = null;
				return false;
			}
		}

		// The line count includes both header rows.
		LSLog.Log(LSLogTag.Config,string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile,oVecLines.Count,keyList.Count));
		textBytes = null;
		return true;
	}
		
	/// <summary>
	/// Needs a prior LoadFromFile to fill oVecLines and anIndex, and returns at once while filePath
	/// is unset.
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
		foreach (var oItem in m_hTblTownNpcMenu)
		{
			// A group's rows are written one after another: the ID-carrying row first, then its
			// blank-ID followers.
			for(int i = 0; i < oItem.Value.Count; ++i)
			{
				StrucCTblTownNpcMenu oValue = oItem.Value[i];
				List<int> oVec;
				bool bContains = spaceList.TryGetValue(oValue,out oVec);
				for(int j = 0, max = anIndex.Count;j< max;++j)
				{
					// The first cell of a group's first row always goes through the switch, so its
					// ID is written even if spaceList lists that column. Other cells listed in
					// spaceList go out blank.
					if ((i != 0 || j != 0) && bContains && oVec.Contains(j))
					{
						sb.Append("");
					}
					else
					{
						switch(anIndex[j])
							{
					case "ID":
						// Only a group's first row writes the ID and followers write it blank.
						// Rows 5, blank, blank load as group 5 with three rows and save back as 5,
						// blank, blank.
						if (i == 0)
							sb.Append(oValue.m_nID.ToString());
						else
							sb.Append("");
					break;
						case "MenuID":
						sb.Append(oValue.m_nMenuID.ToString());
					break;
						case "SortId":
						sb.Append(oValue.m_nSortId.ToString());
					break;
						case "BtnName":
						sb.Append(oValue.m_strBtnName.ToString());
					break;
						case "BtnIcon":
						sb.Append(oValue.m_strBtnIcon.ToString());
					break;
						case "FunType":
						sb.Append(oValue.m_nFunType.ToString());
					break;
						case "Param":
						sb.Append(oValue.m_nParam.ToString());
					break;
						case "Condition":
						sb.Append(oValue.m_strCondition.ToString());
					break;
						case "OpenTimes":
						sb.Append(oValue.m_nOpenTimes.ToString());
					break;
						case "Desc":
						sb.Append(oValue.m_strDesc.ToString());
					break;
					case "NODEFINE":
						string[] cells;
						// A missing cell writes nothing, leaving an empty field between the tabs.
						if (cellList.TryGetValue(oValue, out cells) && j < cells.Length) sb.Append(cells[j]);
					break;
							}
					}
					// Tab between cells and CRLF after the last, so each row has anIndex.Count
					// cells.
					if (j < (anIndex.Count - 1))
						sb.Append("\t");
					else
						sb.Append("\r\n");
					}

		}//end list
		}//end hashtable

		// Clears read-only and other attributes so the overwrite can go ahead.
		if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
		// Rewrites the whole file as UTF-16 (Encoding.Unicode).
		StreamWriter sw = new StreamWriter(filePath,false,Encoding.Unicode);
		sw.Write(sb);
		sw.Close();
		sw.Dispose();
	}

	/// <summary>
	/// Returns the stored list itself, which lets _AddItem append to it, or null for an unknown ID.
	/// </summary>
	public List<StrucCTblTownNpcMenu> Get(int nID)
	{
		if(m_hTblTownNpcMenu.ContainsKey(nID))
			return m_hTblTownNpcMenu[nID];
		return null;
	}

	/// <summary>
	/// A nonzero ID opens a new group, and a zero ID appends to the group of m_nLastKey.
	/// </summary>
	public bool _AddItem(int nID,StrucCTblTownNpcMenu poItem)
	{
		//相同nID被重复判断
		if(nID == 0)
		{
			// IDs 5, 0, 0, 7 give group 5 with three rows and group 7 with one, and each
			// follower's m_nID is rewritten to 5.
			nID = m_nLastKey;
			if(nID == 0)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null",m_strFile));
				return false;
			}
			else
			{
				poItem.m_nID = nID;
				Get(nID).Add(poItem);
				return true;
			}
		}
		// A nonzero ID seen before fails even when not adjacent, as in 5, 7, 5.
		if(Get(nID) != null)
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!",m_strFile,nID));
			return false;
		}
		var oList = new List<StrucCTblTownNpcMenu>();
		oList.Add(poItem);
		m_hTblTownNpcMenu.Add(nID,oList);
		// Only explicit IDs update the last key, so consecutive blank-ID rows all join the same
		// group.
		m_nLastKey = nID;
		return true;
	}
}//end CTblTownNpcMenu

/// <summary>
/// One menu row. The constructor sets 0 and "", so cells missing from a short row keep these
/// values, and SaveToFile writes them as 0 or empty.
/// </summary>
[System.Serializable]
public class StrucCTblTownNpcMenu
{
	public StrucCTblTownNpcMenu()
	{
		m_nID = 0;
		m_nMenuID = 0;
		m_nSortId = 0;
		m_strBtnName = "";
		m_strBtnIcon = "";
		m_nFunType = 0;
		m_nParam = 0;
		m_strCondition = "";
		m_nOpenTimes = 0;
		m_strDesc = "";
	}
	public int m_nID;
	public int m_nMenuID;
	public int m_nSortId;
	public string m_strBtnName;
	public string m_strBtnIcon;
	public int m_nFunType;
	public int m_nParam;
	public string m_strCondition;
	public int m_nOpenTimes;
	public string m_strDesc;

	/// <summary>
	/// Reads three ints, two strings, two ints, a string, an int and a string, exactly the order
	/// Serialize writes; any change must be made in both.
	/// </summary>
	public void Deserialize(System.IO.BinaryReader br)
	{
		m_nID	= br.ReadInt32();
		m_nMenuID	= br.ReadInt32();
		m_nSortId	= br.ReadInt32();
		m_strBtnName	= GameData.DataUtil.ReadString(br);
		m_strBtnIcon	= GameData.DataUtil.ReadString(br);
		m_nFunType	= br.ReadInt32();
		m_nParam	= br.ReadInt32();
		m_strCondition	= GameData.DataUtil.ReadString(br);
		m_nOpenTimes	= br.ReadInt32();
		m_strDesc	= GameData.DataUtil.ReadString(br);
	}
	/// <summary>
	/// Writes fields in the same order Deserialize reads them.
	/// </summary>
	public void Serialize(System.IO.BinaryWriter bw)
	{
		bw.Write(m_nID);
		bw.Write(m_nMenuID);
		bw.Write(m_nSortId);
		GameData.DataUtil.Write(bw, m_strBtnName);
		GameData.DataUtil.Write(bw, m_strBtnIcon);
		bw.Write(m_nFunType);
		bw.Write(m_nParam);
		GameData.DataUtil.Write(bw, m_strCondition);
		bw.Write(m_nOpenTimes);
		GameData.DataUtil.Write(bw, m_strDesc);
	}
}



}
