/*
 * Loads a tab-separated table into groups of rows keyed by quality and can write the groups back
 * to the text file. A row whose Quality is 0 (empty, "0" or unparsable) joins the group opened by
 * the last row that had a quality, found through the static m_nLastKey in _AddItem. The bytes come
 * from PreLoadFileBundle or are read in LoadFromFile, which clears them at the end. The header's
 * second line sets the column order in anIndex, while spaceList and cellList keep empty numeric
 * cells and unknown columns per row. SaveToFile writes the quality only on the first row of each
 * group and leaves it blank on the rest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
	[Serializable]
	public class StrucCTblFightSoulExp
	{
		public int m_nQuality;
		public int m_nLevel;
		public int m_nExp;
		public int m_nConsumeExp;
		public int m_nAttrPercent;
		
		public StrucCTblFightSoulExp()
		{
			m_nQuality = 0;
			m_nLevel = 0;
			m_nExp = 0;
			m_nConsumeExp = 0;
			m_nAttrPercent = 0;
		}
		
		public void Deserialize(BinaryReader br)
		{
			m_nQuality = br.ReadInt32();
			m_nLevel = br.ReadInt32();
			m_nExp = br.ReadInt32();
			m_nConsumeExp = br.ReadInt32();
			m_nAttrPercent = br.ReadInt32();
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write((int)m_nQuality);
			bw.Write((int)m_nLevel);
			bw.Write((int)m_nExp);
			bw.Write((int)m_nConsumeExp);
			bw.Write((int)m_nAttrPercent);
		}
	}
	
	public class CTblFightSoulExp
	{
		/// <summary>
		/// Each quality maps to its rows in file order; the first row of a group carries the
		/// quality, and later rows take it from m_nLastKey.
		/// </summary>
		public Dictionary<int, List<StrucCTblFightSoulExp>> m_hTblFightSoulExp = new Dictionary<int, List<StrucCTblFightSoulExp>>();
		/// <summary>
		/// Header names not in this list become NODEFINE columns.
		/// </summary>
		public List<string> keyList = new List<string>() { { "Quality" }, { "Level" }, { "Exp" }, { "ConsumeExp" }, { "AttrPercent" } };
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Keyed by row object reference; holds the positions of numeric cells that were empty, so
		/// the save keeps them empty.
		/// </summary>
		private Dictionary<StrucCTblFightSoulExp ,List<int>> spaceList = new Dictionary<StrucCTblFightSoulExp, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblFightSoulExp ,string[]> cellList = new Dictionary<StrucCTblFightSoulExp, string[]>();
		public static string m_strFile = "gamedata/tbdata/table/fightsoulexp";
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
        private byte[] textBytes;

		/// <summary>
		/// Static, so it is shared by every instance and carries over between loads; a key left
		/// from an earlier load is refused when its group is not in the current table.
		/// </summary>
		public static int m_nLastKey = 0;

		/// <summary>
		/// Load file first, avoid sync load in main thread.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			var tablePath = m_strFile.Replace("$area$", area);
			// Only stores the bytes; LoadFromFile must be called afterwards to parse them.
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(tablePath, (bytes) =>{
				textBytes = bytes;
				if (callback != null)
					callback(m_strFile);
			});
		}


		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Resets the per-load state; m_nLastKey is static and is not reset here.
			m_hTblFightSoulExp.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			var tablePath = m_strFile.Replace("$area$", area);
			//editor can't load file by WWW 
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tablePath);
				// Drops the 9-character "gamedata/" prefix, so with an empty path the file is
				// "tbdata/table/fightsoulexp.txt".
				filePath = path + tablePath.Substring(9) + ".txt";
			}
			if (textBytes == null)
				return false;

			Stream stream = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(stream);
			string strLine = sr.ReadLine();
			oVecLines.Add(strLine);
			while(strLine != null)
			{
				strLine = sr.ReadLine();
				if(strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				
				if(strLine != null)
					oVecLines.Add(strLine);
			}
			sr.Close();
			// Index 1 is the header; data rows start at index 2, and a file with fewer than two
			// lines makes this index throw.
			string[] keys = oVecLines[1].Split("\t"[0]);
			if (keys.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
			for (uint i = 0; i < keys.Length; i++)
			{
				string key = keys[i];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keys[i]));
					key = "NODEFINE";
                }
              
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = key;
				}
				else
					anIndex.Add((int)i, key);
			}
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] strLines = oVecLines[(int)i].Split("\t"[0]);
				StrucCTblFightSoulExp strucCTblFightSoulExp = new StrucCTblFightSoulExp();
				for (int j = 0, length = strLines.Length; j < length; j++)
				{
					string strTmp = strLines[j];
					// Cells beyond the header's column count are ignored.
					if (j > anIndex.Count - 1)
						continue;
					var key = anIndex[j];
					switch (key)
					{
						case "Quality":
							if (strTmp.Length > 0)
							{
								// A failed parse leaves Quality 0 and logs an error, so the row is
								// then treated as a continuation of the previous group.
								if (!int.TryParse(strTmp, out strucCTblFightSoulExp.m_nQuality))
								{
									if (!string.IsNullOrEmpty(strTmp))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuality");
								}
							}
							else
							{
								// An empty Quality marks a continuation row; its column position
								// is also recorded in spaceList.
								strucCTblFightSoulExp.m_nQuality = 0;

								List<int> listIndex;
								if (spaceList.TryGetValue(strucCTblFightSoulExp, out listIndex))
								{
									listIndex.Add(j);
								}
								else
								{
									listIndex = new List<int>();
									listIndex.Add(j);
									spaceList.Add(strucCTblFightSoulExp, listIndex);
								}
							}

							break;
						case "Level":
							if (strTmp.Length > 0)
							{
								if (!int.TryParse(strTmp, out strucCTblFightSoulExp.m_nLevel))
								{
									if (!string.IsNullOrEmpty(strTmp))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
								}
							}
							else
							{
								strucCTblFightSoulExp.m_nLevel = 0;

								List<int> listIndex;
								if (spaceList.TryGetValue(strucCTblFightSoulExp, out listIndex))
								{
									listIndex.Add(j);
								}
								else
								{
									listIndex = new List<int>();
									listIndex.Add(j);
									spaceList.Add(strucCTblFightSoulExp, listIndex);
								}
							}

							break;
						case "Exp":
							if (strTmp.Length > 0)
							{
								if (!int.TryParse(strTmp, out strucCTblFightSoulExp.m_nExp))
								{
									if (!string.IsNullOrEmpty(strTmp))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nExp");
								}
							}
							else
							{
								strucCTblFightSoulExp.m_nExp = 0;

								List<int> listIndex;
								if (spaceList.TryGetValue(strucCTblFightSoulExp, out listIndex))
								{
									listIndex.Add(j);
								}
								else
								{
									listIndex = new List<int>();
									listIndex.Add(j);
									spaceList.Add(strucCTblFightSoulExp, listIndex);
								}
							}

							break;
						case "ConsumeExp":
							if (strTmp.Length > 0)
							{
								if (!int.TryParse(strTmp, out strucCTblFightSoulExp.m_nConsumeExp))
								{
									if (!string.IsNullOrEmpty(strTmp))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nConsumeExp");
								}
							}
							else
							{
								strucCTblFightSoulExp.m_nConsumeExp = 0;

								List<int> listIndex;
								if (spaceList.TryGetValue(strucCTblFightSoulExp, out listIndex))
								{
									listIndex.Add(j);
								}
								else
								{
									listIndex = new List<int>();
									listIndex.Add(j);
									spaceList.Add(strucCTblFightSoulExp, listIndex);
								}
							}

							break;
						case "AttrPercent":
							if (strTmp.Length > 0)
							{
								if (!int.TryParse(strTmp, out strucCTblFightSoulExp.m_nAttrPercent))
								{
									if (!string.IsNullOrEmpty(strTmp))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAttrPercent");
								}
							}
							else
							{
								strucCTblFightSoulExp.m_nAttrPercent = 0;

								List<int> listIndex;
								if (spaceList.TryGetValue(strucCTblFightSoulExp, out listIndex))
								{
									listIndex.Add(j);
								}
								else
								{
									listIndex = new List<int>();
									listIndex.Add(j);
									spaceList.Add(strucCTblFightSoulExp, listIndex);
								}
							}

							break;
						case "NODEFINE":
							// The whole row is stored, and SaveToFile picks cells[j] by column
							// position.
							cellList[strucCTblFightSoulExp] = strLines;
							break;
					}
				}
			   // The row's quality, which is 0 for a continuation, decides in _AddItem whether a
			   // new group starts; any rejected row fails the whole load, and earlier groups stay
			   // in the table.
			   if (!_AddItem(strucCTblFightSoulExp.m_nQuality, strucCTblFightSoulExp))
			   {
					textBytes = null;
					return false;
			   }
			}
			LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
		}
		
		public void SaveToFile()
		{
			// The save runs only after a load that read the text file through LoadTableTxt, which
			// sets filePath.
			if (string.IsNullOrEmpty(filePath))
				return;

			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach(var kv in m_hTblFightSoulExp)
			{
				// Rows of each group are written in the order they were added; i is the row's
				// position within its group.
				for (int i = 0; i < kv.Value.Count; i++)
				{
					StrucCTblFightSoulExp stru = kv.Value[i];

					List<int> listIndex;
					var hasSpace = spaceList.TryGetValue(stru, out listIndex);
                  
					for (int j = 0, length = anIndex.Count; j < length; j++)
					{
						// Cells that were empty on load stay empty, except column 0 of a group's
						// first row, which always writes its value.
						if ((i != 0 || j != 0) && hasSpace && listIndex.Contains(j))
                        {
                            sb.Append("");
                        }
						else
						{
							var key = anIndex[j];
							switch (key)
							{
								case "Quality":
									// Only the first row of a group writes the quality; later rows
									// leave the cell blank so a reload puts them back into the
									// same group. Example: a group of quality 3 with two rows
									// saves as "3\t..." then "\t...".
									if (i == 0)
									{
										sb.Append(stru.m_nQuality.ToString());
										break;
									}
									else
									{
										sb.Append("");
										break;
									}
								case "Level":
									sb.Append(stru.m_nLevel.ToString());
									break;
								case "Exp":
									sb.Append(stru.m_nExp.ToString());
									break;
								case "ConsumeExp":
									sb.Append(stru.m_nConsumeExp.ToString());
									break;
								case "AttrPercent":
									sb.Append(stru.m_nAttrPercent.ToString());
									break;
								case "NODEFINE":
									string[] cells;
									if (cellList.TryGetValue(stru, out cells) && j < cells.Length) sb.Append(cells[j]);
									break;
							}
						}
						if (j < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
				}
			}
			// Clears read-only and other attributes so the overwrite succeeds.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Overwrites the file as UTF-16 little-endian.
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode );
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		
		/// <summary>
		/// Returns the live list of a group, or null when the quality is absent; adding to the
		/// returned list changes the table.
		/// </summary>
		public List<StrucCTblFightSoulExp> Get(int nQuality)
		{
			if (m_hTblFightSoulExp.ContainsKey(nQuality))
				return m_hTblFightSoulExp[nQuality];
			return null;
		}

		public bool _AddItem(int nQuality, StrucCTblFightSoulExp poItem)
		{
			// Continuation row: for example, rows with Quality 2, empty, empty give one group 2 of
			// three rows, and each row's m_nQuality is set to 2.
			if (nQuality == 0)
			{
				nQuality = m_nLastKey;
				// Fails when no earlier row set a key, or when a key left from a previous load
				// names a group that is not in this table.
				if (nQuality == 0 || Get(nQuality) == null)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				poItem.m_nQuality = nQuality;
				// Get cannot return null here because the check above fails the load when the
				// group of m_nLastKey is not in the current table.
				Get(nQuality).Add(poItem);
				return true;
			}
			// A quality seen earlier in the file cannot open a second group, so the rows of each
			// quality must be contiguous.
			if (Get(nQuality) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality:{1} is repeated!", m_strFile, nQuality));
				return false;
			}

			var item = new List<StrucCTblFightSoulExp>();
			item.Add(poItem);
			m_hTblFightSoulExp.Add(nQuality, item);
			// Continuation rows that follow join this group.
			m_nLastKey = nQuality;
			return true;
		}
	}
}
