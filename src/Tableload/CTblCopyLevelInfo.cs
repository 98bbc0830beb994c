/*
 * Loads a tab-separated table and groups its rows into lists under an integer copy key. It can
 * also write the loaded data back as UTF-16 text. The bytes come either from PreLoadFileBundle,
 * which fetches them asynchronously and keeps them for the next LoadFromFile, or from a
 * synchronous read inside LoadFromFile, which also sets the path SaveToFile writes to.
 * LoadFromFile maps each caption on the second line to a column name, parses rows from the third
 * line on, and passes each row to _AddItem. _AddItem starts a group on a new nonzero CopyID and
 * appends rows with a zero CopyID to the previous group. Empty numeric cells and unknown columns
 * are remembered per row so SaveToFile can reproduce them, and the second class is a fixed record
 * of 32 ints and one long that reads and writes itself in one shared field order.
 */
#pragma warning disable 0436	// Solve xlua Warning
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;

using System.ComponentModel;

namespace Tableload
{
	/// <summary>
	/// Holds one loaded table. m_hTblCopyLevelInfo maps each copy key to its rows in file order,
	/// and the private fields keep what SaveToFile needs to rebuild the text. SaveToFile reads
	/// oVecLines, anIndex, spaceList and cellList, so it depends on a prior LoadFromFile on the
	/// same instance.
	/// </summary>
	public class CTblCopyLevelInfo
	{
		public CTblCopyLevelInfo()
		{
		}
		/// <summary>
		/// Set only when LoadFromFile reads the table itself. After a bundle preload it keeps its
		/// earlier value, which is null on a fresh instance, and SaveToFile then returns without
		/// writing.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Every line of the last load, blank ones included; indexes 0 and 1 are written back
		/// unchanged by SaveToFile, and index 1 supplies the captions.
		/// </summary>
		private List<string> oVecLines;
		/// <summary>
		/// Rows grouped by CopyID. The first row of each list is the one that carried the key;
		/// later rows are continuation rows whose m_nCopyID _AddItem filled in.
		/// </summary>
		public Dictionary<int, List<StrucCTblCopyLevelInfo>> m_hTblCopyLevelInfo = new Dictionary<int, List<StrucCTblCopyLevelInfo>>();
		/// <summary>
		/// Both loaders replace the $area$ placeholder with the area argument, and LoadFromFile
		/// strips the first nine characters of the result to build the save path.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/copyLevelInfo";
		/// <summary>
		/// This is static, so the last key is shared by every instance. LoadFromFile resets it, so a
		/// continuation row at the top of a new load fails instead of joining the previous load's
		/// last copy.
		/// </summary>
		public static int m_nLastKey = 0;
		/// <summary>
		/// Maps column position to caption name, or to NODEFINE for a caption outside keyList; both
		/// the parse loop and SaveToFile walk the columns through it.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row item, the column positions of numeric cells that were empty in the file;
		/// those cells load as 0 but are written back empty.
		/// </summary>
		private Dictionary<StrucCTblCopyLevelInfo, List<int>> spaceList = new Dictionary<StrucCTblCopyLevelInfo, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblCopyLevelInfo, string[]> cellList = new Dictionary<StrucCTblCopyLevelInfo, string[]>();
		/// <summary>
		/// Captions the parser knows. Its count is compared with the file's caption count only to
		/// log a warning, and the load continues on a mismatch.
		/// </summary>
		public List<string> keyList = new List<string> { 
    "CopyID",
 "CopyLevel",
 "FightScore",
 "FightSuppress_MonsterToHero",
 "FightSuppress_HeroToMonster",
 "Star",
 "Visible",
 "copylimit",
 "FirstStageClearBonus",
 "StageClearBonus",
 "ThreeStarReward",
 "ReplaceIndex"

		};
		/// <summary>
		/// Bytes waiting to be parsed. A non-null value makes LoadFromFile skip its own read, and
		/// LoadFromFile sets it back to null once it has parsed them.
		/// </summary>
		private byte[] textBytes;
		/// <summary>
		/// Starts an asynchronous fetch and returns at once. The bytes are stored just before the
		/// callback runs, so LoadFromFile must be called after the callback to use them; the
		/// callback receives m_strFile, not the area-resolved name.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string fName = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(fName, delegate(byte[] bytes)
			{
				textBytes = bytes;
				if (callback != null)
					callback(m_strFile);
			}
			);
		}
		/// <summary>
		/// Returns false if no bytes can be obtained or _AddItem rejects a row's key; on a rejected
		/// key, the rows parsed before it stay in m_hTblCopyLevelInfo.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Clearing every map here makes a reload replace the previous table instead of merging
			// with it.
			m_hTblCopyLevelInfo.Clear();
			spaceList.Clear();
			cellList.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			oVecLines = new List<string>();
			string fName = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fName);
				// Substring(9) drops the leading nine characters, which for the default m_strFile
				// are "gamedata/". With path "out/", the save path becomes
				// "out/tbdata/table/copyLevelInfo.txt".
				filePath = path + fName.Substring(9) + ".txt";
			}

			if (textBytes == null)
				return false;

			Stream objStreamRead = new MemoryStream(textBytes);
			StreamReader objStreamReader = new StreamReader(objStreamRead);

			// The first line is stored before the loop. The loop then stores each later line and
			// stops at the null that ends the text.
			string s = objStreamReader.ReadLine();
			oVecLines.Add(s);
			while (s != null)
			{
				s = objStreamReader.ReadLine();
				// A blank line is logged with its 1-based row number but still stored, so
				// oVecLines keeps the file's line positions.
				if (s != null && String.IsNullOrEmpty(s.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (s != null)
					oVecLines.Add(s);
			}

			objStreamReader.Close();
			// The second line is the caption row; the first line is kept only to be written back.
			string[] strCaption = oVecLines[1].Split('\t');

			if (strCaption.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.GameData, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			// Indexing columns by position lets the file list known columns in any order, since
			// the row parser switches on the name at each position.
			for (uint i = 0; i < strCaption.Length; ++i)
			{
				string iv_strCaption = strCaption[i];
				if (!keyList.Contains(iv_strCaption))
				{
					LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strCaption[i]));
					// An unknown caption is mapped to NODEFINE, so its cells are kept on load
					// and written back on save.
					iv_strCaption = "NODEFINE";
				}
				// anIndex is cleared at the start of each load, so no columns beyond the new
				// caption count keep their old names.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = iv_strCaption;
				}
				else
				{
					anIndex.Add((int)i, iv_strCaption);
				}
			}

			// Data rows start at the third line, and the loop index plus one is the 1-based row
			// number in error logs.
			for (uint i = 2; i < oVecLines.Count; ++i)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] strFields = oVecLines[(int)i].Split('\t');
				StrucCTblCopyLevelInfo poItem = new StrucCTblCopyLevelInfo();
				for (int j = 0, jend = strFields.Length; j < jend; ++j)
				{
					string strProp = strFields[j];
					// Cells beyond the caption count have no name and are dropped.
					if (j > anIndex.Count - 1)
						continue;
					switch (anIndex[j])
					{
						case "CopyID":
							if (strProp.Length > 0)
							{
								// A cell that fails to parse is logged and left at 0, which
								// TryParse assigns on failure. For CopyID, that makes the row a
								// continuation row in _AddItem.
								if (!int.TryParse(strProp, out poItem.m_nCopyID))
								{
									if (!String.IsNullOrEmpty(strProp))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCopyID");
								}
							}
							else
							{
								// An empty CopyID loads as 0, and its column is recorded so
								// SaveToFile writes it empty again. Example: rows "101\t1" and
								// "\t2" give one list under 101 with levels 1 and 2.
								poItem.m_nCopyID = 0;
								List<int> space;
								// This row's list is created on its first empty numeric cell and
								// extended for each later one.
								if (spaceList.TryGetValue(poItem, out space))
								{

									space.Add(j);
								}
								else
								{
									space = new List<int>();
									space.Add(j);
									spaceList.Add(poItem, space);
								}
							}
							break;
						case "CopyLevel":
							if (strProp.Length > 0)
							{
								if (!int.TryParse(strProp, out poItem.m_nCopyLevel))
								{
									if (!String.IsNullOrEmpty(strProp))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCopyLevel");
								}
							}
							else
							{
								poItem.m_nCopyLevel = 0;
								List<int> space;
								if (spaceList.TryGetValue(poItem, out space))
								{

									space.Add(j);
								}
								else
								{
									space = new List<int>();
									space.Add(j);
									spaceList.Add(poItem, space);
								}
							}
							break;
						case "FightScore":
							if (strProp.Length > 0)
							{
								if (!int.TryParse(strProp, out poItem.m_nFightScore))
								{
									if (!String.IsNullOrEmpty(strProp))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFightScore");
								}
							}
							else
							{
								poItem.m_nFightScore = 0;
								List<int> space;
								if (spaceList.TryGetValue(poItem, out space))
								{

									space.Add(j);
								}
								else
								{
									space = new List<int>();
									space.Add(j);
									spaceList.Add(poItem, space);
								}
							}
							break;
						case "FightSuppress_MonsterToHero":
							// String columns keep the cell text as it is, an empty string
							// included, so they are never recorded in spaceList.
							if (strCaption.Length > j)
							{
								poItem.m_strFightSuppress_MonsterToHero = strProp;
							}

							break;
						case "FightSuppress_HeroToMonster":
							if (strCaption.Length > j)
							{
								poItem.m_strFightSuppress_HeroToMonster = strProp;
							}

							break;
						case "Star":
							if (strCaption.Length > j)
							{
								poItem.m_strStar = strProp;
							}

							break;
						case "Visible":
							if (strCaption.Length > j)
							{
								poItem.m_strVisible = strProp;
							}

							break;
						case "copylimit":
							if (strCaption.Length > j)
							{
								poItem.m_strcopylimit = strProp;
							}

							break;
						case "FirstStageClearBonus":
							if (strCaption.Length > j)
							{
								poItem.m_strFirstStageClearBonus = strProp;
							}

							break;
						case "StageClearBonus":
							if (strCaption.Length > j)
							{
								poItem.m_strStageClearBonus = strProp;
							}

							break;
						case "ThreeStarReward":
							if (strCaption.Length > j)
							{
								poItem.m_strThreeStarReward = strProp;
							}

							break;
						case "ReplaceIndex":
							if (strProp.Length > 0)
							{
								if (!int.TryParse(strProp, out poItem.m_nReplaceIndex))
								{
									if (!String.IsNullOrEmpty(strProp))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nReplaceIndex");
								}
							}
							else
							{
								poItem.m_nReplaceIndex = 0;
								List<int> space;
								if (spaceList.TryGetValue(poItem, out space))
								{

									space.Add(j);
								}
								else
								{
									space = new List<int>();
									space.Add(j);
									spaceList.Add(poItem, space);
								}
							}
							break;
						case "NODEFINE":
							// The whole row's cells are stored, not just this cell, and SaveToFile
							// picks each NODEFINE column's cell back out by position.
							cellList[poItem] = strFields;
							break;
					}

				}

				// A CopyID of 0 here makes _AddItem attach the row to the last group instead of
				// starting a new one.
				if (!_AddItem(poItem.m_nCopyID, poItem))
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			// The bytes are cleared on success and on failure, so the next load fetches them
			// again.
			textBytes = null;
			return true;
		}
		public StringBuilder sb;
		/// <summary>
		/// Rebuilds the text from the in-memory rows, not from oVecLines, so values changed after
		/// loading are saved. Groups come out in the dictionary's enumeration order, and rows
		/// within a group in list order.
		/// </summary>
		public void SaveToFile()
		{
			if (String.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			// The first two lines are copied verbatim and end with the platform newline, while the
			// data rows below end with "\r\n".
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			foreach (KeyValuePair<int, List<StrucCTblCopyLevelInfo>> v in m_hTblCopyLevelInfo)
			{

				for (int i = 0; i < v.Value.Count; i++)
				{
					StrucCTblCopyLevelInfo vec = v.Value[i];

					List<int> space;
					bool have = spaceList.TryGetValue(vec, out space);

					for (int j = 0, jend = anIndex.Count; j < jend; ++j)
					{
						// A cell is written from the item unless it was empty at load time, and
						// the first column of a group's first row is written in any case. Example:
						// a continuation row's CopyID cell was recorded empty, so it is written as
						// "" and rejoins the group above on the next load.
						if ((i == 0 && j == 0) || !have || !space.Contains(j))
						{
							switch (anIndex[j])
							{
								case "CopyID":
									// Only a group's first row writes the key; later rows leave
									// the cell empty, keeping the continuation layout _AddItem
									// expects.
									if (i == 0)
										sb.Append(vec.m_nCopyID.ToString());
									else
										sb.Append("");
									break;
								case "CopyLevel":
									sb.Append(vec.m_nCopyLevel.ToString());
									break;
								case "FightScore":
									sb.Append(vec.m_nFightScore.ToString());
									break;
								case "FightSuppress_MonsterToHero":
									sb.Append(vec.m_strFightSuppress_MonsterToHero.ToString());
									break;
								case "FightSuppress_HeroToMonster":
									sb.Append(vec.m_strFightSuppress_HeroToMonster.ToString());
									break;
								case "Star":
									sb.Append(vec.m_strStar.ToString());
									break;
								case "Visible":
									sb.Append(vec.m_strVisible.ToString());
									break;
								case "copylimit":
									sb.Append(vec.m_strcopylimit.ToString());
									break;
								case "FirstStageClearBonus":
									sb.Append(vec.m_strFirstStageClearBonus.ToString());
									break;
								case "StageClearBonus":
									sb.Append(vec.m_strStageClearBonus.ToString());
									break;
								case "ThreeStarReward":
									sb.Append(vec.m_strThreeStarReward.ToString());
									break;
								case "ReplaceIndex":
									sb.Append(vec.m_nReplaceIndex.ToString());
									break;
								case "NODEFINE":
									string[] cells;
									// The cell is taken from the same position in the stored row,
									// and if that row had no cell there, the cell is left empty.
									if (cellList.TryGetValue(vec, out cells) && j < cells.Length) sb.Append(cells[j]);
									break;
							}
						}
						else
						{
							sb.Append("");
						}

						// Tabs separate the columns and the last column ends the row, so every
						// written row has anIndex.Count cells even if the loaded row had fewer.
						if (j < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
				}
			}
			// The attributes are reset first because a read-only file would make the writer fail.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Encoding.Unicode writes UTF-16 little-endian with a byte-order mark, and false
			// replaces the file instead of appending to it.
			StreamWriter writer = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			writer.Write(sb);
			writer.Close();
			writer.Dispose();
		}

		/// <summary>
		/// Returns the live list, so adding to it changes the table; null means no group has that
		/// key.
		/// </summary>
		public List<StrucCTblCopyLevelInfo> Get(int nCopyID)
		{
			if (m_hTblCopyLevelInfo.ContainsKey(nCopyID))
				return m_hTblCopyLevelInfo[nCopyID];
			else
				return null;
		}

		/// <summary>
		/// A new nonzero key starts a group and becomes m_nLastKey, a zero key joins the m_nLastKey
		/// group, and a nonzero key already present fails. So each key may head only one group:
		/// keys 101, blank, 102, 101 fail on the last row.
		/// </summary>
		public bool _AddItem(int nCopyID, StrucCTblCopyLevelInfo poItem)
		{
			if (nCopyID == 0)
			{
				nCopyID = m_nLastKey;
				if (nCopyID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				// The item takes the inherited key, so a later save or lookup sees it under its
				// group's key instead of 0.
				poItem.m_nCopyID = nCopyID;
				Get(nCopyID).Add(poItem);
			}
			else if (Get(nCopyID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nCopyID:{1} is repeated!", m_strFile, nCopyID));
				return false;
			}
			else
			{
				List<StrucCTblCopyLevelInfo> poItemList = new List<StrucCTblCopyLevelInfo>();
				poItemList.Add(poItem);
				m_hTblCopyLevelInfo.Add(nCopyID, poItemList);
				m_nLastKey = nCopyID;
			}
			return true;
		}
	}
	/// <summary>
	/// Serialize and Deserialize use the same field order, so a field added or moved must change
	/// both, or older binary data will read into the wrong fields.
	/// </summary>
	[Serializable]
	public class StrucCTblCopyLevelReplace
	{

		public int			m_nReplaceIndex	;	//替换所有要用到的怪物的属性
		public int			m_nTemplateID	;	//怪物模板ID	
		public int			m_nAI	;	//怪物AI	
		public int			m_nNormalAttack	;	//物理攻击力	
		public int			m_nNormalDefence	;	//物理防御力	
		public long			m_lMaxLife	;	//最大生命值	
		public int			m_nBaojiLv	;	//暴击率	
		public int			m_nRenxinglv	;	//韧性率	
		public int			m_nReduceDamageLv	;	//物理伤害减成率	
		public int			m_nReduceDamageInt	;	//无视物减成免伤程度	
		public int			m_nBaojiHurtLV	;	//暴击伤害率	
		public int			m_nBaojiHurtIgnoreLV	;	//无视暴击伤害减成率	
		public int			m_nBaseSkillDamageLV	;	//基础技能增伤率	
		public int			m_nBaseSkillIgnoreLV	;	//基础技能无视免伤率	
		public int			m_nNormalSkillDamageLV	;	//普通技能增伤率	
		public int			m_nNormalSkillIgnoreLV	;	//普通技能无视免伤率	
		public int			m_nBigSkillDamageLV	;	//大招增伤率	
		public int			m_nBigSkillIgnoreLV	;	//大招无视免伤率	
		public int			m_nMagicIgnoreLV	;	//无视法术抵抗	
		public int			m_nDamageAddLV	;	//所有增伤率	
		public int			m_nDamageIgnoreLV	;	//无视免伤率	
		public int			m_nNullDamageLV	;	//无属性攻击增明率	
		public int			m_nMetalDamageLV	;	//金属性攻击增明率	
		public int			m_nWoodDamageLV	;	//木属性攻击增明率	
		public int			m_nWaterDamageLV	;	//水属性攻击增明率	
		public int			m_nFireDamageLV	;	//火属性攻击增明率	
		public int			m_nEarthDamageLV	;	//土属性攻击增明率	
		public int			m_nNullDefendLV	;	//无属性防御增减率	
		public int			m_nMetalDefendLV	;	//金属性防御增减率	
		public int			m_nWoodDefendLV	;	//木属性防御增减率	
		public int			m_nWaterDefendLV	;	//水属性防御增减率	
		public int			m_nFireDefendLV	;	//火属性防御增减率	
		public int			m_nEarthDefendLV	;	//土属性防御增减率	
		/// <summary>
		/// Sets every field to zero, the value these field types already hold by default.
		/// </summary>
		public StrucCTblCopyLevelReplace()
		{
			m_nReplaceIndex = 0;
			m_nTemplateID = 0;
			m_nAI = 0;
			m_nNormalAttack = 0;
			m_nNormalDefence = 0;
			m_lMaxLife = 0;
			m_nBaojiLv = 0;
			m_nRenxinglv = 0;
			m_nReduceDamageLv = 0;
			m_nReduceDamageInt = 0;
			m_nBaojiHurtLV = 0;
			m_nBaojiHurtIgnoreLV = 0;
			m_nBaseSkillDamageLV = 0;
			m_nBaseSkillIgnoreLV = 0;
			m_nNormalSkillDamageLV = 0;
			m_nNormalSkillIgnoreLV = 0;
			m_nBigSkillDamageLV = 0;
			m_nBigSkillIgnoreLV = 0;
			m_nMagicIgnoreLV = 0;
			m_nDamageAddLV = 0;
			m_nDamageIgnoreLV = 0;
			m_nNullDamageLV = 0;
			m_nMetalDamageLV = 0;
			m_nWoodDamageLV = 0;
			m_nWaterDamageLV = 0;
			m_nFireDamageLV = 0;
			m_nEarthDamageLV = 0;
			m_nNullDefendLV = 0;
			m_nMetalDefendLV = 0;
			m_nWoodDefendLV = 0;
			m_nWaterDefendLV = 0;
			m_nFireDefendLV = 0;
			m_nEarthDefendLV = 0;
		}

		/// <summary>
		/// Reads 136 bytes in total: 32 four-byte ints plus an eight-byte long for m_lMaxLife, in
		/// declaration order. A short stream makes the reader throw partway through, with the
		/// earlier fields already overwritten.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nReplaceIndex = br.ReadInt32();
			m_nTemplateID = br.ReadInt32();
			m_nAI = br.ReadInt32();
			m_nNormalAttack = br.ReadInt32();
			m_nNormalDefence = br.ReadInt32();
			m_lMaxLife = br.ReadInt64();
			m_nBaojiLv = br.ReadInt32();
			m_nRenxinglv = br.ReadInt32();
			m_nReduceDamageLv = br.ReadInt32();
			m_nReduceDamageInt = br.ReadInt32();
			m_nBaojiHurtLV = br.ReadInt32();
			m_nBaojiHurtIgnoreLV = br.ReadInt32();
			m_nBaseSkillDamageLV = br.ReadInt32();
			m_nBaseSkillIgnoreLV = br.ReadInt32();
			m_nNormalSkillDamageLV = br.ReadInt32();
			m_nNormalSkillIgnoreLV = br.ReadInt32();
			m_nBigSkillDamageLV = br.ReadInt32();
			m_nBigSkillIgnoreLV = br.ReadInt32();
			m_nMagicIgnoreLV = br.ReadInt32();
			m_nDamageAddLV = br.ReadInt32();
			m_nDamageIgnoreLV = br.ReadInt32();
			m_nNullDamageLV = br.ReadInt32();
			m_nMetalDamageLV = br.ReadInt32();
			m_nWoodDamageLV = br.ReadInt32();
			m_nWaterDamageLV = br.ReadInt32();
			m_nFireDamageLV = br.ReadInt32();
			m_nEarthDamageLV = br.ReadInt32();
			m_nNullDefendLV = br.ReadInt32();
			m_nMetalDefendLV = br.ReadInt32();
			m_nWoodDefendLV = br.ReadInt32();
			m_nWaterDefendLV = br.ReadInt32();
			m_nFireDefendLV = br.ReadInt32();
			m_nEarthDefendLV = br.ReadInt32();
		}

		/// <summary>
		/// Each field's type picks the Write overload and so its width. m_lMaxLife takes eight
		/// bytes and must stay a long to match ReadInt64 in Deserialize.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nReplaceIndex);
			bw.Write(m_nTemplateID);
			bw.Write(m_nAI);
			bw.Write(m_nNormalAttack);
			bw.Write(m_nNormalDefence);
			bw.Write(m_lMaxLife);
			bw.Write(m_nBaojiLv);
			bw.Write(m_nRenxinglv);
			bw.Write(m_nReduceDamageLv);
			bw.Write(m_nReduceDamageInt);
			bw.Write(m_nBaojiHurtLV);
			bw.Write(m_nBaojiHurtIgnoreLV);
			bw.Write(m_nBaseSkillDamageLV);
			bw.Write(m_nBaseSkillIgnoreLV);
			bw.Write(m_nNormalSkillDamageLV);
			bw.Write(m_nNormalSkillIgnoreLV);
			bw.Write(m_nBigSkillDamageLV);
			bw.Write(m_nBigSkillIgnoreLV);
			bw.Write(m_nMagicIgnoreLV);
			bw.Write(m_nDamageAddLV);
			bw.Write(m_nDamageIgnoreLV);
			bw.Write(m_nNullDamageLV);
			bw.Write(m_nMetalDamageLV);
			bw.Write(m_nWoodDamageLV);
			bw.Write(m_nWaterDamageLV);
			bw.Write(m_nFireDamageLV);
			bw.Write(m_nEarthDamageLV);
			bw.Write(m_nNullDefendLV);
			bw.Write(m_nMetalDefendLV);
			bw.Write(m_nWoodDefendLV);
			bw.Write(m_nWaterDefendLV);
			bw.Write(m_nFireDefendLV);
			bw.Write(m_nEarthDefendLV);
		}
	}
}
