/*
 * Loads the tab-separated JumpPoint table into StrucCTblJumpPoint records keyed by ID, and can
 * write those records back to the text file. PreLoadFileBundle may fetch the bytes ahead of time.
 * LoadFromFile keeps the first two lines as they are and maps each column name on line two to a
 * field. It then fills one record per non-blank data line. Empty integer cells and unknown columns
 * are noted during the load, so SaveToFile can rebuild the file from that state. Each record can
 * also be written and read in binary through Serialize and Deserialize.
 */
namespace Tableload
{
	using System.IO;
	using System;
	using System.Text;
	using System.Collections.Generic;
	//*****************************JumpPoint表的 字段结构

	//<summary>加载的结构赋值</summary>
	[System.Serializable]
	public class StrucCTblJumpPoint  //表JumpPoint中的一行。tbl数据表   
	{
		/// <summary>
		/// Key of the record in m_hTblJumpPoint. An empty ID cell leaves it 0, so two rows with
		/// empty IDs collide as duplicates.
		/// </summary>
		public int m_nID;
		public int m_nTemplateId;
		public string m_strName;
		public string m_strPosition;
		public int m_nJumpType;
		public string m_strDestinationId;
		public int m_nMapID;
		public string m_strTriggerArea;
		public string m_strBornPos;
		public int m_nBornDirection;
		public string m_strDesc1;
		public string m_strDesc2;
		/// <summary>
		/// String fields start as "", so a row with fewer cells than the header still has non-null
		/// values for SaveToFile to append.
		/// </summary>
		public StrucCTblJumpPoint()  //初始化默认值
		{
			m_nID = 0;
			m_nTemplateId = 0;
			m_strName = "";
			m_strPosition = "";
			m_nJumpType = 0;
			m_strDestinationId = "";
			m_nMapID = 0;
			m_strTriggerArea = "";
			m_strBornPos = "";
			m_nBornDirection = 0;
			m_strDesc1 = "";
			m_strDesc2 = "";
		}

		//反序列化
		public void Deserialize(BinaryReader br)
		{
			// Reads the fields in the same order that Serialize writes them. Changing only one of
			// the two orders makes every later field misread.
			m_nID = br.ReadInt32();
			m_nTemplateId = br.ReadInt32();
			m_strName = GameData.DataUtil.ReadString(br);
			m_strPosition = GameData.DataUtil.ReadString(br);
			m_nJumpType = br.ReadInt32();
			m_strDestinationId = GameData.DataUtil.ReadString(br);
			m_nMapID = br.ReadInt32();
			m_strTriggerArea = GameData.DataUtil.ReadString(br);
			m_strBornPos = GameData.DataUtil.ReadString(br);
			m_nBornDirection = br.ReadInt32();
			m_strDesc1 = GameData.DataUtil.ReadString(br);
			m_strDesc2 = GameData.DataUtil.ReadString(br);
		}
		//序列化
		public void Serialize(BinaryWriter bw)
		{
			// Integers go out through BinaryWriter.Write(int) as four bytes each. Strings go
			// through GameData.DataUtil, so Deserialize can read them back with
			// DataUtil.ReadString.
			bw.Write(this.m_nID);
			bw.Write(this.m_nTemplateId);
			GameData.DataUtil.Write(bw, this.m_strName);
			GameData.DataUtil.Write(bw, this.m_strPosition);
			bw.Write(this.m_nJumpType);
			GameData.DataUtil.Write(bw, this.m_strDestinationId);
			bw.Write(this.m_nMapID);
			GameData.DataUtil.Write(bw, this.m_strTriggerArea);
			GameData.DataUtil.Write(bw, this.m_strBornPos);
			bw.Write(this.m_nBornDirection);
			GameData.DataUtil.Write(bw, this.m_strDesc1);
			GameData.DataUtil.Write(bw, this.m_strDesc2);
		}
	}

	/// <summary>
	/// Holds one loaded JumpPoint table. SaveToFile depends on the state that LoadFromFile leaves
	/// on the same instance.
	/// </summary>
	public class CTblJumpPoint
	{
		/// <summary>
		/// Records by ID. They are filled through _AddItem and cleared at the start of every
		/// LoadFromFile.
		/// </summary>
		public Dictionary<int, StrucCTblJumpPoint> m_hTblJumpPoint = new Dictionary<int, StrucCTblJumpPoint>(); //JumpPoint表

