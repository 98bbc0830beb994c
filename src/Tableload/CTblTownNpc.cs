/*
 * Loads the town NPC table, a tab-separated text with two header rows, into one record per ID, and
 * can write the loaded rows back out. PreLoadFileBundle may supply the raw bytes first; otherwise
 * LoadFromFile reads them itself and remembers the text path that SaveToFile writes to. Loading
 * maps each column position to a key from the second header row, then parses every later non-blank
 * row into a record. It also notes blank integer cells and rows with unrecognised columns in side
 * tables. SaveToFile copies the two header rows and rebuilds each row from the record and those
 * side tables, so it needs a prior load.
 */
namespace Tableload{
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

public class CTblTownNpc
{
	/// <summary>
	/// Records by ID, filled only through _AddItem, which rejects a repeated ID.
	/// </summary>
	public Dictionary<int,StrucCTblTownNpc> m_hTblTownNpc = new Dictionary<int,StrucCTblTownNpc>();
	/// <summary>
	/// Column position to header key, or NODEFINE for a header not in keyList; its count sets how
	/// many cells each row reads and writes.
	/// </summary>
	private Dictionary<int,string> anIndex  = new Dictionary<int,string>(); 
	//键,行列，空格起始列位置
	private Dictionary<StrucCTblTownNpc,List<int>> spaceList = new Dictionary<StrucCTblTownNpc,List<int>>();
	// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	private Dictionary<StrucCTblTownNpc, string[]> cellList = new Dictionary<StrucCTblTownNpc, string[]>();
	/// <summary>
	/// Save target, set only when LoadFromFile reads the text itself rather than using preloaded
	/// bytes.
	/// </summary>
	private string filePath;
	/// <summary>
	/// Every line of the text, header rows included; SaveToFile copies indices 0 and 1 from it.
	/// </summary>
	private List<string> oVecLines;
	public StringBuilder sb;
	public List<string> keyList = new List<string>(){"ID","TemplateId","Name","Condition","Position","TriggerArea","HudTriggerArea","HudDialogCont","TalkOffset","Desc"};
	public static string m_strFile = "gamedata/tbdata/table/town_npc";
	
	/// <summary>
	/// Raw table bytes from PreLoadFileBundle or LoadTableTxt, cleared when a load finishes or
	/// aborts on a repeated ID, so the next load fetches them again.
	/// </summary>
	private byte[] textBytes;
	
	/// <summary>
	/// Fetches the bytes asynchronously and keeps them for the next LoadFromFile; the callback
	/// receives m_strFile once they arrive, and filePath is not set on this route.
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
		m_hTblTownNpc.Clear();
		anIndex.Clear();

		spaceList.Clear();
		cellList.Clear();
		oVecLines = new List<string>();
		string filename = m_strFile.Replace("$area$", area);

		if (textBytes == null)
		{
			// Reached only when no preloaded bytes are waiting.
			textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
			// Substring(9) drops the leading "gamedata/", so a path of "root/" gives
			// "root/tbdata/table/town_npc.txt".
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
				// Unknown headers map to NODEFINE, so their cells are kept on load and written
				// back on save.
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
			StrucCTblTownNpc m_oItem = new StrucCTblTownNpc();
			for(int nCol = 0;nCol < values.Length;++nCol)
			{
				string value = values[nCol];
				// Cells past the last header are dropped and are not written back on save.
				if (nCol > (anIndex.Count - 1))
				{
					continue;
				}
				switch(anIndex[nCol])
				{
				case "ID":
				{
					// An empty cell becomes 0 and its column goes into spaceList, so SaveToFile
					// writes it blank rather than 0. A non-numeric cell is logged, also ends as 0,
					// and is saved as 0.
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
				case "TemplateId":
				{
					if(value.Length>0)
					{
					if(!Int32.TryParse(value,out m_oItem.m_nTemplateId))
					{ 
							//非法的值
							if(!String.IsNullOrEmpty(value))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,nRow + 1,"nTemplateId");
					}}
						else
						{
							m_oItem.m_nTemplateId = 0;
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
				case "Name":
					if(keys.Length > nCol)
					{
						m_oItem.m_strName = value;
					}
					break;
				case "Condition":
					if(keys.Length > nCol)
					{
						m_oItem.m_strCondition = value;
					}
					break;
				case "Position":
					if(keys.Length > nCol)
					{
						m_oItem.m_strPosition = value;
					}
					break;
				case "TriggerArea":
					if(keys.Length > nCol)
					{
						m_oItem.m_strTriggerArea = value;
					}
					break;
				case "HudTriggerArea":
					if(keys.Length > nCol)
					{
						m_oItem.m_strHudTriggerArea = value;
					}
					break;
				case "HudDialogCont":
					if(keys.Length > nCol)
					{
						m_oItem.m_strHudDialogCont = value;
					}
					break;
				case "TalkOffset":
					if(keys.Length > nCol)
					{
						m_oItem.m_strTalkOffset = value;
					}
					break;
				case "Desc":
					if(keys.Length > nCol)
					{
						m_oItem.m_strDesc = value;
					}
					break;
				case "NODEFINE":
					// The whole row is kept, so each NODEFINE column writes its own cell back by
					// index; an unknown header at column 10 saves values[10].
					cellList[m_oItem] = values;
					break;
				}
			}
			// A repeated ID aborts the load and keeps the rows added so far; two rows with a blank
			// ID both get ID 0, so the second one fails.
			if(_AddItem(m_oItem.m_nID,m_oItem)==false)
			{
				textBytes = null;
				return false;
			}
		}

		// The counts logged are all lines including headers and keyList's size, not the file's
		// column count.
		LSLog.Log(LSLogTag.Config,string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile,oVecLines.Count,keyList.Count));
		textBytes = null;
		return true;
	}
		
