/*
 * Defines a title row with binary serialization and a loader that reads the tab-separated title
 * table into rows keyed by TitleId. StrucCTblTitle reads and writes its twelve fields in one fixed
 * order through BinaryReader and BinaryWriter. CTblTitle parses bytes placed in textBytes by
 * PreLoadFileBundle or, without them, text from LoadTableTxt. It records the column order in
 * anIndex, empty integer cells in spaceList and rows with unknown columns in cellList. SaveToFile
 * uses these to rebuild the file after a load that read from disk.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;

namespace Tableload
{
	/// <summary>
	/// Each field matches one name in CTblTitle.keyList; the loader fills fields by header name,
	/// not by column position.
	/// </summary>
	[Serializable]//用于试图模式
	public class StrucCTblTitle
	{
		/// <summary>
		/// 称号ID
		/// </summary>
		public int m_nTitleId ;
		/// <summary>
		/// 称号内容
		/// </summary>
		public string m_strTitleName ;
		/// <summary>
		/// 称号描述
		/// </summary>
		public string m_strTitleDes ;
		/// <summary>
		/// 称号时间
		/// </summary>
		public int m_nTitleTime ;
		/// <summary>
		/// 属性加成
		/// </summary>
		public string m_strAttr ;
		/// <summary>
		/// 解锁道具
		/// </summary>
		public int m_nUnlockItem ;
		/// <summary>
		/// 称号特效
		/// </summary>
		public string m_strTitleEffect ;
		/// <summary>
		/// 称号头像
		/// </summary>
		public string m_strIcon ;
		/// <summary>
		/// 称号图集
		/// </summary>
		public string m_strAtlas ;
		/// <summary>
		/// 激活条件类型
		/// </summary>
		public int m_nConditionType ;
		/// <summary>
		/// 激活条件值
		/// </summary>
		public int m_nConditionValue ;
		/// <summary>
		/// 称号类型
		/// </summary>
		public int m_nTitleType ;

		/// <summary>
		/// Every string starts as "" and every int as 0, so fields whose cells a row lacks keep
		/// these values.
		/// </summary>
		public StrucCTblTitle()
		{
			m_nTitleId = 0;
			m_strTitleName = "";
			m_strTitleDes = "";
			m_nTitleTime = 0;
			m_strAttr = "";
			m_nUnlockItem = 0;
			m_strTitleEffect = "";
			m_strIcon = "";
			m_strAtlas = "";
			m_nConditionType = 0;
			m_nConditionValue = 0;
			m_nTitleType = 0;
		}

		/// <summary>
		/// Reads the fields in exactly the order Serialize writes them: ints as 4-byte
		/// little-endian values and strings through DataUtil. A change to the field order must be
		/// made in both methods, or every later field is misread.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nTitleId = br.ReadInt32();
			m_strTitleName = DataUtil.ReadString(br);
			m_strTitleDes = DataUtil.ReadString(br);
			m_nTitleTime = br.ReadInt32();
			m_strAttr = DataUtil.ReadString(br);
			m_nUnlockItem = br.ReadInt32();
			m_strTitleEffect = DataUtil.ReadString(br);
			m_strIcon = DataUtil.ReadString(br);
			m_strAtlas = DataUtil.ReadString(br);
			m_nConditionType = br.ReadInt32();
			m_nConditionValue = br.ReadInt32();
			m_nTitleType = br.ReadInt32();
		}

		/// <summary>
		/// Mirror of Deserialize; its output can be read back only by a Deserialize with the same
		/// field order.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nTitleId);
			DataUtil.Write(bw , m_strTitleName);
			DataUtil.Write(bw , m_strTitleDes);
			bw.Write(m_nTitleTime);
			DataUtil.Write(bw , m_strAttr);
			bw.Write(m_nUnlockItem);
			DataUtil.Write(bw , m_strTitleEffect);
			DataUtil.Write(bw , m_strIcon);
			DataUtil.Write(bw , m_strAtlas);
			bw.Write(m_nConditionType);
			bw.Write(m_nConditionValue);
			bw.Write(m_nTitleType);
		}
	}

	public class CTblTitle
	{
		/// <summary>
		/// 表文件路径
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/title";


		/// <summary>
		/// 主键为nTitleId的数据的集合
		/// </summary>
		public Dictionary<int,StrucCTblTitle> m_hTblTitle=new Dictionary<int,StrucCTblTitle>();
		/// <summary>
		/// 存放key的顺序
		/// </summary>
		private Dictionary<int,string> anIndex = new Dictionary<int,string>();
        /// <summary>
        /// Maps a row object to the column positions whose integer cell was empty on load.
        /// StrucCTblTitle does not override equality, so a lookup matches only the same row
        /// instance. SaveToFile writes those columns empty instead of as 0.
        /// </summary>
        private Dictionary<StrucCTblTitle, List<int>> spaceList = new Dictionary<StrucCTblTitle, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblTitle, string[]> cellList = new Dictionary<StrucCTblTitle, string[]>();
        /// <summary>
        /// Column names this class knows. Any other header name is treated as NODEFINE and its
        /// cells are kept for the save.
        /// </summary>
        public List<string> keyList = new List<string> {"TitleId", "TitleName", "TitleDes", "TitleTime", "Attr", "UnlockItem", "TitleEffect", "Icon", "Atlas", "ConditionType", "ConditionValue", "TitleType"};

        /// <summary>
        /// Save target; set only when LoadFromFile reads through LoadTableTxt, and left empty by a
        /// load from preloaded bytes.
        /// </summary>
        private string filePath;
        /// <summary>
        /// All lines of the last loaded text, blanks included: index 0 is the first line, index 1
        /// the header, and data rows follow.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Holds the text built by the last SaveToFile.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Bytes set by PreLoadFileBundle and used by the next LoadFromFile instead of a disk read;
        /// LoadFromFile clears them after a success or a repeated id.
        /// </summary>
        private byte[] textBytes;


		/// <summary>
		/// Fetches the table asynchronously through the table helper; the delegate stores the bytes
		/// in textBytes and then calls callback with m_strFile.
		/// </summary>
		public void PreLoadFileBundle(string path="" , string area = "land" , Action<string> callback = null)
		{
			// The declared m_strFile has no "$area$" token, so area changes nothing unless
			// m_strFile is reassigned.
			var readFile = m_strFile.Replace("$area$" , area);

			// textBytes holds the bytes only after this delegate runs; a LoadFromFile before that
			// reads from disk instead.
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(readFile , delegate(byte[] bytes) {
				textBytes = bytes;
				if(null != callback)
					callback(m_strFile);
			});
		}

		/// <summary>
		/// Replaces the whole title table with the parsed text. It returns false when there are no
		/// bytes or a TitleId repeats; in the second case the rows parsed before the repeat stay
		/// loaded.
		/// </summary>
		public bool LoadFromFile(string path="" , string area = "land")
		{
			//清除
			m_hTblTitle.Clear();
			anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
			oVecLines = new List<string>();

			var readFile = m_strFile.Replace("$area$" , area);

            // Preloaded bytes win; only without them is the file read and the save path set.
            if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path , readFile);
                // Substring(9) removes the "gamedata/" prefix, so path "root/" gives the save path
                // "root/tbdata/table/title.txt".
                filePath = path + readFile.Substring(9) + ".txt";
            }

			if(null == textBytes)
			{
				// The table was already cleared, so it stays empty after this false return.
				return false;
			}

			var ms = new MemoryStream(textBytes);
			// StreamReader detects a byte order mark, so the UTF-16 text from SaveToFile loads
			// back as well as UTF-8 text.
			var sr = new StreamReader(ms);
			string line = sr.ReadLine();
			// ignore first line, empty
			oVecLines.Add(line);
			// Blank lines are logged but kept, so the logged row numbers stay equal to the file
			// line numbers. The data-row loop skips a blank line.
			while ((line = sr.ReadLine()) != null)
			{
				// oVecLines.Count + 1 is the file's 1-based line number: a blank fifth line is
				// logged as row 5, because four lines are stored before it.
				if(string.IsNullOrEmpty(line.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!" , m_strFile , oVecLines.Count + 1);
				
				oVecLines.Add(line);
			}
			sr.Close();
			string[] sKeyList = oVecLines[1].Split('\t');
            // A count mismatch is only logged; columns are still matched by name below.
            if(sKeyList.Length != keyList.Count)
            {
				LSLog.Log(LSLogTag.Debug , $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
            }
			
			// key order
			for (uint i = 0; i < sKeyList.Length; ++i)
			{
				string key = sKeyList[i];
				// Unknown names become NODEFINE: a header of TitleId, TitleName and Remark gives
				// anIndex {0: TitleId, 1: TitleName, 2: NODEFINE}.
				if(!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Debug , $"Load File{m_strFile} has changed, , {sKeyList[i]} is New Add, Please Rebuild code!!(*Editor can skip*)");
					key = "NODEFINE";
				}
				// anIndex is cleared at the start of each load.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = key;
				}
				else
				{
					anIndex.Add((int)i, key);
				}
			}
			// Index 0 and the header are skipped; row + 1 in the error messages equals the file
			// line.
			for(uint row = 2; row < oVecLines.Count; ++row)
			{
				// A blank line adds no row, so SaveToFile does not write it back.
				if (string.IsNullOrEmpty(oVecLines[(int)row].Trim()))
				    continue;
				string[] values = oVecLines[(int)row].Split('\t');
				StrucCTblTitle item = new StrucCTblTitle();
				for(int i = 0, length = values.Length; i < length; ++i)
				{
                    string value = values[i];
                    // Cells beyond the header are dropped. In a short row, the missing fields keep
                    // the constructor's 0 or "".
                    if (i > (anIndex.Count - 1))
                    { continue; }
                    switch (anIndex[i])
					{
                        case "TitleId":
                            // TitleId: 称号ID
                            if (value.Length > 0)
                            {
                                // A non-numeric cell sets the field to 0 through TryParse, logs an
                                // error and still lets the row load; "7x" becomes 0.
                                if(!Int32.TryParse(value , out item.m_nTitleId))
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!" , m_strFile , row + 1  , "nTitleId");
                                }
                            }
                            else
                            {
                                // An empty cell loads as 0, and its column index is stored in
                                // spaceList so the save restores the blank; the first blank in a
                                // row creates that row's list.
                                item.m_nTitleId = 0;
                                if(spaceList.TryGetValue(item , out var vecSpaceIndex)) {
                                    vecSpaceIndex.Add(i);
                                } else{
                                    vecSpaceIndex = new List<int>();
                                    vecSpaceIndex.Add(i);
                                    spaceList.Add(item , vecSpaceIndex);
                                }
                            }

                            break;
                        case "TitleName":
                            // TitleName: 称号内容
                            if (sKeyList.Length > i)
                                {
                                    // Text cells are taken verbatim, empty included, and are never
                                    // recorded in spaceList.
                                    item.m_strTitleName = value;
                                }
                            break;
                        case "TitleDes":
                            // TitleDes: 称号描述
                            if (sKeyList.Length > i)
                                {
                                    item.m_strTitleDes = value;
                                }
                            break;
                        case "TitleTime":
                            // TitleTime: 称号时间
                            if (value.Length > 0)
                            {
                                if(!Int32.TryParse(value , out item.m_nTitleTime))
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!" , m_strFile , row + 1  , "nTitleTime");
                                }
                            }
                            else
                            {
                                item.m_nTitleTime = 0;
                                if(spaceList.TryGetValue(item , out var vecSpaceIndex)) {
                                    vecSpaceIndex.Add(i);
                                } else{
                                    vecSpaceIndex = new List<int>();
                                    vecSpaceIndex.Add(i);
                                    spaceList.Add(item , vecSpaceIndex);
                                }
                            }

                            break;
                        case "Attr":
                            // Attr: 属性加成
                            if (sKeyList.Length > i)
                                {
                                    // Attr is stored as raw text; this loader does not split or
                                    // parse it.
                                    item.m_strAttr = value;
                                }
                            break;
                        case "UnlockItem":
                            // UnlockItem: 解锁道具
                            if (value.Length > 0)
                            {
                                if(!Int32.TryParse(value , out item.m_nUnlockItem))
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!" , m_strFile , row + 1  , "nUnlockItem");
                                }
                            }
                            else
                            {
                                item.m_nUnlockItem = 0;
                                if(spaceList.TryGetValue(item , out var vecSpaceIndex)) {
                                    vecSpaceIndex.Add(i);
                                } else{
                                    vecSpaceIndex = new List<int>();
                                    vecSpaceIndex.Add(i);
                                    spaceList.Add(item , vecSpaceIndex);
                                }
                            }

                            break;
                        case "TitleEffect":
                            // TitleEffect: 称号特效
                            if (sKeyList.Length > i)
                                {
                                    item.m_strTitleEffect = value;
                                }
                            break;
                        case "Icon":
                            // Icon: 称号头像
                            if (sKeyList.Length > i)
                                {
                                    item.m_strIcon = value;
                                }
                            break;
                        case "Atlas":
                            // Atlas: 称号图集
                            if (sKeyList.Length > i)
                                {
                                    item.m_strAtlas = value;
                                }
                            break;
                        case "ConditionType":
                            // ConditionType: 激活条件类型
                            if (value.Length > 0)
                            {
                                if(!Int32.TryParse(value , out item.m_nConditionType))
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!" , m_strFile , row + 1  , "nConditionType");
                                }
                            }
                            else
                            {
                                // Like the other integer columns, an empty ConditionType loads as
                                // 0 and is remembered as blank.
                                item.m_nConditionType = 0;
                                if(spaceList.TryGetValue(item , out var vecSpaceIndex)) {
                                    vecSpaceIndex.Add(i);
                                } else{
                                    vecSpaceIndex = new List<int>();
                                    vecSpaceIndex.Add(i);
                                    spaceList.Add(item , vecSpaceIndex);
                                }
                            }

                            break;
                        case "ConditionValue":
                            // ConditionValue: 激活条件值
                            if (value.Length > 0)
                            {
                                if(!Int32.TryParse(value , out item.m_nConditionValue))
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!" , m_strFile , row + 1  , "nConditionValue");
                                }
                            }
                            else
                            {
                                item.m_nConditionValue = 0;
                                if(spaceList.TryGetValue(item , out var vecSpaceIndex)) {
                                    vecSpaceIndex.Add(i);
                                } else{
                                    vecSpaceIndex = new List<int>();
                                    vecSpaceIndex.Add(i);
                                    spaceList.Add(item , vecSpaceIndex);
                                }
                            }

                            break;
                        case "TitleType":
                            // TitleType: 称号类型
                            if (value.Length > 0)
                            {
                                if(!Int32.TryParse(value , out item.m_nTitleType))
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!" , m_strFile , row + 1  , "nTitleType");
                                }
                            }
                            else
                            {
                                item.m_nTitleType = 0;
                                if(spaceList.TryGetValue(item , out var vecSpaceIndex)) {
                                    vecSpaceIndex.Add(i);
                                } else{
                                    vecSpaceIndex = new List<int>();
                                    vecSpaceIndex.Add(i);
                                    spaceList.Add(item , vecSpaceIndex);
                                }
                            }

                            break;
                        case "NODEFINE":
                            // Stores the whole cell array of the row; SaveToFile later takes
                            // cells[j] for each NODEFINE column j.
                            cellList[item] = values;
                            break;
					}
				}
				// The parsed TitleId is the key, so two rows with empty or non-numeric id cells
				// both map to 0 and the second one ends the load.
				if (!_AddItem(item.m_nTitleId, item))
				{
					// Cleared so these bytes are not reused by the next load.
					textBytes = null;
					return false;
				}
			}

			// The line count includes the first line, the header and blank lines.
			LSLog.Log(LSLogTag.Debug , $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");

            // Cleared so the next load reads afresh.
            textBytes = null;
			return true;
		}
        
		/// <summary>
		/// 保存表格到文件
		/// </summary>
		public void SaveToFile()
		{
			// filePath stays empty until a load reads from disk, so a table loaded only from
			// bundle bytes is not saved.
			if(string.IsNullOrEmpty(filePath))
				return;

			sb = new StringBuilder();
            // The first line and the header are copied back unchanged, unknown column names
            // included.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			// Rows are written one per line, in the order the dictionary enumerates them.
			foreach(KeyValuePair<int,StrucCTblTitle> pair in m_hTblTitle)
			{
				var item = pair.Value;
                spaceList.TryGetValue(item , out var vecSpaceIndex);
				// Columns follow anIndex, so the file keeps the header order it was loaded with.
				for(int j = 0, length = anIndex.Count; j < length; ++j)
				{
                    // vecSpaceIndex is null when the row had no blank integer cells; with [3], the
                    // TitleTime column at index 3 is written empty instead of as 0.
                    if(vecSpaceIndex != null && vecSpaceIndex.Contains(j))
                    { sb.Append(""); }
                    else
                        switch (anIndex[j])
						{
                            case "TitleId":
                                // TitleId: 称号ID
                                sb.Append(item.m_nTitleId.ToString());
                                break;
                            case "TitleName":
                                // TitleName: 称号内容
                                sb.Append(item.m_strTitleName.ToString());
                                break;
                            case "TitleDes":
                                // TitleDes: 称号描述
                                sb.Append(item.m_strTitleDes.ToString());
                                break;
                            case "TitleTime":
                                // TitleTime: 称号时间
                                sb.Append(item.m_nTitleTime.ToString());
                                break;
                            case "Attr":
                                // Attr: 属性加成
                                sb.Append(item.m_strAttr.ToString());
                                break;
                            case "UnlockItem":
                                // UnlockItem: 解锁道具
                                sb.Append(item.m_nUnlockItem.ToString());
                                break;
                            case "TitleEffect":
                                // TitleEffect: 称号特效
                                sb.Append(item.m_strTitleEffect.ToString());
                                break;
                            case "Icon":
                                // Icon: 称号头像
                                sb.Append(item.m_strIcon.ToString());
                                break;
                            case "Atlas":
                                // Atlas: 称号图集
                                sb.Append(item.m_strAtlas.ToString());
                                break;
                            case "ConditionType":
                                // ConditionType: 激活条件类型
                                sb.Append(item.m_nConditionType.ToString());
                                break;
                            case "ConditionValue":
                                // ConditionValue: 激活条件值
                                sb.Append(item.m_nConditionValue.ToString());
                                break;
                            case "TitleType":
                                // TitleType: 称号类型
                                sb.Append(item.m_nTitleType.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // If the row had fewer cells than this index, nothing is written
                                // and the cell stays empty.
                                if (cellList.TryGetValue(item, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
						}

                    // Cells are joined with tabs, and the last one ends the line with \r\n; the
                    // two header lines end with Environment.NewLine from AppendLine.
                    if(j < anIndex.Count - 1)
						sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n"); 
                    }
				}
			}
            // Clears a read-only attribute so the overwrite can succeed. Skipped if the file is
            // missing.
            if (File.Exists(filePath)) File.SetAttributes(filePath , FileAttributes.Normal);
            // Overwrites the file as UTF-16 little-endian with a byte order mark.
            var outFile = new StreamWriter(filePath , false , System.Text.Encoding.Unicode);
            outFile.Write(sb);
            outFile.Close();
            outFile.Dispose();
		}

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public StrucCTblTitle Get(int nTitleId)
        {
            if (m_hTblTitle.ContainsKey(nTitleId))
                return m_hTblTitle[nTitleId];
            else
                return null;
        }  

		/// <summary>
		/// Adds a row under nTitleId. On an existing id it logs, returns false and keeps the first
		/// row.
		/// </summary>
		public bool _AddItem(int nTitleId, StrucCTblTitle poItem)
		{
			if (Get(nTitleId) != null)
			{
				// The (uint) cast logs a negative id as its unsigned value: -1 appears as
				// 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTitleId {1} repeat" , m_strFile , (uint)nTitleId));
				return false;
			}
			m_hTblTitle.Add(nTitleId, poItem);
			return true;
		}
	}
}
