/*
 * Defines StrucCTblPlayPeriod, a row record with binary read and write in a fixed field order, and
 * CTblPlayPeriod, which parses a tab-separated text table into lists of rows grouped by the Type
 * column and can write that table back as text. LoadFromFile takes bytes handed over by
 * PreLoadFileBundle, or fetches them through tablemgr. It keeps every raw line, maps header names
 * to fields through anIndex, and passes each parsed row to _AddItem, which either starts a group
 * or joins the previous one. SaveToFile rebuilds the text from the groups, using spaceList and
 * cellList (both filled during the load) to restore empty integer cells and unknown columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
    /// <summary>
    /// 表数据存储类
    /// </summary>
	[System.Serializable]
	public class StrucCTblPlayPeriod
	{
		/// <summary>
		/// 礼包类型
		/// </summary>
		public int     m_nType;

		/// <summary>
		/// 礼包名称
		/// </summary>
		public string  m_strName;

		/// <summary>
		/// id
		/// </summary>
		public int     m_nID;

		/// <summary>
		/// 排列顺序
		/// </summary>
		public int     m_nSeqID;

		/// <summary>
		/// 礼包描述
		/// </summary>
		public string  m_strDesc;

		/// <summary>
		/// 任务类型
		/// </summary>
		public int     m_nTaskType;

		/// <summary>
		/// 任务条件
		/// </summary>
		public string  m_strTaskCondition;

		/// <summary>
		/// 付费礼包内容
		/// </summary>
		public string  m_strPayGift;

		/// <summary>
		/// 价格
		/// </summary>
		public string  m_strPayCost;

		/// <summary>
		/// 折扣率
		/// </summary>
		public int     m_nPayDiscount;

		/// <summary>
		/// Integers start at 0 and strings empty, never null, so a field whose column is absent
		/// from a row keeps these values.
		/// </summary>
		public StrucCTblPlayPeriod()
		{
			m_nType = 0;
			m_strName = "";
			m_nID = 0;
			m_nSeqID = 0;
			m_strDesc = "";
			m_nTaskType = 0;
			m_strTaskCondition = "";
			m_strPayGift = "";
			m_strPayCost = "";
			m_nPayDiscount = 0;
		}


		//====序列化相关代码
		public void Deserialize( System.IO.BinaryReader br)
		{
			// Reads fields in exactly the order Serialize writes them: integers as four-byte Int32
			// values and strings through DataUtil.ReadString. Changing either method alone shifts
			// every later field.
			m_nType = (Int32)br.ReadInt32();
			m_strName = DataUtil.ReadString( br);
			m_nID = (Int32)br.ReadInt32();
			m_nSeqID = (Int32)br.ReadInt32();
			m_strDesc = DataUtil.ReadString( br);
			m_nTaskType = (Int32)br.ReadInt32();
			m_strTaskCondition = DataUtil.ReadString( br);
			m_strPayGift = DataUtil.ReadString( br);
			m_strPayCost = DataUtil.ReadString( br);
			m_nPayDiscount = (Int32)br.ReadInt32();
		}

		//====序列化相关代码
		public void Serialize(BinaryWriter bw)
		{
			// Field order must stay in step with Deserialize, so a new field has to go at the same
			// position in both.
			bw.Write( m_nType);					
			DataUtil.Write( bw, m_strName);					
			bw.Write( m_nID);					
			bw.Write( m_nSeqID);					
			DataUtil.Write( bw, m_strDesc);					
			bw.Write( m_nTaskType);					
			DataUtil.Write( bw, m_strTaskCondition);					
			DataUtil.Write( bw, m_strPayGift);					
			DataUtil.Write( bw, m_strPayCost);					
			bw.Write( m_nPayDiscount);					
		}

	}

    /// <summary>
    /// 表数据管理类
    /// </summary>
    public class CTblPlayPeriod
    {
        /// <summary>
        /// 表格文件名
        /// </summary>
        public static string m_strFile = @"gamedata/tbdata/table/playperiod";
        /// <summary>
        /// This is static, so it is shared by every instance. LoadFromFile resets it, so a later
        /// load cannot attach rows without a key to the last key from a previous load.
        /// </summary>
        public static int m_nLastKey = 0;

        /// <summary>
        /// 原始表数据
        /// </summary>
        public Dictionary<int, List<StrucCTblPlayPeriod>> m_hTblPlayPeriod = new Dictionary<int, List<StrucCTblPlayPeriod>>();
        /// <summary>
        /// 表格数据文件的索引
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        //位置索引表
        private Dictionary<StrucCTblPlayPeriod, List<int>> spaceList = new Dictionary<StrucCTblPlayPeriod, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblPlayPeriod, string[]> cellList = new Dictionary<StrucCTblPlayPeriod, string[]>();

        /// <summary>
        /// Output path for SaveToFile. Only LoadFromFile sets it, and only when it fetches the
        /// bytes itself; while it is unset, SaveToFile writes nothing.
        /// </summary>
        private string filePath;

        /// <summary>
        /// Header names this class can parse. A header cell not in this list is mapped to NODEFINE,
        /// and a count that differs from the header is only logged, not rejected.
        /// </summary>
        public List<string> keyList = new List<string> { "Type", "Name", "ID", "SeqID", "Desc", "TaskType", "TaskCondition", "PayGift", "PayCost", "PayDiscount", };

        /// <summary>
        /// Every raw line of the last load, blank ones included. Index 0 is the first line, written
        /// back unchanged, and index 1 is the tab-separated header.
        /// </summary>
        private List<string> oVecLines;

        /// <summary>
        /// Text built by the most recent SaveToFile; each save replaces it with a new builder.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// Bytes waiting to be parsed. PreLoadFileBundle fills it, and LoadFromFile consumes it and
        /// sets it back to null both on success and on a key error.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// 异步提前加载资源
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // The current m_strFile holds no $area$ placeholder, so this replace leaves the name
            // unchanged.
            string area_full = m_strFile.Replace("$area$", area);
            // The bytes are only stored here. Parsing waits for a later LoadFromFile, which uses
            // them instead of reading the file, so the load should come after the callback fires.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(area_full, (bytes) =>
            {
                textBytes = bytes;

                callback?.Invoke(CTblPlayPeriod.m_strFile);
            });
        }


		/// <summary>
		/// 装载表格数据文件,初次进入游戏初始化。
		/// </summary>
		/// <returns></returns>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// All per-load state is reset before reading, so a second load replaces the table
			// rather than adding to it.
			m_hTblPlayPeriod.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			string area_full = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				// Preloaded bytes take priority, and only this branch sets filePath. Substring(9)
				// drops the nine characters of "gamedata/", so with an empty path filePath becomes
				// tbdata/table/playperiod.txt.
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
				// The input needs at least two lines, since oVecLines[1] is later split as the
				// header.
				string c = stRead.ReadLine();
				oVecLines.Add(c);
			}
			else { return false; }

			// Collects the remaining lines until ReadLine returns null. Logged row numbers are
			// one-based: after the first line Count is 1, so a blank second line is reported as
			// row 2.
			while (true)
			{
				// A blank row is logged and kept, but not parsed, so it joins no group.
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

			// The second line names the columns. A count that differs from keyList is logged but
			// loading goes on.
			string[] astrColumns = oVecLines[1].Split('\t');
			if (astrColumns.Length != keyList.Count)
			{ // 读取数据文件索引
				LSLog.Log(LSLogTag.ConfigTable, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			// anIndex maps each column position to its field name, or to NODEFINE for a name
			// keyList lacks, so columns may appear in any order in the file.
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

			// Data rows start at index 2, after the first line and the header. Blank rows are
			// skipped here, so they are also absent from a later save.
			for (UInt32 nLine = 2; nLine < oVecLines.Count; ++nLine)
			{
			    if (string.IsNullOrEmpty(oVecLines[(int)nLine].Trim()))
			        continue;
			    var parts = oVecLines[(int)nLine].Split('\t');
			    var item = new StrucCTblPlayPeriod();

			    // Cells past the header's column count are ignored, and a row with fewer cells
			    // leaves its remaining fields at the constructor defaults.
			    for (int j = 0, len = parts.Length; j < len; j++)
			    {
			        var astrParts = parts[j];
			        if (j > anIndex.Count - 1) { continue; }
			        switch (anIndex[j])
			        {
			            case "Type":
			                // Integer columns tell an empty cell from a bad value. An empty cell
			                // sets 0 and records its column in spaceList, so the save writes it
			                // empty again. Text that fails to parse is logged, set to 0 by
			                // TryParse, and saved back as 0.
			                if (astrParts.Length > 0)
			                {
			                    // An empty or unparsable Type gives 0, which _AddItem treats as a
			                    // row belonging to the group above it.
			                    if (!int.TryParse(astrParts, out item.m_nType))
			                    {
			                        if (!string.IsNullOrEmpty(astrParts))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nType");
			                    }
			                }
			                else
			                {
			                    item.m_nType = 0;
			                    // spaceList is keyed by the row object itself. StrucCTblPlayPeriod
			                    // does not override Equals, so only this exact instance matches
			                    // later.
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
			            case "Name":

			                // j is already below anIndex.Count, which equals the header column
			                // count, so string cells are copied as they are, empty ones included.
			                if (astrColumns.Length > j)
			                {
			                    item.m_strName = astrParts;
			                }

			                break;
			            case "ID":
			                if (astrParts.Length > 0)
			                {
			                    if (!int.TryParse(astrParts, out item.m_nID))
			                    {
			                        if (!string.IsNullOrEmpty(astrParts))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nID");
			                    }
			                }
			                else
			                {
			                    item.m_nID = 0;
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
			            case "SeqID":
			                if (astrParts.Length > 0)
			                {
			                    if (!int.TryParse(astrParts, out item.m_nSeqID))
			                    {
			                        if (!string.IsNullOrEmpty(astrParts))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nSeqID");
			                    }
			                }
			                else
			                {
			                    item.m_nSeqID = 0;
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
			            case "Desc":

			                if (astrColumns.Length > j)
			                {
			                    item.m_strDesc = astrParts;
			                }

			                break;
			            case "TaskType":
			                if (astrParts.Length > 0)
			                {
			                    if (!int.TryParse(astrParts, out item.m_nTaskType))
			                    {
			                        if (!string.IsNullOrEmpty(astrParts))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nTaskType");
			                    }
			                }
			                else
			                {
			                    item.m_nTaskType = 0;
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
			            case "TaskCondition":

			                if (astrColumns.Length > j)
			                {
			                    item.m_strTaskCondition = astrParts;
			                }

			                break;
			            case "PayGift":

			                if (astrColumns.Length > j)
			                {
			                    item.m_strPayGift = astrParts;
			                }

			                break;
			            case "PayCost":

			                if (astrColumns.Length > j)
			                {
			                    item.m_strPayCost = astrParts;
			                }

			                break;
			            case "PayDiscount":
			                if (astrParts.Length > 0)
			                {
			                    if (!int.TryParse(astrParts, out item.m_nPayDiscount))
			                    {
			                        if (!string.IsNullOrEmpty(astrParts))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nPayDiscount");
			                    }
			                }
			                else
			                {
			                    item.m_nPayDiscount = 0;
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
			                // The whole split row is stored, not one cell, so SaveToFile can pick
			                // any unknown column by its index; several NODEFINE columns in one row
			                // share this array.
			                cellList[item] = parts;
			                break;
			        }

			    }
			    // A nonzero Type starts a new group, and 0 attaches the row to the last started
			    // group. A failure stops the load at this row, leaving the rows added so far in
			    // the table.
			    if (!_AddItem(item.m_nType, item))
				{
					// 出错
					textBytes = null;
					return false;
				}
			}

			// The logged line count includes the first line, the header and any blank rows.
			LSLog.Log(LSLogTag.ConfigTable, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // With the bytes cleared, a later LoadFromFile reads the table again unless
            // PreLoadFileBundle runs first.
            textBytes = null;
			return true;
		}

        public void SaveToFile()
        {
            // Besides filePath, this method relies on oVecLines from the same load.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new System.Text.StringBuilder();

            // The first two lines are copied back unchanged; every data row is rebuilt from
            // current field values.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Groups come out in the dictionary's enumeration order, and rows within a group in
            // load order. Each row gets one cell per header column, tab-separated and ended with
            // \r\n.
            foreach (var kvp in m_hTblPlayPeriod)
            {
                
                for (int i = 0; i < kvp.Value.Count; i++)
                {
                    var item = kvp.Value[i];
                    var bInSpace = spaceList.TryGetValue(item, out var posList);
                    for (int j = 0, len = anIndex.Count; j < len; j++)
                    {
                        // A column recorded in spaceList was empty in the file and stays empty,
                        // except column 0 of a group's first row, where the group key is written.
                        if ((i!= 0 || j!=0) && bInSpace && posList.Contains(j))
                        {
                            sb.Append("");
                   
                        }
                        else
                        {
                            switch (anIndex[j])
                            {
                                case "Type":
                                    // Only a group's first row writes its key, and later rows get
                                    // an empty Type cell, which a reload attaches to the same
                                    // group. Example: rows "5…" and "…" with an empty Type load as
                                    // group 5 with the second row's m_nType set to 5, then save
                                    // back as 5 and empty.
                                    if(i == 0)
                                        sb.Append(item.m_nType.ToString());
                                    else
                                    {
                                        sb.Append("");
                                    }

                                    break;
                                case "Name":
                                    sb.Append(item.m_strName.ToString());
                                    break;
                                case "ID":
                                    sb.Append(item.m_nID.ToString());
                                    break;
                                case "SeqID":
                                    sb.Append(item.m_nSeqID.ToString());
                                    break;
                                case "Desc":
                                    sb.Append(item.m_strDesc.ToString());
                                    break;
                                case "TaskType":
                                    sb.Append(item.m_nTaskType.ToString());
                                    break;
                                case "TaskCondition":
                                    sb.Append(item.m_strTaskCondition.ToString());
                                    break;
                                case "PayGift":
                                    sb.Append(item.m_strPayGift.ToString());
                                    break;
                                case "PayCost":
                                    sb.Append(item.m_strPayCost.ToString());
                                    break;
                                case "PayDiscount":
                                    sb.Append(item.m_nPayDiscount.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // Unknown columns are written from the row's stored cells. A
                                    // row with no stored cells, or too few of them, gets an empty
                                    // cell.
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

            }

            // The read-only attribute is cleared first. SetAttributes is skipped if the file does
            // not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath,FileAttributes.Normal);
            // Always writes UTF-16 (Encoding.Unicode) and replaces the whole file, whatever
            // encoding it was read in.
            var sw = new StreamWriter(filePath,false,Encoding.Unicode);
             sw.Write(this.sb);
            sw.Close();
            sw.Dispose();

        }




		/// <summary>
		/// 侦测某行数据是否存在
		/// </summary>
		/// <param name="nType">索引健值</param>
		/// <returns>指向类数据实例的指针</returns>
		public List<StrucCTblPlayPeriod> Get(int nType)
		{
			// Returns the group's list itself, the same one _AddItem appends to, or null for a key
			// no row has started.
			if (m_hTblPlayPeriod.ContainsKey(nType))
				return m_hTblPlayPeriod[nType];

			return null;
		}




		/// <summary>
		/// 添加一行数据
		/// </summary>
		/// <param name="poItem">类数据实例</param>
		/// <returns>添加结果</returns>
		public bool _AddItem(int nType, StrucCTblPlayPeriod poItem)
		{
			// Key 0 means the row continues the previous group and takes m_nLastKey as its Type.
			// If no group has started in this load, the row is rejected.
			if (nType == 0)
			{
				nType = m_nLastKey;
				if (nType == 0)
				{
               		LSLog.LogErrorFormat(String.Format( "Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				poItem.m_nType = nType;
				// Get cannot return null here, because LoadFromFile resets m_nLastKey, so it was
				// set during the current load.
				Get( nType).Add(poItem);
				return true;
			}

			// A nonzero key seen before fails the load, so a group's rows must be contiguous:
			// going back to key 5 after key 7 is rejected, not merged.
			if (Get( nType) != null)
			{
               LSLog.LogErrorFormat(String.Format( "Load File {0} failed, nType:{1} is repeated!", m_strFile, nType));
				return false;
			}
			
			List< StrucCTblPlayPeriod> poValue = new List<StrucCTblPlayPeriod>();
			poValue.Add(poItem);
			m_hTblPlayPeriod.Add(nType, poValue);
			// Later rows with key 0 join this group until another nonzero key arrives.
			m_nLastKey = nType;
			return true;
		}

	}
}
