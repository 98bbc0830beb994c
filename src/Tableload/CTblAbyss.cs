/*
 * Loads the abyss table, one row per ID with a level and several text columns, into a dictionary
 * keyed by ID, and can save it back as tab-separated text. StrucCTblAbyss holds a row and
 * round-trips through Serialize and Deserialize in a fixed field order. CTblAbyss takes its text
 * either from bytes PreLoadFileBundle fetched asynchronously or from a synchronous load inside
 * LoadFromFile. It parses each line after the two header lines and keeps enough detail per row,
 * such as blank numeric cells and unknown columns, for SaveToFile to rebuild the file in the same
 * column layout.
 */
#pragma warning disable 1591
namespace Tableload
{
	/// <summary>
	/// One abyss row. The constructor sets the numbers to 0 and the strings to empty, and a short
	/// source row keeps these values for its missing cells.
	/// </summary>
	[System.Serializable]
	public class StrucCTblAbyss
	{
		public int m_nID;
		public int m_nLevel;
		public string m_strWords;
		public string m_strCopies;
		public string m_strShowTitle;
		public string m_strShowDes;
		public string m_strMainBg;

		public StrucCTblAbyss()
		{
			m_nID = ((0));
			m_nLevel = ((0));
			m_strWords = ((""));
			m_strCopies = ((""));
			m_strShowTitle = ((""));
			m_strShowDes = ((""));
			m_strMainBg = ((""));
		}

