/*
 * Loads the month card table from tab-separated text into one StrucCTblMonthCard per DirectBuyId,
 * and can write it back. The file path holds an $area$ marker that both PreLoadFileBundle and
 * LoadFromFile replace with the area, "land" by default. The text comes from bytes left by
 * PreLoadFileBundle's callback or, failing that, from a direct read that also sets the save path.
 * LoadFromFile maps header names to columns, parses each row, records blank number cells and
 * unknown columns, and adds rows through _AddItem, which rejects repeated ids; SaveToFile rebuilds
 * the rows from these records.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Text;

namespace Tableload
{
	public class CTblMonthCard
	{
		/// <summary>
		/// One row per DirectBuyId; a repeated id stops the load.
		/// </summary>
		public Dictionary<int, StrucCTblMonthCard> m_hTblMonthCard = new Dictionary<int, StrucCTblMonthCard>();
		/// <summary>
		/// Maps column position to header name; an unknown header is stored as "NODEFINE" so its
		/// cells are kept on load and written back on save.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
	    /// <summary>
	    /// The column positions of number cells that were blank in each row, keyed by the row
	    /// object, so the save writes those cells blank instead of 0.
	    /// </summary>
	    private Dictionary<StrucCTblMonthCard, List<int>> spaceList = new Dictionary<StrucCTblMonthCard, List<int>>();
	    /// <summary>
	    /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	    /// </summary>
	    private Dictionary<StrucCTblMonthCard, string[]> cellList = new Dictionary<StrucCTblMonthCard, string[]>();
        /// <summary>
        /// Header names this class can parse; the header row is checked against this list.
        /// </summary>
        public List<string> keyList = new List<string>() {"DirectBuyId","Comment","Name","Type","BuyReward","DailyReward","FirstReward","RenewReward","TotalReward","Value","Tips"};
 
		/// <summary>
		/// With the default area the file is gamedata/tbdata/table/land/monthcard.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/$area$/monthcard";
 
		/// <summary>
		/// Set only by a direct read; SaveToFile returns at once while it is empty.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;
 
		public StringBuilder sb;
        /// <summary>
        /// Bytes left by PreLoadFileBundle for the next LoadFromFile, which sets this back to null
        /// after parsing.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// The bundle path gets the area filled in, but the callback is passed the template
        /// m_strFile, still containing $area$. LoadFromFile uses these bytes only if it runs after
        /// the callback.
        /// </summary>
        public void PreLoadFileBundle(string path="",string area="land", Action<string> callback = null)
        {
            string strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes)=>{
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }
		public bool LoadFromFile(string path="",string area="land")
		{
			m_hTblMonthCard.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
 
			oVecLines = new List<string>();
			string strFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,strFile);
                // Substring(9) removes the leading "gamedata/"; with area "land" this gives path
                // followed by "tbdata/table/land/monthcard.txt".
                filePath = path + strFile.Substring(9) + ".txt";
            }
            // With no bytes from either source the load fails, leaving the table already cleared.
            if (textBytes == null)
                return false;
            Stream sr = new MemoryStream(textBytes);
			StreamReader tr = new StreamReader(sr);
			string aLineStr = tr.ReadLine();
 
			// keep title and index title
			oVecLines.Add(aLineStr);
			while (aLineStr != null)
			{			
		        aLineStr = tr.ReadLine();
				// An empty row is logged here and kept; the data-row loop below skips it.
				if(aLineStr != null && string.IsNullOrEmpty(aLineStr.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count + 1);
				if(aLineStr != null) oVecLines.Add(aLineStr);
				
			}
			tr.Close();
			string[] indexs = oVecLines[1].Split('\t');
			// A mismatch in column count is only logged; loading continues with whichever names
			// match.
			if(indexs.Length != keyList.Count) {						
                LSLog.Log(LSLogTag.TableReader, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint i = 0;i<indexs.Length;++i)
			{				
				string info = indexs[i];		
				
				if(!keyList.Contains(indexs[i])) {	
                    LSLog.Log(LSLogTag.TableReader, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, indexs[i]));
                    info = "NODEFINE";
				}
				
				// anIndex is cleared at the start of each load.
				if(anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = info;
				}
				else
				{
					anIndex.Add((int)i,info );
				}
			}   
			for (uint i = 2; i < oVecLines.Count; i++)
			{    
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] aryStr = oVecLines[(int)i].Split('\t');				
				StrucCTblMonthCard stItem = new StrucCTblMonthCard();		
				for (int n = 0, len = aryStr.Length; n < len; n++)
				{
					string szValue = aryStr[n];
					// Cells past the last header column are dropped, and a short row leaves its
					// remaining fields at their constructor values.
					if(n > anIndex.Count -1)
					{					
						continue;
					}
				
                    string info = anIndex[n];
                    switch(info)
					{
						case "DirectBuyId":
							{
								if(szValue.Length > 0)
								{
									// A failed parse leaves the field at 0 and is logged but not
									// recorded as blank, so the save writes 0 in that cell.
									if(!int.TryParse(szValue, out stItem.m_nDirectBuyId))
									{
										if(!string.IsNullOrEmpty(szValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nDirectBuyId");
										continue;
									}
								}
								else
								{
									// A blank number cell becomes 0, and its column is recorded so
									// the save writes it blank again.
									stItem.m_nDirectBuyId = 0;
									List<int> vec;
									if (spaceList.TryGetValue(stItem, out vec)) {
										vec.Add(n);
									} else {
										vec = new List<int>();
										vec.Add(n);
										spaceList.Add(stItem, vec);
									}
								}
							}
							break;
 
						case "Comment":
							{
								// String cells are taken as they are, empty included, so they need
								// no blank tracking.
								if(indexs.Length > n) { 
									stItem.m_strComment = szValue;
								}
							}
							break;
 
						case "Name":
							{
								if(indexs.Length > n) { 
									stItem.m_strName = szValue;
								}
							}
							break;
 
						case "Type":
							{
								if(szValue.Length > 0)
								{
									if(!int.TryParse(szValue, out stItem.m_nType))
									{
										if(!string.IsNullOrEmpty(szValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nType");
										continue;
									}
								}
								else
								{
									stItem.m_nType = 0;
									List<int> vec;
									if (spaceList.TryGetValue(stItem, out vec)) {
										vec.Add(n);
									} else {
										vec = new List<int>();
										vec.Add(n);
										spaceList.Add(stItem, vec);
									}
								}
							}
							break;
 
						case "BuyReward":
							{
								if(indexs.Length > n) { 
									stItem.m_strBuyReward = szValue;
								}
							}
							break;
 
						case "DailyReward":
							{
								if(indexs.Length > n) { 
									stItem.m_strDailyReward = szValue;
								}
							}
							break;
 
						case "FirstReward":
							{
								if(indexs.Length > n) { 
									stItem.m_strFirstReward = szValue;
								}
							}
							break;
 
						case "RenewReward":
							{
								if(indexs.Length > n) { 
									stItem.m_strRenewReward = szValue;
								}
							}
							break;
 
						case "TotalReward":
							{
								if(indexs.Length > n) { 
									stItem.m_strTotalReward = szValue;
								}
							}
							break;
 
						case "Value":
							{
								if(szValue.Length > 0)
								{
									if(!int.TryParse(szValue, out stItem.m_nValue))
									{
										if(!string.IsNullOrEmpty(szValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nValue");
										continue;
									}
								}
								else
								{
									stItem.m_nValue = 0;
									List<int> vec;
									if (spaceList.TryGetValue(stItem, out vec)) {
										vec.Add(n);
									} else {
										vec = new List<int>();
										vec.Add(n);
										spaceList.Add(stItem, vec);
									}
								}
							}
							break;
 
						case "Tips":
							{
								if(indexs.Length > n) { 
									stItem.m_strTips = szValue;
								}
							}
							break;
 
						case "NODEFINE":
							{
								// The whole row array is kept; SaveToFile picks out cell i for
								// each NODEFINE position.
								cellList[stItem] = aryStr;
								break;
							}
						}
				}
				// The row is keyed by DirectBuyId, and a blank or unparsable id gives key 0, so
				// two such rows collide and fail the load.
				if(!_AddItem(stItem.m_nDirectBuyId, stItem))
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.TableReader, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // The bytes are dropped so a later load reads fresh text.
            textBytes = null;
 
			return true;
 
 
		}
 
		/// <summary>
		/// Writes the two header lines, then one line per card, over filePath in UTF-16; blank rows
		/// from the loaded text are not written.
		/// </summary>
		public void SaveToFile()
		{
			if(string.IsNullOrEmpty(filePath)) return;
			sb = new System.Text.StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
 
			foreach(var strucCTblMonthCard in m_hTblMonthCard)
			{
				List<int> vec;
				StrucCTblMonthCard tblMonthCard = strucCTblMonthCard.Value;
				bool isSpace = spaceList.TryGetValue(tblMonthCard, out vec);
				for(int i=0,imax = anIndex.Count; i< imax;i++)
				{
					// Cells recorded as blank on load are written empty instead of 0.
					if(isSpace && vec.Contains(i))
					{
						sb.Append("");
					}
					else
					{
						var key = anIndex[i];
						switch(key)
						{
							case "DirectBuyId":
							{
								sb.Append(tblMonthCard.m_nDirectBuyId.ToString());
								break;
							}
							case "Comment":
							{
								sb.Append(tblMonthCard.m_strComment.ToString());
								break;
							}
							case "Name":
							{
								sb.Append(tblMonthCard.m_strName.ToString());
								break;
							}
							case "Type":
							{
								sb.Append(tblMonthCard.m_nType.ToString());
								break;
							}
							case "BuyReward":
							{
								sb.Append(tblMonthCard.m_strBuyReward.ToString());
								break;
							}
							case "DailyReward":
							{
								sb.Append(tblMonthCard.m_strDailyReward.ToString());
								break;
							}
							case "FirstReward":
							{
								sb.Append(tblMonthCard.m_strFirstReward.ToString());
								break;
							}
							case "RenewReward":
							{
								sb.Append(tblMonthCard.m_strRenewReward.ToString());
								break;
							}
							case "TotalReward":
							{
								sb.Append(tblMonthCard.m_strTotalReward.ToString());
								break;
							}
							case "Value":
							{
								sb.Append(tblMonthCard.m_nValue.ToString());
								break;
							}
							case "Tips":
							{
								sb.Append(tblMonthCard.m_strTips.ToString());
								break;
							}
							case "NODEFINE":
							{
								string[] cells;
								// Copies the stored cell from the loaded row, or nothing if the
								// row had no unknown columns.
								if (cellList.TryGetValue(tblMonthCard, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
							}
						}
					}
 
					// Cells are tab-separated, and the last column ends the row with CR LF.
					if(i < anIndex.Count - 1) sb.Append("\t");
					else
					{
						sb.Append("\r\n"); // 最后一行加上回车
					}
				}
			}
			// Resets attributes such as read-only so the overwrite can open the file.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			using (StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode)) // Implicit conversion to unicode
			{
	   	    	sw.Write(sb);
				sw.Close();
				sw.Dispose();
			}
		}
 
		/// <summary>
		/// Returns the stored row object itself, or null when the id is absent.
		/// </summary>
		public StrucCTblMonthCard Get(int nDirectBuyId)
		{
			if (m_hTblMonthCard.ContainsKey(nDirectBuyId))
				return m_hTblMonthCard[nDirectBuyId];
			else
			{
				return null;
			}
		}
 
		public bool _AddItem(int nDirectBuyId, StrucCTblMonthCard poItem)
		{
			if (Get(nDirectBuyId) != null)
			{
				// The id is logged as unsigned, so an id of -1 appears as 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nDirectBuyId {1} repeat", m_strFile, (uint)nDirectBuyId));
				return false;
			}
			m_hTblMonthCard.Add(nDirectBuyId, poItem);
			return true;
 
		}
	}
}
