/*
 * Loads a tab-separated command table from text into groups of rows keyed by TemplateID, and can
 * write the groups back to the file. StrucCTblCommandList is one row, with a matching binary
 * Serialize and Deserialize pair. CTblCommandList takes bytes from PreLoadFileBundle or reads them
 * in LoadFromFile, keeps the first two lines, and maps each header column to a field name through
 * anIndex. It then parses every later line into a row, and a row whose TemplateID comes out as 0
 * joins the group of the row before it. spaceList, cellList and the stored lines let SaveToFile
 * rebuild blank cells, unknown columns and the header lines.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
	[Serializable]
	public class StrucCTblCommandList
	{
		public Int32  m_nTemplateID;
		public Int32  m_nIndex;
		public String m_strDesc;
		public Int32  m_nSkillType;
		public String m_strIcon1;
		public String m_strIcon2;
		public String m_strIcon3;
		public String m_strIcon4;
		public String m_strIcon5;
		public String m_strIcon6;
		public StrucCTblCommandList()
		{
			m_nTemplateID = 0;
			m_nIndex = 0;
			m_strDesc = "";
			m_nSkillType = 0;
			m_strIcon1 = "";
			m_strIcon2 = "";
			m_strIcon3 = "";
			m_strIcon4 = "";
			m_strIcon5 = "";
			m_strIcon6 = "";
		}

		/// <summary>
		/// Reads must follow the order Serialize writes, with m_nTemplateID first and m_strIcon6
		/// last. A change on one side only shifts every later field.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nTemplateID = br.ReadInt32();
			m_nIndex = br.ReadInt32();
			m_strDesc = GameData.DataUtil.ReadString(br);
			m_nSkillType = br.ReadInt32();
			m_strIcon1 = GameData.DataUtil.ReadString(br);
			m_strIcon2 = GameData.DataUtil.ReadString(br);
			m_strIcon3 = GameData.DataUtil.ReadString(br);
			m_strIcon4 = GameData.DataUtil.ReadString(br);
			m_strIcon5 = GameData.DataUtil.ReadString(br);
			m_strIcon6 = GameData.DataUtil.ReadString(br);
		}

		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nTemplateID);
			bw.Write(m_nIndex);
			GameData.DataUtil.Write(bw, m_strDesc);
			bw.Write(m_nSkillType);
			GameData.DataUtil.Write(bw, m_strIcon1);
			GameData.DataUtil.Write(bw, m_strIcon2);
			GameData.DataUtil.Write(bw, m_strIcon3);
			GameData.DataUtil.Write(bw, m_strIcon4);
			GameData.DataUtil.Write(bw, m_strIcon5);
			GameData.DataUtil.Write(bw, m_strIcon6);
		}

	}

	public class CTblCommandList
	{
		/// <summary>
		/// Maps a TemplateID to its rows in the order they were read. The first entry carried the
		/// ID itself, and later entries came from rows whose TemplateID cell was blank or 0.
		/// </summary>
		public Dictionary<int, List<StrucCTblCommandList>> m_hTblCommandList = new Dictionary<int, List<StrucCTblCommandList>>();
		/// <summary>
		/// Maps a header column position to a known field name or to NODEFINE. Load and save both
		/// walk the columns through this map, so its count sets how many cells each saved row has.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Keyed by row object, it lists the column positions of numeric cells that were empty in
		/// the file, so the save writes them empty again instead of as 0.
		/// </summary>
		private Dictionary<StrucCTblCommandList, List<int>> spaceList = new Dictionary<StrucCTblCommandList, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblCommandList, string[]> cellList = new Dictionary<StrucCTblCommandList, string[]>();


		private string filePath;
		/// <summary>
		/// Besides naming the table to load, this string appears in every log message and is what
		/// the preload callback receives.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/chuzhaobiao";
		/// <summary>
		/// Holds the TemplateID of the latest row that carried its own ID. _AddItem gives this ID
		/// to rows whose ID is 0.
		/// </summary>
		public static int m_nLastKey = 0;
		/// <summary>
		/// Holds every line read, blank ones included. Only the first two are reused, copied
		/// verbatim to the top of the saved file.
		/// </summary>
		private List<string> oVecLines;
		public System.Text.StringBuilder sb;

		/// <summary>
		/// Holds raw bytes waiting to be parsed. LoadFromFile clears them when it finishes or when
		/// a row fails, so each preload serves a single load.
		/// </summary>
		private byte[] textBytes;

		// 预加载文件
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string sAreaFile = m_strFile.Replace("$area$", area);
			// The load is asynchronous, so the bytes reach textBytes only when this callback runs.
			// The next LoadFromFile then parses them instead of reading the file.
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(sAreaFile, (bytes) => {
				textBytes = bytes;
				if (callback != null) callback(m_strFile);
			});
		}
			
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Reloading clears the maps and resets m_nLastKey, which is static and shared across
			// all instances, so a first data row with a blank TemplateID fails the load.
			m_hTblCommandList.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			string sAreaFile = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt (path, sAreaFile);
				// filePath is set only on this branch. Substring(9) drops the first nine
				// characters, so with an empty path "gamedata/tbdata/table/chuzhaobiao" becomes
				// "tbdata/table/chuzhaobiao.txt". After a preload the branch is skipped, and
				// filePath keeps whatever an earlier load set.
				filePath = path + sAreaFile.Substring (9) + ".txt";
			}
			if (textBytes == null)
				return false;
		
			Stream oMStream = new MemoryStream(textBytes);

			StreamReader oReader = new StreamReader(oMStream);
		
			// Every line is stored, even a blank one, so list index i is file row i + 1. A blank
			// fourth line is logged as row 4, because three lines are already stored at that
			// point.
			string sLine = oReader.ReadLine();
			oVecLines.Add(sLine);
			while (sLine != null)
			{
				sLine = oReader.ReadLine();
				if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", new object[] { m_strFile,  oVecLines.Count + 1});

				if (sLine != null) 
					oVecLines.Add(sLine);
			}
			oReader.Close();

			// Line index 1 holds the column names. Index 0 is never parsed and is only copied into
			// the save.
			string[] vecDesc = oVecLines[1].Split('\t');

			// A column count that differs from keyList is only logged. Loading goes on with
			// whatever columns the header names.
			if (vecDesc.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.DataTable, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}


			// Columns are matched by header position, so they may come in any order. For a header
			// "Index\tTemplateID", column 0 maps to Index and column 1 to TemplateID.
			for (uint i = 0; i < vecDesc.Length; i++)
			{
				string strKey = vecDesc[i];
				

				// Header names this class does not know are mapped to NODEFINE. Their cells are
				// kept on load and written back on save.
				if (!keyList.Contains(strKey))
				{
					LSLog.Log(LSLogTag.DataTable, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, vecDesc[i]));
					strKey = "NODEFINE";
				} //end if
				
				// anIndex is cleared at the start of each load.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = strKey;
				}
				else
				{
					anIndex.Add((int)i, strKey);
				}
			}

			// Data starts at line index 2, and logged row numbers use i + 1. Blank lines skipped
			// here are not written back by SaveToFile.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] strs = oVecLines[(int)i].Split('\t');
				StrucCTblCommandList poItem = new StrucCTblCommandList();
			
				// Cells past the last header column are ignored. A row with fewer cells keeps the
				// constructor defaults for the fields it lacks.
				for(int j = 0, jMax = strs.Length; j < jMax; ++j)
				{
				    string s = strs[j];

				    if (j > anIndex.Count-1)
					{
					}
					else
				    {
                        switch (anIndex[j])
                        {
                            case "TemplateID" :
                                // A non-empty cell that fails int.TryParse is logged and left at
                                // 0, but it is not put in spaceList, so the save writes "0". An
                                // empty cell is recorded and saved empty. For TemplateID, either
                                // way the 0 makes _AddItem attach the row to the previous group.
                                if (s.Length > 0)
                                {
                                    if (!int.TryParse(s, out poItem.m_nTemplateID))
                                    {
                                        if (!string.IsNullOrEmpty(s))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",new object[] {m_strFile, i + 1,"nTemplateID"});
                                    }
                                }
                                else
                                {
                                    poItem.m_nTemplateID = 0;

                                    List<int> list;
                                    if (spaceList.TryGetValue(poItem, out list))
                                    {
                                        list.Add(j);
                                    }
                                    else
                                    {
                                        list = new List<int>();
                                        list.Add(j);
                                        spaceList.Add(poItem, list);
                                    } //end if
                                }  //end if	
                                break;
                            case "Index" :
                                if (s.Length > 0)
                                {
                                    if (!int.TryParse(s, out poItem.m_nIndex))
                                    {
                                        if (!string.IsNullOrEmpty(s))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",new object[] {m_strFile, i + 1,"nIndex"});
                                    }
                                }
                                else
                                {
                                    poItem.m_nIndex = 0;

                                    List<int> list;
                                    if (spaceList.TryGetValue(poItem, out list))
                                    {
                                        list.Add(j);
                                    }
                                    else
                                    {
                                        list = new List<int>();
                                        list.Add(j);
                                        spaceList.Add(poItem, list);
                                    } //end if
                                }  //end if	
                                break;
                            case "Desc" :
                                if (vecDesc.Length > j)
                                {
                                    poItem.m_strDesc = s;
                                } //end if
                                break;
                            case "SkillType" :
                                if (s.Length > 0)
                                {
                                    if (!int.TryParse(s, out poItem.m_nSkillType))
                                    {
                                        if (!string.IsNullOrEmpty(s))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",new object[] {m_strFile, i + 1,"nSkillType"});
                                    }
                                }
                                else
                                {
                                    poItem.m_nSkillType = 0;

                                    List<int> list;
                                    if (spaceList.TryGetValue(poItem, out list))
                                    {
                                        list.Add(j);
                                    }
                                    else
                                    {
                                        list = new List<int>();
                                        list.Add(j);
                                        spaceList.Add(poItem, list);
                                    } //end if
                                }  //end if	
                                break;
                            case "Icon1" :
                                if (vecDesc.Length > j)
                                {
                                    poItem.m_strIcon1 = s;
                                } //end if
                                break;
                            case "Icon2" :
                                if (vecDesc.Length > j)
                                {
                                    poItem.m_strIcon2 = s;
                                } //end if
                                break;
                            case "Icon3" :
                                if (vecDesc.Length > j)
                                {
                                    poItem.m_strIcon3 = s;
                                } //end if
                                break;
                            case "Icon4" :
                                if (vecDesc.Length > j)
                                {
                                    poItem.m_strIcon4 = s;
                                } //end if
                                break;
                            case "Icon5" :
                                if (vecDesc.Length > j)
                                {
                                    poItem.m_strIcon5 = s;
                                } //end if
                                break;
                            case "Icon6" :
                                if (vecDesc.Length > j)
                                {
                                    poItem.m_strIcon6 = s;
                                } //end if
                                break;
                            case "NODEFINE" :
                                // The whole row array is stored once per row, however many
                                // NODEFINE columns exist. The save picks cells from it by the same
                                // column position.
                                cellList[poItem] = strs;
                            break;
                        }
                    } //end if
                    
                }
			
				// The first failing row aborts the whole load and returns false. Rows already
				// added stay in the map, and textBytes is cleared.
				if (!_AddItem(poItem.m_nTemplateID, poItem))
				{
					textBytes = null;
					return false;
				} //end if
			
			} //end for
			LSLog.Log(LSLogTag.DataTable, string.Format("Load File{0} ok, {1} lines, {2} cols",  m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;

		}//end LoadFromFile()
		
		/// <summary>
		/// Rebuilds the whole file from memory: first the two stored lines, then each group's rows
		/// in the map's enumeration order, which need not match the file. It relies on a
		/// LoadFromFile that set filePath, oVecLines and anIndex.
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

			foreach(KeyValuePair<int,List<StrucCTblCommandList>> kvp in m_hTblCommandList)
			{
				for(int i = 0; i < kvp.Value.Count; i++)
				{
					StrucCTblCommandList poItem = kvp.Value[i];

					List<int> list;
					bool bIsSpaceItem = spaceList.TryGetValue(poItem, out list);	

					for (int j = 0, jMax = anIndex.Count; j < jMax; ++j)
					{
						// Only column 0 of a group's first row is kept out of the blanking, and
						// the switch below decides what that cell holds.
						if ((i != 0 || j != 0) && bIsSpaceItem && list.Contains(j))
						{
							sb.Append("");
						}
						else
						{
                            switch (anIndex[j])
                            {
                                case "TemplateID" :
                                    // Only a group's first row writes the ID, and later rows get
                                    // an empty cell, so a reload puts them back in the same group.
                                    // For example, two rows under key 5 save as "5\t…" and "\t…".
                                    if (i == 0)
                                        sb.Append(poItem.m_nTemplateID.ToString());
                                    else
                                        sb.Append("");
                                break;
                                case "Index" :
                                    sb.Append(poItem.m_nIndex.ToString());
                                break;
                                case "Desc" :
                                    sb.Append(poItem.m_strDesc.ToString());
                                break;
                                case "SkillType" :
                                    sb.Append(poItem.m_nSkillType.ToString());
                                break;
                                case "Icon1" :
                                    sb.Append(poItem.m_strIcon1.ToString());
                                break;
                                case "Icon2" :
                                    sb.Append(poItem.m_strIcon2.ToString());
                                break;
                                case "Icon3" :
                                    sb.Append(poItem.m_strIcon3.ToString());
                                break;
                                case "Icon4" :
                                    sb.Append(poItem.m_strIcon4.ToString());
                                break;
                                case "Icon5" :
                                    sb.Append(poItem.m_strIcon5.ToString());
                                break;
                                case "Icon6" :
                                    sb.Append(poItem.m_strIcon6.ToString());
                                break;
                                case "NODEFINE" :
                                    string[] cells;
                                    // A row with no cells entry, or whose cells end before column
                                    // j, gets an empty cell.
                                    if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                            }
						} //end if

						// Cells are tab-separated and each data row ends with "\r\n", while the
						// two header lines end with AppendLine's Environment.NewLine.
						if (j < (anIndex.Count - 1))
							sb.Append("\t");
						else
						{
                            sb.Append("\r\n");
                        } //end if

					} //end for

				} //end for

			} //end foreach

			// Clearing the read-only attribute lets the overwrite succeed. It is skipped when the
			// file does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal); 
			// Overwrites the file rather than appending, and writes it as UTF-16 through
			// Encoding.Unicode.
			StreamWriter fs = new StreamWriter(filePath,false,System.Text.Encoding.Unicode);
			fs.Write(sb);
			fs.Close();
			fs.Dispose();
		}
	
		/// <summary>
		/// Returns the stored list itself, or null for an ID that was never loaded. _AddItem
		/// appends to that same list.
		/// </summary>
		public List<StrucCTblCommandList> Get(int nTemplateID)
		{	
			if (m_hTblCommandList.ContainsKey(nTemplateID))
				return m_hTblCommandList[nTemplateID];
			return null;
		}


		/// <summary>
		/// Places one parsed row and returns false to stop the load. An ID of 0 means the row
		/// continues the group of m_nLastKey and gets that ID written into it. A nonzero ID must be
		/// new: it starts a one-row list and becomes m_nLastKey. For example, IDs 7, 0, 0, 9 give
		/// key 7 three rows and key 9 one row.
		/// </summary>
		public bool _AddItem(int nTemplateID, StrucCTblCommandList poItem)
		{
			// 如果key为空，则用上面的
			if (nTemplateID == 0)
			{
				nTemplateID = m_nLastKey;
				if (nTemplateID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				else
				{
					poItem.m_nTemplateID = nTemplateID;
					Get(nTemplateID).Add(poItem);

				} //end if
			}
			else
			{
				if (Get(nTemplateID) != null)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID:{1} is repeated!", m_strFile, nTemplateID));
					return false;
				} //end if
		
				List<StrucCTblCommandList> oVecItem = new List<StrucCTblCommandList>();
				oVecItem.Add(poItem);
				m_hTblCommandList.Add(nTemplateID, oVecItem);
				m_nLastKey = nTemplateID;
			}


			return true;

		}//end _AddItem()


		/// <summary>
		/// Lists the header names this class can parse, and any other name becomes NODEFINE. A new
		/// column is parsed only once it has a field, a case in both switches and an entry here.
		/// </summary>
		public List<string> keyList = new List<string>(){ 
			"TemplateID","Index","Desc","SkillType","Icon1","Icon2","Icon3","Icon4","Icon5","Icon6"};

	}//end CTblCommandList
}//namespace Tableload
