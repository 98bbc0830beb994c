/*
 * Defines one row of a tab-separated table keyed by privilegeId and a loader that reads the table
 * into a dictionary and can write it back to its text file. The row type also reads and writes
 * itself as binary. CTblVIPPrivilegeInfo may get its bytes from PreLoadFileBundle. LoadFromFile
 * parses them or reads the text itself, maps header columns through anIndex, and notes blank
 * integer cells in spaceList and rows with unknown columns in cellList. SaveToFile relies on a
 * prior LoadFromFile, since it rebuilds each line from those maps and the two stored header lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameData;

namespace Tableload
{
	/// <summary>
	/// One table row. Without an Equals or GetHashCode override, spaceList and cellList key rows by
	/// instance.
	/// </summary>
	[Serializable]
	public class StrucCTblVIPPrivilegeInfo
	{
		public int m_nprivilegeId;
		public string m_strtitle;
		public string m_strdesc;
		public string m_strsystemParam;
		public string m_striconName;

		public StrucCTblVIPPrivilegeInfo() { 
			m_nprivilegeId = 0;
			m_strtitle = "";
			m_strdesc = "";
			m_strsystemParam = "";
			m_striconName = "";
		}

		/// <summary>
		/// Reads in the order Serialize writes: one 32-bit int, then four strings through DataUtil;
		/// the two orders must stay in step.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nprivilegeId = br.ReadInt32();
			m_strtitle = DataUtil.ReadString(br);
			m_strdesc = DataUtil.ReadString(br);
			m_strsystemParam = DataUtil.ReadString(br);
			m_striconName = DataUtil.ReadString(br);
		}
		
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nprivilegeId );
			DataUtil.Write(bw, m_strtitle );
			DataUtil.Write(bw, m_strdesc );
			DataUtil.Write(bw, m_strsystemParam );
			DataUtil.Write(bw, m_striconName );
		}
	}

	public class CTblVIPPrivilegeInfo
	{
		/// <summary>
		/// Rows by privilegeId; a blank privilegeId is stored as 0, so two such rows fail as a
		/// repeat.
		/// </summary>
		public Dictionary<int, StrucCTblVIPPrivilegeInfo> m_hTblVIPPrivilegeInfo = new Dictionary<int, StrucCTblVIPPrivilegeInfo>();
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Per row, positions of integer cells that were blank on load, so the save writes them
		/// back empty rather than 0.
		/// </summary>
		private Dictionary<StrucCTblVIPPrivilegeInfo, List<int>> spaceList = new Dictionary<StrucCTblVIPPrivilegeInfo, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblVIPPrivilegeInfo, string[]> cellList = new Dictionary<StrucCTblVIPPrivilegeInfo, string[]>();
		public List<string> keyList = new List<string>() {
			"privilegeId",
			"title",
			"desc",
			"systemParam",
			"iconName"
		};
		public static string m_strFile = "gamedata/tbdata/table/VIPPrivilegeInfo";
		
		/// <summary>
		/// Set only when LoadFromFile reads the text itself; a load from preloaded bytes keeps the
		/// previous value or leaves it null.
		/// </summary>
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
			// Clearing all four maps first keeps a reload from mixing in rows or blank and
			// NODEFINE records from an earlier load.
			m_hTblVIPPrivilegeInfo.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();

			oVecLines = new List<string>();
			string file = m_strFile.Replace("$area$", area);
			// Preloaded bytes win; only when none wait is the text read here and filePath set.
			if(textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// Substring(9) drops the leading gamedata/, so path res/ gives
				// res/tbdata/table/VIPPrivilegeInfo.txt.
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
				// Header names not in keyList, matched case-sensitively, become NODEFINE so their
				// cells survive a save.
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
				StrucCTblVIPPrivilegeInfo cStrucCTblVIPPrivilegeInfo = new StrucCTblVIPPrivilegeInfo();
							
				for(int index = 0; index < lineArray.Length; ++index)
				{
					string value = lineArray[index];
					if(index > anIndex.Count - 1)
						continue;
					switch(anIndex[index])
					{
						case "privilegeId":
							if(value.Length > 0)
							{
								// On a non-number TryParse leaves 0 and the error names the
								// 1-based file line i + 1; a blank cell gives 0 and a recorded
								// position.
								if (int.TryParse(value, out cStrucCTblVIPPrivilegeInfo.m_nprivilegeId) == false)
								{
									if (string.IsNullOrEmpty(value) == false)
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,  (i + 1), "nprivilegeId");
								}
							}
							else
							{
								cStrucCTblVIPPrivilegeInfo.m_nprivilegeId = 0;
								List<int> refList = null;
								if (spaceList.TryGetValue(cStrucCTblVIPPrivilegeInfo, out refList) == true)
								{
									refList.Add(index);
								}
								else
								{
									refList = new List<int>();
									refList.Add(index);
									spaceList.Add(cStrucCTblVIPPrivilegeInfo, refList);
								}
							}
							break;
						case "title":
							if (IndexArray.Length > index)
							{
								cStrucCTblVIPPrivilegeInfo.m_strtitle = value;
							}
							break;
						case "desc":
							if (IndexArray.Length > index)
							{
								cStrucCTblVIPPrivilegeInfo.m_strdesc = value;
							}
							break;
						case "systemParam":
							if (IndexArray.Length > index)
							{
								cStrucCTblVIPPrivilegeInfo.m_strsystemParam = value;
							}
							break;
						case "iconName":
							if (IndexArray.Length > index)
							{
								cStrucCTblVIPPrivilegeInfo.m_striconName = value;
							}
							break;
						case "NODEFINE":
							// The whole row is stored, so the save picks cells[index] by position
							// for each unknown column.
							cellList[cStrucCTblVIPPrivilegeInfo] = lineArray;
							break;
						}
				}
							
				// A repeated privilegeId stops the load with false; rows added before it stay in
				// the dictionary.
				if (_AddItem(cStrucCTblVIPPrivilegeInfo.m_nprivilegeId, cStrucCTblVIPPrivilegeInfo) == false)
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
			
			foreach (KeyValuePair<int, StrucCTblVIPPrivilegeInfo> kvp in m_hTblVIPPrivilegeInfo)
			{
				StrucCTblVIPPrivilegeInfo i = kvp.Value;
				List<int> refList = null;
				// refList is null when the row had no blank integer cells; the && below reads it
				// only when bContain is true.
				bool bContain =  spaceList.TryGetValue(i, out refList);
				for(int index = 0, count = anIndex.Count; index < count; ++index)
				{
					if(bContain == true && refList.Contains(index) == true)
					{
						sb.Append("");
					}
					else
					{
						switch(anIndex[index])
						{
							case "privilegeId":
								sb.Append(i.m_nprivilegeId.ToString());
								break;
							case "title":
								sb.Append(i.m_strtitle.ToString());
								break;
							case "desc":
								sb.Append(i.m_strdesc.ToString());
								break;
							case "systemParam":
								sb.Append(i.m_strsystemParam.ToString());
								break;
							case "iconName":
								sb.Append(i.m_striconName.ToString());
								break;
							case "NODEFINE":
								string[] cells;
								// With no stored row, or one shorter than this position, the cell
								// stays empty.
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
			// Resetting attributes to Normal lets the writer overwrite a read-only file.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sw = new StreamWriter(filePath,false, System.Text.Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		
		public StrucCTblVIPPrivilegeInfo Get( int nprivilegeId )
		{
			if (m_hTblVIPPrivilegeInfo.ContainsKey(nprivilegeId))
				return m_hTblVIPPrivilegeInfo[nprivilegeId];
			return null;
		}
		
		public bool _AddItem(int nprivilegeId, StrucCTblVIPPrivilegeInfo poItem)
		{
			if (Get(nprivilegeId) != null)
			{
				// The uint cast prints a negative key as unsigned, e.g. -1 as 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nprivilegeId {1} repeat", m_strFile, (uint)nprivilegeId));
				return false;
			}
			else
			{
				m_hTblVIPPrivilegeInfo.Add(nprivilegeId, poItem);
				return true;
			}
		}
	}
}
