/*
 * Loads the mail table from tab-separated text into a dictionary keyed by mail ID and can write it
 * back. PreLoadFileBundle may supply the bytes, LoadFromFile parses them, or reads the text
 * itself, against the header row, and SaveToFile rebuilds the text from the parsed rows plus the
 * blank and unknown cells recorded during the load. StrucCTblMail holds one row and also reads and
 * writes itself in binary, with the same field order in both directions. Seven of the ten columns
 * are integers; Name, Info and Reward are text.
 */
using System.Xml.Serialization;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System;
namespace Tableload
{
	//xml 资源内静态共享数组的表格
	[System.Serializable]
	public class StrucCTblMail
	{
       			//邮件ID
			public int m_nMailID;
			//邮件类型
			public int m_nType;
			//邮件标题
			public string m_strName;
			//邮件内容
			public string m_strInfo;
			//奖励道具
			public string m_strReward;
			//邮件过期时间
			public int m_nExpired;
			//自动删除条件
			public int m_nDelCondition;
			//自动删除时间
			public int m_nAutoDel;
			//离线奖励时间间隔
			public int m_nOfflineTime;
			//邮件道具类型
			public int m_nResType;
		   
		/// <summary>
		/// Zeros and empty strings are the values a row keeps for columns it lacks, and SaveToFile
		/// writes them back.
		/// </summary>
		public StrucCTblMail()
		{
		    m_nMailID = 0;
		    m_nType = 0;
		    m_strName = "";
		    m_strInfo = "";
		    m_strReward = "";
		    m_nExpired = 0;
		    m_nDelCondition = 0;
		    m_nAutoDel = 0;
		    m_nOfflineTime = 0;
		    m_nResType = 0;
		    
		}
		
		//load from binary
		public void Deserialize(BinaryReader br)
		{
			    // Field order matches Serialize exactly; reordering one side alone misreads every
			    // later field.
			    m_nMailID = br.ReadInt32();
				m_nType = br.ReadInt32();
				m_strName = GameData.DataUtil.ReadString(br);
				m_strInfo = GameData.DataUtil.ReadString(br);
				m_strReward = GameData.DataUtil.ReadString(br);
				m_nExpired = br.ReadInt32();
				m_nDelCondition = br.ReadInt32();
				m_nAutoDel = br.ReadInt32();
				m_nOfflineTime = br.ReadInt32();
				m_nResType = br.ReadInt32();

		}
		//write to binary
		public void Serialize(BinaryWriter bw)
		{
			    // Writes the ten fields in the same order Deserialize reads them.
			    bw.Write(m_nMailID);
				bw.Write(m_nType);
				GameData.DataUtil.Write(bw,m_strName);
				GameData.DataUtil.Write(bw,m_strInfo);
				GameData.DataUtil.Write(bw,m_strReward);
				bw.Write(m_nExpired);
				bw.Write(m_nDelCondition);
				bw.Write(m_nAutoDel);
				bw.Write(m_nOfflineTime);
				bw.Write(m_nResType);

		}
		
	}
	
	//xml 服务器端动态加载的表格
	public class CTblMail
	{
	 
	    /// <summary>
	    /// Rows keyed by mail ID, cleared and refilled by each LoadFromFile.
	    /// </summary>
	    public Dictionary<int, StrucCTblMail> m_hTblMail = new Dictionary<int, StrucCTblMail>();
	 	private Dictionary<int, string> anIndex = new Dictionary<int, string>() ;
		/// <summary>
		/// Per row item, positions of blank number cells. StrucCTblMail does not override Equals or
		/// GetHashCode, so this map and cellList find entries by object identity.
		/// </summary>
		private Dictionary<StrucCTblMail, List<int>> spaceList = new Dictionary<StrucCTblMail, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblMail, string[]> cellList = new Dictionary<StrucCTblMail, string[]>();
		/// <summary>
		/// Header names this loader maps; any other name becomes NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>(){"MailID","Type","Name","Info","Reward","Expired","DelCondition","AutoDel","OfflineTime","ResType"};
		
