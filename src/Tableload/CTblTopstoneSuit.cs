//该文件是机器导出，直接修改可能会丢失！

using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
namespace Tableload
{
	
	//topstoneresuit
	//额外词条战纹表
	public class CTblTopstoneSuit
	{
	    /// <summary>
	    /// Records from the last LoadFromFile, keyed by the Id column. _AddItem fills it and
	    /// refuses a second record with the same key. SaveToFile writes its rows back in the
	    /// dictionary's enumeration order.
	    /// </summary>
	    public Dictionary<int, StrucCTblTopstoneSuit> m_hTblTopstoneSuit = new Dictionary<int, StrucCTblTopstoneSuit>();
	    /// <summary>
	    /// Table path without an extension. LoadFromFile and PreLoadFileBundle replace any "$area$"
	    /// placeholder in it with the area argument. The part after "gamedata/", plus ".txt", under
	    /// the given path becomes the save target.
	    /// </summary>
	    public static string m_strFile = "gamedata/tbdata/table/topstoneresuit";
	    /// <summary>
	    /// Set only when LoadFromFile reads the text itself through LoadTableTxt. A load that uses
	    /// preloaded bundle bytes leaves the earlier value in place, and SaveToFile does nothing
	    /// while this is null or empty.
	    /// </summary>
	    private string filePath;
	    /// <summary>
	    /// Every line of the loaded text in order, blank ones included. Index 0 is a comment line,
	    /// index 1 the tab-separated header, and records start at index 2. SaveToFile copies the
	    /// first two lines back unchanged, so a load must come first.
	    /// </summary>
	    private List<string> oVecLines;
	    /// <summary>
	    /// Maps each header column position to its name, or to "NODEFINE" for a name outside
	    /// keyList. Its count sets how many cells each saved row gets.
	    /// </summary>
	    private Dictionary<int, string> anIndex = new Dictionary<int, string>();
	    /// <summary>
	    /// For each loaded record, the column positions whose integer cell was empty. The field is
	    /// stored as 0, but SaveToFile writes an empty cell there instead of "0", so blank cells
	    /// survive a round trip. Example: a row "7&lt;tab&gt;&lt;tab&gt;…" gives m_nSuit 0 and the
	    /// list [1].
	    /// </summary>
	    private Dictionary<StrucCTblTopstoneSuit, List<int>> spaceList = new Dictionary<StrucCTblTopstoneSuit, List<int>>();
	    /// <summary>
	    /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	    /// </summary>
	    private Dictionary<StrucCTblTopstoneSuit, string[]> cellList = new Dictionary<StrucCTblTopstoneSuit, string[]>();
	    /// <summary>
	    /// Holds the text built by the most recent SaveToFile and is replaced on each call.
	    /// </summary>
	    public System.Text.StringBuilder sb;
	    /// <summary>
	    /// The columns this code knows. Any header column not in this list is mapped to "NODEFINE",
	    /// and its values are kept on load and written back on save.
	    /// </summary>
	    public List<string> keyList = new List<string>(){"Id","Suit","Name","Desc","SuitPartCount","Effect","EffectScore"};
	    /// <summary>
	    /// Bytes waiting to be parsed, filled by PreLoadFileBundle's callback or by LoadTableTxt.
	    /// LoadFromFile sets it to null when it finishes or stops on a repeated Id, so a later load
	    /// fetches fresh data.
	    /// </summary>
	    private byte[] textBytes;
	    
	    /// <summary>
	    /// Starts an asynchronous bundle read and keeps the bytes for the next LoadFromFile, which
	    /// then parses them without calling LoadTableTxt. The callback runs only after the bytes
	    /// are stored, so the load should be made from it or after it.
	    /// </summary>
	    public void PreLoadFileBundle(string path = "", string area = "land", Action callback = null)
	    {
	        string tableName = m_strFile.Replace("$area$", area);
	        tablemgr.Instance.tableHelper.LoadBundleFileAsync(tableName, (bytes) => {
	            textBytes = bytes;
	            if (callback != null)
					callback();
			});
		}
	    /// <summary>
	    /// Rebuilds the table: clears all maps, takes the preloaded bytes or reads the text file,
	    /// records the header layout, then parses each record row into a struct and adds it by Id.
	    /// Returns false when no bytes are available or an Id repeats; in the repeat case, records
	    /// added before it stay in the dictionary.
	    /// </summary>
	    public bool LoadFromFile(string path = "", string area = "land")
	    {
	        m_hTblTopstoneSuit.Clear();
	        anIndex.Clear();
	        spaceList.Clear();
	        cellList.Clear();
	        oVecLines = new List<string>();
	        
	        string tableName = m_strFile.Replace("$area$", area);
	        if (textBytes == null) {
		        textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tableName);
		        filePath = path + tableName.Substring("gamedata/".Length) + ".txt";
	        }
	        
