/*
 * Loads a tab-separated drop-prize table into memory, grouping rows under a prize ID, and can
 * write the loaded data back out as text. LoadFromFile takes its bytes either from
 * PreLoadFileBundle or from the table helper, keeps the raw lines, maps header columns to fields
 * through anIndex, parses each data row into a StrucCTblDropPrize and passes it to _AddItem. A row
 * whose prize ID cell is empty or zero joins the list of the last new key, so m_hTblDropPrize maps
 * each ID to one or more rows. spaceList and cellList remember empty numeric cells and unknown
 * columns so SaveToFile can reproduce them, which needs a prior LoadFromFile to have filled
 * oVecLines and filePath.
 */
namespace Tableload
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;
	
	using GameData;
	/// <summary>
	/// One row of the drop-prize table; the class does not override Equals or GetHashCode, so
	/// spaceList and cellList tell rows apart by reference, not by content.
	/// </summary>
	[Serializable]
	public class StrucCTblDropPrize
	{
		public int              m_nPrizeID;
		public string           m_strPrizeComment;
		public int              m_nType;
		public int              m_nPrizeType;
		public string           m_strPrize;
		public int              m_nDropProb;
		public StrucCTblDropPrize()
		{
			m_nPrizeID      = 0;
			m_strPrizeComment = "";
			m_nType         = 0;
			m_nPrizeType    = 0;
			m_strPrize      = "";
			m_nDropProb     = 0;
		}
		
		/// <summary>
		/// Reads the six fields in the same order Serialize writes them; if either order changes
		/// alone, every later value in the stream is misread.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nPrizeID	                        = br.ReadInt32();
			m_strPrizeComment	                = DataUtil.ReadString(br);
			m_nType	                            = br.ReadInt32();
			m_nPrizeType	                    = br.ReadInt32();
			m_strPrize	                        = DataUtil.ReadString(br);
			m_nDropProb	                        = br.ReadInt32();
		}
		
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nPrizeID);
			DataUtil.Write( bw, m_strPrizeComment);
			bw.Write(m_nType);
			bw.Write(m_nPrizeType);
			DataUtil.Write( bw, m_strPrize);
			bw.Write(m_nDropProb);
		}
	}
	public class CTblDropPrize
	{
		
		/// <summary>
		/// Maps a prize ID to its rows in file order: the first entry is the row that carried the
		/// ID, any later ones had an empty or zero ID cell.
		/// </summary>
		public Dictionary<int, List<StrucCTblDropPrize>>  m_hTblDropPrize = new Dictionary<int, List<StrucCTblDropPrize>>();
		
		public static string m_strFile      = @"gamedata/tbdata/table/dropprize";
		
		/// <summary>
		/// This is static, so it is shared by every instance; LoadFromFile resets it, so a load never
		/// starts with a stale key.
		/// </summary>
		public static int m_nLastKey        = 0;

		/// <summary>
		/// Column position to header name, or NODEFINE for a header not in keyList; rebuilt from
		/// the header line on each load and used by both parsing and saving.
		/// </summary>
		private Dictionary<int, string>  anIndex      = new Dictionary<int, string>();
		
		/// <summary>
		/// Row to the column positions whose numeric cell was empty, so the save writes an empty
		/// cell there instead of the 0 held in the field.
		/// </summary>
		private Dictionary<StrucCTblDropPrize,List<int>>  spaceList      = new Dictionary<StrucCTblDropPrize,List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblDropPrize,string[]>  cellList       = new Dictionary<StrucCTblDropPrize,string[]>();

		/// <summary>
		/// Header names the parser maps to fields; a header of another length only logs a message,
		/// and names not listed here become NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>{"PrizeID","PrizeComment","Type","PrizeType","Prize","DropProb",};

		private string filePath;
		/// <summary>
		/// Lines read from the text, blank ones included so indexes match file lines; index 0 and
		/// index 1 (the header) are written back verbatim by SaveToFile.
		/// </summary>
		private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Bytes to parse next; set by PreLoadFileBundle or LoadFromFile and cleared when a load
		/// ends, so a later load fetches them again.
		/// </summary>
		private byte[] textBytes;

		// preload the txt file
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			// m_strFile as initialised holds no $area$ marker, so the name is unchanged unless
			// m_strFile is reassigned; the callback receives m_strFile itself.
			var file = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file,
				((byte[] bytes) =>
				{
					textBytes = bytes;
					if (callback != null)
						callback(m_strFile);
				}));
		}
		
		//read from txt file
		public bool LoadFromFile(string path = "",string area="land")
		{
            // Drops everything from a previous load; resetting m_nLastKey makes a zero ID in the
            // first data row fail instead of joining a key left from an earlier load.
            m_hTblDropPrize.Clear();spaceList.Clear();cellList.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
			oVecLines = new List<string>();

			var file = m_strFile.Replace("$area$", area);
			// Bytes are fetched here only when nothing was preloaded, and only then is filePath
			// set; after a preload filePath keeps whatever an earlier load set, so SaveToFile may
			// return early.
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// Substring(9) drops the leading "gamedata/", so with an empty path this gives
				// "tbdata/table/dropprize.txt".
				filePath = path + file.Substring(9) + ".txt";
			}
			if (textBytes == null)
			{
				return false;
			}
			Stream oDataStream = new MemoryStream(textBytes);
			StreamReader oReader = new StreamReader(oDataStream);
			
			string strLine = oReader.ReadLine();
			oVecLines.Add(strLine);
			// Reads to the end of the text; a blank line is logged with its one-based row number
			// (Count+1, as it is not yet added) but still kept.
			while (strLine != null)
			{
				strLine = oReader.ReadLine();
				if(strLine != null && String.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count+1);
				if (strLine != null)
					oVecLines.Add(strLine);
			}
			oReader.Close();
			
			string[] aHeader = oVecLines[1].Split('\t');
			
			if(aHeader.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.ClientTable, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			
			// Columns are matched by name, so they may appear in any order; each position keeps
			// its own entry in anIndex.
			for(uint i=0;i<aHeader.Length;i++)
			{
				var key = aHeader[i];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.ClientTable, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, aHeader[i]));
                    // Unknown columns map to "NODEFINE". Their cells are kept on load and written back
                    // on save.
                    key = "NODEFINE"; 
				}
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i]=key;
				}
				else
				{
					anIndex.Add((int)i, key);
				}
			}
						
			// Data rows; a line that is blank after trimming is skipped and produces no item.
			for (uint i=2;i<oVecLines.Count;i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				var aValue = oVecLines[(int)i].Split('\t');
				StrucCTblDropPrize p = new StrucCTblDropPrize();

                var t = 0;
                var length = aValue.Length;
                while (t < length)
                {
                    var value = aValue[t];
                    // Cells beyond the header's column count are ignored.
                    if (t > anIndex.Count - 1)
                        break;
				switch(anIndex[t])
				{
                    case "PrizeID":
                        // A non-empty cell that fails int.TryParse leaves the field 0 and logs the
                        // row; an empty cell also gives 0 but is recorded in spaceList so the save
                        // restores the blank. The other numeric columns follow the same rule.
                        if (value.Length > 0)
                        {
						    if (!int.TryParse(value,out p.m_nPrizeID))
						    {
						        if(!String.IsNullOrEmpty(value))
					                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nPrizeID");
						    }
                        }
                        else
                        {
						    p.m_nPrizeID = 0;
                            List<int> list;
                            if (spaceList.TryGetValue(p, out list))
                            {
                                list.Add(t);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(t);
                                spaceList.Add(p,list);
                            }
                        }
                        break;
                    case "PrizeComment":
						if(aHeader.Length>t)
						{
							p.m_strPrizeComment = value;
						}
						break;
                    case "Type":
                        if (value.Length > 0)
                        {
						    if (!int.TryParse(value,out p.m_nType))
						    {
						        if(!String.IsNullOrEmpty(value))
					                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nType");
						    }
                        }
                        else
                        {
						    p.m_nType = 0;
                            List<int> list;
                            if (spaceList.TryGetValue(p, out list))
                            {
                                list.Add(t);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(t);
                                spaceList.Add(p,list);
                            }
                        }
                        break;
                    case "PrizeType":
                        if (value.Length > 0)
                        {
						    if (!int.TryParse(value,out p.m_nPrizeType))
						    {
						        if(!String.IsNullOrEmpty(value))
					                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nPrizeType");
						    }
                        }
                        else
                        {
						    p.m_nPrizeType = 0;
                            List<int> list;
                            if (spaceList.TryGetValue(p, out list))
                            {
                                list.Add(t);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(t);
                                spaceList.Add(p,list);
                            }
                        }
                        break;
                    case "Prize":
						if(aHeader.Length>t)
						{
							p.m_strPrize = value;
						}
						break;
                    case "DropProb":
                        if (value.Length > 0)
                        {
						    if (!int.TryParse(value,out p.m_nDropProb))
						    {
						        if(!String.IsNullOrEmpty(value))
					                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nDropProb");
						    }
                        }
                        else
                        {
						    p.m_nDropProb = 0;
                            List<int> list;
                            if (spaceList.TryGetValue(p, out list))
                            {
                                list.Add(t);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(t);
                                spaceList.Add(p,list);
                            }
                        }
                        break;
                        case "NODEFINE":
                            // The whole split row is stored, so SaveToFile can pick out each
                            // NODEFINE cell by its column index.
                            cellList[p] = aValue;
                            break;
                    }
                    t++;
                }				
                // A failed add ends the load at once, leaving the table with only the rows added
                // so far; clearing textBytes makes the next call fetch fresh bytes.
                if (!_AddItem(p.m_nPrizeID, p))
                {
                    textBytes = null;
                    return false;
                }
            }
			LSLog.Log(LSLogTag.ClientTable, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}


		//save the current data to file
		public void SaveToFile()
		{
			// Writes nothing unless a load set filePath; oVecLines must hold at least the two
			// leading lines.
			if(string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			
			// IDs are written in dictionary enumeration order, and each group's rows in list
			// order.
			foreach (var pair in m_hTblDropPrize)
			{
				for(int k=0;k<pair.Value.Count;k++)
				{
					var p = pair.Value[k];
					List<int>  list;
					var bIntervalKey = spaceList.TryGetValue(p,out list);


                    for (int i = 0,iend= anIndex.Count; i < iend; i++)
                    {
					    // A column recorded as empty at load is written blank, except the ID
					    // column of a group's first row, which must carry the key.
					    if (!((k==0) && (i==0)) &&  bIntervalKey && list.Contains(i))
					    {
						    sb.Append("");
					    }
                        else
                        switch (anIndex[i])
                        {
                            case "PrizeID":
						        // Only a group's first row writes the ID; later rows write an
						        // empty ID cell, which a new load reads back as a continuation of
						        // that ID.
						        if (k ==0)
							    sb.Append(p.m_nPrizeID.ToString());
						        else
							    sb.Append("");
						        break;
                            case "PrizeComment":
							    sb.Append(p.m_strPrizeComment.ToString());
						        break;
                            case "Type":
						        sb.Append(p.m_nType.ToString());
						        break;
                            case "PrizeType":
						        sb.Append(p.m_nPrizeType.ToString());
						        break;
                            case "Prize":
							    sb.Append(p.m_strPrize.ToString());
						        break;
                            case "DropProb":
						        sb.Append(p.m_nDropProb.ToString());
						        break;
                            case "NODEFINE":
						        string[] cells;
						        if (cellList.TryGetValue(p, out cells) && i < cells.Length) sb.Append(cells[i]);
						        break;
                        }

                        // Header lines end with AppendLine's platform newline, data rows with
                        // "\r\n".
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
				}
			}
			
			
			// Clears attributes such as read-only so the overwrite below can open an existing
			// file.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Overwrites the whole file as UTF-16 little-endian text.
			StreamWriter oWriter = new StreamWriter(filePath, false, Encoding.Unicode);
			oWriter.Write(sb);
			oWriter.Close();
			oWriter.Dispose();
		}

		/// <summary>
		/// Returns the stored list for an ID, or null if the ID is absent; adding to the returned
		/// list changes the table.
		/// </summary>
		public List<StrucCTblDropPrize> Get(int nPrizeID)
		{
            if (m_hTblDropPrize.ContainsKey(nPrizeID))
                return m_hTblDropPrize[nPrizeID];
            return null;
		}

		/// <summary>
		/// Zero ID means continuation: with a row for 101 then a row with an empty ID, the second
		/// gets m_nLastKey 101, its m_nPrizeID becomes 101 and it is appended to 101's list. A
		/// literal 0 cell acts the same. A zero before any key, or a non-zero ID already present,
		/// fails.
		/// </summary>
		public bool _AddItem(int nPrizeID, StrucCTblDropPrize poItem)
		{
		    if (nPrizeID == 0)
		    {
		    	nPrizeID = m_nLastKey;
		    	if (nPrizeID == 0)
		    	{
		    		LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null",m_strFile));
		    		return false;
		    	}
		    	
		    	poItem.m_nPrizeID = nPrizeID;
		    	Get(nPrizeID).Add(poItem);
		    
		    	return true;
		    }
			
			if (Get(nPrizeID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nPrizeID:{1} is repeated!",m_strFile, nPrizeID));
				return false;
			}
			var list = new List<StrucCTblDropPrize>();
			list.Add(poItem);
			
			m_hTblDropPrize.Add(nPrizeID, list);
			// Only new keys move m_nLastKey, so several continuation rows in a row all join the
			// same key.
			m_nLastKey = nPrizeID;
			return true;
		}
	}
}
