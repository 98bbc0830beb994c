/*
 * Loads a tab-separated equip master table into a dictionary keyed by Level, and can write it back
 * as text. PreLoadFileBundle may fetch the bytes ahead of time. LoadFromFile then parses those
 * bytes, or loads them itself when none are waiting, and clears them when it finishes. Row 1 names
 * the columns, and anIndex maps each position to its name. SaveToFile rebuilds every row from
 * those names, using spaceList to write empty Level cells back as empty and cellList to write
 * unknown columns back unchanged.
 */
using System;
using System.Collections.Generic;

using System.IO;

using System.Text;

using Tableload;


namespace Tableload {
 public  class CTblEquipMaster {
        private  string filePath;
        private  List<string> oVecLines; //readlines
        static public string m_strFile = "gamedata/tbdata/table/equipmaster";
        public Dictionary<int, StrucCTblEquipMaster> m_hTblEquipMaster = new Dictionary<int, StrucCTblEquipMaster>();
        /// <summary>
        /// Maps each column position to its header name, or to "NODEFINE" when the name is not in
        /// keyList.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>(); //key cols
        /// <summary>
        /// Per row, the positions of numeric cells that were empty, so a save writes "" there
        /// instead of the parsed 0. It is keyed by the row object's reference, since
        /// StrucCTblEquipMaster has no Equals override.
        /// </summary>
        private Dictionary<StrucCTblEquipMaster, List<int>> spaceList = new Dictionary<StrucCTblEquipMaster, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblEquipMaster, string[]> cellList = new Dictionary<StrucCTblEquipMaster, string[]>();
        public List<string> keyList = new List<string>() {
            "Level", "BaseAttr"
        };
        public StringBuilder sb;
        byte[] textBytes;

	public CTblEquipMaster()
	{
	}

/// <summary>
/// Keeps the bytes when the async load finishes, for the next LoadFromFile to use; the callback
/// receives m_strFile, not the area path.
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
m_hTblEquipMaster.Clear();
anIndex.Clear();
spaceList.Clear();
cellList.Clear();
oVecLines = new List<string>();
// Replace only changes the path when m_strFile holds "$area$".
string strFileArea = m_strFile.Replace("$area$", area);
if (textBytes == null)
{
textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFileArea);
// Substring(9) drops the leading "gamedata/", so with path "" this gives
// "tbdata/table/equipmaster.txt". It is set only when the bytes are loaded here, not when they
// came from PreLoadFileBundle.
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
// The reported row is 1-based: with 3 lines stored, the blank line just read is row 4.
if (buf != null && string.IsNullOrEmpty(buf.Trim()))
LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
if (buf != null)
oVecLines.Add(buf);
}
r.Close();

//parse cols
string[] saColumns = oVecLines[1].Split('\t');
// oVecLines[1] needs the text to have at least two lines. A column count that differs from keyList
// is only logged, and loading goes on.
if (saColumns.Length != keyList.Count)
{
LSLog.Log(LSLogTag.Table, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)"); //for hotupdate
}
 
// Columns are matched by header name, not by position, so they may be reordered in the file. Names
// not in keyList become NODEFINE and their cells are kept on load and written back on save.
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
 // Data rows start at index 2, and blank rows add no item.
 if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
     continue;
 string[] saLine = oVecLines[(int)i].Split('\t');
 StrucCTblEquipMaster poItem = new StrucCTblEquipMaster(); //one line
 for (int j=0; j<saLine.Length; j++)
 {
 var str = saLine[j];

 // Cells past the last header column are dropped, so a save loses them.
 if(j > anIndex.Count - 1)
 {
 continue;
 }

 switch (anIndex[j])
 {
case "Level":
{
if (str.Length > 0)
{
// A non-numeric cell makes TryParse leave m_nLevel at 0 and is logged with its 1-based row, but
// the row still goes on to _AddItem with key 0.
if (!int.TryParse(str, out poItem.m_nLevel))
{
if(!string.IsNullOrEmpty(str))
LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel"); //读取错端
}
}
else
{
// An empty Level also becomes key 0; its position is recorded so the save writes it back empty.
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
case "BaseAttr":
{
if (saColumns.Length > j)
{ //current seq
 poItem.m_strBaseAttr=str;
}
}break;
// Keeps the whole split line, so the save can take the cell at any NODEFINE position from it.
case "NODEFINE":{cellList[poItem] = saLine;}break;
}
 }
 // A duplicate Level ends the whole load with false, and rows added before it stay in
 // m_hTblEquipMaster. Two rows with an empty or invalid Level both get key 0 and collide here.
 if (!_AddItem(poItem.m_nLevel, poItem))
 {
 textBytes = null;
 return false;
 }
}
 LSLog.Log(LSLogTag.Table, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
 // Clearing the bytes makes a later LoadFromFile reread the table instead of reusing a preload.
 textBytes = null;
 return true;
}


public void SaveToFile()
{
// Does nothing until a load has set filePath.
if (string.IsNullOrEmpty(filePath))
return;
sb = new StringBuilder();
sb.Append(oVecLines[0]); //\n
sb.AppendLine();
sb.Append(oVecLines[1]);
sb.AppendLine();

foreach (KeyValuePair<int, StrucCTblEquipMaster> de in m_hTblEquipMaster)
{
 StrucCTblEquipMaster poItem = de.Value;
 List<int> posList;
 bool b = spaceList.TryGetValue(poItem, out posList);

// Cells follow anIndex, so columns come out in the header's order; a tab separates cells and
// "\r\n" ends the last.
for (int j = 0, cnt = anIndex.Count; j < cnt; j++) //every line all cols
{
		if (b && posList.Contains(j))
		{
		sb.Append("");
		}
    else
    {
 switch (anIndex[j])
 {//每个字段都判断一遍空格
		case "Level":
		{
		sb.Append(poItem.m_nLevel.ToString());
		}
		break;
		case "BaseAttr":
		{
		sb.Append(poItem.m_strBaseAttr.ToString());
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

// Clears a read-only flag so the overwrite can succeed. This is skipped if the file does not exist.
if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal); 

// Passing false overwrites the file, and Encoding.Unicode writes UTF-16 little-endian with a byte
// order mark.
StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
sw.Write(sb);//写入一行信息
sw.Close();
sw.Dispose();

 }

 public StrucCTblEquipMaster Get(int nLevel) 
 { 
    	if (m_hTblEquipMaster.ContainsKey(nLevel))
			    return m_hTblEquipMaster[nLevel];
		else
		    return null;
 }

 /// <summary>
 /// Rejects a key that is already present, where Get returning null means absent.
 /// </summary>
 public bool _AddItem(int nLevel, StrucCTblEquipMaster poItem)
 {
		if (Get(nLevel) != null)
		{
		     LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)nLevel)); //one txt
        	return false;
		}
		else
		{
		    m_hTblEquipMaster.Add(nLevel, poItem);
		}
		return true;
 }


}
} //namespace
