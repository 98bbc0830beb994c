/*
 * Loads two tab-separated data tables into in-memory dictionaries, can write each table back to a
 * text file in its original column layout, and defines row types that serialize to binary. Each
 * loader takes its bytes from an async bundle preload if one has finished, and otherwise from
 * LoadTableTxt, in which case it remembers a local file path for saving. The first line of the
 * text is kept unchanged, the second names the columns, and data starts on the third. Column
 * positions are mapped to names in anIndex, blank integer cells are recorded in spaceList, and the
 * raw cells of rows with unknown columns are kept in cellList, so SaveToFile can write blanks and
 * unknown columns back where they were. The skill-attribute loader gathers consecutive rows under
 * the last non-blank AttrGroupID, while the suit loader keeps exactly one row per SuitID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameData;
namespace Tableload
{
	/// <summary>
	/// Holds masteraccessoryskillattr rows as lists keyed by AttrGroupID; a row whose AttrGroupID
	/// is blank or zero joins the list of the most recent key, so one group can span several
	/// consecutive rows.
	/// </summary>
	public class CTblMasterAccessorySkillAttr
	{
        /// <summary>
        /// Contains no $area$ placeholder, so the Replace calls leave it unchanged; its first nine
        /// characters, "gamedata/", are cut off when the local save path is built.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/masteraccessoryskillattr";		//文件路径
		/// <summary>
		/// This is static, so it is shared by every instance, and LoadFromFile resets it. A blank
		/// AttrGroupID on the first data row fails the load.
		/// </summary>
		public static int m_nLastKey = 0;														//最近存储的Key
        /// <summary>
        /// Each list is in file order, and its first entry is the row that carried the key.
        /// </summary>
        public Dictionary<int, List<StrucCTblMasterAccessorySkillAttr>> m_hTblMasterAccessorySkillAttr = new Dictionary<int, List<StrucCTblMasterAccessorySkillAttr>>();

	    // 导表工具使用，记录原始文件中每行各个的变量位置
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        //导表工具使用，记录空数据
        private Dictionary<StrucCTblMasterAccessorySkillAttr, List<int>> spaceList = new Dictionary<StrucCTblMasterAccessorySkillAttr, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblMasterAccessorySkillAttr, string[]> cellList = new Dictionary<StrucCTblMasterAccessorySkillAttr, string[]>();

	    /// <summary>
	    /// A header missing from this list is mapped to NODEFINE, and a column-count mismatch is
	    /// only logged.
	    /// </summary>
	    public List<string> keyList = new List<string> { "AttrGroupID", "Quality", "Weight", "AttrDatas", "Desc" };

	    /// <summary>
	    /// Set only when the bytes came from LoadTableTxt; after a load that used preloaded bundle
	    /// bytes on a fresh instance it stays null, and SaveToFile then does nothing.
	    /// </summary>
	    private string filePath;

	    /// <summary>
	    /// Every raw line, blank ones included: index 0 is the description line and index 1 the
	    /// header line, both copied back verbatim by SaveToFile.
	    /// </summary>
	    private List<string> oVecLines;
		/// <summary>
		/// Rebuilt on each SaveToFile call and left holding the text that was written.
		/// </summary>
		public System.Text.StringBuilder sb;
		/// <summary>
		/// Pending bytes, filled by the preload callback or by LoadTableTxt and set back to null
		/// when a load finishes with or without errors, so each load needs bytes fetched again.
		/// </summary>
		private byte[] textBytes;

	    /// <summary>
	    /// The callback only stores the bytes; LoadFromFile must run after it fires to use them,
	    /// otherwise it reads through LoadTableTxt instead. The callback receives m_strFile, not
	    /// the area-replaced name.
	    /// </summary>
	    public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
            var file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
			{
				textBytes = bytes;
				if(callback != null) callback(m_strFile);
			});
        }

		/// <summary>
		/// Rebuilds all state from textBytes and returns false if no bytes are available or
		/// _AddItem rejects a key; on rejection the rows added before it stay in the dictionary.
		/// The text needs at least two lines, because the headers are read from index 1.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblMasterAccessorySkillAttr.Clear();
			anIndex.Clear();
			// Reset so a blank key on this load's first data row cannot join a group left over
			// from an earlier load.
			m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            var file = m_strFile.Replace("$area$", area);

            //如果文件放在本地映射文件上，这样方便查找。
            if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                // With path "root/" this gives "root/tbdata/table/masteraccessoryskillattr.txt".
                filePath = path + file.Substring(9) + ".txt";
			}
			if (textBytes == null)
			{
				return false;
			}
            // 读取文件到流中

			Stream baseStream = new MemoryStream(textBytes);	// 载入内存流
            // With no encoding given, StreamReader decodes as UTF-8 unless a byte order mark says
            // otherwise.
            var sr = new StreamReader(baseStream);	            // ，字符编码: ANSI， 行分隔符： CR LF
		    // The first line is stored even when it is null; the loop then reads until ReadLine
		    // returns null.
		    var header = sr.ReadLine();
		    oVecLines.Add(header);

			while (header != null)
            {
                header = sr.ReadLine(); //从文件读一行文本
			    // The row number is reported before the line is added, so Count + 1 is its 1-based
			    // line number. Blank lines are still kept, but skipped as data.
			    if (header != null && string.IsNullOrEmpty(header.Trim())) 
						LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (header != null) oVecLines.Add(header);
			}

			sr.Close();	// 关闭文本流

			// 对第一行的列头进行比对，如果key有变化，则提示重新编译程序
			string[] header2 = oVecLines[1].Split('\t');
			// A mismatch does not stop the load; the rows are still read using the mapping built
			// below.
			if (header2.Length != keyList.Count)	// 如果两者列数不相等，则程序和文本不匹配
			{
				LSLog.Log(LSLogTag.Tool, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			
			// Any header not in keyList becomes NODEFINE. Its cells are kept on load and
			// written back on save, which keeps the column positions intact.
			for (uint i = 0; i < header2.Length; ++i)
			{
				string newTitle = header2[i];
				if (!keyList.Contains(newTitle))		 // 比较key是否一致
				{
					LSLog.Log(LSLogTag.Tool, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, header2[i]));
					newTitle = "NODEFINE";
				}
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = newTitle;
                }
                else
                {
                    anIndex.Add((int)i, newTitle);
                }
			}
            
            // 从第二行读数据 第一行是中文描述，第二行是key
            for (uint row = 2; row < oVecLines.Count; ++row)
            {
                // row is a 0-based index into oVecLines, so messages report row + 1; the third
                // line of the file is row 2 and is reported as row 3.
                var line = oVecLines[(int)row];
                // Whitespace-only lines were already logged while reading, and here they produce
                // no item.
                if (string.IsNullOrEmpty(line.Trim())) continue;
			    string[] data = line.Split('\t');  // 0->attrGroupID,1->quality,2->weight,3->attrDatas,4->desc

                // 仅以AttrGroupID作区分
                StrucCTblMasterAccessorySkillAttr poItem = new StrucCTblMasterAccessorySkillAttr();
                int col = 0;
                foreach (string str in data)
                {
                    // Cells beyond the last header are ignored; a row with fewer cells leaves its
                    // remaining fields as constructed, and SaveToFile writes whatever those fields
                    // hold rather than blanks.
                    if(col > anIndex.Count - 1)
                        break;
                    switch (anIndex[col])
                    {
                        case "AttrGroupID":
                            // A non-empty cell is parsed; on failure TryParse leaves 0, so a cell
                            // such as "abc" makes the row join the previous group in _AddItem,
                            // just like a blank key.
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poItem.m_nAttrGroupID))
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, row + 1, "nAttrGroupID");
                            }
                            else
                            {
                                // An empty key becomes 0, which _AddItem reads as continuing the
                                // last group, and its column is recorded so the save writes the
                                // cell empty again.
                                poItem.m_nAttrGroupID = 0;
                                List<int> list;
                                // spaceList is keyed by this row's item, so several blank cells in
                                // one row collect in a single list.
                                if (spaceList.TryGetValue(poItem, out list))
                                {
                                    list.Add(col);
                                }
                                else
                                {
                                    list = new List<int>();
                                    list.Add(col);
                                    spaceList.Add(poItem, list);
                                }
                            }
                            break;
                        case "Quality":
                            // A blank Quality is 0 in memory but recorded in spaceList, so the
                            // save writes an empty cell instead of "0".
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poItem.m_nQuality))
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, row + 1, "nQuality");
                            }
                            else
                            {
                                poItem.m_nQuality = 0;
                                List<int> list;
                                if (spaceList.TryGetValue(poItem, out list))
                                {
                                    list.Add(col);
                                }
                                else
                                {
                                    list = new List<int>();
                                    list.Add(col);
                                    spaceList.Add(poItem, list);
                                }
                            }
                            break;
                        // Handled the same way as Quality.
                        case "Weight":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poItem.m_nWeight))
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, row + 1, "nWeight");
                            }
                            else
                            {
                                poItem.m_nWeight = 0;
                                List<int> list;
                                if (spaceList.TryGetValue(poItem, out list))
                                {
                                    list.Add(col);
                                }
                                else
                                {
                                    list = new List<int>();
                                    list.Add(col);
                                    spaceList.Add(poItem, list);
                                }
                            }
                            break;
                        // Text columns are copied as they are, empty strings included, and are
                        // never recorded in spaceList.
                        case "AttrDatas":
                            if (header2.Length > col)
                            {
                                poItem.m_strAttrDatas = str;
                            }
                            break;
                        case "Desc":
                            if (header2.Length > col)
                            {
                                poItem.m_strDesc = str;
                            }
                            break;
                        case "NODEFINE":
                            // The whole split row is stored, not one cell; SaveToFile indexes it
                            // by column position, so several NODEFINE columns share this one
                            // array.
                            cellList[poItem] = data;
                            break;
                        default:
                            break;

                    }
                    col++;
                }
                // One rejected row ends the whole load with false, and the rows after it are not
                // read.
                if (!_AddItem(poItem.m_nAttrGroupID, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }
			// The reported line count includes the description and header lines and any blank
			// lines.
			LSLog.Log(LSLogTag.Tool, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

			textBytes = null;
			return true;
		}

		/// <summary>
		/// Writes the first two lines verbatim, then one line per item with each group's items in
		/// list order.
		/// </summary>
		public void SaveToFile()
		{
		    if(string.IsNullOrEmpty(filePath)) return;

			sb = new System.Text.StringBuilder();
			// oVecLines is set whenever filePath is, because both are assigned in LoadFromFile, so
			// this runs only after a load.
			sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

			foreach (var serverItem in m_hTblMasterAccessorySkillAttr)
			{
				for (int index= 0 ; index < serverItem.Value.Count; index++) 
				{
                    var Item = serverItem.Value[index];
                    List<int> list;
                    // ismulti is true when the item had at least one blank integer cell.
                    var ismulti = spaceList.TryGetValue(Item, out list);
				    for (int i = 0, iMax = anIndex.Count; i < iMax; ++i)
				    {
				        // Cells that were blank in the file are written back empty, except column
				        // 0 of a group's first item, which always gets its key.
				        if (!(index == 0 && i == 0) && ismulti && list.Contains(i))
				        {
				            sb.Append("");
				        }
				        else
				        {
				            switch (anIndex[i])
				            {
				                case "AttrGroupID":
				                    // Only the first row of a group carries the key, and later
				                    // rows get an empty cell that a reload turns back into the
				                    // same group. For example, group 101 with three items saves as
				                    // 101 followed by two rows with an empty first cell.
				                    if (index == 0)
				                    {
				                        sb.Append(Item.m_nAttrGroupID.ToString());
				                    }
				                    else
				                    {
				                        sb.Append("");
				                    }
				                    break;
				                case "Quality":
				                    sb.Append(Item.m_nQuality.ToString());
				                    break;
				                case "Weight":
				                    sb.Append(Item.m_nWeight.ToString());
				                    break;
				                case "AttrDatas":
				                    sb.Append(Item.m_strAttrDatas.ToString());
				                    break;
				                case "Desc":
				                    sb.Append(Item.m_strDesc.ToString());
				                    break;
				                case "NODEFINE":
				                    string[] cells;
				                    // Unknown columns are copied from the item's original cells,
				                    // and an item with no stored cells writes an empty cell.
				                    if (cellList.TryGetValue(Item, out cells) && i < cells.Length) sb.Append(cells[i]);
				                    break;
				                default:
				                    break;
				            }
				        }
				        // Cells are joined with tabs and each data row ends with CR LF, while the
				        // two header lines end with AppendLine's Environment.NewLine.
				        if (i < anIndex.Count - 1)
				            sb.Append("\t");
				        else
				        {
				            sb.Append("\r\n");
				        }
				    }
				}
			}

		    // Clears a read-only flag so the overwrite below does not fail on it.
		    if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Encoding.Unicode writes UTF-16 little-endian with a byte order mark, which the
            // StreamReader in LoadFromFile detects on the next load.
            System.IO.StreamWriter outfile = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            outfile.Write(sb);
            outfile.Close();
            outfile.Dispose();
		}

		/// <summary>
		/// Returns the stored list itself, so a caller that adds to it changes the table; returns
		/// null when the key is absent.
		/// </summary>
		public List<StrucCTblMasterAccessorySkillAttr> Get(int nAttrGroupID)
		{
			if (m_hTblMasterAccessorySkillAttr.ContainsKey(nAttrGroupID))
				return (List<StrucCTblMasterAccessorySkillAttr>)m_hTblMasterAccessorySkillAttr[nAttrGroupID];
			return null;
		}

		/// <summary>
		/// 添加一条记录
		/// </summary>
		/// <param name="nAttrGroupID"></param>
        /// <param name="poItem"></param>
		/// <returns></returns>
		public bool _AddItem(int nAttrGroupID, StrucCTblMasterAccessorySkillAttr poItem)
		{
            // Both blank and literal "0" key cells arrive as 0, so no group can use 0 as its ID.
            if (nAttrGroupID == 0) //空格沿用上一次的key
            {
                nAttrGroupID = m_nLastKey;
                if (nAttrGroupID == 0) //第一个key就是空格判断为出错
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nAttrGroupID = nAttrGroupID;
                // Get cannot return null here, because m_nLastKey is set only after its list has
                // been added.
                Get(nAttrGroupID).Add(poItem);
            }
            else
            {
                // A key may start only one group, even if its rows are not adjacent; for example
                // 101, 102, 101 fails on the third row.
                if (Get(nAttrGroupID) != null)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, nAttrGroupID:{1} is repeated!", m_strFile, nAttrGroupID));
                    return false;
                }

                List<StrucCTblMasterAccessorySkillAttr> list = new List<StrucCTblMasterAccessorySkillAttr>();
                list.Add(poItem);
                m_hTblMasterAccessorySkillAttr.Add(nAttrGroupID, list);
                m_nLastKey = nAttrGroupID;
            }
            return true;
		}
	}

}
//这个是服装属性表类，表名masteraccessoryskillattr

namespace Tableload
{
    /// <summary>
    /// Holds masteraccessorysuit rows, one item per SuitID, loaded and saved like the
    /// skill-attribute table but with no grouping of rows.
    /// </summary>
    public class CTblMasterAccessorySuit
    {
        public static string m_strFile = "gamedata/tbdata/table/masteraccessorysuit";		//文件路径
        public Dictionary<int, StrucCTblMasterAccessorySuit> m_hTblMasterAccessorySuit = new Dictionary<int, StrucCTblMasterAccessorySuit>();

        // 导表工具使用，记录原始文件中每行各个的变量位置
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        //导表工具使用，记录空数据
        private Dictionary<StrucCTblMasterAccessorySuit, List<int>> spaceList = new Dictionary<StrucCTblMasterAccessorySuit, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblMasterAccessorySuit, string[]> cellList = new Dictionary<StrucCTblMasterAccessorySuit, string[]>();

        public List<string> keyList = new List<string> { "SuitID", "SuitName", "SuitItem", "SuitAttr", "Desc" };

        private string filePath;

        private List<string> oVecLines;
        public System.Text.StringBuilder sb;
        private byte[] textBytes;

        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblMasterAccessorySuit.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            var file = m_strFile.Replace("$area$", area);

            //如果文件放在本地映射文件上，这样方便查找。
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                filePath = path + file.Substring(9) + ".txt";
            }
            if (textBytes == null)
            {
                return false;
            }
            // 读取文件到流中

            Stream baseStream = new MemoryStream(textBytes);	// 载入内存流
            var sr = new StreamReader(baseStream);	            // ，字符编码: ANSI， 行分隔符： CR LF
            var header = sr.ReadLine();
            oVecLines.Add(header);

            while (header != null)
            {
                header = sr.ReadLine();                                      //从文件读一行文本
                if (header != null && string.IsNullOrEmpty(header.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (header != null) oVecLines.Add(header);
            }

            sr.Close();	// 关闭文本流

            // 对第一行的列头进行比对，如果key有变化，则提示重新编译程序
            string[] header2 = oVecLines[1].Split('\t');
            if (header2.Length != keyList.Count)	// 如果两者列数不相等，则程序和文本不匹配
            {
                LSLog.Log(LSLogTag.Tool, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            for (uint i = 0; i < header2.Length; ++i)
            {
                string newTitle = header2[i];
                if (!keyList.Contains(newTitle))		 // 比较key是否一致
                {
                    LSLog.Log(LSLogTag.Tool, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, header2[i]));
                    newTitle = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = newTitle;
                }
                else
                {
                    anIndex.Add((int)i, newTitle);
                }
            }

            // 从第二行读数据 第一行是中文描述，第二行是key
            for (uint row = 2; row < oVecLines.Count; ++row)
            {
                var line = oVecLines[(int)row];
                if (string.IsNullOrEmpty(line.Trim())) continue;

                string[] data = line.Split('\t');  // 0->SuitID,1->SuitName,2->SuitItem,3->SuitAttr,4->Desc

                StrucCTblMasterAccessorySuit poItem = new StrucCTblMasterAccessorySuit();
                int col = 0;
                foreach (string str in data)
                {
                    if (col > anIndex.Count - 1)
                        break;
                    switch (anIndex[col])
                    {
                        case "SuitID":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poItem.m_nSuitID))
                                    if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, row + 1, "nSuitID");
                            }
                            else
                            {
                                // A blank SuitID becomes 0 and is stored under key 0, so only one
                                // blank or zero SuitID row can load; a second one fails as
                                // repeated.
                                poItem.m_nSuitID = 0;
                                List<int> list;
                                if (spaceList.TryGetValue(poItem, out list))
                                {
                                    list.Add(col);
                                }
                                else
                                {
                                    list = new List<int>();
                                    list.Add(col);
                                    spaceList.Add(poItem, list);
                                }
                            }
                            break;
                        case "SuitName":
                            if (header2.Length > col)
                            {
                                poItem.m_strSuitName = str;
                            }
                            break;
                        case "SuitItem":
                            if (header2.Length > col)
                            {
                                poItem.m_strSuitItem = str;
                            }
                            break;
                        case "SuitAttr":
                            if (header2.Length > col)
                            {
                                poItem.m_strSuitAttr = str;
                            }
                            break;
                        case "Desc":
                            if (header2.Length > col)
                            {
                                poItem.m_strDesc = str;
                            }
                            break;
                        case "NODEFINE":
                            cellList[poItem] = data;
                            break;
                        default:
                            break;

                    }
                    col++;
                }
                // A repeated SuitID ends the whole load with false, keeping the rows added before
                // it.
                if (!_AddItem(poItem.m_nSuitID, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Tool, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;
            return true;
        }

        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;

            sb = new System.Text.StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (var serverItem in m_hTblMasterAccessorySuit)
            {
                var Item = serverItem.Value;
                List<int> list;
                var ismulti = spaceList.TryGetValue(Item, out list);
                for (int i = 0, iMax = anIndex.Count; i < iMax; ++i)
                {
                    // Every column recorded in spaceList is written empty, so a blank SuitID is
                    // saved back blank even though it is key 0 in memory.
                    if (ismulti && list.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "SuitID":
                                sb.Append(Item.m_nSuitID.ToString());
                                break;
                            case "SuitName":
                                sb.Append(Item.m_strSuitName.ToString());
                                break;
                            case "SuitItem":
                                sb.Append(Item.m_strSuitItem.ToString());
                                break;
                            case "SuitAttr":
                                sb.Append(Item.m_strSuitAttr.ToString());
                                break;
                            case "Desc":
                                sb.Append(Item.m_strDesc.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(Item, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            default:
                                break;
                        }
                    }
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            System.IO.StreamWriter outfile = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            outfile.Write(sb);
            outfile.Close();
            outfile.Dispose();
        }

        /// <summary>
        /// Returns the stored item itself, or null when the ID is absent.
        /// </summary>
        public StrucCTblMasterAccessorySuit Get(int nSuitID)
        {
            if (m_hTblMasterAccessorySuit.ContainsKey(nSuitID))
                return (StrucCTblMasterAccessorySuit)m_hTblMasterAccessorySuit[nSuitID];
            return null;
        }

        /// <summary>
        /// 添加一条记录
        /// </summary>
        /// <param name="nSuitID"></param>
        /// <param name="poItem"></param>
        /// <returns></returns>
        public bool _AddItem(int nSuitID, StrucCTblMasterAccessorySuit poItem)
        {
            if (Get(nSuitID) != null)
            {
                // The cast prints a negative ID as its unsigned value, so -1 appears as
                // 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nSuitID {1} repeat", m_strFile, (UInt32)nSuitID));
                return false;
            }

            m_hTblMasterAccessorySuit.Add(nSuitID, poItem);

            return true;
        }
    }

    #region Table Struct
    /// <summary>
    /// Serialize and Deserialize walk the fields in the same order, so any change to one needs the
    /// same change in the other.
    /// </summary>
    [Serializable()]
    public class StrucCTblMasterAccessorySuit
    {
        /// <summary>
        /// Empty-string defaults keep SaveToFile's ToString calls off null when a row is shorter
        /// than its header.
        /// </summary>
        public StrucCTblMasterAccessorySuit()
        {
            m_nSuitID = 0;
            m_strSuitName = "";
            m_strSuitItem = "";
            m_strSuitAttr = "";
            m_strDesc = "";
        }
        public void Deserialize(BinaryReader br)
        {
            // BinaryReader reads the ID as a 4-byte little-endian int; the strings use DataUtil's
            // format, which must match DataUtil.Write.
            m_nSuitID = br.ReadInt32();
            m_strSuitName = DataUtil.ReadString(br);
            m_strSuitItem = DataUtil.ReadString(br);
            m_strSuitAttr = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nSuitID);
            DataUtil.Write(bw, m_strSuitName);
            DataUtil.Write(bw, m_strSuitItem);
            DataUtil.Write(bw, m_strSuitAttr);
            DataUtil.Write(bw, m_strDesc);
        }
        public int m_nSuitID;							//服装套装ID（唯一）
        public string m_strSuitName;					//服装套装名字（内部符号，配置表看）
        public string m_strSuitItem;				    //组成部件（部件类型:部件ID;部件类型：部件ID;...）
        public string m_strSuitAttr;				    //套装属性（数量:AttrGroupID;数量:AttrGroupID;...）
        public string m_strDesc;						//描述
    }
    #endregion
}
//这个是服装套装类，表名masteraccessorysuit

namespace Tableload
{
    #region Table Struct
    /// <summary>
    /// The binary layout follows the order in Deserialize: ItemID, three strings, four ints, three
    /// strings, two ints and two strings, 15 fields in all.
    /// </summary>
    [Serializable()]
    public class StrucCTblMasterEquip
    {
        public StrucCTblMasterEquip()
        {
            m_nItemID = 0;
            m_strName = "";
            m_strIcon = "";
            m_strAtlas = "";
            m_nEquipPos = 0;
            m_nQuality = 0;
            m_nPJLevel = 0;
            m_nMaxLevel = 0;
            m_strBaseAttr = "";
            m_strAddAttr = "";
            m_strConsume = "";
            m_nDownLevel = 0;
            m_nNewEquipID = 0;
            m_strEquipDesc = "";
            m_strLevelConsume = "";
        }
        public void Deserialize(BinaryReader br)
        {
            m_nItemID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strIcon = DataUtil.ReadString(br);
            m_strAtlas = DataUtil.ReadString(br);
            m_nEquipPos = br.ReadInt32();
            m_nQuality = br.ReadInt32();
            m_nPJLevel = br.ReadInt32();
            m_nMaxLevel = br.ReadInt32();
            m_strBaseAttr = DataUtil.ReadString(br);
            m_strAddAttr = DataUtil.ReadString(br);
            m_strConsume = DataUtil.ReadString(br);
            m_nDownLevel = br.ReadInt32();
            m_nNewEquipID = br.ReadInt32();
            m_strEquipDesc = DataUtil.ReadString(br);
            m_strLevelConsume = DataUtil.ReadString(br);
        }
        /// <summary>
        /// Must write in the exact order that Deserialize reads; a new field has to go in the same
        /// position in both.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nItemID);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strIcon);
            DataUtil.Write(bw, m_strAtlas);
            bw.Write(m_nEquipPos);
            bw.Write(m_nQuality);
            bw.Write(m_nPJLevel);
            bw.Write(m_nMaxLevel);
            DataUtil.Write(bw, m_strBaseAttr);
            DataUtil.Write(bw, m_strAddAttr);
            DataUtil.Write(bw, m_strConsume);
            bw.Write(m_nDownLevel);
            bw.Write(m_nNewEquipID);
            DataUtil.Write(bw, m_strEquipDesc);
            DataUtil.Write(bw, m_strLevelConsume);
        }


        public int m_nItemID;                 		 // (=Key)道具ID
        public string m_strName;						   // 名字
        public string m_strIcon;						   // 图标ID
        public string m_strAtlas;						   // 图集 装备图集
        public int m_nEquipPos;                    	 // 装备类型装备的位置(1:武器,2:头部,3:水晶,4:身体,5:手,6:脚)
        public int m_nQuality;                     	// 装备品质
        public int m_nPJLevel;                     	// 装备阶级
        public int m_nMaxLevel;                	    // 最大等级
        public string m_strBaseAttr;					   // 基础技能属性
        public string m_strAddAttr;					    // 随机技能属性
        public string m_strConsume;					    // 强化消耗（竞技点、材料ID（装备强化卡1~3等材料名）;消费数量;以此循环）
        public int m_nDownLevel;                   	// 分解产出水晶
        public int m_nNewEquipID;//Evo
        public string m_strEquipDesc;                   // 备注
        public string m_strLevelConsume;//强化消耗
    }
    #endregion
}