			if (textBytes == null)
		        return false;
	
	        Stream fs = new MemoryStream(textBytes);
	        var sr = new StreamReader(fs);
	        string strLine = sr.ReadLine();
	        // 记录第一行注释信息
	        oVecLines.Add(strLine); 
	        // Blank rows are logged and still kept, but skipped as records.
	        while (strLine != null)
	        {
	            strLine = sr.ReadLine();
	            if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
	                LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
	            if (strLine != null)
					oVecLines.Add(strLine);
	        }
	        sr.Close();
	
	        // The second line is taken as the header, so the text needs at least two lines. A
	        // different column count is only logged, and parsing still goes by header position.
	        string[] strKeys = oVecLines[1].Split('\t');
	        if (strKeys.Length != keyList.Count)
	        {
	            LSLog.Log(LSLogTag.Tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
	        }
	        // Unknown names become "NODEFINE", so a table with added columns still loads; only
	        // positions named in keyList feed struct fields.
	        for (uint i = 0; i < strKeys.Length; i++){
	            string strKey = strKeys[i];
	            if (!keyList.Contains(strKey))
	            {
	                LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strKeys[i]));
	                strKey = "NODEFINE";
	            }
	            if(anIndex.ContainsKey((int)i))
	            {
	                anIndex[(int)i] = strKey;
	            }
	            else
	            {
	                anIndex.Add((int)i, strKey);
	            }
	        }
	        
