using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;
namespace Tableload
{
/// <summary>
/// One row of the table. The constructor's "" defaults keep the string fields non-null, so
/// SaveToFile can call ToString on them even when a short row left them unset.
/// </summary>
[Serializable]
public class StrucCTblActCopy
{
	public	int		 m_nId;//最小序列号
	public	string		 m_strName;//活动名称
	public	int		 m_nShowIndex;//活动页签索引
	public	int		 m_nGroupId;//组Id
	public	string		 m_strOpenTime;//开放时间
	public	string		 m_strOpenWeek;//开放时间
	public	int		 m_nCountDown;//持续时间
	public	int		 m_nExtraCoef;//收益加成系数
	public	string		 m_strShowPrize;//物品预览类型（1:解析为掉落Id）
	public	string		 m_strActEnterBg;//背景底图
	public	int		 m_nSystemID;//所在系统
	public	int		 m_nIsShow;//是否活动页签显示（0.不显示 1.显示）
	public	int		 m_nIsShowBuyBtn;//购买按钮显示标识（1：显示）
	public	string		 m_strShowPrizeID;//物品预览类型（1:解析为掉落Id）
	public	string     m_strObjectName; //路径
    public  int    m_nPlayType; //动态关卡类型
    public StrucCTblActCopy() 
	{
		m_nId = 0;
		m_strName = "";
		m_nShowIndex = 0;
		m_nGroupId = 0;
		m_strOpenTime = "";
		m_strOpenWeek = "";
		m_nCountDown = 0;
		m_nExtraCoef = 0;
		m_strShowPrize = "";
		m_strActEnterBg = "";
		m_nSystemID = 0;
		m_nIsShow = 0;
		m_nIsShowBuyBtn = 0;
		m_strShowPrizeID = "";
        m_strObjectName  ="";
        m_nPlayType      =0;
    }
	/// <summary>
	/// Reads the fields in exactly the order Serialize writes them, ints as four bytes through
	/// BinaryReader and strings through DataUtil.ReadString; adding or moving a field means
	/// changing both methods and any stored data together.
	/// </summary>
	public void	Deserialize(BinaryReader br)
	{
		m_nId = br.ReadInt32();//最小序列号
		m_strName = DataUtil.ReadString(br);//活动名称
		m_nShowIndex = br.ReadInt32();//活动页签索引
		m_nGroupId = br.ReadInt32();//组Id
		m_strOpenTime = DataUtil.ReadString(br);//开放时间
		m_strOpenWeek = DataUtil.ReadString(br);//开放时间
		m_nCountDown = br.ReadInt32();//持续时间
		m_nExtraCoef = br.ReadInt32();//收益加成系数
		m_strShowPrize = DataUtil.ReadString(br);//物品预览类型（1:解析为掉落Id）
		m_strActEnterBg = DataUtil.ReadString(br);//背景底图
		m_nSystemID = br.ReadInt32();//所在系统
		m_nIsShow = br.ReadInt32();//是否活动页签显示（0.不显示 1.显示）
		m_nIsShowBuyBtn = br.ReadInt32();//购买按钮显示标识（1：显示）
		m_strShowPrizeID = DataUtil.ReadString(br);//物品预览类型（1:解析为掉落Id）
        m_strObjectName = DataUtil.ReadString(br);//路径      
        m_nPlayType = br.ReadInt32();//动态关卡类型
    }
	/// <summary>
	/// Writes the sequence Deserialize expects; each int goes out as four little-endian bytes
	/// through BinaryWriter.Write.
	/// </summary>
	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nId);
		DataUtil.Write(bw, m_strName);
		bw.Write(m_nShowIndex);
		bw.Write(m_nGroupId);
		DataUtil.Write(bw, m_strOpenTime);
		DataUtil.Write(bw, m_strOpenWeek);
		bw.Write(m_nCountDown);
		bw.Write(m_nExtraCoef);
		DataUtil.Write(bw, m_strShowPrize);
		DataUtil.Write(bw, m_strActEnterBg);
		bw.Write(m_nSystemID);
		bw.Write(m_nIsShow);
		bw.Write(m_nIsShowBuyBtn);
		DataUtil.Write(bw, m_strShowPrizeID);
		DataUtil.Write(bw, m_strObjectName);
        bw.Write(m_nPlayType);
    }
}
/// <summary>
/// Holds one loaded table. LoadFromFile must run first, because SaveToFile reads the header lines,
/// anIndex and the row maps it fills.
/// </summary>
public class CTblActCopy
{

