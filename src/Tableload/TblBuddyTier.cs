/*
 * Loads the buddytier tab-separated table into StrucCTblBuddyTier rows keyed by TierID, one row
 * per id, and can write the table back to a text file. The bytes come from PreLoadFileBundle's
 * asynchronous load or, when none are waiting, from tablemgr inside LoadFromFile. LoadFromFile
 * matches header columns to fields by name, parses rows from the third line on and adds each row
 * through _AddItem. The kept header lines, the positions of blank numeric cells and the raw cells
 * of rows with unknown columns let SaveToFile rebuild the file in its loaded column order.
 * StrucCTblBuddyTier also has a fixed-order binary form.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
	/// <summary>
	/// One tier row. Equality is by reference, and that reference is what spaceList and cellList
	/// are keyed on.
	/// </summary>
	[System.Serializable]
	public class StrucCTblBuddyTier
	{
		//品级
		public Int32 m_nTierID;
		//此品级下的最大等级
		public Int32 m_nMaxLevel;
		//此品级法宝可用的玩家等级限制
		public Int32 m_nPlayerLevelLimit;
		//品级下的可用属性<属性id，系数百分比>
		public String m_strAttrRatio;
		//提升材料，数值（银币）
		public Int32 m_nNeedMoney;
		//金
		public String m_strNeedItemMetal;
		//木
		public String m_strNeedItemWood;
		//水
		public String m_strNeedItemWater;
		//火
		public String m_strNeedItemFire;
		//土
		public String m_strNeedItemEarth;

		public StrucCTblBuddyTier()
		{
			m_nTierID = 0;
			m_nMaxLevel = 0;
			m_nPlayerLevelLimit = 0;
			m_strAttrRatio = "";
			m_nNeedMoney = 0;
			m_strNeedItemMetal = "";
			m_strNeedItemWood = "";
			m_strNeedItemWater = "";
			m_strNeedItemFire = "";
			m_strNeedItemEarth = "";
		}

		/// <summary>
		/// Field order must match Serialize exactly: three ints, a string, an int, then five
		/// strings.
		/// </summary>
		public void Deserialize(System.IO.BinaryReader br)
		{
			this.m_nTierID = br.ReadInt32();
			this.m_nMaxLevel = br.ReadInt32();
			this.m_nPlayerLevelLimit = br.ReadInt32();
			this.m_strAttrRatio = GameData.DataUtil.ReadString(br);
			this.m_nNeedMoney = br.ReadInt32();
			this.m_strNeedItemMetal = GameData.DataUtil.ReadString(br);
			this.m_strNeedItemWood = GameData.DataUtil.ReadString(br);
			this.m_strNeedItemWater = GameData.DataUtil.ReadString(br);
			this.m_strNeedItemFire = GameData.DataUtil.ReadString(br);
			this.m_strNeedItemEarth = GameData.DataUtil.ReadString(br);
		}

		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nTierID);
			bw.Write(m_nMaxLevel);
			bw.Write(m_nPlayerLevelLimit);
			GameData.DataUtil.Write(bw, m_strAttrRatio);
			bw.Write(m_nNeedMoney);
			GameData.DataUtil.Write(bw, m_strNeedItemMetal);
			GameData.DataUtil.Write(bw, m_strNeedItemWood);
			GameData.DataUtil.Write(bw, m_strNeedItemWater);
			GameData.DataUtil.Write(bw, m_strNeedItemFire);
			GameData.DataUtil.Write(bw, m_strNeedItemEarth);
		}
	}

	public class CTblBuddyTier
	{
		//索引
		public Dictionary<Int32,StrucCTblBuddyTier> m_hTblBuddyTier = new Dictionary<Int32, StrucCTblBuddyTier>();
		/// <summary>
		/// Maps a header column position to a field name, or to NODEFINE for unknown headers.
		/// SaveToFile uses it to write the columns in the loaded order.
		/// </summary>
		private Dictionary<Int32, String> anIndex = new Dictionary<Int32, String>();
		/// <summary>
		/// Holds, per row, the positions of numeric cells that were empty, so SaveToFile writes
		/// blanks there instead of 0.
		/// </summary>
		private Dictionary<StrucCTblBuddyTier, List<Int32>> spaceList = new Dictionary<StrucCTblBuddyTier, List<Int32>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblBuddyTier, string[]> cellList = new Dictionary<StrucCTblBuddyTier, string[]>();

		//文件目录和名称
		public static String m_strFile = "gamedata/tbdata/table/buddytier";

		//记录列的键, 替代string.Trim(), 因为在手机上gc量太大.
		public List<String> keyList = new List<String>()
		{
			 "TierID" , "MaxLevel" , "PlayerLevelLimit" , "AttrRatio" , "NeedMoney" , "NeedItemMetal" , "NeedItemWood" , "NeedItemWater" , "NeedItemFire" , "NeedItemEarth" 
		};

		/// <summary>
		/// Target of SaveToFile. It is set only when LoadFromFile reads the text through
		/// tableHelper, and stays null before that, which makes SaveToFile return at once.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Holds all lines of the last loaded text, blanks included, so indexes follow file rows;
		/// the first two entries are the header lines.
		/// </summary>
		private List<string> oVecLines = null;
		public System.Text.StringBuilder sb;
		/// <summary>
		/// Holds bytes from PreLoadFileBundle or LoadFromFile until the next parse; they are
		/// cleared after every parse.
		/// </summary>
		private byte[] textBytes;

		/// <summary>
		/// The callback receives m_strFile once the bytes arrive. path is ignored, and area changes
		/// nothing because m_strFile holds no $area$ token.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			var file = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, bytes => {textBytes = bytes; if (callback != null) callback(m_strFile); });
		}

		//读取文件
		public Boolean LoadFromFile(string path = "", string area = "land")
		{
			// Every map is emptied so a reload does not mix in rows or column positions from the
			// previous text.
			m_hTblBuddyTier.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			var file = m_strFile.Replace("$area$", area);
			// The text is read directly only when no preloaded bytes are waiting.
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// Dropping the first nine characters removes "gamedata/", so path "" gives
				// "tbdata/table/buddytier.txt".
				filePath = path + file.Substring(9) + ".txt";
			}
			if (textBytes == null) return false;

			Stream fs = new MemoryStream(textBytes);
			StreamReader f = new StreamReader(fs);

			// Empty lines are logged with their 1-based row but kept, and the row loop skips them.
			string oStrLine = f.ReadLine();
			oVecLines.Add(oStrLine);

			while (oStrLine != null)
			{
				oStrLine = f.ReadLine();
				if (oStrLine != null && string.IsNullOrEmpty(oStrLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (oStrLine != null) oVecLines.Add(oStrLine);
			}

			f.Close();
			// The column names are in oVecLines[1], so the text must have at least two lines.
			string[] oLineInfo = oVecLines[1].Split('\t');

			// A mismatch with keyList is only logged; fields are then matched by header name, so
			// reordered or added columns still load.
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

			// Data rows begin at oVecLines[2]; the i + 1 in the messages is the row number as
			// counted in the file.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] oLineInfo2 = oVecLines[(int)i].Split('\t');
				StrucCTblBuddyTier poItem = new StrucCTblBuddyTier();

				for (int j = 0,count = oLineInfo2.Length ; j < count ; ++j)
				{
					var v = oLineInfo2[j];

					// Cells beyond the header's width are ignored. If a header name appears twice,
					// the later cell overwrites the earlier one.
					if (j > anIndex.Count - 1)
					{
						//一般是配置文件的列数和应用的不一致导致的
					}
					else switch (anIndex[j])
					{
						case "TierID":
							if (v.Length > 0)
							{
								// An unparsable cell is logged and TryParse sets the field to 0.
								// An empty cell also gives 0 and is recorded in spaceList, so the
								// save writes it back empty. Each integer column uses this
								// pattern.
								if (!Int32.TryParse(v, out poItem.m_nTierID))
								{ if (!string.IsNullOrEmpty(v)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nTierID"); }
							}
							else
							{
								// An empty TierID becomes 0, which is an ordinary key: the first
								// such row is stored under 0, and a second one fails as a repeat.
								poItem.m_nTierID = 0;
								List<Int32> aList;
								if (spaceList.TryGetValue(poItem, out aList)) { aList.Add(j); }
								else { aList = new List<Int32>(); aList.Add(j); spaceList.Add(poItem, aList); }
							}
							break;
						case "MaxLevel":
							if (v.Length > 0)
							{
								if (!Int32.TryParse(v, out poItem.m_nMaxLevel))
								{ if (!string.IsNullOrEmpty(v)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nMaxLevel"); }
							}
							else
							{
								poItem.m_nMaxLevel = 0;
								List<Int32> aList;
								if (spaceList.TryGetValue(poItem, out aList)) { aList.Add(j); }
								else { aList = new List<Int32>(); aList.Add(j); spaceList.Add(poItem, aList); }
							}
							break;
						case "PlayerLevelLimit":
							if (v.Length > 0)
							{
								if (!Int32.TryParse(v, out poItem.m_nPlayerLevelLimit))
								{ if (!string.IsNullOrEmpty(v)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nPlayerLevelLimit"); }
							}
							else
							{
								poItem.m_nPlayerLevelLimit = 0;
								List<Int32> aList;
								if (spaceList.TryGetValue(poItem, out aList)) { aList.Add(j); }
								else { aList = new List<Int32>(); aList.Add(j); spaceList.Add(poItem, aList); }
							}
							break;
						case "AttrRatio":
							// String cells are stored exactly as read, and an empty cell gives "".
							if (oLineInfo.Length > j)
							{
								poItem.m_strAttrRatio = (v);
							}
							break;
						case "NeedMoney":
							if (v.Length > 0)
							{
								if (!Int32.TryParse(v, out poItem.m_nNeedMoney))
								{ if (!string.IsNullOrEmpty(v)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nNeedMoney"); }
							}
							else
							{
								poItem.m_nNeedMoney = 0;
								List<Int32> aList;
								if (spaceList.TryGetValue(poItem, out aList)) { aList.Add(j); }
								else { aList = new List<Int32>(); aList.Add(j); spaceList.Add(poItem, aList); }
							}
							break;
						case "NeedItemMetal":
							if (oLineInfo.Length > j)
							{
								poItem.m_strNeedItemMetal = (v);
							}
							break;
						case "NeedItemWood":
							if (oLineInfo.Length > j)
							{
								poItem.m_strNeedItemWood = (v);
							}
							break;
						case "NeedItemWater":
							if (oLineInfo.Length > j)
							{
								poItem.m_strNeedItemWater = (v);
							}
							break;
						case "NeedItemFire":
							if (oLineInfo.Length > j)
							{
								poItem.m_strNeedItemFire = (v);
							}
							break;
						case "NeedItemEarth":
							if (oLineInfo.Length > j)
							{
								poItem.m_strNeedItemEarth = (v);
							}
							break;
						case "NODEFINE":
							// Keeps the entire row, so the save can pick cells[j] for each unknown
							// column.
							cellList[poItem] = oLineInfo2;
							break;
					}
				}

				// A repeated TierID aborts the load, leaving the rows added so far in
				// m_hTblBuddyTier and clearing the bytes.
				if (!_AddItem(poItem.m_nTierID, poItem)) { textBytes = null; return false; }
			}

			LSLog.Log(LSLogTag.ConfigLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}

		/// <summary>
		/// Writes both kept header lines, then each row's cells in anIndex order, and replaces
		/// filePath in UTF-16 (Encoding.Unicode). A prior LoadFromFile is needed for oVecLines and
		/// anIndex.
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

			foreach (KeyValuePair<Int32, StrucCTblBuddyTier> kp in m_hTblBuddyTier)
			{
				StrucCTblBuddyTier poItem = kp.Value;

				List<Int32> aList;
				bool hasSpace = spaceList.TryGetValue(poItem, out aList);

				for (int j = 0, count = anIndex.Count; j < count; ++j)
				{
					// Each recorded blank, TierID included, is written back empty, so a row whose
					// TierID was blank reloads under 0 again.
					if (hasSpace && aList.Contains(j))
					{
					sb.Append("");
					}
					else switch (anIndex[j])
					{
						case "TierID":
							sb.Append(poItem.m_nTierID.ToString());
							break;
						case "MaxLevel":
							sb.Append(poItem.m_nMaxLevel.ToString());
							break;
						case "PlayerLevelLimit":
							sb.Append(poItem.m_nPlayerLevelLimit.ToString());
							break;
						case "AttrRatio":
							sb.Append(poItem.m_strAttrRatio.ToString());
							break;
						case "NeedMoney":
							sb.Append(poItem.m_nNeedMoney.ToString());
							break;
						case "NeedItemMetal":
							sb.Append(poItem.m_strNeedItemMetal.ToString());
							break;
						case "NeedItemWood":
							sb.Append(poItem.m_strNeedItemWood.ToString());
							break;
						case "NeedItemWater":
							sb.Append(poItem.m_strNeedItemWater.ToString());
							break;
						case "NeedItemFire":
							sb.Append(poItem.m_strNeedItemFire.ToString());
							break;
						case "NeedItemEarth":
							sb.Append(poItem.m_strNeedItemEarth.ToString());
							break;
						case "NODEFINE":
							string[] cells;
							// Rows with no kept cells, or with fewer cells than this position,
							// leave the cell empty.
							if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
							break;
					}

					// Tabs separate the cells, and each data row ends with \r\n.
					if (j < anIndex.Count - 1) sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}

			// Resetting the attributes to Normal removes a read-only flag so the StreamWriter can
			// replace the file.
			if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
			sw = new System.IO.StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}

		/// <summary>
		/// Returns the stored row, not a copy, or null when the id is absent.
		/// </summary>
		public StrucCTblBuddyTier Get(Int32 nTierID)
		{
			if (m_hTblBuddyTier.ContainsKey(nTierID)) return m_hTblBuddyTier[nTierID];
			else return null;
		}

		public Boolean _AddItem(Int32 nTierID,StrucCTblBuddyTier poItem)
		{
			// A duplicate id fails the whole load. The message prints the id cast to uint, so -1
			// appears as 4294967295.
			if (Get(nTierID) != null)
			{
				 LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTierID {1} repeat",m_strFile,(uint)nTierID));
				 return false;
			}
			
			m_hTblBuddyTier.Add(nTierID,poItem);
			return true;
		}
	}
}
