/*
 * Loads a tab-separated text table of item IDs and consume strings into a dictionary that maps
 * each ID to a list of rows, and writes that table back to its text file. PreLoadFileBundle can
 * store bytes fetched asynchronously, and the next LoadFromFile uses them once in place of reading
 * the text file. The second line names the columns. anIndex maps each column position to a known
 * name or NODEFINE, and every data row is parsed through that map. Rows with a blank or unparsable
 * ID join the group of the previous key through _AddItem and the static m_nLastKey, and SaveToFile
 * writes such rows back with the ID cell left blank.
 */
namespace Tableload
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;
	using GameData;
	
	[System.Serializable]
	public class StrucCTblMasterAccessoryOpConsume
	{
		public int m_nItemId; // *主键* 物品ID
		public string m_strRefineConsume; // # 炼化消耗物品
	
		public StrucCTblMasterAccessoryOpConsume()
		{
			m_nItemId = 0;
			m_strRefineConsume = "";
		}
	
		/// <summary>
		/// Reads the fields in the same order Serialize writes them, so both methods must change
		/// together or every later field in the binary stream shifts.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nItemId = br.ReadInt32();
			m_strRefineConsume = DataUtil.ReadString(br);
		}
	
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nItemId);
			DataUtil.Write(bw, m_strRefineConsume);
		}
	}
	
	//列表
	public class CTblMasterAccessoryOpConsume
	{
		public static string m_strFile = "gamedata/tbdata/table/masteraccessoryopconsume";
		public Dictionary<int, List<StrucCTblMasterAccessoryOpConsume>> m_hTblMasterAccessoryOpConsume = new Dictionary<int, List<StrucCTblMasterAccessoryOpConsume>>();
		/// <summary>
		/// Maps each column position to its name from the header line, or to NODEFINE for names
		/// outside keyList. Both load and save walk the columns through it.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Key of the last group that _AddItem created, used for rows whose ID is 0. Because it is
		/// static, every instance shares one value.
		/// </summary>
		public static int m_nLastKey = 0;
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
	
		/// <summary>
		/// For each row object, the column positions whose cell was blank on load. The class does
		/// not override equality, so a lookup matches only the same instance. SaveToFile writes
		/// those cells blank again.
		/// </summary>
		private Dictionary<StrucCTblMasterAccessoryOpConsume, List<int>> spaceList = new Dictionary<StrucCTblMasterAccessoryOpConsume, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblMasterAccessoryOpConsume, string[]> cellList = new Dictionary<StrucCTblMasterAccessoryOpConsume, string[]>();
		/// <summary>
		/// Column names this class parses; any other header name becomes NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>
		{
		"ItemId",
		"RefineConsume",
		};
		/// <summary>
		/// Bytes stored by PreLoadFileBundle. LoadFromFile uses them in place of the text file and
		/// then sets this field back to null.
		/// </summary>
		private byte[] textBytes;
	
		/// <summary>
		/// Stores the fetched bytes for the next LoadFromFile, then invokes the callback with
		/// m_strFile rather than the substituted name.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string strNewFileName = m_strFile.Replace( "$area$", area );
			tablemgr.Instance.tableHelper.LoadBundleFileAsync( strNewFileName, (oBytes) =>
			{
				textBytes = oBytes;
				callback?.Invoke( m_strFile );
			} );
		}
	
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblMasterAccessoryOpConsume.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
	
			oVecLines = new List<string>();
			//params
			string strNewFileName = m_strFile.Replace("$area$", area);
	
			// Only a load that reads the text file itself sets filePath; a load from preloaded
			// bytes leaves it as it was, and SaveToFile does nothing while it is null or empty.
			// Substring(9) drops the leading gamedata/ segment, so a path of root/ gives
			// root/tbdata/table/masteraccessoryopconsume.txt.
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strNewFileName);
				filePath = path + strNewFileName.Substring(9) + ".txt";
			}
			if (textBytes == null)
				return false;
			Stream stream = new MemoryStream(textBytes);
	
			StreamReader file = new StreamReader(stream);
	
			// The first line is added even when null, so the column-name line lands at index 1.
			// Blank lines are logged with their 1-based row number but still kept, so list indexes
			// match file rows.
			string str = file.ReadLine();
			oVecLines.Add(str);// add title line
			while (str != null)
			{
				str = file.ReadLine();
	
				if (str != null && string.IsNullOrEmpty(str.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (str != null)
					oVecLines.Add(str);
			}
			file.Close();
	
			//init map
			var strRows = oVecLines[1].Split(new char[] { '\t' });
			// Splitting index 1 above needs at least two lines, or it throws. A column count that
			// differs from keyList is only logged, and parsing goes on by name.
			if (strRows.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.TablePT, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (var i = 0; i < strRows.Length; i++)
			{
				var key = strRows[i];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.TablePT,
						string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
							m_strFile, strRows[i]));
					key = "NODEFINE";
				}
	
				if (anIndex.ContainsKey(i))
				{
					anIndex[i] = key;
				}
				else{;
					anIndex.Add(i, key);
				}
			}
			//load data
			for (uint i = 2; i < oVecLines.Count; ++i)
			{
				// Data rows start at index 2, and whitespace-only rows are skipped here after
				// being logged earlier.
				if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
				    continue;
				var oVecSubLines = oVecLines[(int) i].Split(new char[] { '\t' });
				var pstuOpConsume = new StrucCTblMasterAccessoryOpConsume();
				var nCurIndex = 0;
				foreach (var pstr in oVecSubLines)
				{
					// Cells beyond the header's column count are ignored.
					if (nCurIndex > anIndex.Count - 1)
					{
					}
					else
					{
						switch (anIndex[nCurIndex])
						{
							case "ItemId":
							{
							 	// A blank ID becomes 0 and its column is recorded in spaceList.
							 	// int.TryParse also writes 0 on failure, so a non-numeric ID is
							 	// logged and then reaches _AddItem as 0 as well, but with no
							 	// spaceList entry.
							 	if (pstr.Length > 0)
								{
									if (!int.TryParse(pstr, out pstuOpConsume.m_nItemId))
									{
										if (!string.IsNullOrEmpty(pstr))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
												i + 1, "nItemId");
									}
								} else{
									pstuOpConsume.m_nItemId = 0;
									if (spaceList.TryGetValue(pstuOpConsume, out var list))
									{
										list.Add(nCurIndex);
									}
									else
									{
										list = new List<int>();
										list.Add(nCurIndex);
										spaceList.Add(pstuOpConsume, list);
									}
								}
								break;
							}
							case "RefineConsume":
							{
								if (strRows.Length > nCurIndex)
								{
										pstuOpConsume.m_strRefineConsume = pstr;
								}
								break;
							}
							case "NODEFINE":
								// The whole split row is kept so SaveToFile can write each
								// NODEFINE cell back by its column position.
								cellList[pstuOpConsume] = oVecSubLines;
							 	break;
						}
					}
					++nCurIndex;
				}
				// One rejected row aborts the load and leaves the rows added before it in the
				// dictionary. textBytes is cleared so a later load reads the data again.
				if (!_AddItem(pstuOpConsume.m_nItemId, pstuOpConsume))
				{
					textBytes = null;
					return false;
				}
			}
			//file row parse done
			LSLog.Log(LSLogTag.TablePT, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}
	
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			// The two header lines are copied as loaded. Rows follow in dictionary enumeration
			// order, with each group's rows in load order.
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			//save done
			foreach (var kvp in m_hTblMasterAccessoryOpConsume)
			{
				for (int k = 0; k < kvp.Value.Count; k++)
				{
					var value = kvp.Value[k];
					bool hasSpace = spaceList.TryGetValue(value, out var list);
					for (int j = 0, len = anIndex.Count; j < len; j++)
					{
						// Cells recorded as blank on load are written blank, except column 0 of a
						// group's first row. With ItemId first, the rows '5<tab>a' and '<tab>b'
						// load as group 5 with two rows, and save writes them back the same way,
						// because ItemId is written only when k is 0.
						if ((k != 0 || j != 0) && hasSpace && list.Contains(j))
						{
							sb.Append("");
						} else{
						switch (anIndex[j])
						{
							case "ItemId":
							{
								if (k == 0)
									sb.Append(value.m_nItemId.ToString());
								else
									sb.Append("");
								break;
							}
							case "RefineConsume":
							{
								sb.Append(value.m_strRefineConsume.ToString());
								break;
							}
							case "NODEFINE":
								string[] cells;
								if (cellList.TryGetValue(value, out cells) && j < cells.Length) sb.Append(cells[j]);
								break;
						}
						}
						// Every row gets anIndex.Count cells, separated by tabs and ended by CRLF.
						if (j < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
				}
			}
			// Clearing the attributes lets a read-only file be overwritten. The whole file is
			// replaced with UTF-16 little-endian text.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		/// <summary>
		/// Returns every row stored for the ID, or null when the ID is absent.
		/// </summary>
		public List<StrucCTblMasterAccessoryOpConsume> Get(int nItemId)
		{
			if (m_hTblMasterAccessoryOpConsume.ContainsKey(nItemId))
				return m_hTblMasterAccessoryOpConsume[nItemId];
			else
				return null;
		}
	
		public bool _AddItem(int nItemId, StrucCTblMasterAccessoryOpConsume poItem)
		{
			// An ID of 0 comes from a blank or non-numeric cell, and such a row is appended to the
			// group that m_nLastKey names.
			if (nItemId == 0)
			{
				// m_nLastKey is static, so it carries over between loads and instances; a last key
				// that is not in this dictionary is treated as a blank key on the first row.
				nItemId = m_nLastKey;
				if (nItemId == 0 || Get(nItemId) == null)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				poItem.m_nItemId = nItemId;
				// The check above ensures the last key is in this dictionary.
				Get(nItemId).Add(poItem);
				return true;
			}
			// A nonzero ID that is already present fails the load as a duplicate. Only a newly
			// created group moves m_nLastKey.
			if (Get(nItemId) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemId:{1} is repeated!", m_strFile, nItemId));
				return false;
			}
			var opro_list = new List<StrucCTblMasterAccessoryOpConsume>();
			opro_list.Add(poItem);
			m_hTblMasterAccessoryOpConsume.Add(nItemId, opro_list);
			m_nLastKey = nItemId;
	
			return true;
		}
	}
}
