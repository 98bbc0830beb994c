/*
 * Loads an armor table in which several consecutive text rows can share one ID, and writes it back
 * in the same layout. StrucCTblArmor holds one row and also has a binary form through Serialize
 * and Deserialize. LoadFromFile parses the tab-separated text and passes each row to _AddItem. A
 * row with a nonzero ID starts a new list. A row whose ID is 0 is appended to the list of the last
 * started ID, which m_nLastKey tracks. SaveToFile writes each list back and shows the ID only on
 * the list's first row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
	/// <summary>
	/// One table row. Numbers start at 0 and the name at an empty string, and these defaults stand
	/// for cells that are absent on load.
	/// </summary>
	[Serializable]
	public class StrucCTblArmor
	{
		public int m_nID;
		public int m_nLevel;
		public string m_strName;
		public Double m_dMoveSpeedRatio;
		public Double m_dActionSpeedRatio;
		public int m_nArmor;
		public int m_nWeakTime;

		public StrucCTblArmor()
		{
			m_nID = 0;
			m_nLevel = 0;
			m_strName = "";
			m_dMoveSpeedRatio = 0;
			m_dActionSpeedRatio = 0;
			m_nArmor = 0;
			m_nWeakTime = 0;
		}

        /// <summary>
        /// Reads the fields in exactly the order Serialize writes them: four-byte integers,
        /// eight-byte doubles, and the name through DataUtil. Changing one method without the other
        /// misreads existing data.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_nLevel = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_dMoveSpeedRatio = br.ReadDouble();
            m_dActionSpeedRatio = br.ReadDouble();
            m_nArmor = br.ReadInt32();
            m_nWeakTime = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nID);
            bw.Write(m_nLevel);
            DataUtil.Write(bw, m_strName);
            bw.Write(m_dMoveSpeedRatio);
            bw.Write(m_dActionSpeedRatio);
            bw.Write(m_nArmor);
            bw.Write(m_nWeakTime);
        }
	}

	public class CTblArmor
	{
		/// <summary>
		/// Maps each ID to the rows that share it, in file order. Element 0 is the row that carried
		/// the ID, and later elements came from rows with a blank ID.
		/// </summary>
		public Dictionary<int, List<StrucCTblArmor>> m_hTblArmor = new Dictionary<int, List<StrucCTblArmor>>();
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// StrucCTblArmor does not override equality, so each row object is its own key here and in
		/// cellList.
		/// </summary>
		private Dictionary<StrucCTblArmor, List<int>> spaceList = (new Dictionary<StrucCTblArmor, List<int>>());//空格列表
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblArmor, string[]> cellList = new Dictionary<StrucCTblArmor, string[]>();
		public List<string> keyList = new List<string>
		{
			"ID",
			"Level",
			"Name",
			"MoveSpeedRatio",
			"ActionSpeedRatio",
			"Armor",
			"WeakTime",
		};

        /// <summary>
        /// Keeps the asynchronously read bundle bytes for the next LoadFromFile. The callback
        /// receives m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null) {
            var pathFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(pathFile, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
        private byte[] textBytes;

		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblArmor.Clear();
			// Reset so that a blank ID on the first data row cannot join a group left over from an
			// earlier load.
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			anIndex.Clear();
			oVecLines = new List<string>();

            var pathFile = m_strFile.Replace("$area$", area);
            if (textBytes == null) {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, pathFile);
                // For path "root/" this gives "root/tbdata/table/armor.txt". It is set only when
                // the bytes are read here.
                filePath = path + pathFile.Substring(9) + ".txt";
            }
            if (textBytes == null) return false;
			Stream stream = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(stream);
			string sText = sr.ReadLine();
			oVecLines.Add(sText);
			while (sText != null)//一行一行读取数据，直到文件末尾
			{
				sText = sr.ReadLine();
				if (sText != null && string.IsNullOrEmpty(sText.Trim()))
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (sText != null) oVecLines.Add(sText);
			}
			sr.Close();

			string[] curKeyList = oVecLines[1].Split('\t');
			if (!(curKeyList.Length == keyList.Count))
			{
				LSLog.Log(LSLogTag.EDITOR, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint i = 0; i < curKeyList.Length; i++)
			{
				var alterKey = curKeyList[i];
				if (!keyList.Contains(alterKey))
				{
					LSLog.Log(LSLogTag.EDITOR, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, curKeyList[i]));
					alterKey = "NODEFINE";
				}

                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = alterKey;
                }
                else
                {
                    anIndex.Add((int)i, alterKey);
                }
			}
			
			// Blank lines are skipped without ending the current ID group.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] lineStr = oVecLines[(int)i].Split('\t');

				StrucCTblArmor oVecLine = new StrucCTblArmor();
				var iCol = 0;
				var cellCount = lineStr.Length;
				while (iCol < cellCount)
				{
					string key = lineStr[iCol];
					if (iCol > (anIndex.Count - 1))
					{
						iCol++;
						continue;
					}
					switch (anIndex[iCol])
					{
					case "ID":
						{
							// A non-empty ID that fails to parse leaves m_nID at 0, so _AddItem
							// treats the row as a continuation of the previous ID.
							if (key.Length > 0)
							{
								if (!int.TryParse(key, out oVecLine.m_nID))
								{
									if (!string.IsNullOrEmpty(key))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
								}
							}
							else
							{
								// A blank ID marks the row as a continuation. Its column is
								// recorded so the save writes it empty again.
								oVecLine.m_nID = 0;
								List<int> temp;
								if (spaceList.TryGetValue(oVecLine, out temp))
								{
									temp.Add(iCol);
								}
								else
								{
									temp = new List<int>();
									temp.Add(iCol);
									spaceList.Add(oVecLine, temp);
								}
							}
						}
						break;
					case "Level":
						{
							if (key.Length > 0)
							{
								if (!int.TryParse(key, out oVecLine.m_nLevel))
								{
									if (!string.IsNullOrEmpty(key))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
								}
							}
							else
							{
								// Blank numeric cells become 0 but are recorded, so the save
								// restores the blank instead of writing 0.
								oVecLine.m_nLevel = 0;
								List<int> temp;
								if (spaceList.TryGetValue(oVecLine, out temp))
								{
									temp.Add(iCol);
								}
								else
								{
									temp = new List<int>();
									temp.Add(iCol);
									spaceList.Add(oVecLine, temp);
								}
							}
						}
						break;
					case "Name":
						{
							// Text cells are taken as they are, even when empty, and are never
							// recorded as blank.
							if (curKeyList.Length > iCol)
							{
								oVecLine.m_strName = key;
							}
						}
						break;
					case "MoveSpeedRatio":
						{
							if (key.Length > 0)
							{
								// Parsed with the invariant culture, so the decimal separator
								// does not depend on the machine's locale.
								if (!Double.TryParse(key, NumberStyles.Float, CultureInfo.InvariantCulture, out oVecLine.m_dMoveSpeedRatio))
								{
									if (!string.IsNullOrEmpty(key))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dMoveSpeedRatio");
								}
							}
							else
							{
								oVecLine.m_dMoveSpeedRatio = 0;
								List<int> temp;
								if (spaceList.TryGetValue(oVecLine, out temp))
								{
									temp.Add(iCol);
								}
								else
								{
									temp = new List<int>();
									temp.Add(iCol);
									spaceList.Add(oVecLine, temp);
								}
							}
						}
						break;
					case "ActionSpeedRatio":
						{
							if (key.Length > 0)
							{
								if (!Double.TryParse(key, NumberStyles.Float, CultureInfo.InvariantCulture, out oVecLine.m_dActionSpeedRatio))
								{
									if (!string.IsNullOrEmpty(key))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dActionSpeedRatio");
								}
							}
							else
							{
								oVecLine.m_dActionSpeedRatio = 0;
								List<int> temp;
								if (spaceList.TryGetValue(oVecLine, out temp))
								{
									temp.Add(iCol);
								}
								else
								{
									temp = new List<int>();
									temp.Add(iCol);
									spaceList.Add(oVecLine, temp);
								}
							}
						}
						break;
					case "Armor":
						{
							if (key.Length > 0)
							{
								if (!int.TryParse(key, out oVecLine.m_nArmor))
								{
									if (!string.IsNullOrEmpty(key))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nArmor");
								}
							}
							else
							{
								oVecLine.m_nArmor = 0;
								List<int> temp;
								if (spaceList.TryGetValue(oVecLine, out temp))
								{
									temp.Add(iCol);
								}
								else
								{
									temp = new List<int>();
									temp.Add(iCol);
									spaceList.Add(oVecLine, temp);
								}
							}
						}
						break;
					case "WeakTime":
						{
							if (key.Length > 0)
							{
								if (!int.TryParse(key, out oVecLine.m_nWeakTime))
								{
									if (!string.IsNullOrEmpty(key))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nWeakTime");
								}
							}
							else
							{
								oVecLine.m_nWeakTime = 0;
								List<int> temp;
								if (spaceList.TryGetValue(oVecLine, out temp))
								{
									temp.Add(iCol);
								}
								else
								{
									temp = new List<int>();
									temp.Add(iCol);
									spaceList.Add(oVecLine, temp);
								}
							}
						}
						break;
					case "NODEFINE":
						{
							// Keeps the full split row so that each NODEFINE column finds its own
							// cell by position on save.
							cellList[oVecLine] = lineStr;
						}
						break;
					default: break;
					}
					iCol++;
				}
				// A row with ID 0 before any ID has been seen, or a repeated ID, stops the load
				// with false.
				if (!_AddItem(oVecLine.m_nID, oVecLine))
				{
					textBytes = null;
					return false;
				}
			}

			LSLog.Log(LSLogTag.EDITOR, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}


		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
				return;
			
			sb = new StringBuilder();	
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			foreach (var item in m_hTblArmor)
			{
				// Rows of one ID are written in list order, so the first row, which carries the
				// ID, comes first.
				for(int j = 0; j<item.Value.Count; j++)					
				{
					var itemValue = item.Value[j];

					List<int> ignoreIndex;
					var ignore = spaceList.TryGetValue(itemValue, out ignoreIndex);

					for (int i = 0, iEnd = anIndex.Count; i < iEnd; i++)
					{
                        // Column 0 of a group's first row is never forced empty. Later rows keep
                        // the cells recorded blank at load, which includes their ID.
                        if ((j != 0 || i != 0) && ignore && ignoreIndex.Contains(i)) {
                            sb.Append("");
                        }
                        else
                        {
						switch (anIndex[i])
						{
						case "ID":
							{
								// Later rows in a group hold the same m_nID, set by _AddItem, but
								// write an empty cell so that reloading regroups them the same
								// way.
								if(j == 0)
									sb.Append(itemValue.m_nID.ToString());
								else
									sb.Append("");
							}
							break;
						case "Level":
							{
								sb.Append(itemValue.m_nLevel.ToString());
							}
							break;
						case "Name":
							{
								sb.Append(itemValue.m_strName.ToString());
							}
							break;
						case "MoveSpeedRatio":
							{
								// Written with the invariant culture, which must match the culture
								// used for parsing.
								sb.Append(itemValue.m_dMoveSpeedRatio.ToString(CultureInfo.InvariantCulture));
							}
							break;
						case "ActionSpeedRatio":
							{
								sb.Append(itemValue.m_dActionSpeedRatio.ToString(CultureInfo.InvariantCulture));
							}
							break;
						case "Armor":
							{
								sb.Append(itemValue.m_nArmor.ToString());
							}
							break;
						case "WeakTime":
							{
								sb.Append(itemValue.m_nWeakTime.ToString());
							}
							break;
						case "NODEFINE":
							{
								string[] cells;
								// A row that has fewer cells than this position gets an empty
								// cell.
								if (cellList.TryGetValue(itemValue, out cells) && i < cells.Length) sb.Append(cells[i]);
							}
							break;
						default: break;
						}
                        }

						// Columns are separated by tabs, and CR LF follows the last one.
						if (i < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
				}
			}

			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Overwrites the whole file as UTF-16 little-endian with a byte order mark.
			var writer = new StreamWriter(filePath, false, Encoding.Unicode);
			writer.Write(sb);
			writer.Close();
			writer.Dispose();
		}

		/// <summary>
		/// Returns the row list for an ID, or null when the ID is absent.
		/// </summary>
		public List<StrucCTblArmor> Get(int nID)
		{
			if (m_hTblArmor.ContainsKey(nID))
				return m_hTblArmor[nID];
			return null;
		}

		/// <summary>
		/// Worked case: rows with IDs 5, blank, blank, 7 give m_hTblArmor[5] with three rows, each
		/// with m_nID 5, and m_hTblArmor[7] with one row.
		/// </summary>
		public bool _AddItem(int nID, StrucCTblArmor poItem)
		{
			if(nID == 0)
			{
				// m_nLastKey is static and is reset in LoadFromFile, so a first row with a blank ID finds
				// no group and fails the load.
				nID = m_nLastKey;
				if (nID==0) 
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile ));
					return false; 
				}
				poItem.m_nID = nID;
				// The list always exists here, because m_nLastKey is set only after a new ID's
				// list has been added.
				Get(nID).Add(poItem);
			}
			else
			{
				if (Get(nID) != null) 
				{ 
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!", m_strFile, nID));
					return false;
				}
				var poList = new List<StrucCTblArmor>();
				poList.Add(poItem);
				m_hTblArmor.Add(nID, poList);
				m_nLastKey = nID;
			}
			return true;
		}

		public static string m_strFile = "gamedata/tbdata/table/armor";
		/// <summary>
		/// ID of the most recent row that started a group. 0 means none since the load began.
		/// </summary>
		public static int m_nLastKey = 0;
	}
}
