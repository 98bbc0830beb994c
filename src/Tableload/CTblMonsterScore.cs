/**
 * auto generate, don't edit it!!
 **/

using System;	
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
	public class CTblMonsterScore
	{
        /// <summary>
        /// Maps each TemplateID to its single row; a repeated ID stops the load. LoadFromFile fills
        /// it and SaveToFile writes from it.
        /// </summary>
        public Dictionary<int, StrucCTblMonsterScore> m_hTblMonsterScore = new Dictionary<int, StrucCTblMonsterScore>();
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions whose numeric cell was blank, so the save
        /// writes them blank instead of 0. It is keyed by row instance, which the struct class
        /// compares by reference.
        /// </summary>
        private Dictionary<StrucCTblMonsterScore, List<int>> spaceList = new Dictionary<StrucCTblMonsterScore, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblMonsterScore, string[]> cellList = new Dictionary<StrucCTblMonsterScore, string[]>();
        /// <summary>
        /// Column names this loader parses; header cells not in this list become NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            "TemplateID",
            "Name",
            "Score",
        };
        public static string m_strFile = "gamedata/tbdata/table/monsterscore";
		/// <summary>
		/// Set only on a direct read in LoadFromFile; SaveToFile does nothing while it is null or
		/// empty.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Bytes from the preload callback or the direct read, set to null when a load finishes or
		/// stops on a duplicate.
		/// </summary>
		private byte[] textBytes;
		//预加载文件版本
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            string filePath = m_strFile.Replace("$area$", area);
            // Only stores the bytes. LoadFromFile uses them if it runs after the callback;
            // otherwise it reads the file itself.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filePath, (bytes) =>
            {
                textBytes = bytes;
                if(callback != null) callback(m_strFile);
            });
        }
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // There is no last-key state here, unlike the group table, so each row stands on its
            // own.
            m_hTblMonsterScore.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string filePath = m_strFile.Replace("$area$", area);
			//非预加载版本：
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filePath);
				// Example: path res/ gives res/tbdata/table/monsterscore.txt, which is the part
				// after gamedata/ plus .txt.
				this.filePath = path + filePath.Substring(9) + ".txt";
			}
			// Returns false with the table already emptied.
			if (textBytes == null) return false;
			Stream stream = new MemoryStream(textBytes);
			var reader = new StreamReader(stream);
            // Every line, blank ones included, goes into oVecLines so logged row numbers match the
            // file.
            var lineStr = reader.ReadLine();
            oVecLines.Add(lineStr);
            while (lineStr != null)
            {
                lineStr = reader.ReadLine();
                // The logged number is the 1-based file row this line will take.
                if (lineStr != null && string.IsNullOrEmpty(lineStr.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));
                if (lineStr != null)
                    oVecLines.Add(lineStr);
            }
            reader.Close();
            //读取所有key
            string[] keys = oVecLines[1].Split('\t');
            //检查列是否更改
            if (keys.Length != keyList.Count)
            {
                // Only logged; columns are still matched by name, so parsing continues.
                LSLog.Log(LSLogTag.CS_Error, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Maps header positions to names. For example, header Score, TemplateID, Name maps 0
            // to Score, so a reordered file parses and saves in its own order.
            for (uint nId = 0; nId < keys.Length; nId++)
            {
                string key = keys[nId];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.CS_Error, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keys[nId]));
                    // Unknown columns are mapped to NODEFINE, so their cells are kept on load
                    // and written back on save.
                    key = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)nId))
                {
                    anIndex[(int)nId] = key;
                }
                else
                {
                    anIndex.Add((int)nId, key);
                }
            }
			//Table Line Read：
            for (uint nId = 2; nId < oVecLines.Count; nId++)
            {

                var line = oVecLines[(int)nId];
                // Blank rows create no item and exist only in oVecLines, so a save drops them.
                if (string.IsNullOrEmpty(line.Trim())) continue;
                string[] aszValue = line.Split('\t');

                //创建一个结构且初始化默认值！
                StrucCTblMonsterScore item = new StrucCTblMonsterScore();

                //处理各个列的数据
                for (int i = 0, len = aszValue.Length; i < len; ++i)
                {
                    string strValue = aszValue[i];
					//数组越界保护：
					if (i > anIndex.Count-1) {
						continue;
					}
					//配置文件增加了新列数据情况考虑，使用anIndex变量控制
                    switch (anIndex[i])
                    {
                        // A blank TemplateID becomes 0 with a spaceList tag, and the row is still
                        // added under key 0, so a second such row fails as a repeat. Non-numeric
                        // text is logged and also ends up 0 through TryParse.
                        case "TemplateID":
                        {
                            if (strValue.Length > 0)
                            {
                                if (!int.TryParse(strValue, out item.m_nTemplateID))
                                {
                                    if (!string.IsNullOrEmpty(strValue))
                            			LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (nId+1), "nTemplateID");    
                                }
                            }
                            else
                            {
                                item.m_nTemplateID = 0;
                                List<int> spaceTag;
                                if (spaceList.TryGetValue(item, out spaceTag))
                                {
                                    spaceTag.Add(i);
                                }
                                else
                                {
                                    spaceTag = new List<int>();
                                    spaceTag.Add(i);
                                    spaceList.Add(item, spaceTag);
                                }
                            }
                            break;
                        }
                        // Name is copied as text; an empty cell stays empty and needs no tag.
                        case "Name":
                        {
                            if(keys.Length > i )
                            {
                                item.m_strName = strValue;

                            }
                        }
                            break;
                        // A blank Score is stored as 0 and tagged so it saves blank; a non-numeric
                        // one is logged and saves as 0.
                        case "Score":
                        {
                            if (strValue.Length > 0)
                            {
                                if (!int.TryParse(strValue, out item.m_nScore))
                                {
                                    if (!string.IsNullOrEmpty(strValue))
                            			LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (nId+1), "nScore");    
                                }
                            }
                            else
                            {
                                item.m_nScore = 0;
                                List<int> spaceTag;
                                if (spaceList.TryGetValue(item, out spaceTag))
                                {
                                    spaceTag.Add(i);
                                }
                                else
                                {
                                    spaceTag = new List<int>();
                                    spaceTag.Add(i);
                                    spaceList.Add(item, spaceTag);
                                }
                            }
                            break;
                        }
                        case "NODEFINE":
                            // Keeps the whole row so each unknown column k can be written back
                            // from cells[k].
                            cellList[item] = aszValue;
                            break;
                    }
                }
    			//对每行进行插入操作！
                if(!_AddItem(item.m_nTemplateID, item))
                {
                    // The first duplicate stops the load with earlier rows kept and textBytes
                    // cleared.
                    textBytes = null;
                    return false;
                }
            }
            // The line count includes the two header lines and any blank lines.
            LSLog.Log(LSLogTag.CS_Error, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }
        public void SaveToFile()
        {
            // A load from preloaded bytes never sets filePath, so without an earlier direct load
            // this returns without writing.
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            // Header lines are copied verbatim; blank lines among the rows are not written back.
            sb.Append(oVecLines[0]); sb.AppendLine();
            sb.Append(oVecLines[1]); sb.AppendLine();
            // Writes one line per TemplateID, in the dictionary's enumeration order.
            foreach (var item in m_hTblMonsterScore)
            {
                    StrucCTblMonsterScore dataItem = item.Value;
                    List<int> spaceTag;
                    bool isAdvance = spaceList.TryGetValue(dataItem, out spaceTag);
                    for (int k = 0, len = anIndex.Count; k < len; k++)
                    {
                        // Any tagged column is written empty here, TemplateID included, since rows
                        // do not share IDs.
                        if (isAdvance)//里面的数据是为留空的
                        {
                            if (spaceTag.Contains(k))
                            {
                                // Uses the same separator as a normal cell: a tab between cells
                                // and \r\n after the last.
                                sb.Append(k < anIndex.Count - 1 ? "\t" : "\r\n");
                                continue;
                            }
                        }
                        switch (anIndex[k])
                        {
                            case "TemplateID":
                            {
                                sb.Append("" + (item.Value.m_nTemplateID));
                            }
                                break;
                            case "Name":
                            {
                                sb.Append("" + (item.Value.m_strName));
                            }
                                break;
                            case "Score":
                            {
                                sb.Append("" + (item.Value.m_nScore));
                            }
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // A missing entry or a short row writes nothing, so the column
                                // count stays intact.
                                if (cellList.TryGetValue(dataItem, out cells) && k < cells.Length) sb.Append(cells[k]);
                                break;
                        }
                        if (k < (anIndex.Count - 1)) sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
            }
            // Skipped if the target file does not exist; attributes are cleared so a read-only file
            // can be overwritten.
            if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
            // Rewrites the whole file as UTF-16 little-endian text with a byte-order mark.
            var textWriter = new StreamWriter(this.filePath,false, Encoding.Unicode);
            textWriter.Write(sb);
            textWriter.Close();
            textWriter.Dispose();
        }
        /// <summary>
        /// Returns the stored instance, so edits to it are saved; returns null for an unknown ID.
        /// </summary>
        public StrucCTblMonsterScore Get(int nTemplateID)
        {
            if (m_hTblMonsterScore.ContainsKey(nTemplateID)) return m_hTblMonsterScore[nTemplateID];
            else return null;
        }
        public bool _AddItem(int nTemplateID, StrucCTblMonsterScore poItem)
        {
            if (this.Get(nTemplateID) != null)
            {
                // The ID is printed cast to uint, so a negative ID shows as a large number; for
                // example, -1 prints as 4294967295.
                LSLog.LogErrorFormat(String.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, (uint)nTemplateID));
                return false;
            }
            // ID 0 is an ordinary key here, unlike in the group table.
            m_hTblMonsterScore.Add(nTemplateID, poItem);
            return true;
        }
	}
}
