/*
 * Loads a tab-separated text table of main-view buttons into lists grouped by integer type, and
 * can write the loaded rows back to a text file. LoadFromFile parses bytes handed over earlier by
 * PreLoadFileBundle, or reads them itself. It keeps the first two lines verbatim, maps each column
 * named in the second line to a field through anIndex, and passes each parsed row to _AddItem.
 * While parsing, it records which integer cells were blank (spaceList) and keeps the raw cells of
 * rows with unknown columns (cellList). SaveToFile reads both back, so a load followed by a save
 * reproduces blanks and unknown columns.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using DataUtil = GameData.DataUtil;

namespace Tableload
{
/// <summary>
/// One row of the table. The constructor sets every string to empty, so a row whose line ends
/// before a string column still has text that SaveToFile can append.
/// </summary>
[System.Serializable]
public class StrucCTbMainButton
{
	public int		m_ntype;	// int
	public int		m_ntriggerId;	// int
	public string	m_strclickParam;	// string
	public string	m_stricon;	// string
	public string	m_strname;	// string
	public string	m_strobjectName;	// string
	public int		m_nshowParam;	// int
	public int		m_nlockState;	// int
	public int		m_nsortId;	// int
	public string	m_strredPointId;	// string
	public string	m_strsoundId;	// string
	public string	m_strdesc;	// string
	public StrucCTbMainButton()
	{
		m_ntype = 0;
		m_ntriggerId = 0;
		m_strclickParam = "";
		m_stricon = "";
		m_strname = "";
		m_strobjectName = "";
		m_nshowParam = 0;
		m_nlockState = 0;
		m_nsortId = 0;
		m_strredPointId = "";
		m_strsoundId = "";
		m_strdesc = "";
	}
	/// <summary>
	/// Reads fields in the order Serialize writes them: ints as four-byte values from BinaryReader,
	/// strings through DataUtil.ReadString. The binary form stores no field names, so reordering
	/// either method breaks the other.
	/// </summary>
	public void Deserialize(System.IO.BinaryReader br)
	{
		m_ntype = br.ReadInt32();	// int
		m_ntriggerId = br.ReadInt32();	// int
		m_strclickParam = DataUtil.ReadString(br);	// string
		m_stricon = DataUtil.ReadString(br);	// string
		m_strname = DataUtil.ReadString(br);	// string
		m_strobjectName = DataUtil.ReadString(br);	// string
		m_nshowParam = br.ReadInt32();	// int
		m_nlockState = br.ReadInt32();	// int
		m_nsortId = br.ReadInt32();	// int
		m_strredPointId = DataUtil.ReadString(br);	// string
		m_strsoundId = DataUtil.ReadString(br);	// string
		m_strdesc = DataUtil.ReadString(br);	// string
	}
	public void Serialize(System.IO.BinaryWriter bw)
	{
			bw.Write(m_ntype);	// int
			bw.Write(m_ntriggerId);	// int
			DataUtil.Write(bw,m_strclickParam);	// string
			DataUtil.Write(bw,m_stricon);	// string
			DataUtil.Write(bw,m_strname);	// string
			DataUtil.Write(bw,m_strobjectName);	// string
			bw.Write(m_nshowParam);	// int
			bw.Write(m_nlockState);	// int
			bw.Write(m_nsortId);	// int
			DataUtil.Write(bw,m_strredPointId);	// string
			DataUtil.Write(bw,m_strsoundId);	// string
			DataUtil.Write(bw,m_strdesc);	// string
	}
}
public class CTbMainButton
{
		/// <summary>
		/// Key is the type column. Each list holds the row that introduced the type, followed by
		/// the rows after it whose type cell was 0, in file order.
		/// </summary>
		public Dictionary<int, List<StrucCTbMainButton>> m_hTbMainButton = new Dictionary<int, List<StrucCTbMainButton>>();	
		/// <summary>
		/// Contains no "$area$" placeholder, so the area argument of the load methods leaves this
		/// path unchanged.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/mainviewbutton";
		/// <summary>
		/// Static, so it is shared by every instance. LoadFromFile resets it, and _AddItem sets it
		/// each time a new type starts a group.
		/// </summary>
		public static int m_nLastKey = 0; //上次生成的主键
		/// <summary>
		/// Set only when LoadFromFile reads the table itself. A load from preloaded bytes leaves
		/// its earlier value, and SaveToFile does nothing while it is empty.
		/// </summary>
		private string filePath;

		/// <summary>
		/// Fetches the bytes asynchronously and parks them in textBytes, so the next LoadFromFile
		/// parses them instead of reading the file. The path argument is not used here.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
		{
			string _strfile = CTbMainButton.m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(_strfile, delegate(byte[] bytes)
			{
				textBytes = bytes;
				callback?.Invoke(m_strFile);
			});
		}

		public bool LoadFromFile(string path="",string area="land") //不传默认在资源目录
		{
			// Without this clearing, types from the previous load would still be in the dictionary
			// and every row would fail as repeated.
			m_hTbMainButton.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			anIndex.Clear();
			oVecLines = new List<string>();
            string _area = CTbMainButton.m_strFile.Replace("$area$",area);
			if(textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,_area);
				// Drops the leading "gamedata/" (9 characters) of the table path, e.g. path "out/"
				// gives "out/tbdata/table/mainviewbutton.txt".
				filePath = path+_area.Substring(9)+".txt";
			}
			if(textBytes == null)
				return false;

			Stream stream = new MemoryStream(textBytes);
			StreamReader reader = new StreamReader(stream);

			var remain = reader.ReadLine();
			oVecLines.Add(remain);
			while (remain != null)
			{
				remain = reader.ReadLine();
				if (remain != null && string.IsNullOrEmpty(remain.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", CTbMainButton.m_strFile, oVecLines.Count+1);
				if (remain != null)
					oVecLines.Add(remain);
			}
			reader.Close();
			
            // A column-count mismatch with keyList is only logged; columns are matched by name
            // below, not by position.
            string[] idx = oVecLines[1].Split('\t');
			if (idx.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Table,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",CTbMainButton.m_strFile));
			}
			
			// Columns whose header is not in keyList map to "NODEFINE"; their cells are kept on
			// load and written back on save.
			for (uint i = 0; i < idx.Length; i++)
			{
				string _idx = idx[i];
				if(!keyList.Contains(_idx))
				{
					LSLog.Log(LSLogTag.Table,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",CTbMainButton.m_strFile, idx[i]));
					_idx = "NODEFINE";
				}
				if(anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = _idx;
				}
				else
				{
					anIndex.Add((int)i, _idx);
				}
			}
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
                StrucCTbMainButton _oItem_ = new StrucCTbMainButton();
				var arr = oVecLines[(int)i].Split('\t');
				var arrLength = arr.Length;
				for (int j = 0; j < arrLength; j++)
				{
					var str = arr[j];
					// Cells beyond the header's column count are ignored. A row with fewer cells
					// keeps constructor defaults for the rest without spaceList entries, so a save
					// writes them as 0 or empty text.
					if(j>(anIndex.Count-1))//少接字段
					{
						break;
					}
					switch (anIndex[j])
					{
					// A blank type cell becomes 0 and is recorded in spaceList; _AddItem then
					// treats 0 as a continuation row. An unparseable type is also left at 0 by
					// TryParse, so it likewise joins the previous group, but without a spaceList
					// entry.
					case "type":
						if(str.Length > 0)
						{
							if(int.TryParse(str, out _oItem_.m_ntype) == false)
							{
								if(!string.IsNullOrEmpty(str))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", CTbMainButton.m_strFile, i+1 , "ntype");
							}
						}else{
							_oItem_.m_ntype = 0;
							List<int> slist;
							if (spaceList.TryGetValue(_oItem_, out slist))
							{
								// The list is keyed by the row object, e.g. [0, 6] for a row whose
								// cells in header columns 0 and 6 were blank.
								slist.Add(j);
							}
							else
							{
								slist = new List<int>();
								slist.Add(j);
								spaceList.Add(_oItem_, slist);
							}
						}
						break;
					case "triggerId":
						if(str.Length > 0)
						{
							if(int.TryParse(str, out _oItem_.m_ntriggerId) == false)
							{
								if(!string.IsNullOrEmpty(str))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", CTbMainButton.m_strFile, i+1 , "ntriggerId");
							}
						}else{
							_oItem_.m_ntriggerId = 0;
							List<int> slist;
							if (spaceList.TryGetValue(_oItem_, out slist))
							{
								slist.Add(j);
							}
							else
							{
								slist = new List<int>();
								slist.Add(j);
								spaceList.Add(_oItem_, slist);
							}
						}
						break;
					case "clickParam":
						// String cells are copied as they are. An empty one needs no spaceList
						// entry, because empty text is saved as empty anyway.
						if(idx.Length > j)
						{
                            _oItem_.m_strclickParam = str;
						}
						break;
					case "icon":
						if(idx.Length > j)
						{
                            _oItem_.m_stricon = str;
						}
						break;
					case "name":
						if(idx.Length > j)
						{
                            _oItem_.m_strname = str;
						}
						break;
					case "objectName":
						if(idx.Length > j)
						{
                            _oItem_.m_strobjectName = str;
						}
						break;
					case "showParam":
						if(str.Length > 0)
						{
							if(int.TryParse(str, out _oItem_.m_nshowParam) == false)
							{
								if(!string.IsNullOrEmpty(str))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", CTbMainButton.m_strFile, i+1 , "nshowParam");
							}
						}else{
							_oItem_.m_nshowParam = 0;
							List<int> slist;
							if (spaceList.TryGetValue(_oItem_, out slist))
							{
								slist.Add(j);
							}
							else
							{
								slist = new List<int>();
								slist.Add(j);
								spaceList.Add(_oItem_, slist);
							}
						}
						break;
					case "lockState":
						if(str.Length > 0)
						{
							if(int.TryParse(str, out _oItem_.m_nlockState) == false)
							{
								if(!string.IsNullOrEmpty(str))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", CTbMainButton.m_strFile, i+1 , "nlockState");
							}
						}else{
							_oItem_.m_nlockState = 0;
							List<int> slist;
							if (spaceList.TryGetValue(_oItem_, out slist))
							{
								slist.Add(j);
							}
							else
							{
								slist = new List<int>();
								slist.Add(j);
								spaceList.Add(_oItem_, slist);
							}
						}
						break;
					case "sortId":
						if(str.Length > 0)
						{
							if(int.TryParse(str, out _oItem_.m_nsortId) == false)
							{
								if(!string.IsNullOrEmpty(str))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", CTbMainButton.m_strFile, i+1 , "nsortId");
							}
						}else{
							_oItem_.m_nsortId = 0;
							List<int> slist;
							if (spaceList.TryGetValue(_oItem_, out slist))
							{
								slist.Add(j);
							}
							else
							{
								slist = new List<int>();
								slist.Add(j);
								spaceList.Add(_oItem_, slist);
							}
						}
						break;
					case "redPointId":
						if(idx.Length > j)
						{
                            _oItem_.m_strredPointId = str;
						}
						break;
					case "soundId":
						if(idx.Length > j)
						{
                            _oItem_.m_strsoundId = str;
						}
						break;
					case "desc":
						if(idx.Length > j)
						{
                            _oItem_.m_strdesc = str;
						}
						break;
					case "NODEFINE":
						// The whole split line is stored, not one cell, so SaveToFile can pick
						// each unknown column by its index.
						cellList[_oItem_] = arr;
						break;
						
					}
				}		

						// On failure the rows added so far stay in m_hTbMainButton.
						if (!_AddItem(_oItem_.m_ntype,_oItem_))
						{
							textBytes = null;
							return false;
						}		
			}
			// textBytes is cleared on success and on failure, so the next call reads the table
			// again.
			LSLog.Log(LSLogTag.Table,string.Format("Load File{0} ok, {1} lines, {2} cols",CTbMainButton.m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}



		public void SaveToFile()
		{
            // Needs a prior LoadFromFile that read the file itself, since only that sets filePath
            // and fills oVecLines.
            if(string.IsNullOrEmpty(filePath)) 
				return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
			// Groups are written in the dictionary's enumeration order and rows in list order, so
			// each group's type row comes first.
			foreach(var _kv_ in m_hTbMainButton)
			{
				for(var  j=0;j<_kv_.Value.Count;j++)
				{
					StrucCTbMainButton it = _kv_.Value[j];
					List<int> sllist;
					bool bll = spaceList.TryGetValue(it, out sllist);

					int cols = anIndex.Count;
                    for (int i = 0; i < cols; i++)
                    {
						// Example: rows "5\t…" and "\t…" load as one group of type 5. The second
						// row has column 0 in spaceList, so its type cell is saved blank again.
						if(!(j==0&&i==0)&&bll&&sllist.Contains(i))
						{
							sb.Append("");
						}
                        else
						{
                            switch(anIndex[i])
                            {
	                        case "type":
								// Continuation rows carry the group's type from _AddItem, but only
								// the group's first row writes it.
								if(j==0)
                                sb.Append(it.m_ntype.ToString());
								else
								sb.Append("");
                                break;
	                        case "triggerId":
                                sb.Append(it.m_ntriggerId.ToString());
                                break;
	                        case "clickParam":
                                sb.Append(it.m_strclickParam.ToString());
                                break;
	                        case "icon":
                                sb.Append(it.m_stricon.ToString());
                                break;
	                        case "name":
                                sb.Append(it.m_strname.ToString());
                                break;
	                        case "objectName":
                                sb.Append(it.m_strobjectName.ToString());
                                break;
	                        case "showParam":
                                sb.Append(it.m_nshowParam.ToString());
                                break;
	                        case "lockState":
                                sb.Append(it.m_nlockState.ToString());
                                break;
	                        case "sortId":
                                sb.Append(it.m_nsortId.ToString());
                                break;
	                        case "redPointId":
                                sb.Append(it.m_strredPointId.ToString());
                                break;
	                        case "soundId":
                                sb.Append(it.m_strsoundId.ToString());
                                break;
	                        case "desc":
                                sb.Append(it.m_strdesc.ToString());
                                break;
	                        case "NODEFINE":
                                string[] cells;
                                // A row without a cellList entry gets an empty cell; the length
                                // check covers rows shorter than the header.
                                if (cellList.TryGetValue(it, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            }
						}
                        // Header lines end with AppendLine, data rows with "\r\n".
                        if (i < cols - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
				}
            }
            // Resets attributes such as read-only so the overwrite below can open the file.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            // Overwrites the whole file as UTF-16 (Encoding.Unicode).
            var swriter = new System.IO.StreamWriter(filePath, false, Encoding.Unicode);
            swriter.Write(sb);
            swriter.Close();
            swriter.Dispose();
        }

		/// <summary>
		/// Returns the stored list itself, so adding to it changes the table; null for an unknown
		/// type.
		/// </summary>
		public List<StrucCTbMainButton> Get( int ntype )
		{
			if( m_hTbMainButton.ContainsKey( ntype ) )
				return m_hTbMainButton[ ntype ];
			return null;
		}

		/// <summary>
		/// Type 0 means "same group as the previous keyed row" via the static m_nLastKey. Because
		/// m_nLastKey is reset at the start of each load, a first row with no type fails the load.
		/// A nonzero type seen twice fails the whole load.
		/// </summary>
		public bool _AddItem( int ntype, StrucCTbMainButton poItem )
		{
			if (ntype == 0)
			{
				ntype = m_nLastKey;
				if (ntype == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null",CTbMainButton.m_strFile));
					return false;
				}
				// Stores the inherited type on the row, so readers see the group key instead of 0.
				poItem.m_ntype = ntype;
				// Get is not null here: m_nLastKey is only set right after that type's list was
				// added.
				Get(ntype).Add( poItem );
				return true;
			}

			if( Get(ntype) != null )
			{
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, ntype:{1} is repeated!", CTbMainButton.m_strFile, ntype));
				return false;
			}
			else
			{
				List<StrucCTbMainButton> poList = new List<StrucCTbMainButton>();
				poList.Add( poItem );
				m_hTbMainButton.Add(  ntype, poList );
				// Only a new group moves m_nLastKey, so each continuation row attaches to the
				// nearest type row above it.
				m_nLastKey = ntype;
              	return true;
			}
		}
		/// <summary>
		/// Column index to field name, or "NODEFINE". Its Count equals the header's column count
		/// and sets how many cells each saved row gets.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		private List<string> oVecLines;
		private Dictionary<StrucCTbMainButton, List<int>> spaceList = new Dictionary<StrucCTbMainButton, List<int>>();//列间距的列索引
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTbMainButton, string[]> cellList = new Dictionary<StrucCTbMainButton, string[]>();
		public StringBuilder sb;
		/// <summary>
		/// Header names must match these exactly, including case.
		/// </summary>
		public List<string> keyList = new List<string>(){"type","triggerId","clickParam","icon","name","objectName","showParam","lockState","sortId","redPointId","soundId","desc"};
		private byte[] textBytes;
	}
}