		/// <summary>
		/// Field order must match Serialize exactly: two 32-bit integers, then five strings in
		/// DataUtil's format.
		/// </summary>
		public void Deserialize(System.IO.BinaryReader br)
		{
			m_nID = br.ReadInt32();
			m_nLevel = br.ReadInt32();
			m_strWords = GameData.DataUtil.ReadString(br);
			m_strCopies = GameData.DataUtil.ReadString(br);
			m_strShowTitle = GameData.DataUtil.ReadString(br);
			m_strShowDes = GameData.DataUtil.ReadString(br);
			m_strMainBg = GameData.DataUtil.ReadString(br);
		}

		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nID);
			bw.Write(m_nLevel);
			GameData.DataUtil.Write(bw, m_strWords);
			GameData.DataUtil.Write(bw, m_strCopies);
			GameData.DataUtil.Write(bw, m_strShowTitle);
			GameData.DataUtil.Write(bw, m_strShowDes);
			GameData.DataUtil.Write(bw, m_strMainBg);
		}

	}

	public class CTblAbyss
	{
		/// <summary>
		/// Output path for SaveToFile, set only when LoadFromFile loads the text itself.
		/// </summary>
		private string filePath;
		
		public System.Collections.Generic.Dictionary<int, StrucCTblAbyss> m_hTblAbyss = new System.Collections.Generic.Dictionary<int, StrucCTblAbyss>();
		private System.Collections.Generic.Dictionary<int, string> anIndex = new System.Collections.Generic.Dictionary<int, string>();
		/// <summary>
		/// Per row object, the positions of blank ID or Level cells. They parse as 0 but are saved
		/// back as empty cells.
		/// </summary>
		private System.Collections.Generic.Dictionary<StrucCTblAbyss, System.Collections.Generic.List<int>> spaceList = new System.Collections.Generic.Dictionary<StrucCTblAbyss, System.Collections.Generic.List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private System.Collections.Generic.Dictionary<StrucCTblAbyss, string[]> cellList = new System.Collections.Generic.Dictionary<StrucCTblAbyss, string[]>();
		public static string m_strFile = "gamedata/tbdata/table/abyss";
		/// <summary>
		/// All lines of the last load, headers included. SaveToFile reuses the first two as they
		/// are.
		/// </summary>
		private  System.Collections.Generic.List<string>  oVecLines;
		public System.Collections.Generic.List<string> keyList = new System.Collections.Generic.List<string>
																  {
																  "ID",
																  "Level",
																  "Words",
																  "Copies",
																  "ShowTitle",
																  "ShowDes",
																  "MainBg",
                            };
		public System.Text.StringBuilder sb;
		/// <summary>
		/// Bytes from PreLoadFileBundle; LoadFromFile parses them once and then nulls them.
		/// </summary>
		private byte[] textBytes;

		/// <summary>
		/// Fills textBytes asynchronously. The callback receives m_strFile, and a LoadFromFile that
		/// runs before it fires loads the text itself instead.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null )
		{
			var fileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes)=>{
                textBytes = bytes;
                if (callback!=null)
			        callback(m_strFile);
            });
		}

		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblAbyss.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new System.Collections.Generic.List<string>();
			var fileName = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
				// Substring(9) drops "gamedata/", giving path + "tbdata/table/abyss.txt".
				filePath = path + fileName.Substring(9)+ ".txt";
			}
			// The tables were already cleared, so a failed load leaves the instance empty.
			if (textBytes == null) { return false;}
			System.IO.Stream bufferedStream = new System.IO.MemoryStream(textBytes);
			System.IO.StreamReader StreamReader = new System.IO.StreamReader(bufferedStream);
			var sLine = StreamReader.ReadLine();
			oVecLines.Add(sLine);
			while (sLine != null)
			{
				sLine = StreamReader.ReadLine();
				// Empty lines are logged and kept in oVecLines, and skipped as rows.
				if (sLine!=null && string.IsNullOrEmpty(sLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count + 1);
				if(sLine!=null)
					oVecLines.Add(sLine);
			}
			StreamReader.Close();
			var lsNames = oVecLines[1].Split('\t');
			if (lsNames.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Table,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
			}
			for (uint j = 0; j < lsNames.Length; j++)
			{
				var key = lsNames[j];
				// Names outside keyList become NODEFINE, so their cells are kept for saving rather
				// than parsed.
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Table,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile, lsNames[j]));
					key = "NODEFINE";
				}
				if (anIndex.ContainsKey((int)j))
				{
					anIndex[(int)j] = key;
				}
				else
				{
					anIndex.Add((int)j,key);
				}
			}
			// Rows start at index 2, after the header lines.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				var ls = oVecLines[(int)i].Split('\t');
				var data = new StrucCTblAbyss();
				var nCount = ls.Length;
				for (var ns = 0; ns < nCount; ns++)
				{
					string str = ls[ns];
					// Cells beyond the header width are ignored.
					if (ns>anIndex.Count-1) continue;
					switch ( anIndex[ns])
					{
						case "ID":
						{
							if (str.Length>0)
							{
								// A malformed ID is logged and parses as 0, and the row is still
								// added under key 0.
								if(!int.TryParse(str, out data.m_nID))
								{
									if (!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nID");
								}
							}
							else
							{
								data.m_nID = 0;
								// The blank cell is recorded against this row object, so
								// SaveToFile writes it empty rather than as 0.
								if (spaceList.TryGetValue(data, out var lsIndex))
								{
									lsIndex.Add(ns);
								}
								else
								{
									lsIndex = new System.Collections.Generic.List<int>();
									lsIndex.Add(ns);
									spaceList.Add(data, lsIndex);
								}
							}
							break;
						}
						case "Level":
						{
							if (str.Length>0)
							{
								if(!int.TryParse(str, out data.m_nLevel))
								{
									if (!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nLevel");
								}
							}
							else
							{
								data.m_nLevel = 0;
								if (spaceList.TryGetValue(data, out var lsIndex))
								{
									lsIndex.Add(ns);
								}
								else
								{
									lsIndex = new System.Collections.Generic.List<int>();
									lsIndex.Add(ns);
									spaceList.Add(data, lsIndex);
								}
							}
							break;
						}
						case "Words":
						{
							// Text columns copy the cell directly, so a blank text cell needs no
							// spaceList record.
							if (lsNames.Length > ns)
							{
								data.m_strWords = str;
							}
							break;
						}
						case "Copies":
						{
							if (lsNames.Length > ns)
							{
								data.m_strCopies = str;
							}
							break;
						}
						case "ShowTitle":
						{
							if (lsNames.Length > ns)
							{
								data.m_strShowTitle = str;
							}
							break;
						}
						case "ShowDes":
						{
							if (lsNames.Length > ns)
							{
								data.m_strShowDes = str;
							}
							break;
						}
						case "MainBg":
						{
							if (lsNames.Length > ns)
							{
								data.m_strMainBg = str;
							}
							break;
						}
						case "NODEFINE":
						{
							// Keeps the whole split line, so unknown columns can be written back
							// at their positions.
							cellList[data] = ls;
							break;
						}
					}
				}
				// A blank or unparsable ID gives key 0, so only one such row can load. Any
				// repeated ID stops the load, and the earlier rows remain in the dictionary.
				if (!_AddItem(data.m_nID,data))
				{
					textBytes = null;
					return false;// 添加对象失败
				}
			}
			LSLog.Log(LSLogTag.Table,string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile, oVecLines.Count,keyList.Count));
            // Dropping the bytes makes the next load fetch fresh text.
            textBytes = null;
			return true;
		}

		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;
			// Rows are rebuilt from the parsed objects, not from oVecLines, so empty source lines
			// are not written back.
			sb = new System.Text.StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (var kv in m_hTblAbyss)
			{
				var it = kv.Value;
				var b = spaceList.TryGetValue(it, out var lsIndex);
				// Every row gets anIndex.Count tab-joined cells, with "\r\n" after the last, while
				// the header lines end with Environment.NewLine.
				for (int i = 0, endIndex = anIndex.Count; i < endIndex; i++)
				{
					if (b && lsIndex.Contains(i))
						sb.Append("");
					else
					{
						switch (anIndex[i])
						{
							case "ID" : sb.Append(it.m_nID.ToString());break;
							case "Level" : sb.Append(it.m_nLevel.ToString());break;
							case "Words" : sb.Append(it.m_strWords.ToString());break;
							case "Copies" : sb.Append(it.m_strCopies.ToString());break;
							case "ShowTitle" : sb.Append(it.m_strShowTitle.ToString());break;
							case "ShowDes" : sb.Append(it.m_strShowDes.ToString());break;
							case "MainBg" : sb.Append(it.m_strMainBg.ToString());break;
							case "NODEFINE" :
								string[] cells;
								// Writes the original unknown cell, or nothing when that source
								// row was shorter.
								if (cellList.TryGetValue(it, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
						}
					}
					if (i < anIndex.Count - 1)
						sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}
			// Resets attributes such as read-only so the overwrite can open the file.
			if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
			// Writes UTF-16 with a byte order mark regardless of the source encoding.
			var sw = new System.IO.StreamWriter(filePath,false,System.Text.Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}

		/// <summary>
		/// Returns null when the ID is absent.
		/// </summary>
		public StrucCTblAbyss Get(int nID)
		{
			if (m_hTblAbyss.ContainsKey(nID))
				return m_hTblAbyss[nID];
			return null;
		}

		/// <summary>
		/// Adds a row under its ID and refuses duplicates, which LoadFromFile treats as a failed
		/// load.
		/// </summary>
		public bool _AddItem(int nID, StrucCTblAbyss poItem)
		{
			if(null != Get(nID))
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat",m_strFile, (uint)nID));
				return false;
			}
			m_hTblAbyss.Add(nID, poItem);
			return true;
		}
	}
}
#pragma warning restore 1591
