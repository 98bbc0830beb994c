/*
 * Loads a tab-separated table of per-template stat values into StrucCTblFigure objects keyed by
 * TemplateID, and can write them back to a text file with the same column layout. The bytes come
 * either from PreLoadFileBundle, which stores them for the next LoadFromFile, or from LoadFromFile
 * reading the table itself, which is the only path that sets the save target. LoadFromFile keeps
 * the raw lines, maps each title position to a known key or NODEFINE, and fills one object per
 * data row, recording which numeric cells were empty and the raw cells of rows with unknown
 * columns. SaveToFile rebuilds every row from that state of the last load, so it must follow a
 * successful LoadFromFile on the same instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;


namespace Tableload
{
    /// <summary>
    /// One instance holds one loaded copy of the table; every collection below describes the most
    /// recent load, and a second LoadFromFile replaces them.
    /// </summary>
    public class CTblFigure
    {
		/// <summary>
		/// Relative path of the table without extension. LoadFromFile passes it to the table loader
		/// and builds the save path from it after dropping its first 9 characters ("gamedata/"); it
		/// is also the file name in every log message and the value handed to the preload callback.
		/// Being static, it is shared by every instance.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/figure";
		/// <summary>
		/// Loaded rows keyed by TemplateID. Each LoadFromFile clears it first; a load that stops on
		/// a repeated TemplateID leaves the rows added before that one in place.
		/// </summary>
		public Dictionary<int,StrucCTblFigure> m_hTblFigure = new Dictionary<int,StrucCTblFigure>();
		/// <summary>
		/// Save target. Set only when LoadFromFile reads the table through LoadTableTxt; after a
		/// load that used preloaded bytes it keeps whatever value it had before, which is null on a
		/// fresh instance, and SaveToFile then writes nothing.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Every line of the last load in file order, including blank lines. Index 0 is kept only
		/// to be written back unchanged, index 1 holds the column titles, and data rows start at
		/// index 2.
		/// </summary>
		private List<string> oVecLines;

		/// <summary>
		/// Column position to column name, built from the title line. Names not in keyList are
		/// stored as NODEFINE, so both the load and save switches see one entry per file column and
		/// the save keeps the file's column order.
		/// </summary>
		private Dictionary<int,string> anIndex = new Dictionary<int,string>();
		/// <summary>
		/// For each row object, the positions of numeric cells that were empty in the file. Those
		/// fields are set to 0 at load, and SaveToFile writes an empty cell at these positions
		/// instead of 0, so blank and zero stay distinct in the file.
		/// </summary>
		private Dictionary<StrucCTblFigure,List<int>> spaceList = new Dictionary<StrucCTblFigure,List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblFigure,string[]> cellList = new Dictionary<StrucCTblFigure,string[]>();

		/// <summary>
		/// Titles the parser knows; a title missing from this list becomes NODEFINE. Each name here
		/// also needs a case in both switches: a listed name without a case matches nothing at
		/// load, so its cells are dropped, and reaches the empty default at save, so its cells are
		/// written empty.
		/// </summary>
		public List<string> keyList = new List<string>{"TemplateID", "Remark", "Remark2", "Level", "NormalAttack", "NormalDefence", "MaxLife", "Baoji", "Renxing", "ReduceDamage", "ReduceDamgeIgnore", "BaojiHurt", "BaojiHurtIgnore", "DefinitelyHurt", "DefinitelyHurtIgnore", "ElementDamage", "MetalDefense", "WoodDefense", "WaterDefense", "FireDefense", "EarthDefense", "BaojiLv", "Renxinglv", "ReduceDamageLv", "ReduceDamageInt", "BaojiHurtLV", "BaojiHurtIgnoreLV", "BaseSkillDamageLV", "BaseSkillIgnoreLV", "NormalSkillDamageLV", "NormalSkillIgnoreLV", "BigSkillDamageLV", "BigSkillIgnoreLV", "MagicIgnoreLV", "DamageAddLV", "DamageIgnoreLV", "NullDamageLV", "MetalDamageLV", "WoodDamageLV", "WaterDamageLV", "FireDamageLV", "EarthDamageLV", "NullDefendLV", "MetalDefendLV", "WoodDefendLV", "WaterDefendLV", "FireDefendLV", "EarthDefendLV"};
		/// <summary>
		/// Text of the last SaveToFile, rebuilt on every call; it still holds that text after the
		/// file is written.
		/// </summary>
		public StringBuilder sb;
		/// <summary>
		/// Raw table bytes waiting to be parsed. PreLoadFileBundle fills it; LoadFromFile uses it
		/// when present, otherwise reads the table itself, and clears it once parsing ends, whether
		/// the load succeeded or stopped on a repeated TemplateID.
		/// </summary>
		byte[] textBytes;

		/// <summary>
		/// Fetches the table bytes through the bundle loader and stores them so the next
		/// LoadFromFile parses them instead of reading the table itself. The callback receives
		/// m_strFile, not the computed loadPath. A LoadFromFile run before the bytes arrive reads
		/// the table on its own, and a load that does use these bytes leaves filePath unset, so
		/// SaveToFile will not write after it on a fresh instance.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string loadPath = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(loadPath, (bytes) =>
			{
				// Stored before the callback runs, so a LoadFromFile started from inside the
				// callback finds the bytes.
				textBytes = bytes;

				if (callback != null)
					callback(m_strFile);
			});
		}

		/// <summary>
		/// Parses the table into m_hTblFigure and returns true, or returns false when no bytes can
		/// be obtained or a TemplateID repeats. It expects at least two lines: index 0 is kept as
		/// it is and index 1 holds the tab-separated titles. Columns are matched to fields by
		/// title, not by position, so their order in the file may differ from keyList.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// All per-load collections are reset here, so nothing recorded for rows of an earlier
			// load reaches a later SaveToFile.
			m_hTblFigure.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			string loadPath = m_strFile.Replace("$area$", area);
			// Bytes from PreLoadFileBundle take priority; in that case path is not used and
			// filePath is left unchanged.
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, loadPath);
				// Example: with path "root/", Substring(9) turns "gamedata/tbdata/table/figure"
				// into "tbdata/table/figure", so filePath becomes "root/tbdata/table/figure.txt".
				filePath = path + loadPath.Substring(9) + ".txt";
			}

			// Returns false with the dictionary already cleared, so a failed read leaves the table
			// empty.
			if (textBytes == null)
			{
				return false;
			}
			Stream s = new MemoryStream(textBytes);
			// The reader detects a byte-order mark, so a file written by SaveToFile in UTF-16
			// reads back correctly; bytes without a mark are read as UTF-8.
			StreamReader reader = new StreamReader(s);
			string sLine;
			// The first line is added before the loop and each later line as it is read; the loop
			// ends when ReadLine returns null after the last line.
			sLine = reader.ReadLine();
			oVecLines.Add(sLine);
			while (sLine != null)
			{
				sLine = reader.ReadLine();
				// Blank or whitespace-only lines are logged and kept in oVecLines, but skipped as rows.
				// Count + 1 is the 1-based number of the line about to be added.
				if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
				{
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                }
				if (sLine != null)
					oVecLines.Add(sLine);
			}
			reader.Close();

			// The title line's cell count sets how many entries anIndex gets, and that count
			// bounds how many cells of each row are read and how many cells each saved row has.
			string[] strTitle = oVecLines[1].Split('\t');
			// A count that differs from keyList only logs; loading continues, with extra titles
			// handled as NODEFINE and titles absent from the file leaving their fields unassigned.
			if (strTitle.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Custom, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			anIndex.Clear();
			for (uint i = 0; i < strTitle.Length; ++i)
			{
				string column = strTitle[i];
				// An unknown title becomes NODEFINE. Its cells are read and kept, and
				// SaveToFile writes that column back with those cells.
				if (!keyList.Contains(column))
				{
					LSLog.Log(LSLogTag.Custom, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strTitle[i]));
					column = "NODEFINE";
				}
				// anIndex is cleared before this loop, so it holds only this load's columns.
				// Overwriting an existing index avoids a duplicate-key exception from Add.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = column;
				}
				else
				{
					anIndex.Add((int)i, column);
				}
			}
			// Data rows start at index 2. uLine + 1 in the error logs is the 1-based line number
			// in the file, so uLine 2 is reported as row 3.
			for (uint uLine = 2; uLine < oVecLines.Count; ++uLine)
			{
				// Blank lines kept in oVecLines are skipped here and produce no object, so
				// SaveToFile does not write them back.
				if (string.IsNullOrEmpty(oVecLines[(int)uLine].Trim()))
				    continue;
				// Each row gets a fresh object and its cells are applied by position through
				// anIndex. A row with fewer cells than titles leaves the remaining fields
				// unassigned here, and SaveToFile later writes whatever those fields hold.
				string[] oStrLine = oVecLines[(int)uLine].Split('\t');
				StrucCTblFigure stuff = new StrucCTblFigure();
				for (int i = 0, imax = oStrLine.Length; i < imax; i++)
				{
					string strLine = oStrLine[i];
					// Cells past the last title are dropped. Example: with 5 titles, a row of 7
					// cells has cells 5 and 6 skipped, and they are not saved.
					if (i > anIndex.Count - 1)
						continue;
					// anIndex has an entry for every position that passed the check above, so this
					// lookup always finds a name.
					switch (anIndex[i])
					{
						// Pattern shared by every numeric case below. A non-empty cell is parsed;
						// on failure TryParse leaves the field at 0 and the error is logged, but
						// the position is not recorded, so a bad cell such as "12a" is saved back
						// as "0". An empty cell sets 0 and records the position in spaceList, so
						// it is saved back empty. An int cell beyond the int range also fails and
						// becomes 0.
						case "TemplateID":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nTemplateID))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nTemplateID");
									}
								}
							} else
							{
								// An empty or unparsable TemplateID both give 0, so two such rows,
								// or one of them and a row with ID "0", share key 0 and the load
								// fails at _AddItem on the second.
								stuff.m_nTemplateID = 0;
								// The list for this row is created on its first empty cell and
								// appended to for later ones. Example: titles TemplateID, Level,
								// NormalAttack and row "101\t\t30" give Level 0 and spaceList[row]
								// = [1], and the row is saved as "101\t\t30".
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						// String columns take the cell as it is; an empty cell becomes an empty
						// string and is not recorded in spaceList, because the empty string is
						// written back unchanged.
						case "Remark":
							if (strTitle.Length > i)
							{
								stuff.m_strRemark = strLine;
							}
							break;
						case "Remark2":
							if (strTitle.Length > i)
							{
								stuff.m_strRemark2 = strLine;
							}
							break;
						case "Level":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nLevel))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nLevel");
									}
								}
							} else
							{
								stuff.m_nLevel = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "NormalAttack":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nNormalAttack))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nNormalAttack");
									}
								}
							} else
							{
								stuff.m_nNormalAttack = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "NormalDefence":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nNormalDefence))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nNormalDefence");
									}
								}
							} else
							{
								stuff.m_nNormalDefence = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						// MaxLife is the one column parsed as long, so values beyond the int range
						// are accepted here; an empty cell stores 0L.
						case "MaxLife":
							if (strLine.Length > 0)
							{
								if (!long.TryParse(strLine, out stuff.m_lMaxLife))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "lMaxLife");
									}
								}
							} else
							{
								stuff.m_lMaxLife = 0L;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "Baoji":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nBaoji))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nBaoji");
									}
								}
							} else
							{
								stuff.m_nBaoji = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "Renxing":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nRenxing))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nRenxing");
									}
								}
							} else
							{
								stuff.m_nRenxing = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "ReduceDamage":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nReduceDamage))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nReduceDamage");
									}
								}
							} else
							{
								stuff.m_nReduceDamage = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						// The case label must equal the keyList entry and the file's title
						// character for character; a title spelled any other way falls to NODEFINE
						// and is not parsed into this field.
						case "ReduceDamgeIgnore":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nReduceDamgeIgnore))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nReduceDamgeIgnore");
									}
								}
							} else
							{
								stuff.m_nReduceDamgeIgnore = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "BaojiHurt":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nBaojiHurt))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nBaojiHurt");
									}
								}
							} else
							{
								stuff.m_nBaojiHurt = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "BaojiHurtIgnore":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nBaojiHurtIgnore))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nBaojiHurtIgnore");
									}
								}
							} else
							{
								stuff.m_nBaojiHurtIgnore = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "DefinitelyHurt":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nDefinitelyHurt))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nDefinitelyHurt");
									}
								}
							} else
							{
								stuff.m_nDefinitelyHurt = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "DefinitelyHurtIgnore":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nDefinitelyHurtIgnore))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nDefinitelyHurtIgnore");
									}
								}
							} else
							{
								stuff.m_nDefinitelyHurtIgnore = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "ElementDamage":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nElementDamage))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nElementDamage");
									}
								}
							} else
							{
								stuff.m_nElementDamage = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "MetalDefense":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nMetalDefense))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nMetalDefense");
									}
								}
							} else
							{
								stuff.m_nMetalDefense = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "WoodDefense":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nWoodDefense))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nWoodDefense");
									}
								}
							} else
							{
								stuff.m_nWoodDefense = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "WaterDefense":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nWaterDefense))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nWaterDefense");
									}
								}
							} else
							{
								stuff.m_nWaterDefense = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "FireDefense":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nFireDefense))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nFireDefense");
									}
								}
							} else
							{
								stuff.m_nFireDefense = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "EarthDefense":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nEarthDefense))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nEarthDefense");
									}
								}
							} else
							{
								stuff.m_nEarthDefense = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "BaojiLv":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nBaojiLv))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nBaojiLv");
									}
								}
							} else
							{
								stuff.m_nBaojiLv = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "Renxinglv":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nRenxinglv))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nRenxinglv");
									}
								}
							} else
							{
								stuff.m_nRenxinglv = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "ReduceDamageLv":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nReduceDamageLv))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nReduceDamageLv");
									}
								}
							} else
							{
								stuff.m_nReduceDamageLv = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "ReduceDamageInt":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nReduceDamageInt))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nReduceDamageInt");
									}
								}
							} else
							{
								stuff.m_nReduceDamageInt = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "BaojiHurtLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nBaojiHurtLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nBaojiHurtLV");
									}
								}
							} else
							{
								stuff.m_nBaojiHurtLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "BaojiHurtIgnoreLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nBaojiHurtIgnoreLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nBaojiHurtIgnoreLV");
									}
								}
							} else
							{
								stuff.m_nBaojiHurtIgnoreLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "BaseSkillDamageLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nBaseSkillDamageLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nBaseSkillDamageLV");
									}
								}
							} else
							{
								stuff.m_nBaseSkillDamageLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "BaseSkillIgnoreLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nBaseSkillIgnoreLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nBaseSkillIgnoreLV");
									}
								}
							} else
							{
								stuff.m_nBaseSkillIgnoreLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "NormalSkillDamageLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nNormalSkillDamageLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nNormalSkillDamageLV");
									}
								}
							} else
							{
								stuff.m_nNormalSkillDamageLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "NormalSkillIgnoreLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nNormalSkillIgnoreLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nNormalSkillIgnoreLV");
									}
								}
							} else
							{
								stuff.m_nNormalSkillIgnoreLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "BigSkillDamageLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nBigSkillDamageLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nBigSkillDamageLV");
									}
								}
							} else
							{
								stuff.m_nBigSkillDamageLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "BigSkillIgnoreLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nBigSkillIgnoreLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nBigSkillIgnoreLV");
									}
								}
							} else
							{
								stuff.m_nBigSkillIgnoreLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "MagicIgnoreLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nMagicIgnoreLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nMagicIgnoreLV");
									}
								}
							} else
							{
								stuff.m_nMagicIgnoreLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "DamageAddLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nDamageAddLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nDamageAddLV");
									}
								}
							} else
							{
								stuff.m_nDamageAddLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "DamageIgnoreLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nDamageIgnoreLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nDamageIgnoreLV");
									}
								}
							} else
							{
								stuff.m_nDamageIgnoreLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "NullDamageLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nNullDamageLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nNullDamageLV");
									}
								}
							} else
							{
								stuff.m_nNullDamageLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "MetalDamageLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nMetalDamageLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nMetalDamageLV");
									}
								}
							} else
							{
								stuff.m_nMetalDamageLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "WoodDamageLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nWoodDamageLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nWoodDamageLV");
									}
								}
							} else
							{
								stuff.m_nWoodDamageLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "WaterDamageLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nWaterDamageLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nWaterDamageLV");
									}
								}
							} else
							{
								stuff.m_nWaterDamageLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "FireDamageLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nFireDamageLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nFireDamageLV");
									}
								}
							} else
							{
								stuff.m_nFireDamageLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "EarthDamageLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nEarthDamageLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nEarthDamageLV");
									}
								}
							} else
							{
								stuff.m_nEarthDamageLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "NullDefendLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nNullDefendLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nNullDefendLV");
									}
								}
							} else
							{
								stuff.m_nNullDefendLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "MetalDefendLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nMetalDefendLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nMetalDefendLV");
									}
								}
							} else
							{
								stuff.m_nMetalDefendLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "WoodDefendLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nWoodDefendLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nWoodDefendLV");
									}
								}
							} else
							{
								stuff.m_nWoodDefendLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "WaterDefendLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nWaterDefendLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nWaterDefendLV");
									}
								}
							} else
							{
								stuff.m_nWaterDefendLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						case "FireDefendLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nFireDefendLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nFireDefendLV");
									}
								}
							} else
							{
								stuff.m_nFireDefendLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						// Last known column. A new column needs a keyList entry, a case here
						// following the same pattern, a field on StrucCTblFigure and a matching
						// case in SaveToFile.
						case "EarthDefendLV":
							if (strLine.Length > 0)
							{
								if (!int.TryParse(strLine, out stuff.m_nEarthDefendLV))
								{
									if (!string.IsNullOrEmpty(strLine))
									{
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, uLine+1, "nEarthDefendLV");
									}
								}
							} else
							{
								stuff.m_nEarthDefendLV = 0;
								if (spaceList.TryGetValue(stuff, out var list))
								{
									list.Add(i);
								}
								else
								{
									list = new List<int>();
									list.Add(i);
									spaceList.Add(stuff, list);
								}
							}
							break;
						// Columns not in keyList are not kept in the item; the row's cells are
						// kept in cellList for the save.
						case "NODEFINE":
							// The whole split row is stored, not only this cell, so SaveToFile can
							// pick each NODEFINE cell by its position; a row with several NODEFINE
							// columns stores the same array again for each.
							cellList[stuff] = oStrLine;
							break;
					}
				}

				// A repeated TemplateID stops the whole load and returns false; rows already added
				// stay in m_hTblFigure, and the rows after it are not parsed.
				if (!_AddItem((int)stuff.m_nTemplateID ,stuff))
				{
					textBytes = null;
					return false;
				}
			}
			// The line count includes the two header lines and any blank lines, and the column
			// count reported is keyList's, not the file's.
			LSLog.Log(LSLogTag.Custom, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			// Clearing the bytes makes the next LoadFromFile read the table again instead of
			// reparsing the old buffer. A failed load clears them too.
			textBytes = null;
			return true;
		}

		/// <summary>
		/// Rebuilds the text from the last load's state and overwrites filePath in UTF-16. The
		/// first two lines are copied unchanged, then one line per object in m_hTblFigure with one
		/// cell per title in anIndex. Rows come out in the dictionary's enumeration order; blank
		/// lines and rows never stored are not written. It needs oVecLines to hold at least two
		/// lines, so it must follow a LoadFromFile.
		/// </summary>
		public void SaveToFile()
		{

			// Returns without writing when no load on this instance has read the table through
			// LoadTableTxt, since only that path sets filePath.
			if (string.IsNullOrEmpty(filePath))
				return;
			// A new builder per call, so repeated saves do not pile up text.
			sb = new StringBuilder();
			// The two copied lines end with Environment.NewLine through AppendLine, while data
			// rows below always end with "\r\n".
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			// Iterates the stored objects, so changes made to them after the load appear in the
			// file.
			foreach (var ele in m_hTblFigure)
			{
				StrucCTblFigure stuff = ele.Value;
				// Looked up once per row; isExist guards the Contains call because list is null
				// when the row had no empty numeric cells or was added after the load.
				var isExist = spaceList.TryGetValue(stuff, out var list);
				// Loops over the title positions of the last load, not keyList, so unknown columns
				// keep their places and the saved file has the same columns as the loaded one.
				for (int i = 0, imax = anIndex.Count; i < imax; i++)
				{
					// Cells that were empty at load are written empty, overriding the 0 stored in
					// the field.
					if (isExist && list.Contains(i))
					{
						sb.Append("");
					}
					else switch (anIndex[i])
					{
						case "TemplateID":
							sb.Append(stuff.m_nTemplateID.ToString());
							break;
						// String fields are written as they were read, so an empty Remark cell
						// stays empty.
						case "Remark":
							sb.Append(stuff.m_strRemark.ToString());
							break;
						case "Remark2":
							sb.Append(stuff.m_strRemark2.ToString());
							break;
						case "Level":
							sb.Append(stuff.m_nLevel.ToString());
							break;
						case "NormalAttack":
							sb.Append(stuff.m_nNormalAttack.ToString());
							break;
						case "NormalDefence":
							sb.Append(stuff.m_nNormalDefence.ToString());
							break;
						case "MaxLife":
							sb.Append(stuff.m_lMaxLife.ToString());
							break;
						case "Baoji":
							sb.Append(stuff.m_nBaoji.ToString());
							break;
						case "Renxing":
							sb.Append(stuff.m_nRenxing.ToString());
							break;
						case "ReduceDamage":
							sb.Append(stuff.m_nReduceDamage.ToString());
							break;
						case "ReduceDamgeIgnore":
							sb.Append(stuff.m_nReduceDamgeIgnore.ToString());
							break;
						case "BaojiHurt":
							sb.Append(stuff.m_nBaojiHurt.ToString());
							break;
						case "BaojiHurtIgnore":
							sb.Append(stuff.m_nBaojiHurtIgnore.ToString());
							break;
						case "DefinitelyHurt":
							sb.Append(stuff.m_nDefinitelyHurt.ToString());
							break;
						case "DefinitelyHurtIgnore":
							sb.Append(stuff.m_nDefinitelyHurtIgnore.ToString());
							break;
						case "ElementDamage":
							sb.Append(stuff.m_nElementDamage.ToString());
							break;
						case "MetalDefense":
							sb.Append(stuff.m_nMetalDefense.ToString());
							break;
						case "WoodDefense":
							sb.Append(stuff.m_nWoodDefense.ToString());
							break;
						case "WaterDefense":
							sb.Append(stuff.m_nWaterDefense.ToString());
							break;
						case "FireDefense":
							sb.Append(stuff.m_nFireDefense.ToString());
							break;
						case "EarthDefense":
							sb.Append(stuff.m_nEarthDefense.ToString());
							break;
						case "BaojiLv":
							sb.Append(stuff.m_nBaojiLv.ToString());
							break;
						case "Renxinglv":
							sb.Append(stuff.m_nRenxinglv.ToString());
							break;
						case "ReduceDamageLv":
							sb.Append(stuff.m_nReduceDamageLv.ToString());
							break;
						case "ReduceDamageInt":
							sb.Append(stuff.m_nReduceDamageInt.ToString());
							break;
						case "BaojiHurtLV":
							sb.Append(stuff.m_nBaojiHurtLV.ToString());
							break;
						case "BaojiHurtIgnoreLV":
							sb.Append(stuff.m_nBaojiHurtIgnoreLV.ToString());
							break;
						case "BaseSkillDamageLV":
							sb.Append(stuff.m_nBaseSkillDamageLV.ToString());
							break;
						case "BaseSkillIgnoreLV":
							sb.Append(stuff.m_nBaseSkillIgnoreLV.ToString());
							break;
						case "NormalSkillDamageLV":
							sb.Append(stuff.m_nNormalSkillDamageLV.ToString());
							break;
						case "NormalSkillIgnoreLV":
							sb.Append(stuff.m_nNormalSkillIgnoreLV.ToString());
							break;
						case "BigSkillDamageLV":
							sb.Append(stuff.m_nBigSkillDamageLV.ToString());
							break;
						case "BigSkillIgnoreLV":
							sb.Append(stuff.m_nBigSkillIgnoreLV.ToString());
							break;
						case "MagicIgnoreLV":
							sb.Append(stuff.m_nMagicIgnoreLV.ToString());
							break;
						case "DamageAddLV":
							sb.Append(stuff.m_nDamageAddLV.ToString());
							break;
						case "DamageIgnoreLV":
							sb.Append(stuff.m_nDamageIgnoreLV.ToString());
							break;
						case "NullDamageLV":
							sb.Append(stuff.m_nNullDamageLV.ToString());
							break;
						case "MetalDamageLV":
							sb.Append(stuff.m_nMetalDamageLV.ToString());
							break;
						case "WoodDamageLV":
							sb.Append(stuff.m_nWoodDamageLV.ToString());
							break;
						case "WaterDamageLV":
							sb.Append(stuff.m_nWaterDamageLV.ToString());
							break;
						case "FireDamageLV":
							sb.Append(stuff.m_nFireDamageLV.ToString());
							break;
						case "EarthDamageLV":
							sb.Append(stuff.m_nEarthDamageLV.ToString());
							break;
						case "NullDefendLV":
							sb.Append(stuff.m_nNullDefendLV.ToString());
							break;
						case "MetalDefendLV":
							sb.Append(stuff.m_nMetalDefendLV.ToString());
							break;
						case "WoodDefendLV":
							sb.Append(stuff.m_nWoodDefendLV.ToString());
							break;
						case "WaterDefendLV":
							sb.Append(stuff.m_nWaterDefendLV.ToString());
							break;
						case "FireDefendLV":
							sb.Append(stuff.m_nFireDefendLV.ToString());
							break;
						case "EarthDefendLV":
							sb.Append(stuff.m_nEarthDefendLV.ToString());
							break;
						// Unknown columns get the cell kept at load, and later columns keep their positions.
						case "NODEFINE":
							string[] cells;
							// The length check covers a row that had fewer cells than titles, and
							// the lookup covers a row with no NODEFINE cell or a row added after
							// the load; in those cases the cell is written empty.
							if (cellList.TryGetValue(stuff, out cells) && i < cells.Length) sb.Append(cells[i]);
							break;
						// Reached only for a keyList name that has no case here; the cell is
						// written empty.
						default:
							break;
					}
					// A tab goes between cells and "\r\n" after the last, so each object produces
					// exactly one line of anIndex.Count cells, whatever its cell count was at
					// load.
					if (i < anIndex.Count - 1) 
						sb.Append("\t");
					else
						sb.Append("\r\n");
				}
			}
			// Clears a read-only flag so the overwrite below can open the file. This call is
			// skipped if the file does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Passing false replaces the file's contents. Encoding.Unicode is UTF-16
			// little-endian, and the writer puts its byte-order mark first, which the reader in
			// LoadFromFile detects on the next read.
			StreamWriter writer = new StreamWriter(filePath, false, Encoding.Unicode);
			writer.Write(sb);
			writer.Close();
			writer.Dispose();
		}

		/// <summary>
		/// Returns the row for a TemplateID, or null when there is none. Key 0 holds the row whose
		/// TemplateID cell was empty or unparsable, if the load got one.
		/// </summary>
		public StrucCTblFigure Get(int nTemplateID)
		{
			if (m_hTblFigure.ContainsKey(nTemplateID))
				return m_hTblFigure[nTemplateID];
			return null;
		}

		/// <summary>
		/// Adds a row under its TemplateID unless the key is already present, logging and returning
		/// false on a repeat; LoadFromFile treats false as a failed load. It can also be called
		/// after a load, and SaveToFile then writes the new row with that load's columns, every
		/// cell taken from the object's fields.
		/// </summary>
		public bool _AddItem(int nTemplateID, StrucCTblFigure poItem)
		{
			if (Get(nTemplateID) != null)
			{
				// The ID is cast to uint only for the message, so a negative ID shows as a large
				// positive number, for example -1 as 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, (uint)nTemplateID));
				return false;
			}
			m_hTblFigure.Add(nTemplateID, poItem);
			return true;
		}
	}
}
