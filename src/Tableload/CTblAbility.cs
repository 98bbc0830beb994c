/*
 * Loads the ability table into a dictionary from AbilityID to the list of that ability's rows,
 * since several consecutive rows can belong to one ability, and can write it back as text.
 * StrucCTblAbility holds one row and has a binary form through Serialize and Deserialize.
 * CTblAbility parses and saves the tab-separated text. A row whose AbilityID cell is blank or 0 is
 * a continuation: _AddItem gives it the ID held in the static m_nLastKey and appends it to that
 * ability's list. Bytes come from PreLoadFileBundle or from a synchronous load in LoadFromFile,
 * and SaveToFile needs the path that the latter route sets.
 */
#pragma warning disable 1591
using System.Collections.Generic;

namespace Tableload
{
	/// <summary>
	/// One ability row. The constructor sets numbers to 0 and strings to empty, and a short source
	/// row keeps these values for its missing cells.
	/// </summary>
	[System.Serializable]
	public class StrucCTblAbility
	{
		public int m_nAbilityID;
		public int m_nAbilityLevel;
		public string m_strDescription;
		public string m_strProbability;
		public int m_nTrigerType;
		public int m_nAuraEffectID;
		public string m_strSkillTriType;

		public StrucCTblAbility()
		{
			m_nAbilityID = ((0));
			m_nAbilityLevel = ((0));
			m_strDescription = ((""));
			m_strProbability = ((""));
			m_nTrigerType = ((0));
			m_nAuraEffectID = ((0));
			m_strSkillTriType = ((""));
		}

