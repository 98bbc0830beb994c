/*
 * Loads the tab-separated explode table into m_hTblExplode, keyed by the Index column, and can
 * write the loaded rows back out as a UTF-16 text file. The bytes come either from
 * PreLoadFileBundle, which keeps them for the next LoadFromFile, or from a direct table read
 * inside LoadFromFile. The second line is the header, and anIndex maps each header position to a
 * known column name or to NODEFINE. Both the row parser and SaveToFile walk the columns through
 * that map. While parsing, spaceList remembers which cells were blank and cellList keeps rows that
 * have unknown columns, so SaveToFile can reproduce blanks and unknown cells instead of writing
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    /// <summary>
	/// 爆炸脉冲造成的buff效果
	/// </summary>
    public class CTblExplode
    {
		/// <summary>
		/// Table name passed to the table helper after the $area$ replacement; LoadFromFile also
		/// drops its first nine characters to build filePath.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/explode";		
		/// <summary>
		/// Parsed rows keyed by their Index cell; only _AddItem fills it, so a repeated Index stops
		/// the load.
		/// </summary>
		public Dictionary<int,StrucCTblExplode> m_hTblExplode = new Dictionary<int,StrucCTblExplode>();		
		
		/// <summary>
		/// Disk path that SaveToFile writes to. LoadFromFile sets it only when it reads the bytes
		/// itself, not when they came from PreLoadFileBundle, and it is not cleared between loads.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Maps header position to column name; for example, header "Index\tFoo\tBuffID" gives 0 to
		/// Index, 1 to NODEFINE and 2 to BuffID.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row, the header positions whose cells were empty. The parser stores 0 in those
		/// fields, but SaveToFile writes an empty cell at these positions, so blanks survive a load
		/// and save.
		/// </summary>
		private Dictionary<StrucCTblExplode, List<int>> spaceList = new Dictionary<StrucCTblExplode, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblExplode, string[]> cellList = new Dictionary<StrucCTblExplode, string[]>();
        /// <summary>
        /// Expected header names in the order the struct fields are parsed. Header cells not in
        /// this list are mapped to NODEFINE and their values are kept for the save.
        /// </summary>
        public List<string> keyList = new List<string>(){ "Index",  "Desc",  "BuffID",  "WalkSpeedRatio",  "JumpSpeedRatio",  "KeepTime",  "CommonAckAddRatio",  "SkillAckAddRation",  "SlowDownTime",  "SlowDownTime_Target" };

        private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Bytes handed over by PreLoadFileBundle. LoadFromFile uses them when set and resets them
		/// to null on success or on a repeated Index, so one preload serves one load.
		/// </summary>
		private byte[] textBytes = null;

		/// <summary>
		/// Starts an asynchronous bundle read. When the helper delivers the bytes, they are stored
		/// in textBytes and callback receives m_strFile. LoadFromFile must run after the callback
		/// to use these bytes; if it runs earlier, it reads the table itself.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			var fileName = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
			{
				textBytes = bytes;
				if (null != callback) callback(m_strFile);
			});
		}

		/// <summary>
		/// 读取table表格
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clears all per-load state first, so a reload never mixes rows, blank markers or
            // unknown cells from an earlier read.
            m_hTblExplode.Clear();
            anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			var fileName = m_strFile.Replace("$area$", area);
			// Without preloaded bytes, reads the table directly and derives the save path; for
			// example, path "Assets/" gives "Assets/tbdata/table/explode.txt", because
			// Substring(9) drops the leading "gamedata/".
			if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
			    filePath = path + fileName.Substring(9) + ".txt";
			}

			if (null == textBytes) return false;
			Stream st = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(st);
			string vs = sr.ReadLine();
			oVecLines.Add(vs);
			while (vs != null)
			{
				vs = sr.ReadLine();
                // Whitespace-only rows are logged and added to oVecLines, but not parsed as rows.
                if (vs != null && string.IsNullOrEmpty(vs.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (vs != null) oVecLines.Add(vs);
			}
			sr.Close();
			// The file needs at least two lines: index 1 is the header row and data rows start at
			// index 2.
			string[] asFileds2 = oVecLines[1].Split('\t');
			// A column count that differs from keyList is only logged; loading goes on and unknown
			// headers become NODEFINE.
			if(asFileds2.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.ConfigLoad, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint i = 0; i < asFileds2.Length; i++)
			{
				var key = asFileds2[i];
				if(!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.ConfigLoad, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, asFileds2[i]));
					key = "NODEFINE";
				}
				// anIndex is cleared at the start of each load, so no stale positions from a
				// previous header remain.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = key;
				}
				else
				{
					anIndex.Add((int)i, key);
				}
			}
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] asFileds = oVecLines[(int)i].Split('\t');
                StrucCTblExplode pItem = new StrucCTblExplode();
				// subIndex is the cell's header position. It is used both to look up anIndex and
				// to record blank cells in spaceList.
				int subIndex = 0;
				int colCount = asFileds.Length;
                foreach (var sF in asFileds)
                {
					// Cells beyond the header's width are skipped. A row shorter than the header
					// leaves its missing fields as the constructor set them.
					if (subIndex > anIndex.Count - 1)
					{
						subIndex++;
						continue;
					}
					// Every value in anIndex is a keyList name or NODEFINE, so each cell within
					// the header's width lands in exactly one case.
					switch (anIndex[subIndex])
					{
					case "Index":
						{
	                			if (sF.Length > 0)
		        				{
		        					// A non-numeric cell logs an error and leaves m_nIndex at 0,
		        					// since TryParse writes 0 on failure; such a row is then keyed
		        					// under 0.
		        					if (!int.TryParse(sF, out pItem.m_nIndex))
		        					{
		        						if (!string.IsNullOrEmpty(sF))
		        							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIndex");
		        					}
		        				}
		        				else
		        				{
		        				    // An empty cell stores 0 and records this position for the
		        				    // row, so SaveToFile writes it back empty rather than as "0".
		        				    // Every numeric column below repeats this pattern.
		        				    pItem.m_nIndex = 0;
		        				    var spaces = new List<int>();
		        				    if(spaceList.TryGetValue(pItem, out spaces))
		        				    {
		        				        spaces.Add(subIndex);
		        				    }
		        				    else
		        				    {
		        				        spaces = new List<int>();
		        				        spaces.Add(subIndex);
		        				        spaceList.Add(pItem, spaces);
		        				    }
								}
        					}
        					break;
        				case "Desc":
        					if(asFileds2.Length > subIndex)
        					{
        						// The text is kept as it is, including an empty cell, so Desc
        						// needs no blank marker.
        						pItem.m_strDesc = sF;
        					}
        					break;
        				case "BuffID":
						{
	                			if (sF.Length > 0)
		        				{
		        					if (!int.TryParse(sF, out pItem.m_nBuffID))
		        					{
		        						if (!string.IsNullOrEmpty(sF))
		        							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBuffID");
		        					}
		        				}
		        				else
		        				{
		        				    pItem.m_nBuffID = 0;
		        				    var spaces = new List<int>();
		        				    if(spaceList.TryGetValue(pItem, out spaces))
		        				    {
		        				        spaces.Add(subIndex);
		        				    }
		        				    else
		        				    {
		        				        spaces = new List<int>();
		        				        spaces.Add(subIndex);
		        				        spaceList.Add(pItem, spaces);
		        				    }
								}
        					}
        					break;
        				case "WalkSpeedRatio":
						{
	                			if (sF.Length > 0)
		        				{
		        					// Double columns parse with the current culture, and
		        					// SaveToFile formats them with the current culture too, so a
		        					// load and a save under the same culture agree on the decimal
		        					// separator.
		        					if (!double.TryParse(sF, out pItem.m_dWalkSpeedRatio))
		        					{
		        						if (!string.IsNullOrEmpty(sF))
		        							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dWalkSpeedRatio");
		        					}
		        				}
		        				else
		        				{
		        				    pItem.m_dWalkSpeedRatio = 0.0;
		        				    var spaces = new List<int>();
		        				    if(spaceList.TryGetValue(pItem, out spaces))
		        				    {
		        				        spaces.Add(subIndex);
		        				    }
		        				    else
		        				    {
		        				        spaces = new List<int>();
		        				        spaces.Add(subIndex);
		        				        spaceList.Add(pItem, spaces);
		        				    }
								}
        					}
        					break;
        				case "JumpSpeedRatio":
						{
	                			if (sF.Length > 0)
		        				{
		        					if (!double.TryParse(sF, out pItem.m_dJumpSpeedRatio))
		        					{
		        						if (!string.IsNullOrEmpty(sF))
		        							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dJumpSpeedRatio");
		        					}
		        				}
		        				else
		        				{
		        				    pItem.m_dJumpSpeedRatio = 0.0;
		        				    var spaces = new List<int>();
		        				    if(spaceList.TryGetValue(pItem, out spaces))
		        				    {
		        				        spaces.Add(subIndex);
		        				    }
		        				    else
		        				    {
		        				        spaces = new List<int>();
		        				        spaces.Add(subIndex);
		        				        spaceList.Add(pItem, spaces);
		        				    }
								}
        					}
        					break;
        				case "KeepTime":
						{
	                			if (sF.Length > 0)
		        				{
		        					if (!int.TryParse(sF, out pItem.m_nKeepTime))
		        					{
		        						if (!string.IsNullOrEmpty(sF))
		        							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nKeepTime");
		        					}
		        				}
		        				else
		        				{
		        				    pItem.m_nKeepTime = 0;
		        				    var spaces = new List<int>();
		        				    if(spaceList.TryGetValue(pItem, out spaces))
		        				    {
		        				        spaces.Add(subIndex);
		        				    }
		        				    else
		        				    {
		        				        spaces = new List<int>();
		        				        spaces.Add(subIndex);
		        				        spaceList.Add(pItem, spaces);
		        				    }
								}
        					}
        					break;
        				case "CommonAckAddRatio":
						{
	                			if (sF.Length > 0)
		        				{
		        					if (!int.TryParse(sF, out pItem.m_nCommonAckAddRatio))
		        					{
		        						if (!string.IsNullOrEmpty(sF))
		        							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCommonAckAddRatio");
		        					}
		        				}
		        				else
		        				{
		        				    pItem.m_nCommonAckAddRatio = 0;
		        				    var spaces = new List<int>();
		        				    if(spaceList.TryGetValue(pItem, out spaces))
		        				    {
		        				        spaces.Add(subIndex);
		        				    }
		        				    else
		        				    {
		        				        spaces = new List<int>();
		        				        spaces.Add(subIndex);
		        				        spaceList.Add(pItem, spaces);
		        				    }
								}
        					}
        					break;
        				case "SkillAckAddRation":
						{
	                			if (sF.Length > 0)
		        				{
		        					if (!int.TryParse(sF, out pItem.m_nSkillAckAddRation))
		        					{
		        						if (!string.IsNullOrEmpty(sF))
		        							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSkillAckAddRation");
		        					}
		        				}
		        				else
		        				{
		        				    pItem.m_nSkillAckAddRation = 0;
		        				    var spaces = new List<int>();
		        				    if(spaceList.TryGetValue(pItem, out spaces))
		        				    {
		        				        spaces.Add(subIndex);
		        				    }
		        				    else
		        				    {
		        				        spaces = new List<int>();
		        				        spaces.Add(subIndex);
		        				        spaceList.Add(pItem, spaces);
		        				    }
								}
        					}
        					break;
        				case "SlowDownTime":
						{
	                			if (sF.Length > 0)
		        				{
		        					if (!double.TryParse(sF, out pItem.m_dSlowDownTime))
		        					{
		        						if (!string.IsNullOrEmpty(sF))
		        							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dSlowDownTime");
		        					}
		        				}
		        				else
		        				{
		        				    pItem.m_dSlowDownTime = 0.0;
		        				    var spaces = new List<int>();
		        				    if(spaceList.TryGetValue(pItem, out spaces))
		        				    {
		        				        spaces.Add(subIndex);
		        				    }
		        				    else
		        				    {
		        				        spaces = new List<int>();
		        				        spaces.Add(subIndex);
		        				        spaceList.Add(pItem, spaces);
		        				    }
								}
        					}
        					break;
        				case "SlowDownTime_Target":
						{
	                			if (sF.Length > 0)
		        				{
		        					if (!double.TryParse(sF, out pItem.m_dSlowDownTime_Target))
		        					{
		        						if (!string.IsNullOrEmpty(sF))
		        							LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dSlowDownTime_Target");
		        					}
		        				}
		        				else
		        				{
		        				    pItem.m_dSlowDownTime_Target = 0.0;
		        				    var spaces = new List<int>();
		        				    if(spaceList.TryGetValue(pItem, out spaces))
		        				    {
		        				        spaces.Add(subIndex);
		        				    }
		        				    else
		        				    {
		        				        spaces = new List<int>();
		        				        spaces.Add(subIndex);
		        				        spaceList.Add(pItem, spaces);
		        				    }
								}
        					}
        					break;
        				// Keeps the whole split row; SaveToFile takes the cell at each NODEFINE
        				// position from it, so several unknown columns share one array.
        				case "NODEFINE":
        					cellList[pItem] = asFileds;
        					break;
					}
                    subIndex++;
                }
                // A repeated Index ends the load with false; rows added before it stay in
                // m_hTblExplode.
                if (false == _AddItem(pItem.m_nIndex, pItem))
                {
                    textBytes = null;
                    return false;
                }
            }
			LSLog.Log(LSLogTag.ConfigLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
        }

        // 存表
        public void SaveToFile()
        {
        	// Nothing is written until a load has recorded a path.
        	if (string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			
			// Writes one line per dictionary entry in its enumeration order, so blank lines
			// skipped during the load are not reproduced.
			foreach (var vkp in m_hTblExplode)
			{
				var pItem = vkp.Value;
				var hasSpace = false;
				var spaces = new List<int>();
				hasSpace = spaceList.TryGetValue(pItem, out spaces);
				for(var i = 0; i < anIndex.Count;i++)
				{
					// A position recorded as blank during the load is written empty, whatever the
					// field now holds.
					if (hasSpace && spaces.Contains(i))
					{
						sb.Append("");
					}
					else
					{
						switch (anIndex[i])
						{
						case "Index":
        					sb.Append(pItem.m_nIndex.ToString());
        					break;
        				case "Desc":
        					sb.Append(pItem.m_strDesc.ToString());
        					break;
        				case "BuffID":
        					sb.Append(pItem.m_nBuffID.ToString());
        					break;
        				case "WalkSpeedRatio":
        					sb.Append(pItem.m_dWalkSpeedRatio.ToString());
        					break;
        				case "JumpSpeedRatio":
        					sb.Append(pItem.m_dJumpSpeedRatio.ToString());
        					break;
        				case "KeepTime":
        					sb.Append(pItem.m_nKeepTime.ToString());
        					break;
        				case "CommonAckAddRatio":
        					sb.Append(pItem.m_nCommonAckAddRatio.ToString());
        					break;
        				case "SkillAckAddRation":
        					sb.Append(pItem.m_nSkillAckAddRation.ToString());
        					break;
        				case "SlowDownTime":
        					sb.Append(pItem.m_dSlowDownTime.ToString());
        					break;
        				case "SlowDownTime_Target":
        					sb.Append(pItem.m_dSlowDownTime_Target.ToString());
        					break;
        				case "NODEFINE":
        					string[] cells;
        					// Writes the original cell from the stored row; if no row is stored,
        					// or the row is too short, the cell stays empty.
        					if (cellList.TryGetValue(pItem, out cells) && i < cells.Length) sb.Append(cells[i]);
        					break;
		                    }
					}
					// A tab goes between cells and CRLF after the last one, giving anIndex.Count
					// cells per row.
					if (i < anIndex.Count - 1) sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}
			FileInfo file = new FileInfo(filePath);
			// Resets the attributes so that an existing read-only file can be overwritten.
			if (file.Exists) file.Attributes = FileAttributes.Normal;
			// Overwrites the file as UTF-16 little-endian text (Encoding.Unicode), which starts
			// with a byte-order mark.
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
        }

        public StrucCTblExplode Get(int nIndex)
        {
            if (m_hTblExplode.ContainsKey(nIndex))
                return m_hTblExplode[nIndex];
            return null;
        }

        /// <summary>
        /// Adds only a new key. An existing key logs an error and returns false without replacing
        /// the stored row, and LoadFromFile treats false as a failed load.
        /// </summary>
        public bool _AddItem(int nIndex, StrucCTblExplode poItem)
        {
            if (Get(nIndex) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nIndex {1} repeat", m_strFile, (uint)nIndex));
                return false;
            }
            m_hTblExplode.Add(nIndex, poItem);
            return true;
        }
    }
}
