/*
 * Loads the world boss table from tab-separated text into groups of StrucCTblWorldBoss rows keyed
 * by ID, and can write the groups back out as text. A row whose ID cell is empty or zero joins the
 * group of the last row that had an ID, so one ID can own several rows. _AddItem makes that choice
 * through the static m_nLastKey, which LoadFromFile resets before parsing. Otherwise parsing works
 * like the other table loaders: header names give column positions in anIndex, blank numeric cells
 * go to spaceList, unknown columns go to cellList, and SaveToFile writes an ID only on the first
 * row of each group.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Tableload
{
    /// <summary>
    /// One world boss row; with no Equals or GetHashCode override, spaceList and cellList match
    /// rows by object reference. After _AddItem, m_nID holds the group key even for a row whose ID
    /// cell was blank.
    /// </summary>
    [System.Serializable]
    public class StrucCTblWorldBoss
    {
        public int m_nID;
        public int m_nDif;
        public int m_nCopyID;
        public int m_nBuddyID;
        public string m_strBossBg;
        public string m_strShowSkillList;
        public string m_strBuddyDesc;
        public long m_lRecommendFight;
        public string m_strRecommendTeam;
        public int m_nAwardCond;
        public string m_strAward1;
        public string m_strAward2;
        public string m_strAward3;
        public string m_strAward4;
        public string m_strAward5;
        public string m_strAward6;
        public string m_strAward7;
        public string m_strAward8;
        public string m_strAward9;
        public string m_strAward10;
        /// <summary>
        /// Strings start as "" so SaveToFile can call ToString on fields whose columns were absent
        /// from the file.
        /// </summary>
        public StrucCTblWorldBoss()
		{
			m_nID = 0;
			m_nDif = 0;
			m_nCopyID = 0;
			m_nBuddyID = 0;
			m_strBossBg = "";
			m_strShowSkillList = "";
			m_strBuddyDesc = "";
			m_lRecommendFight = 0;
			m_strRecommendTeam = "";
			m_nAwardCond = 0;
			m_strAward1 = "";
			m_strAward2 = "";
			m_strAward3 = "";
			m_strAward4 = "";
			m_strAward5 = "";
			m_strAward6 = "";
			m_strAward7 = "";
			m_strAward8 = "";
			m_strAward9 = "";
			m_strAward10 = "";
		}

        /// <summary>
        /// Field order must match Serialize exactly; m_lRecommendFight is read with ReadInt64 and
        /// takes 8 bytes, while the other numbers take 4.
        /// </summary>
        public void Deserialize(BinaryReader br)
		{
			m_nID = br.ReadInt32();
			m_nDif = br.ReadInt32();
			m_nCopyID = br.ReadInt32();
			m_nBuddyID = br.ReadInt32();
			m_strBossBg = GameData.DataUtil.ReadString(br);
			m_strShowSkillList = GameData.DataUtil.ReadString(br);
			m_strBuddyDesc = GameData.DataUtil.ReadString(br);
			m_lRecommendFight = br.ReadInt64();
			m_strRecommendTeam = GameData.DataUtil.ReadString(br);
			m_nAwardCond = br.ReadInt32();
			m_strAward1 = GameData.DataUtil.ReadString(br);
			m_strAward2 = GameData.DataUtil.ReadString(br);
			m_strAward3 = GameData.DataUtil.ReadString(br);
			m_strAward4 = GameData.DataUtil.ReadString(br);
			m_strAward5 = GameData.DataUtil.ReadString(br);
			m_strAward6 = GameData.DataUtil.ReadString(br);
			m_strAward7 = GameData.DataUtil.ReadString(br);
			m_strAward8 = GameData.DataUtil.ReadString(br);
			m_strAward9 = GameData.DataUtil.ReadString(br);
			m_strAward10 = GameData.DataUtil.ReadString(br);
		}

		/// <summary>
		/// Writes the layout Deserialize reads back; a field added or moved here must change there
		/// as well.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nID);
			bw.Write(m_nDif);
			bw.Write(m_nCopyID);
			bw.Write(m_nBuddyID);
			GameData.DataUtil.Write(bw, m_strBossBg);
			GameData.DataUtil.Write(bw, m_strShowSkillList);
			GameData.DataUtil.Write(bw, m_strBuddyDesc);
			bw.Write(m_lRecommendFight);
			GameData.DataUtil.Write(bw, m_strRecommendTeam);
			bw.Write(m_nAwardCond);
			GameData.DataUtil.Write(bw, m_strAward1);
			GameData.DataUtil.Write(bw, m_strAward2);
			GameData.DataUtil.Write(bw, m_strAward3);
			GameData.DataUtil.Write(bw, m_strAward4);
			GameData.DataUtil.Write(bw, m_strAward5);
			GameData.DataUtil.Write(bw, m_strAward6);
			GameData.DataUtil.Write(bw, m_strAward7);
			GameData.DataUtil.Write(bw, m_strAward8);
			GameData.DataUtil.Write(bw, m_strAward9);
			GameData.DataUtil.Write(bw, m_strAward10);
		}
	};

    public class CTblWorldBoss
	{
		/// <summary>
		/// Set only when LoadFromFile fetches the bytes itself; SaveToFile returns early while it
		/// is null or empty.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Bytes delivered by PreLoadFileBundle, or fetched by LoadFromFile; set back to null when
		/// parsing ends, whether it succeeds or stops on a bad key.
		/// </summary>
		private byte[] textBytes = null;
        /// <summary>
        /// The path parameter is unused, and the local filePath is the bundle name only, so the
        /// field used by SaveToFile keeps its old value. After the callback fires, LoadFromFile
        /// parses these bytes instead of fetching again.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var filePath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filePath, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        public bool LoadFromFile(string path = "" , string area = "land")
		{
			// m_nLastKey is reset here, so a blank first row fails the load.
			m_hTblWorldBoss.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			// m_strFile has no "$area$", so area changes nothing for this table.
			var file = m_strFile.Replace("$area$", area);
            if (textBytes == null) 
            { 
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                // Substring(9) drops "gamedata/": path "out/" gives
                // "out/tbdata/table/worldboss.txt".
                filePath = path + file.Substring(9) + ".txt";
            }
			if (textBytes == null)
				return false;


			Stream myStream = new MemoryStream(textBytes);

			// 对文件数值按行进行读取
			StreamReader sr = new StreamReader(myStream);
			// A blank line is stored and logged here, then skipped by the row loop, so it neither
			// creates a row nor moves m_nLastKey.
			string str = sr.ReadLine();
			while (str != null) {
				oVecLines.Add (str);
				str = sr.ReadLine ();
                if(str!=null && string.IsNullOrEmpty(str.Trim()))
                {
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                }
            }
			sr.Close ();

			// Header cells are not trimmed, so a name with a stray space is treated as an unknown
			// column.
			string [] strTemp = oVecLines[1].Split(new char[] {'\t',}); 
			if (strTemp.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.tblLogTag, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",
					m_strFile));
			}
			// Example: the header "ID\tExtra\tDif" gives anIndex 0→ID, 1→NODEFINE, 2→Dif, so
			// columns may appear in any order.
			for (uint aj = 0; aj < strTemp.Length; aj++)
			{
				string strkey = strTemp[aj];
				if (!keyList.Contains(strkey))
				{
					LSLog.Log(LSLogTag.tblLogTag, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
						m_strFile, strTemp[aj]));
                    strkey = "NODEFINE";
				}
				if (anIndex.ContainsKey((int)aj))
				{
					anIndex[(int)aj] = strkey;
				}
				else
				{
					anIndex.Add((int)aj, strkey);
				}
			}
			
			for (uint i = 2; i < oVecLines.Count; i ++) {
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
				string [] strRow = oVecLines[(int)i].Split(new char[] {'\t',});
				
				StrucCTblWorldBoss poItemTemp = new StrucCTblWorldBoss();
				{
				int aq = 0;
				foreach(string chg in strRow){
					// Cells past the header's width are counted but ignored.
					if(aq > anIndex.Count -1) { aq++; continue; }
					switch(anIndex[aq])
					{
					case "ID":
							// An empty ID sets 0 and records column 0 in spaceList; _AddItem then
							// treats the row as a continuation of the previous group. An explicit
							// "0", or a value that fails to parse (also 0 after TryParse, with an
							// error logged), joins the previous group in the same way.
							if (chg.Length > 0)
							{
								if (!int.TryParse(chg, out poItemTemp.m_nID))
								{
									if (!string.IsNullOrEmpty(chg))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nID");
								}
							}
							else
							{
								poItemTemp.m_nID = 0;
								List<int> li;
								if (spaceList.TryGetValue(poItemTemp, out li))
								{
									li.Add(aq);
								}
								else
								{
									li = new List<int>();
									li.Add(aq);
									spaceList.Add(poItemTemp, li);
								}
							}
							break;
					case "Dif":
							// As with the other numeric columns, an empty cell becomes 0 and is
							// recorded so it saves back empty, while a non-numeric cell becomes 0,
							// is logged, and saves as "0".
							if (chg.Length > 0)
							{
								if (!int.TryParse(chg, out poItemTemp.m_nDif))
								{
									if (!string.IsNullOrEmpty(chg))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nDif");
								}
							}
							else
							{
								poItemTemp.m_nDif = 0;
								List<int> li;
								if (spaceList.TryGetValue(poItemTemp, out li))
								{
									li.Add(aq);
								}
								else
								{
									li = new List<int>();
									li.Add(aq);
									spaceList.Add(poItemTemp, li);
								}
							}
							break;
					case "CopyID":
							if (chg.Length > 0)
							{
								if (!int.TryParse(chg, out poItemTemp.m_nCopyID))
								{
									if (!string.IsNullOrEmpty(chg))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCopyID");
								}
							}
							else
							{
								poItemTemp.m_nCopyID = 0;
								List<int> li;
								if (spaceList.TryGetValue(poItemTemp, out li))
								{
									li.Add(aq);
								}
								else
								{
									li = new List<int>();
									li.Add(aq);
									spaceList.Add(poItemTemp, li);
								}
							}
							break;
					case "BuddyID":
							if (chg.Length > 0)
							{
								if (!int.TryParse(chg, out poItemTemp.m_nBuddyID))
								{
									if (!string.IsNullOrEmpty(chg))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nBuddyID");
								}
							}
							else
							{
								poItemTemp.m_nBuddyID = 0;
								List<int> li;
								if (spaceList.TryGetValue(poItemTemp, out li))
								{
									li.Add(aq);
								}
								else
								{
									li = new List<int>();
									li.Add(aq);
									spaceList.Add(poItemTemp, li);
								}
							}
							break;
					case "BossBg":
							if(strTemp.Length > aq){
								poItemTemp.m_strBossBg = chg;
							}
							break;
					case "ShowSkillList":
							if(strTemp.Length > aq){
								poItemTemp.m_strShowSkillList = chg;
							}
							break;
					case "BuddyDesc":
							if(strTemp.Length > aq){
								poItemTemp.m_strBuddyDesc = chg;
							}
							break;
					case "RecommendFight":
							if (chg.Length > 0)
							{
								// Parsed as long, so a value such as 3000000000, beyond int range,
								// loads; one beyond long range fails the parse and becomes 0.
								if (!long.TryParse(chg, out poItemTemp.m_lRecommendFight))
								{
									if (!string.IsNullOrEmpty(chg))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "lRecommendFight");
								}
							}
							else
							{
								poItemTemp.m_lRecommendFight = 0;
								List<int> li;
								if (spaceList.TryGetValue(poItemTemp, out li))
								{
									li.Add(aq);
								}
								else
								{
									li = new List<int>();
									li.Add(aq);
									spaceList.Add(poItemTemp, li);
								}
							}
							break;
					case "RecommendTeam":
							if(strTemp.Length > aq){
								poItemTemp.m_strRecommendTeam = chg;
							}
							break;
					case "AwardCond":
							if (chg.Length > 0)
							{
								if (!int.TryParse(chg, out poItemTemp.m_nAwardCond))
								{
									if (!string.IsNullOrEmpty(chg))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nAwardCond");
								}
							}
							else
							{
								poItemTemp.m_nAwardCond = 0;
								List<int> li;
								if (spaceList.TryGetValue(poItemTemp, out li))
								{
									li.Add(aq);
								}
								else
								{
									li = new List<int>();
									li.Add(aq);
									spaceList.Add(poItemTemp, li);
								}
							}
							break;
					case "Award1":
							if(strTemp.Length > aq){
								poItemTemp.m_strAward1 = chg;
							}
							break;
					case "Award2":
							if(strTemp.Length > aq){
								poItemTemp.m_strAward2 = chg;
							}
							break;
					case "Award3":
							if(strTemp.Length > aq){
								poItemTemp.m_strAward3 = chg;
							}
							break;
					case "Award4":
							if(strTemp.Length > aq){
								poItemTemp.m_strAward4 = chg;
							}
							break;
					case "Award5":
							if(strTemp.Length > aq){
								poItemTemp.m_strAward5 = chg;
							}
							break;
					case "Award6":
							if(strTemp.Length > aq){
								poItemTemp.m_strAward6 = chg;
							}
							break;
					case "Award7":
							if(strTemp.Length > aq){
								poItemTemp.m_strAward7 = chg;
							}
							break;
					case "Award8":
							if(strTemp.Length > aq){
								poItemTemp.m_strAward8 = chg;
							}
							break;
					case "Award9":
							if(strTemp.Length > aq){
								poItemTemp.m_strAward9 = chg;
							}
							break;
					case "Award10":
							if(strTemp.Length > aq){
								poItemTemp.m_strAward10 = chg;
							}
							break;
					case "NODEFINE":
						// An indexer rather than Add, since a row can have several NODEFINE
						// columns; the whole split row is kept for SaveToFile to pick cells from
						// by position.
						cellList[poItemTemp] = strRow;
						break;
					}
					aq++;
				}
				}


				// _AddItem may overwrite poItemTemp.m_nID with the group key; a false return stops
				// the load, and the rows added before it stay in the table.
				if (!_AddItem(poItemTemp.m_nID, poItemTemp))
				{
					textBytes = null;
					return false;
				}
			}
			
			LSLog.Log (LSLogTag.tblLogTag, string.Format ("Load File{0} ok, {1} lines, {2} cols",
				m_strFile, oVecLines.Count, keyList.Count)); 
			textBytes = null;
			return true;
		}

		/// <summary>
		/// Writes each group's rows one after another, groups in the dictionary's enumeration order
		/// and rows in list order. It needs a prior LoadFromFile that set filePath and oVecLines.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			//注释头
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			foreach(KeyValuePair<int, List<StrucCTblWorldBoss>> kv in m_hTblWorldBoss)
			{
				for (int i = 0; i < kv.Value.Count; i++)
				{
					var pItem = kv.Value[i];
					List<int> li;
					// The lookup is by object reference, so rows created outside LoadFromFile have
					// no blank-cell record and are written with every column filled.
					bool hasSpace = spaceList.TryGetValue(pItem, out li);
                    for (int akt = 0, max = anIndex.Count; akt < max; akt++)
                    {
						if (hasSpace)
						{
							// Column 0 of a group's first row is never blanked here, so the ID is
							// written. For later rows every recorded blank column, ID included, is
							// written empty. Example: source rows with ID cells "7", "", "" form
							// group 7 of three rows, and the save writes 7, then empty, then
							// empty.
							if ((i != 0 || akt != 0) && li.Contains(akt))
							{
								sb.Append("");
							}
							else
							{
				
								switch(anIndex[akt])
								{
								case "ID":
										// Only the first row of a group writes its ID, so a
										// continuation row that had an explicit "0" saves with an
										// empty ID cell, which a later load treats the same way.
										if(i==0)
										sb.Append(pItem.m_nID.ToString());
										else sb.Append("");
										break;
								case "Dif":
										sb.Append(pItem.m_nDif.ToString());
										break;
								case "CopyID":
										sb.Append(pItem.m_nCopyID.ToString());
										break;
								case "BuddyID":
										sb.Append(pItem.m_nBuddyID.ToString());
										break;
								case "BossBg":
										sb.Append(pItem.m_strBossBg.ToString());
										break;
								case "ShowSkillList":
										sb.Append(pItem.m_strShowSkillList.ToString());
										break;
								case "BuddyDesc":
										sb.Append(pItem.m_strBuddyDesc.ToString());
										break;
								case "RecommendFight":
										sb.Append(pItem.m_lRecommendFight.ToString());
										break;
								case "RecommendTeam":
										sb.Append(pItem.m_strRecommendTeam.ToString());
										break;
								case "AwardCond":
										sb.Append(pItem.m_nAwardCond.ToString());
										break;
								case "Award1":
										sb.Append(pItem.m_strAward1.ToString());
										break;
								case "Award2":
										sb.Append(pItem.m_strAward2.ToString());
										break;
								case "Award3":
										sb.Append(pItem.m_strAward3.ToString());
										break;
								case "Award4":
										sb.Append(pItem.m_strAward4.ToString());
										break;
								case "Award5":
										sb.Append(pItem.m_strAward5.ToString());
										break;
								case "Award6":
										sb.Append(pItem.m_strAward6.ToString());
										break;
								case "Award7":
										sb.Append(pItem.m_strAward7.ToString());
										break;
								case "Award8":
										sb.Append(pItem.m_strAward8.ToString());
										break;
								case "Award9":
										sb.Append(pItem.m_strAward9.ToString());
										break;
								case "Award10":
										sb.Append(pItem.m_strAward10.ToString());
										break;
								case "NODEFINE":
									string[] cells;
									// A row with no NODEFINE record, or shorter than this
									// position, gets an empty cell.
									if (cellList.TryGetValue(pItem, out cells) && akt < cells.Length) sb.Append(cells[akt]);
									break;
								}
							}
							
							
							// Tabs between cells and "\r\n" after the last, so every row has
							// anIndex.Count cells.
							if(akt < anIndex.Count - 1)
								sb.Append("\t");
							else
							{
								sb.Append("\r\n");
							}
						}
						else
						{
				
								switch(anIndex[akt])
								{
								case "ID":
										if(i==0)
										sb.Append(pItem.m_nID.ToString());
										else sb.Append("");
										break;
								case "Dif":
										sb.Append(pItem.m_nDif.ToString());
										break;
								case "CopyID":
										sb.Append(pItem.m_nCopyID.ToString());
										break;
								case "BuddyID":
										sb.Append(pItem.m_nBuddyID.ToString());
										break;
								case "BossBg":
										sb.Append(pItem.m_strBossBg.ToString());
										break;
								case "ShowSkillList":
										sb.Append(pItem.m_strShowSkillList.ToString());
										break;
								case "BuddyDesc":
										sb.Append(pItem.m_strBuddyDesc.ToString());
										break;
								case "RecommendFight":
										sb.Append(pItem.m_lRecommendFight.ToString());
										break;
								case "RecommendTeam":
										sb.Append(pItem.m_strRecommendTeam.ToString());
										break;
								case "AwardCond":
										sb.Append(pItem.m_nAwardCond.ToString());
										break;
								case "Award1":
										sb.Append(pItem.m_strAward1.ToString());
										break;
								case "Award2":
										sb.Append(pItem.m_strAward2.ToString());
										break;
								case "Award3":
										sb.Append(pItem.m_strAward3.ToString());
										break;
								case "Award4":
										sb.Append(pItem.m_strAward4.ToString());
										break;
								case "Award5":
										sb.Append(pItem.m_strAward5.ToString());
										break;
								case "Award6":
										sb.Append(pItem.m_strAward6.ToString());
										break;
								case "Award7":
										sb.Append(pItem.m_strAward7.ToString());
										break;
								case "Award8":
										sb.Append(pItem.m_strAward8.ToString());
										break;
								case "Award9":
										sb.Append(pItem.m_strAward9.ToString());
										break;
								case "Award10":
										sb.Append(pItem.m_strAward10.ToString());
										break;
								case "NODEFINE":
									string[] cells;
									if (cellList.TryGetValue(pItem, out cells) && akt < cells.Length) sb.Append(cells[akt]);
									break;
								}
							
							
							if(akt < anIndex.Count - 1)
								sb.Append("\t");
							else
							{
								sb.Append("\r\n");
							}
						}
					}
				}
			}

			// Clears a read-only flag so the overwrite can open the file; the writer replaces the
			// contents as UTF-16 little-endian.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal );
			StreamWriter sw = new StreamWriter( filePath, false, System.Text.Encoding.Unicode );
			sw.Write ( sb );
			sw.Close();
			sw.Dispose();
		}

		/// <summary>
		/// Returns the stored list itself, or null for an unknown ID; index 0 is the row that
		/// carried the ID, and changes to the list show up in the next SaveToFile.
		/// </summary>
		public List<StrucCTblWorldBoss> Get(int nID)
		{
			if (m_hTblWorldBoss.ContainsKey(nID))
				return m_hTblWorldBoss[nID];
			return null;
		}

		/// <summary>
		/// nID 0 means a continuation: the row joins the group of m_nLastKey and takes that key as
		/// its m_nID, or the load fails when no keyed row has come before. A nonzero ID that
		/// already exists fails; a new one starts a group and becomes m_nLastKey.
		/// </summary>
		public bool _AddItem(int nID, StrucCTblWorldBoss poItem)
		{
			if (nID == 0)
			{
				nID = m_nLastKey;
				if (nID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", 
						m_strFile));
					return false;
				}
				else
				{
					poItem.m_nID = nID;
					// Relies on m_nLastKey naming a key already in m_hTblWorldBoss, which holds
					// when it was set by an earlier row of this same load.
					Get(nID).Add(poItem);
					return true;
				}
			}
			else if (Get(nID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!", 
					m_strFile, nID));				
				return false;
			}
			
			List<StrucCTblWorldBoss> vec = new List<StrucCTblWorldBoss>();
			vec.Add(poItem);
			m_hTblWorldBoss.Add(nID, vec);
			// Only a row that starts a new group moves m_nLastKey; continuation rows leave it
			// unchanged.
			m_nLastKey = nID;
			return true;
			
		}

        /// <summary>
        /// Maps ID to its rows in file order; every list holds at least one row, the one whose ID
        /// cell was set.
        /// </summary>
        public Dictionary<int, List<StrucCTblWorldBoss>> m_hTblWorldBoss = new Dictionary<int, List<StrucCTblWorldBoss>>();

        /// <summary>
        /// Column position to field name or NODEFINE; rebuilt on each load and read by SaveToFile
        /// for column count and order.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions of numeric cells that were empty in the
        /// source, column 0 included for continuation rows.
        /// </summary>
        Dictionary<StrucCTblWorldBoss, List<int>> spaceList = new Dictionary<StrucCTblWorldBoss, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblWorldBoss, string[]> cellList = new Dictionary<StrucCTblWorldBoss, string[]>();
        /// <summary>
        /// Header names must match these strings exactly, case included, to bind to a field.
        /// </summary>
        public List<string> keyList = new List<string>() { "ID", "Dif", "CopyID", "BuddyID", "BossBg", "ShowSkillList", "BuddyDesc", "RecommendFight", "RecommendTeam", "AwardCond", "Award1", "Award2", "Award3", "Award4", "Award5", "Award6", "Award7", "Award8", "Award9", "Award10" };
		public static string m_strFile = "gamedata/tbdata/table/worldboss";
		/// <summary>
		/// Static, so every instance shares it; LoadFromFile resets it.
		/// </summary>
		public static int m_nLastKey = 0;
	};
}
