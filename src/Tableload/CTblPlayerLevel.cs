/*
 * Parses a tab-separated text table into one StrucCTblPlayerLevel per Level value and can write it
 * back as text. The bytes come from PreLoadFileBundle when it ran first; otherwise LoadFromFile
 * fetches them through tablemgr. The header line maps columns to fields through anIndex, and each
 * data row goes to _AddItem, which rejects a repeated level. SaveToFile rebuilds rows from the
 * stored objects, using spaceList to keep empty integer cells empty and cellList to write back
 * columns keyList does not know.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    /// <summary>
    /// 表数据管理类
    /// </summary>
    public class CTblPlayerLevel
    {
        /// <summary>
        /// 表格文件名
        /// </summary>
        public static string m_strFile = @"gamedata/tbdata/table/playerlevel";

        /// <summary>
        /// 原始表数据
        /// </summary>
        public Dictionary<int, StrucCTblPlayerLevel> m_hTblPlayerLevel = new Dictionary<int, StrucCTblPlayerLevel>();
        /// <summary>
        /// 表格数据文件的索引
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        //位置索引表
        private Dictionary<StrucCTblPlayerLevel, List<int>> spaceList = new Dictionary<StrucCTblPlayerLevel, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblPlayerLevel, string[]> cellList = new Dictionary<StrucCTblPlayerLevel, string[]>();

        /// <summary>
        /// Set only when LoadFromFile reads the bytes itself; SaveToFile does nothing while it is
        /// unset.
        /// </summary>
        private string filePath;

        /// <summary>
        /// Headers this class maps to fields. Other names become NODEFINE, and a count mismatch
        /// with the header is only logged.
        /// </summary>
        public List<string> keyList = new List<string> { "Level", "ShengJiJingYan", "TiLiMax", "SkillOpen", };

        /// <summary>
        /// Raw lines of the last load. Index 0 is written back unchanged and index 1 is the header.
        /// </summary>
        private List<string> oVecLines;

        public StringBuilder sb;

        /// <summary>
        /// Pending bytes from PreLoadFileBundle; LoadFromFile uses them and then clears them.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// 异步提前加载资源
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // No $area$ appears in the current m_strFile, so the name is used as is.
            string area_full = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(area_full, (bytes) =>
            {
                // Only stores the bytes; the next LoadFromFile parses them instead of loading the
                // file.
                textBytes = bytes;

                callback?.Invoke(CTblPlayerLevel.m_strFile);
            });
        }


		/// <summary>
		/// 装载表格数据文件,初次进入游戏初始化。
		/// </summary>
		/// <returns></returns>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Every collection is reset, anIndex included, so calling this twice reloads the table
			// instead of appending to it.
			m_hTblPlayerLevel.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			string area_full = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				// Runs only without preloaded bytes, and only this path sets filePath.
				// Substring(9) drops "gamedata/", giving tbdata/table/playerlevel.txt after path.
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, area_full);
                //路径写入便于导出成文件
                filePath = path + area_full.Substring(9) + @".txt";
			}
			if (textBytes == null)
				return false;

			Stream st = new MemoryStream(textBytes);
			StreamReader stRead = new StreamReader(st);
			string line;

			if (stRead != null)
			{
				// The text needs at least two lines, since oVecLines[1] is split as the header.
				string c = stRead.ReadLine();
				oVecLines.Add(c);
			}
			else { return false; }

			// Keeps every line up to the end, blank ones too. Blank lines are logged with the
			// one-based row number oVecLines.Count + 1 and are skipped during parsing.
			while (true)
			{
				line = stRead.ReadLine();
				//最后要保护一行空白的情况下，不检测
				if (line != null && string.IsNullOrEmpty(line.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

				if (line != null)
					oVecLines.Add(line);

				if (line == null)
				{
					stRead.Close();
					break;
				}
			}

			// The second line names the columns, which may come in any order.
			string[] astrColumns = oVecLines[1].Split('\t');
			if (astrColumns.Length != keyList.Count)
			{ // 读取数据文件索引
				LSLog.Log(LSLogTag.ConfigTable, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			// Column names that keyList does not know become "NODEFINE". Their cells are kept
			// when loading and written back when saving, so those values survive a save.
			for (UInt32 i = 0; i < astrColumns.Length; ++i)
			{
				string tmp = astrColumns[i];
				if (!keyList.Contains(tmp)) { // 读取数据文件索引
					LSLog.Log(LSLogTag.ConfigTable, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, astrColumns[i]));
					tmp = "NODEFINE";
				}

				// anIndex is cleared at the start of each load.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = tmp;
				}
				else
				{
					anIndex.Add((int)i, tmp);
				}

			}

			// Data starts at index 2. Blank rows are skipped, so they do not reappear in a save.
			for (UInt32 nLine = 2; nLine < oVecLines.Count; ++nLine)
			{
			    if (string.IsNullOrEmpty(oVecLines[(int)nLine].Trim()))
			        continue;
			    var parts = oVecLines[(int)nLine].Split('\t');
			    var item = new StrucCTblPlayerLevel();

			    // Cells past the header count are ignored, and missing cells leave constructor
			    // defaults.
			    for (int j = 0, len = parts.Length; j < len; j++)
			    {
			        var astrParts = parts[j];
			        if (j > anIndex.Count - 1) { continue; }
			        switch (anIndex[j])
			        {
			            case "Level":
			                // An empty cell gives 0 and is recorded in spaceList, so it is saved
			                // empty. Unparsable text is logged, left as 0 by TryParse, and saved
			                // back as 0.
			                if (astrParts.Length > 0)
			                {
			                    if (!int.TryParse(astrParts, out item.m_nLevel))
			                    {
			                        if (!string.IsNullOrEmpty(astrParts))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nLevel");
			                    }
			                }
			                else
			                {
			                    item.m_nLevel = 0;
			                    if (spaceList.TryGetValue(item, out var posList))
			                    {
			                        posList.Add(j);
			                    }
			                    else
			                    {
			                        posList = new List<int>();
			                        posList.Add(j);
			                        spaceList.Add(item, posList);
			                    }
			                }
			                break;
			            case "ShengJiJingYan":
			                if (astrParts.Length > 0)
			                {
			                    if (!int.TryParse(astrParts, out item.m_nShengJiJingYan))
			                    {
			                        if (!string.IsNullOrEmpty(astrParts))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nShengJiJingYan");
			                    }
			                }
			                else
			                {
			                    item.m_nShengJiJingYan = 0;
			                    if (spaceList.TryGetValue(item, out var posList))
			                    {
			                        posList.Add(j);
			                    }
			                    else
			                    {
			                        posList = new List<int>();
			                        posList.Add(j);
			                        spaceList.Add(item, posList);
			                    }
			                }
			                break;
			            case "TiLiMax":
			                if (astrParts.Length > 0)
			                {
			                    if (!int.TryParse(astrParts, out item.m_nTiLiMax))
			                    {
			                        if (!string.IsNullOrEmpty(astrParts))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nTiLiMax");
			                    }
			                }
			                else
			                {
			                    item.m_nTiLiMax = 0;
			                    if (spaceList.TryGetValue(item, out var posList))
			                    {
			                        posList.Add(j);
			                    }
			                    else
			                    {
			                        posList = new List<int>();
			                        posList.Add(j);
			                        spaceList.Add(item, posList);
			                    }
			                }
			                break;
			            case "SkillOpen":
			                if (astrParts.Length > 0)
			                {
			                    if (!int.TryParse(astrParts, out item.m_nSkillOpen))
			                    {
			                        if (!string.IsNullOrEmpty(astrParts))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nSkillOpen");
			                    }
			                }
			                else
			                {
			                    item.m_nSkillOpen = 0;
			                    if (spaceList.TryGetValue(item, out var posList))
			                    {
			                        posList.Add(j);
			                    }
			                    else
			                    {
			                        posList = new List<int>();
			                        posList.Add(j);
			                        spaceList.Add(item, posList);
			                    }
			                }
			                break;            
			            case "NODEFINE":
			                // Stores the whole split row, so SaveToFile can take each unknown
			                // column by its index.
			                cellList[item] = parts;
			                break;
			        }

			    }
			    // Each row is keyed by its Level. A duplicate stops the load and keeps the rows
			    // added before it.
			    if (!_AddItem(item.m_nLevel, item))
				{
					// 出错
					textBytes = null;
					return false;
				}
			}

			LSLog.Log(LSLogTag.ConfigTable, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // With the bytes cleared, a later load fetches the table again unless it is preloaded
            // anew.
            textBytes = null;
			return true;
		}


        public void SaveToFile()
        {
            // Requires a prior LoadFromFile that set both filePath and oVecLines.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new System.Text.StringBuilder();

            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows come out in the dictionary's enumeration order, one cell per header column,
            // tab-separated and ended with \r\n.
            foreach (var kvp in m_hTblPlayerLevel)
            {
                var item = kvp.Value;
                var bInSpace = spaceList.TryGetValue(item, out var posList);
                for (int j = 0, len = anIndex.Count; j < len; j++)
                {
                    // Columns that were empty in the file stay empty, even though the field now
                    // holds 0.
                    if (bInSpace && posList.Contains(j))
                    {
                        sb.Append("");
                   
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "Level":
                                sb.Append(item.m_nLevel.ToString());
                                break;
                            case "ShengJiJingYan":
                                sb.Append(item.m_nShengJiJingYan.ToString());
                                break;
                            case "TiLiMax":
                                sb.Append(item.m_nTiLiMax.ToString());
                                break;
                            case "SkillOpen":
                                sb.Append(item.m_nSkillOpen.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Unknown columns come from the row's stored cells, or stay empty
                                // if none are stored.
                                if (cellList.TryGetValue(item, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }

                    if (j < anIndex.Count -1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // The read-only attribute is cleared first so the overwrite does not fail.
            // SetAttributes is skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath,FileAttributes.Normal);
            // Writes UTF-16 via Encoding.Unicode and replaces the whole file.
            var sw = new StreamWriter(filePath,false,Encoding.Unicode);
             sw.Write(this.sb);
            sw.Close();
            sw.Dispose();

        }




		/// <summary>
		/// 侦测某行数据是否存在
		/// </summary>
		/// <param name="nLevel">索引健值</param>
		/// <returns>指向类数据实例的指针</returns>
		public StrucCTblPlayerLevel Get(int nLevel)
		{
			// Returns the row for the level, or null if no row has that level.
			if (m_hTblPlayerLevel.ContainsKey(nLevel))
				return m_hTblPlayerLevel[nLevel];

			return null;
		}




		/// <summary>
		/// 添加一行数据
		/// </summary>
		/// <param name="poItem">类数据实例</param>
		/// <returns>添加结果</returns>
		public bool _AddItem(int nLevel, StrucCTblPlayerLevel poItem)
		{
			// A level already present fails the load. An empty or unparsable Level cell counts as
			// 0, so two such rows collide here.
			if (Get(nLevel) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)nLevel));
				return false;
			}

			m_hTblPlayerLevel.Add(nLevel, poItem);

			return true;
		}

	}
}
