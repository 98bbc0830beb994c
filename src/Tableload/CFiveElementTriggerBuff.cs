#pragma warning disable 1591
namespace Tableload
{
	public class CFiveElementTriggerBuff
	{
		/// <summary>
		/// Output path for SaveToFile. It is set only when LoadFromFile loads the text itself, and
		/// it keeps that value through later loads that use preloaded bytes.
		/// </summary>
		private string filePath;
		
		public System.Collections.Generic.Dictionary<int, StrucCFiveElementTriggerBuff> m_hFiveElementTriggerBuff = new System.Collections.Generic.Dictionary<int, StrucCFiveElementTriggerBuff>();
		/// <summary>
		/// Maps each header column position to its column name, or to "NODEFINE" when the name is
		/// not in keyList. Parsing and saving both walk the columns through this map.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, string> anIndex = new System.Collections.Generic.Dictionary<int, string>();
		/// <summary>
		/// For each row object, the column positions whose numeric cell was blank. Those fields
		/// read as 0 but are written back as empty cells instead of "0".
		/// </summary>
		private System.Collections.Generic.Dictionary<StrucCFiveElementTriggerBuff, System.Collections.Generic.List<int>> spaceList = new System.Collections.Generic.Dictionary<StrucCFiveElementTriggerBuff, System.Collections.Generic.List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private System.Collections.Generic.Dictionary<StrucCFiveElementTriggerBuff, string[]> cellList = new System.Collections.Generic.Dictionary<StrucCFiveElementTriggerBuff, string[]>();
		public static string m_strFile = "gamedata/tbdata/table/FiveElementTriggerBuff";
		/// <summary>
		/// Every line read by the last load, including the two header lines and any empty lines.
		/// SaveToFile copies the first two entries back unchanged.
		/// </summary>
		private  System.Collections.Generic.List<string>  oVecLines;
		/// <summary>
		/// Column names this class can parse. Any other header name becomes NODEFINE, and a header
		/// whose width differs from this count is only logged.
		/// </summary>
		public System.Collections.Generic.List<string> keyList = new System.Collections.Generic.List<string>
																  {
																  "ID",
																  "TriggerHp",
																  "TriggerProb",
																  "BuffId",
                            };
		public System.Text.StringBuilder sb;
		/// <summary>
		/// Raw table text handed from PreLoadFileBundle to LoadFromFile. LoadFromFile nulls it when
		/// it finishes, so each set of bytes is parsed once.
		/// </summary>
		private byte[] textBytes;