	        // Starts at 2 to skip the comment and header lines. Logged row numbers are i + 1, the
	        // 1-based line in the file, so i = 2 is reported as row 3.
	        for (uint i = 2; i < oVecLines.Count; i++)
	        {
	            if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
	                continue;
	            string[] strLines = oVecLines[(int)i].Split('\t');
				var tempStruc = new StrucCTblTopstoneSuit();
				var index = 0;
				while (index < strLines.Length)
				{
					string strContent = strLines[index];
					// Cells past the last header column are ignored. A row with fewer cells than
					// the header leaves its remaining fields at the struct's constructor values.
					if (index > anIndex.Count - 1)
					{
						break;
					}
					switch(anIndex[index])
					{
						case "Id":
							if (strContent.Length > 0)
							{
								// A cell that does not parse is logged and leaves 0 in the field,
								// as int.TryParse does. It is not recorded in spaceList, so a save
								// writes "0" there.
								if (int.TryParse(strContent, out tempStruc.m_nId) == false)
			                	{
			                		if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nId");
			                	}
	            			}
	            			else
	            			{
	            				// An empty cell gives 0 and records this column in spaceList for
	            				// the save.
	            				tempStruc.m_nId = 0;
	            				List<int> list;
	            				if (spaceList.TryGetValue(tempStruc, out list))
	            				{
	            					list.Add(index);
	            				}
	            				else
	            				{
	            					list = new List<int>();
	            					list.Add(index);
	            					spaceList.Add(tempStruc, list);
	            				}
	            			}
							break;
						case "Suit":
							if (strContent.Length > 0)
							{
								if (int.TryParse(strContent, out tempStruc.m_nSuit) == false)
			                	{
			                		if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSuit");
			                	}
	            			}
	            			else
	            			{
	            				tempStruc.m_nSuit = 0;
	            				List<int> list;
	            				if (spaceList.TryGetValue(tempStruc, out list))
	            				{
	            					list.Add(index);
	            				}
	            				else
	            				{
	            					list = new List<int>();
	            					list.Add(index);
	            					spaceList.Add(tempStruc, list);
	            				}
	            			}
							break;
						case "Name":
			                if (strKeys.Length > index)
			                {
			                    tempStruc.m_strName = strContent;
			                }
							break;
						case "Desc":
			                if (strKeys.Length > index)
			                {
			                    tempStruc.m_strDesc = strContent;
			                }
							break;
						case "SuitPartCount":
							if (strContent.Length > 0)
							{
								if (int.TryParse(strContent, out tempStruc.m_nSuitPartCount) == false)
			                	{
			                		if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSuitPartCount");
			                	}
	            			}
	            			else
	            			{
	            				tempStruc.m_nSuitPartCount = 0;
	            				List<int> list;
	            				if (spaceList.TryGetValue(tempStruc, out list))
	            				{
	            					list.Add(index);
	            				}
	            				else
	            				{
	            					list = new List<int>();
	            					list.Add(index);
	            					spaceList.Add(tempStruc, list);
	            				}
	            			}
							break;
						case "Effect":
			                if (strKeys.Length > index)
			                {
			                    tempStruc.m_strEffect = strContent;
			                }
							break;
						case "EffectScore":
							if (strContent.Length > 0)
							{
								if (int.TryParse(strContent, out tempStruc.m_nEffectScore) == false)
			                	{
			                		if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nEffectScore");
			                	}
	            			}
	            			else
	            			{
	            				tempStruc.m_nEffectScore = 0;
	            				List<int> list;
	            				if (spaceList.TryGetValue(tempStruc, out list))
	            				{
	            					list.Add(index);
	            				}
	            				else
	            				{
	            					list = new List<int>();
	            					list.Add(index);
	            					spaceList.Add(tempStruc, list);
	            				}
	            			}
							break;
						// The whole split row is kept so SaveToFile can write back cell i for each
						// unknown column i.
						case "NODEFINE":
							cellList[tempStruc] = strLines;
							break;
					}
					index++;
				}

	            // Empty Id cells give Id 0, so two rows with empty Ids count as a repeat and stop
	            // the load.
	            if (!_AddItem(tempStruc.m_nId, tempStruc))
	            {
	                textBytes = null;
	                return false;
	            }
	        }
	        // The line count includes the comment, header and blank lines.
	        LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
	        textBytes = null;
	        return true;
	    }

	    /// <summary>
	    /// Rebuilds the file at filePath: the two loaded header lines as they were, then one
	    /// tab-separated row per record with one cell for each header column. Blank lines from the
	    /// loaded file are not written. A record added through _AddItem outside a load has no
	    /// spaceList or cellList entry, so all its known columns come from fields and its unknown
	    /// columns are written empty.
	    /// </summary>
	    public void SaveToFile()
	    {
	        if (string.IsNullOrEmpty(filePath)) return;
	        sb = new System.Text.StringBuilder();
	        sb.Append(oVecLines[0]);
	        sb.AppendLine();
	        sb.Append(oVecLines[1]);
	        sb.AppendLine();
	        foreach (var item in m_hTblTopstoneSuit)
	        {
	            var strTmp = item.Value;
	            List<int> list;
	            bool result = spaceList.TryGetValue(strTmp, out list);
	            for (int i = 0, n = anIndex.Count; i < n; i++)
	            {
	                if (result && list.Contains(i))
	                {
	                	sb.Append("");
	                }
	                else
	                {
	                	// Columns follow the loaded header order. A NODEFINE column writes back the
	                	// cells kept from the load.
	                	switch(anIndex[i])
	                	{
	                		case "Id":
	                			sb.Append(strTmp.m_nId.ToString());
	                			break;
	                		case "Suit":
	                			sb.Append(strTmp.m_nSuit.ToString());
	                			break;
	                		case "Name":
	                			sb.Append(strTmp.m_strName.ToString());
	                			break;
	                		case "Desc":
	                			sb.Append(strTmp.m_strDesc.ToString());
	                			break;
	                		case "SuitPartCount":
	                			sb.Append(strTmp.m_nSuitPartCount.ToString());
	                			break;
	                		case "Effect":
	                			sb.Append(strTmp.m_strEffect.ToString());
	                			break;
	                		case "EffectScore":
	                			sb.Append(strTmp.m_nEffectScore.ToString());
	                			break;
	                		case "NODEFINE":
	                			string[] cells;
	                			if (cellList.TryGetValue(strTmp, out cells) && i < cells.Length) sb.Append(cells[i]);
	                			break;
	                	}
	                }
	                // A tab separates cells, and the last cell ends the row with "\r\n".
	                if (i < anIndex.Count - 1)
	                    sb.Append("\t");
	                else
	                    sb.Append("\r\n");
	            }
	        }

			// 修改文件属性
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the whole file (append is false) as UTF-16 little-endian text, which is
            // what Encoding.Unicode writes. The attribute reset just before this clears a
            // read-only flag that would block the write.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			sw.Write(sb);
			//清空缓冲区 关闭流
			sw.Close();
			sw.Dispose();
	    }
	    
	    
	    /// <summary>
	    /// Returns the record with that Id, or null when none was loaded.
	    /// </summary>
	    public StrucCTblTopstoneSuit Get(int nId)
	    {
	        if (m_hTblTopstoneSuit.ContainsKey(nId)) return m_hTblTopstoneSuit[nId];
	        return null;
	    }
	    
	    /// <summary>
	    /// Adds a record under the given key and returns true. On a repeated key it logs and
	    /// returns false without replacing, which LoadFromFile treats as a failed load. The key is
	    /// logged cast to uint, so -1 shows as 4294967295.
	    /// </summary>
	    public bool _AddItem(int nId, StrucCTblTopstoneSuit poItem)
	    {
	        if (Get(nId) != null)
	        {
	            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nId {1} repeat", m_strFile, (uint)nId));
	            return false;
	        }
	        m_hTblTopstoneSuit.Add(nId, poItem);
	        return true;
	    }
	}
}
