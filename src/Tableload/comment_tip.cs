/*
 * Loads a tab-separated comment-tip table from text into one row per ID, and can write it back to
 * the file. StrucCTblCommentTip is one row, with a matching binary Serialize and Deserialize pair.
 * CTblCommentTip takes bytes from PreLoadFileBundle or reads them in LoadFromFile, keeps the first
 * two lines, maps header columns to field names through anIndex, and adds each later line under
 * its ID. spaceList, cellList and the stored lines let SaveToFile rebuild blank numeric cells,
 * unknown columns and the header. A blank ID is stored under key 0 and is not merged into an
 * earlier row.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
	[Serializable]
	public class StrucCTblCommentTip
	{
		public Int32  m_nID;
		public Int32  m_nOpenLv;
		public Int32  m_nCopyID;
		public String m_strDescription;
		public StrucCTblCommentTip()
		{
			m_nID = 0;
			m_nOpenLv = 0;
			m_nCopyID = 0;
			m_strDescription = "";
		}

		/// <summary>
		/// Reads must follow the order Serialize writes, from m_nID to m_strDescription. A change
		/// on one side only shifts every later field.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nID = br.ReadInt32();
			m_nOpenLv = br.ReadInt32();
			m_nCopyID = br.ReadInt32();
			m_strDescription = GameData.DataUtil.ReadString(br);
		}

		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nID);
			bw.Write(m_nOpenLv);
			bw.Write(m_nCopyID);
			GameData.DataUtil.Write(bw, m_strDescription);
		}

	}

	public class CTblCommentTip
	{
		/// <summary>
		/// Holds one row per ID, and an ID seen twice stops the load.
		/// </summary>
		public Dictionary<int, StrucCTblCommentTip> m_hTblCommentTip = new Dictionary<int, StrucCTblCommentTip>();
		/// <summary>
		/// Maps a header column position to a known field name or to NODEFINE. Its count sets how
		/// many cells each saved row gets.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Keyed by row object, it lists the positions of numeric cells that were empty in the
		/// file, so the save leaves them empty instead of writing 0.
		/// </summary>
		private Dictionary<StrucCTblCommentTip, List<int>> spaceList = new Dictionary<StrucCTblCommentTip, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblCommentTip, string[]> cellList = new Dictionary<StrucCTblCommentTip, string[]>();


		private string filePath;
		public static string m_strFile = "gamedata/tbdata/table/comment_tip";
		/// <summary>
		/// Holds every line read, blank ones included. Only the first two are reused, copied
		/// verbatim at the top of the save.
		/// </summary>
		private List<string> oVecLines;
		public System.Text.StringBuilder sb;

		/// <summary>
		/// Holds raw bytes waiting to be parsed. They are cleared when LoadFromFile finishes or a
		/// row fails, so each preload feeds one load.
		/// </summary>
		private byte[] textBytes;

		// 预加载文件
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string sAreaFile = m_strFile.Replace("$area$", area);
			// The bytes reach textBytes only when this callback runs. A LoadFromFile after that
			// parses them without reading the file.
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(sAreaFile, (bytes) => {
				textBytes = bytes;
				if (callback != null) callback(m_strFile);
			});
		}
			
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Reloading clears the map, anIndex and spaceList.
			m_hTblCommentTip.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			string sAreaFile = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt (path, sAreaFile);
				// filePath is set only when no preloaded bytes exist. Substring(9) drops the first
				// nine characters, so "gamedata/tbdata/table/comment_tip" with an empty path
				// becomes "tbdata/table/comment_tip.txt".
				filePath = path + sAreaFile.Substring (9) + ".txt";
			}
			if (textBytes == null)
				return false;
		
			Stream oMStream = new MemoryStream(textBytes);

			StreamReader oReader = new StreamReader(oMStream);
		
			// Blank lines are stored too, so list index i is file row i + 1, which matches the row
			// number in the empty-row log.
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

			string[] vecDesc = oVecLines[1].Split('\t');

			if (vecDesc.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.DataTable, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}


			// Columns are matched by header position. A name missing from keyList maps to
			// NODEFINE, and its cells are saved through cellList.
			for (uint i = 0; i < vecDesc.Length; i++)
			{
				string strKey = vecDesc[i];
				

				if (!keyList.Contains(strKey))
				{
					LSLog.Log(LSLogTag.DataTable, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, vecDesc[i]));
					strKey = "NODEFINE";
				} //end if
				
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = strKey;
				}
				else
				{
					anIndex.Add((int)i, strKey);
				}
			}

			// Data starts at line index 2, and errors report row i + 1. Skipped blank lines are
			// not written back.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] strs = oVecLines[(int)i].Split('\t');
				StrucCTblCommentTip poItem = new StrucCTblCommentTip();
			
				// Cells beyond the header are ignored, and missing trailing cells keep the
				// constructor defaults.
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
                            case "ID" :
                                // An empty cell leaves 0 and is recorded for blank saving. A
                                // non-empty cell that fails int.TryParse is logged, left at 0 and
                                // later saved as "0".
                                if (s.Length > 0)
                                {
                                    if (!int.TryParse(s, out poItem.m_nID))
                                    {
                                        if (!string.IsNullOrEmpty(s))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",new object[] {m_strFile, i + 1,"nID"});
                                    }
                                }
                                else
                                {
                                    poItem.m_nID = 0;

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
                            case "OpenLv" :
                                if (s.Length > 0)
                                {
                                    if (!int.TryParse(s, out poItem.m_nOpenLv))
                                    {
                                        if (!string.IsNullOrEmpty(s))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",new object[] {m_strFile, i + 1,"nOpenLv"});
                                    }
                                }
                                else
                                {
                                    poItem.m_nOpenLv = 0;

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
                            case "CopyID" :
                                if (s.Length > 0)
                                {
                                    if (!int.TryParse(s, out poItem.m_nCopyID))
                                    {
                                        if (!string.IsNullOrEmpty(s))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",new object[] {m_strFile, i + 1,"nCopyID"});
                                    }
                                }
                                else
                                {
                                    poItem.m_nCopyID = 0;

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
                            case "Description" :
                                if (vecDesc.Length > j)
                                {
                                    poItem.m_strDescription = s;
                                } //end if
                                break;
                            case "NODEFINE" :
                                // The whole row array is kept once per row, and the save reads
                                // cells[j] from it.
                                cellList[poItem] = strs;
                            break;
                        }
                    } //end if
                    
                }
			
				if (!_AddItem(poItem.m_nID, poItem))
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
		/// Writes the two stored lines, then one line per ID in the map's enumeration order. It
		/// relies on a LoadFromFile that set filePath.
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

			foreach(KeyValuePair<int,StrucCTblCommentTip> kvp in m_hTblCommentTip)
			{
				StrucCTblCommentTip poItem = kvp.Value;

				List<int> list;
				bool bIsSpaceItem = spaceList.TryGetValue(poItem, out list);	

				for (int j = 0, jMax = anIndex.Count; j < jMax; ++j)
				{

					// No column is exempt here, so a row loaded with a blank ID saves with that
					// cell empty again.
					if (bIsSpaceItem && list.Contains(j))
					{
						sb.Append("");
					}
					else
					{
                        switch (anIndex[j])
                        {
                            case "ID" :
                                sb.Append(poItem.m_nID.ToString());
                            break;
                            case "OpenLv" :
                                sb.Append(poItem.m_nOpenLv.ToString());
                            break;
                            case "CopyID" :
                                sb.Append(poItem.m_nCopyID.ToString());
                            break;
                            case "Description" :
                                sb.Append(poItem.m_strDescription.ToString());
                            break;
                            case "NODEFINE" :
                                string[] cells;
                                if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                            break;
                        }
					} //end if

					if (j < (anIndex.Count - 1))
						sb.Append("\t");
					else
					{
                        // Cells are tab-separated and each row ends with "\r\n".
                        sb.Append("\r\n");
                    } //end if

				} //end for

			} //end foreach

			// Clearing the attributes, read-only among them, lets an existing file be overwritten
			// before the UTF-16 rewrite.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal); 
			StreamWriter fs = new StreamWriter(filePath,false,System.Text.Encoding.Unicode);
			fs.Write(sb);
			fs.Close();
			fs.Dispose();
		}
	
		public StrucCTblCommentTip Get(int nID)
		{	
			if (m_hTblCommentTip.ContainsKey(nID))
				return m_hTblCommentTip[nID];
			return null;
		}


		/// <summary>
		/// There is no carry-over of a previous key here. A blank or unparseable ID goes in under
		/// 0, and a second such row then fails as repeated. The log casts the ID to uint, so -1
		/// prints as 4294967295.
		/// </summary>
		public bool _AddItem(int nID, StrucCTblCommentTip poItem)
		{
			if (Get(nID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID ));
				return false;
			} //end if
			
			m_hTblCommentTip.Add(nID, poItem);

			return true;

		}//end _AddItem()


		/// <summary>
		/// Lists the header names this class parses, and any other name becomes NODEFINE. A new
		/// column also needs a field and a case in both switches.
		/// </summary>
		public List<string> keyList = new List<string>(){ 
			"ID","OpenLv","CopyID","Description"};

	}//end CTblCommentTip
}//namespace Tableload
