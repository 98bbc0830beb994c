/*
 * Loads a tab-separated table of artifact levels into a dictionary keyed by the Level column, with
 * one row per level, and can write the loaded rows back to a text file. LoadFromFile parses bytes
 * handed over by PreLoadFileBundle, or reads them itself. It keeps the first two lines verbatim
 * and maps the column names of the second line to fields through anIndex. Blank integer cells are
 * recorded in spaceList, and rows with unknown columns keep their raw cells in cellList, so
 * SaveToFile can rebuild the same text. A repeated level fails the whole load.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using DataUtil = GameData.DataUtil;

namespace Tableload
{
/// <summary>
/// One level row. Strings start empty, so SaveToFile can call ToString on them even when a row
/// ended early.
/// </summary>
[System.Serializable]
public class StrucCTblArtifactLevel
{
	public int		m_nLevel;	// int
	public string	m_strConsume;	// string
	public int		m_nGongji;	// int
	public int		m_nFangyu;	// int
	public int		m_nSkillGongji;	// int
	public int		m_nSkillFangyu;	// int
	public int		m_nLife;	// int
	public int		m_nQualityLimit;	// int
	public StrucCTblArtifactLevel()
	{
		m_nLevel = 0;
		m_strConsume = "";
		m_nGongji = 0;
		m_nFangyu = 0;
		m_nSkillGongji = 0;
		m_nSkillFangyu = 0;
		m_nLife = 0;
		m_nQualityLimit = 0;
	}
	/// <summary>
	/// Field order must match Serialize exactly; the stream holds only values, ints as four bytes
	/// and strings as DataUtil encodes them.
	/// </summary>
	public void Deserialize(System.IO.BinaryReader br)
	{
		m_nLevel = br.ReadInt32();	// int
		m_strConsume = DataUtil.ReadString(br);	// string
		m_nGongji = br.ReadInt32();	// int
		m_nFangyu = br.ReadInt32();	// int
		m_nSkillGongji = br.ReadInt32();	// int
		m_nSkillFangyu = br.ReadInt32();	// int
		m_nLife = br.ReadInt32();	// int
		m_nQualityLimit = br.ReadInt32();	// int
	}
	/// <summary>
	/// Mirror of Deserialize; a field added here must be read at the same position there.
	/// </summary>
	public void Serialize(System.IO.BinaryWriter bw)
	{
			bw.Write(m_nLevel);	// int
			DataUtil.Write(bw,m_strConsume);	// string
			bw.Write(m_nGongji);	// int
			bw.Write(m_nFangyu);	// int
			bw.Write(m_nSkillGongji);	// int
			bw.Write(m_nSkillFangyu);	// int
			bw.Write(m_nLife);	// int
			bw.Write(m_nQualityLimit);	// int
	}
}
public class CTblArtifactLevel
{
		/// <summary>
		/// One row per Level value; _AddItem refuses a second row with the same level.
		/// </summary>
		public Dictionary<int, StrucCTblArtifactLevel> m_hTblArtifactLevel = new Dictionary<int, StrucCTblArtifactLevel>();	
		/// <summary>
		/// Has no "$area$" placeholder, so the area argument leaves the path unchanged.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/artifact_level";
		/// <summary>
		/// Set only when LoadFromFile reads the file itself; SaveToFile does nothing while it is
		/// empty.
		/// </summary>
		private string filePath;

		/// <summary>
		/// Parks the asynchronously loaded bytes in textBytes for the next LoadFromFile to parse.
		/// The path argument is unused.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
		{
			string _strfile = CTblArtifactLevel.m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(_strfile, delegate(byte[] bytes)
			{
				textBytes = bytes;
				callback?.Invoke(m_strFile);
			});
		}

		public bool LoadFromFile(string path="",string area="land") //不传默认在资源目录
		{
			// Clearing first stops levels from a previous load from making every row a repeat.
			m_hTblArtifactLevel.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
            string _area = CTblArtifactLevel.m_strFile.Replace("$area$",area);
			if(textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,_area);
				// Drops the 9-character "gamedata/" prefix, e.g. path "out/" gives
				// "out/tbdata/table/artifact_level.txt".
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
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", CTblArtifactLevel.m_strFile, oVecLines.Count+1);
				if (remain != null)
					oVecLines.Add(remain);
			}
			reader.Close();
			
            string[] idx = oVecLines[1].Split('\t');
			if (idx.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Table,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",CTblArtifactLevel.m_strFile));
			}
			
			// A header not found in keyList is mapped to "NODEFINE" rather than dropped, so column
			// positions stay aligned with the cells of each row.
			for (uint i = 0; i < idx.Length; i++)
			{
				string _idx = idx[i];
				if(!keyList.Contains(_idx))
				{
					LSLog.Log(LSLogTag.Table,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",CTblArtifactLevel.m_strFile, idx[i]));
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
			// i starts at 2, past the two header lines; i+1 in the errors is the 1-based line in
			// the file.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
                StrucCTblArtifactLevel _oItem_ = new StrucCTblArtifactLevel();
				var arr = oVecLines[(int)i].Split('\t');
				var arrLength = arr.Length;
				for (int j = 0; j < arrLength; j++)
				{
					var str = arr[j];
					// Extra cells past the header are ignored. Missing trailing cells keep their
					// defaults without spaceList entries, so they are saved as 0 or empty text.
					if(j>(anIndex.Count-1))//少接字段
					{
						break;
					}
					switch (anIndex[j])
					{
					case "Level":
						// A blank Level becomes 0 and is marked in spaceList, so it is saved
						// blank. An unparseable one is also 0 but is saved as "0".
						if(str.Length > 0)
						{
							if(int.TryParse(str, out _oItem_.m_nLevel) == false)
							{
								if(!string.IsNullOrEmpty(str))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", CTblArtifactLevel.m_strFile, i+1 , "nLevel");
							}
						}else{
							_oItem_.m_nLevel = 0;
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
					case "Consume":
						// Strings are copied as they are; an empty cell is saved as empty with no
						// spaceList entry.
						if(idx.Length > j)
						{
                            _oItem_.m_strConsume = str;
						}
						break;
					case "Gongji":
						if(str.Length > 0)
						{
							if(int.TryParse(str, out _oItem_.m_nGongji) == false)
							{
								if(!string.IsNullOrEmpty(str))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", CTblArtifactLevel.m_strFile, i+1 , "nGongji");
							}
						}else{
							_oItem_.m_nGongji = 0;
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
					case "Fangyu":
						if(str.Length > 0)
						{
							if(int.TryParse(str, out _oItem_.m_nFangyu) == false)
							{
								if(!string.IsNullOrEmpty(str))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", CTblArtifactLevel.m_strFile, i+1 , "nFangyu");
							}
						}else{
							_oItem_.m_nFangyu = 0;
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
					case "SkillGongji":
						if(str.Length > 0)
						{
							if(int.TryParse(str, out _oItem_.m_nSkillGongji) == false)
							{
								if(!string.IsNullOrEmpty(str))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", CTblArtifactLevel.m_strFile, i+1 , "nSkillGongji");
							}
						}else{
							_oItem_.m_nSkillGongji = 0;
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
					case "SkillFangyu":
						if(str.Length > 0)
						{
							if(int.TryParse(str, out _oItem_.m_nSkillFangyu) == false)
							{
								if(!string.IsNullOrEmpty(str))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", CTblArtifactLevel.m_strFile, i+1 , "nSkillFangyu");
							}
						}else{
							_oItem_.m_nSkillFangyu = 0;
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
					case "Life":
						if(str.Length > 0)
						{
							if(int.TryParse(str, out _oItem_.m_nLife) == false)
							{
								if(!string.IsNullOrEmpty(str))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", CTblArtifactLevel.m_strFile, i+1 , "nLife");
							}
						}else{
							_oItem_.m_nLife = 0;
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
					case "QualityLimit":
						if(str.Length > 0)
						{
							if(int.TryParse(str, out _oItem_.m_nQualityLimit) == false)
							{
								if(!string.IsNullOrEmpty(str))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", CTblArtifactLevel.m_strFile, i+1 , "nQualityLimit");
							}
						}else{
							_oItem_.m_nQualityLimit = 0;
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
					case "NODEFINE":
						// Keeps the whole split line, so SaveToFile can take any unknown column by
						// its index.
						cellList[_oItem_] = arr;
						break;
						
					}
				}		

						// A failure here leaves the levels added so far in the dictionary.
						if (!_AddItem(_oItem_.m_nLevel, _oItem_))
						{
							textBytes = null;
							return false;
						}		
			}
			LSLog.Log(LSLogTag.Table,string.Format("Load File{0} ok, {1} lines, {2} cols",CTblArtifactLevel.m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}



		public void SaveToFile()
		{
            // Requires a prior LoadFromFile that read the file itself, since that is what sets
            // filePath and oVecLines.
            if(string.IsNullOrEmpty(filePath)) 
				return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
			// Rows are written in the dictionary's enumeration order, not necessarily file order.
			foreach(var _kv_ in m_hTblArtifactLevel)
			{
				StrucCTblArtifactLevel it = _kv_.Value;
				List<int> sllist;
				bool bll = spaceList.TryGetValue(it, out sllist);

				int cols = anIndex.Count;
       
                for (int i = 0; i < cols; i++)
                {
					// Every blank integer cell, Level included, is written back as an empty cell.
					if(bll&&sllist.Contains(i))
					{
						sb.Append("");
					}
                    else
					{
                        switch(anIndex[i])
                        {
	                    case "Level":
                            sb.Append(it.m_nLevel.ToString());
                            break;
	                    case "Consume":
                            sb.Append(it.m_strConsume.ToString());
                            break;
	                    case "Gongji":
                            sb.Append(it.m_nGongji.ToString());
                            break;
	                    case "Fangyu":
                            sb.Append(it.m_nFangyu.ToString());
                            break;
	                    case "SkillGongji":
                            sb.Append(it.m_nSkillGongji.ToString());
                            break;
	                    case "SkillFangyu":
                            sb.Append(it.m_nSkillFangyu.ToString());
                            break;
	                    case "Life":
                            sb.Append(it.m_nLife.ToString());
                            break;
	                    case "QualityLimit":
                            sb.Append(it.m_nQualityLimit.ToString());
                            break;
	                    case "NODEFINE":
                            string[] cells;
                            // A row without a cellList entry gets an empty cell; the length check
                            // covers short rows.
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
            // Resets attributes such as read-only so the overwrite can open the file.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            // Replaces the file's contents, written as UTF-16 (Encoding.Unicode).
            var swriter = new System.IO.StreamWriter(filePath, false, Encoding.Unicode);
            swriter.Write(sb);
            swriter.Close();
            swriter.Dispose();
        }

		/// <summary>
		/// Returns the stored object itself, or null for an unknown level.
		/// </summary>
		public StrucCTblArtifactLevel Get( int nLevel )
		{
			if( m_hTblArtifactLevel.ContainsKey( nLevel ) )
				return m_hTblArtifactLevel[ nLevel ];
			return null;
		}

		public bool _AddItem( int nLevel, StrucCTblArtifactLevel poItem )
		{
			// Level 0 is an ordinary key: the first row with a blank or unparseable Level is
			// stored under 0, and a second such row fails as a repeat.
			if( Get(nLevel) != null )
			{
                // The uint cast prints a negative level as a large number, e.g. -1 as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", CTblArtifactLevel.m_strFile, (uint)nLevel));
				return false;
			}
			else
			{
				m_hTblArtifactLevel.Add(  nLevel, poItem );
              return true;
			}
		}
		/// <summary>
		/// Column index to field name or "NODEFINE". Its Count is the number of cells each saved
		/// row gets.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		private List<string> oVecLines;
		private Dictionary<StrucCTblArtifactLevel, List<int>> spaceList = new Dictionary<StrucCTblArtifactLevel, List<int>>();//列间距的列索引
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblArtifactLevel, string[]> cellList = new Dictionary<StrucCTblArtifactLevel, string[]>();
		public StringBuilder sb;
		/// <summary>
		/// Header names must match these exactly, including case.
		/// </summary>
		public List<string> keyList = new List<string>(){"Level","Consume","Gongji","Fangyu","SkillGongji","SkillFangyu","Life","QualityLimit"};
		/// <summary>
		/// Carries bytes from PreLoadFileBundle or the file read into the parse; cleared after
		/// every parse attempt.
		/// </summary>
		private byte[] textBytes;
	}
}
