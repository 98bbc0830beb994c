/*
 * Loads a tab-separated fight soul level table, grouping rows by ItemId. A row whose ItemId cell
 * is empty joins the group of the last row that had one, so one item's level rows can share a
 * single key. LoadFromFile parses bytes from PreLoadFileBundle or loads them itself, maps header
 * names to positions, and builds each group through _AddItem and the static m_nLastKey. SaveToFile
 * writes the header lines and then every group, with the key only on its first row, so a reload
 * gives the same groups.
 */
using System;
using System.Collections.Generic;

using System.IO;

using System.Text;

using Tableload;


namespace Tableload {
 public  class CTblFightSoulLevel {
        private  string filePath;
        private  List<string> oVecLines; //readlines
        static public string m_strFile = "gamedata/tbdata/table/fightsoullevel";
        /// <summary>
        /// Static, so every instance shares it. It holds the ItemId of the last keyed row so that
        /// rows with an empty ItemId can join it.
        /// </summary>
        static public int m_nLastKey = 0; //上一级key,用于key字段为空的情况
        public Dictionary<int, List<StrucCTblFightSoulLevel>> m_hTblFightSoulLevel = new Dictionary<int, List<StrucCTblFightSoulLevel>>();
        private Dictionary<int, string> anIndex = new Dictionary<int, string>(); //key cols
        /// <summary>
        /// Per row, the positions of empty numeric cells, keyed by object reference, so a save
        /// writes them back as "".
        /// </summary>
        private Dictionary<StrucCTblFightSoulLevel, List<int>> spaceList = new Dictionary<StrucCTblFightSoulLevel, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblFightSoulLevel, string[]> cellList = new Dictionary<StrucCTblFightSoulLevel, string[]>();
        public List<string> keyList = new List<string>() {
            "ItemId", "Level", "Attr", "Consume", "ReturnItem"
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
m_hTblFightSoulLevel.Clear();
anIndex.Clear();
m_nLastKey = 0;
spaceList.Clear();
cellList.Clear();
oVecLines = new List<string>();
string strFileArea = m_strFile.Replace("$area$", area);
if (textBytes == null)
{
textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFileArea);
// With path "" this gives "tbdata/table/fightsoullevel.txt". It is set only when the bytes are
// loaded here.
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
// The reported row is 1-based, and blank lines are kept so indexes match file rows.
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
 
// Maps each header position to its name; a name not in keyList becomes "NODEFINE" so its cells are
// kept and written back unchanged.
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
 if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
     continue;
 string[] saLine = oVecLines[(int)i].Split('\t');
 StrucCTblFightSoulLevel poItem = new StrucCTblFightSoulLevel(); //one line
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
case "ItemId":
{
if (str.Length > 0)
{
// A non-numeric ItemId leaves 0 and is logged, so the row joins the previous item's group.
if (!int.TryParse(str, out poItem.m_nItemId))
{
if(!string.IsNullOrEmpty(str))
LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nItemId"); //读取错端
}
}
else
{
poItem.m_nItemId=0;//空自动为上一级key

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
case "Level":
{
if (str.Length > 0)
{
if (!int.TryParse(str, out poItem.m_nLevel))
{
if(!string.IsNullOrEmpty(str))
LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel"); //读取错端
}
}
else
{
poItem.m_nLevel = 0;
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
case "Attr":
{
if (saColumns.Length > j)
{ //current seq
 poItem.m_strAttr=str;
}
}break;
case "Consume":
{
if (saColumns.Length > j)
{ //current seq
 poItem.m_strConsume=str;
}
}break;
case "ReturnItem":
{
if (saColumns.Length > j)
{ //current seq
 poItem.m_strReturnItem=str;
}
}break;
case "NODEFINE":{cellList[poItem] = saLine;}break;
}
 }
 // For example, ItemId cells 3, "", "" with levels 1, 2, 3 give m_hTblFightSoulLevel[3] holding
 // three rows. A false return stops the load.
 if (!_AddItem(poItem.m_nItemId, poItem))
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

foreach (KeyValuePair<int, List<StrucCTblFightSoulLevel>> de in m_hTblFightSoulLevel)
{
for (int m = 0; m < de.Value.Count; m++)
{
 StrucCTblFightSoulLevel poItem = de.Value[m];
 List<int> posList;
 bool b = spaceList.TryGetValue(poItem, out posList);

for (int j = 0, cnt = anIndex.Count; j < cnt; j++) //every line all cols
{
 // The first row of a group always goes through the switch at position 0, so when ItemId is the
 // first column its key is written. Other recorded empty positions become "".
 if ((m != 0 || j != 0) && b && posList.Contains(j))
		{
		sb.Append("");
		}
    else
    {
 switch (anIndex[j])
 {//每个字段都判断一遍空格
		case "ItemId":
		{
		// Later rows of a group write an empty ItemId so a reload attaches them to the first row's
		// item.
		if (m == 0)
		{
		 sb.Append(poItem.m_nItemId.ToString());
		}else
		{
		sb.Append("");
		}
		}
		break;
		case "Level":
		{
		sb.Append(poItem.m_nLevel.ToString());
		}
		break;
		case "Attr":
		{
		sb.Append(poItem.m_strAttr.ToString());
		}
		break;
		case "Consume":
		{
		sb.Append(poItem.m_strConsume.ToString());
		}
		break;
		case "ReturnItem":
		{
		sb.Append(poItem.m_strReturnItem.ToString());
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

// Clears a read-only flag before the overwrite, and only when the file exists.
if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal); 

// Overwrites the file as UTF-16 little-endian with a byte order mark.
StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
sw.Write(sb);//写入一行信息
sw.Close();
sw.Dispose();

 }

 public List<StrucCTblFightSoulLevel> Get(int nItemId) 
 { 
    	if (m_hTblFightSoulLevel.ContainsKey(nItemId))
			    return m_hTblFightSoulLevel[nItemId];
		else
		    return null;
 }

 public bool _AddItem(int nItemId, StrucCTblFightSoulLevel poItem)
 {
 if (nItemId == 0)
 {
 // A key of 0 comes from an empty or non-numeric cell and takes the last group's key; if no group
 // exists yet, the load fails.
 nItemId = m_nLastKey;
 if (nItemId == 0)
 {
LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
  return false;
 }else
 {
 poItem.m_nItemId = nItemId;
 // m_nLastKey is set only after its list is added, so within one load Get finds the list.
 Get(nItemId).Add(poItem);
 }
 }else
 {
		// A repeated ItemId fails even when its rows are apart, so each item's rows must be
		// adjacent.
		if (Get(nItemId) != null)
		{
		     LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemId:{1} is repeated!", m_strFile, nItemId)); //one txt
        	return false;
		}
		else
		{
		List<StrucCTblFightSoulLevel> oItem = new List<StrucCTblFightSoulLevel>();
		oItem.Add(poItem);
		m_hTblFightSoulLevel.Add(nItemId, oItem);
		// Only a new group moves m_nLastKey.
		m_nLastKey = nItemId;
		} 
	}
		return true;
 }


}
} //namespace