		//table 文件名
        public static string m_strFile = "gamedata/tbdata/table/mail";
		/// <summary>
		/// Set only when LoadFromFile reads the text itself; SaveToFile returns early while it is
		/// empty.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		private byte[] textBytes;
       
		/// <summary>
		/// Stores bundle bytes for the next LoadFromFile. The callback gets m_strFile, not the
		/// area-substituted name.
		/// </summary>
		public void PreLoadFileBundle(string path="", string area = "land", System.Action<string> callback = null)
		{
			string file = m_strFile.Replace("$area$",area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes)=>
			{
				textBytes = bytes;
				if(callback != null) 
					callback(m_strFile);
			});	
		}
	
		/// <summary>
		/// Clears all state, parses the header and rows, and returns false on missing text or a
		/// repeated mail ID.
		/// </summary>
		public bool LoadFromFile(string path="", string area="land")
		{
			m_hTblMail.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			
			string file = m_strFile.Replace("$area$",area);
			if(textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// Dropping the first nine characters, "gamedata/", gives path +
				// "tbdata/table/mail.txt".
				filePath = path + file.Substring(9) + ".txt";
			}
			if(textBytes == null) return false;
			
			var ms = new MemoryStream(textBytes);
			
 			StreamReader sr = new StreamReader(ms);
			// The first line goes in unchecked; the loop adds the rest, stopping at end of text.
			string textLine = sr.ReadLine();
			oVecLines.Add(textLine);
        	while (textLine != null)
        	{
            	textLine = sr.ReadLine();
				// Empty or whitespace-only lines are logged and kept in oVecLines, but skipped as
				// rows.
				if(textLine != null && string.IsNullOrEmpty(textLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				
            	if (textLine != null) oVecLines.Add(textLine);
        	}
		 
        	sr.Close();
			
			string[] vk = oVecLines[ 1 ].Split('\t');
			// A column count that differs from keyList only logs; parsing goes on by header names.
			if(vk.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.General, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for(uint i = 0; i< vk.Length; i++)
			{
				string cellData = vk[ (int)i ];
				if(!keyList.Contains(cellData))
				{
					LSLog.Log(LSLogTag.General, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, vk[ (int)i ]));
					cellData = "NODEFINE";
				}
				if(anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = cellData;
				}else
				{
					anIndex.Add((int)i, cellData);
				}
			}
			
			
			// Data rows start at index 2; i+1 in error logs is the 1-based row.
			for(uint i=2; i< oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[ (int)i ].Trim()))
				    continue;
				string[] vl = oVecLines[ (int)i ].Split('\t');
				StrucCTblMail poAddedItem = new StrucCTblMail();
				int _index = 0;
				foreach(string cellData in vl)
        		{
					// Cells past the last header column are skipped.
					if(_index > anIndex.Count - 1)
						continue;
					switch(anIndex[_index])
					{
						case "MailID":
							// MailID is the dictionary key. A blank or non-numeric value becomes
							// 0, so two such rows clash as duplicates.
							if(cellData.Length > 0)
							{
								if(!int.TryParse(cellData, out poAddedItem.m_nMailID))
								{
									if(!string.IsNullOrEmpty(cellData))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nMailID");
								}
							}else
							{
								poAddedItem.m_nMailID = default(int);
								List<int> lists;
								if(spaceList.TryGetValue(poAddedItem, out lists))
								{
									lists.Add(_index);
								}else
								{
									lists = new List<int>();
									lists.Add(_index);
									spaceList.Add(poAddedItem, lists);
								}
							}
							break;
						// Each number column follows the same rule: blank becomes 0 and is
						// recorded for an empty save, while unparsable becomes 0 and saves as 0.
						case "Type":
							if(cellData.Length > 0)
							{
								if(!int.TryParse(cellData, out poAddedItem.m_nType))
								{
									if(!string.IsNullOrEmpty(cellData))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nType");
								}
							}else
							{
								poAddedItem.m_nType = default(int);
								List<int> lists;
								if(spaceList.TryGetValue(poAddedItem, out lists))
								{
									lists.Add(_index);
								}else
								{
									lists = new List<int>();
									lists.Add(_index);
									spaceList.Add(poAddedItem, lists);
								}
							}
							break;
						case "Name":
							// Name, Info and Reward are copied as text, empty cells included.
							if(vk.Length > _index)
							{
								poAddedItem.m_strName = cellData;
							}
							break;
						case "Info":
							if(vk.Length > _index)
							{
								poAddedItem.m_strInfo = cellData;
							}
							break;
						case "Reward":
							if(vk.Length > _index)
							{
								poAddedItem.m_strReward = cellData;
							}
							break;
						case "Expired":
							if(cellData.Length > 0)
							{
								if(!int.TryParse(cellData, out poAddedItem.m_nExpired))
								{
									if(!string.IsNullOrEmpty(cellData))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nExpired");
								}
							}else
							{
								poAddedItem.m_nExpired = default(int);
								List<int> lists;
								if(spaceList.TryGetValue(poAddedItem, out lists))
								{
									lists.Add(_index);
								}else
								{
									lists = new List<int>();
									lists.Add(_index);
									spaceList.Add(poAddedItem, lists);
								}
							}
							break;
						case "DelCondition":
							if(cellData.Length > 0)
							{
								if(!int.TryParse(cellData, out poAddedItem.m_nDelCondition))
								{
									if(!string.IsNullOrEmpty(cellData))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nDelCondition");
								}
							}else
							{
								poAddedItem.m_nDelCondition = default(int);
								List<int> lists;
								if(spaceList.TryGetValue(poAddedItem, out lists))
								{
									lists.Add(_index);
								}else
								{
									lists = new List<int>();
									lists.Add(_index);
									spaceList.Add(poAddedItem, lists);
								}
							}
							break;
						case "AutoDel":
							if(cellData.Length > 0)
							{
								if(!int.TryParse(cellData, out poAddedItem.m_nAutoDel))
								{
									if(!string.IsNullOrEmpty(cellData))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nAutoDel");
								}
							}else
							{
								poAddedItem.m_nAutoDel = default(int);
								List<int> lists;
								if(spaceList.TryGetValue(poAddedItem, out lists))
								{
									lists.Add(_index);
								}else
								{
									lists = new List<int>();
									lists.Add(_index);
									spaceList.Add(poAddedItem, lists);
								}
							}
							break;
						case "OfflineTime":
							if(cellData.Length > 0)
							{
								if(!int.TryParse(cellData, out poAddedItem.m_nOfflineTime))
								{
									if(!string.IsNullOrEmpty(cellData))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nOfflineTime");
								}
							}else
							{
								poAddedItem.m_nOfflineTime = default(int);
								List<int> lists;
								if(spaceList.TryGetValue(poAddedItem, out lists))
								{
									lists.Add(_index);
								}else
								{
									lists = new List<int>();
									lists.Add(_index);
									spaceList.Add(poAddedItem, lists);
								}
							}
							break;
						case "ResType":
							if(cellData.Length > 0)
							{
								if(!int.TryParse(cellData, out poAddedItem.m_nResType))
								{
									if(!string.IsNullOrEmpty(cellData))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nResType");
								}
							}else
							{
								poAddedItem.m_nResType = default(int);
								List<int> lists;
								if(spaceList.TryGetValue(poAddedItem, out lists))
								{
									lists.Add(_index);
								}else
								{
									lists = new List<int>();
									lists.Add(_index);
									spaceList.Add(poAddedItem, lists);
								}
							}
							break;
						case "NODEFINE":
							// Keeps the split row so SaveToFile can write unknown columns back by
							// position.
							cellList[poAddedItem] = vl;
							break;
                  	}
           			_index += 1;
				}
				// Rows added before a duplicate stay in the table.
				if(!_AddItem(poAddedItem.m_nMailID, poAddedItem))
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.General, string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile, oVecLines.Count, keyList.Count));
			// Cleared here and on a failed row above, so a later call rereads the file.
			textBytes = null;