	/// <summary>
	/// Needs an earlier LoadFromFile to fill oVecLines and anIndex, and does nothing while filePath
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
		foreach (var oItem in m_hTblTownNpc)
		{
				StrucCTblTownNpc oValue = oItem.Value;
				List<int> oVec;
				bool bContains = spaceList.TryGetValue(oValue,out oVec);
				for(int j = 0, max = anIndex.Count;j< max;++j)
				{
					// Columns recorded as blank at load go back out empty.
					if(bContains && oVec.Contains(j))
					{
						sb.Append("");
					}
					else
					{
						switch(anIndex[j])
							{
					case "ID":
						sb.Append(oValue.m_nID.ToString());
					break;
						case "TemplateId":
						sb.Append(oValue.m_nTemplateId.ToString());
					break;
						case "Name":
						sb.Append(oValue.m_strName.ToString());
					break;
						case "Condition":
						sb.Append(oValue.m_strCondition.ToString());
					break;
						case "Position":
						sb.Append(oValue.m_strPosition.ToString());
					break;
						case "TriggerArea":
						sb.Append(oValue.m_strTriggerArea.ToString());
					break;
						case "HudTriggerArea":
						sb.Append(oValue.m_strHudTriggerArea.ToString());
					break;
						case "HudDialogCont":
						sb.Append(oValue.m_strHudDialogCont.ToString());
					break;
						case "TalkOffset":
						sb.Append(oValue.m_strTalkOffset.ToString());
					break;
						case "Desc":
						sb.Append(oValue.m_strDesc.ToString());
					break;
					case "NODEFINE":
						string[] cells;
						if (cellList.TryGetValue(oValue, out cells) && j < cells.Length) sb.Append(cells[j]);
					break;
							}
					}
					// Tabs separate cells and CRLF ends the row, so every row has anIndex.Count
					// cells.
					if (j < (anIndex.Count - 1))
						sb.Append("\t");
					else
						sb.Append("\r\n");
					}

		}

		// Clears attributes such as read-only so the overwrite is not refused.
		if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
		// Overwrites the whole file, encoding it as UTF-16 (Encoding.Unicode).
		StreamWriter sw = new StreamWriter(filePath,false,Encoding.Unicode);
		sw.Write(sb);
		sw.Close();
		sw.Dispose();
	}

	/// <summary>
	/// Returns null for an unknown ID.
	/// </summary>
	public StrucCTblTownNpc Get(int nID)
	{
		if(m_hTblTownNpc.ContainsKey(nID))
			return m_hTblTownNpc[nID];
		return null;
	}

	/// <summary>
	/// Adds a record under nID, or logs and returns false when nID is already present.
	/// </summary>
	public bool _AddItem(int nID,StrucCTblTownNpc poItem)
	{
		if(Get(nID) != null)
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat",m_strFile,nID));

			return false;
		}
		m_hTblTownNpc.Add(nID,poItem);
		return true;
	}
}//end CTblTownNpc



}
