/*
 * Loads a tab-separated table into a dictionary of rows keyed by item ID and can write those rows
 * back to the text file. PreLoadFileBundle may fill textBytes asynchronously first. LoadFromFile
 * then parses those bytes, or reads the text file itself when none are held, and clears them when
 * it finishes. The first two lines are kept as header, and the second line names the columns,
 * which anIndex maps to known keys or NODEFINE. spaceList and cellList remember empty numeric
 * cells and unknown columns per row, so SaveToFile can write them back as they were.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
	[Serializable]
	public class StrucCTblFightSoul
	{
		public int m_nItemID;
		public string m_strName;
		public int m_nType;
		
		public StrucCTblFightSoul()
		{
			m_nItemID = 0;
			m_strName = "";
			m_nType = 0;
		}
		
		public void Deserialize(BinaryReader br)
		{
			m_nItemID = br.ReadInt32();
			m_strName = DataUtil.ReadString(br);
			m_nType = br.ReadInt32();
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write((int)m_nItemID);
			DataUtil.Write(bw, m_strName);
			bw.Write((int)m_nType);
		}
	}
	
	public class CTblFightSoul
	{
		/// <summary>
		/// Rows keyed by m_nItemID; _AddItem refuses a second row with the same ID, so each ID maps
		/// to exactly one row.
		/// </summary>
		public Dictionary<int, StrucCTblFightSoul> m_hTblFightSoul = new Dictionary<int, StrucCTblFightSoul>();
		/// <summary>
		/// Column names the code knows; any header name not in this list is mapped to NODEFINE in
		/// anIndex.
		/// </summary>
		public List<string> keyList = new List<string>() { { "ItemID" }, { "Name" }, { "Type" } };
		/// <summary>
		/// Column position (0-based) to key name, built from the header line on each load; its
		/// Count sets how many cells each row gets on save.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Keyed by the row object's reference, as the class has no Equals override; holds the
		/// positions of numeric cells that were empty, so the save writes them empty instead of 0.
		/// </summary>
		private Dictionary<StrucCTblFightSoul ,List<int>> spaceList = new Dictionary<StrucCTblFightSoul, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblFightSoul ,string[]> cellList = new Dictionary<StrucCTblFightSoul, string[]>();
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
        private byte[] textBytes;

        public static string m_strFile = "gamedata/tbdata/table/fightsoul";

		/// <summary>
		/// Load file first, avoid sync load in main thread.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			var tablePath = m_strFile.Replace("$area$", area);
			// Only stores the bytes; the caller must still call LoadFromFile after the callback,
			// or the bytes are never parsed.
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(tablePath, (bytes) =>{
				textBytes = bytes;
				if (callback != null)
					callback(m_strFile);
			});
		}


		public bool LoadFromFile(string path = "", string area = "land")
		{
			// All per-load state is reset, so a reload does not merge with rows from an earlier
			// load.
			m_hTblFightSoul.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			var tablePath = m_strFile.Replace("$area$", area);
			//editor can't load file by WWW 
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tablePath);
				// Substring(9) drops the leading "gamedata/", so with an empty path the save
				// target is "tbdata/table/fightsoul.txt".
				filePath = path + tablePath.Substring(9) + ".txt";
			}
			if (textBytes == null)
				return false;

			Stream stream = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(stream);
			// The first line is added before the loop, and the loop adds each later non-null line,
			// so oVecLines holds every line of the file in order.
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
			// Index 1 is the column header and data starts at index 2; a file with fewer than two
			// lines makes this index throw.
			string[] keys = oVecLines[1].Split("\t"[0]);
			// A count mismatch is only logged; loading continues with columns matched by name.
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
              
				// anIndex is cleared at the start of each load.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = key;
				}
				else
					anIndex.Add((int)i, key);
			}
			// In the messages, i + 1 is the 1-based line number in the file.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] strLines = oVecLines[(int)i].Split("\t"[0]);
				StrucCTblFightSoul strucCTblFightSoul = new StrucCTblFightSoul();
				for (int j = 0, length = strLines.Length; j < length; j++)
				{
					string strTmp = strLines[j];
					// Cells beyond the header's column count are ignored.
					if (j > anIndex.Count - 1)
						continue;
					var key = anIndex[j];
					switch (key)
					{
						case "ItemID":
							if (strTmp.Length > 0)
							{
								// On a parse failure TryParse leaves the field 0, logs an error,
								// and still adds the row; for example, "12a" gives ItemID 0.
								if (!int.TryParse(strTmp, out strucCTblFightSoul.m_nItemID))
								{
									if (!string.IsNullOrEmpty(strTmp))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nItemID");
								}
							}
							else
							{
								// An empty ItemID becomes 0, so a second row with an empty ID
								// fails as a duplicate.
								strucCTblFightSoul.m_nItemID = 0;

								List<int> listIndex;
								if (spaceList.TryGetValue(strucCTblFightSoul, out listIndex))
								{
									listIndex.Add(j);
								}
								else
								{
									listIndex = new List<int>();
									listIndex.Add(j);
									spaceList.Add(strucCTblFightSoul, listIndex);
								}
							}

							break;
						case "Name":
							if (keys.Length > j)
							{
								strucCTblFightSoul.m_strName = strTmp;
							}
							break;
						case "Type":
							if (strTmp.Length > 0)
							{
								if (!int.TryParse(strTmp, out strucCTblFightSoul.m_nType))
								{
									if (!string.IsNullOrEmpty(strTmp))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType");
								}
							}
							else
							{
								strucCTblFightSoul.m_nType = 0;

								List<int> listIndex;
								if (spaceList.TryGetValue(strucCTblFightSoul, out listIndex))
								{
									listIndex.Add(j);
								}
								else
								{
									listIndex = new List<int>();
									listIndex.Add(j);
									spaceList.Add(strucCTblFightSoul, listIndex);
								}
							}

							break;
						case "NODEFINE":
							// The whole row is stored, and SaveToFile picks cells[j] by column
							// position, so every NODEFINE column of this row is read from the same
							// array.
							cellList[strucCTblFightSoul] = strLines;
							break;
					}
				}
			   // A duplicate ID fails the whole load; rows added before it stay in
			   // m_hTblFightSoul.
			   if (!_AddItem(strucCTblFightSoul.m_nItemID, strucCTblFightSoul))
			   {
					textBytes = null;
					return false;
			   }
			}
			LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes makes the next LoadFromFile read the file again unless
            // PreLoadFileBundle runs first.
            textBytes = null;
            return true;
		}
		
		public void SaveToFile()
		{
			// filePath is set only when the bytes were read by LoadTableTxt; after a bundle
			// preload it stays null and the save is skipped.
			if (string.IsNullOrEmpty(filePath))
				return;

			sb = new StringBuilder();
			// The two header lines are written back unchanged and end with Environment.NewLine,
			// while data rows end in "\r\n".
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach(var kv in m_hTblFightSoul)
			{
				StrucCTblFightSoul stru = kv.Value;

				List<int> listIndex;
                var hasSpace = spaceList.TryGetValue(stru, out listIndex);
               
				for (int j = 0, length = anIndex.Count; j < length; j++)
				{
                    // Cells that were empty on load stay empty rather than becoming "0".
                    if (hasSpace && listIndex.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
						var key = anIndex[j];
						switch (key)
						{
							case "ItemID":
								sb.Append(stru.m_nItemID.ToString());
								break;
							case "Name":
								sb.Append(stru.m_strName.ToString());
								break;
							case "Type":
								sb.Append(stru.m_nType.ToString());
								break;
							case "NODEFINE":
								string[] cells;
								if (cellList.TryGetValue(stru, out cells) && j < cells.Length) sb.Append(cells[j]);
								break;
						}
                    }
					// Tabs go between cells and "\r\n" after the last cell; the column count comes
					// from the header, not from keyList.
					if (j < anIndex.Count - 1)
						sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}
			// Clearing attributes such as read-only lets the overwrite succeed.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// The false argument overwrites the file, and Encoding.Unicode writes it as UTF-16
			// little-endian.
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode );
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		
		public StrucCTblFightSoul Get(int nItemID)
		{
			if (m_hTblFightSoul.ContainsKey(nItemID))
				return m_hTblFightSoul[nItemID];
			return null;
		}

		/// <summary>
		/// Rejects a repeated ID and logs it; LoadFromFile treats false as a failed load.
		/// </summary>
		public bool _AddItem(int nItemID, StrucCTblFightSoul poItem)
		{
			if (Get(nItemID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID {1} repeat", m_strFile, (uint)(nItemID)));
				return false;
			}
			m_hTblFightSoul.Add(nItemID, poItem);
			return true;
		}
	}
}
