/*
 * Loads a tab-separated text table into a dictionary of StrucCTblGuildDonate rows keyed by their
 * Type value, and can write it back as text. The bytes come from PreLoadFileBundle's asynchronous
 * load or, when none are waiting, from a synchronous read inside LoadFromFile, which is the only
 * place filePath is set. LoadFromFile maps header columns to field names in anIndex, parses rows
 * from line index 2, and records empty numeric cells (spaceList) and raw lines of rows with
 * unknown columns (cellList). SaveToFile relies on that state from the last load to rebuild the
 * text.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace Tableload
{
	//通过非系统协议接口实现的序列化和反序列化

	//-----------------------------------------------------------------------------------------------
	public class CTblGuildDonate
	{
		/// <summary>
		/// Asset name of the table. It holds no $area$ token, so the Replace calls below leave it
		/// unchanged. Its first nine characters are cut off when filePath is built.
		/// </summary>
		public static String	m_strFile = "gamedata/tbdata/table/guilddonate";
		/// <summary>
		/// Rows keyed by m_nType. _AddItem refuses a second row with the same key, and SaveToFile
		/// writes rows in this dictionary's enumeration order.
		/// </summary>
		public Dictionary<int/*nType*/, StrucCTblGuildDonate> m_hTblGuildDonate 		= new Dictionary<int/*nType*/, StrucCTblGuildDonate>();
        /// <summary>
        /// Maps each header column position to its field name, or to NODEFINE for names not in
        /// keyList. Its count sets how many cells each saved row has, and cells beyond it in a data
        /// row are ignored on load.
        /// </summary>
        Dictionary<int, string>  anIndex= new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions of numeric cells that were empty in the file.
        /// Those fields load as 0 but are saved as empty cells, so an empty cell stays empty
        /// instead of turning into "0".
        /// </summary>
        private Dictionary<StrucCTblGuildDonate, List<int>> spaceList = new Dictionary<StrucCTblGuildDonate, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblGuildDonate, string[]> cellList = new Dictionary<StrucCTblGuildDonate, string[]>();
        /// <summary>
        /// Set only when LoadFromFile reads the table synchronously. After a load from preloaded
        /// bytes it keeps its earlier value, and SaveToFile returns at once while it is null or
        /// empty.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        /// <summary>
        /// Text built by the last SaveToFile call; each save replaces it.
        /// </summary>
        public System.Text.StringBuilder sb;
        /// <summary>
        /// Column names expected in the header line (line index 1). Any header name not in this
        /// list is mapped to "NODEFINE", so its cells are kept on load and written back on
        /// save.
        /// </summary>
        public List<string> keyList = new List<string>() {
            "Type",   //int#
            "Tag",   //int#Tag
            "Name",   //string#功勋名称
            "OpenTime",   //string#达到时间
            "Consume",   //string#{100010:倍数}
            "Contribute",   //int#增加额度
            "GuildExp",   //int#增加经验
            "GuildPoint",   //int#公会个人分红点
            "GuildCoin",   //int#生活科技点
            "CountTimes",   //int#可捐增加次 
            "RandomPrize",
            "RandomPrizeShow"         
        };
        /// <summary>
        /// Bytes handed in by PreLoadFileBundle. When these are set, LoadFromFile uses them and
        /// skips the synchronous read. They are cleared after a load, whether it succeeds or fails.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Only fetches the bytes and stores them for the next LoadFromFile call; nothing is parsed
        /// here. The callback receives m_strFile after the bytes are stored, so it is the point at
        /// which LoadFromFile can run without a disk read.
        /// </summary>
        public void PreLoadFileBundle(string path = "",string area = "land",Action<string> callback=null)
        {
            var poFile = m_strFile.Replace("$area$",area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(poFile,(bytes) => 
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// Parses the whole table again, replacing earlier contents. Returns false when no bytes
        /// are found or when two rows share a Type. On failure the rows read before the duplicate
        /// stay in the dictionary and textBytes is cleared.
        /// </summary>
        public bool LoadFromFile(string path="",string area = "land")
		{
			// All parse state is reset first, so a reload never mixes rows or column maps from an
			// earlier file.
			m_hTblGuildDonate.Clear();
			anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var poFile = m_strFile.Replace("$area$", area);
            // Preloaded bytes take precedence; only without them is the file read from disk and
            // filePath set. Example: path "D:/game/" gives filePath
            // "D:/game/tbdata/table/guilddonate.txt".
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, poFile);
                filePath = path + poFile.Substring(9) + ".txt";
            }
            // Nothing to parse: the collections stay empty after the reset above and false is
            // returned.
            if (textBytes == null)
				return false;

			// StreamReader detects a byte order mark, so text written by SaveToFile in UTF-16
			// reads back; without a mark it reads UTF-8.
			Stream poStream = new MemoryStream(textBytes);
			StreamReader	poReader = new StreamReader(poStream);

			// 读取第一行数据，保存.
			string	strLine = poReader.ReadLine();


			// The first line is stored even when it is null for empty input. Within the loop a
			// null ends reading and is never stored.
			oVecLines.Add(strLine);		// 添加到暂存区
			while(strLine != null)
			{
				// oVecLines.Count + 1 is the 1-based number of the line just read, e.g. a blank
				// line read after four stored lines is reported as row 5.
				strLine = poReader.ReadLine();
				// A blank line is reported and kept in oVecLines, but not parsed as a row.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (strLine != null)
					oVecLines.Add(strLine);
			}

			poReader.Close();

            // 检查表头
            string[] cols = oVecLines[1].Split('\t');
            // The header line at index 1 must exist; with fewer than two lines the indexing above
            // throws. A column count that differs from keyList only logs a message, and loading
            // continues with the names mapped below.
            if (cols.Length != keyList.Count)
            {
                // 非系统表，会有大量误报！
                LSLog.Log(LSLogTag.Default, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
            }
            // Builds anIndex by position. Example: header "Type\tExtra\tName" maps 0 to Type, 1 to
            // NODEFINE and 2 to Name; keyList names missing from the header are simply never
            // filled.
            for (uint i = 0, imax = (uint)cols.Length; i < imax; i++)
            {
                var key = cols[i];
                // The match is exact and case-sensitive, so a header "type" becomes NODEFINE.
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Default, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, cols[i]));
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else {
                    anIndex.Add((int)i, key);
                }
            }
            // A whitespace-only line is skipped, so it produces no row and is absent from any
            // saved file.
            for (uint i = 2, imax = (uint)oVecLines.Count; i < imax; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var arrLine = oVecLines[(int)i].Split('\t');
                // A new object per row, which also serves as that row's key in spaceList and
                // cellList.
                var pItem = new StrucCTblGuildDonate();
                for(int j=0,max= arrLine.Length;j< max; j++)
                {//迭代每一列数据
                    var info = arrLine[j];
                    // Cells past the header's column count have no name and are dropped. A row
                    // shorter than the header leaves its missing fields at their constructor
                    // values.
                    if (j > anIndex.Count - 1) continue;
                    switch (anIndex[j])
                    {
                        case "Type":
                             // Empty cell: the field becomes 0 and position j is recorded in
                             // spaceList. A non-empty cell that does not parse, such as "12a",
                             // makes TryParse leave 0, logs an error with the 1-based line number
                             // i + 1, and loading goes on.
                             if (info.Length > 0)
                             {
                                if (!int.TryParse(info, out pItem.m_nType))
                                  { if(!string.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType"); }
                             }
                            else
                            {
                                // An empty Type gives key 0, so a second row with an empty Type,
                                // or with Type 0, fails the duplicate check in _AddItem.
                                pItem.m_nType = 0;
                                // This row's list is created on its first empty numeric cell and
                                // extended by later ones, e.g. empty Tag and GuildCoin cells give
                                // [1, 8] with the keyList column order.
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
                        case "Tag":
                             if (info.Length > 0)
                             {
                                if (!int.TryParse(info, out pItem.m_nTag))
                                  { if(!string.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTag"); }
                             }
                            else
                            {
                                pItem.m_nTag = 0;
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
                        // Text columns take the cell as it is, including an empty string, and are
                        // never recorded in spaceList.
                        case "Name":
                            if (cols.Length > j)
                            {
                                pItem.m_strName = info;
                            }
                             break;
                        case "OpenTime":
                            if (cols.Length > j)
                            {
                                pItem.m_strOpenTime = info;
                            }
                             break;
                        case "Consume":
                            if (cols.Length > j)
                            {
                                pItem.m_strConsume = info;
                            }
                             break;
                        case "Contribute":
                             if (info.Length > 0)
                             {
                                if (!int.TryParse(info, out pItem.m_nContribute))
                                  { if(!string.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nContribute"); }
                             }
                            else
                            {
                                pItem.m_nContribute = 0;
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
                        case "GuildExp":
                             if (info.Length > 0)
                             {
                                if (!int.TryParse(info, out pItem.m_nGuildExp))
                                  { if(!string.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGuildExp"); }
                             }
                            else
                            {
                                pItem.m_nGuildExp = 0;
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
                        case "GuildPoint":
                             if (info.Length > 0)
                             {
                                if (!int.TryParse(info, out pItem.m_nGuildPoint))
                                  { if(!string.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGuildPoint"); }
                             }
                            else
                            {
                                pItem.m_nGuildPoint = 0;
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
                        case "GuildCoin":
                             if (info.Length > 0)
                             {
                                if (!int.TryParse(info, out pItem.m_nGuildCoin))
                                  { if(!string.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGuildCoin"); }
                             }
                            else
                            {
                                pItem.m_nGuildCoin = 0;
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
                        case "CountTimes":
                             if (info.Length > 0)
                             {
                                if (!int.TryParse(info, out pItem.m_nCountTimes))
                                  { if(!string.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCountTimes"); }
                             }
                            else
                            {
                                pItem.m_nCountTimes = 0;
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
                             // RandomPrize is read as an integer with the same empty-cell handling
                             // as the numeric columns above, while RandomPrizeShow is kept as
                             // text.
                             case "RandomPrize":
                             if (info.Length > 0)
                             {
                                if (!int.TryParse(info, out pItem.m_nRandomPrize))
                                  { if(!string.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRandomPrize"); }
                             }
                            else
                            {
                                pItem.m_nRandomPrize = 0;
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
                            case "RandomPrizeShow":
                            if (cols.Length > j)
                            {
                                pItem.m_strRandomPrizeShow = info;
                            }
                            break;
                        // The whole split line is stored, not just this cell; SaveToFile later
                        // takes the cell at the same position. With several unknown columns the
                        // same array is simply stored again.
                        case "NODEFINE": cellList[pItem] = arrLine; break;
                    }
                }
                // The key is the Type parsed from this row, or 0 when the Type cell was empty,
                // missing or invalid.
                if (!_AddItem(pItem.m_nType, pItem))
				{
					// Clearing the bytes means the next LoadFromFile reads from disk unless
					// PreLoadFileBundle supplies new bytes.
					textBytes = null;
					return false;
				}
			}

            // The line count includes both header lines and any blank lines; the column count is
            // keyList's, not the file's.
            LSLog.Log(LSLogTag.Default, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
			return true;
		}

        /// <summary>
        /// Rebuilds the text from the loaded rows and overwrites filePath. It needs an earlier
        /// synchronous LoadFromFile, which sets filePath, the two header lines in oVecLines and the
        /// column map in anIndex.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new System.Text.StringBuilder();
            // Header lines end with Environment.NewLine, while data rows below end with "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var row in m_hTblGuildDonate)
            {
                var rowInfo = row.Value;
                List<int> indexList;
                // Rows with no empty numeric cell are absent from spaceList, so isFind is false
                // and every column is written from the fields.
                bool isFind = spaceList.TryGetValue(rowInfo, out indexList);
                // One cell per header column, in header order. Example: a row loaded from
                // "5\t\tGold" under Type, Tag, Name saves as "5\t\tGold" again because position 1
                // is in spaceList; without that entry it would save as "5\t0\tGold".
                for (int j = 0, max = anIndex.Count; j < max; j++)
                {
                    if (isFind && indexList.Contains(j))
                    {
                        //不显示
                        sb.Append("");
                        
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "Type":
                                sb.Append(rowInfo.m_nType.ToString());
                                break;
                            case "Tag":
                                sb.Append(rowInfo.m_nTag.ToString());
                                break;
                            case "Name":
                                sb.Append(rowInfo.m_strName.ToString());
                                break;
                            case "OpenTime":
                                sb.Append(rowInfo.m_strOpenTime.ToString());
                                break;
                            case "Consume":
                                sb.Append(rowInfo.m_strConsume.ToString());
                                break;
                            case "Contribute":
                                sb.Append(rowInfo.m_nContribute.ToString());
                                break;
                            case "GuildExp":
                                sb.Append(rowInfo.m_nGuildExp.ToString());
                                break;
                            case "GuildPoint":
                                sb.Append(rowInfo.m_nGuildPoint.ToString());
                                break;
                            case "GuildCoin":
                                sb.Append(rowInfo.m_nGuildCoin.ToString());
                                break;
                            case "CountTimes":
                                sb.Append(rowInfo.m_nCountTimes.ToString());
                                break;
                              case "RandomPrize":
                                sb.Append(rowInfo.m_nRandomPrize.ToString());
                                break;
                            case "RandomPrizeShow":
                                sb.Append(rowInfo.m_strRandomPrizeShow.ToString());
                                break;
                            // Writes the cell at the same position from the row's stored line, or
                            // nothing when that line was shorter or the row stored no line.
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(rowInfo, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }
                    // A tab separates cells and "\r\n" ends the row after the last column, so
                    // every saved row has anIndex.Count cells.
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                        sb.Append("\r\n");
                }
            }
            // The read-only attribute is cleared first so opening the existing file for writing
            // does not fail.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites rather than appends, in UTF-16 little-endian with a byte order mark.
            StreamWriter writer = new StreamWriter(filePath, false,System.Text.Encoding.Unicode);
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
        }

		/// <summary>
		/// Returns null when no row has this Type.
		/// </summary>
		public StrucCTblGuildDonate Get(int nType)
		{
			if(m_hTblGuildDonate.ContainsKey(nType))		return m_hTblGuildDonate[nType];
			else											return null;
		}


		/// <summary>
		/// Adds the row under nType unless one is already there. On a duplicate it logs the key
		/// cast to uint, so -1 shows as 4294967295, and returns false, which stops LoadFromFile.
		/// </summary>
		public bool _AddItem(int nType,StrucCTblGuildDonate poItem)
		{
			if(Get(nType) != null)
			{
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nType {1} repeat", m_strFile, (uint)nType));
				return false;
			}

			m_hTblGuildDonate.Add(nType, poItem);

            return true;
		}

	}

}