	/// <summary>
	/// Exactly one row per Id. A blank or unparsable Id is stored under key 0, so at most one such
	/// row can load.
	/// </summary>
	public Dictionary<int, StrucCTblActCopy> m_hTblActCopy 
		= new	Dictionary<int, StrucCTblActCopy>(); 
	/// <summary>
	/// Column position to field name, with "NODEFINE" for headers not in keyList; it is cleared at
	/// the start of each load.
	/// </summary>
	private Dictionary<int,string> anIndex=new Dictionary<int, string>(); //Index from 0
    //Every key's lines
    private Dictionary<StrucCTblActCopy,List<int>> spaceList 
        = new	Dictionary<StrucCTblActCopy,List<int>>();
    // The cells of each row that has a NODEFINE column, so the save writes those cells back.
    private Dictionary<StrucCTblActCopy,string[]> cellList
        = new Dictionary<StrucCTblActCopy,string[]>();
    /// <summary>
    /// Column names this loader maps to fields; header columns missing from this list are logged,
    /// and their cells are kept per row and written back on save.
    /// </summary>
    public List<string> keyList = new List<string>() {// all arrays in Struc
         "Id","Name","ShowIndex","GroupId","OpenTime","OpenWeek","CountDown","ExtraCoef","ShowPrize","ActEnterBg","SystemID","IsShow","IsShowBuyBtn","ShowPrizeID","ObjectName","PlayType" }; // key of keyValue
	
	/// <summary>
	/// The string holds no $area$ token, so the Replace calls leave it unchanged and the area
	/// argument does not alter the path.
	/// </summary>
	public static string  m_strFile="gamedata/tbdata/table/actcopy"; 
	
	/// <summary>
	/// Set only when LoadFromFile reads the text itself; when the bytes came from PreLoadFileBundle
	/// it keeps an earlier value, and SaveToFile writes nothing while it is empty.
	/// </summary>
	private string filePath;
    private List<string> oVecLines;
    /// <summary>
    /// Each save replaces it, so after SaveToFile it holds the text just written.
    /// </summary>
    public StringBuilder sb;
    //------PRIVATE------
    private byte[] textBytes;
    
    /// <summary>
    /// Starts an asynchronous bundle load and keeps the bytes in textBytes, where the next
    /// LoadFromFile uses them instead of reading the text file; callback receives m_strFile once
    /// the bytes have arrived.
    /// </summary>
    public void PreLoadFileBundle(string path="",string area="land", Action<string> callback = null)
    {
        string fullPath = m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync(fullPath, (bytes) => {
            textBytes = bytes;
            if (callback != null) callback(m_strFile);
        });
    }
	//get from file
    public bool LoadFromFile(string path = "", string area = "land")
    {
        // All state is cleared before the bytes are checked, so a false return leaves the table
        // empty.
        m_hTblActCopy.Clear();
        anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
        oVecLines = new List<string>();
        string fullPath = m_strFile.Replace("$area$",area);
		if(textBytes ==null)
		{
		    textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,fullPath);
		    // Substring(9) drops the leading "gamedata/" (nine characters), so with path "out/"
		    // the save path becomes out/tbdata/table/actcopy.txt.
		    filePath = path +fullPath.Substring(9)+".txt" ;
		}
		if(textBytes==null)return false;
        Stream oStreamIn = new MemoryStream(textBytes);
        StreamReader oReader = new StreamReader(oStreamIn);
        string sTemp = oReader.ReadLine();
        oVecLines.Add(sTemp);
        while (sTemp != null)
        {
            sTemp = oReader.ReadLine();
            // An empty line is logged and kept in oVecLines, but not parsed as a record.
            if (sTemp != null && string.IsNullOrEmpty(sTemp.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
            if (sTemp != null) oVecLines.Add(sTemp);
        }
        oReader.Close();
        //col Struc
        string[] aKey = oVecLines[1].Split('\t');
        // A width mismatch is only logged; each header is still mapped by its name, so the file's
        // column order, not keyList's, decides which cell feeds which field.
        if (aKey.Length != keyList.Count)
        {
            LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
        }
        // Every header position gets an entry, so anIndex.Count equals the header width, which the
        // row loop and SaveToFile both use as the column count.
        for (uint i = 0; i < aKey.Length; i++)
        {
            //find new  add
            string strAdd = aKey[i];
            if (!keyList.Contains(strAdd))
            {
                LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, aKey[i]));
                strAdd = "NODEFINE";
            }
            
            if (anIndex.ContainsKey((Int32)(i)))
            {               
                anIndex[(Int32)i] = strAdd;
            }
            else
            {
               anIndex.Add((Int32)i,strAdd);
            }
        }
        
