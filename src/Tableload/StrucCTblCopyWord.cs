/*
 * Holds one row of a word table and a table class that loads such rows from tab-separated text,
 * one row per key, and can write them back. LoadFromFile uses bytes preloaded by PreLoadFileBundle
 * or reads the file itself. It keeps the first line and header, matches header cells to fields by
 * name and parses each later row. _AddItem stores each row under its Word value and fails the load
 * on a repeated key. SaveToFile rebuilds the text in header order, keeping blank numeric cells
 * blank and the original cells of unknown columns.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
	/// <summary>
	/// Deserialize must read fields in the order Serialize writes them: one int, then five strings
	/// through DataUtil, then five ints. Changing either side alone makes existing binary data
	/// unreadable.
	/// </summary>
	[System.Serializable]
	public class StrucCTblCopyWord
	{
		public int m_nWord ;
		public string m_strName ;
		public string m_strDesc ;
		public string m_strLevelDesc ;
		public string m_strAtlas ;
		public string m_strIcon ;
		public int m_nBuffID ;
		public int m_nSkillId ;
		public int m_nUseSkillInterval ;
		public int m_nCastSkillCamp ;
		public int m_nAffixType ;

		/// <summary>
		/// Strings start empty rather than null, so SaveToFile's ToString calls work for rows whose
		/// text cells were missing.
		/// </summary>
		public StrucCTblCopyWord()
		{
			m_nWord  = 0 ;
			m_strName  = "" ;
			m_strDesc  = "" ;
			m_strLevelDesc  = "" ;
			m_strAtlas  = "" ;
			m_strIcon  = "" ;
			m_nBuffID  = 0 ;
			m_nSkillId  = 0 ;
			m_nUseSkillInterval  = 0 ;
			m_nCastSkillCamp  = 0 ;
			m_nAffixType  = 0 ;
		}

		public void Deserialize( BinaryReader br )
		{
		m_nWord  = br.ReadInt32() ;
		m_strName  = GameData.DataUtil.ReadString(br) ;
		m_strDesc  = GameData.DataUtil.ReadString(br) ;
		m_strLevelDesc  = GameData.DataUtil.ReadString(br) ;
		m_strAtlas  = GameData.DataUtil.ReadString(br) ;
		m_strIcon  = GameData.DataUtil.ReadString(br) ;
		m_nBuffID  = br.ReadInt32() ;
		m_nSkillId  = br.ReadInt32() ;
		m_nUseSkillInterval  = br.ReadInt32() ;
		m_nCastSkillCamp  = br.ReadInt32() ;
		m_nAffixType  = br.ReadInt32() ;
		}

		public void Serialize( BinaryWriter bw )
		{
		bw.Write( m_nWord ) ;
		GameData.DataUtil.Write(bw, m_strName) ;
		GameData.DataUtil.Write(bw, m_strDesc) ;
		GameData.DataUtil.Write(bw, m_strLevelDesc) ;
		GameData.DataUtil.Write(bw, m_strAtlas) ;
		GameData.DataUtil.Write(bw, m_strIcon) ;
		bw.Write( m_nBuffID ) ;
		bw.Write( m_nSkillId ) ;
		bw.Write( m_nUseSkillInterval ) ;
		bw.Write( m_nCastSkillCamp ) ;
		bw.Write( m_nAffixType ) ;
		}
	}

	public class CTblCopyWord
	{
		/// <summary>
		/// One row per key, with no grouping. A blank Word becomes key 0, so it can occur at most
		/// once.
		/// </summary>
		public Dictionary<int, StrucCTblCopyWord> m_hTblCopyWord = new Dictionary<int, StrucCTblCopyWord>();
		/// <summary>
		/// Set only on the direct-read path of LoadFromFile. With path "" it is
		/// "tbdata/table/copyword.txt", because Substring(9) drops the leading "gamedata/".
		/// SaveToFile returns without writing while it is unset.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Raw lines: index 0 is the first line, index 1 the header, and data starts at index 2.
		/// The first two are written back unchanged on save.
		/// </summary>
		List<string> oVecLines;
		public static string m_strFile = "gamedata/tbdata/table/copyword";
		/// <summary>
		/// Maps each column position to a field name or to NODEFINE. Its count bounds both the
		/// cells read per row and the cells written.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// The positions of blank numeric cells for each row, so they are saved empty instead of as
		/// 0.
		/// </summary>
		private Dictionary<StrucCTblCopyWord, List<int>> spaceList = new Dictionary<StrucCTblCopyWord, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblCopyWord, string[]> cellList = new Dictionary<StrucCTblCopyWord, string[]>();
		/// <summary>
		/// The eleven known header names, in the same order as the binary form. Any header cell not
		/// listed here becomes NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>{"Word","Name","Desc","LevelDesc","Atlas","Icon","BuffID","SkillId","UseSkillInterval","CastSkillCamp","AffixType"};
		public StringBuilder sb;
		/// <summary>
		/// Set to null at the end of every load that gets through parsing, so each load needs a new
		/// preload or reads the file itself.
		/// </summary>
		byte[] textBytes;

		/// <summary>
		/// Starts an asynchronous read and stores the bytes for the next LoadFromFile, and the
		/// callback gets m_strFile. The path parameter is unused. If LoadFromFile runs before the
		/// callback fires, it finds textBytes null and reads the file synchronously instead.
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
		/// Clears the table and then fills it. Returns false when there are no bytes or a key
		/// repeats, and the rows added before the bad one stay in place.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
		m_hTblCopyWord.Clear();
		anIndex.Clear();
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
		// Collects every line, blank ones too, and logs each blank with its 1-based line number.
		while (sLine != null)
		{
			sLine = sr.ReadLine();
			if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
			if (sLine != null)
				oVecLines.Add(sLine);
		}  
		sr.Close();
		// Header names become field names by position, so reordered columns still load correctly.
		string[] header = oVecLines[1].Split('\t');
		// A mismatch is only logged and does not stop the load.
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
		
		// Data begins at index 2, and i+1 in the logs is the line number in the file.
		for(uint i = 2; i < oVecLines.Count; i++)
		{
		if (string.IsNullOrEmpty(oVecLines[((int)i)].Trim())) continue;
        StrucCTblCopyWord poItem = new StrucCTblCopyWord();
        string[] thisLine = oVecLines[((int)i)].Split('\t');
        int j = 0;
		int thisLength = thisLine.Length;
		// Cells beyond the header width are skipped and are lost on save.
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
			                case "Word":
			                if( strValue.Length > 0 )
			                {
			                    // A malformed value logs an error and leaves the field at 0,
			                    // TryParse's failure value. Unlike a blank, it is not noted in
			                    // spaceList, so it is saved as "0".
			                    if (!int.TryParse(strValue, out poItem.m_nWord))
			                    {
			                        if(!string.IsNullOrEmpty(strValue))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nWord");
			                    }
			                }
			                else 
			                {
			                    // A blank Word becomes key 0 in _AddItem. The column is noted so
			                    // the save writes it blank again.
			                    poItem.m_nWord = 0;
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
			            
			                case "Name":
			
			                // j is always below header.Length here, so text cells are copied
			                // exactly as read, empty ones included.
			                if( header.Length > j )
			                {
			                    poItem.m_strName = strValue;
			                }
			                break;
			            
			                case "Desc":
			
			                if( header.Length > j )
			                {
			                    poItem.m_strDesc = strValue;
			                }
			                break;
			            
			                case "LevelDesc":
			
			                if( header.Length > j )
			                {
			                    poItem.m_strLevelDesc = strValue;
			                }
			                break;
			            
			                case "Atlas":
			
			                if( header.Length > j )
			                {
			                    poItem.m_strAtlas = strValue;
			                }
			                break;
			            
			                case "Icon":
			
			                if( header.Length > j )
			                {
			                    poItem.m_strIcon = strValue;
			                }
			                break;
			            
			                case "BuffID":
			                if( strValue.Length > 0 )
			                {
			                    if (!int.TryParse(strValue, out poItem.m_nBuffID))
			                    {
			                        if(!string.IsNullOrEmpty(strValue))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nBuffID");
			                    }
			                }
			                else 
			                {
			                    poItem.m_nBuffID = 0;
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
			            
			                case "SkillId":
			                if( strValue.Length > 0 )
			                {
			                    if (!int.TryParse(strValue, out poItem.m_nSkillId))
			                    {
			                        if(!string.IsNullOrEmpty(strValue))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nSkillId");
			                    }
			                }
			                else 
			                {
			                    poItem.m_nSkillId = 0;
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
			            
			                case "UseSkillInterval":
			                if( strValue.Length > 0 )
			                {
			                    if (!int.TryParse(strValue, out poItem.m_nUseSkillInterval))
			                    {
			                        if(!string.IsNullOrEmpty(strValue))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nUseSkillInterval");
			                    }
			                }
			                else 
			                {
			                    poItem.m_nUseSkillInterval = 0;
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
			            
			                case "CastSkillCamp":
			                if( strValue.Length > 0 )
			                {
			                    if (!int.TryParse(strValue, out poItem.m_nCastSkillCamp))
			                    {
			                        if(!string.IsNullOrEmpty(strValue))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCastSkillCamp");
			                    }
			                }
			                else 
			                {
			                    poItem.m_nCastSkillCamp = 0;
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
			            
			                case "AffixType":
			                if( strValue.Length > 0 )
			                {
			                    if (!int.TryParse(strValue, out poItem.m_nAffixType))
			                    {
			                        if(!string.IsNullOrEmpty(strValue))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nAffixType");
			                    }
			                }
			                else 
			                {
			                    poItem.m_nAffixType = 0;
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
			            
									case "NODEFINE":
								// Stores the whole split row once, and the save takes the cell at
								// each NODEFINE position from it.
								cellList[poItem] = thisLine;
								break;
			}
			j++;
		}
		// Rows are keyed by the parsed Word value. A duplicate ends the load and the remaining
		// rows are not read.
		if( !_AddItem(poItem.m_nWord, poItem) )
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
		/// Writes the first line and the original header line, then one line per stored row with
		/// cells tab-separated in header order. Each line ends in CR LF, and filePath is
		/// overwritten in UTF-16. Returns at once if filePath was never set.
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
			foreach( KeyValuePair<int, StrucCTblCopyWord> poItemList in m_hTblCopyWord )
			{
					var poItem = poItemList.Value;
					List<int> note;
					bool hasSpace = spaceList.TryGetValue(poItem, out note);
					for( Int32 idx = 0, iEnd = anIndex.Count; idx < iEnd; idx++ )
					{
						// Blank numeric cells, a blank Word included, are written empty rather
						// than as 0.
						if( hasSpace && note.Contains(idx))
						{
							sb.Append("");
						}
						else
						{
						switch( anIndex[idx] )
						{
			                        case "Word":
			                        sb.Append(poItem.m_nWord.ToString());
			                        break;
			                    
			                        case "Name":
			                        sb.Append(poItem.m_strName.ToString());
			                        break;
			                    
			                        case "Desc":
			                        sb.Append(poItem.m_strDesc.ToString());
			                        break;
			                    
			                        case "LevelDesc":
			                        sb.Append(poItem.m_strLevelDesc.ToString());
			                        break;
			                    
			                        case "Atlas":
			                        sb.Append(poItem.m_strAtlas.ToString());
			                        break;
			                    
			                        case "Icon":
			                        sb.Append(poItem.m_strIcon.ToString());
			                        break;
			                    
			                        case "BuffID":
			                        sb.Append(poItem.m_nBuffID.ToString());
			                        break;
			                    
			                        case "SkillId":
			                        sb.Append(poItem.m_nSkillId.ToString());
			                        break;
			                    
			                        case "UseSkillInterval":
			                        sb.Append(poItem.m_nUseSkillInterval.ToString());
			                        break;
			                    
			                        case "CastSkillCamp":
			                        sb.Append(poItem.m_nCastSkillCamp.ToString());
			                        break;
			                    
			                        case "AffixType":
			                        sb.Append(poItem.m_nAffixType.ToString());
			                        break;
			                    
									case "NODEFINE":
								string[] cells;
								// Writes the original text of an unknown column. It writes nothing
								// if the row stored no cells or its split row was shorter.
								if (cellList.TryGetValue(poItem, out cells) && idx < cells.Length) sb.Append(cells[idx]);
									break;
						}
						}
						// A tab goes between cells and CR LF after the last, so every line has
						// anIndex.Count cells.
						if (idx < anIndex.Count - 1)
		                    sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
			}


			// This is skipped if filePath names a file that does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sw;
			sw = new StreamWriter(filePath,false, UnicodeEncoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		/// <summary>
		/// Returns the stored row object itself, or null when the key is absent.
		/// </summary>
		public StrucCTblCopyWord Get(int nWord )
		{
			if( m_hTblCopyWord.ContainsKey( nWord) )
				return m_hTblCopyWord[nWord] ;
			else
				return null;
		}

		/// <summary>
		/// Fails on any key already present, 0 included, so two rows with a blank Word fail on the
		/// second. The log casts the key to uint, so -1 prints as 4294967295.
		/// </summary>
		public bool _AddItem(int nWord, StrucCTblCopyWord poItem )
		{
			if( Get( nWord) != null)
			{
				LSLog.LogErrorFormat(string.Format( "Load File {0} failed, nWord {1} repeat", m_strFile, (uint)nWord ));
				return false ;
			}
			else
			{
				m_hTblCopyWord.Add( nWord, poItem );
				return true;
			}
		}

	}
}
