/*
 * Loads the step guide table from a tab-separated text file into m_hTblStepGuide, keyed by the id
 * column, and writes it back in the same layout. PreLoadFileBundle may hand over bytes
 * asynchronously; otherwise LoadFromFile reads the file and records the save path. LoadFromFile
 * maps header cells to names through anIndex and parses each data row into a StrucCTblStepGuide.
 * It records blank int cells in spaceList and unknown-column cells in cellList so SaveToFile can
 * restore them. Rows are added through _AddItem, which rejects repeated ids and does no
 * reordering.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;

namespace Tableload
{
	public class CTblStepGuide
	{
		/// <summary>
		/// Holds no "$area$" token, so the area argument never changes it. For path "D:/x/",
		/// LoadFromFile derives "D:/x/tbdata/table/stepGuide.txt".
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/stepGuide";
		/// <summary>
		/// Only a direct read in LoadFromFile sets this, and nothing clears it. SaveToFile does
		/// nothing while it is empty.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Holds all lines of the last load, blank ones included. The first two are copied back as
		/// the header on save.
		/// </summary>
		private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Keyed by the id column only; step is a plain field and does not form part of the key.
		/// </summary>
		public Dictionary<int, StrucCTblStepGuide> m_hTblStepGuide = new Dictionary<int, StrucCTblStepGuide>();
        /// <summary>
        /// Maps header position to column name, with unknown names stored as "NODEFINE". It fixes
        /// the cell count and order of every saved row.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Lists the blank int cells of each row object, matched by reference because the row type
		/// has no equality override. The save writes those cells blank instead of "0".
		/// </summary>
		Dictionary<StrucCTblStepGuide, List<int>> spaceList = new Dictionary<StrucCTblStepGuide, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		Dictionary<StrucCTblStepGuide, string[]> cellList = new Dictionary<StrucCTblStepGuide, string[]>();
        /// <summary>
        /// Known column names, which are case-sensitive. Unknown header names become
        /// "NODEFINE"; their cells are kept on load and written back on save.
        /// </summary>
        public List<string> keyList = new List<string>() { "id", "step", "name", "type", "typeParam", "uiType", "content", "uiPath", "uiKey", "uiChild", "featureName", "featureEff", "opType", "mask", "quickComp"};
		/// <summary>
		/// Pending bytes from the preload callback or a direct read. They are cleared when
		/// LoadFromFile returns after parsing, so each preload serves one load.
		/// </summary>
		private byte[] textBytes;
		/// <summary>
		/// The bytes arrive only in the callback. A LoadFromFile call before then reads the file
		/// itself, and bytes that arrive later wait for the next load. The callback receives
		/// m_strFile.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
			string file = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (byte[] bytes) =>
			{
				textBytes = bytes;
				if (callback != null) callback(m_strFile);
			});
		}
        /// <summary>
        /// Resets all loaded state, then parses. It returns false when no bytes are available or an
        /// id repeats, and leaves the earlier rows in the map. At least two lines are required,
        /// because oVecLines[1] is read unconditionally.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblStepGuide.Clear();
            anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
            oVecLines = new List<string>();
			string file = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				filePath = path + file.Substring(9) + ".txt";
			}
            if (textBytes == null) return false;
            Stream sr = new MemoryStream(textBytes);
            // The default StreamReader honours a byte order mark and falls back to UTF-8, so the
            // UTF-16 files that SaveToFile writes load again.
            StreamReader oReader = new StreamReader(sr);
            string strLine = oReader.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = oReader.ReadLine();
                // Blank lines are logged with their 1-based row number but kept, so each oVecLines
                // index equals the file row minus one.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            oReader.Close();
            //first comment line and second type line;
            //read second type line to check it changed or not
            string[] columnTypes = oVecLines[1].Split('\t');
            // A count mismatch is only logged; columns are still matched by name.
            if (columnTypes.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.GameData, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < columnTypes.Length; i++)
            {
                string columnName = columnTypes[i];
                // Matching is case-sensitive, so a header "ID" or "UiPath" becomes NODEFINE and
                // its values are kept only as raw cells, not parsed into the row.
                if (!keyList.Contains(columnName))
                {
                    LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, columnTypes[i]));
                    columnName = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if(anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = columnName;
                }
                else
                {
                    anIndex.Add((int)i, columnName);
                }
            }

            // Rows start after the two header lines, and iindex + 1 is the 1-based file row used
            // in logs.
            for (uint iindex = 2; iindex < oVecLines.Count; ++iindex)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)iindex].Trim()))
                    continue;
                // Cells are kept untrimmed. A row with fewer cells than the header leaves the
                // later fields at constructor defaults.
                string[] names = oVecLines[(int)iindex].Split('\t');
                StrucCTblStepGuide oItem = new StrucCTblStepGuide();

                int itabIndex = 0, tabLen = names.Length;
                while (itabIndex < tabLen)
                {
                    var poField = names[itabIndex];
                    // Extra cells past the header's last column are not stored and vanish on save.
                    if (itabIndex > anIndex.Count - 1)
                    {
                        //multi columns, may be something wrong?
                    }
                    else
                    {
                    switch (anIndex[itabIndex])
                    {
                        // A blank cell gives 0 plus a spaceList entry and is saved blank. An
                        // unparsable cell such as "a1" is logged with its 1-based row, left at 0,
                        // and saved as "0". Every int column below follows this pattern.
                        case "id":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nid))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nid");
                                }
                            }
                            else
                            {
						        oItem.m_nid = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        // step is parsed like id, but repeated values are allowed; _AddItem checks
                        // only id.
                        case "step":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nstep))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nstep");
                                }
                            }
                            else
                            {
						        oItem.m_nstep = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        case "name":
                            // String cells are stored as read. An empty cell stays "" and saves
                            // empty without a spaceList entry.
                            if(names.Length > itabIndex)
                            {
						        oItem.m_strname = poField;
                            }
                            break;
                        case "type":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_ntype))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "ntype");
                                }
                            }
                            else
                            {
						        oItem.m_ntype = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        case "typeParam":
                            if(names.Length > itabIndex)
                            {
						        oItem.m_strtypeParam = poField;
                            }
                            break;
                        case "uiType":
                            if(names.Length > itabIndex)
                            {
						        oItem.m_struiType = poField;
                            }
                            break;
                        case "content":
                            if(names.Length > itabIndex)
                            {
						        oItem.m_strcontent = poField;
                            }
                            break;
                        // The uiPath column fills m_struipath. The column name and the field name
                        // differ in case, as do uiKey and uiChild below.
                        case "uiPath":
                            if(names.Length > itabIndex)
                            {
						        oItem.m_struipath = poField;
                            }
                            break;
                        case "uiKey":
                            if(names.Length > itabIndex)
                            {
						        oItem.m_struikey = poField;
                            }
                            break;
                        case "uiChild":
                            if(names.Length > itabIndex)
                            {
						        oItem.m_struichild = poField;
                            }
                            break;
                        case "featureName":
                            if(names.Length > itabIndex)
                            {
						        oItem.m_strfeatureName = poField;
                            }
                            break;
                        case "featureEff":
                            if(names.Length > itabIndex)
                            {
						        oItem.m_strfeatureEff = poField;
                            }
                            break;
                        case "opType":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nopType))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nopType");
                                }
                            }
                            else
                            {
						        oItem.m_nopType = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        case "mask":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nmask))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nmask");
                                }
                            }
                            else
                            {
						        oItem.m_nmask = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        case "quickComp":
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nquickComp))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nquickComp");
                                }
                            }
                            else
                            {
						        oItem.m_nquickComp = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        // The full cell array is stored once per row, and SaveToFile takes each
                        // unknown column's cell by its position.
                        case "NODEFINE":
                            {
                                //keep this row's cells for the save
                                cellList[oItem] = names;
                            }
                            break;
                    }
                    }
                    itabIndex++;
                }
                // The key is the parsed id. A blank or unparsable id keys as 0, so a row with id
                // "0" and a later row with a blank id collide as a repeat.
                if (!_AddItem(oItem.m_nid, oItem))
                {
                    // Dropping the cached bytes lets a retry read the file again.
                    textBytes = null;
                    return false;
                }
            }
            // The line count includes the header lines and any blank lines.
            LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Writes the two stored header lines, then each map entry in enumeration order with
        /// anIndex.Count cells. Entries added after the load carry no blank or unknown-cell
        /// records, so their ints save as numbers and unknown columns as empty. Only LoadFromFile
        /// sets filePath, so a non-empty path means the header lines exist.
        /// </summary>
        public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (var iter in m_hTblStepGuide)
			{
				StrucCTblStepGuide oItem = iter.Value;
                List<int> spaceArr;
                bool isSpace = spaceList.TryGetValue(oItem, out spaceArr);
                for (int i = 0, iMax = anIndex.Count; i < iMax; ++i)
                {
                    // A recorded blank position takes precedence over the column's value.
                    if (isSpace && spaceArr.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "id":
                                sb.Append(oItem.m_nid.ToString());
                                break;
                            case "step":
                                sb.Append(oItem.m_nstep.ToString());
                                break;
                            case "name":
                                sb.Append(oItem.m_strname.ToString());
                                break;
                            case "type":
                                sb.Append(oItem.m_ntype.ToString());
                                break;
                            case "typeParam":
                                sb.Append(oItem.m_strtypeParam.ToString());
                                break;
                            case "uiType":
                                sb.Append(oItem.m_struiType.ToString());
                                break;
                            case "content":
                                sb.Append(oItem.m_strcontent.ToString());
                                break;
                            case "uiPath":
                                sb.Append(oItem.m_struipath.ToString());
                                break;
                            case "uiKey":
                                sb.Append(oItem.m_struikey.ToString());
                                break;
                            case "uiChild":
                                sb.Append(oItem.m_struichild.ToString());
                                break;
                            case "featureName":
                                sb.Append(oItem.m_strfeatureName.ToString());
                                break;
                            case "featureEff":
                                sb.Append(oItem.m_strfeatureEff.ToString());
                                break;
                            case "opType":
                                sb.Append(oItem.m_nopType.ToString());
                                break;
                            case "mask":
                                sb.Append(oItem.m_nmask.ToString());
                                break;
                            case "quickComp":
                                sb.Append(oItem.m_nquickComp.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Takes the cell at the same position from the row's saved array.
                                // A missing array or a shorter row gives an empty cell.
                                if (cellList.TryGetValue(oItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // A tab goes between cells and "\r\n" after the last, while the header lines
                    // above end with AppendLine's Environment.NewLine.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears read-only before overwriting. This is skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Writes UTF-16 little-endian with a byte order mark; the file is replaced, not
            // appended to.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		/// <summary>
		/// Returns null for an unknown id, so callers must check the result.
		/// </summary>
		public StrucCTblStepGuide Get(int nid)
		{
			if (m_hTblStepGuide.ContainsKey(nid)) return m_hTblStepGuide[nid];
			return null;
		}
		public bool _AddItem(int nid, StrucCTblStepGuide poItem)
		{
			if(Get(nid) != null)
			{
				// The id is cast to UInt32 for the log, so id -5 prints as 4294967291.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nid {1} repeat", m_strFile, (UInt32)nid));
				return false;
			}
			// A plain add after the repeat check; unlike the stage table, no reordering follows.
			m_hTblStepGuide.Add(nid, poItem);
			return true;
		}
	}
	/// <summary>
	/// One guide row. Its fields follow keyList order, and only m_nid serves as the table key.
	/// </summary>
	[System.Serializable]
	public class StrucCTblStepGuide
	{
		/// <summary>
		/// ID
		/// </summary>
		public int m_nid;
		public int m_nstep;
		public string m_strname;
		/// <summary>
		/// 引导类型
		/// </summary>
		public int m_ntype;
		/// <summary>
		/// 查询参数
		/// </summary>
		public string m_strtypeParam;
		/// <summary>
		/// ui控制类型
		/// </summary>
		public string m_struiType;
		public string m_strcontent;
		/// <summary>
		/// ui路径
		/// </summary>
		public string m_struipath;
		/// <summary>
		/// ui key
		/// </summary>
		public string m_struikey;
		/// <summary>
		/// 子UI
		/// </summary>
		public string m_struichild;
		/// <summary>
		/// 特性名
		/// </summary>
		public string m_strfeatureName;
		/// <summary>
		/// 特性效果
		/// </summary>
		public string m_strfeatureEff;
		/// <summary>
		/// 操作类型
		/// </summary>
		public int m_nopType;
		/// <summary>
		/// 遮罩
		/// </summary>
		public int m_nmask;
		/// <summary>
		/// 快速完成
		/// </summary>
		public int m_nquickComp;
		/// <summary>
		/// Strings start as "" so SaveToFile's ToString calls never meet null for columns that a
		/// short row left unset.
		/// </summary>
		public StrucCTblStepGuide()
		{
			m_nid = default(Int32);
			m_nstep = default(Int32);
			m_strname = "";
			m_ntype = default(Int32);
			m_strtypeParam = "";
			m_struiType = "";
			m_strcontent = "";
			m_struipath = "";
			m_struikey = "";
			m_struichild = "";
			m_strfeatureName = "";
			m_strfeatureEff = "";
			m_nopType = default(Int32);
			m_nmask = default(Int32);
			m_nquickComp = default(Int32);
		}
        /// <summary>
        /// The field order here must match Serialize and equals keyList order. Ints are read as
        /// 4-byte little-endian and strings through DataUtil. A field added on only one side shifts
        /// every later read.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nid = br.ReadInt32();
			m_nstep = br.ReadInt32();
			m_strname = DataUtil.ReadString(br);
			m_ntype = br.ReadInt32();
			m_strtypeParam = DataUtil.ReadString(br);
			m_struiType = DataUtil.ReadString(br);
			m_strcontent = DataUtil.ReadString(br);
			m_struipath = DataUtil.ReadString(br);
			m_struikey = DataUtil.ReadString(br);
			m_struichild = DataUtil.ReadString(br);
			m_strfeatureName = DataUtil.ReadString(br);
			m_strfeatureEff = DataUtil.ReadString(br);
			m_nopType = br.ReadInt32();
			m_nmask = br.ReadInt32();
			m_nquickComp = br.ReadInt32();
        }
		/// <summary>
		/// Mirrors Deserialize. A new column needs a field written here and read there at the same
		/// place, plus an entry in keyList and a case in both switches.
		/// </summary>
		public void Serialize(BinaryWriter bw)
        {
			bw.Write(m_nid);
			bw.Write(m_nstep);
			DataUtil.Write(bw, m_strname);
			bw.Write(m_ntype);
			DataUtil.Write(bw, m_strtypeParam);
			DataUtil.Write(bw, m_struiType);
			DataUtil.Write(bw, m_strcontent);
			DataUtil.Write(bw, m_struipath);
			DataUtil.Write(bw, m_struikey);
			DataUtil.Write(bw, m_struichild);
			DataUtil.Write(bw, m_strfeatureName);
			DataUtil.Write(bw, m_strfeatureEff);
			bw.Write(m_nopType);
			bw.Write(m_nmask);
			bw.Write(m_nquickComp);
		}
	}
}
