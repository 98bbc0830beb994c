using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
namespace Tableload
{

	/// <summary>
	/// One row of the demon star table, filled by the text loader or by Deserialize.
	/// </summary>
	[Serializable]
	public  class StrucCTblDemonStar
	{
		public int m_nID; 
		
		public int m_nStar; 
		
		public int m_nMaxLevel; 
		
		public int m_nEffectType; 
		
		public string m_strEffect; 
		
		public string m_strConsume; 
		
		public int m_nConsumeCardNum; 
		
		public string m_strReturnItem; 

		/// <summary>
		/// Strings start as empty rather than null, so SaveToFile can call ToString on string
		/// fields that a short line never set.
		/// </summary>
		public StrucCTblDemonStar()
		{
			m_nID = 0;
			m_nStar = 0;
			m_nMaxLevel = 0;
			m_nEffectType = 0;
			m_strEffect = "";
			m_strConsume = "";
			m_nConsumeCardNum = 0;
			m_strReturnItem = "";
		}

		//二进制解包
		public void Deserialize(System.IO.BinaryReader br)
		{
			// Fields are read in declaration order, four ints, two strings, one int, one string,
			// and Serialize must write the same order or every later field is read shifted.
			m_nID = br.ReadInt32();
			m_nStar = br.ReadInt32();
			m_nMaxLevel = br.ReadInt32();
			m_nEffectType = br.ReadInt32();
			m_strEffect = GameData.DataUtil.ReadString(br);
			m_strConsume = GameData.DataUtil.ReadString(br);
			m_nConsumeCardNum = br.ReadInt32();
			m_strReturnItem = GameData.DataUtil.ReadString(br);
		}

