/*
 * Loads a tab-separated element table into a dictionary holding one row per element ID, and can
 * write it back as text. LoadFromFile takes bytes from PreLoadFileBundle or from the table helper,
 * maps the header line to fields through anIndex, parses each data row into a StrucCTblElement and
 * adds it through _AddItem, which stops the load on a repeated ID. spaceList and cellList record
 * empty numeric cells and unknown columns so SaveToFile writes them back as read; SaveToFile needs
 * a prior load that set filePath and oVecLines.
 */
namespace Tableload
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;
	
	using GameData;
	/// <summary>
	/// One element-table row; with no Equals or GetHashCode override, spaceList and cellList match
	/// rows by reference.
	/// </summary>
	[Serializable]
	public class StrucCTblElement
	{
		public int              m_nElementId;
		public string           m_strIcon;
		public string           m_strDesc;
		public string           m_strMutex;
		public int              m_nAttrID;
		public StrucCTblElement()
		{
			m_nElementId    = 0;
			m_strIcon       = "";
			m_strDesc       = "";
			m_strMutex      = "";
			m_nAttrID       = 0;
		}
		
		/// <summary>
		/// Reads the five fields in the order Serialize writes them; changing one order alone
		/// misaligns every later field.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nElementId	                    = br.ReadInt32();
			m_strIcon	                        = DataUtil.ReadString(br);
			m_strDesc	                        = DataUtil.ReadString(br);
			m_strMutex	                        = DataUtil.ReadString(br);
			m_nAttrID	                        = br.ReadInt32();
		}
		
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nElementId);
			DataUtil.Write( bw, m_strIcon);
			DataUtil.Write( bw, m_strDesc);
			DataUtil.Write( bw, m_strMutex);
			bw.Write(m_nAttrID);
		}
	}
	public class CTblElement
	{
		
		/// <summary>
		/// Holds one row per element ID; a second row with the same ID stops the load.
		/// </summary>
		public Dictionary<int, StrucCTblElement>  m_hTblElement = new Dictionary<int, StrucCTblElement>();
		
		public static string m_strFile      = @"gamedata/tbdata/table/element";

		/// <summary>
		/// Column position to header name, or NODEFINE for a header not in keyList; rebuilt on each
		/// load and read by both parsing and saving.
		/// </summary>
		private Dictionary<int, string>  anIndex      = new Dictionary<int, string>();
		
		/// <summary>
		/// Row to the column positions whose numeric cell was empty, so the save writes a blank
		/// there rather than the stored 0.
		/// </summary>
		private Dictionary<StrucCTblElement,List<int>>  spaceList      = new Dictionary<StrucCTblElement,List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblElement,string[]>  cellList       = new Dictionary<StrucCTblElement,string[]>();

		/// <summary>
		/// Header names mapped to fields; any other header name becomes NODEFINE, and a length
		/// mismatch only logs.
		/// </summary>
		public List<string> keyList = new List<string>{"ElementId","Icon","Desc","Mutex","AttrID",};

		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Bytes to parse next, from PreLoadFileBundle or the table helper; cleared once a load
		/// ends.
		/// </summary>
		private byte[] textBytes;

		// preload the txt file
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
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
            // Clears results of an earlier load so rows, blanks and unknown cells do not carry
            // over.
            m_hTblElement.Clear();spaceList.Clear();cellList.Clear();
            anIndex.Clear();
			oVecLines = new List<string>();

			var file = m_strFile.Replace("$area$", area);
			// Only when nothing was preloaded are bytes fetched here and filePath set, with
			// "gamedata/" cut off the front; after a preload filePath keeps its earlier value.
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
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
			// Keeps blank lines so indexes match file lines, logging each with its one-based row
			// number.
			while (strLine != null)
			{
				strLine = oReader.ReadLine();
				if(strLine != null && String.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count+1);
				if (strLine != null)
					oVecLines.Add(strLine);
			}
			oReader.Close();
			
			// Index 1 is the header; index 0 is kept only to be written back, and data starts at
			// index 2.
			string[] aHeader = oVecLines[1].Split('\t');
			
			if(aHeader.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.ClientTable, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			
			for(uint i=0;i<aHeader.Length;i++)
			{
				var key = aHeader[i];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.ClientTable, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, aHeader[i]));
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
						
			// Blank data lines are skipped; cells past the header's column count are ignored
			// below.
			for (uint i=2;i<oVecLines.Count;i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				var aValue = oVecLines[(int)i].Split('\t');
				StrucCTblElement p = new StrucCTblElement();

                var t = 0;
                var length = aValue.Length;
                while (t < length)
                {
                    var value = aValue[t];
                    if (t > anIndex.Count - 1)
                        break;
				switch(anIndex[t])
				{
                    case "ElementId":
                        // An empty ElementId cell gives ID 0 and is recorded in spaceList; two
                        // such rows collide on key 0 and fail the load. A non-empty value that
                        // does not parse also gives 0, with a logged error.
                        if (value.Length > 0)
                        {
						    if (!int.TryParse(value,out p.m_nElementId))
						    {
						        if(!String.IsNullOrEmpty(value))
					                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nElementId");
						    }
                        }
                        else
                        {
						    p.m_nElementId = 0;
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
                    case "Icon":
						if(aHeader.Length>t)
						{
							p.m_strIcon = value;
						}
						break;
                    case "Desc":
						if(aHeader.Length>t)
						{
							p.m_strDesc = value;
						}
						break;
                    case "Mutex":
						if(aHeader.Length>t)
						{
							p.m_strMutex = value;
						}
						break;
                    case "AttrID":
                        if (value.Length > 0)
                        {
						    if (!int.TryParse(value,out p.m_nAttrID))
						    {
						        if(!String.IsNullOrEmpty(value))
					                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nAttrID");
						    }
                        }
                        else
                        {
						    p.m_nAttrID = 0;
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
                            // Stores the whole split row so the save can take each NODEFINE cell
                            // by position.
                            cellList[p] = aValue;
                            break;
                    }
                    t++;
                }				
                // The first failed add ends the load, leaving only the rows added before it.
                if (!_AddItem(p.m_nElementId, p))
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
			// Returns early when no load set filePath; oVecLines must hold the two leading lines.
			if(string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			
			// Each ID writes exactly one row, in dictionary enumeration order.
			foreach (var pair in m_hTblElement)
			{
				{
					var p = pair.Value;
					List<int>  list;
					var bIntervalKey = spaceList.TryGetValue(p,out list);


                    for (int i = 0,iend= anIndex.Count; i < iend; i++)
                    {
					    // Any column recorded empty at load, the ID column included, is written
					    // blank.
					    if (bIntervalKey && list.Contains(i))
					    {
						    sb.Append("");
					    }
                        else
                        switch (anIndex[i])
                        {
                            case "ElementId":
						        sb.Append(p.m_nElementId.ToString());
						        break;
                            case "Icon":
							    sb.Append(p.m_strIcon.ToString());
						        break;
                            case "Desc":
							    sb.Append(p.m_strDesc.ToString());
						        break;
                            case "Mutex":
							    sb.Append(p.m_strMutex.ToString());
						        break;
                            case "AttrID":
						        sb.Append(p.m_nAttrID.ToString());
						        break;
                            case "NODEFINE":
						        string[] cells;
						        if (cellList.TryGetValue(p, out cells) && i < cells.Length) sb.Append(cells[i]);
						        break;
                        }

                        // Cells are tab-separated; the last cell of a row ends it with "\r\n".
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
				}
			}
			
			
			// Clears attributes such as read-only, then overwrites the file as UTF-16
			// little-endian text.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter oWriter = new StreamWriter(filePath, false, Encoding.Unicode);
			oWriter.Write(sb);
			oWriter.Close();
			oWriter.Dispose();
		}

		/// <summary>
		/// Returns the stored row for an ID, or null if absent.
		/// </summary>
		public StrucCTblElement Get(int nElementId)
		{
            if (m_hTblElement.ContainsKey(nElementId))
                return m_hTblElement[nElementId];
            return null;
		}

		/// <summary>
		/// Rejects a repeated ID; the log casts it to uint, so a negative ID shows as a large
		/// number, for example -1 as 4294967295.
		/// </summary>
		public bool _AddItem(int nElementId, StrucCTblElement poItem)
		{
			if (Get(nElementId) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nElementId {1} repeat",m_strFile, (uint)nElementId));
				return false;
			}
			
			m_hTblElement.Add(nElementId, poItem);
		
			return true;
		}
	}
}
