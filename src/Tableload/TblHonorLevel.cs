/*
 * Defines the honor level row and its loader, which reads tab-separated text into m_hTblHonorLevel
 * keyed by the Level column and can write it back. StrucCTblHonorLevel starts every field at 0 or
 * "". Its Serialize and Deserialize must keep the same field order, because the binary form
 * carries no names. CTblHonorLevel follows the same flow as CTblHonor: bytes come from
 * PreLoadFileBundle or a direct text read, anIndex maps the header, spaceList records blank
 * integer cells and cellList keeps raw rows with unknown columns. SaveToFile rebuilds lines from
 * these after a LoadFromFile.
 */
using System;
using GameData;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
namespace Tableload
{
    /// <summary>
    /// 功勋等级表
    /// </summary>
    [Serializable]
	public class StrucCTblHonorLevel
	{
		/// <summary>
		///	获得/设置 等级配置 读取字段: Level 数据类型: int
		/// </summary>
		public int m_nLevel;

		/// <summary>
		///	获得/设置 头像 读取字段: Icon 数据类型: string
		/// </summary>
		public string m_strIcon;

		/// <summary>
		///	获得/设置 背景 读取字段: Bg 数据类型: string
		/// </summary>
		public string m_strBg;

		/// <summary>
		///	获得/设置 等级名称 读取字段: Name 数据类型: string
		/// </summary>
		public string m_strName;

		/// <summary>
		///	获得/设置 等级星级 读取字段: NameDes 数据类型: string
		/// </summary>
		public string m_strNameDes;

		/// <summary>
		///	获得/设置 需要经验 读取字段: Exp 数据类型: int
		/// </summary>
		public int m_nExp;

		/// <summary>
		///	获得/设置 等级奖励 读取字段: Reward 数据类型: string
		/// </summary>
		public string m_strReward;

