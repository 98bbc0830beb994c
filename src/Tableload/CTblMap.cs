/*
 * Loads the tab-separated Map table into StrucCTblMap records keyed by ID, and can save them back
 * as text. Bytes come either from an earlier PreLoadFileBundle or, inside LoadFromFile, from
 * LoadTableTxt. The second line names the columns; LoadFromFile maps each position to a field and
 * parses one record per non-blank data line. Empty integer cells and unknown columns are
 * remembered so SaveToFile can write them back as they were. Serialize and Deserialize give each
 * record a binary form.
 */
namespace Tableload
{
	using System.IO;
	using System;
	using System.Text;
	using System.Collections.Generic;
	//*****************************Map表的 字段结构

	//<summary>加载的结构赋值</summary>
	[System.Serializable]
	public class StrucCTblMap  //表Map中的一行。tbl数据表   
	{
		/// <summary>
		/// Dictionary key for the record. A row with an empty ID cell gets 0 here, so a second such
		/// row fails as a duplicate.
		/// </summary>
		public int m_nID;
		public string m_strContainer;
		public string m_strName;
		public int m_nType;
		public int m_nSceneID;
		public int m_nGroupID;
		public int m_nPreviousID;
		public int m_nJumpPoint;
		public int m_nIsSub;
		/// <summary>
		/// The two string fields default to "", so SaveToFile can call ToString on them even when a
		/// row lacked those cells.
		/// </summary>
		public StrucCTblMap()  //初始化默认值
		{
			m_nID = 0;
			m_strContainer = "";
			m_strName = "";
			m_nType = 0;
			m_nSceneID = 0;
			m_nGroupID = 0;
			m_nPreviousID = 0;
			m_nJumpPoint = 0;
			m_nIsSub = 0;
		}

		//反序列化
		public void Deserialize(BinaryReader br)
		{
			// The read order must match Serialize exactly: ID, Container, Name, then the six
			// integers.
			m_nID = br.ReadInt32();
			m_strContainer = GameData.DataUtil.ReadString(br);
			m_strName = GameData.DataUtil.ReadString(br);
			m_nType = br.ReadInt32();
			m_nSceneID = br.ReadInt32();
			m_nGroupID = br.ReadInt32();
			m_nPreviousID = br.ReadInt32();
			m_nJumpPoint = br.ReadInt32();
			m_nIsSub = br.ReadInt32();
		}
		//序列化
		public void Serialize(BinaryWriter bw)
		{
			// Each integer is written as four bytes by BinaryWriter. Strings use
			// GameData.DataUtil, matching DataUtil.ReadString in Deserialize.
			bw.Write(this.m_nID);
			GameData.DataUtil.Write(bw, this.m_strContainer);
			GameData.DataUtil.Write(bw, this.m_strName);
			bw.Write(this.m_nType);
			bw.Write(this.m_nSceneID);
			bw.Write(this.m_nGroupID);
			bw.Write(this.m_nPreviousID);
			bw.Write(this.m_nJumpPoint);
			bw.Write(this.m_nIsSub);
		}
	}

	/// <summary>
	/// One loaded Map table. SaveToFile uses the lines, column map and empty-cell marks left by the
	/// last LoadFromFile on this instance.
	/// </summary>
	public class CTblMap
	{
		/// <summary>
		/// Records by ID, added through _AddItem and cleared when a load starts.
		/// </summary>
		public Dictionary<int, StrucCTblMap> m_hTblMap = new Dictionary<int, StrucCTblMap>(); //Map表

		/// <summary>
		/// Set only on a load that reads through LoadTableTxt. Without it, SaveToFile does nothing.
		/// </summary>
		private string filePath;

		/// <summary>
		/// All lines of the file, blank ones included. The first two are copied unchanged into the
		/// saved file.
		/// </summary>
		private List<string> oVecLines;
		public StringBuilder sb;

