/*
 * Reads a tab-separated text table of VIP level rows into lists grouped by level, and can write
 * that grouping back out as text. StrucCTblVIPWeal is one row, and it also has a fixed binary form
 * through Deserialize and Serialize. CTblVIPWeal gets bytes in one of two ways: PreLoadFileBundle
 * hands them in, or LoadFromFile fetches them itself. LoadFromFile then maps header names to
 * column positions, parses each data row and passes it to _AddItem. SaveToFile rebuilds the text
 * from the kept header lines, the stored rows, the blank-cell positions and any unknown-column
 * cells, so it depends on state left by LoadFromFile.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using LitJson;
namespace Tableload
{
	[System.Serializable]
	public class StrucCTblVIPWeal
	{
		/// <summary>
		/// 玩家VIP等级
		/// </summary>
		public int m_nVIPLevel;
		/// <summary>
		/// VIP商人奖励
		/// </summary>
		public string m_strReward;
		/// <summary>
		/// 当前等级对应最低玩家等级
		/// </summary>
		public int m_nMinLevel;
		/// <summary>
		/// 当前等级对应最大玩家等级
		/// </summary>
		public int m_nMaxLevel;
		public StrucCTblVIPWeal()
		{
			m_nVIPLevel = 0;
			m_strReward = "";
			m_nMinLevel = 0;
			m_nMaxLevel = 0;
		}
		/// <summary>
		/// Reads fields in the same order Serialize writes them: level, reward string, minimum,
		/// maximum. Changing one order without the other misreads every later field.
		/// </summary>
		public void Deserialize(System.IO.BinaryReader br)
		{
			m_nVIPLevel = br.ReadInt32();
			m_strReward = GameData.DataUtil.ReadString(br);
			m_nMinLevel = br.ReadInt32();
			m_nMaxLevel = br.ReadInt32();
		}
		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nVIPLevel);
			GameData.DataUtil.Write(bw, m_strReward);
			bw.Write(m_nMinLevel);
			bw.Write(m_nMaxLevel);
		}
	}

	public class CTblVIPWeal
	{
		private string filePath;
		private System.Collections.Generic.List<System.String> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// This path has no "$area$" marker, so the Replace calls leave it unchanged whatever area
		/// is passed.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/VIPWeal";
		/// <summary>
		/// Key of the most recent row that had its own level; a row whose level reads as 0 is filed
		/// under it.
		/// </summary>
		public static int m_nLastKey = 0;
		/// <summary>
		/// Level to rows; the first row in each list carried the level in the file, and later ones
		/// inherited it.
		/// </summary>
		public System.Collections.Generic.Dictionary<System.Int32, System.Collections.Generic.List<StrucCTblVIPWeal>> m_hTblVIPWeal = new System.Collections.Generic.Dictionary<System.Int32, System.Collections.Generic.List<StrucCTblVIPWeal>>();
		private System.Collections.Generic.Dictionary<int, string> anIndex = new System.Collections.Generic.Dictionary<int, string>();
		/// <summary>
		/// For each row, the column positions whose cells were blank, so the save writes them blank
		/// again instead of as 0.
		/// </summary>
		private System.Collections.Generic.Dictionary<StrucCTblVIPWeal, List<int>> spaceList = new System.Collections.Generic.Dictionary<StrucCTblVIPWeal, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private System.Collections.Generic.Dictionary<StrucCTblVIPWeal, string[]> cellList = new System.Collections.Generic.Dictionary<StrucCTblVIPWeal, string[]>();
		public System.Collections.Generic.List<string> keyList = new List<string>()
{"VIPLevel","Reward","MinLevel","MaxLevel"};

		/// <summary>
		/// Bytes waiting to be parsed, set by PreLoadFileBundle's callback or by LoadFromFile;
		/// dropped after a successful load or a failed add.
		/// </summary>
		private Byte[] textBytes;
		/// <summary>
		/// Only starts an asynchronous fetch and stores the bytes; the callback receives m_strFile,
		/// and LoadFromFile must still be called to parse them.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{

			var bunleaName = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(bunleaName, (byte[] bytes) =>
			{
				textBytes = bytes;
				if (callback != null) callback(m_strFile);
			});

		}
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblVIPWeal.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new System.Collections.Generic.List<string>();
			string filename = m_strFile.Replace("$area$", area);


			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
				// Substring(9) drops the leading "gamedata/", so with path "out/" the save target
				// is "out/tbdata/table/VIPWeal.txt". Preloaded bytes skip this, leaving filePath
				// as it was.
				filePath = path + filename.Substring(9) + ".txt";
			}
				
			if (textBytes == null)
				return false;


			Stream stream = new MemoryStream(textBytes);
			StreamReader reader = new StreamReader(stream);

			string strLine = reader.ReadLine();
			oVecLines.Add(strLine);

			// 读取excel中的一行

			while (strLine != null)
			{
				strLine = reader.ReadLine();
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

				if (strLine != null)
					oVecLines.Add(strLine);
			}
			reader.Close();

			// Header cells are tab-separated; a count unlike keyList is only logged, and each
			// position is still mapped by name.
			string[] strKeys = oVecLines[(int)(1)].Split((char)9);
			if (!(strKeys.Length == keyList.Count))
			{
				LSLog.Log(LSLogTag.Lockstep, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint j = 0; j < strKeys.Length; j++)
			{
				string key = strKeys[j];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Lockstep, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strKeys[j]));
					key = "NODEFINE";
				}
				if (anIndex.ContainsKey((int)j))
				{
					anIndex[(int)j] = key;
					continue;
				}
				anIndex.Add((int)j, key);
			}
			// Data starts at index 2. The i + 1 in error messages is the one-based file line
			// number, which stays right because blank lines were kept.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] tokens = oVecLines[(int)i].Split((char)9);
				StrucCTblVIPWeal NewItem = new StrucCTblVIPWeal();
				int cnt = 0;
				for (int cnt_Max = (int)tokens.Length; cnt < cnt_Max; cnt++)
				{
					string strText = tokens[cnt];
					if (cnt > anIndex.Count - 1)
					{
						break;
					}
					string columnName = anIndex[cnt];
					if (columnName != null)
					{
						if (!(columnName == "VIPLevel"))
						{
							if (!(columnName == "Reward"))
							{
								if (!(columnName == "MinLevel"))
								{
									if (!(columnName == "MaxLevel"))
									{
										if (columnName == "NODEFINE")
										{
											// The whole token array is stored, and SaveToFile
											// picks out each NODEFINE position by index.
											cellList[NewItem] = tokens;
										}
									}
									else if (strText.Length > 0)
									{
										// On a bad number TryParse leaves the field 0, so "abc"
										// logs an error and the row is still filed with a maximum
										// of 0.
										if (!int.TryParse(strText, out NewItem.m_nMaxLevel))
										{
											if (!System.String.IsNullOrEmpty(strText))
												LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMaxLevel");
										}
									}
									else
									{
										NewItem.m_nMaxLevel = 0;
										List<int> space_column;
										if (spaceList.TryGetValue(NewItem, out space_column))
										{
											space_column.Add(cnt);
										}
										else
										{
											space_column = new List<int>();
											space_column.Add(cnt);
											spaceList.Add(NewItem, space_column);
										}
									}
								}
								else if (strText.Length > 0)
								{
									if (!int.TryParse(strText, out NewItem.m_nMinLevel))
									{
										if (!System.String.IsNullOrEmpty(strText))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMinLevel");
									}
								}
								else
								{
									NewItem.m_nMinLevel = 0;
									List<int> space_column;
									if (spaceList.TryGetValue(NewItem, out space_column))
									{
										space_column.Add(cnt);
									}
									else
									{
										space_column = new List<int>();
										space_column.Add(cnt);
										spaceList.Add(NewItem, space_column);
									}
								}
							}
							else if (strKeys.Length > cnt)
							{
								NewItem.m_strReward = strText;
							}
						}
						else if (strText.Length > 0)
						{
							if (!int.TryParse(strText, out NewItem.m_nVIPLevel))
							{
								if (!System.String.IsNullOrEmpty(strText))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nVIPLevel");
							}
						}
						else
						{
							// A blank level becomes 0, which _AddItem reads as "same level as the
							// row above".
							NewItem.m_nVIPLevel = 0;
							List<int> space_column;
							if (spaceList.TryGetValue(NewItem, out space_column))
							{
								space_column.Add(cnt);
							}
							else
							{
								space_column = new List<int>();
								space_column.Add(cnt);
								spaceList.Add(NewItem, space_column);
							}
						}
					}
				}
				// Example: rows "3\tA\t1\t9" then "\tB\t10\t20" both go under level 3, and the
				// second gets m_nVIPLevel 3. A later row starting with 3 fails the whole load.
				if (!_AddItem(NewItem.m_nVIPLevel, NewItem))
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.Lockstep, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}

		/// <summary>
		/// Rows are written in dictionary order and list order, with cells separated by tabs and
		/// each row ended by CR LF.
		/// </summary>
		public void SaveToFile()
		{

			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			foreach (var item in m_hTblVIPWeal)
			{
				for (int i = 0; i < item.Value.Count; i++)
				{
					var NewItem = item.Value[i];
					List<int> lsIndex;
					bool isSpace = spaceList.TryGetValue(NewItem, out lsIndex);
					for (int c = 0, cc = anIndex.Count; c < cc; c++)
					{
						// A recorded blank cell is written empty, except column 0 of a list's
						// first row, which always gets its field's value.
						if ((i != 0 || c != 0) && isSpace && lsIndex.Contains(c))
						{
							sb.Append("");
						}
						else
						{
							switch (anIndex[c])
							{
								case "VIPLevel":
									// Only the first row of a list writes its level. Later rows
									// write an empty key, so a reload files them under the same
									// level again.
									if (i == 0)
										sb.Append(NewItem.m_nVIPLevel.ToString());
									else
										sb.Append("");
									break;
								case "Reward":
									sb.Append(NewItem.m_strReward.ToString());
									break;
								case "MinLevel":
									sb.Append(NewItem.m_nMinLevel.ToString());
									break;
								case "MaxLevel":
									sb.Append(NewItem.m_nMaxLevel.ToString());
									break;
								case "NODEFINE":
									string[] cells;
									// Writes the cell saved from this row's own tokens, or nothing
									// if the row had no unknown column or was too short.
									if (cellList.TryGetValue(NewItem, out cells) && c < cells.Length) sb.Append(cells[c]);
									break;
								default:
									break;
							}
						}
						if (c < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
				}
			}
			// Clears read-only so the overwrite can go ahead; the file is replaced and written as
			// UTF-16 (Encoding.Unicode).
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		/// <summary>
		/// Returns the stored list itself, not a copy, or null for an unknown level.
		/// </summary>
		public System.Collections.Generic.List<StrucCTblVIPWeal> Get(System.Int32 nVIPLevel)
		{
			if (m_hTblVIPWeal.ContainsKey(nVIPLevel)) return m_hTblVIPWeal[nVIPLevel];
			return null;
		}
		/// <summary>
		/// Fails on a repeated level or on a leading row with no level. m_nLastKey is static and is
		/// reset by LoadFromFile.
		/// </summary>
		public bool _AddItem(System.Int32 nVIPLevel, StrucCTblVIPWeal poItem)
		{
			if (nVIPLevel == 0)
			{
				nVIPLevel = m_nLastKey;
				if (nVIPLevel == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				poItem.m_nVIPLevel = nVIPLevel;
				Get(nVIPLevel).Add(poItem);
				return true;
			}
			else if (Get(nVIPLevel) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nVIPLevel:{1} is repeated!", m_strFile, nVIPLevel));
				return false;
			}
			else
			{
				List<StrucCTblVIPWeal> ls = new System.Collections.Generic.List<StrucCTblVIPWeal>();
				ls.Add(poItem);
				m_hTblVIPWeal.Add(nVIPLevel, ls);
				m_nLastKey = nVIPLevel;
				return true;
			}
		}
	}
}