    	//Construction
		public StrucCTblHonorLevel()
        {
			// These defaults remain for cells a short row never reaches. For example, a row with
			// only a Level cell keeps "" for every text field and 0 for Exp.
			m_nLevel = 0;
			m_strIcon = "";
			m_strBg = "";
			m_strName = "";
			m_strNameDes = "";
			m_nExp = 0;
			m_strReward = "";

        }
		/// <summary>
		/// Reads in exactly the order Serialize writes: an int, four strings, an int, then a
		/// string. Changing the order on one side alone breaks round trips, and string encoding is
		/// left to DataUtil.
		/// </summary>
		public void Deserialize(System.IO.BinaryReader br)
		{
			m_nLevel = br.ReadInt32();
			m_strIcon = DataUtil.ReadString(br);
			m_strBg = DataUtil.ReadString(br);
			m_strName = DataUtil.ReadString(br);
			m_strNameDes = DataUtil.ReadString(br);
			m_nExp = br.ReadInt32();
			m_strReward = DataUtil.ReadString(br);
		}
		/// <summary>
		/// Must mirror Deserialize field for field.
		/// </summary>
		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nLevel);
			DataUtil.Write(bw, m_strIcon);
			DataUtil.Write(bw, m_strBg);
			DataUtil.Write(bw, m_strName);
			DataUtil.Write(bw, m_strNameDes);
			bw.Write(m_nExp);
			DataUtil.Write(bw, m_strReward);
		}
    } //StrucCTblHonorLevel

    /// <summary>
    /// 功勋等级表
    /// </summary>
    public class CTblHonorLevel
    {
        /// <summary>
        /// Rows keyed by Level, so each level number can appear only once.
        /// </summary>
        public Dictionary<int, StrucCTblHonorLevel> m_hTblHonorLevel = new Dictionary<int, StrucCTblHonorLevel>(); //UID索引

        /// <summary>
        /// Maps each header position to a known column name or NODEFINE, rebuilt on each load.
        /// SaveToFile walks it to set the output column order.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        
        /// <summary>
        /// For each row object, the header positions of integer cells (Level, Exp) that were empty.
        /// The save writes these back as empty cells instead of 0.
        /// </summary>
        private Dictionary<StrucCTblHonorLevel, List<int>> spaceList = new Dictionary<StrucCTblHonorLevel, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblHonorLevel, string[]> cellList = new Dictionary<StrucCTblHonorLevel, string[]>();
        
        /// <summary>
        /// Assigned only when LoadFromFile reads the text file itself; SaveToFile returns early
        /// without it.
        /// </summary>
        private string filePath = null;//保存文件路径

		/// <summary>
		/// All lines of the last load. Index 0 is the first line, 1 the header, and data starts at
		/// 2.
		/// </summary>
		private List<string> oVecLines;//当前数据行

		public StringBuilder sb;

        // 文件路径
        public static string m_strFile = "gamedata/tbdata/table/honor_level";

        /// <summary>
        /// The columns the parser understands; any other header name becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string> { "Level",
"Icon",
"Bg",
"Name",
"NameDes",
"Exp",
"Reward",
 };
        /// <summary>
        /// Filled by PreLoadFileBundle, consumed and nulled by LoadFromFile, even when it fails.
        /// </summary>
        private byte[] textBytes;

        #region 预加载文件

        /// <summary>
        /// Asynchronously fetches bytes for the next LoadFromFile, then passes m_strFile to
        /// callback. The shown m_strFile has no $area$ token, so area changes nothing.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string fullPath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fullPath, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        #endregion

		//加载配置文件
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Resets every per-load collection so nothing carries over from a previous load.
			m_hTblHonorLevel.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();


			var fullPath = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fullPath);
				// Dropping the first nine characters removes "gamedata/", so the target is path
				// followed by "tbdata/table/honor_level.txt".
				filePath = path + fullPath.Substring(9) + ".txt";
			}

			if (textBytes == null)
				return false;

			Stream stream = new MemoryStream(textBytes);
			StreamReader reader = new StreamReader(stream);

			var strLine = reader.ReadLine();
			oVecLines.Add(strLine);

			while (strLine != null)
			{
				strLine = reader.ReadLine();

				// A blank line is logged and kept, but skipped as a row.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

				if (strLine != null)
					oVecLines.Add(strLine);
			}

			reader.Close();

			// The header is the second line, so the text needs at least two lines.
			string[] head = oVecLines[1].Split('\t');

			// A mismatch is only logged. Columns are still matched by name.
			if (head.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			for (uint n = 0; n < head.Length; ++n)
			{
				string key = head[n];

				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, head[n]));
					key = "NODEFINE";
				}

				if (anIndex.ContainsKey((int)n))
				{


					anIndex[(int)n] = key;
				}
				else
				{
					anIndex.Add((int)n, key);
				}
			} //n

			// Data starts at index 2, and i + 1 is the 1-based file line in error logs.
			for (uint i = 2; i < oVecLines.Count; ++i)
			{
				var data = oVecLines[(int)i];
				if (string.IsNullOrEmpty(data.Trim())) continue;

				string[] cols = data.Split('\t');
				StrucCTblHonorLevel strucCTblHonorLevel = new StrucCTblHonorLevel();

                for (var t = 0; t < cols.Length; t++)
                {
	                var col = cols[t];
	                // Cells past the last header column are neither parsed nor saved.
	                if (t > anIndex.Count - 1)
		                continue;
	                switch (anIndex[t])
	                {
		                // An empty Level becomes 0 and is marked blank. Because Level is the key,
		                // a second row with an empty or zero Level is a duplicate and stops the
		                // load.
		                case "Level":
		                {
			                if (col.Length > 0)
			                {
				                // "3" gives 3. "3a" logs "nLevel" and leaves 0, which is not
				                // marked blank and saves as "0".
				                if (!int.TryParse(col, out strucCTblHonorLevel.m_nLevel))
				                {
					                if (!string.IsNullOrEmpty(col))
						                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
				                }
			                }
			                else
			                {
				                strucCTblHonorLevel.m_nLevel = 0;
				                List<int> list;
				                if (spaceList.TryGetValue(strucCTblHonorLevel, out list))
				                {
					                list.Add(t);
				                }
				                else
				                {
					                list = new List<int>();
					                list.Add(t);
					                spaceList.Add(strucCTblHonorLevel, list);
				                }
			                }

			                break;
		                }
		                case "Icon":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonorLevel.m_strIcon = col;
			                }

			                break;
		                }
		                case "Bg":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonorLevel.m_strBg = col;
			                }

			                break;
		                }
		                case "Name":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonorLevel.m_strName = col;
			                }

			                break;
		                }
		                case "NameDes":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonorLevel.m_strNameDes = col;
			                }

			                break;
		                }
		                // Exp is parsed like Level but is not a key, so repeated values are
		                // allowed.
		                case "Exp":
		                {
			                if (col.Length > 0)
			                {
				                if (!int.TryParse(col, out strucCTblHonorLevel.m_nExp))
				                {
					                if (!string.IsNullOrEmpty(col))
						                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nExp");
				                }
			                }
			                else
			                {
				                strucCTblHonorLevel.m_nExp = 0;
				                List<int> list;
				                if (spaceList.TryGetValue(strucCTblHonorLevel, out list))
				                {
					                list.Add(t);
				                }
				                else
				                {
					                list = new List<int>();
					                list.Add(t);
					                spaceList.Add(strucCTblHonorLevel, list);
				                }
			                }

			                break;
		                }
		                // Text is copied as is; an empty cell saves back as empty.
		                case "Reward":
		                {
			                if (head.Length > t)
			                {
				                strucCTblHonorLevel.m_strReward = col;
			                }

			                break;
		                }
		                case "NODEFINE":
		                {
			                // Keeps the whole split row once, so the save can write the original
			                // cell at each unknown position.
			                cellList[strucCTblHonorLevel] = cols;
			                break;
		                }
	                }

                } //t

				// An empty Level is keyed as 0. A duplicate stops the load with earlier rows
				// already added and textBytes cleared.
				if (!_AddItem(strucCTblHonorLevel.m_nLevel, strucCTblHonorLevel))
				{
					textBytes = null;
					return false;
				}
			} //Set Structure

			// The line count includes the first two lines and blank lines; the column count is
			// keyList's size.
			LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}

		//保存配置文件
		public void SaveToFile()
		{
			// Nothing is written unless a load read the text file directly.
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
            //Write head
			sb.Append(oVecLines[0]);
            sb.AppendLine();
			sb.Append(oVecLines[1]);
            sb.AppendLine();

            //Write body
			foreach (var kvp in m_hTblHonorLevel)
			{
                // Rows are written in dictionary enumeration order, not sorted by Level.
                var structCTblHonorLevel = kvp.Value;
                List<int> list;
                bool isSpace = spaceList.TryGetValue(structCTblHonorLevel, out list);

                for (int k = 0, c = anIndex.Count; k < c; k++)
                {
                    // A blank mark wins over the field, so a value set later on a blank Level or
                    // Exp is not saved.
                    if (isSpace && list.Contains(k))
                    {
                        //有空格直接插入空字符
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[k])
                        {
                            case "Level":
                                {
                                    sb.Append(structCTblHonorLevel.m_nLevel.ToString());
                                }
                                break;
                            case "Icon":
                                {
                                    sb.Append(structCTblHonorLevel.m_strIcon.ToString());
                                }
                                break;
                            case "Bg":
                                {
                                    sb.Append(structCTblHonorLevel.m_strBg.ToString());
                                }
                                break;
                            case "Name":
                                {
                                    sb.Append(structCTblHonorLevel.m_strName.ToString());
                                }
                                break;
                            case "NameDes":
                                {
                                    sb.Append(structCTblHonorLevel.m_strNameDes.ToString());
                                }
                                break;
                            case "Exp":
                                {
                                    sb.Append(structCTblHonorLevel.m_nExp.ToString());
                                }
                                break;
                            case "Reward":
                                {
                                    sb.Append(structCTblHonorLevel.m_strReward.ToString());
                                }
                                break;
                            case "NODEFINE":
                                {
                                    string[] cells;
                                    // Writes the original cell at this position, or nothing when
                                    // the row has no stored cells or too few of them.
                                    if (cellList.TryGetValue(structCTblHonorLevel, out cells) && k < cells.Length) sb.Append(cells[k]);
                                }
                                break;
                        }
                    }

                    //Not last elem, write elem spitter
                    if (k < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        // The last column ends the row with "\r\n" instead of a tab.
                        sb.Append("\r\n");  } } //n

			}

			// Skipped if the file is missing. Otherwise it clears read-only so the overwrite
			// succeeds.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Overwrites the file as UTF-16 little-endian with a byte-order mark.
			StreamWriter streamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
			streamWriter.Write(sb);
			streamWriter.Close();
			streamWriter.Dispose();
		}

    /// <summary>
    /// 功勋等级表 (主键)获得数据条目
    /// </summary>
    public StrucCTblHonorLevel Get(int nLevel)
    {
        // Returns null for a missing level; _AddItem uses that to spot repeats.
        if (m_hTblHonorLevel.ContainsKey(nLevel))
            return m_hTblHonorLevel[nLevel];
        else
            return null;
    }

		public bool _AddItem(int nLevel, StrucCTblHonorLevel poItem)
		{
			if (Get(nLevel) != null)
			{
				// The key is printed as uint, so a Level of -1 appears as 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)nLevel));
				return false;
			}

			m_hTblHonorLevel.Add(nLevel, poItem);
			return true;
		}
	}
}