		/// <summary>
		/// Fetches the bundle bytes asynchronously into textBytes, where the next LoadFromFile
		/// picks them up. The callback is passed m_strFile.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			// The shown m_strFile has no $area$ token, so the area argument leaves the name
			// unchanged.
			string fileName = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
			{
				textBytes = bytes;
				if (callback != null) callback(m_strFile);
			});
		}

		/// <summary>
		/// Returns false if no bytes are available or if an ID repeats. Rows read before the repeat
		/// remain in m_hTblMap.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land") 
		{
			m_hTblMap.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			string fileName = m_strFile.Replace("$area$", area);
			// Only when nothing was preloaded are the bytes read through LoadTableTxt.
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
				// Dropping nine characters turns "gamedata/tbdata/table/map" into path +
				// "tbdata/table/map.txt".
				filePath = path + fileName.Substring(9) + ".txt";
			}
			if (textBytes == null) return false;
			Stream stream = new MemoryStream(textBytes);			
			StreamReader readerCutLine = new StreamReader(stream);			
			string strLine = readerCutLine.ReadLine();			
			oVecLines.Add(strLine);			
			while (strLine != null)			
			{				
				strLine = readerCutLine.ReadLine();				
				// Blank lines are kept so row numbers stay aligned, but no record is parsed from
				// them.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))					
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);				
				if (strLine != null)					
					oVecLines.Add(strLine);			
			}
			readerCutLine.Close();
		
			string[] splits = oVecLines[1].Split('\t');
			// A header whose width differs from keyList only produces a log entry.
			if (splits.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.FileSize, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint i = 0; i < splits.Length; i++)
			{
				var key = splits[i];
				if(!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.FileSize, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, splits[i]));
					// Unknown columns are kept on load and written back on save.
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

			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				var fields = oVecLines[(int)i].Split('\t');
				var tbl = new StrucCTblMap();

				var index = 0;
				foreach (string _str in fields)
				{
					string str = _str;
					// Cells past the header's width are ignored, so a save loses them.
					if (index > anIndex.Count - 1)
					{
						break;
					}
					switch (anIndex[index])
					{
						case "ID":
							// An empty cell stores 0 and adds the column to spaceList, so a save
							// writes it back blank instead of "0".
							if (str.Length > 0)
							{
								// Text that does not parse as an int leaves 0 in the field and
								// logs an error. The record is still kept.
								if (!int.TryParse(str, out tbl.m_nID))
								{
									if(!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
								}
							}
							else
							{
								tbl.m_nID = 0;
								var list = new List<int>();
								// Lookup is by object reference, since StrucCTblMap does not
								// override equality, so each row has its own list.
								if (spaceList.TryGetValue(tbl, out list))
								{
									list.Add(index);
								}
								else
								{
									list = new List<int>();
									list.Add(index);
									spaceList.Add(tbl, list);
								}
							}
							break;

						case "Container":
							// Text cells are kept exactly as read, without trimming.
							if(splits.Length > index)
							{
								tbl.m_strContainer = str;
							}							
							break;

						case "Name":
							if(splits.Length > index)
							{
								tbl.m_strName = str;
							}							
							break;

						case "Type":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out tbl.m_nType))
								{
									if(!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType");
								}
							}
							else
							{
								tbl.m_nType = 0;
								var list = new List<int>();
								if (spaceList.TryGetValue(tbl, out list))
								{
									list.Add(index);
								}
								else
								{
									list = new List<int>();
									list.Add(index);
									spaceList.Add(tbl, list);
								}
							}
							break;

						case "SceneID":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out tbl.m_nSceneID))
								{
									if(!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSceneID");
								}
							}
							else
							{
								tbl.m_nSceneID = 0;
								var list = new List<int>();
								if (spaceList.TryGetValue(tbl, out list))
								{
									list.Add(index);
								}
								else
								{
									list = new List<int>();
									list.Add(index);
									spaceList.Add(tbl, list);
								}
							}
							break;

						case "GroupID":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out tbl.m_nGroupID))
								{
									if(!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGroupID");
								}
							}
							else
							{
								tbl.m_nGroupID = 0;
								var list = new List<int>();
								if (spaceList.TryGetValue(tbl, out list))
								{
									list.Add(index);
								}
								else
								{
									list = new List<int>();
									list.Add(index);
									spaceList.Add(tbl, list);
								}
							}
							break;

						case "PreviousID":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out tbl.m_nPreviousID))
								{
									if(!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPreviousID");
								}
							}
							else
							{
								tbl.m_nPreviousID = 0;
								var list = new List<int>();
								if (spaceList.TryGetValue(tbl, out list))
								{
									list.Add(index);
								}
								else
								{
									list = new List<int>();
									list.Add(index);
									spaceList.Add(tbl, list);
								}
							}
							break;

						case "JumpPoint":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out tbl.m_nJumpPoint))
								{
									if(!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nJumpPoint");
								}
							}
							else
							{
								tbl.m_nJumpPoint = 0;
								var list = new List<int>();
								if (spaceList.TryGetValue(tbl, out list))
								{
									list.Add(index);
								}
								else
								{
									list = new List<int>();
									list.Add(index);
									spaceList.Add(tbl, list);
								}
							}
							break;

						case "IsSub":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out tbl.m_nIsSub))
								{
									if(!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIsSub");
								}
							}
							else
							{
								tbl.m_nIsSub = 0;
								var list = new List<int>();
								if (spaceList.TryGetValue(tbl, out list))
								{
									list.Add(index);
								}
								else
								{
									list = new List<int>();
									list.Add(index);
									spaceList.Add(tbl, list);
								}
							}
							break;

						case "NODEFINE":
							// The full field array is kept so SaveToFile can take each unknown
							// column's cell by position.
							cellList[tbl] = fields;
							break;
					}
					index++;
				}

				// A repeated ID ends the load with false. The bytes are cleared so a retry fetches
				// them again.
				if (!_AddItem(tbl.m_nID, tbl)) { textBytes = null; return false; }

			}//for (i...

			LSLog.Log(LSLogTag.FileSize, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			// Dropping the bytes makes the next load fetch them again rather than reparse this
			// content.
			textBytes = null;
			return true;
		}

		//<summary>直接存盘，会覆盖原来的数据 </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;

			sb = new StringBuilder();
			// Header lines end with Environment.NewLine through AppendLine, while data rows below
			// end with "\r\n".
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			// Each row is rebuilt from current field values. Blank lines in the original file are
			// not kept.
			foreach (var pair in m_hTblMap)
			{
				var tbl = pair.Value;

				List<int> space;
				// Records without a spaceList entry, such as ones added after the load, write
				// every integer column as a number.
				var breakFlag = spaceList.TryGetValue(tbl, out space);
				// The column count and order come from the loaded header in anIndex, not from
				// keyList.
				for (int i = 0, m = anIndex.Count; i < m; i++)
				{
					if (breakFlag && space.Contains(i))
					{
						sb.Append("");
					}
					else
					{
					switch (anIndex[i])
					{
						case "ID":
							sb.Append(tbl.m_nID.ToString());
							break;
						case "Container":
							sb.Append(tbl.m_strContainer.ToString());
							break;
						case "Name":
							sb.Append(tbl.m_strName.ToString());
							break;
						case "Type":
							sb.Append(tbl.m_nType.ToString());
							break;
						case "SceneID":
							sb.Append(tbl.m_nSceneID.ToString());
							break;
						case "GroupID":
							sb.Append(tbl.m_nGroupID.ToString());
							break;
						case "PreviousID":
							sb.Append(tbl.m_nPreviousID.ToString());
							break;
						case "JumpPoint":
							sb.Append(tbl.m_nJumpPoint.ToString());
							break;
						case "IsSub":
							sb.Append(tbl.m_nIsSub.ToString());
							break;
						case "NODEFINE":
							string[] cells;
							// A row shorter than the header leaves this cell empty.
							if (cellList.TryGetValue(tbl, out cells) && i < cells.Length) sb.Append(cells[i]);
							break;
					}
					}
					if (i < anIndex.Count - 1)
						sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}//2层for anIndex.Count...

			}

			
			// Read-only is cleared so the write can go ahead; skipped if filePath does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Overwrites the whole file as UTF-16 little-endian text with a byte-order mark.
			var sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}//SaveToFile()

		public StrucCTblMap Get(int nID)
		{
			if (m_hTblMap.ContainsKey(nID))
				return (StrucCTblMap)m_hTblMap[nID];
			else return null;
		}

		//////******************子函数

		//<summary>加载表格中的一行 并保存到参数对应的列表中</summary>	
		public bool _AddItem(int nID, StrucCTblMap poItem)
		{
			// The first record with an ID is kept, and any later row with the same ID makes the
			// load fail.
			if (Get(nID) != null)
			{
				// The cast to uint prints a negative ID such as -1 as 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));		
				return false;
			}
			else
			{
				m_hTblMap.Add(nID, poItem);//如果没有重复，就添加
				return true;
			}
		}//_AddItem

		/// <summary>
		/// Known column names, in field order. Header names not listed here are treated as
		/// NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>() { "ID", "Container", "Name", "Type", "SceneID", "GroupID", "PreviousID", "JumpPoint", "IsSub", 					};
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each record, the positions of integer cells that were empty in the file.
		/// </summary>
		private Dictionary<StrucCTblMap, List<int>> spaceList = new Dictionary<StrucCTblMap, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblMap, string[]> cellList = new Dictionary<StrucCTblMap, string[]>();

		/// <summary>
		/// Static, so all CTblMap instances share this path. The log messages also use it.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/map";
		/// <summary>
		/// Pending bytes from PreLoadFileBundle or LoadTableTxt. LoadFromFile clears them on
		/// success or on a duplicate ID.
		/// </summary>
		private byte[] textBytes;
		
	}//class CTblMap
}//namespace