		/// <summary>
		/// Stores the asynchronously loaded bytes in textBytes, so the next LoadFromFile parses
		/// them instead of loading the text itself. The callback receives m_strFile rather than the
		/// substituted name. If LoadFromFile runs before the callback fires, it loads the text
		/// itself, and the late bytes are kept for the following load.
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
			m_hFiveElementTriggerBuff.Clear();
			spaceList.Clear();
			cellList.Clear();
			anIndex.Clear();
			oVecLines = new System.Collections.Generic.List<string>();
			var fileName = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
				// Substring(9) drops the first nine characters, "gamedata/". With a path of
				// "root/", this gives "root/tbdata/table/FiveElementTriggerBuff.txt".
				filePath = path + fileName.Substring(9)+ ".txt";
			}
			// All tables were already cleared above, so a failed load leaves the instance empty.
			if (textBytes == null) { return false;}
			System.IO.Stream bufferedStream = new System.IO.MemoryStream(textBytes);
			System.IO.StreamReader StreamReader = new System.IO.StreamReader(bufferedStream);
			var sLine = StreamReader.ReadLine();
			oVecLines.Add(sLine);
			while (sLine != null)
			{
				sLine = StreamReader.ReadLine();
				// oVecLines.Count + 1 is the one-based number of the line about to be stored. With
				// three lines already stored, an empty line is reported as row 4.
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
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Table,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile, lsNames[j]));
					key = "NODEFINE";
				}
				// anIndex is cleared at the start of each load, so a reload with fewer columns keeps
				// no stale entries past the new header width.
				if (anIndex.ContainsKey((int)j))
				{
					anIndex[(int)j] = key;
				}
				else
				{
					anIndex.Add((int)j,key);
				}
			}
			// Data rows start at index 2, after the two header lines.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				var ls = oVecLines[(int)i].Split('\t');
				var data = new StrucCFiveElementTriggerBuff();
				var nCount = ls.Length;
				for (var ns = 0; ns < nCount; ns++)
				{
					string str = ls[ns];
					// Cells beyond the header width have no column name and are ignored.
					if (ns>anIndex.Count-1) continue;
					switch ( anIndex[ns])
					{
						case "ID":
						{
							if (str.Length>0)
							{
								// int.TryParse sets the field to 0 on failure, so a malformed ID
								// is logged and the row is still added, under ID 0.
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
								// SaveToFile writes it back empty rather than as 0.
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
						case "TriggerHp":
						{
							if (str.Length>0)
							{
								if(!int.TryParse(str, out data.m_nTriggerHp))
								{
									if (!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nTriggerHp");
								}
							}
							else
							{
								data.m_nTriggerHp = 0;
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
						case "TriggerProb":
						{
							if (str.Length>0)
							{
								if(!int.TryParse(str, out data.m_nTriggerProb))
								{
									if (!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nTriggerProb");
								}
							}
							else
							{
								data.m_nTriggerProb = 0;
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
						case "BuffId":
						{
							if (str.Length>0)
							{
								if(!int.TryParse(str, out data.m_nBuffId))
								{
									if (!string.IsNullOrEmpty(str))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nBuffId");
								}
							}
							else
							{
								data.m_nBuffId = 0;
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
						case "NODEFINE":
						{
							// Keeps the whole split line, so SaveToFile can write each unknown
							// column's original text back in its position.
							cellList[data] = ls;
							break;
						}
					}
				}
				// A blank or unparsable ID gives 0, which is stored like any other key. A second
				// row with an existing ID stops the load, and the rows added before it stay in the
				// dictionary.
				if (!_AddItem(data.m_nID,data))
				{
					textBytes = null;
					return false;// 添加对象失败
				}
			}
			LSLog.Log(LSLogTag.Table,string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile, oVecLines.Count,keyList.Count));
            textBytes = null;
			return true;
		}

		public void SaveToFile()
		{
			// filePath is null, not "", when bytes came from PreLoadFileBundle, so this check
			// covers both.
			if (string.IsNullOrEmpty(filePath)) return;
			// Rows are rebuilt from the parsed objects in dictionary order, not copied from
			// oVecLines. Empty source lines are therefore dropped, and cells missing from a short
			// source row come back as whatever value the object held.
			sb = new System.Text.StringBuilder();
			sb.Append(oVecLines[0]);
			// AppendLine ends the two header lines with Environment.NewLine, while data rows end
			// with "\r\n".
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (var kv in m_hFiveElementTriggerBuff)
			{
				var it = kv.Value;
				var b = spaceList.TryGetValue(it, out var lsIndex);
				// Every row gets anIndex.Count cells joined by tabs, so columns this class does
				// not parse keep their positions.
				for (int i = 0, endIndex = anIndex.Count; i < endIndex; i++)
				{
					if (b && lsIndex.Contains(i))
						sb.Append("");
					else
					{
						switch (anIndex[i])
						{
							case "ID" : sb.Append(it.m_nID.ToString());break;
							case "TriggerHp" : sb.Append(it.m_nTriggerHp.ToString());break;
							case "TriggerProb" : sb.Append(it.m_nTriggerProb.ToString());break;
							case "BuffId" : sb.Append(it.m_nBuffId.ToString());break;
							case "NODEFINE" :
								string[] cells;
								// Unknown columns write the row's original cell, or nothing when
								// that source row had fewer cells.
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
			// Writes UTF-16 with a byte order mark, whatever encoding the source text used.
			var sw = new System.IO.StreamWriter(filePath,false,System.Text.Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}

		/// <summary>
		/// Returns null rather than throwing when the ID is absent.
		/// </summary>
		public StrucCFiveElementTriggerBuff Get(int nID)
		{
			if (m_hFiveElementTriggerBuff.ContainsKey(nID))
				return m_hFiveElementTriggerBuff[nID];
			return null;
		}

		/// <summary>
		/// Adds one row under its ID and refuses duplicates, which LoadFromFile treats as a failed
		/// load.
		/// </summary>
		public bool _AddItem(int nID, StrucCFiveElementTriggerBuff poItem)
		{
			if(null != Get(nID))
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat",m_strFile, (uint)nID));
				return false;
			}
			m_hFiveElementTriggerBuff.Add(nID, poItem);
			return true;
		}
	}
}
#pragma warning restore 1591
