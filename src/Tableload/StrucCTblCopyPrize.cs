/*
 * Holds one reward row per instance and a table that loads rows from tab-separated text, groups
 * them by CopyId and can write them back out. LoadFromFile keeps the file's first line and header
 * line, matches each header cell to a field by name, parses every later row into a
 * StrucCTblCopyPrize and passes it to _AddItem. A row whose CopyId cell is blank joins the group
 * of the last new key, so one key can own several rows. Blank numeric cells and unknown columns
 * are remembered per row so SaveToFile can rebuild the text with those cells intact.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
	/// <summary>
	/// Serialize and Deserialize use the same field order, and a change to one must be made in the
	/// other, or data written by one side is misread by the other. Ints take four bytes each
	/// through BinaryWriter and BinaryReader, and strings go through DataUtil.
	/// </summary>
	[System.Serializable]
	public class StrucCTblCopyPrize
	{
		public int m_nCopyId ;
		public string m_strComment ;
		public int m_nCopyPassType ;
		public int m_nType ;
		public int m_nBeginValue ;
		public int m_nEndValue ;
		public string m_strPrize ;
		public string m_strExtraPrize ;

		/// <summary>
		/// Every string starts empty rather than null, so SaveToFile's ToString calls work for rows
		/// whose text cells were missing.
		/// </summary>
		public StrucCTblCopyPrize()
		{
			m_nCopyId  = 0 ;
			m_strComment  = "" ;
			m_nCopyPassType  = 0 ;
			m_nType  = 0 ;
			m_nBeginValue  = 0 ;
			m_nEndValue  = 0 ;
			m_strPrize  = "" ;
			m_strExtraPrize  = "" ;
		}

		public void Deserialize( BinaryReader br )
		{
		m_nCopyId  = br.ReadInt32() ;
		m_strComment  = GameData.DataUtil.ReadString(br) ;
		m_nCopyPassType  = br.ReadInt32() ;
		m_nType  = br.ReadInt32() ;
		m_nBeginValue  = br.ReadInt32() ;
		m_nEndValue  = br.ReadInt32() ;
		m_strPrize  = GameData.DataUtil.ReadString(br) ;
		m_strExtraPrize  = GameData.DataUtil.ReadString(br) ;
		}

		public void Serialize( BinaryWriter bw )
		{
		bw.Write( m_nCopyId ) ;
		GameData.DataUtil.Write(bw, m_strComment) ;
		bw.Write( m_nCopyPassType ) ;
		bw.Write( m_nType ) ;
		bw.Write( m_nBeginValue ) ;
		bw.Write( m_nEndValue ) ;
		GameData.DataUtil.Write(bw, m_strPrize) ;
		GameData.DataUtil.Write(bw, m_strExtraPrize) ;
        }
	}

	public class CTblCopyPrize
	{
		/// <summary>
		/// Each key maps to a list in file order. The first row carries the key, and _AddItem
		/// appends any following rows whose CopyId is blank.
		/// </summary>
		public Dictionary<int, List<StrucCTblCopyPrize>> m_hTblCopyPrize = new Dictionary<int, List<StrucCTblCopyPrize> >();  
		/// <summary>
		/// Set only when LoadFromFile reads the file itself. It is path, then the resource name
		/// without its first nine characters, then ".txt", so path "" gives
		/// "tbdata/table/copyprize.txt". After a load fed by PreLoadFileBundle it keeps its earlier
		/// value, and if it was never set SaveToFile writes nothing.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Every line read, blank ones included. Index 0 is the first line, index 1 is the header
		/// and data rows start at index 2, and SaveToFile writes the first two back unchanged.
		/// </summary>
		List<string> oVecLines;
		public static string m_strFile = "gamedata/tbdata/table/copyprize";
		/// <summary>
		/// Static, so it is shared between instances. LoadFromFile resets it, so a table whose first
		/// row has a blank key fails the load.
		/// </summary>
		public static int m_nLastKey = 0;
		/// <summary>
		/// Maps each column position to a field name, or to NODEFINE for a header that keyList does
		/// not list. Its count sets how many cells of each row are read and written.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row object, the column positions whose numeric cell was blank, so the save
		/// writes an empty cell instead of 0.
		/// </summary>
		private Dictionary<StrucCTblCopyPrize, List<int>> spaceList = new Dictionary<StrucCTblCopyPrize, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblCopyPrize, string[]> cellList = new Dictionary<StrucCTblCopyPrize, string[]>();
		/// <summary>
		/// The header names this class knows. A header cell that is not in this list is treated as
		/// NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>{"CopyId","Comment","CopyPassType","Type","BeginValue","EndValue","Prize","ExtraPrize"};
		public StringBuilder sb;
		/// <summary>
		/// Filled by PreLoadFileBundle or by LoadFromFile itself, and set to null at the end of
		/// every load that gets through parsing. A later load therefore reads afresh unless a new
		/// preload ran first.
		/// </summary>
		byte[] textBytes;

		/// <summary>
		/// Reads the bytes asynchronously and stores them for the next LoadFromFile, which then
		/// skips its own read, and the callback gets m_strFile. The path argument is not used. The
		/// current m_strFile has no "$area$", so Replace leaves it unchanged.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string strFile = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) => {
				this.textBytes = bytes;
				if (callback != null)
					callback(m_strFile);
			});
		}

		/// <summary>
		/// Returns false if no bytes can be had or if _AddItem rejects a row. The table is cleared
		/// first, so after a failure it holds only the rows added before the bad one.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
		m_hTblCopyPrize.Clear();  
		anIndex.Clear();
		m_nLastKey = 0;
		spaceList.Clear();
		cellList.Clear();
		oVecLines = new List<string>();
		//读取文件
		string strFile = m_strFile.Replace("$area$", area);
		if (this.textBytes == null)
		{
			this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
			this.filePath = path + strFile.Substring(9) + ".txt";
		}
		if (textBytes == null)
			return false;

		Stream poStream = new MemoryStream(textBytes);
		StreamReader sr = new StreamReader(poStream);
		string sLine;
		sLine = sr.ReadLine();
		oVecLines.Add(sLine);
		// ReadLine returns null only at the end of the stream, so every line is kept, blank ones
		// too. A blank line is logged with its 1-based line number, which is the count before
		// adding plus one.
		while (sLine != null)
		{
			sLine = sr.ReadLine();
			if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
			if (sLine != null)
				oVecLines.Add(sLine);
		}  
		sr.Close();
		// Columns are matched by header name, not by position. A reordered file still loads, and
		// unknown headers become NODEFINE and their cells are kept for the save.
		string[] header = oVecLines[1].Split('\t');
		// A count mismatch is only logged. Loading goes on, and columns are matched by name below.
		if( header.Length != keyList.Count )
		{
			LSLog.Log(LSLogTag.FileLoad, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}
		for(uint i = 0; i < header.Length; i++)
		{
			if( !keyList.Contains(header[i]) )
			{
				LSLog.Log(LSLogTag.FileLoad, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, header[i]));
				header[i] = "NODEFINE";
			}
			if(anIndex.ContainsKey((int)i)) {
				anIndex[(int)i] = header[i];
			} else {
				anIndex.Add((int)i, header[i]);
			}
		}
		
		// i starts at 2 to skip the first line and the header. Row numbers in the error logs are
		// i+1, the 1-based line number in the file.
		for(uint i = 2; i < oVecLines.Count; i++)
		{
		if (string.IsNullOrEmpty(oVecLines[((int)i)].Trim())) continue;
        StrucCTblCopyPrize poItem = new StrucCTblCopyPrize();
        string[] thisLine = oVecLines[((int)i)].Split('\t');
        int j = 0;
		int thisLength = thisLine.Length;
		// Cells past the header's width have no name in anIndex and are skipped, so they are
		// neither parsed nor saved.
		foreach (var strValue in thisLine)
		{
			//该特殊处理不可移除
			if( j >= anIndex.Count )
			{
				j++;	
				continue;
			}
			switch( anIndex[ j ] )
			{
			                case "CopyId":
			                if( strValue.Length > 0 )
			                {
			                    // When parsing fails, TryParse sets the field to 0. _AddItem then
			                    // treats a malformed CopyId like a blank one, but it has no entry
			                    // in spaceList.
			                    if (!int.TryParse(strValue, out poItem.m_nCopyId))
			                    {
			                        if(!string.IsNullOrEmpty(strValue))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCopyId");
			                    }
			                }
			                else 
			                {
			                    // A blank key stays 0 here, and _AddItem later puts the last key
			                    // in its place. The column is noted in spaceList so it is written
			                    // blank again on save.
			                    poItem.m_nCopyId = 0;
			                    List<int> note;
			                    if( spaceList.TryGetValue(poItem, out note) )
			                    {
			                        note.Add(j);
			                    }
			                    else
			                    {
			                        note = new List<int>();
			                        note.Add(j);
			                        spaceList.Add(poItem, note);
			                    }
			                }
			                break;
			            
			                case "Comment":
			
			                // header.Length equals anIndex.Count and j is below it at this point,
			                // so the cell is always copied as read, an empty one included.
			                if( header.Length > j )
			                {
			                    poItem.m_strComment = strValue;
			                }
			                break;
			            
			                case "CopyPassType":
			                if( strValue.Length > 0 )
			                {
			                    if (!int.TryParse(strValue, out poItem.m_nCopyPassType))
			                    {
			                        if(!string.IsNullOrEmpty(strValue))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCopyPassType");
			                    }
			                }
			                else 
			                {
			                    poItem.m_nCopyPassType = 0;
			                    List<int> note;
			                    if( spaceList.TryGetValue(poItem, out note) )
			                    {
			                        note.Add(j);
			                    }
			                    else
			                    {
			                        note = new List<int>();
			                        note.Add(j);
			                        spaceList.Add(poItem, note);
			                    }
			                }
			                break;
			            
			                case "Type":
			                if( strValue.Length > 0 )
			                {
			                    if (!int.TryParse(strValue, out poItem.m_nType))
			                    {
			                        if(!string.IsNullOrEmpty(strValue))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nType");
			                    }
			                }
			                else 
			                {
			                    poItem.m_nType = 0;
			                    List<int> note;
			                    if( spaceList.TryGetValue(poItem, out note) )
			                    {
			                        note.Add(j);
			                    }
			                    else
			                    {
			                        note = new List<int>();
			                        note.Add(j);
			                        spaceList.Add(poItem, note);
			                    }
			                }
			                break;
			            
			                case "BeginValue":
			                if( strValue.Length > 0 )
			                {
			                    if (!int.TryParse(strValue, out poItem.m_nBeginValue))
			                    {
			                        if(!string.IsNullOrEmpty(strValue))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nBeginValue");
			                    }
			                }
			                else 
			                {
			                    poItem.m_nBeginValue = 0;
			                    List<int> note;
			                    if( spaceList.TryGetValue(poItem, out note) )
			                    {
			                        note.Add(j);
			                    }
			                    else
			                    {
			                        note = new List<int>();
			                        note.Add(j);
			                        spaceList.Add(poItem, note);
			                    }
			                }
			                break;
			            
			                case "EndValue":
			                if( strValue.Length > 0 )
			                {
			                    if (!int.TryParse(strValue, out poItem.m_nEndValue))
			                    {
			                        if(!string.IsNullOrEmpty(strValue))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nEndValue");
			                    }
			                }
			                else 
			                {
			                    poItem.m_nEndValue = 0;
			                    List<int> note;
			                    if( spaceList.TryGetValue(poItem, out note) )
			                    {
			                        note.Add(j);
			                    }
			                    else
			                    {
			                        note = new List<int>();
			                        note.Add(j);
			                        spaceList.Add(poItem, note);
			                    }
			                }
			                break;
			            
			                case "Prize":
			
			                if( header.Length > j )
			                {
			                    poItem.m_strPrize = strValue;
			                }
			                break;
			            
                           case "ExtraPrize":

                           if (header.Length > j)
                           {
                               poItem.m_strExtraPrize = strValue;
                           }
                           break;

                           case "NODEFINE":
                               // The whole split row is stored once per row, and the save takes
                               // the cell at each NODEFINE position from it.
                               cellList[poItem] = thisLine;
                               break;
			}
			j++;
		}
		// For example, CopyId cells "5", "", "7" give group 5 with two rows, the second rewritten
		// to CopyId 5, and group 7 with one row.
		if( !_AddItem(poItem.m_nCopyId, poItem) )
		{
			textBytes = null;
			return false;
		}
		}
		LSLog.Log(LSLogTag.FileLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
		textBytes = null;
		return true;
		}
		/// <summary>
		/// Rebuilds the text from the saved first line and header, then one tab-separated line per
		/// row in header order, each ending in CR LF. It overwrites filePath in UTF-16 through
		/// Encoding.Unicode, and does nothing if filePath is empty.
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
			foreach( KeyValuePair<int, List<StrucCTblCopyPrize>> poItemList in m_hTblCopyPrize )
			{
				for (int j = 0; j < poItemList.Value.Count; j++)
				{
					var poItem = poItemList.Value[j];
					List<int> note;
					bool hasSpace = spaceList.TryGetValue(poItem, out note);
					for( Int32 idx = 0, iEnd = anIndex.Count; idx < iEnd; idx++ )
					{
						// Blank numeric cells recorded at load are written empty. The exception is
						// the cell at position 0 of a group's first row, which always goes through
						// the switch.
						if( !(j == 0 && idx == 0) && hasSpace && note.Contains(idx))
						{
							sb.Append("");
						}
						else
						{
						switch( anIndex[idx] )
						{
			                        case "CopyId":
			                        // Only the first row of a group writes its key, and the rows
			                        // after it get an empty cell. LoadFromFile reads that
			                        // blank-key form back into the same group.
			                        if (j == 0)
			                            sb.Append(poItem.m_nCopyId.ToString());
			                        else
			                            sb.Append("");
			                        break;
			                    
			                        case "Comment":
			                        sb.Append(poItem.m_strComment.ToString());
			                        break;
			                    
			                        case "CopyPassType":
			                        sb.Append(poItem.m_nCopyPassType.ToString());
			                        break;
			                    
			                        case "Type":
			                        sb.Append(poItem.m_nType.ToString());
			                        break;
			                    
			                        case "BeginValue":
			                        sb.Append(poItem.m_nBeginValue.ToString());
			                        break;
			                    
			                        case "EndValue":
			                        sb.Append(poItem.m_nEndValue.ToString());
			                        break;
			                    
			                        case "Prize":
			                        sb.Append(poItem.m_strPrize.ToString());
			                        break;
			                    
			                        case "ExtraPrize":
			                        sb.Append(poItem.m_strExtraPrize.ToString());
			                        break;
			                    
									case "NODEFINE":
								string[] cells;
								// Writes the original cell at this position. It writes nothing if
								// the row stored no cells or its split row was shorter.
								if (cellList.TryGetValue(poItem, out cells) && idx < cells.Length) sb.Append(cells[idx]);
									break;
						}
						}
						// A tab goes between cells and a line end after the last, so every written
						// row has exactly anIndex.Count cells.
						if (idx < anIndex.Count - 1)
		                    sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
				}
			}


			// Clears read-only so the overwrite can succeed. This is skipped if the file does not
			// exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sw;
			sw = new StreamWriter(filePath,false, UnicodeEncoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		/// <summary>
		/// Returns the group's own list, not a copy, or null if the key is absent. _AddItem adds
		/// continuation rows through this list.
		/// </summary>
		public List<StrucCTblCopyPrize> Get(int nCopyId )
		{
			if( m_hTblCopyPrize.ContainsKey( nCopyId) )
				return m_hTblCopyPrize[nCopyId] ;
			else
				return null;
		}

		/// <summary>
		/// Key 0 means a blank or unparsable CopyId, and such a row joins the group of m_nLastKey
		/// and takes that key. A non-zero key that already exists fails the load even when it is
		/// not the latest, so keys 5, 7, 5 fail on the third row. Each new key becomes m_nLastKey.
		/// </summary>
		public bool _AddItem(int nCopyId, StrucCTblCopyPrize poItem )
		{
			if (nCopyId == 0) 
			{
				nCopyId = m_nLastKey;
				if (nCopyId == 0)
				{
					LSLog.LogErrorFormat(string.Format( "Load File {0} failed, key of first row is null", m_strFile ));
					return false ;
				}
				else 
				{
					poItem.m_nCopyId = nCopyId;
					Get(nCopyId).Add ( poItem );
					return true;
				}
			}
			else if( Get(nCopyId) != null )
			{
				LSLog.LogErrorFormat(string.Format( "Load File {0} failed, nCopyId:{1} is repeated!", m_strFile, nCopyId ));
				return false ;
			}
			List<StrucCTblCopyPrize> poStrucCTblCopyPrizeList = new List<StrucCTblCopyPrize>();
			poStrucCTblCopyPrizeList.Add(poItem);
			m_hTblCopyPrize.Add(nCopyId, poStrucCTblCopyPrizeList );
			m_nLastKey = nCopyId;
			return true;
		}

	}
}