			return true;
		}
		/// <summary>
		/// Rebuilds the whole file: the two header lines from the last load, then one tab-separated
		/// line per stored row.
		/// </summary>
		public void SaveToFile()
		{
			if(string.IsNullOrEmpty(filePath))return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			  // Rows are written in the dictionary's enumeration order.
			  foreach (KeyValuePair<int, StrucCTblMail> kvp in m_hTblMail)
            {
				      StrucCTblMail oldItem =  kvp.Value;
				List<int> _nullList;
				bool _isNull = spaceList.TryGetValue(oldItem, out _nullList);
				for(int i = 0, max = anIndex.Count; i < max; i ++)
				{
					// Number cells that were blank at load are written empty, not as 0.
					if(_isNull && _nullList.Contains(i))
					{
						sb.Append("");
					}else
					{
						switch(anIndex[i])
						{
							case "MailID":
							{		
								sb.Append(oldItem.m_nMailID.ToString());				
								break;
							}
							case "Type":
							{		
								sb.Append(oldItem.m_nType.ToString());				
								break;
							}
							case "Name":
							{		
								sb.Append(oldItem.m_strName.ToString());				
								break;
							}
							case "Info":
							{		
								sb.Append(oldItem.m_strInfo.ToString());				
								break;
							}
							case "Reward":
							{		
								sb.Append(oldItem.m_strReward.ToString());				
								break;
							}
							case "Expired":
							{		
								sb.Append(oldItem.m_nExpired.ToString());				
								break;
							}
							case "DelCondition":
							{		
								sb.Append(oldItem.m_nDelCondition.ToString());				
								break;
							}
							case "AutoDel":
							{		
								sb.Append(oldItem.m_nAutoDel.ToString());				
								break;
							}
							case "OfflineTime":
							{		
								sb.Append(oldItem.m_nOfflineTime.ToString());				
								break;
							}
							case "ResType":
							{		
								sb.Append(oldItem.m_nResType.ToString());				
								break;
							}
						case "NODEFINE":
							{		
								string[] cells;
								// Writes nothing when the kept row is shorter than this position.
								if (cellList.TryGetValue(oldItem, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
							}
						}
					}
					// A tab between cells and "\r\n" after the last, giving anIndex.Count cells
					// per line.
					if(i < anIndex.Count - 1)
					   sb.Append("\t");
					else
					{
					   	sb.Append("\r\n");
					}
				}
			}

			// Resets attributes such as read-only so the overwrite can open the file.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			
			// Overwrites the file as UTF-16 little-endian with a byte-order mark.
			StreamWriter oFile = new StreamWriter(filePath, false, Encoding.Unicode);
			oFile.Write(sb);
			oFile.Close();
			oFile.Dispose();
			
		}
		/// <summary>
		/// Returns the row for nMailID, or null when there is none.
		/// </summary>
		public	StrucCTblMail Get(int nMailID)
		{
			if(m_hTblMail.ContainsKey(nMailID))
			   return m_hTblMail[nMailID];
			else
			   return null;
		}
		#region private

		/// <summary>
		/// Refuses a mail ID already in the table, logging it as uint, so -1 shows as 4294967295,
		/// and returning false without changing the table.
		/// </summary>
		public bool _AddItem(int nMailID, StrucCTblMail poItem)
		{
			if(Get(nMailID) != null)
			{
				LSLog.LogErrorFormat( string.Format( "Load File {0} failed, nMailID {1} repeat", m_strFile , (uint)nMailID));
				return false;	
			}
			m_hTblMail.Add(nMailID, poItem);
			return true;
		}
		#endregion
	}
}
