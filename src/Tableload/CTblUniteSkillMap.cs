/*
 * Defines one row of a tab-separated table and a loader that groups rows by Element, where a data
 * line whose Element is blank or zero joins the last group opened above it. The row type also
 * reads and writes itself as binary. CTblUniteSkillMap may get its bytes from PreLoadFileBundle.
 * LoadFromFile then maps header columns through anIndex, records blank integer cells in spaceList
 * and rows with unknown columns in cellList, and passes each row to _AddItem, which uses the
 * static m_nLastKey to attach continuation rows. SaveToFile, after a load, rebuilds each group in
 * order and writes Element only on its first row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameData;

namespace Tableload
{
	/// <summary>
	/// One table row. It does not override Equals or GetHashCode, so spaceList and cellList tell
	/// rows apart by instance even when two rows hold equal values.
	/// </summary>
	[Serializable]
	public class StrucCTblUniteSkillMap
	{
		public int m_nElement;
		public int m_nSkillIndex;
		public int m_nWaitSkillId;
		public int m_nMainSkillId;
		public int m_nSubSkillId;
		public string m_strAtlas;
		public string m_strIcon;

		public StrucCTblUniteSkillMap() { 
			m_nElement = 0;
			m_nSkillIndex = 0;
			m_nWaitSkillId = 0;
			m_nMainSkillId = 0;
			m_nSubSkillId = 0;
			m_strAtlas = "";
			m_strIcon = "";
		}

		/// <summary>
		/// Reads in the order Serialize writes: five 32-bit ints, then Atlas and Icon through
		/// DataUtil; changing one order without the other shifts every later field.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nElement = br.ReadInt32();
			m_nSkillIndex = br.ReadInt32();
			m_nWaitSkillId = br.ReadInt32();
			m_nMainSkillId = br.ReadInt32();
			m_nSubSkillId = br.ReadInt32();
			m_strAtlas = DataUtil.ReadString(br);
			m_strIcon = DataUtil.ReadString(br);
		}
		
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nElement );
			bw.Write(m_nSkillIndex );
			bw.Write(m_nWaitSkillId );
			bw.Write(m_nMainSkillId );
			bw.Write(m_nSubSkillId );
			DataUtil.Write(bw, m_strAtlas );
			DataUtil.Write(bw, m_strIcon );
		}
	}

	public class CTblUniteSkillMap
	{
		/// <summary>
		/// Element to its rows in load order; the first row of each list is the one whose Element
		/// cell named the key.
		/// </summary>
		public Dictionary<int, List<StrucCTblUniteSkillMap>> m_hTblUniteSkillMap = new Dictionary<int, List<StrucCTblUniteSkillMap>>();
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Per row, positions of integer cells that were blank on load, so the save writes them
		/// back empty rather than 0.
		/// </summary>
		private Dictionary<StrucCTblUniteSkillMap, List<int>> spaceList = new Dictionary<StrucCTblUniteSkillMap, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblUniteSkillMap, string[]> cellList = new Dictionary<StrucCTblUniteSkillMap, string[]>();
		public List<string> keyList = new List<string>() {
			"Element",
			"SkillIndex",
			"WaitSkillId",
			"MainSkillId",
			"SubSkillId",
			"Atlas",
			"Icon"
		};
		public static string m_strFile = "gamedata/tbdata/table/unite_skill_map";
		/// <summary>
		/// m_nLastKey is static, so it is shared by every instance. LoadFromFile resets it, so a
		/// zero Element on the first row fails the load.
		/// </summary>
		public static int m_nLastKey = 0;
		
		private string filePath;
		private List<string> oVecLines;
		public System.Text.StringBuilder sb;
		private byte[] textBytes;

		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string file = m_strFile.Replace("$area$", area);

			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) => {
				textBytes = bytes;
				if(callback != null)
					callback(m_strFile);
			});
		}

		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblUniteSkillMap.Clear();
			anIndex.Clear();
			// Without this reset a blank first Element would take the previous load's last key,
			// whose list the Clear above removed, so Get would return null.
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();

			oVecLines = new List<string>();
			string file = m_strFile.Replace("$area$", area);
			if(textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// Substring(9) drops the leading gamedata/, so path res/ gives
				// res/tbdata/table/unite_skill_map.txt.
				filePath = path + file.Substring(9) + ".txt";
			}
			if (textBytes == null)
				return false;
			
			Stream stream = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(stream);
			string lineString = sr.ReadLine();
			oVecLines.Add(lineString);
			while(lineString != null)
			{
				lineString = sr.ReadLine();
				// A blank line is logged with its 1-based row, e.g. row 3 when two lines are
				// stored, and is still kept.
				if (lineString != null && string.IsNullOrEmpty(lineString.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
					
				if(lineString != null)
					oVecLines.Add(lineString);
			}
			sr.Close();
			
			string[] IndexArray = oVecLines[1].Split('\t');
			
			if (IndexArray.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.GameFrame, (string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile)));
			}
			
			for (uint i = 0; i < IndexArray.Length; ++i)
			{
				string key = IndexArray[i];
				if (keyList.Contains(key) == false)
				{
					LSLog.Log(LSLogTag.GameFrame, (string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, IndexArray[i])));
					key = "NODEFINE";
				}
				if (anIndex.ContainsKey(((int)i)))
				{
					anIndex[((int)i)] = key;
				}
				else
				{
					anIndex.Add(((int)i), key);
				}
			}


			for(uint i = 2; i < oVecLines.Count; ++i)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] lineArray = oVecLines[(int)i].Split('\t');
				StrucCTblUniteSkillMap cStrucCTblUniteSkillMap = new StrucCTblUniteSkillMap();
							
				for(int index = 0; index < lineArray.Length; ++index)
				{
					string value = lineArray[index];
					if(index > anIndex.Count - 1)
						continue;
					switch(anIndex[index])
					{
						case "Element":
							if(value.Length > 0)
							{
								// A non-number is logged and TryParse leaves 0, which _AddItem
								// treats like a blank and joins to the previous group.
								if (int.TryParse(value, out cStrucCTblUniteSkillMap.m_nElement) == false)
								{
									if (string.IsNullOrEmpty(value) == false)
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,  (i + 1), "nElement");
								}
							}
							else
							{
								// A blank Element is 0 and its position is recorded; _AddItem then
								// makes the row a continuation of the last group.
								cStrucCTblUniteSkillMap.m_nElement = 0;
								List<int> refList = null;
								if (spaceList.TryGetValue(cStrucCTblUniteSkillMap, out refList) == true)
								{
									refList.Add(index);
								}
								else
								{
									refList = new List<int>();
									refList.Add(index);
									spaceList.Add(cStrucCTblUniteSkillMap, refList);
								}
							}
							break;
						// SkillIndex, WaitSkillId, MainSkillId and SubSkillId follow the same
						// rule: blank gives 0 and a recorded position, bad text gives 0 and a
						// logged error.
						case "SkillIndex":
							if(value.Length > 0)
							{
								if (int.TryParse(value, out cStrucCTblUniteSkillMap.m_nSkillIndex) == false)
								{
									if (string.IsNullOrEmpty(value) == false)
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,  (i + 1), "nSkillIndex");
								}
							}
							else
							{
								cStrucCTblUniteSkillMap.m_nSkillIndex = 0;
								List<int> refList = null;
								if (spaceList.TryGetValue(cStrucCTblUniteSkillMap, out refList) == true)
								{
									refList.Add(index);
								}
								else
								{
									refList = new List<int>();
									refList.Add(index);
									spaceList.Add(cStrucCTblUniteSkillMap, refList);
								}
							}
							break;
						case "WaitSkillId":
							if(value.Length > 0)
							{
								if (int.TryParse(value, out cStrucCTblUniteSkillMap.m_nWaitSkillId) == false)
								{
									if (string.IsNullOrEmpty(value) == false)
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,  (i + 1), "nWaitSkillId");
								}
							}
							else
							{
								cStrucCTblUniteSkillMap.m_nWaitSkillId = 0;
								List<int> refList = null;
								if (spaceList.TryGetValue(cStrucCTblUniteSkillMap, out refList) == true)
								{
									refList.Add(index);
								}
								else
								{
									refList = new List<int>();
									refList.Add(index);
									spaceList.Add(cStrucCTblUniteSkillMap, refList);
								}
							}
							break;
						case "MainSkillId":
							if(value.Length > 0)
							{
								if (int.TryParse(value, out cStrucCTblUniteSkillMap.m_nMainSkillId) == false)
								{
									if (string.IsNullOrEmpty(value) == false)
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,  (i + 1), "nMainSkillId");
								}
							}
							else
							{
								cStrucCTblUniteSkillMap.m_nMainSkillId = 0;
								List<int> refList = null;
								if (spaceList.TryGetValue(cStrucCTblUniteSkillMap, out refList) == true)
								{
									refList.Add(index);
								}
								else
								{
									refList = new List<int>();
									refList.Add(index);
									spaceList.Add(cStrucCTblUniteSkillMap, refList);
								}
							}
							break;
						case "SubSkillId":
							if(value.Length > 0)
							{
								if (int.TryParse(value, out cStrucCTblUniteSkillMap.m_nSubSkillId) == false)
								{
									if (string.IsNullOrEmpty(value) == false)
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,  (i + 1), "nSubSkillId");
								}
							}
							else
							{
								cStrucCTblUniteSkillMap.m_nSubSkillId = 0;
								List<int> refList = null;
								if (spaceList.TryGetValue(cStrucCTblUniteSkillMap, out refList) == true)
								{
									refList.Add(index);
								}
								else
								{
									refList = new List<int>();
									refList.Add(index);
									spaceList.Add(cStrucCTblUniteSkillMap, refList);
								}
							}
							break;
						case "Atlas":
							if (IndexArray.Length > index)
							{
								cStrucCTblUniteSkillMap.m_strAtlas = value;
							}
							break;
						case "Icon":
							if (IndexArray.Length > index)
							{
								cStrucCTblUniteSkillMap.m_strIcon = value;
							}
							break;
						case "NODEFINE":
							// The whole row is stored, so several unknown columns share an entry
							// and the save picks cells[index] by position.
							cellList[cStrucCTblUniteSkillMap] = lineArray;
							break;
						}
				}
							
				// A failure ends the load with false, keeping the groups built so far.
				if (_AddItem(cStrucCTblUniteSkillMap.m_nElement, cStrucCTblUniteSkillMap) == false)
				{
					textBytes = null;
					return false;
				}
			}

			LSLog.Log(LSLogTag.GameFrame,(string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count)));
			textBytes = null;
			return true;
		}
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
			{
				return;
			}
			
			sb = new System.Text.StringBuilder();
			
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			
			// Groups come out in dictionary order and rows within a group in load order, so each
			// group's rows stay together.
			foreach (KeyValuePair<int, List<StrucCTblUniteSkillMap>> kvp in m_hTblUniteSkillMap)
			{
				for(int i_List = 0; i_List < kvp.Value.Count; ++i_List)
				{
					StrucCTblUniteSkillMap i = kvp.Value[i_List];
					List<int> refList = null;
					// refList is null when the row had no blank integer cells; the && below reads
					// it only when bContain is true.
					bool bContain =  spaceList.TryGetValue(i, out refList);
					for(int index = 0, count = anIndex.Count; index < count; ++index)
					{
						// Precedence groups this as ((i_List != 0 || index != 0) & bContain) &&
						// Contains, so recorded blanks are written empty except column 0 of a
						// group's first row.
						if((i_List != 0 || index != 0) & bContain == true && refList.Contains(index) == true)
						{
							sb.Append("");
						}
						else
						{
							switch(anIndex[index])
							{
								case "Element":
									// Only a group's first row carries Element, which makes the
									// others continuations when loaded again: group 3 with two
									// rows saves 3 on the first line and an empty cell on the
									// second.
									if(i_List == 0)
										sb.Append(i.m_nElement.ToString());
									else
										sb.Append("");
									break;
								case "SkillIndex":
									sb.Append(i.m_nSkillIndex.ToString());
									break;
								case "WaitSkillId":
									sb.Append(i.m_nWaitSkillId.ToString());
									break;
								case "MainSkillId":
									sb.Append(i.m_nMainSkillId.ToString());
									break;
								case "SubSkillId":
									sb.Append(i.m_nSubSkillId.ToString());
									break;
								case "Atlas":
									sb.Append(i.m_strAtlas.ToString());
									break;
								case "Icon":
									sb.Append(i.m_strIcon.ToString());
									break;
								case "NODEFINE":
									string[] cells;
									// With no stored row, or one shorter than this position, the
									// cell stays empty.
									if (cellList.TryGetValue(i, out cells) && index < cells.Length) sb.Append(cells[index]);
									break;
							}
						}
						if (index < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
				}
			}
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sw = new StreamWriter(filePath,false, System.Text.Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		
		/// <summary>
		/// Returns the stored list itself or null, so changes to it change the table.
		/// </summary>
		public List<StrucCTblUniteSkillMap> Get( int nElement )
		{
			if (m_hTblUniteSkillMap.ContainsKey(nElement))
				return m_hTblUniteSkillMap[nElement];
			return null;
		}
		
		public bool _AddItem(int nElement, StrucCTblUniteSkillMap poItem)
		{
			// A zero key continues the last group: Element 5, blank, blank puts three rows under 5
			// and sets each row's m_nElement to 5.
			if (nElement == 0)
			{
				nElement = m_nLastKey;
				if (nElement == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				poItem.m_nElement = nElement;
				// m_nLastKey is only set together with adding its list, so after the reset in
				// LoadFromFile this Get finds a list.
				Get(nElement).Add(poItem);
			}
			else if (Get(nElement) != null)
			{
				// A nonzero key seen before fails, so all rows of one Element must be contiguous.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nElement:{1} is repeated!", m_strFile, nElement));
				return false;
			}
			else
			{
				List<StrucCTblUniteSkillMap> list = new List<StrucCTblUniteSkillMap>();
				list.Add(poItem);
				m_hTblUniteSkillMap.Add(nElement, list);
				// Only a new group moves m_nLastKey; continuation rows leave it.
				m_nLastKey = nElement;
			}
			return true;
		}
	}
}