        //first row with content
        for (uint i = 2; i < oVecLines.Count; i++)
        {
            // Blank rows yield no record, so they are not written by SaveToFile.
            if (string.IsNullOrEmpty(oVecLines[(Int32)i].Trim()))
                continue;
            // Split keeps empty cells, so "7\t\tx" gives three cells and the blank middle column
            // keeps its position.
            String[] aLine = oVecLines[(Int32)i].Split('\t');
            StrucCTblActCopy newLine = new StrucCTblActCopy();

            //each col in line
            for (int j = 0, jj=aLine.Length; j < jj; ++j) // col of line
			{
                string strContent = aLine[j];
                // Cells past the header width are dropped and not kept for the save. Columns
                // missing from a short row keep the constructor defaults, 0 or "", and are not
                // marked blank.
                if (j > anIndex.Count - 1)
                {
                    continue;
                }
                switch (anIndex[j])
                {
                    case "Id": //int
                    {
                        if (strContent.Length > 0)
                        {
                            // TryParse leaves 0 when it fails, so an Id such as "abc" is logged
                            // and the row is stored under key 0.
                            if (!int.TryParse(strContent, out newLine.m_nId))
                            {
                                if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nId");
                            }
                        }
                        else
                        {
                            // A blank Id is stored as 0 and recorded here, so the save writes the
                            // cell blank and a reload puts the row under key 0 again.
                            newLine.m_nId = 0;
                            if (spaceList.ContainsKey(newLine))
                            {
                                spaceList[newLine].Add(j);
                            }
                            else
                            {
                                spaceList.Add(newLine, new List<int>() { j });
                            }
                        }
                        break;
                    }
                    case "Name": //string
                    {


                        if (aKey.Length > j)
                        {
                            // Strings are kept as read, empty included, so they need no blank
                            // tracking to save back the same.
                            newLine.m_strName = strContent;

                        }
                        break;
                    }
                    case "ShowIndex": //int
                    {
                        if (strContent.Length > 0)
                        {
                            if (!int.TryParse(strContent, out newLine.m_nShowIndex))
                            {
                                if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShowIndex");
                            }
                        }
                        else
                        {
                            // An empty cell becomes 0 and is recorded, so it saves as an empty
                            // cell rather than "0"; a cell that fails to parse also ends at 0 but
                            // is not recorded, so it saves as "0".
                            newLine.m_nShowIndex = 0;
                            if (spaceList.ContainsKey(newLine))
                            {
                                spaceList[newLine].Add(j);
                            }
                            else
                            {
                                spaceList.Add(newLine, new List<int>() { j });
                            }
                        }
                        break;
                    }
                    case "GroupId": //int
                    {
                        if (strContent.Length > 0)
                        {
                            if (!int.TryParse(strContent, out newLine.m_nGroupId))
                            {
                                if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGroupId");
                            }
                        }
                        else
                        {
                            newLine.m_nGroupId = 0;
                            if (spaceList.ContainsKey(newLine))
                            {
                                spaceList[newLine].Add(j);
                            }
                            else
                            {
                                spaceList.Add(newLine, new List<int>() { j });
                            }
                        }
                        break;
                    }
                    case "OpenTime": //string
                    {


                        if (aKey.Length > j)
                        {
                            newLine.m_strOpenTime = strContent;

                        }
                        break;
                    }
                    case "OpenWeek": //string
                    {


                        if (aKey.Length > j)
                        {
                            newLine.m_strOpenWeek = strContent;

                        }
                        break;
                    }
                    case "CountDown": //int
                    {
                        if (strContent.Length > 0)
                        {
                            if (!int.TryParse(strContent, out newLine.m_nCountDown))
                            {
                                if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCountDown");
                            }
                        }
                        else
                        {
                            newLine.m_nCountDown = 0;
                            if (spaceList.ContainsKey(newLine))
                            {
                                spaceList[newLine].Add(j);
                            }
                            else
                            {
                                spaceList.Add(newLine, new List<int>() { j });
                            }
                        }
                        break;
                    }
                    case "ExtraCoef": //int
                    {
                        if (strContent.Length > 0)
                        {
                            if (!int.TryParse(strContent, out newLine.m_nExtraCoef))
                            {
                                if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nExtraCoef");
                            }
                        }
                        else
                        {
                            newLine.m_nExtraCoef = 0;
                            if (spaceList.ContainsKey(newLine))
                            {
                                spaceList[newLine].Add(j);
                            }
                            else
                            {
                                spaceList.Add(newLine, new List<int>() { j });
                            }
                        }
                        break;
                    }
                    case "ShowPrize": //string
                    {


                        if (aKey.Length > j)
                        {
                            newLine.m_strShowPrize = strContent;

                        }
                        break;
                    }
                    case "ActEnterBg": //string
                    {


                        if (aKey.Length > j)
                        {
                            newLine.m_strActEnterBg = strContent;

                        }
                        break;
                    }
                    case "SystemID": //int
                    {
                        if (strContent.Length > 0)
                        {
                            if (!int.TryParse(strContent, out newLine.m_nSystemID))
                            {
                                if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSystemID");
                            }
                        }
                        else
                        {
                            newLine.m_nSystemID = 0;
                            if (spaceList.ContainsKey(newLine))
                            {
                                spaceList[newLine].Add(j);
                            }
                            else
                            {
                                spaceList.Add(newLine, new List<int>() { j });
                            }
                        }
                        break;
                    }
                    case "IsShow": //int
                    {
                        if (strContent.Length > 0)
                        {
                            if (!int.TryParse(strContent, out newLine.m_nIsShow))
                            {
                                if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIsShow");
                            }
                        }
                        else
                        {
                            newLine.m_nIsShow = 0;
                            if (spaceList.ContainsKey(newLine))
                            {
                                spaceList[newLine].Add(j);
                            }
                            else
                            {
                                spaceList.Add(newLine, new List<int>() { j });
                            }
                        }
                        break;
                    }
                    case "IsShowBuyBtn": //int
                    {
                        if (strContent.Length > 0)
                        {
                            if (!int.TryParse(strContent, out newLine.m_nIsShowBuyBtn))
                            {
                                if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIsShowBuyBtn");
                            }
                        }
                        else
                        {
                            newLine.m_nIsShowBuyBtn = 0;
                            if (spaceList.ContainsKey(newLine))
                            {
                                spaceList[newLine].Add(j);
                            }
                            else
                            {
                                spaceList.Add(newLine, new List<int>() { j });
                            }
                        }
                        break;
                    }
                    case "ShowPrizeID": //string
                    {


                        if (aKey.Length > j)
                        {
                            newLine.m_strShowPrizeID = strContent;

                        }
                        break;
                    }
                    case "ObjectName": //string
                    {
                        if (aKey.Length > j)
                        {
                            newLine.m_strObjectName = strContent;
                        }
                        break;
                    }
                    case "PlayType": //int
                    {
                        if (strContent.Length > 0)
                        {
                            if (!int.TryParse(strContent, out newLine.m_nPlayType))
                            {
                                if (!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPlayType");
                            }
                        }
                        else
                        {
                            newLine.m_nPlayType = 0;
                            if (spaceList.ContainsKey(newLine))
                            {
                                spaceList[newLine].Add(j);
                            }
                            else
                            {
                                spaceList.Add(newLine, new List<int>() { j });
                            }
                        }
                        break;
                    }
                    case "NODEFINE":
                        {
                            // The whole split row is kept; each NODEFINE column of the row stores
                            // the same array, and the save takes cell j from it.
                            cellList[newLine] = aLine;
                            break;
                        }
                }  
            }
            // A duplicate Id ends the load at once, and rows added before it stay in the table.
            if (!_AddItem(newLine.m_nId, newLine))
            {
                textBytes = null;
                return false;
            }
        }
        LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
		// Dropping the bytes makes the next load read the text again unless PreLoadFileBundle runs
		// first.
		textBytes = null;
		return true;
    }

