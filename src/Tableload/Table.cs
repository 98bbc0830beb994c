/*
 * Loads tab-separated game configuration tables into keyed in-memory maps, writes them back as
 * text, and declares two row types that read and write themselves to a binary stream. Each table
 * class takes its text either from bytes handed over by PreLoadFileBundle or from tablemgr's
 * LoadTableTxt. It keeps the first two lines verbatim, maps header names to column positions
 * through anIndex, parses each later line into a row object and files it through _AddItem. Empty
 * integer cells and unknown columns are remembered per row in spaceList and cellList, so
 * SaveToFile can write a table close to what was read. CTblBuddySelect keeps one row per key,
 * while CTblBuddySj groups rows whose key cell is empty under the last key seen, and LoadFromFile
 * must run before SaveToFile because the save reads the lines and index the load builds.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
	// ----------------------------------------------
	//	CTblBuddySelect.cs
	//  配置表内容类 
	//  为了兼容逻辑层使用,不要继承监听类
	//  自动合并，不要手动改
	// ----------------------------------------------


	public class CTblBuddySelect
	{
		/// <summary>
		/// Rows keyed by their parsed TemplateID, filled only through _AddItem during LoadFromFile;
		/// Get reads from it, and SaveToFile walks it in the dictionary's enumeration order.
		/// </summary>
		public Dictionary<int, StrucCTblBuddySelect>         m_hTblBuddySelect = new Dictionary<int, StrucCTblBuddySelect>();	//buddyselect表的物理列
		/// <summary>
		/// Table name relative to the data root; LoadFromFile drops its first nine characters to
		/// build the save path, and with this value the $area$ replacements leave the name
		/// unchanged because it holds no such token.
		/// </summary>
		public static string                      m_strFile   = @"gamedata/tbdata/table/buddyselect";	//对应的txt文本
		/// <summary>
		/// Maps a column position in the header line to the key name found there, or to NODEFINE
		/// for a header name not in keyList; its count equals the header width, which bounds both
		/// parsing and saving.
		/// </summary>
		private Dictionary<int, string>                      anIndex     = new Dictionary<int, string>();
		/// <summary>
		/// Keyed by the row object, each list holds the column positions of integer cells that were
		/// empty in the file, so SaveToFile writes them back empty rather than as 0.
		/// </summary>
		private Dictionary<StrucCTblBuddySelect, List<int>> spaceList   = new Dictionary<StrucCTblBuddySelect, List<int>>(); //存储数据为空的表格
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblBuddySelect, string[]> cellList   = new Dictionary<StrucCTblBuddySelect, string[]>();
		
		// 策划定义的 Key 列表,当表结构变更时,Key列表不一致,重新生成代码
		// TemplateID  唯一ID  (#)	(#)
		// Name  榜单名称  (string)	(string)
		// Fight  战力  (int)	(int)
		public List<string> keyList = new List<string>	//
		{
			"TemplateID",		// 唯一ID 
			"Name",		// 榜单名称 
			"Fight",		// 战力 
		};
		/// <summary>
		/// Save target, set only when LoadFromFile reads the table through LoadTableTxt; a load fed
		/// by preloaded bytes keeps whatever value it had before, and SaveToFile does nothing while
		/// it is null or empty.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Every line read, in order: index 0 is the first line, index 1 the header, and the rest
		/// are data lines, blank ones included; SaveToFile copies the first two back unchanged.
		/// </summary>
		private List<string> oVecLines;		//下面的列
		/// <summary>
		/// Holds the text built by the most recent SaveToFile call.
		/// </summary>
		public StringBuilder sb;

		/// <summary>
		/// Table bytes shared by PreLoadFileBundle and LoadFromFile; a non-null value makes the
		/// load skip LoadTableTxt and leave filePath as it was.
		/// </summary>
		private byte[] textBytes;
		//预加载bundle
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null) {
			// Name handed to the async bundle loader; the callback below receives m_strFile rather
			// than this value.
			var file = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) => {
				// Bytes kept here are used by the next LoadFromFile instead of reading from disk,
				// and are cleared by that load, whether it succeeds or fails.
				textBytes = bytes;
				// The callback runs after textBytes is set, so a LoadFromFile started from it
				// parses these bytes.
				callback?.Invoke(m_strFile);
			});
		}

		//--------------------------------------------------------------
		// 加载表
		//--------------------------------------------------------------
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Both maps are rebuilt on every load, and anIndex is cleared.
			m_hTblBuddySelect.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();

			// A fresh list per load, so lines from an earlier load never leak into this parse or
			// into a later save.
			oVecLines = new List<string>();
			var file = m_strFile.Replace("$area$", area);
			// Preloaded bytes take priority; the disk read and the filePath update happen only
			// when no bundle bytes are pending.
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// Drops the nine leading characters of the table name; for example, path "out/"
				// with the shown m_strFile gives "out/tbdata/table/buddyselect.txt".
				filePath = path + file.Substring(9) + ".txt";
			}
			// With no bytes from either source the load fails before any parsing, and the maps
			// stay empty because they were cleared above.
			if (textBytes == null) return false;
			// A StreamReader given no encoding detects a byte-order mark and otherwise reads the
			// bytes as UTF-8.
			Stream stream = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(stream);
            
            // The first line is stored even when null, so an input of fewer than two lines makes
            // the header lookup below throw ArgumentOutOfRangeException.
            string strLine = sr.ReadLine(); //策划对应的原始列
			oVecLines.Add(strLine);
			// Reads to the end of the text; ReadLine strips the line break, so CRLF and LF files
			// give the same cells.
			while (strLine != null)
			{
				strLine = sr.ReadLine();
				// Blank lines are logged and kept, but skipped as rows below. The
				// logged row number is 1-based.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
				if(strLine != null) oVecLines.Add(strLine);
			}
			sr.Close();

            //搜索每列对应的key
            string[] strIndexTemp = oVecLines[1].Split('\t'); //表头
			// A width mismatch is only logged, and loading goes on with whatever columns the
			// header names.
			if (strIndexTemp.Length != keyList.Count) {
				LSLog.Log(LSLogTag.NetWork, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
			}
			// Builds the column map from the header: position i gets the header name when keyList
			// contains it with an exact, case-sensitive match, else NODEFINE. For example, a
			// header of TemplateID, Note, Fight maps 0 to TemplateID, 1 to NODEFINE and 2 to
			// Fight, so the file's column order need not follow keyList.
			for (uint i = 0; i < strIndexTemp.Length; ++i)
			{
				var key = strIndexTemp[i];
				if (!keyList.Contains(key)) {
					LSLog.Log(LSLogTag.NetWork, $"Load File{m_strFile} has changed, , {strIndexTemp[i]} is New Add, Please Rebuild code!!(*Editor can skip*)");
					// Unknown columns are kept per row, and SaveToFile writes their cells back.
					key = "NODEFINE";	//跳过不识别的key
				}

				//对应索引
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = key;
				}
				else
				{
					anIndex.Add((int)i, key);
				}
			}


            //根据类型进行分割
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                // Data starts at index 2; blank or whitespace-only lines add no row and leave no
                // mark, so a later save drops them.
                if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
                    continue;
                // Split keeps empty strings, so two adjacent tabs give an empty cell at the
                // matching position.
                string[] strTemp = oVecLines[(int) i].Split('\t');  //每一行的列
                // Columns a short line lacks keep the values set when the row object is created,
                // so a line shorter than the header still yields a row.
                StrucCTblBuddySelect poItem = new StrucCTblBuddySelect(); //创建物理表
                
                // 数据为空,判断是否UI需要
                for (var sj = 0; sj < strTemp.Length; ++sj)
                {
                    // Cells past the header width have no column name and are ignored, so extra
                    // trailing cells are lost on save.
                    if (sj > (anIndex.Count - 1))
                    {
                        continue;
                    }
                    
					var sss = strTemp[sj];
                    // Dispatches on the column's key name, not its position.
                    switch (anIndex[sj])
                    {
                        case "TemplateID":
                            {
                                // Integer cell rule, shared by the other integer columns: an empty
                                // cell sets the field to 0 and records its position in spaceList.
                                // A non-empty cell that int.TryParse rejects, such as "12.5" or
                                // "3000000000", is logged with its 1-based line number i + 1 and
                                // leaves the field at 0, since TryParse writes 0 on failure.
                                if (sss.Length > 0)
                                {
                                    if (!int.TryParse(sss, out poItem.m_nTemplateID))
                                    {
                                        if (!string.IsNullOrEmpty(sss))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTemplateID");
                                    }
                                }
                                else
                                {
                                    poItem.m_nTemplateID = 0;
                                    List<int> golist = null;
                                    // Several empty integer cells in one row share one list; the
                                    // row object is added to spaceList on its first empty cell.
                                    if (spaceList.TryGetValue(poItem, out golist))
                                    {
                                        golist.Add(sj);
                                    }
                                    else
                                    {
                                        golist = new List<int>();
                                        golist.Add(sj);
                                        spaceList.Add(poItem, golist);
                                    }
                                }
                            }
                            break;
                        case "Name":
                            {
                                // String cells are copied as read, empty included, and are not
                                // recorded in spaceList, since writing them back gives the same
                                // empty text.
                                if (strIndexTemp.Length > sj)
                                {
                                   	poItem.m_strName = sss;
                                }
                            }
                            break;
                        case "Fight":
                            {
                                if (sss.Length > 0)
                                {
                                    if (!int.TryParse(sss, out poItem.m_nFight))
                                    {
                                        if (!string.IsNullOrEmpty(sss))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFight");
                                    }
                                }
                                else
                                {
                                    poItem.m_nFight = 0;
                                    List<int> golist = null;
                                    if (spaceList.TryGetValue(poItem, out golist))
                                    {
                                        golist.Add(sj);
                                    }
                                    else
                                    {
                                        golist = new List<int>();
                                        golist.Add(sj);
                                        spaceList.Add(poItem, golist);
                                    }
                                }
                            }
                            break;
                        case "NODEFINE":
                            {
                                // Stores the whole split line rather than one cell, so SaveToFile
                                // can index it by any NODEFINE position; with several unknown
                                // columns the same array is stored again.
                                cellList[poItem] = strTemp;
                            }
                            break;
                    }
                }
                // Rows are keyed by TemplateID as parsed, so a row with an empty or unreadable
                // TemplateID goes in under 0, and a second such row counts as a repeat.
                var bRet = _AddItem(poItem.m_nTemplateID, poItem);
                if (!bRet) {
                    // A repeated key stops the load: rows added before it stay in the map, later
                    // lines are not read, and the pending bytes are dropped so the next load reads
                    // from disk.
                    textBytes = null;
                    return false;
                }
            }
            // The logged line count includes the first line, the header and any blank lines.
            LSLog.Log(LSLogTag.NetWork, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
            textBytes = null;
            return true;
		}

		//--------------------------------------------------------------
		// 保存表
		//--------------------------------------------------------------
		public void SaveToFile() {
			// Returns without writing unless some load read the table from disk; a table fed only
			// from a bundle has no save path.
			if(string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			// Writes the first two stored lines back unchanged; AppendLine ends them with
			// Environment.NewLine, while data rows below end in \r\n.
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

            // Writes one line per row, each with as many cells as the header has columns.
            foreach (var kvp in m_hTblBuddySelect) {
                StrucCTblBuddySelect item = kvp.Value;
                List<int> golist = null;
                // isEmpty tells whether this row had any empty integer cells at load, and golist
                // is read only when it is true.
                bool isEmpty = spaceList.TryGetValue(item, out golist);
                for (int i = 0, imax = anIndex.Count; i < imax; i++) {
                    // An integer cell that was empty on load is written empty, so an empty Fight
                    // cell stays empty instead of becoming 0.
                    if (isEmpty && golist.Contains(i)) {
                        sb.Append("");
                    }
                    else {
                        // Known columns are written from the row's current fields, so changes made
                        // to row objects after loading are saved, and a value that failed to parse
                        // is written as 0.
                        switch (anIndex[i]) {
                            case "TemplateID":
                                sb.Append(item.m_nTemplateID.ToString());
                                break;
                            case "Name":
                                sb.Append(item.m_strName.ToString());
                                break;
                            case "Fight":
                                sb.Append(item.m_nFight.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // An unknown column's cell comes from the line kept at load; when
                                // that line had no cell at this position, the cell is written
                                // empty.
                                if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }

                    //结尾换行
                    if (i < (anIndex.Count - 1))
                        sb.Append("\t");
                    else {
                        // The last column ends the line with CRLF, and every other column is
                        // followed by a tab.
                        sb.Append("\r\n");
                    }
                }
            }

			// Clears attributes such as read-only so that the overwrite below can open the file.
			if (File.Exists(filePath)) File.SetAttributes(filePath,FileAttributes.Normal);
			// The false argument overwrites any existing file; Encoding.Unicode writes UTF-16
			// little-endian with a byte-order mark, which a default StreamReader detects when
			// reading.
			StreamWriter writer = new StreamWriter(filePath,false, System.Text.Encoding.Unicode);
			writer.Write(sb);
			writer.Close();
			writer.Dispose();
		}


		//---------------------------------------
		// 根据key值获取唯一行迭代器,声明为和 FIND_TABLE_ROW_ITER_BY_KEY 一致
		// k : 传入的键值
		//---------------------------------------
		public StrucCTblBuddySelect Get(int nTemplateID)
		{
			// Returns null for an absent key instead of throwing, so callers must check the
			// result.
			if (m_hTblBuddySelect.ContainsKey(nTemplateID))
				return m_hTblBuddySelect[nTemplateID];
			else
				return null;
		}

		/// <summary>
		/// Adds one row under its key, or reports a repeated key as false and leaves the map
		/// unchanged; LoadFromFile relies on that false result to stop loading.
		/// </summary>
		public bool _AddItem(int nTemplateID, StrucCTblBuddySelect poItem)
		{
			var poTi = Get(nTemplateID);
			if (poTi != null)
			{
				// The key is logged as uint, so a negative TemplateID such as -1 shows as
				// 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat",
                    m_strFile, (uint)nTemplateID));
				return false;
			}

			// Only a new key reaches this line, so each key maps to exactly one row.
			m_hTblBuddySelect.Add(nTemplateID, poItem);

			return true;
		}
	}

	// ----------------------------------------------
	//	CTblBuddySj.cs
	//  配置表内容类 
	//  为了兼容逻辑层使用,不要继承监听类
	//  自动合并，不要手动改
	// ----------------------------------------------


	//--------------------------------------------------------------
	// 行数据
	//--------------------------------------------------------------
	[System.Serializable]
	public class StrucCTblBuddySj{
		//  Buddy表物理列

		public int m_nID;
		public string m_strName;
		public int m_nPinJie;
		public int m_nNeedBuddyLevel;
		public int m_nMaxBuddyLevel;
		public int m_nQuality;
		public int m_nStage;
		public string m_strPinJieAttr;
		public int m_nAddSkill;
		public string m_strIcon;
		public string m_strModel;
		public string m_strNeedFrag;
		public string m_strDesc;
		public int m_nAddLife;
		public int m_nAddFight;
		public int m_nAddDefence;

		/// <summary>
		/// Strings start as "" rather than null, so SaveToFile can call ToString on the string
		/// fields of a row whose line was shorter than the header.
		/// </summary>
		public StrucCTblBuddySj() {
			m_nID = 0;
			m_strName = "";
			m_nPinJie = 0;
			m_nNeedBuddyLevel = 0;
			m_nMaxBuddyLevel = 0;
			m_nQuality = 0;
			m_nStage = 0;
			m_strPinJieAttr = "";
			m_nAddSkill = 0;
			m_strIcon = "";
			m_strModel = "";
			m_strNeedFrag = "";
			m_strDesc = "";
			m_nAddLife = 0;
			m_nAddFight = 0;
			m_nAddDefence = 0;
		}

		/// <summary>
		/// Reads fields in declaration order, ints as four-byte values and strings through
		/// DataUtil.ReadString; the order must match Serialize exactly, or every later field is
		/// read from the wrong bytes.
		/// </summary>
		public void Deserialize(BinaryReader br) {
			m_nID = br.ReadInt32();
			m_strName = DataUtil.ReadString(br);
			m_nPinJie = br.ReadInt32();
			m_nNeedBuddyLevel = br.ReadInt32();
			m_nMaxBuddyLevel = br.ReadInt32();
			m_nQuality = br.ReadInt32();
			m_nStage = br.ReadInt32();
			m_strPinJieAttr = DataUtil.ReadString(br);
			m_nAddSkill = br.ReadInt32();
			m_strIcon = DataUtil.ReadString(br);
			m_strModel = DataUtil.ReadString(br);
			m_strNeedFrag = DataUtil.ReadString(br);
			m_strDesc = DataUtil.ReadString(br);
			m_nAddLife = br.ReadInt32();
			m_nAddFight = br.ReadInt32();
			m_nAddDefence = br.ReadInt32();
		}

		/// <summary>
		/// Writes the same fields in the same order that Deserialize reads them, so adding a field
		/// means changing both methods together.
		/// </summary>
		public void Serialize(BinaryWriter bw) {
			bw.Write(m_nID);
			DataUtil.Write(bw, m_strName);
			bw.Write(m_nPinJie);
			bw.Write(m_nNeedBuddyLevel);
			bw.Write(m_nMaxBuddyLevel);
			bw.Write(m_nQuality);
			bw.Write(m_nStage);
			DataUtil.Write(bw, m_strPinJieAttr);
			bw.Write(m_nAddSkill);
			DataUtil.Write(bw, m_strIcon);
			DataUtil.Write(bw, m_strModel);
			DataUtil.Write(bw, m_strNeedFrag);
			DataUtil.Write(bw, m_strDesc);
			bw.Write(m_nAddLife);
			bw.Write(m_nAddFight);
			bw.Write(m_nAddDefence);
		}
	}


	/// <summary>
	/// Table whose rows come in groups: a line with a non-zero ID starts a group, and the lines
	/// after it with an empty ID cell join that group, so Get returns every row of the group as a
	/// list.
	/// </summary>
	public class CTblBuddySj
	{
		/// <summary>
		/// Each list holds one group in file order; its first item is the row that carried the ID,
		/// and _AddItem sets m_nID on the later items to the same ID.
		/// </summary>
		public Dictionary<int, List<StrucCTblBuddySj>>         m_hTblBuddySj = new Dictionary<int, List<StrucCTblBuddySj>>();	//Buddy表的物理列
		public static string                      m_strFile   = @"gamedata/tbdata/table/buddysj";	//对应的txt文本
		/// <summary>
		/// This field is static, so its value is shared by all instances. LoadFromFile resets it.
		/// </summary>
		public static int                         m_nLastKey  = 0;	//最近的一次Key , 从Csv加载时只有第一行是完整的KEY
		private Dictionary<int, string>                      anIndex     = new Dictionary<int, string>();
		private Dictionary<StrucCTblBuddySj, List<int>> spaceList   = new Dictionary<StrucCTblBuddySj, List<int>>(); //存储数据为空的表格
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblBuddySj, string[]> cellList   = new Dictionary<StrucCTblBuddySj, string[]>();
		
		// 策划定义的 Key 列表,当表结构变更时,Key列表不一致,重新生成代码
		// ID  id  (#)	(#)	
		// Name  名称  (string)	(string)	
		// PinJie  品阶 (#)	(#)
		// NeedBuddyLevel  升品等级  (#)	(#)	
		// MaxBuddyLevel  最大等级  (#)	(#)	
		// Quality  品质等级  (#)	(#)	
		// Stage  阶段  (#)	(#)	
		// PinJieAttr  当前品阶属性  (string)	(string)	
		// AddSkill  增加技能  (#)	(#)	
		// Icon  头像icon路径  (string)	(string)	
		// Model  模型  (string)	(string)	
		// NeedFrag  激活需要伙伴碎片  (string)	(string)	
		// Desc  简介  (string)	(string)	
		// AddLife  血量  (int)	(int)	
		// AddFight  攻击  (int)	(int)	
		// AddDefence  防御  (int)	(int)	
		public List<string> keyList = new List<string>	//
		{
			"ID",		// id 
			"Name",		// 名称 
			"PinJie",		// 品阶
			"NeedBuddyLevel",		// 升品等级 
			"MaxBuddyLevel",		// 最大等级 
			"Quality",		// 品质等级 
			"Stage",		// 阶段 
			"PinJieAttr",		// 当前品阶属性 
			"AddSkill",		// 增加技能 
			"Icon",		// 头像icon路径 
			"Model",		// 模型 
			"NeedFrag",		// 激活需要伙伴碎片 
			"Desc",		// 简介 
			"AddLife",		// 血量 
			"AddFight",		// 攻击 
			"AddDefence",		// 防御 
		};
		private string filePath;
		private List<string> oVecLines;		//下面的列
		public StringBuilder sb;

		private byte[] textBytes;
		//预加载bundle
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null) {
			var file = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) => {
				textBytes = bytes;
				callback?.Invoke(m_strFile);
			});
		}

		//--------------------------------------------------------------
		// 加载表
		//--------------------------------------------------------------
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblBuddySj.Clear();
			anIndex.Clear();
			// Reset before parsing, so the first data row of this load cannot join a group left
			// over from an earlier load.
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();

			oVecLines = new List<string>();
			var file = m_strFile.Replace("$area$", area);
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				filePath = path + file.Substring(9) + ".txt";
			}
			if (textBytes == null) return false;
			Stream stream = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(stream);
            
            string strLine = sr.ReadLine(); //策划对应的原始列
			oVecLines.Add(strLine);
			while (strLine != null)
			{
				strLine = sr.ReadLine();
				// Blank lines are logged and kept, but skipped as rows below.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
				if(strLine != null) oVecLines.Add(strLine);
			}
			sr.Close();

            //搜索每列对应的key
            string[] strIndexTemp = oVecLines[1].Split('\t'); //表头
			if (strIndexTemp.Length != keyList.Count) {
				LSLog.Log(LSLogTag.NetWork, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
			}
			for (uint i = 0; i < strIndexTemp.Length; ++i)
			{
				var key = strIndexTemp[i];
				if (!keyList.Contains(key)) {
					LSLog.Log(LSLogTag.NetWork, $"Load File{m_strFile} has changed, , {strIndexTemp[i]} is New Add, Please Rebuild code!!(*Editor can skip*)");
					key = "NODEFINE";	//跳过不识别的key
				}

				//对应索引
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = key;
				}
				else
				{
					anIndex.Add((int)i, key);
				}
			}


            //根据类型进行分割
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
                    continue;
                string[] strTemp = oVecLines[(int) i].Split('\t');  //每一行的列
                StrucCTblBuddySj poItem = new StrucCTblBuddySj(); //创建物理表
                
                // 数据为空,判断是否UI需要
                for (var sj = 0; sj < strTemp.Length; ++sj)
                {
                    if (sj > (anIndex.Count - 1))
                    {
                        continue;
                    }
                    
					var sss = strTemp[sj];
                    switch (anIndex[sj])
                    {
                        case "ID":
                            {
                                if (sss.Length > 0)
                                {
                                    // An ID that fails to parse also leaves 0, so that row is
                                    // treated like one with an empty ID and joins the previous
                                    // group; only an empty ID is marked in spaceList.
                                    if (!int.TryParse(sss, out poItem.m_nID))
                                    {
                                        if (!string.IsNullOrEmpty(sss))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
                                    }
                                }
                                else
                                {
                                    // Recording the empty ID cell lets SaveToFile write
                                    // continuation rows with a blank ID.
                                    poItem.m_nID = 0;
                                    List<int> golist = null;
                                    if (spaceList.TryGetValue(poItem, out golist))
                                    {
                                        golist.Add(sj);
                                    }
                                    else
                                    {
                                        golist = new List<int>();
                                        golist.Add(sj);
                                        spaceList.Add(poItem, golist);
                                    }
                                }
                            }
                            break;
                        case "Name":
                            {
                                if (strIndexTemp.Length > sj)
                                {
                                   	poItem.m_strName = sss;
                                }
                            }
                            break;
                        case "PinJie":
                            {
                                if (sss.Length > 0)
                                {
                                    if (!int.TryParse(sss, out poItem.m_nPinJie))
                                    {
                                        if (!string.IsNullOrEmpty(sss))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPinJie");
                                    }
                                }
                                else
                                {
                                    poItem.m_nPinJie = 0;
                                    List<int> golist = null;
                                    if (spaceList.TryGetValue(poItem, out golist))
                                    {
                                        golist.Add(sj);
                                    }
                                    else
                                    {
                                        golist = new List<int>();
                                        golist.Add(sj);
                                        spaceList.Add(poItem, golist);
                                    }
                                }
                            }
                            break;
                        case "NeedBuddyLevel":
                            {
                                if (sss.Length > 0)
                                {
                                    if (!int.TryParse(sss, out poItem.m_nNeedBuddyLevel))
                                    {
                                        if (!string.IsNullOrEmpty(sss))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNeedBuddyLevel");
                                    }
                                }
                                else
                                {
                                    poItem.m_nNeedBuddyLevel = 0;
                                    List<int> golist = null;
                                    if (spaceList.TryGetValue(poItem, out golist))
                                    {
                                        golist.Add(sj);
                                    }
                                    else
                                    {
                                        golist = new List<int>();
                                        golist.Add(sj);
                                        spaceList.Add(poItem, golist);
                                    }
                                }
                            }
                            break;
                        case "MaxBuddyLevel":
                            {
                                if (sss.Length > 0)
                                {
                                    if (!int.TryParse(sss, out poItem.m_nMaxBuddyLevel))
                                    {
                                        if (!string.IsNullOrEmpty(sss))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMaxBuddyLevel");
                                    }
                                }
                                else
                                {
                                    poItem.m_nMaxBuddyLevel = 0;
                                    List<int> golist = null;
                                    if (spaceList.TryGetValue(poItem, out golist))
                                    {
                                        golist.Add(sj);
                                    }
                                    else
                                    {
                                        golist = new List<int>();
                                        golist.Add(sj);
                                        spaceList.Add(poItem, golist);
                                    }
                                }
                            }
                            break;
                        case "Quality":
                            {
                                if (sss.Length > 0)
                                {
                                    if (!int.TryParse(sss, out poItem.m_nQuality))
                                    {
                                        if (!string.IsNullOrEmpty(sss))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuality");
                                    }
                                }
                                else
                                {
                                    poItem.m_nQuality = 0;
                                    List<int> golist = null;
                                    if (spaceList.TryGetValue(poItem, out golist))
                                    {
                                        golist.Add(sj);
                                    }
                                    else
                                    {
                                        golist = new List<int>();
                                        golist.Add(sj);
                                        spaceList.Add(poItem, golist);
                                    }
                                }
                            }
                            break;
                        case "Stage":
                            {
                                if (sss.Length > 0)
                                {
                                    if (!int.TryParse(sss, out poItem.m_nStage))
                                    {
                                        if (!string.IsNullOrEmpty(sss))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStage");
                                    }
                                }
                                else
                                {
                                    poItem.m_nStage = 0;
                                    List<int> golist = null;
                                    if (spaceList.TryGetValue(poItem, out golist))
                                    {
                                        golist.Add(sj);
                                    }
                                    else
                                    {
                                        golist = new List<int>();
                                        golist.Add(sj);
                                        spaceList.Add(poItem, golist);
                                    }
                                }
                            }
                            break;
                        case "PinJieAttr":
                            {
                                if (strIndexTemp.Length > sj)
                                {
                                   	poItem.m_strPinJieAttr = sss;
                                }
                            }
                            break;
                        case "AddSkill":
                            {
                                if (sss.Length > 0)
                                {
                                    if (!int.TryParse(sss, out poItem.m_nAddSkill))
                                    {
                                        if (!string.IsNullOrEmpty(sss))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAddSkill");
                                    }
                                }
                                else
                                {
                                    poItem.m_nAddSkill = 0;
                                    List<int> golist = null;
                                    if (spaceList.TryGetValue(poItem, out golist))
                                    {
                                        golist.Add(sj);
                                    }
                                    else
                                    {
                                        golist = new List<int>();
                                        golist.Add(sj);
                                        spaceList.Add(poItem, golist);
                                    }
                                }
                            }
                            break;
                        case "Icon":
                            {
                                if (strIndexTemp.Length > sj)
                                {
                                   	poItem.m_strIcon = sss;
                                }
                            }
                            break;
                        case "Model":
                            {
                                if (strIndexTemp.Length > sj)
                                {
                                   	poItem.m_strModel = sss;
                                }
                            }
                            break;
                        case "NeedFrag":
                            {
                                if (strIndexTemp.Length > sj)
                                {
                                   	poItem.m_strNeedFrag = sss;
                                }
                            }
                            break;
                        case "Desc":
                            {
                                if (strIndexTemp.Length > sj)
                                {
                                   	poItem.m_strDesc = sss;
                                }
                            }
                            break;
                        case "AddLife":
                            {
                                if (sss.Length > 0)
                                {
                                    if (!int.TryParse(sss, out poItem.m_nAddLife))
                                    {
                                        if (!string.IsNullOrEmpty(sss))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAddLife");
                                    }
                                }
                                else
                                {
                                    poItem.m_nAddLife = 0;
                                    List<int> golist = null;
                                    if (spaceList.TryGetValue(poItem, out golist))
                                    {
                                        golist.Add(sj);
                                    }
                                    else
                                    {
                                        golist = new List<int>();
                                        golist.Add(sj);
                                        spaceList.Add(poItem, golist);
                                    }
                                }
                            }
                            break;
                        case "AddFight":
                            {
                                if (sss.Length > 0)
                                {
                                    if (!int.TryParse(sss, out poItem.m_nAddFight))
                                    {
                                        if (!string.IsNullOrEmpty(sss))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAddFight");
                                    }
                                }
                                else
                                {
                                    poItem.m_nAddFight = 0;
                                    List<int> golist = null;
                                    if (spaceList.TryGetValue(poItem, out golist))
                                    {
                                        golist.Add(sj);
                                    }
                                    else
                                    {
                                        golist = new List<int>();
                                        golist.Add(sj);
                                        spaceList.Add(poItem, golist);
                                    }
                                }
                            }
                            break;
                        case "AddDefence":
                            {
                                if (sss.Length > 0)
                                {
                                    if (!int.TryParse(sss, out poItem.m_nAddDefence))
                                    {
                                        if (!string.IsNullOrEmpty(sss))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAddDefence");
                                    }
                                }
                                else
                                {
                                    poItem.m_nAddDefence = 0;
                                    List<int> golist = null;
                                    if (spaceList.TryGetValue(poItem, out golist))
                                    {
                                        golist.Add(sj);
                                    }
                                    else
                                    {
                                        golist = new List<int>();
                                        golist.Add(sj);
                                        spaceList.Add(poItem, golist);
                                    }
                                }
                            }
                            break;
                        case "NODEFINE":
                            {
                                cellList[poItem] = strTemp;
                            }
                            break;
                    }
                }
                // _AddItem may rewrite poItem.m_nID to the group key before storing the row.
                var bRet = _AddItem(poItem.m_nID, poItem);
                if (!bRet) {
                    // On failure, the groups already added stay in the map and m_nLastKey keeps
                    // the last group key.
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.NetWork, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
            textBytes = null;
            return true;
		}

		//--------------------------------------------------------------
		// 保存表
		//--------------------------------------------------------------
		public void SaveToFile() {
			if(string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

            foreach (var kvp in m_hTblBuddySj) {
                // Rows are written group by group in list order, so a group's continuation lines
                // follow its first line as they did in the file.
                for (int j = 0; j < kvp.Value.Count; ++j) {
                    StrucCTblBuddySj item = kvp.Value[j];
                    List<int> golist = null;
                    bool isEmpty = spaceList.TryGetValue(item, out golist);
                    for (int i = 0, imax = anIndex.Count; i < imax; i++) {
                        // Position 0 of a group's first row is never blanked here, so its cell
                        // always goes to the switch; elsewhere, integer cells that were empty on
                        // load are written empty.
                        if ((j != 0 || i != 0) && isEmpty && golist.Contains(i)) {
                            sb.Append("");
                        }
                        else {
                            switch (anIndex[i]) {
                                case "ID":
                                    // Only the first row of a group writes the ID; for example,
                                    // group 5 with two rows saves as a line starting with 5 and a
                                    // line whose ID cell is empty, which a reload groups the same
                                    // way.
                                    if (j == 0) sb.Append((item.m_nID).ToString()); else sb.Append("");

                                    break;
                                case "Name":
                                    sb.Append(item.m_strName.ToString());
                                    break;
                                case "PinJie":
                                    sb.Append(item.m_nPinJie.ToString());
                                    break;
                                case "NeedBuddyLevel":
                                    sb.Append(item.m_nNeedBuddyLevel.ToString());
                                    break;
                                case "MaxBuddyLevel":
                                    sb.Append(item.m_nMaxBuddyLevel.ToString());
                                    break;
                                case "Quality":
                                    sb.Append(item.m_nQuality.ToString());
                                    break;
                                case "Stage":
                                    sb.Append(item.m_nStage.ToString());
                                    break;
                                case "PinJieAttr":
                                    sb.Append(item.m_strPinJieAttr.ToString());
                                    break;
                                case "AddSkill":
                                    sb.Append(item.m_nAddSkill.ToString());
                                    break;
                                case "Icon":
                                    sb.Append(item.m_strIcon.ToString());
                                    break;
                                case "Model":
                                    sb.Append(item.m_strModel.ToString());
                                    break;
                                case "NeedFrag":
                                    sb.Append(item.m_strNeedFrag.ToString());
                                    break;
                                case "Desc":
                                    sb.Append(item.m_strDesc.ToString());
                                    break;
                                case "AddLife":
                                    sb.Append(item.m_nAddLife.ToString());
                                    break;
                                case "AddFight":
                                    sb.Append(item.m_nAddFight.ToString());
                                    break;
                                case "AddDefence":
                                    sb.Append(item.m_nAddDefence.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                                    break;
                            }
                        }

                        //结尾换行
                        if (i < (anIndex.Count - 1))
                            sb.Append("\t");
                        else {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

			if (File.Exists(filePath)) File.SetAttributes(filePath,FileAttributes.Normal);
			StreamWriter writer = new StreamWriter(filePath,false, System.Text.Encoding.Unicode);
			writer.Write(sb);
			writer.Close();
			writer.Dispose();
		}


		//---------------------------------------
		// 根据key值获取唯一行迭代器,声明为和 FIND_TABLE_ROW_ITER_BY_KEY 一致
		// k : 传入的键值
		//---------------------------------------
		public List<StrucCTblBuddySj> Get(int nID)
		{
			// Returns the stored group list itself, so adding to it or removing from it changes
			// the table.
			if (m_hTblBuddySj.ContainsKey(nID))
				return m_hTblBuddySj[nID];
			else
				return null;
		}

		/// <summary>
		/// A key of 0 marks a continuation row, which joins the group named by m_nLastKey and takes
		/// that key as its m_nID; the cast to uint does not change the test, since only 0 maps to
		/// 0. A non-zero key starts a new group.
		/// </summary>
		public bool _AddItem(int nID, StrucCTblBuddySj poItem)
		{
			if ((uint)nID == 0)
			{
				nID = m_nLastKey;
				// With no earlier group in this load, the first data row has no key to join, and
				// the load fails.
				if ((uint)nID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				// The stored row takes the group key, so callers see the same ID on every row of a
				// group.
				poItem.m_nID = nID;
				Get(nID).Add(poItem);
				return true;
			}
			// A key that already has a group fails even when the group is not adjacent; for
			// example, IDs 3, empty, 4, 3 give group 3 with two rows and group 4, and then the
			// second 3 stops the load.
			var poTi = Get(nID);
			if (poTi != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!",
                    				m_strFile, nID));
				return false;
			}

			var cList = new List<StrucCTblBuddySj>();
			cList.Add(poItem);
			m_hTblBuddySj.Add(nID, cList);
			// Only a new group moves m_nLastKey, and continuation rows leave it unchanged.
			m_nLastKey = nID;
			return true;
		}
	}

	// ----------------------------------------------
	//	CTblBuddyStar.cs
	//  配置表内容类 
	//  为了兼容逻辑层使用,不要继承监听类
	//  自动合并，不要手动改
	// ----------------------------------------------


	//--------------------------------------------------------------
	// 行数据
	//--------------------------------------------------------------
	[System.Serializable]
	public class StrucCTblBuddyStar{
		//  buddystar表物理列

		public int m_nQualityLevel;
		public int m_nStar;
		public int m_nShowBigStar;
		public int m_nConsume;
		public string m_strStarAttr;
		public int m_nBuddyAssVal;
		public int m_nBuddyCampVal;

		/// <summary>
		/// Sets every field to 0 or "", so a new row has defined values and its string field is
		/// never null.
		/// </summary>
		public StrucCTblBuddyStar() {
			m_nQualityLevel = 0;
			m_nStar = 0;
			m_nShowBigStar = 0;
			m_nConsume = 0;
			m_strStarAttr = "";
			m_nBuddyAssVal = 0;
			m_nBuddyCampVal = 0;
		}

		/// <summary>
		/// Reads fields in declaration order, matching Serialize; a stream written in any other
		/// order shifts every later field.
		/// </summary>
		public void Deserialize(BinaryReader br) {
			m_nQualityLevel = br.ReadInt32();
			m_nStar = br.ReadInt32();
			m_nShowBigStar = br.ReadInt32();
			m_nConsume = br.ReadInt32();
			m_strStarAttr = DataUtil.ReadString(br);
			m_nBuddyAssVal = br.ReadInt32();
			m_nBuddyCampVal = br.ReadInt32();
		}

		/// <summary>
		/// Writes fields in the order Deserialize reads them, so both methods change together when
		/// a field is added.
		/// </summary>
		public void Serialize(BinaryWriter bw) {
			bw.Write(m_nQualityLevel);
			bw.Write(m_nStar);
			bw.Write(m_nShowBigStar);
			bw.Write(m_nConsume);
			DataUtil.Write(bw, m_strStarAttr);
			bw.Write(m_nBuddyAssVal);
			bw.Write(m_nBuddyCampVal);
		}
	}
}