		/// <summary>
		/// Target of SaveToFile. It is set only when LoadFromFile reads through LoadTableTxt, not
		/// when it uses preloaded bytes.
		/// </summary>
		private string filePath;

		private List<string> oVecLines;
		public StringBuilder sb;

		/// <summary>
		/// Starts an asynchronous bundle load. When it completes, the bytes wait in textBytes for
		/// the next LoadFromFile, and callback receives m_strFile rather than the area-substituted
		/// name.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			// The shown m_strFile has no $area$ token, so fileName equals m_strFile whatever area
			// is passed.
			string fileName = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
			{
				textBytes = bytes;
				if (callback != null) callback(m_strFile);
			});
		}

		/// <summary>
		/// Returns false when no bytes are obtained or when an ID repeats. On a repeat, the records
		/// added before it stay in m_hTblJumpPoint.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land") 
		{
			m_hTblJumpPoint.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			string fileName = m_strFile.Replace("$area$", area);
			// Preloaded bytes take precedence. Only without them is the table read from path
			// through LoadTableTxt.
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
				// Substring(9) drops the first nine characters. For example,
				// "gamedata/tbdata/table/town_jump_point" gives path +
				// "tbdata/table/town_jump_point.txt".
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
				// Blank lines are logged but still kept, so row numbers in later messages match
				// the file. The data-row loop skips them.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))					
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);				
				if (strLine != null)					
					oVecLines.Add(strLine);			
			}
			readerCutLine.Close();
		
			string[] splits = oVecLines[1].Split('\t');
			// A column count that differs from keyList is only logged, and loading continues with
			// the names found.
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
					// Columns not known to keyList are mapped to NODEFINE, so their cells are
					// kept on load and written back on save.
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
				var tbl = new StrucCTblJumpPoint();

				var index = 0;
				foreach (string _str in fields)
				{
					string str = _str;
					// Cells beyond the last header column are dropped, so SaveToFile does not
					// write them back.
					if (index > anIndex.Count - 1)
					{
						break;
					}
					switch (anIndex[index])
					{
						case "ID":
							// An empty integer cell becomes 0, and its column is remembered in
							// spaceList, so SaveToFile writes it back empty rather than as 0.
							if (str.Length > 0)
							{
								// On a parse failure, TryParse leaves the field at 0 and the error
								// is logged. The row is still added, and a save writes "0" in that
								// cell.
								if (!int.TryParse(str, out tbl.m_nID))
								{
									if(!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
								}
							}
							else
							{
								tbl.m_nID = 0;
								// spaceList is keyed by the record object itself.
								// StrucCTblJumpPoint does not override equality, so each row gets
								// its own entry.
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

						case "TemplateId":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out tbl.m_nTemplateId))
								{
									if(!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTemplateId");
								}
							}
							else
							{
								tbl.m_nTemplateId = 0;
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

						case "Name":
							if(splits.Length > index)
							{
								tbl.m_strName = str;
							}							
							break;

						case "Position":
							if(splits.Length > index)
							{
								tbl.m_strPosition = str;
							}							
							break;

						case "JumpType":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out tbl.m_nJumpType))
								{
									if(!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nJumpType");
								}
							}
							else
							{
								tbl.m_nJumpType = 0;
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

						case "DestinationId":
							if(splits.Length > index)
							{
								tbl.m_strDestinationId = str;
							}							
							break;

						case "MapID":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out tbl.m_nMapID))
								{
									if(!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMapID");
								}
							}
							else
							{
								tbl.m_nMapID = 0;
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

						case "TriggerArea":
							if(splits.Length > index)
							{
								tbl.m_strTriggerArea = str;
							}							
							break;

						case "BornPos":
							if(splits.Length > index)
							{
								tbl.m_strBornPos = str;
							}							
							break;

						case "BornDirection":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out tbl.m_nBornDirection))
								{
									if(!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBornDirection");
								}
							}
							else
							{
								tbl.m_nBornDirection = 0;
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

						case "Desc1":
							if(splits.Length > index)
							{
								tbl.m_strDesc1 = str;
							}							
							break;

						case "Desc2":
							if(splits.Length > index)
							{
								tbl.m_strDesc2 = str;
							}							
							break;

						case "NODEFINE":
							// The whole split row is stored, not just this cell, so SaveToFile can
							// pick each NODEFINE cell by its column index.
							cellList[tbl] = fields;
							break;
					}
					index++;
				}

				if (!_AddItem(tbl.m_nID, tbl))
				{
					// The bytes are dropped on failure too, so a retry reads fresh data.
					textBytes = null;
					return false;
				}

			}//for (i...

			LSLog.Log(LSLogTag.FileSize, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			// Clearing textBytes makes the next LoadFromFile fetch bytes again instead of
			// reparsing this content.
			textBytes = null;
			return true;
		}

		//<summary>直接存盘，会覆盖原来的数据 </summary>
		public void SaveToFile()
		{
			// Nothing is written unless an earlier LoadTableTxt load set filePath.
			if (string.IsNullOrEmpty(filePath)) return;

			sb = new StringBuilder();
			// The two header lines are copied as loaded. AppendLine ends them with
			// Environment.NewLine, while data rows end with "\r\n".
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			// Rows are rebuilt from the current field values, so edits to records are saved. Blank
			// lines from the original file are not reproduced.
			foreach (var pair in m_hTblJumpPoint)
			{
				var tbl = pair.Value;

				List<int> space;
				// A record added after loading has no spaceList or cellList entry. All of its
				// integer columns are written as numbers, and its NODEFINE cells are left empty.
				var breakFlag = spaceList.TryGetValue(tbl, out space);
				// Columns follow the loaded header in anIndex, not keyList, so the saved file
				// keeps the file's own column order and count.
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
						case "TemplateId":
							sb.Append(tbl.m_nTemplateId.ToString());
							break;
						case "Name":
							sb.Append(tbl.m_strName.ToString());
							break;
						case "Position":
							sb.Append(tbl.m_strPosition.ToString());
							break;
						case "JumpType":
							sb.Append(tbl.m_nJumpType.ToString());
							break;
						case "DestinationId":
							sb.Append(tbl.m_strDestinationId.ToString());
							break;
						case "MapID":
							sb.Append(tbl.m_nMapID.ToString());
							break;
						case "TriggerArea":
							sb.Append(tbl.m_strTriggerArea.ToString());
							break;
						case "BornPos":
							sb.Append(tbl.m_strBornPos.ToString());
							break;
						case "BornDirection":
							sb.Append(tbl.m_nBornDirection.ToString());
							break;
						case "Desc1":
							sb.Append(tbl.m_strDesc1.ToString());
							break;
						case "Desc2":
							sb.Append(tbl.m_strDesc2.ToString());
							break;
						case "NODEFINE":
							string[] cells;
							// The i < cells.Length check leaves the cell empty when the row was
							// shorter than the header.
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

			
			// Clears read-only so the writer can overwrite. Skipped if the file does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// With append set to false, the whole file is replaced, written as UTF-16
			// little-endian text with a byte-order mark.
			var sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}//SaveToFile()

		public StrucCTblJumpPoint Get(int nID)
		{
			if (m_hTblJumpPoint.ContainsKey(nID))
				return (StrucCTblJumpPoint)m_hTblJumpPoint[nID];
			else return null;
		}

		//////******************子函数

		//<summary>加载表格中的一行 并保存到参数对应的列表中</summary>	
		public bool _AddItem(int nID, StrucCTblJumpPoint poItem)
		{
			// The Get check means the first row with a given ID wins, and the load fails at the
			// second.
			if (Get(nID) != null)
			{
				// The ID is cast to uint for the message, so -1 appears as 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));		
				return false;
			}
			else
			{
				m_hTblJumpPoint.Add(nID, poItem);//如果没有重复，就添加
				return true;
			}
		}//_AddItem

		/// <summary>
		/// Column names this class knows, in the same order as the record fields. Any other header
		/// name becomes NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>() { "ID", "TemplateId", "Name", "Position", "JumpType", "DestinationId", "MapID", "TriggerArea", "BornPos", "BornDirection", "Desc1", "Desc2", 					};
		/// <summary>
		/// Maps each column position in the loaded header to a keyList name or NODEFINE.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		private Dictionary<StrucCTblJumpPoint, List<int>> spaceList = new Dictionary<StrucCTblJumpPoint, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblJumpPoint, string[]> cellList = new Dictionary<StrucCTblJumpPoint, string[]>();

		/// <summary>
		/// This is static, so every CTblJumpPoint instance shares one path, which is also used in
		/// log messages.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/town_jump_point";
		/// <summary>
		/// Bytes waiting to be parsed. PreLoadFileBundle or LoadTableTxt sets them, and
		/// LoadFromFile clears them on success or on a duplicate ID.
		/// </summary>
		private byte[] textBytes;
		
	}//class CTblJumpPoint
}//namespace
