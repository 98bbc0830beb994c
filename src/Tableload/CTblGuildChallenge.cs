/*
 * Loads the guild challenge table from tab-separated text into a dictionary keyed by ChallengeId,
 * and can write the loaded rows back out as text. PreLoadFileBundle may fill textBytes ahead of
 * time. LoadFromFile then parses those bytes, or, when none are waiting, reads the table itself
 * and records filePath, which SaveToFile needs. The file's first line is kept verbatim, its second
 * line is the header whose column order drives both parsing and saving through anIndex, and data
 * starts on the third line. spaceList and cellList let a save restore blank numeric cells and
 * unknown columns as they were read.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
namespace Tableload
{
		/// <summary>
		/// Holds one loaded table; all of its state is per instance and LoadFromFile resets it, so
		/// the same instance can be loaded again.
		/// </summary>
		public class CTblGuildChallenge
		{
			/////////////////////////////////////////////////////
			///公会挑战表
			//
			//以 ChallengeId主键 作为索引的Table表
			public Dictionary<int, StrucCTblGuildChallenge> m_hTblGuildChallenge = new Dictionary<int, StrucCTblGuildChallenge>();

			//表的基本信息==================================================
			static public string m_strFile = "gamedata/tbdata/table/guildchallenge";    //表名
			/// <summary>
			/// Target path for SaveToFile. It is set only when LoadFromFile reads the table itself,
			/// so a load from preloaded bytes keeps any earlier value, and if it was never set the
			/// save does nothing.
			/// </summary>
			private string filePath;
			/// <summary>
			/// Maps each column position to its header name, or to "NODEFINE" for a header not in
			/// keyList. LoadFromFile clears it at the start of each load.
			/// </summary>
			private Dictionary<int, string> anIndex = new Dictionary<int, string>();//表头索引
			/// <summary>
			/// For each row object, the column indexes whose numeric cell was blank; the field is
			/// stored as 0, but SaveToFile writes an empty cell there instead of "0".
			/// </summary>
			private Dictionary<StrucCTblGuildChallenge, List<int>> spaceList = new Dictionary<StrucCTblGuildChallenge, List<int>>();//每行中的空格索引
			/// <summary>
			/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
			/// </summary>
			private Dictionary<StrucCTblGuildChallenge, string[]> cellList = new Dictionary<StrucCTblGuildChallenge, string[]>();
			/// <summary>
			/// Every line read, with the first line at index 0 and the header at index 1;
			/// whitespace-only lines are kept here but skipped when parsing, and SaveToFile reuses
			/// only the first two.
			/// </summary>
			private List<string> oVecLines;//原生表

			/// <summary>
			/// Known column names; the header order in the file, not the order of this list,
			/// decides which cell fills which field.
			/// </summary>
			public List<string> keyList = new List<string>()
				{ "ChallengeId","CopyIds","Name","ShowDesc","Desc","GuildLevel","ChallengeTimes","AddActivation","NeedUnlock","ConsumeActivation","Duration","DropItem","CanBuyTimes"};
			public StringBuilder sb;
			/// <summary>
			/// Raw bytes waiting to be parsed, set by PreLoadFileBundle or by LoadFromFile itself
			/// and cleared once a load has parsed them, so the next load fetches fresh data.
			/// </summary>
			private byte[] textBytes;

			/// <summary>
			/// Fetches the table asynchronously and only stores the bytes, then passes m_strFile to
			/// the callback; nothing is parsed until LoadFromFile runs, which should come after the
			/// callback has fired. filePath is not set here.
			/// </summary>
			public void PreLoadFileBundle(string path = "", string area = "land",System.Action<string> callback = null)
			{

				string strFile = m_strFile.Replace("$area$", area);
				tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile,  delegate (byte[] bytes)
				{
					textBytes = bytes;
					if (callback != null)
						callback(m_strFile);
				});
			}

			//从文件中加载
			public bool LoadFromFile(string path = "",string area = "land")
			{
				//清空数据
				m_hTblGuildChallenge.Clear();
				anIndex.Clear();
				spaceList.Clear();
				cellList.Clear();
				oVecLines = new List<string>();

				string strFile = m_strFile.Replace("$area$", area);
				if (textBytes == null)
				{

					textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
					// Substring(9) drops the first nine characters, "gamedata/", so with path
					// "D:/x/" the save target becomes "D:/x/tbdata/table/guildchallenge.txt".
					filePath = path + strFile.Substring(9)+".txt";
				}
				if (textBytes == null)
				{
					return false;
				}

				Stream stream = new MemoryStream(textBytes);
				//加载文件流
				StreamReader reader = new StreamReader(stream);

				// The first line is stored before the loop so oVecLines[0] exists; the loop then
				// appends every following non-null line.
				string strLine = reader.ReadLine();
				//读取一行
				oVecLines.Add(strLine);


				//读取文件每行数据，存入容器
				while (strLine != null)
				{
					strLine = reader.ReadLine();
					{
						// A whitespace-only row is logged and kept, so the row numbers in later
						// messages stay aligned with the file, but it is skipped as a row.
						if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
							LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
					}
					if (strLine != null)
						oVecLines.Add(strLine);
				}
				reader.Close();

				//获取表头
				string[] keyVec = oVecLines[1].Split('\t');
				// A column-count mismatch only logs; loading continues and cells are matched to
				// fields by header name below.
				if (keyVec.Length != keyList.Count)
				{
					LSLog.Log(LSLogTag.Default, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
				}
				for (uint nI = 0; nI < keyVec.Length; nI++)
				{
					string str = keyVec[nI];
					// An unknown header becomes "NODEFINE". Its cells are kept on load and
					// written back on save.
					if (!keyList.Contains(str))
					{
						LSLog.Log(LSLogTag.Default, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keyVec[nI]));
						str = "NODEFINE";
					}
					if (anIndex.ContainsKey((int)nI))
					{
						anIndex[(int)nI] = str;
					}
					else
					{
						anIndex.Add((int)nI, str);
					}
				}

				//获取表的内容
				for (uint i = 2; i < oVecLines.Count; ++i)
				{
					if (string.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
					//获取当前行值
					string[] oneLines = oVecLines[(int)i]
						.Split('\t');
					//用来存表结构中的单行
					StrucCTblGuildChallenge oStructTblData = new StrucCTblGuildChallenge();
					//遍历行数据对结构体给予相应的初始化
					for (int nCurLine = 0; nCurLine < oneLines.Length; nCurLine++)
					{
						//当前列的值
						string name = oneLines[nCurLine];
						//防止表中的标题比表中的数据多
						if (nCurLine > anIndex.Count - 1) continue;
						//根据表头，设置数值
						switch (anIndex[nCurLine])
						{
							case "ChallengeId":
								// A blank cell stores 0 and records its column in spaceList. A
								// non-numeric cell logs the 1-based file line and leaves the field
								// at 0, because TryParse writes 0 on failure, and that cell is
								// later saved as "0".
								if (name.Length > 0)
								{
									if (!int.TryParse(name, out oStructTblData.m_nChallengeId) && !string.IsNullOrEmpty(name))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nChallengeId");
								}
								else
								{
									oStructTblData.m_nChallengeId = 0;
									// All blank columns of one row collect in a single list keyed
									// by that row's object; for example, with the header in
									// keyList order, blank GuildLevel and Duration cells give the
									// list [5, 10].
									if (spaceList.TryGetValue(oStructTblData, out List<int> lst))
									{
										lst.Add(nCurLine);
									}
									else
									{
										lst = new List<int>();
										lst.Add(nCurLine);
										spaceList.Add(oStructTblData, lst);
									}
								}
								break;
							case "CopyIds":
								// String columns take the cell text as is, an empty cell included.
								if (keyVec.Length > nCurLine) //直接填充
								{
									oStructTblData.m_strCopyIds = name;
								}
								break;
							case "Name":
								if (keyVec.Length > nCurLine) //直接填充
								{
									oStructTblData.m_strName = name;
								}
								break;
							case "ShowDesc":
								if (keyVec.Length > nCurLine) //直接填充
								{
									oStructTblData.m_strShowDesc = name;
								}
								break;
							case "Desc":
								if (keyVec.Length > nCurLine) //直接填充
								{
									oStructTblData.m_strDesc = name;
								}
								break;
							case "GuildLevel":
								if (name.Length > 0)
								{
									if (!int.TryParse(name, out oStructTblData.m_nGuildLevel) && !string.IsNullOrEmpty(name))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGuildLevel");
								}
								else
								{
									oStructTblData.m_nGuildLevel = 0;
									if (spaceList.TryGetValue(oStructTblData, out List<int> lst))
									{
										lst.Add(nCurLine);
									}
									else
									{
										lst = new List<int>();
										lst.Add(nCurLine);
										spaceList.Add(oStructTblData, lst);
									}
								}
								break;
							case "ChallengeTimes":
								if (name.Length > 0)
								{
									if (!int.TryParse(name, out oStructTblData.m_nChallengeTimes) && !string.IsNullOrEmpty(name))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nChallengeTimes");
								}
								else
								{
									oStructTblData.m_nChallengeTimes = 0;
									if (spaceList.TryGetValue(oStructTblData, out List<int> lst))
									{
										lst.Add(nCurLine);
									}
									else
									{
										lst = new List<int>();
										lst.Add(nCurLine);
										spaceList.Add(oStructTblData, lst);
									}
								}
								break;
							case "AddActivation":
								if (name.Length > 0)
								{
									if (!int.TryParse(name, out oStructTblData.m_nAddActivation) && !string.IsNullOrEmpty(name))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAddActivation");
								}
								else
								{
									oStructTblData.m_nAddActivation = 0;
									if (spaceList.TryGetValue(oStructTblData, out List<int> lst))
									{
										lst.Add(nCurLine);
									}
									else
									{
										lst = new List<int>();
										lst.Add(nCurLine);
										spaceList.Add(oStructTblData, lst);
									}
								}
								break;
							case "NeedUnlock":
								if (name.Length > 0)
								{
									if (!int.TryParse(name, out oStructTblData.m_nNeedUnlock) && !string.IsNullOrEmpty(name))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNeedUnlock");
								}
								else
								{
									oStructTblData.m_nNeedUnlock = 0;
									if (spaceList.TryGetValue(oStructTblData, out List<int> lst))
									{
										lst.Add(nCurLine);
									}
									else
									{
										lst = new List<int>();
										lst.Add(nCurLine);
										spaceList.Add(oStructTblData, lst);
									}
								}
								break;
							case "ConsumeActivation":
								if (name.Length > 0)
								{
									if (!int.TryParse(name, out oStructTblData.m_nConsumeActivation) && !string.IsNullOrEmpty(name))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nConsumeActivation");
								}
								else
								{
									oStructTblData.m_nConsumeActivation = 0;
									if (spaceList.TryGetValue(oStructTblData, out List<int> lst))
									{
										lst.Add(nCurLine);
									}
									else
									{
										lst = new List<int>();
										lst.Add(nCurLine);
										spaceList.Add(oStructTblData, lst);
									}
								}
								break;
							case "Duration":
								if (name.Length > 0)
								{
									if (!int.TryParse(name, out oStructTblData.m_nDuration) && !string.IsNullOrEmpty(name))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDuration");
								}
								else
								{
									oStructTblData.m_nDuration = 0;
									if (spaceList.TryGetValue(oStructTblData, out List<int> lst))
									{
										lst.Add(nCurLine);
									}
									else
									{
										lst = new List<int>();
										lst.Add(nCurLine);
										spaceList.Add(oStructTblData, lst);
									}
								}
								break;
							case "DropItem":
								if (keyVec.Length > nCurLine) //直接填充
								{
									oStructTblData.m_strDropItem = name;
								}
								break;
							case "CanBuyTimes":
								if (name.Length > 0)
								{
									if (!int.TryParse(name, out oStructTblData.m_nCanBuyTimes) && !string.IsNullOrEmpty(name))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCanBuyTimes");
								}
								else
								{
									oStructTblData.m_nCanBuyTimes = 0;
									if (spaceList.TryGetValue(oStructTblData, out List<int> lst))
									{
										lst.Add(nCurLine);
									}
									else
									{
										lst = new List<int>();
										lst.Add(nCurLine);
										spaceList.Add(oStructTblData, lst);
									}
								}
								break;
							case "NODEFINE":
								// The whole split row is stored, so on save each NODEFINE column
								// at index i writes back the cell from that same index.
								cellList[oStructTblData] = oneLines;
								break;
						}

					}

					//添加到主键中
					if (!_AddItem(oStructTblData.m_nChallengeId, oStructTblData))
					{
						// A duplicate id stops the load with false, and rows added before it stay
						// in m_hTblGuildChallenge. Two rows with a blank ChallengeId both key as 0
						// and end up here.
						textBytes = null;
						return false;
					}
				}

				LSLog.Log(LSLogTag.Default, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
				textBytes = null;
				return true;
			}

			//保存修改到文件
			public void SaveToFile()
			{
				// With no path from LoadFromFile's own read there is nowhere to write, so nothing
				// is saved.
				if (string.IsNullOrEmpty(filePath))
					return;
				sb = new StringBuilder();
				//先存入第一行与第二行数据
				sb.Append(oVecLines[0]);
				sb.AppendLine();
				sb.Append(oVecLines[1]);
				sb.AppendLine();

				//把数据写入到文件中
				foreach (var kvpair in m_hTblGuildChallenge)
				{
					//获取单行数据
					var item = kvpair.Value;
					List<int> lst;
					// bEmpty tells whether this row had any blank numeric cell; lst is read only
					// when it is true.
					bool bEmpty = spaceList.TryGetValue(item, out lst);
					//拼装每行中的数据
					for (int i = 0, length = anIndex.Count; i < length; i++)
					{
						if (bEmpty && lst.Contains(i))
						{
							sb.Append("");
						}
						else
						{
							switch (anIndex[i])
							{
								case "ChallengeId":
									sb.Append(item.m_nChallengeId.ToString());
									break;
								case "CopyIds":
									sb.Append(item.m_strCopyIds.ToString());
									break;
								case "Name":
									sb.Append(item.m_strName.ToString());
									break;
								case "ShowDesc":
									sb.Append(item.m_strShowDesc.ToString());
									break;
								case "Desc":
									sb.Append(item.m_strDesc.ToString());
									break;
								case "GuildLevel":
									sb.Append(item.m_nGuildLevel.ToString());
									break;
								case "ChallengeTimes":
									sb.Append(item.m_nChallengeTimes.ToString());
									break;
								case "AddActivation":
									sb.Append(item.m_nAddActivation.ToString());
									break;
								case "NeedUnlock":
									sb.Append(item.m_nNeedUnlock.ToString());
									break;
								case "ConsumeActivation":
									sb.Append(item.m_nConsumeActivation.ToString());
									break;
								case "Duration":
									sb.Append(item.m_nDuration.ToString());
									break;
								case "DropItem":
									sb.Append(item.m_strDropItem.ToString());
									break;
								case "CanBuyTimes":
									sb.Append(item.m_nCanBuyTimes.ToString());
									break;
								case "NODEFINE":
									string[] cells;
									// An unknown column writes the stored cell at the same index,
									// or nothing when that row was shorter than the header.
									if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
									break;
							}
						}
						// Columns are joined by tabs and each row ends with "\r\n", giving one row
						// per dictionary entry and one cell per header column.
						if (i < anIndex.Count - 1)
							sb.Append('\t');
						else
						{
							sb.Append("\r\n");
						}
					}
				}
				//设为可读写与可写属性
				if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
				// Encoding.Unicode writes UTF-16 little-endian with a byte order mark. The whole
				// file is overwritten after any read-only attribute was cleared above.
				StreamWriter writer = new StreamWriter(filePath, false, Encoding.Unicode);
				//写入保存信息
				writer.Write(sb);
				writer.Close();
				writer.Dispose();
			}

			/// <summary>
			/// Returns null for an id not in the table, which _AddItem relies on to detect
			/// duplicates.
			/// </summary>
			public StrucCTblGuildChallenge Get(int nChallengeId)
			{
				if (m_hTblGuildChallenge.ContainsKey(nChallengeId))
					return m_hTblGuildChallenge[nChallengeId];
				return null;
			}
			//添加新数据
			public bool _AddItem(int nChallengeId, StrucCTblGuildChallenge poItem)
			{
				// The id is cast to uint only for the log text, so an id of -1 would print as
				// 4294967295.
				if (Get(nChallengeId) != null)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, nChallengeId {1} repeat", m_strFile, (uint)nChallengeId));
					return false;
				}
				m_hTblGuildChallenge.Add(nChallengeId, poItem);
				return true;
			}

		} // end class
}