		//二进制打包
		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nID);
			bw.Write(m_nStar);
			bw.Write(m_nMaxLevel);
			bw.Write(m_nEffectType);
			// Strings go through DataUtil so that Deserialize's DataUtil.ReadString reads them in
			// the matching format.
			GameData.DataUtil.Write(bw, m_strEffect);
			GameData.DataUtil.Write(bw, m_strConsume);
			bw.Write(m_nConsumeCardNum);
			GameData.DataUtil.Write(bw, m_strReturnItem);
		}

	} //end struct

	public class CTblDemonStar
	{
		/// <summary>
		/// ID to rows: the first entry is the row that carried the ID, later ones are continuation
		/// rows in file order whose m_nID was set to the key.
		/// </summary>
		public Dictionary<int, List<StrucCTblDemonStar>> m_hTblDemonStar = new Dictionary<int, List<StrucCTblDemonStar>>();
		/// <summary>
		/// Header column index to field name, NODEFINE for names keyList lacks; SaveToFile emits
		/// one cell per entry.
		/// </summary>
		Dictionary<int, string> anIndex = new Dictionary<int, string>();
		
		/// <summary>
		/// Only set by a synchronous read in LoadFromFile; after a preloaded load it keeps its
		/// former value or stays null, and then SaveToFile returns without writing.
		/// </summary>
		string filePath;
		/// <summary>
		/// Raw lines with blank ones kept; index 0 and the header at 1 are written back unchanged,
		/// and rows start at 2.
		/// </summary>
		List<string> oVecLines;
		/// <summary>
		/// Empty integer cells per row, by column index, so they are saved blank instead of 0.
		/// StrucCTblDemonStar does not override Equals or GetHashCode, so entries are found by
		/// reference: only the same row object loaded here matches.
		/// </summary>
		Dictionary<StrucCTblDemonStar, List<int>> spaceList = new Dictionary<StrucCTblDemonStar, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		Dictionary<StrucCTblDemonStar, string[]> cellList = new Dictionary<StrucCTblDemonStar, string[]>();
		/// <summary>
		/// Text of the last save.
		/// </summary>
		public StringBuilder sb;
		/// <summary>
		/// Names here are parsed into fields; any other header name becomes NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>{"ID","Star","MaxLevel","EffectType","Effect","Consume","ConsumeCardNum","ReturnItem"};

        /// <summary>
        /// Cleared after each parse or failed parse, so preloaded bytes serve one LoadFromFile
        /// call.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// Stores the fetched bytes for the next LoadFromFile and then reports m_strFile to the
        /// callback; nothing is parsed here.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var fileUrl = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileUrl, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// False when no bytes were loaded, when the first data row lacks an ID, or when an ID
        /// repeats; in the last two cases rows read before the bad one stay in the table.
        /// </summary>
        public bool LoadFromFile(string path = "", string area="land")
		{
			m_hTblDemonStar.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			
            var fileUrl = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileUrl);
                // Drops the nine characters of gamedata/ from the URL; e.g. path out/ gives
                // out/tbdata/table/demonstar.txt.
                filePath = path + fileUrl.Substring(9) + ".txt";
            }

			if (textBytes == null)
				return false;

            Stream stream = new MemoryStream(textBytes);

			StreamReader sr = new StreamReader(stream);
			// Input with under two lines has no header line, and reading oVecLines[1] below then
			// throws ArgumentOutOfRangeException.
			string strLine = sr.ReadLine();
			oVecLines.Add(strLine);
			while (strLine != null)
			{
				strLine = sr.ReadLine();
				// A blank line is logged but still added, so its row number in later messages
				// stays right; the data loop then skips it.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (strLine != null) oVecLines.Add(strLine);
			}
			sr.Close();
            //行第1列和定义的不符，说明列发生变化，需要重新生成CS文件和table.cs
            string[] aIndex = oVecLines[1].Split('\t');
			// A count mismatch is only logged and loading goes on; unknown names are mapped to
			// NODEFINE below and their cells are kept for the save.
			if (aIndex.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Error, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
            //读代码定义叫字段
			for (uint _i = 0; _i < aIndex.Length; _i++)
			{
				string str = aIndex[_i];
				//发现新加的列，说明需要重新生成CS和Table.cs
				if (!this.keyList.Contains(str))
				{
					LSLog.Log(LSLogTag.Error, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, aIndex[_i]));
					str = "NODEFINE";
				}
				// anIndex is cleared at the start of each load, so a shorter header leaves no stale
				// entries at higher indexes.
				if (anIndex.ContainsKey((int) _i))
				{
					anIndex[(int)_i] = str;
				} 
				else
				{
					anIndex.Add((int)_i, str);
				} 
			}

			// Data rows start after the header; _i + 1 in the logs is the row's 1-based line
			// number.
			for (uint _i = 2; _i < oVecLines.Count; _i++)
			{
				//第i行的字符串
				if (string.IsNullOrEmpty(oVecLines[(int) _i].Trim()))
				    continue;
				// No trimming: a cell holding only spaces is non-empty, so an integer column logs
				// a parse error, stores 0 and later saves 0.
				string[] oArray = oVecLines[(int) _i].Split('\t');
				// A new object per line, also used as this row's key in spaceList and cellList.
				StrucCTblDemonStar oStruct = new StrucCTblDemonStar();
                //遍历行中的列
				for (int jj = 0, len = oArray.Length; jj < len; jj++)
				{

                    string strData = oArray[jj];

					//无效列，不遍历
					if (jj > anIndex.Count - 1)
					{ 
						// Extra cells past the header width are ignored and lost on save.
						continue;
					} 

                    //第jj列是什么字段
					string strField = anIndex[(int)jj];

					switch (strField)
					{

						case "ID":
							if (strData.Length > 0)    //每行第1列的int
							{ 
								// TryParse sets the field to 0 on failure, so an unreadable ID
								// makes the row a continuation of the previous group after the
								// error is logged.
								bool bTryParse = int.TryParse(strData, out oStruct.m_nID);
								if (!bTryParse)
								{
								if (!String.IsNullOrEmpty(strData))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, _i + 1, "nID");
								}

							} 
							else
							{
								// 0 tells _AddItem to append this row to the previous group.
								oStruct.m_nID = 0;

								//记录数据为空的列
								List<int> vecString;
								if (spaceList.TryGetValue(oStruct, out vecString))
								{
									vecString.Add(jj);
								}
								else
								{
									vecString = new List<int>();
									vecString.Add(jj);
									spaceList.Add(oStruct, vecString);
								}
							}
	
				
						break;
						
						case "Star":
							if (strData.Length > 0)    //每行第2列的int
							{ 
								bool bTryParse = int.TryParse(strData, out oStruct.m_nStar);
								if (!bTryParse)
								{
								if (!String.IsNullOrEmpty(strData))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, _i + 1, "nStar");
								}

							} 
							else
							{
								oStruct.m_nStar = 0;

								//记录数据为空的列
								List<int> vecString;
								if (spaceList.TryGetValue(oStruct, out vecString))
								{
									vecString.Add(jj);
								}
								else
								{
									vecString = new List<int>();
									vecString.Add(jj);
									spaceList.Add(oStruct, vecString);
								}
							}
	
				
						break;
						
						case "MaxLevel":
							if (strData.Length > 0)    //每行第3列的int
							{ 
								bool bTryParse = int.TryParse(strData, out oStruct.m_nMaxLevel);
								if (!bTryParse)
								{
								if (!String.IsNullOrEmpty(strData))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, _i + 1, "nMaxLevel");
								}

							} 
							else
							{
								oStruct.m_nMaxLevel = 0;

								//记录数据为空的列
								List<int> vecString;
								if (spaceList.TryGetValue(oStruct, out vecString))
								{
									vecString.Add(jj);
								}
								else
								{
									vecString = new List<int>();
									vecString.Add(jj);
									spaceList.Add(oStruct, vecString);
								}
							}
	
				
						break;
						
						case "EffectType":
							if (strData.Length > 0)    //每行第4列的int
							{ 
								bool bTryParse = int.TryParse(strData, out oStruct.m_nEffectType);
								if (!bTryParse)
								{
								if (!String.IsNullOrEmpty(strData))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, _i + 1, "nEffectType");
								}

							} 
							else
							{
								oStruct.m_nEffectType = 0;

								//记录数据为空的列
								List<int> vecString;
								if (spaceList.TryGetValue(oStruct, out vecString))
								{
									vecString.Add(jj);
								}
								else
								{
									vecString = new List<int>();
									vecString.Add(jj);
									spaceList.Add(oStruct, vecString);
								}
							}
	
				
						break;
						
						case "Effect":
							// String columns keep the cell text as is, including empty text, and
							// need no spaceList entry.
							if (aIndex.Length > jj)   //每行第5列的string
							{ 
								oStruct.m_strEffect = strData;

							}
				
						break;
						
						case "Consume":
							if (aIndex.Length > jj)   //每行第6列的string
							{ 
								oStruct.m_strConsume = strData;

							}
				
						break;
						
						case "ConsumeCardNum":
							if (strData.Length > 0)    //每行第7列的int
							{ 
								bool bTryParse = int.TryParse(strData, out oStruct.m_nConsumeCardNum);
								if (!bTryParse)
								{
								if (!String.IsNullOrEmpty(strData))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, _i + 1, "nConsumeCardNum");
								}

							} 
							else
							{
								oStruct.m_nConsumeCardNum = 0;

								//记录数据为空的列
								List<int> vecString;
								if (spaceList.TryGetValue(oStruct, out vecString))
								{
									vecString.Add(jj);
								}
								else
								{
									vecString = new List<int>();
									vecString.Add(jj);
									spaceList.Add(oStruct, vecString);
								}
							}
	
				
						break;
						
						case "ReturnItem":
							if (aIndex.Length > jj)   //每行第8列的string
							{ 
								oStruct.m_strReturnItem = strData;

							}
				
						break;
						
						// Keeps the entire split line for the row so SaveToFile can copy any
						// unknown column's cell by index.
						case "NODEFINE": cellList[oStruct] = oArray; break;
					} 

				} 

				// One rejected row fails the whole load.
				if (!_AddItem(oStruct.m_nID, oStruct))
				{
				    textBytes = null;
				    return false;
				}

			} 

			// The success message uses the Error tag and counts keyList, not the header columns.
			LSLog.Log(LSLogTag.Error, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		} 

		/// <summary>
		/// Writes the header lines and every row now held in m_hTblDemonStar to filePath as UTF-16
		/// (Encoding.Unicode), replacing the file; rows changed or added after loading are
		/// included.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
				return;
			
			sb = new StringBuilder();

            // Echoed lines end with Environment.NewLine from AppendLine; data lines end with \r\n
            // below.
            sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();


			//保存每行记录
			foreach (KeyValuePair<int, List<StrucCTblDemonStar>> item in this.m_hTblDemonStar)
			{
				// Rows of one group are written consecutively, ID row first.
				for (int i = 0; i < item.Value.Count; i++)
				{
				StrucCTblDemonStar oStruct = item.Value[i];
				List<int> vecString;
                // False for rows that had no empty integer cell or were added after the load.
                bool space = spaceList.TryGetValue(oStruct, out vecString);

					// Each header column yields one cell; columns recorded empty are blank, column
					// 0 of a group's first row excepted, so e.g. a continuation row with an empty
					// MaxLevel saves blank there rather than 0.
					for (int ii = 0, len = anIndex.Count; ii < len; ii++)
					{
						//过滤相同列
						if ((i != 0 || ii != 0) && space && vecString.Contains(ii))
						{
							sb.Append("");
						}
						else
						{
						//每行的字符串
						switch (anIndex[ii])
						{

							case "ID":	
								// Continuation rows write an empty ID so a reload attaches them to
								// this group again.
								if (i == 0)
									sb.Append(oStruct.m_nID.ToString());
								else
									sb.Append(""); 
								break;
							
							case "Star":	
								// Integer cells write the parsed number; an unparsable cell
								// therefore comes back as 0.
								sb.Append(oStruct.m_nStar.ToString()); 
								break;
							
							case "MaxLevel":	
								sb.Append(oStruct.m_nMaxLevel.ToString()); 
								break;
							
							case "EffectType":	
								sb.Append(oStruct.m_nEffectType.ToString()); 
								break;
							
							case "Effect":	
								sb.Append(oStruct.m_strEffect.ToString()); 
								break;
							
							case "Consume":	
								sb.Append(oStruct.m_strConsume.ToString()); 
								break;
							
							case "ConsumeCardNum":	
								sb.Append(oStruct.m_nConsumeCardNum.ToString()); 
								break;
							
							case "ReturnItem":	
								sb.Append(oStruct.m_strReturnItem.ToString()); 
								break;
							
							// Columns not in keyList: the cells kept at load are written back.
							case "NODEFINE":
								// Reads this column's cell from the line stored at load; without
								// one, or past its end, the cell stays empty.
								string[] cells;
								if (cellList.TryGetValue(oStruct, out cells) && ii < cells.Length) sb.Append(cells[ii]);
								break;
						} 
						}

						//每行最后一列不加tab
						if (ii < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");	   //换行
						}

					} 
				}
			} 

			// Resets attributes such as read-only before the file is replaced.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			
			// append false: the file is truncated, not extended.
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}

		/// <summary>
		/// Static and reset by LoadFromFile, so a reload whose first row has an empty ID has no
		/// earlier key to join.
		/// </summary>
		public static int m_nLastKey = 0;
		//根据key，获取列表结构
		public List<StrucCTblDemonStar> Get(int nID)
		{
			// Hands out the table's own list, not a copy; null for an unknown ID.
			if (m_hTblDemonStar.ContainsKey(nID))
				return m_hTblDemonStar[nID];
			else
			{
				return null;
			}

		} 


		//存一条记录
		public bool _AddItem(int nID, StrucCTblDemonStar poItem)
		{
			//处理行首列为空的情况
			if (nID == 0)
			{
				// Zero means continue the last group; e.g. IDs 3, 0, empty, 4 put three rows under
				// 3 and one under 4.
				nID = m_nLastKey;
				if (nID == 0)
				{
					// A continuation before any ID row has no group to join.
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				} 
				else
				{
					// Overwrites the 0 so the row's m_nID equals its group key.
					poItem.m_nID = nID;
					this.Get(nID).Add(poItem);
					return true;
				}

			} 
			else
			{
				//原始key和原来发生冲突
				if (this.Get(nID) != null)
				{
					// Each nonzero ID may open one group only.
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!", m_strFile, nID));
					return false;
				}
				else
				{
					List<StrucCTblDemonStar> vecString = new List<StrucCTblDemonStar>();
					vecString.Add(poItem);
					this.m_hTblDemonStar.Add(nID, vecString);
					// Continuation rows leave m_nLastKey unchanged, so a run of them joins one
					// group.
					m_nLastKey = nID;

				}

			} 
			return true;
		} 
		/// <summary>
		/// Static for all instances; used as the fetch URL, as the save path after the first nine
		/// characters, and in log text.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/demonstar";
		
	} 
} 
