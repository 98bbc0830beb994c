/*
 * Defines a row type stored in binary as five 32-bit integers, and a loader that parses
 * tab-separated table text into a dictionary of those rows keyed by level. The loader gets bytes
 * from PreLoadFileBundle or from a synchronous read inside LoadFromFile, maps header columns to
 * field names, parses rows from line index 2, and keeps the empty-cell positions and
 * unknown-column lines that SaveToFile needs to write the text back. SaveToFile works only after a
 * synchronous load has set filePath.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace Tableload
{
	//通过非系统协议接口实现的序列化和反序列化
	//2个类：给用户的类 和系统接口序列化的类

	//公会捐献等级表

    [Serializable]
    public class StrucCTblGuildDonateLevel
	{

        public int m_nLevel;//0#等级

		public int m_nNeedGold;//0#需要金额

		public int m_nGuildLevel;//0#公会等级开启

		public int m_nPercent;//0#个人分红系数

		public int m_nBoxPercent;


        /// <summary>
        /// Every field starts at 0, the value a row keeps for any column missing from its line.
        /// </summary>
        public StrucCTblGuildDonateLevel()
		{
			m_nLevel = 0;			//等级
			m_nNeedGold = 0;			//需要金额
			m_nGuildLevel = 0;			//公会等级开启
			m_nPercent = 0;			//个人分红系数
			m_nBoxPercent = 0;
		}
		/// <summary>
		/// Reads five Int32 values in field order, 20 bytes in all; the order must match Serialize,
		/// or values land in the wrong fields.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{	
			m_nLevel = br.ReadInt32();	//等级
			m_nNeedGold = br.ReadInt32();	//需要金额
			m_nGuildLevel = br.ReadInt32();	//公会等级开启
			m_nPercent = br.ReadInt32();	//个人分红系数
			m_nBoxPercent = br.ReadInt32();
		}

		//序列化 
		public void Serialize(BinaryWriter bw)
		{
			// BinaryWriter writes each Int32 as four little-endian bytes, in the order Deserialize
			// reads them back.
			bw.Write(m_nLevel);	//等级
			bw.Write(m_nNeedGold);	//需要金额
			bw.Write(m_nGuildLevel);	//公会等级开启
			bw.Write(m_nPercent);	//个人分红系数
			bw.Write(m_nBoxPercent);
		}
	}

	//-----------------------------------------------------------------------------------------------
	public class CTblGuildDonateLevel
	{
		/// <summary>
		/// Asset name; with no $area$ token the Replace calls leave it as is, and dropping its
		/// first nine characters gives the relative path used for saving.
		/// </summary>
		public static String	m_strFile = "gamedata/tbdata/table/guilddonatelevel";
		/// <summary>
		/// Rows keyed by m_nLevel; _AddItem rejects a second row with the same level.
		/// </summary>
		public Dictionary<int/*nLevel*/, StrucCTblGuildDonateLevel> m_hTblGuildDonateLevel 		= new Dictionary<int/*nLevel*/, StrucCTblGuildDonateLevel>();
        /// <summary>
        /// Column position to field name, or NODEFINE for unknown headers; its count is the cell
        /// count of every saved row.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Per row object, the positions of numeric cells that were empty. The row class does not
        /// override equality, so each object is its own key.
        /// </summary>
        private Dictionary<StrucCTblGuildDonateLevel, List<int>> spaceList = new Dictionary<StrucCTblGuildDonateLevel, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblGuildDonateLevel, string[]> cellList = new Dictionary<StrucCTblGuildDonateLevel, string[]>();
        /// <summary>
        /// Set only by a synchronous load; while null or empty, SaveToFile does nothing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// All lines of the last load; indexes 0 and 1 are the headers copied back on save.
        /// </summary>
        private List<string> oVecLines;
        public System.Text.StringBuilder sb;
        /// <summary>
        /// Header names with a matching field; any other header becomes NODEFINE. A header count
        /// different from this list only causes a log message.
        /// </summary>
        public List<string> keyList = new List<string>() {
            "Level",   //int#等级
            "NeedGold",   //int#需要金额
            "GuildLevel",   //int#公会等级开启
            "Percent",   //int#个人分红系数
            "BoxPercent",
        };
        /// <summary>
        /// Bytes waiting from PreLoadFileBundle. LoadFromFile parses them instead of reading from
        /// disk and clears them on success or on a duplicate level.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Only fetches bytes; the callback, given m_strFile, is the signal that LoadFromFile can
        /// parse them without a disk read.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var poFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(poFile, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// Rebuilds the table from scratch and returns true, or false when no bytes are available
        /// or two rows share a Level; a failed load leaves the rows read so far in place.
        /// </summary>
        public bool LoadFromFile(string path="",string area = "land")
		{
			m_hTblGuildDonateLevel.Clear();
			anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var poFile = m_strFile.Replace("$area$", area);
            // Without preloaded bytes the table is read from disk and filePath set, e.g. path
            // "D:/game/" gives "D:/game/tbdata/table/guilddonatelevel.txt".
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, poFile);
                filePath = path + poFile.Substring(9) + ".txt";
            }
            if (textBytes == null)
				return false;

			Stream poStream = new MemoryStream(textBytes);
			StreamReader	poReader = new StreamReader(poStream);

			// 读取第一行数据，保存.
			string	strLine = poReader.ReadLine();


			oVecLines.Add(strLine);		// 添加到暂存区
			while(strLine != null)
			{
				strLine = poReader.ReadLine();
				// A blank line is reported with its 1-based number and kept in oVecLines, but the
				// row loop later skips it.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (strLine != null)
					oVecLines.Add(strLine);
			}

			poReader.Close();

            // 检查表头
            string[] cols = oVecLines[1].Split('\t');
            // The header at index 1 must exist, or the indexing above throws; a count mismatch
            // with keyList is only logged.
            if (cols.Length != keyList.Count)
            {
                // 非系统表，会有大量误报！
                LSLog.Log(LSLogTag.Default, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
            }
            for (uint i = 0, imax = (uint)cols.Length; i < imax; i++)
            {
                var key = cols[i];
                // Exact, case-sensitive match; an unmatched header keeps its position but is
                // mapped to NODEFINE.
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Default, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, cols[i]));
                    key = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else {
                    anIndex.Add((int)i, key);
                }
            }
            // Data starts at line index 2. A blank line is skipped.
            for (uint i = 2, imax = (uint)oVecLines.Count; i < imax; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var arrLine = oVecLines[(int)i].Split('\t');
                var pItem = new StrucCTblGuildDonateLevel();
                for(int j=0,max= arrLine.Length;j< max; j++)
                {//迭代每一列数据
                    var info = arrLine[j];
                    // Cells beyond the header's column count are ignored; a short row keeps 0 in
                    // the fields it lacks.
                    if (j > anIndex.Count - 1) continue;
                    switch (anIndex[j])
                    {
                        case "Level":
                             // An empty Level becomes 0 and is marked in spaceList; text such as
                             // "x3" makes TryParse leave 0 and logs an error with row i + 1.
                             if (info.Length > 0)
                             {
                                if (!int.TryParse(info, out pItem.m_nLevel))
                                  { if(!string.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel"); }
                             }
                            else
                            {
                                pItem.m_nLevel = 0;
                                List<int> indexList;
                                // Example: empty NeedGold and BoxPercent cells give this row the
                                // list [1, 4] with the keyList column order.
                                if (spaceList.TryGetValue(pItem, out indexList))
                                {
                                    indexList.Add(j);
                                }
                                else
                                {
                                    indexList = new List<int>();
                                    indexList.Add(j);
                                    spaceList.Add(pItem, indexList);
                                }
                            }
                             break;
                        case "NeedGold":
                             if (info.Length > 0)
                             {
                                if (!int.TryParse(info, out pItem.m_nNeedGold))
                                  { if(!string.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNeedGold"); }
                             }
                            else
                            {
                                pItem.m_nNeedGold = 0;
                                List<int> indexList;
                                if (spaceList.TryGetValue(pItem, out indexList))
                                {
                                    indexList.Add(j);
                                }
                                else
                                {
                                    indexList = new List<int>();
                                    indexList.Add(j);
                                    spaceList.Add(pItem, indexList);
                                }
                            }
                             break;
                        case "GuildLevel":
                             if (info.Length > 0)
                             {
                                if (!int.TryParse(info, out pItem.m_nGuildLevel))
                                  { if(!string.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGuildLevel"); }
                             }
                            else
                            {
                                pItem.m_nGuildLevel = 0;
                                List<int> indexList;
                                if (spaceList.TryGetValue(pItem, out indexList))
                                {
                                    indexList.Add(j);
                                }
                                else
                                {
                                    indexList = new List<int>();
                                    indexList.Add(j);
                                    spaceList.Add(pItem, indexList);
                                }
                            }
                             break;
                        case "Percent":
                             if (info.Length > 0)
                             {
                                if (!int.TryParse(info, out pItem.m_nPercent))
                                  { if(!string.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPercent"); }
                             }
                            else
                            {
                                pItem.m_nPercent = 0;
                                List<int> indexList;
                                if (spaceList.TryGetValue(pItem, out indexList))
                                {
                                    indexList.Add(j);
                                }
                                else
                                {
                                    indexList = new List<int>();
                                    indexList.Add(j);
                                    spaceList.Add(pItem, indexList);
                                }
                            }
                             break;
                             case "BoxPercent":
                             if (info.Length > 0)
                             {
                                if (!int.TryParse(info, out pItem.m_nBoxPercent))
                                  { if (!string.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBoxPercent"); }
                             }
                            else
                            {
                                pItem.m_nBoxPercent = 0;
                                List<int> indexList;
                                if (spaceList.TryGetValue(pItem, out indexList))
                                {
                                    indexList.Add(j);
                                }
                                else
                                {
                                    indexList = new List<int>();
                                    indexList.Add(j);
                                    spaceList.Add(pItem, indexList);
                                }
                            }
                                break;
                        // Keeps the whole split line so SaveToFile can write back the unknown cell
                        // at its position.
                        case "NODEFINE": cellList[pItem] = arrLine; break;
                    }
                }
                // Example: two rows with empty Level cells both get key 0, so the second makes
                // _AddItem fail and the load stops.
                if (!_AddItem(pItem.m_nLevel, pItem))
				{
					textBytes = null;
					return false;
				}
			}

            LSLog.Log(LSLogTag.Default, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
			return true;
		}

        /// <summary>
        /// Writes the two stored header lines, then one line per row with anIndex.Count
        /// tab-separated cells, overwriting filePath.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new System.Text.StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var row in m_hTblGuildDonateLevel)
            {
                var rowInfo = row.Value;
                List<int> indexList;
                // When a row had no empty numeric cell, isFind is false and every field is
                // written, so a loaded "0" saves as "0".
                bool isFind = spaceList.TryGetValue(rowInfo, out indexList);
                for (int j = 0, max = anIndex.Count; j < max; j++)
                {
                    // Positions recorded in spaceList are written empty, so a cell that was blank
                    // on load stays blank rather than becoming "0".
                    if (isFind && indexList.Contains(j))
                    {
                        //不显示
                        sb.Append("");
                        
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "Level":
                                sb.Append(rowInfo.m_nLevel.ToString());
                                break;
                            case "NeedGold":
                                sb.Append(rowInfo.m_nNeedGold.ToString());
                                break;
                            case "GuildLevel":
                                sb.Append(rowInfo.m_nGuildLevel.ToString());
                                break;
                            case "Percent":
                                sb.Append(rowInfo.m_nPercent.ToString());
                                break;
                            case "BoxPercent":
                                sb.Append(rowInfo.m_nBoxPercent.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Takes the cell at the same position from the row's stored line,
                                // or writes nothing if the row has none or it is too short.
                                if (cellList.TryGetValue(rowInfo, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }
                    // Tabs between cells, "\r\n" after the last; header lines above end with
                    // Environment.NewLine instead.
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                        sb.Append("\r\n");
                }
            }
            // Clears the read-only attribute so the overwrite can open the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the file in UTF-16 little-endian with a byte order mark, which
            // StreamReader detects on the next load.
            StreamWriter writer = new StreamWriter(filePath, false,System.Text.Encoding.Unicode);
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
        }

		/// <summary>
		/// Returns null when no row has this level.
		/// </summary>
		public StrucCTblGuildDonateLevel Get(int nLevel)
		{
			if(m_hTblGuildDonateLevel.ContainsKey(nLevel))		return m_hTblGuildDonateLevel[nLevel];
			else											return null;
		}


		/// <summary>
		/// Refuses a level that is already present, logging it cast to uint, so -1 prints as
		/// 4294967295, and returning false to stop LoadFromFile.
		/// </summary>
		public bool _AddItem(int nLevel,StrucCTblGuildDonateLevel poItem)
		{
			if(Get(nLevel) != null)
			{
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)nLevel));
				return false;
			}

			m_hTblGuildDonateLevel.Add(nLevel, poItem);

            return true;
		}

	}

}
