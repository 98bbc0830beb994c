/*
 * Loads a tab-separated table into lists of row objects grouped by an integer id; it can also
 * write the table back as text and move single rows through a binary stream. LoadFromFile uses
 * bytes left by PreLoadFileBundle or fetched from the table helper. It maps each header cell of
 * the second line to a field name, parses each later non-blank line into a StrucCTblAbyssCopyLevel
 * and hands the row to _AddItem. _AddItem files the row under its CopyID or, when that id is zero,
 * under the previous row's id. The load also records blank integer cells and the full cells of
 * rows with unknown columns, so SaveToFile can rebuild the text with the same blanks, column order
 * and extra cells; the static m_nLastKey carries the current group id between _AddItem calls.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameData;


namespace Tableload
{
	/// <summary>
	/// One table row; the field order matches the names in keyList, and Deserialize and Serialize
	/// both follow that same order.
	/// </summary>
	[System.Serializable]
	public class StrucCTblAbyssCopyLevel
	{
		/// <summary>
		/// Group key: rows sharing a CopyID are kept together in one list, and a loaded row with 0
		/// here is given the id of the row above it.
		/// </summary>
		public int m_nCopyID;
		public int m_nLevel;
		public int m_nFightScore;
		/// <summary>
		/// The five reward strings are copied from their cells without parsing, so any text,
		/// including an empty cell, is kept as it is.
		/// </summary>
		public string m_strRewardShow;
		public string m_strRewardC;
		public string m_strRewardB;
		public string m_strRewardA;
		public string m_strRewardS;
		public int m_nmonster_Attack;
		public int m_nmonster_Defense;
		public int m_nmonster_life;
		public int m_nmonster_TwoLevel;
		public int m_nmonster_TwoLevelLv;
		public int m_nmonster_FiveAttack;
		public int m_nmonster_FiveDefense;
		public int m_nmonster_FiveDamageLv;
		public int m_nmonster_FiveIgnoreLv;
		public int m_nboss_Attack;
		public int m_nboss_Defense;
		public int m_nboss_life;
		public int m_nboss_TwoLevel;
		public int m_nboss_TwoLevelLv;
		public int m_nboss_FiveAttack;
		public int m_nboss_FiveDefense;
		public int m_nboss_FiveDamageLv;
		public int m_nboss_FiveIgnoreLv;
		/// <summary>
		/// Every number starts at 0 and every string at "", so a short row, or a column missing
		/// from the header, leaves these values in place.
		/// </summary>
		public StrucCTblAbyssCopyLevel()
		{
		m_nCopyID = 0;
		m_nLevel = 0;
		m_nFightScore = 0;
		m_strRewardShow = "";
		m_strRewardC = "";
		m_strRewardB = "";
		m_strRewardA = "";
		m_strRewardS = "";
		m_nmonster_Attack = 0;
		m_nmonster_Defense = 0;
		m_nmonster_life = 0;
		m_nmonster_TwoLevel = 0;
		m_nmonster_TwoLevelLv = 0;
		m_nmonster_FiveAttack = 0;
		m_nmonster_FiveDefense = 0;
		m_nmonster_FiveDamageLv = 0;
		m_nmonster_FiveIgnoreLv = 0;
		m_nboss_Attack = 0;
		m_nboss_Defense = 0;
		m_nboss_life = 0;
		m_nboss_TwoLevel = 0;
		m_nboss_TwoLevelLv = 0;
		m_nboss_FiveAttack = 0;
		m_nboss_FiveDefense = 0;
		m_nboss_FiveDamageLv = 0;
		m_nboss_FiveIgnoreLv = 0;
		}

		/// <summary>
		/// Reads one row in a fixed binary order: three 32-bit integers, the five reward strings
		/// through DataUtil.ReadString, then eighteen more integers. The stream carries no field
		/// names, so this order must match Serialize exactly; moving one line in only one of the
		/// two methods shifts every later field.
		/// </summary>
		public void Deserialize(System.IO.BinaryReader br)
		{
			this.m_nCopyID = br.ReadInt32();
			this.m_nLevel = br.ReadInt32();
			this.m_nFightScore = br.ReadInt32();
			this.m_strRewardShow = DataUtil.ReadString(br);
			this.m_strRewardC = DataUtil.ReadString(br);
			this.m_strRewardB = DataUtil.ReadString(br);
			this.m_strRewardA = DataUtil.ReadString(br);
			this.m_strRewardS = DataUtil.ReadString(br);
			this.m_nmonster_Attack = br.ReadInt32();
			this.m_nmonster_Defense = br.ReadInt32();
			this.m_nmonster_life = br.ReadInt32();
			this.m_nmonster_TwoLevel = br.ReadInt32();
			this.m_nmonster_TwoLevelLv = br.ReadInt32();
			this.m_nmonster_FiveAttack = br.ReadInt32();
			this.m_nmonster_FiveDefense = br.ReadInt32();
			this.m_nmonster_FiveDamageLv = br.ReadInt32();
			this.m_nmonster_FiveIgnoreLv = br.ReadInt32();
			this.m_nboss_Attack = br.ReadInt32();
			this.m_nboss_Defense = br.ReadInt32();
			this.m_nboss_life = br.ReadInt32();
			this.m_nboss_TwoLevel = br.ReadInt32();
			this.m_nboss_TwoLevelLv = br.ReadInt32();
			this.m_nboss_FiveAttack = br.ReadInt32();
			this.m_nboss_FiveDefense = br.ReadInt32();
			this.m_nboss_FiveDamageLv = br.ReadInt32();
			this.m_nboss_FiveIgnoreLv = br.ReadInt32();
		}

		/// <summary>
		/// Writes the fields in the order Deserialize reads them: each int as four little-endian
		/// bytes from BinaryWriter, and each string through DataUtil.Write.
		/// </summary>
		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(this.m_nCopyID);
			bw.Write(this.m_nLevel);
			bw.Write(this.m_nFightScore);
			DataUtil.Write(bw, this.m_strRewardShow);
			DataUtil.Write(bw, this.m_strRewardC);
			DataUtil.Write(bw, this.m_strRewardB);
			DataUtil.Write(bw, this.m_strRewardA);
			DataUtil.Write(bw, this.m_strRewardS);
			bw.Write(this.m_nmonster_Attack);
			bw.Write(this.m_nmonster_Defense);
			bw.Write(this.m_nmonster_life);
			bw.Write(this.m_nmonster_TwoLevel);
			bw.Write(this.m_nmonster_TwoLevelLv);
			bw.Write(this.m_nmonster_FiveAttack);
			bw.Write(this.m_nmonster_FiveDefense);
			bw.Write(this.m_nmonster_FiveDamageLv);
			bw.Write(this.m_nmonster_FiveIgnoreLv);
			bw.Write(this.m_nboss_Attack);
			bw.Write(this.m_nboss_Defense);
			bw.Write(this.m_nboss_life);
			bw.Write(this.m_nboss_TwoLevel);
			bw.Write(this.m_nboss_TwoLevelLv);
			bw.Write(this.m_nboss_FiveAttack);
			bw.Write(this.m_nboss_FiveDefense);
			bw.Write(this.m_nboss_FiveDamageLv);
			bw.Write(this.m_nboss_FiveIgnoreLv);
		}
	}

	/// <summary>
	/// Holds one loaded table and the bookkeeping needed to write it back. SaveToFile needs a prior
	/// LoadFromFile, because it reads oVecLines, anIndex, spaceList and cellList as the load left
	/// them.
	/// </summary>
	public class CTblAbyssCopyLevel
	{
		/// <summary>
		/// Save target. It is set only when LoadFromFile fetches the text itself, so after a load
		/// from preloaded bytes it keeps an earlier value, or stays null and the save does nothing.
		/// </summary>
		string filePath;
        /// <summary>
        /// Maps each CopyID to its rows in file order. The first element is the row where the id
        /// was written; the rest are following rows whose id cell was blank, zero or unparsable.
        /// </summary>
        public Dictionary<int, List<StrucCTblAbyssCopyLevel>> m_hTblAbyssCopyLevel = new Dictionary<int, List<StrucCTblAbyssCopyLevel>>();
		/// <summary>
		/// Every line read, including the two header lines and whitespace-only lines; SaveToFile
		/// reuses only the first two.
		/// </summary>
		List<string> oVecLines;
		/// <summary>
		/// Column position to field name, taken from the header line. Its count sets how many cells
		/// each saved row gets.
		/// </summary>
		Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Text built by the last SaveToFile call; it stays readable after the file is written.
		/// </summary>
		public StringBuilder sb;
		/// <summary>
		/// For each row object, the column positions of integer cells that were empty in the file,
		/// so the save writes them empty instead of 0. The row class does not override Equals or
		/// GetHashCode, so each row is its own key by reference.
		/// </summary>
		Dictionary<StrucCTblAbyssCopyLevel, List<int>> spaceList = new Dictionary<StrucCTblAbyssCopyLevel, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		Dictionary<StrucCTblAbyssCopyLevel, string[]> cellList = new Dictionary<StrucCTblAbyssCopyLevel, string[]>();
		/// <summary>
		/// Known column names in field order. The header's cell count is compared with this count,
		/// and a header name not found here is treated as NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>() 
			{"CopyID","Level","FightScore","RewardShow","RewardC","RewardB","RewardA","RewardS","monster_Attack","monster_Defense","monster_life","monster_TwoLevel","monster_TwoLevelLv","monster_FiveAttack","monster_FiveDefense","monster_FiveDamageLv","monster_FiveIgnoreLv","boss_Attack","boss_Defense","boss_life","boss_TwoLevel","boss_TwoLevelLv","boss_FiveAttack","boss_FiveDefense","boss_FiveDamageLv","boss_FiveIgnoreLv"};
		
		/// <summary>
		/// Path without an extension. For filePath, its first nine characters are dropped, so this
		/// value gives tbdata/table/abyss_copy_level, with path in front and .txt after.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/abyss_copy_level";
		/// <summary>
		/// Id of the last row added with a non-zero CopyID. It is static, so all instances share
		/// it.
		/// </summary>
		public static int m_nLastKey = 0;

        /// <summary>
        /// Raw table text waiting to be parsed. LoadFromFile sets it back to null after parsing,
        /// whether the parse ends in success or on a rejected row.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// The bytes fetched here are consumed by the next LoadFromFile, which then skips the
        /// text-file lookup and clears them whether it succeeds or fails. The callback receives
        /// m_strFile as it is, without the $area$ substitution.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string areaFile = m_strFile.Replace("$area$", area);
            // The fetch is asynchronous, so textBytes is set only when this lambda runs. A
            // LoadFromFile that runs earlier fetches the text itself, and the late bytes are then
            // used by the following load.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(areaFile, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }


		/// <summary>
		/// Returns false when no text is available or when _AddItem rejects a row. In the second
		/// case, rows added before the rejected one stay in m_hTblAbyssCopyLevel.
		/// </summary>
		public bool LoadFromFile(string path = "" , string area = "land")
		{
			m_hTblAbyssCopyLevel.Clear();
			anIndex.Clear();
			// Resetting m_nLastKey together with the dictionary keeps a blank id on the first row
			// from joining a group of an earlier table.
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			string areaFile = m_strFile.Replace("$area$", area);
            if(textBytes == null)
            {
                // The table helper is asked for the text only when no preloaded bytes are waiting;
                // path is passed to it and also prefixes filePath.
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, areaFile);
                filePath = path + areaFile.Substring(9) + ".txt";

            }
            // Still null here means neither the preload nor the helper supplied text, so the load
            // fails with the old table already cleared.
            if (textBytes == null)
				return false;

            Stream stream = new MemoryStream(textBytes);
            // StreamReader checks for a byte-order mark, so UTF-16 text written by SaveToFile
            // reads back correctly, while text without a mark is read as UTF-8.
            StreamReader s = new StreamReader(stream);
            // The first line is stored before the loop, so it becomes oVecLines[0]; the loop then
            // appends each later line until ReadLine returns null.
            string strLine = s.ReadLine();
			oVecLines.Add(strLine);
			while (strLine != null)
			{
				// The row number logged below is oVecLines.Count + 1 because this line is not
				// stored yet: with five lines stored, a blank sixth line is logged as row 6.
				strLine = s.ReadLine();
				
				// Whitespace-only lines are logged and kept, but skipped as data rows.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
					
				if (strLine != null)
					oVecLines.Add(strLine);
			}
			s.Close();
			
			//检验key的数量，和序列是否一致
			string[] kArr = oVecLines[1].Split('\t'); 
			// The second line holds the column names. A count mismatch is only logged, and loading
			// goes on, relying on the match by name below.
			if (kArr.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.LogUI, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			
			// Columns are matched by header name, not position, so reordering columns in the file
			// still loads correctly. Unknown names map to NODEFINE, and their cells are kept on load
			// and written back on save.
			for(uint k=0;k<kArr.Length;k++)
			{
				string columnN = kArr[k];
				if(!keyList.Contains(columnN))
				{
                    LSLog.Log(LSLogTag.LogUI, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile, kArr[k]));
					columnN = "NODEFINE";
				}
				
				// anIndex is cleared at the start of each load.
				if (anIndex.ContainsKey((int)k))
				{ 
					anIndex[(int)k] = columnN;
				}
				else
				{
					anIndex.Add((int)k, columnN);
				}
				
			}
			// Data starts at the third line. Whitespace-only lines are skipped here, so they yield
			// no row and are not written back by the save.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				// Cells are split on tabs only, so two adjacent tabs give an empty cell, not a
				// missing one.
				string[] strSection = oVecLines[(int)i].Split('\t');
				StrucCTblAbyssCopyLevel oItem = new StrucCTblAbyssCopyLevel();
				int j = 0;
				// A row may have fewer cells than the header has; its missing columns keep the
				// constructor defaults and are not recorded as blank.
				int iCnt = strSection.Length;
				while(j<iCnt)
				{
					string strValue = strSection[j];
					// Cells to the right of the last header column have no name, so they are
					// dropped and SaveToFile does not write them back.
					if (j > anIndex.Count - 1)
					{
						j++;
						continue;
					}
					// The dispatch is by header name, so each field's case runs for whatever
					// position that name has in this file.
					switch (anIndex[(int)j])
					{
						// An unparsable id is logged and TryParse leaves 0, so _AddItem files that
						// row under the previous id, as it does a blank one. For example, a cell
						// x1 after a row with id 7 joins group 7.
						case "CopyID"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nCopyID))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nCopyID");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nCopyID = 0;
								// An empty cell becomes 0, and its position j is recorded for this
								// row object, creating the row's list on its first blank cell.
								// SaveToFile uses that list to write the cell empty again.
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						// The same pattern holds for every ###INT### column. A non-numeric or
						// out-of-range value, such as 3000000000 or a lone space, is logged and
						// stored as 0 with no blank record, so it is saved back as 0.
						case "Level"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nLevel))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nLevel");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nLevel = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "FightScore"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nFightScore))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nFightScore");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nFightScore = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "RewardShow":
							// j < anIndex.Count, and anIndex, cleared at the start of each load, is as
							// long as kArr, so this check always holds.
							if (kArr.Length > j)
							{
								// String cells are taken verbatim and get no blank record; an
								// empty cell saves back empty because the field itself is empty.
								oItem.m_strRewardShow = strValue;
							}
							break;
						case "RewardC":
							if (kArr.Length > j)
							{
								oItem.m_strRewardC = strValue;
							}
							break;
						case "RewardB":
							if (kArr.Length > j)
							{
								oItem.m_strRewardB = strValue;
							}
							break;
						case "RewardA":
							if (kArr.Length > j)
							{
								oItem.m_strRewardA = strValue;
							}
							break;
						case "RewardS":
							if (kArr.Length > j)
							{
								oItem.m_strRewardS = strValue;
							}
							break;
						case "monster_Attack"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nmonster_Attack))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nmonster_Attack");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nmonster_Attack = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "monster_Defense"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nmonster_Defense))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nmonster_Defense");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nmonster_Defense = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "monster_life"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nmonster_life))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nmonster_life");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nmonster_life = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "monster_TwoLevel"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nmonster_TwoLevel))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nmonster_TwoLevel");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nmonster_TwoLevel = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "monster_TwoLevelLv"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nmonster_TwoLevelLv))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nmonster_TwoLevelLv");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nmonster_TwoLevelLv = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "monster_FiveAttack"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nmonster_FiveAttack))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nmonster_FiveAttack");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nmonster_FiveAttack = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "monster_FiveDefense"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nmonster_FiveDefense))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nmonster_FiveDefense");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nmonster_FiveDefense = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "monster_FiveDamageLv"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nmonster_FiveDamageLv))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nmonster_FiveDamageLv");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nmonster_FiveDamageLv = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "monster_FiveIgnoreLv"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nmonster_FiveIgnoreLv))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nmonster_FiveIgnoreLv");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nmonster_FiveIgnoreLv = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						// The nine boss_ columns repeat the monster_ handling field for field. A
						// change to the blank or error rule must be made in all eighteen of these
						// integer cases and in the three at the top.
						case "boss_Attack"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nboss_Attack))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nboss_Attack");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nboss_Attack = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "boss_Defense"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nboss_Defense))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nboss_Defense");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nboss_Defense = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "boss_life"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nboss_life))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nboss_life");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nboss_life = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "boss_TwoLevel"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nboss_TwoLevel))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nboss_TwoLevel");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nboss_TwoLevel = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "boss_TwoLevelLv"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nboss_TwoLevelLv))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nboss_TwoLevelLv");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nboss_TwoLevelLv = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "boss_FiveAttack"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nboss_FiveAttack))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nboss_FiveAttack");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nboss_FiveAttack = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "boss_FiveDefense"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nboss_FiveDefense))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nboss_FiveDefense");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nboss_FiveDefense = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "boss_FiveDamageLv"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nboss_FiveDamageLv))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nboss_FiveDamageLv");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nboss_FiveDamageLv = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						case "boss_FiveIgnoreLv"://###INT###
							//是否缓存行 
							if(strValue.Length > 0)
							{
								//解析是否正确
								if(!Int32.TryParse(strValue,out oItem.m_nboss_FiveIgnoreLv))
								{
									//空格不为错误
									if(!string.IsNullOrEmpty(strValue))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nboss_FiveIgnoreLv");
								}
							}
							else
							{
								//空格的缓存
								oItem.m_nboss_FiveIgnoreLv = 0;
								List<int> jValues;
								if(spaceList.TryGetValue(oItem,out jValues))
								{
									jValues.Add(j);
								}
								else
								{
									jValues = new List<int>();
									jValues.Add(j);
									spaceList.Add(oItem,jValues);
								}
							}
							break;
						// The whole split row is stored, not just this cell. With several unknown
						// columns, the same array is stored again, and SaveToFile picks out each
						// cell by position.
						case "NODEFINE":
							cellList[oItem] = strSection;
						break;
					}
					j++;
				}
				// The row is passed under the id parsed from its cell, which may be 0. A rejected
				// row stops the load at once, and the lines after it stay unparsed.
				if(!_AddItem(oItem.m_nCopyID , oItem))
				{
					// Clearing textBytes makes the next call fetch fresh text rather than parse
					// the rejected bytes again.
					textBytes = null;
					return false;
				}
			}
			// The logged line count includes the two header lines and any whitespace-only lines.
			LSLog.Log(LSLogTag.LogUI, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile,oVecLines.Count,keyList.Count));

            // The buffer is cleared, as after a failed load, so the next call reads the data
            // again.
            textBytes = null;
            return true;
		}

		/// <summary>
		/// Rebuilds the text from the loaded header lines and the current row objects, so field
		/// edits made after LoadFromFile are written out.
		/// </summary>
		public void SaveToFile()
		{
			// Without a filePath, which is set only when the load fetched the text itself, nothing
			// is written.
			if (string.IsNullOrEmpty(filePath))
				return;
				sb = new System.Text.StringBuilder();
			// The first two lines are copied back unchanged, so the header names and their order
			// on disk still match anIndex.
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			// Rows are written group by group in the dictionary's enumeration order, with each
			// group's rows in the order they were added.
			foreach (KeyValuePair<int, List<StrucCTblAbyssCopyLevel>> kvp in m_hTblAbyssCopyLevel)
			{
				for(int i = 0; i < kvp.Value.Count; i++)
				{
					StrucCTblAbyssCopyLevel oItem = kvp.Value[i];
					List<int> jValues;
					// For a row with no blank integer cell, jspace is false and jValues is null,
					// so jspace must be tested before jValues.Contains below.
					bool jspace = spaceList.TryGetValue(oItem, out jValues);
					// Every row is written with exactly anIndex.Count cells, whatever count it had
					// in the file.
					int j = 0 ,jCnt = anIndex.Count;
					while (j < jCnt)
					{
						// A recorded blank is written empty, except at position 0 of a group's
						// first row. For example, a row that followed id 7 with a blank id cell is
						// i = 1 in group 7, has 0 in its blank list, and is saved with an empty id
						// cell.
						if((i!=0 || j!=0) && jspace && jValues.Contains(j))
						{
							sb.Append("");
						}
						else
						switch(anIndex[j])
						{
							case "CopyID":
		// Only a group's first row writes the id. Later rows get an empty id cell, so a later load
		// files them under the same group again.
		if(i == 0)
			sb.Append(oItem.m_nCopyID.ToString());	
		else sb.Append("");
	break;
	case "Level":
		sb.Append(oItem.m_nLevel.ToString());	
	break;
	case "FightScore":
		sb.Append(oItem.m_nFightScore.ToString());	
	break;
	case "RewardShow":
		sb.Append(oItem.m_strRewardShow.ToString());	
	break;
	case "RewardC":
		sb.Append(oItem.m_strRewardC.ToString());	
	break;
	case "RewardB":
		sb.Append(oItem.m_strRewardB.ToString());	
	break;
	case "RewardA":
		sb.Append(oItem.m_strRewardA.ToString());	
	break;
	case "RewardS":
		sb.Append(oItem.m_strRewardS.ToString());	
	break;
	case "monster_Attack":
		sb.Append(oItem.m_nmonster_Attack.ToString());	
	break;
	case "monster_Defense":
		sb.Append(oItem.m_nmonster_Defense.ToString());	
	break;
	case "monster_life":
		sb.Append(oItem.m_nmonster_life.ToString());	
	break;
	case "monster_TwoLevel":
		sb.Append(oItem.m_nmonster_TwoLevel.ToString());	
	break;
	case "monster_TwoLevelLv":
		sb.Append(oItem.m_nmonster_TwoLevelLv.ToString());	
	break;
	case "monster_FiveAttack":
		sb.Append(oItem.m_nmonster_FiveAttack.ToString());	
	break;
	case "monster_FiveDefense":
		sb.Append(oItem.m_nmonster_FiveDefense.ToString());	
	break;
	case "monster_FiveDamageLv":
		sb.Append(oItem.m_nmonster_FiveDamageLv.ToString());	
	break;
	case "monster_FiveIgnoreLv":
		sb.Append(oItem.m_nmonster_FiveIgnoreLv.ToString());	
	break;
	case "boss_Attack":
		sb.Append(oItem.m_nboss_Attack.ToString());	
	break;
	case "boss_Defense":
		sb.Append(oItem.m_nboss_Defense.ToString());	
	break;
	case "boss_life":
		sb.Append(oItem.m_nboss_life.ToString());	
	break;
	case "boss_TwoLevel":
		sb.Append(oItem.m_nboss_TwoLevel.ToString());	
	break;
	case "boss_TwoLevelLv":
		sb.Append(oItem.m_nboss_TwoLevelLv.ToString());	
	break;
	case "boss_FiveAttack":
		sb.Append(oItem.m_nboss_FiveAttack.ToString());	
	break;
	case "boss_FiveDefense":
		sb.Append(oItem.m_nboss_FiveDefense.ToString());	
	break;
	case "boss_FiveDamageLv":
		sb.Append(oItem.m_nboss_FiveDamageLv.ToString());	
	break;
	case "boss_FiveIgnoreLv":
		sb.Append(oItem.m_nboss_FiveIgnoreLv.ToString());	
	break;
	// Unknown cells are taken by position from the row's stored array; a row with no stored array,
	// or one too short to reach j, gets an empty cell.
	case "NODEFINE":
		string[] cells;
		if (cellList.TryGetValue(oItem, out cells) && j < cells.Length) sb.Append(cells[j]);
	break;
							}
							// A tab separates cells and CRLF ends each row, whatever line ends the
							// loaded file used.
							if (j < anIndex.Count - 1)
								sb.Append("\t");
							else
							{
								sb.Append("\r\n");
							}
							j++;
						}
								
					}
					
			}
			// Clearing a read-only attribute keeps the overwrite below from being refused.
			if (File.Exists(filePath)) File.SetAttributes(filePath,FileAttributes.Normal);
			// The false argument replaces the file. Encoding.Unicode writes UTF-16 little-endian
			// with a byte-order mark, which the StreamReader in LoadFromFile detects.
			StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}

		/// <summary>
		/// Returns the stored list itself, not a copy, so adding to it changes the table; the
		/// result is null when the id has no group.
		/// </summary>
		public List<StrucCTblAbyssCopyLevel> Get(int nCopyID)
		{
			if (m_hTblAbyssCopyLevel.ContainsKey(nCopyID))
				return m_hTblAbyssCopyLevel[nCopyID];
			else return null;
		}
		
		/// <summary>
		/// Files a row by id: a non-zero id must be new, opens a group and becomes m_nLastKey,
		/// while a zero id joins the m_nLastKey group. Ids 5, 0, 0, 8 give group 5 with three rows
		/// and group 8 with one, and a later 5 is rejected.
		/// </summary>
		public bool _AddItem(int nCopyID, StrucCTblAbyssCopyLevel poItem)
		{
			if(nCopyID == 0)
            {
				nCopyID = m_nLastKey;
				// m_nLastKey is static and is reset at the start of LoadFromFile. A blank id on the
				// first data row therefore fails the load.
				if (nCopyID == 0)
                {
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
				}
				else
                {
					// The row's own field is overwritten, so code reading m_nCopyID from the row
					// sees the group id rather than 0.
					poItem.m_nCopyID = nCopyID;
					// The group for m_nLastKey is in this instance's dictionary, because
					// LoadFromFile resets m_nLastKey when it clears the dictionary.
					List<StrucCTblAbyssCopyLevel> kValues = Get(nCopyID);
                    kValues.Add(poItem);
				}
			}
			else
            {
				// A repeated id fails the whole load instead of merging rows, so a zero or blank
				// id is the only way to add rows to an existing group.
				if(Get(nCopyID) != null)
                {
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, nCopyID:{1} is repeated!", m_strFile, nCopyID));
				    return false;
				}
				else
				{
					List<StrucCTblAbyssCopyLevel> kValues = new List<StrucCTblAbyssCopyLevel>();
					kValues.Add(poItem);
					m_hTblAbyssCopyLevel.Add(nCopyID, kValues);
					// Only new ids move m_nLastKey; zero-id rows leave it unchanged, so a run of
					// blank ids all join the same group.
					m_nLastKey = nCopyID;
				}
			}
			return true;
		}
	}
};