		/// <summary>
		/// Reads fields in the same order Serialize writes them: four 32-bit integers interleaved
		/// with three strings in DataUtil's format. Changing the order in one method alone breaks
		/// data written by the other.
		/// </summary>
		public void Deserialize(System.IO.BinaryReader br)
		{
			m_nAbilityID = br.ReadInt32();
			m_nAbilityLevel = br.ReadInt32();
			m_strDescription = GameData.DataUtil.ReadString(br);
			m_strProbability = GameData.DataUtil.ReadString(br);
			m_nTrigerType = br.ReadInt32();
			m_nAuraEffectID = br.ReadInt32();
			m_strSkillTriType = GameData.DataUtil.ReadString(br);
		}

		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nAbilityID);
			bw.Write(m_nAbilityLevel);
			GameData.DataUtil.Write(bw, m_strDescription);
			GameData.DataUtil.Write(bw, m_strProbability);
			bw.Write(m_nTrigerType);
			bw.Write(m_nAuraEffectID);
			GameData.DataUtil.Write(bw, m_strSkillTriType);
		}

	}

	public class CTblAbility
	{
		private string filePath;
		
		/// <summary>
		/// Static, so it is shared by all instances; LoadFromFile resets it, so a new file whose
		/// first row has no ID fails the load.
		/// </summary>
		public static int m_nLastKey = 0; // 主键最后值
		/// <summary>
		/// Each list holds an ability's rows in source order, starting with the row that carried
		/// the ID.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<StrucCTblAbility>> m_hTblAbility = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<StrucCTblAbility>>();
		private System.Collections.Generic.Dictionary<int, string> anIndex = new System.Collections.Generic.Dictionary<int, string>();
		/// <summary>
		/// Keyed by row object. StrucCTblAbility does not override Equals, so each row's own
		/// instance is its key. The lists hold the positions of blank numeric cells, which are
		/// saved back empty.
		/// </summary>
		private System.Collections.Generic.Dictionary<StrucCTblAbility, System.Collections.Generic.List<int>> spaceList = new System.Collections.Generic.Dictionary<StrucCTblAbility, System.Collections.Generic.List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private System.Collections.Generic.Dictionary<StrucCTblAbility, string[]> cellList = new System.Collections.Generic.Dictionary<StrucCTblAbility, string[]>();
		public static string m_strFile = "gamedata/tbdata/table/abilitytemplate";
		private  System.Collections.Generic.List<string>  oVecLines;
		public System.Collections.Generic.List<string> keyList = new System.Collections.Generic.List<string>
																  {
																  "AbilityID",
																  "AbilityLevel",
																  "Description",
																  "Probability",
																  "TrigerType",
																  "AuraEffectID",
																  "SkillTriType",
                            };
		public System.Text.StringBuilder sb;
		/// <summary>
		/// Bytes from PreLoadFileBundle, used and then nulled by the next LoadFromFile.
		/// </summary>
		private byte[] textBytes;

		/// <summary>
		/// Stores the asynchronously loaded bytes for the next LoadFromFile. The callback receives
		/// m_strFile, not the substituted name.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null )
		{
			var fileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes)=>{
                textBytes = bytes;
                if (callback!=null)
			        callback(m_strFile);
            });
		}

		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblAbility.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new System.Collections.Generic.List<string>();
			var fileName = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
				// Substring(9) drops "gamedata/", so the text is saved to path +
				// "tbdata/table/abilitytemplate.txt".
				filePath = path + fileName.Substring(9)+ ".txt";
			}
			if (textBytes == null) { return false;}
			System.IO.Stream bufferedStream = new System.IO.MemoryStream(textBytes);
			System.IO.StreamReader StreamReader = new System.IO.StreamReader(bufferedStream);
			var sLine = StreamReader.ReadLine();
			oVecLines.Add(sLine);
			while (sLine != null)
			{
				sLine = StreamReader.ReadLine();
				if (sLine!=null && string.IsNullOrEmpty(sLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count + 1);
				if(sLine!=null)
					oVecLines.Add(sLine);
			}
			StreamReader.Close();
			var lsNames = oVecLines[1].Split('\t');
			if (lsNames.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Table,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
			}
			for (uint j = 0; j < lsNames.Length; j++)
			{
				var key = lsNames[j];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Table,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile, lsNames[j]));
					// Unknown names are parsed as NODEFINE so their cells can be kept and written
					// back.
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
			// Rows start after the two header lines, and blank lines are skipped.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				var ls = oVecLines[(int)i].Split('\t');
				var data = new StrucCTblAbility();
				var nCount = ls.Length;
				for (var ns = 0; ns < nCount; ns++)
				{
					string str = ls[ns];
					// Cells beyond the header width have no column and are ignored.
					if (ns>anIndex.Count-1) continue;
					switch ( anIndex[ns])
					{
						case "AbilityID":
						{
							if (str.Length>0)
							{
								// A malformed AbilityID parses as 0. After the error is logged,
								// the row is therefore appended to the previous ability instead of
								// starting its own.
								if(!int.TryParse(str, out data.m_nAbilityID))
								{
									if (!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nAbilityID");
								}
							}
							else
							{
								data.m_nAbilityID = 0;
								// Records the blank ID cell for this row. In SaveToFile it matters
								// only for continuation rows, which write an empty ID anyway.
								if (spaceList.TryGetValue(data, out var lsIndex))
								{
									lsIndex.Add(ns);
								}
								else
								{
									lsIndex = new System.Collections.Generic.List<int>();
									lsIndex.Add(ns);
									spaceList.Add(data, lsIndex);
								}
							}
							break;
						}
						case "AbilityLevel":
						{
							if (str.Length>0)
							{
								if(!int.TryParse(str, out data.m_nAbilityLevel))
								{
									if (!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nAbilityLevel");
								}
							}
							else
							{
								data.m_nAbilityLevel = 0;
								if (spaceList.TryGetValue(data, out var lsIndex))
								{
									lsIndex.Add(ns);
								}
								else
								{
									lsIndex = new System.Collections.Generic.List<int>();
									lsIndex.Add(ns);
									spaceList.Add(data, lsIndex);
								}
							}
							break;
						}
						case "Description":
						{
							// Text columns take the cell as it is, so a blank cell stays empty and
							// needs no spaceList entry.
							if (lsNames.Length > ns)
							{
								data.m_strDescription = str;
							}
							break;
						}
						case "Probability":
						{
							if (lsNames.Length > ns)
							{
								data.m_strProbability = str;
							}
							break;
						}
						case "TrigerType":
						{
							if (str.Length>0)
							{
								if(!int.TryParse(str, out data.m_nTrigerType))
								{
									if (!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nTrigerType");
								}
							}
							else
							{
								data.m_nTrigerType = 0;
								if (spaceList.TryGetValue(data, out var lsIndex))
								{
									lsIndex.Add(ns);
								}
								else
								{
									lsIndex = new System.Collections.Generic.List<int>();
									lsIndex.Add(ns);
									spaceList.Add(data, lsIndex);
								}
							}
							break;
						}
						case "AuraEffectID":
						{
							if (str.Length>0)
							{
								if(!int.TryParse(str, out data.m_nAuraEffectID))
								{
									if (!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nAuraEffectID");
								}
							}
							else
							{
								data.m_nAuraEffectID = 0;
								if (spaceList.TryGetValue(data, out var lsIndex))
								{
									lsIndex.Add(ns);
								}
								else
								{
									lsIndex = new System.Collections.Generic.List<int>();
									lsIndex.Add(ns);
									spaceList.Add(data, lsIndex);
								}
							}
							break;
						}
						case "SkillTriType":
						{
							if (lsNames.Length > ns)
							{
								data.m_strSkillTriType = str;
							}
							break;
						}
						case "NODEFINE":
						{
							// Keeps the whole split line, so each unknown column's original cell
							// can be written back.
							cellList[data] = ls;
							break;
						}
					}
				}
				// Continuation rows arrive here with ID 0, and _AddItem rewrites their ID. On
				// failure the rows added so far stay in the dictionary.
				if (!_AddItem(data.m_nAbilityID,data))
				{
					textBytes = null;
					return false;// 添加对象失败
				}
			}
			LSLog.Log(LSLogTag.Table,string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile, oVecLines.Count,keyList.Count));
            // Dropping the bytes makes the next load fetch fresh text.
            textBytes = null;
			return true;
		}

		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new System.Text.StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			// An ability's rows are written one after another: the first with its ID, the rest
			// with a blank ID, so the saved file reloads into the same groups. For example, ID
			// cells "5", "" and "0" save as "5", "" and "".
			foreach (var kv in m_hTblAbility)
			{
				for (var j = 0; j < kv.Value.Count; j++)
				{
					var it = kv.Value[j];
					var b = spaceList.TryGetValue(it, out var lsIndex);
					for (int i = 0, endIndex = anIndex.Count; i < endIndex; i++)
					{
						// On an ability's first row, column 0 is written from its value even if it
						// was recorded blank. Every other recorded blank cell is written empty.
						if ((j!=0 || i!=0) && b && lsIndex.Contains(i))
							sb.Append("");
						else
						{
							switch (anIndex[i])
							{
								// Only the first row of an ability writes the ID; later rows leave
								// the cell empty so they reload as continuations.
								case "AbilityID" : if (j == 0)sb.Append(it.m_nAbilityID.ToString()); else sb.Append("");break;
								case "AbilityLevel" : sb.Append(it.m_nAbilityLevel.ToString());break;
								case "Description" : sb.Append(it.m_strDescription.ToString());break;
								case "Probability" : sb.Append(it.m_strProbability.ToString());break;
								case "TrigerType" : sb.Append(it.m_nTrigerType.ToString());break;
								case "AuraEffectID" : sb.Append(it.m_nAuraEffectID.ToString());break;
								case "SkillTriType" : sb.Append(it.m_strSkillTriType.ToString());break;
								case "NODEFINE" :
									string[] cells;
									// Writes the original unknown cell, or nothing when that
									// source row was shorter.
									if (cellList.TryGetValue(it, out cells) && i < cells.Length) sb.Append(cells[i]);
									break;
							}
						}
						if (i < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
				}
			}
			// Resets attributes such as read-only so the overwrite can open the file.
			if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
			// Writes UTF-16 with a byte order mark, whatever encoding the source used.
			var sw = new System.IO.StreamWriter(filePath,false,System.Text.Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}

		/// <summary>
		/// Returns the stored list itself, so changes to it change the table. Returns null when the
		/// ability is absent.
		/// </summary>
		public System.Collections.Generic.List<StrucCTblAbility> Get(int nAbilityID)
		{
			if (m_hTblAbility.ContainsKey(nAbilityID))
				return m_hTblAbility[nAbilityID];
			return null;
		}

		/// <summary>
		/// An ID of 0 marks a continuation row. If m_nLastKey is also 0, meaning no row has opened
		/// an ability yet in this load, the load fails. Otherwise the row takes the last key and
		/// joins that list. For example, IDs 7, 0, 9, 0 give two rows under 7 and two rows under 9.
		/// </summary>
		public bool _AddItem(int nAbilityID, StrucCTblAbility poItem)
		{
			if(nAbilityID == 0)
			{
				nAbilityID = m_nLastKey;
				if(nAbilityID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null",m_strFile));
					return false;
				}

				poItem.m_nAbilityID = nAbilityID;
				Get(nAbilityID).Add(poItem);
				return true;
			}
			// A nonzero ID that is already present is a duplicate even when it directly follows
			// its own group, so continuation rows must leave the ID blank or 0.
			if(null != Get(nAbilityID))
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nAbilityID:{1} is repeated!",m_strFile, nAbilityID));
				return false;
			}
			var list = new System.Collections.Generic.List<StrucCTblAbility>();
			list.Add(poItem);
			m_hTblAbility.Add(nAbilityID, list);
			// Only rows that open a new ability move m_nLastKey.
			m_nLastKey = nAbilityID;
			return true;
		}
	}
}
#pragma warning restore 1591