    //save to file
    public void SaveToFile()
    {
        // Without a path from a direct load, nothing is written.
        if (string.IsNullOrEmpty(filePath)) return;
        sb = new StringBuilder();
        sb.Append(oVecLines[0]);
        sb.AppendLine();
        sb.Append(oVecLines[1]);
        sb.AppendLine();
        // Rows go out in the dictionary's enumeration order, which Dictionary does not promise to
        // match the file's order.
        foreach (KeyValuePair<int, StrucCTblActCopy> item in m_hTblActCopy)
        {
            StrucCTblActCopy oItem = item.Value;
			List<int> oList;
            for (int j = 0,jj=anIndex.Count; j < jj; ++j)
            {
                // Every column, the Id included, goes through this check, so a row loaded with a
                // blank Id saves with an empty first cell.
                if (spaceList.TryGetValue(oItem, out oList) && oList.Contains(j))
                {
                    sb.Append(j < anIndex.Count - 1 ? "\t" : "\r\n");
                    continue;
                }
                switch (anIndex[j])
                {
                    case "Id": 
                    {
                        sb.Append(oItem.m_nId.ToString());
                        break;
                    }
                    case "Name":
                    {
                        // String fields go out exactly as stored; a value holding a tab would
                        // split into two cells on the next load.
                        sb.Append(oItem.m_strName.ToString());
                        break;
                    }
                    case "ShowIndex": 
                    {
                        sb.Append(oItem.m_nShowIndex.ToString());
                        break;
                    }
                    case "GroupId": 
                    {
                        sb.Append(oItem.m_nGroupId.ToString());
                        break;
                    }
                    case "OpenTime":
                    {
                        sb.Append(oItem.m_strOpenTime.ToString());
                        break;
                    }
                    case "OpenWeek":
                    {
                        sb.Append(oItem.m_strOpenWeek.ToString());
                        break;
                    }
                    case "CountDown": 
                    {
                        sb.Append(oItem.m_nCountDown.ToString());
                        break;
                    }
                    case "ExtraCoef": 
                    {
                        sb.Append(oItem.m_nExtraCoef.ToString());
                        break;
                    }
                    case "ShowPrize":
                    {
                        sb.Append(oItem.m_strShowPrize.ToString());
                        break;
                    }
                    case "ActEnterBg":
                    {
                        sb.Append(oItem.m_strActEnterBg.ToString());
                        break;
                    }
                    case "SystemID": 
                    {
                        sb.Append(oItem.m_nSystemID.ToString());
                        break;
                    }
                    case "IsShow": 
                    {
                        sb.Append(oItem.m_nIsShow.ToString());
                        break;
                    }
                    case "IsShowBuyBtn":
                    {
                        sb.Append(oItem.m_nIsShowBuyBtn.ToString());
                        break;
                    }
                    case "ShowPrizeID":
                    {
                        sb.Append(oItem.m_strShowPrizeID.ToString());
                        break;
                    }
                    case "ObjectName":
                    {
                        sb.Append(oItem.m_strObjectName.ToString());
                        break;
                    }
                    case "PlayType":
                    {
                        sb.Append(oItem.m_nPlayType.ToString());
                        break;
                    }
                    case "NODEFINE":
                    {
                        string[] cells;
                        // The cell is taken at the row's own position j; a stored row shorter than
                        // that writes nothing there.
                        if (cellList.TryGetValue(oItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                        break;
                    }
                }
                // The last column ends the line with CRLF; every other column is followed by a
                // tab. A blank cell writes its own separator, since the continue above skips this step.
                if (j < anIndex.Count - 1) sb.Append("\t");
                else
                {
                    sb.Append("\r\n");
                }
            }
		}
        // Resetting the attributes clears read-only so the writer below can overwrite the file.
        if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
        // Encoding.Unicode writes UTF-16 little-endian with a byte order mark, whatever encoding
        // the text had when it was read.
        StreamWriter oStreamOut = new StreamWriter(filePath, false, Encoding.Unicode);
        oStreamOut.Write(sb);
        oStreamOut.Close();
		oStreamOut.Dispose(); 
    }
    /// <summary>
    /// Returns the stored row, or null when the Id is absent.
    /// </summary>
    public StrucCTblActCopy Get(int nId)
    {
        if(m_hTblActCopy.ContainsKey(nId)) return m_hTblActCopy[nId];
        return null;
    }


    /// <summary>
    /// Any Id, 0 included, may appear once; a second row with the same Id fails the load. The log
    /// casts the Id to uint, so an Id of -1 prints as 4294967295.
    /// </summary>
    public bool _AddItem(int nId, StrucCTblActCopy poItem)
    {
        if (Get(nId) != null)
        {
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nId {1} repeat", m_strFile, (uint)nId));
            return false;
        }
        m_hTblActCopy.Add(nId, poItem);
        	
        return true;
    }
}
}
