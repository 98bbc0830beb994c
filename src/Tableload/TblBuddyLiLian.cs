/*
 * Loads the buddylilian tab-separated table into lists of StrucCTblBuddyLiLian grouped by BuddyId,
 * and can write the table back to a text file. PreLoadFileBundle can fetch the bytes ahead of
 * time; otherwise LoadFromFile reads them through tablemgr. LoadFromFile maps each header column
 * to a field by name, parses rows from the third line on and hands each row to _AddItem, which
 * files rows with a blank or 0 BuddyId under the previous row's id. The load keeps the two header
 * lines, the positions of blank numeric cells and the raw cells of rows with unknown columns, so
 * SaveToFile can rebuild the file in its loaded layout. StrucCTblBuddyLiLian also reads and writes
 * itself in a fixed binary field order.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
	/// <summary>
	/// One table row. The class does not override equality, so the CTblBuddyLiLian dictionaries
	/// keyed on it tell rows apart by reference, not by content.
	/// </summary>
	[System.Serializable]
	public class StrucCTblBuddyLiLian
	{
		//伙伴id
		public Int32 m_nBuddyId;
		public Int32 m_nID;
		//状态
		public Int32 m_nState;
		//加成属性类型
		public String m_strAttr;
		//消耗
		public String m_strConsume;
		//名称
		public String m_strName;
		//图标
		public String m_strICON;
		//数量
		public Int32 m_nLimit;
		//对一个特定神宠，要文本提示玩家怎么获得（自动 打斗脚本判定需要注意）
		public Int32 m_nPos;

		public StrucCTblBuddyLiLian()
		{
			m_nBuddyId = 0;
			m_nID = 0;
			m_nState = 0;
			m_strAttr = "";
			m_strConsume = "";
			m_strName = "";
			m_strICON = "";
			m_nLimit = 0;
			m_nPos = 0;
		}

		/// <summary>
		/// Reads fields in the same order Serialize writes them; changing one method without the
		/// other shifts every later field.
		/// </summary>
		public void Deserialize(System.IO.BinaryReader br)
		{
			this.m_nBuddyId = br.ReadInt32();
			this.m_nID = br.ReadInt32();
			this.m_nState = br.ReadInt32();
			this.m_strAttr = GameData.DataUtil.ReadString(br);
			this.m_strConsume = GameData.DataUtil.ReadString(br);
			this.m_strName = GameData.DataUtil.ReadString(br);
			this.m_strICON = GameData.DataUtil.ReadString(br);
			this.m_nLimit = br.ReadInt32();
			this.m_nPos = br.ReadInt32();
		}

		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nBuddyId);
			bw.Write(m_nID);
			bw.Write(m_nState);
			GameData.DataUtil.Write(bw, m_strAttr);
			GameData.DataUtil.Write(bw, m_strConsume);
			GameData.DataUtil.Write(bw, m_strName);
			GameData.DataUtil.Write(bw, m_strICON);
			bw.Write(m_nLimit);
			bw.Write(m_nPos);
		}
	}

	public class CTblBuddyLiLian
	{
		//索引
		public Dictionary<Int32,List<StrucCTblBuddyLiLian>> m_hTblBuddyLiLian = new Dictionary<Int32, List<StrucCTblBuddyLiLian>>();
		/// <summary>
		/// Maps a column position in the header line to a field name, or to NODEFINE for a header
		/// this class does not know. It is rebuilt on each load, and SaveToFile walks it to emit
		/// columns in file order.
		/// </summary>
		private Dictionary<Int32, String> anIndex = new Dictionary<Int32, String>();
		/// <summary>
		/// Holds, per row, the positions of numeric cells that were empty, so SaveToFile writes
		/// them back empty rather than as 0.
		/// </summary>
		private Dictionary<StrucCTblBuddyLiLian, List<Int32>> spaceList = new Dictionary<StrucCTblBuddyLiLian, List<Int32>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblBuddyLiLian, string[]> cellList = new Dictionary<StrucCTblBuddyLiLian, string[]>();

		//文件目录和名称
		public static String m_strFile = "gamedata/tbdata/table/buddylilian";

		//记录列的键, 替代string.Trim(), 因为在手机上gc量太大.
		public List<String> keyList = new List<String>()
		{
			 "BuddyId" , "ID" , "State" , "Attr" , "Consume" , "Name" , "ICON" , "Limit" , "Pos" 
		};

		//索引键数据,仅在加载配置表时使用
		public static Int32 m_nLastKey = 0;

		/// <summary>
		/// Disk path used by SaveToFile. It is assigned only when LoadFromFile reads the text
		/// itself; for example, path "" gives "tbdata/table/buddylilian.txt".
		/// </summary>
		private string filePath;
		/// <summary>
		/// Holds every line of the last loaded text, blank ones included. oVecLines[0] and
		/// oVecLines[1] are the header lines that SaveToFile copies back.
		/// </summary>
		private List<string> oVecLines = null;
		/// <summary>
		/// Holds the text built by the last SaveToFile.
		/// </summary>
		public System.Text.StringBuilder sb;
		/// <summary>
		/// Bytes waiting to be parsed, filled by PreLoadFileBundle's callback or by LoadFromFile.
		/// LoadFromFile clears them after parsing, whether it succeeds or fails, so the next load
		/// fetches them again.
		/// </summary>
		private byte[] textBytes;

		/// <summary>
		/// Starts an asynchronous bundle load. On completion the bytes are kept for the next
		/// LoadFromFile, and callback receives m_strFile. path is not used, and since m_strFile has
		/// no $area$ token, the file name is m_strFile itself.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			var file = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, bytes => {textBytes = bytes; if (callback != null) callback(m_strFile); });
		}

		//读取文件
		public Boolean LoadFromFile(string path = "", string area = "land")
		{
			// A reload starts from empty maps, the column index included.
			m_hTblBuddyLiLian.Clear();
			anIndex.Clear();
			// Resetting the static last key stops a blank BuddyId in the first data row from
			// joining a group left over from an earlier load.
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			var file = m_strFile.Replace("$area$", area);
			// When PreLoadFileBundle already supplied the bytes, this branch is skipped and
			// filePath keeps its earlier value. That value is null before any disk load, which
			// makes SaveToFile return at once.
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// Substring(9) drops the leading "gamedata/" from the table name before the path
				// and ".txt" are added.
				filePath = path + file.Substring(9) + ".txt";
			}
			if (textBytes == null) return false;

			Stream fs = new MemoryStream(textBytes);
			StreamReader f = new StreamReader(fs);

			// Blank lines are logged with their 1-based row but still kept, so oVecLines indexes
			// match file rows; the row loop skips them later.
			string oStrLine = f.ReadLine();
			oVecLines.Add(oStrLine);

			while (oStrLine != null)
			{
				oStrLine = f.ReadLine();
				if (oStrLine != null && string.IsNullOrEmpty(oStrLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (oStrLine != null) oVecLines.Add(oStrLine);
			}

			f.Close();
			// oVecLines[1] holds the column names, so the text needs at least two lines.
			// oVecLines[0] is never parsed, only copied back on save.
			string[] oLineInfo = oVecLines[1].Split('\t');

			// A column count that differs from keyList is only logged. Columns are matched by name
			// below, so a different order or extra columns still load.
			if (oLineInfo.Length != this.keyList.Count)
			{
				LSLog.Log(LSLogTag.ConfigLoad, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			//一般而言，配置表被修改后，列会增加
			//检查表头，安插索引
			//遍历需要支持 端游配置表 的不同顺序。
			for (uint j = 0; j < oLineInfo.Length; ++j)
			{
				//oLineInfo是表中的各列名
				var key = oLineInfo[j];
				if (!this.keyList.Contains(key))
				{
					//源文件在keyList中没有,打印告警
					LSLog.Log(LSLogTag.ConfigLoad,
						string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
							m_strFile,
							oLineInfo[j]));
					// Cells under this column are kept on load and written back on save.
					key = "NODEFINE";
				}
				if (anIndex.ContainsKey((int)j))
				{
					anIndex[(int)j] = key;
				}
				else
				{
					anIndex.Add((int)j,key);
				}
			}

			// Data starts at oVecLines[2]; i + 1 in the error messages is the 1-based file row.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] oLineInfo2 = oVecLines[(int)i].Split('\t');
				StrucCTblBuddyLiLian poItem = new StrucCTblBuddyLiLian();

				for (int j = 0,count = oLineInfo2.Length ; j < count ; ++j)
				{
					var v = oLineInfo2[j];

					// Cells past the header's column count are dropped. Every other cell goes to
					// the field its header names, so if a header name repeats, the rightmost cell
					// of the row wins.
					if (j > anIndex.Count - 1)
					{
						//一般是配置文件的列数和应用的不一致导致的
					}
					else switch (anIndex[j])
					{
						case "BuddyId":
							// A non-numeric cell is logged and TryParse leaves the field at 0. An
							// empty cell also gives 0, but its column is recorded in spaceList so
							// the save restores the blank. Every integer column follows this
							// pattern.
							if (v.Length > 0)
							{
								if (!Int32.TryParse(v, out poItem.m_nBuddyId))
								{ if (!string.IsNullOrEmpty(v)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nBuddyId"); }
							}
							else
							{
								// A blank BuddyId stays 0, which makes _AddItem put this row into
								// the previous row's group.
								poItem.m_nBuddyId = 0;
								List<Int32> aList;
								if (spaceList.TryGetValue(poItem, out aList)) { aList.Add(j); }
								else { aList = new List<Int32>(); aList.Add(j); spaceList.Add(poItem, aList); }
							}
							break;
						case "ID":
							if (v.Length > 0)
							{
								if (!Int32.TryParse(v, out poItem.m_nID))
								{ if (!string.IsNullOrEmpty(v)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nID"); }
							}
							else
							{
								poItem.m_nID = 0;
								List<Int32> aList;
								if (spaceList.TryGetValue(poItem, out aList)) { aList.Add(j); }
								else { aList = new List<Int32>(); aList.Add(j); spaceList.Add(poItem, aList); }
							}
							break;
						case "State":
							if (v.Length > 0)
							{
								if (!Int32.TryParse(v, out poItem.m_nState))
								{ if (!string.IsNullOrEmpty(v)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nState"); }
							}
							else
							{
								poItem.m_nState = 0;
								List<Int32> aList;
								if (spaceList.TryGetValue(poItem, out aList)) { aList.Add(j); }
								else { aList = new List<Int32>(); aList.Add(j); spaceList.Add(poItem, aList); }
							}
							break;
						case "Attr":
							// String cells are copied verbatim, so an empty cell gives "".
							if (oLineInfo.Length > j)
							{
								poItem.m_strAttr = (v);
							}
							break;
						case "Consume":
							if (oLineInfo.Length > j)
							{
								poItem.m_strConsume = (v);
							}
							break;
						case "Name":
							if (oLineInfo.Length > j)
							{
								poItem.m_strName = (v);
							}
							break;
						case "ICON":
							if (oLineInfo.Length > j)
							{
								poItem.m_strICON = (v);
							}
							break;
						case "Limit":
							if (v.Length > 0)
							{
								if (!Int32.TryParse(v, out poItem.m_nLimit))
								{ if (!string.IsNullOrEmpty(v)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nLimit"); }
							}
							else
							{
								poItem.m_nLimit = 0;
								List<Int32> aList;
								if (spaceList.TryGetValue(poItem, out aList)) { aList.Add(j); }
								else { aList = new List<Int32>(); aList.Add(j); spaceList.Add(poItem, aList); }
							}
							break;
						case "Pos":
							if (v.Length > 0)
							{
								if (!Int32.TryParse(v, out poItem.m_nPos))
								{ if (!string.IsNullOrEmpty(v)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nPos"); }
							}
							else
							{
								poItem.m_nPos = 0;
								List<Int32> aList;
								if (spaceList.TryGetValue(poItem, out aList)) { aList.Add(j); }
								else { aList = new List<Int32>(); aList.Add(j); spaceList.Add(poItem, aList); }
							}
							break;
						case "NODEFINE":
							// The whole row is kept, not just this cell; SaveToFile picks cells[j]
							// for each NODEFINE position.
							cellList[poItem] = oLineInfo2;
							break;
					}
				}

				// A failed add ends the load with the rows added so far still in
				// m_hTblBuddyLiLian, and drops the bytes so a retry fetches them again.
				if (!_AddItem(poItem.m_nBuddyId, poItem)) { textBytes = null; return false; }
			}

			LSLog.Log(LSLogTag.ConfigLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}

		/// <summary>
		/// Rebuilds the text from the kept header lines and the parsed rows in anIndex column
		/// order, then overwrites filePath as UTF-16 (Encoding.Unicode). It needs a prior
		/// LoadFromFile, since oVecLines and anIndex come from it.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;

			sb = new System.Text.StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			System.IO.StreamWriter sw = null;

			// Each group's list starts with its head row, the one that carried the id; the rows
			// after it joined through a 0 or blank key.
			foreach (KeyValuePair<Int32, List<StrucCTblBuddyLiLian>> kp in m_hTblBuddyLiLian)
			{
				for (int i = 0; i < kp.Value.Count; i++)
				{
					StrucCTblBuddyLiLian poItem = kp.Value[i];

					List<Int32> aList;
					bool hasSpace = spaceList.TryGetValue(poItem, out aList);

					for (int j = 0, count = anIndex.Count; j < count; ++j)
					{
						// Recorded blank cells are written empty, except the first column of a
						// group's head row, whose key is always written.
						if ((i != 0 || j != 0) && hasSpace && aList.Contains(j))
						{
						sb.Append("");
						}
						else switch (anIndex[j])
						{
							case "BuddyId":
								// Only the head row gets the BuddyId. For example, rows "5 …" and
								// " …" load as one group of 5, and on save the second row's key
								// cell is written "" again, so it reloads into the same group.
								if (i == 0) sb.Append(poItem.m_nBuddyId.ToString());
								else sb.Append("");
								break;
							case "ID":
								sb.Append(poItem.m_nID.ToString());
								break;
							case "State":
								sb.Append(poItem.m_nState.ToString());
								break;
							case "Attr":
								sb.Append(poItem.m_strAttr.ToString());
								break;
							case "Consume":
								sb.Append(poItem.m_strConsume.ToString());
								break;
							case "Name":
								sb.Append(poItem.m_strName.ToString());
								break;
							case "ICON":
								sb.Append(poItem.m_strICON.ToString());
								break;
							case "Limit":
								sb.Append(poItem.m_nLimit.ToString());
								break;
							case "Pos":
								sb.Append(poItem.m_nPos.ToString());
								break;
							case "NODEFINE":
								string[] cells;
								// Rows without kept cells, or with fewer cells than the header,
								// get an empty cell at this position.
								if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
								break;
						}

						// Cells are tab-separated and every data row ends with \r\n, while the two
						// header lines end with AppendLine's newline.
						if (j < anIndex.Count - 1) sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
				}
			}

			// Setting the attributes to Normal clears a read-only flag, so the overwrite below can
			// open the file.
			if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
			sw = new System.IO.StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}

		/// <summary>
		/// Returns the stored group list itself, not a copy, or null for an unknown id, so adding
		/// to the returned list changes the table.
		/// </summary>
		public List<StrucCTblBuddyLiLian> Get(Int32 nBuddyId)
		{
			if (m_hTblBuddyLiLian.ContainsKey(nBuddyId)) return m_hTblBuddyLiLian[nBuddyId];
			else return null;
		}

		/// <summary>
		/// A non-zero id starts a new group and becomes the last key. A second row with the same
		/// non-zero id that is not a blank continuation fails the whole load.
		/// </summary>
		public Boolean _AddItem(Int32 nBuddyId,StrucCTblBuddyLiLian poItem)
		{
			// An id of 0, whether blank or parsed as 0, means "same id as the previous row".
			// m_nLastKey is static and is reset by LoadFromFile.
			if(nBuddyId == 0)
			{
				//如果第一列为空，代表key和上一有相同值。
				nBuddyId = m_nLastKey;
				// This happens only before any group exists, that is, when the first data row has
				// a blank or 0 BuddyId.
				if (nBuddyId == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				// The row gets the group's id in memory. Get cannot return null here, because
				// m_nLastKey is set only right after its group is added.
				poItem.m_nBuddyId = nBuddyId ;
				this.Get(nBuddyId).Add(poItem);
				return true;
			}
			else
			{
				if (Get(nBuddyId) != null)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, nBuddyId:{1} is repeated!", m_strFile, nBuddyId));
					return false;
				}
				List<StrucCTblBuddyLiLian> list = new List<StrucCTblBuddyLiLian>();
				list.Add(poItem);
				m_hTblBuddyLiLian.Add(nBuddyId,list);
				m_nLastKey = nBuddyId;
				return true;
			}
		}
	}
}
