/*
 * Loads a tab-separated fight map table whose rows are grouped by MatchType: a row with an empty
 * key cell joins the group of the last keyed row above it. m_hTblFightMap maps each MatchType to
 * its rows in file order, and _AddItem tracks the group through the static m_nLastKey, which
 * LoadFromFile resets first. SaveToFile reverses this by writing the key only on each group's
 * first row, so a reload rebuilds the same groups. Unknown columns survive through cellList and
 * empty numeric cells through spaceList.
 */
using System;
using System.Collections.Generic;

using System.IO;

using System.Text;

using Tableload;


namespace Tableload {
 public  class CTblFightMap {
        private  string filePath;
        private  List<string> oVecLines; //readlines
        static public string m_strFile = "gamedata/tbdata/table/fightmap";
        /// <summary>
        /// This is static, so every instance shares it; LoadFromFile resets it.
        /// </summary>
        static public int m_nLastKey = 0; //上一级key,用于key字段为空的情况
        public Dictionary<int, List<StrucCTblFightMap>> m_hTblFightMap = new Dictionary<int, List<StrucCTblFightMap>>();
        private Dictionary<int, string> anIndex = new Dictionary<int, string>(); //key cols
        /// <summary>
        /// Per row, the positions of numeric cells that were empty. It is keyed by the row object's
        /// reference, since StrucCTblFightMap has no Equals override.
        /// </summary>
        private Dictionary<StrucCTblFightMap, List<int>> spaceList = new Dictionary<StrucCTblFightMap, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblFightMap, string[]> cellList = new Dictionary<StrucCTblFightMap, string[]>();
        public List<string> keyList = new List<string>() {
            "MatchType", "MatchID", "Open", "Name", "ShowDesc", "BigPic", "SmallPic", "ListPic", "Desc"
        };
        public StringBuilder sb;
        byte[] textBytes;

/// <summary>
/// Keeps the async bytes for the next LoadFromFile; the callback receives m_strFile.
/// </summary>
public void PreLoadFileBundle(string path = "", string area="land" ,Action<string> callback = null)
{
string strFileArea = m_strFile.Replace("$area$", area);
tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFileArea, (bytes) => {
textBytes = bytes;
if(callback != null)
callback(m_strFile); });
}




public bool LoadFromFile(string path = "", string area="land")
{
m_hTblFightMap.Clear();
anIndex.Clear();
m_nLastKey = 0;
spaceList.Clear();
cellList.Clear();
oVecLines = new List<string>();
string strFileArea = m_strFile.Replace("$area$", area);
if (textBytes == null)
{
textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFileArea);
// With path "" this gives "tbdata/table/fightmap.txt". It is set only when the bytes are loaded
// here.
filePath = path + strFileArea.Substring(9) +".txt";
}
 
if (textBytes == null)
return false;

Stream s = new MemoryStream(textBytes);
StreamReader r = new StreamReader(s);
string buf = r.ReadLine();
oVecLines.Add(buf);
while (buf != null)
 {
buf = r.ReadLine();
// The reported row is 1-based, and blank lines are still stored so indexes match file rows.
if (buf != null && string.IsNullOrEmpty(buf.Trim()))
LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
if (buf != null)
oVecLines.Add(buf);
}
r.Close();

//parse cols
string[] saColumns = oVecLines[1].Split('\t');
// oVecLines[1] needs at least two lines of text; a differing column count is only logged.
if (saColumns.Length != keyList.Count)
{
LSLog.Log(LSLogTag.Table, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)"); //for hotupdate
}
 
// Columns are found by header name. Unknown names become NODEFINE and their cells are written back on save.
for (uint i=0; i<saColumns.Length; i++)
{
string anIndexStr = saColumns[i];
if(!this.keyList.Contains(anIndexStr))
{
LSLog.Log(LSLogTag.Table, $"Load File{m_strFile} has changed, , {saColumns[i]} is New Add, Please Rebuild code!!(*Editor can skip*)"); //for hotupdate
anIndexStr = "NODEFINE";
}

if (anIndex.ContainsKey((int)i))
{
anIndex[(int)i] = anIndexStr;
}
else
{
anIndex.Add((int)i, anIndexStr);
}
}

//parse all lines
for (uint i=2; i<oVecLines.Count; i++)
{
 // Data rows start at index 2, and blank rows add nothing.
 if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
     continue;
 string[] saLine = oVecLines[(int)i].Split('\t');
 StrucCTblFightMap poItem = new StrucCTblFightMap(); //one line
 for (int j=0; j<saLine.Length; j++)
 {
 var str = saLine[j];

 // Cells past the last header column are dropped and not saved.
 if(j > anIndex.Count - 1)
 {
 continue;
 }

 switch (anIndex[j])
 {
case "MatchType":
{
if (str.Length > 0)
{
// A non-numeric key also leaves 0 and is logged, so that row joins the previous group just like an
// empty one.
if (!int.TryParse(str, out poItem.m_nMatchType))
{
if(!string.IsNullOrEmpty(str))
LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMatchType"); //读取错端
}
}
else
{
// The 0 is what _AddItem reads as "same group as the row above".
poItem.m_nMatchType=0;//空自动为上一级key

List<int> posList;
if (spaceList.TryGetValue(poItem, out posList))
{
posList.Add(j);
}
else
{
posList = new List<int>();
posList.Add(j);
spaceList.Add(poItem, posList); //first
}
}
}
break;
case "MatchID":
{
if (str.Length > 0)
{
if (!int.TryParse(str, out poItem.m_nMatchID))
{
if(!string.IsNullOrEmpty(str))
LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMatchID"); //读取错端
}
}
else
{
poItem.m_nMatchID = 0;
List<int> posList;
if (spaceList.TryGetValue(poItem, out posList))
{
posList.Add(j);
}
else
{
posList = new List<int>();
posList.Add(j);
spaceList.Add(poItem, posList); //first
}
}
}
break;
case "Open":
{
if (str.Length > 0)
{
if (!int.TryParse(str, out poItem.m_nOpen))
{
if(!string.IsNullOrEmpty(str))
LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nOpen"); //读取错端
}
}
else
{
poItem.m_nOpen = 0;
List<int> posList;
if (spaceList.TryGetValue(poItem, out posList))
{
posList.Add(j);
}
else
{
posList = new List<int>();
posList.Add(j);
spaceList.Add(poItem, posList); //first
}
}
}
break;
case "Name":
{
if (saColumns.Length > j)
{ //current seq
 poItem.m_strName=str;
}
}break;
case "ShowDesc":
{
if (saColumns.Length > j)
{ //current seq
 poItem.m_strShowDesc=str;
}
}break;
case "BigPic":
{
if (saColumns.Length > j)
{ //current seq
 poItem.m_strBigPic=str;
}
}break;
case "SmallPic":
{
if (saColumns.Length > j)
{ //current seq
 poItem.m_strSmallPic=str;
}
}break;
case "ListPic":
{
if (saColumns.Length > j)
{ //current seq
 poItem.m_strListPic=str;
}
}break;
case "Desc":
{
if (saColumns.Length > j)
{ //current seq
 poItem.m_strDesc=str;
}
}break;
// Keeps the whole split line, so the save can write back the cell at each NODEFINE position.
case "NODEFINE":{cellList[poItem] = saLine;}break;
}
 }
 // For example, key cells 7, "", 9 give m_hTblFightMap[7] with two rows and [9] with one. A false
 // return stops the load.
 if (!_AddItem(poItem.m_nMatchType, poItem))
 {
 textBytes = null;
 return false;
 }
}
 LSLog.Log(LSLogTag.Table, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
 textBytes = null;
 return true;
}


public void SaveToFile()
{
if (string.IsNullOrEmpty(filePath))
return;
sb = new StringBuilder();
sb.Append(oVecLines[0]); //\n
sb.AppendLine();
sb.Append(oVecLines[1]);
sb.AppendLine();

// Each group's rows are written in list order, which is their order in the loaded file.
foreach (KeyValuePair<int, List<StrucCTblFightMap>> de in m_hTblFightMap)
{
for (int m = 0; m < de.Value.Count; m++)
{
 StrucCTblFightMap poItem = de.Value[m];
 List<int> posList;
 bool b = spaceList.TryGetValue(poItem, out posList);

for (int j = 0, cnt = anIndex.Count; j < cnt; j++) //every line all cols
{
 // For m == 0 and j == 0 the cell always goes through the switch. When MatchType is the first
 // column, that is the key cell of a group's first row, which must hold the key. Other recorded
 // empty positions are written as "".
 if ((m != 0 || j != 0) && b && posList.Contains(j))
		{
		sb.Append("");
		}
    else
    {
 switch (anIndex[j])
 {//每个字段都判断一遍空格
		case "MatchType":
		{
		// Only a group's first row writes MatchType, and later rows write "" so a reload puts them
		// back in the same group. For group 7 with rows A and B, A writes "7" and B writes "".
		if (m == 0)
		{
		 sb.Append(poItem.m_nMatchType.ToString());
		}else
		{
		sb.Append("");
		}
		}
		break;
		case "MatchID":
		{
		sb.Append(poItem.m_nMatchID.ToString());
		}
		break;
		case "Open":
		{
		sb.Append(poItem.m_nOpen.ToString());
		}
		break;
		case "Name":
		{
		sb.Append(poItem.m_strName.ToString());
		}
		break;
		case "ShowDesc":
		{
		sb.Append(poItem.m_strShowDesc.ToString());
		}
		break;
		case "BigPic":
		{
		sb.Append(poItem.m_strBigPic.ToString());
		}
		break;
		case "SmallPic":
		{
		sb.Append(poItem.m_strSmallPic.ToString());
		}
		break;
		case "ListPic":
		{
		sb.Append(poItem.m_strListPic.ToString());
		}
		break;
		case "Desc":
		{
		sb.Append(poItem.m_strDesc.ToString());
		}
		break;
		case "NODEFINE":
		{
		string[] cells;
		if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
		}
		break;
 }
}

 if (j < anIndex.Count - 1)
  sb.Append('\t');
 else
 {
 sb.Append("\r\n");
 }
}
}
}

// Clears read-only before overwriting. This is skipped if the file is missing.
if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal); 

// Overwrites the file as UTF-16 little-endian with a byte order mark.
StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
sw.Write(sb);//写入一行信息
sw.Close();
sw.Dispose();

 }

 public List<StrucCTblFightMap> Get(int nMatchType) 
 { 
    	if (m_hTblFightMap.ContainsKey(nMatchType))
			    return m_hTblFightMap[nMatchType];
		else
		    return null;
 }

 public bool _AddItem(int nMatchType, StrucCTblFightMap poItem)
 {
 // A key of 0 means the cell was empty or not a number.
 if (nMatchType == 0)
 {
 nMatchType = m_nLastKey;
 // The first data row has no group to join, so the load fails.
 if (nMatchType == 0)
 {
LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
  return false;
 }else
 {
 poItem.m_nMatchType = nMatchType;
 // m_nLastKey is set only after its list is added, so within one load Get finds the list.
 Get(nMatchType).Add(poItem);
 }
 }else
 {
		// A key seen before fails even when its rows are apart: keys 7, 9, 7 fail on the third
		// row, so the rows of one group must be adjacent.
		if (Get(nMatchType) != null)
		{
		     LSLog.LogErrorFormat(string.Format("Load File {0} failed, nMatchType:{1} is repeated!", m_strFile, nMatchType)); //one txt
        	return false;
		}
		else
		{
		List<StrucCTblFightMap> oItem = new List<StrucCTblFightMap>();
		oItem.Add(poItem);
		m_hTblFightMap.Add(nMatchType, oItem);
		// Only a new group moves m_nLastKey; rows that join a group leave it unchanged.
		m_nLastKey = nMatchType;
		} 
	}
		return true;
 }


}
} //namespace
