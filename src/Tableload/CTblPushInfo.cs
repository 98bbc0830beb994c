/*
 * Defines a push-info record with a binary form, and a loader that reads a tab-separated table of
 * these records into a dictionary holding one record per ID and can write it back as text. The
 * loader takes bytes from PreLoadFileBundle or, failing that, from LoadTableTxt. It keeps the
 * first line verbatim, maps the header line to column positions, then builds one record per row
 * and passes it to _AddItem, which rejects a repeated ID. SaveToFile rebuilds the text from that
 * load state, so it must follow a LoadFromFile.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload
{
	/// <summary>
	/// One row of the push-info table; the loader fills it from text, and Serialize/Deserialize
	/// move it to and from a binary stream.
	/// </summary>
	[Serializable]
	public class StrucCTblPushInfo
	{
		public int m_nID;
		public string m_strTag;
		public string m_strTitle;
		public string m_strCycle;
		public string m_strTime;
		public int m_nDefaultOpen;

		/// <summary>
		/// Starts with 0 and empty strings, so a column missing from the header or from a short row
		/// leaves these values.
		/// </summary>
		public StrucCTblPushInfo()
		{
			m_nID = 0;
			m_strTag = "";
			m_strTitle = "";
			m_strCycle = "";
			m_strTime = "";
			m_nDefaultOpen = 0;
		}

		/// <summary>
		/// Reads Int32 ID, then Tag, Title, Cycle and Time in DataUtil's string format, then Int32
		/// DefaultOpen, the exact order Serialize writes them; reordering one method without the
		/// other breaks the stream.
		/// </summary>
		public void Deserialize(System.IO.BinaryReader br)
		{
			// BinaryReader.ReadInt32 consumes 4 little-endian bytes, matching
			// BinaryWriter.Write(int) in Serialize.
			m_nID = br.ReadInt32();
			m_strTag = GameData.DataUtil.ReadString(br);
			m_strTitle = GameData.DataUtil.ReadString(br);
			m_strCycle = GameData.DataUtil.ReadString(br);
			m_strTime = GameData.DataUtil.ReadString(br);
			m_nDefaultOpen = br.ReadInt32();
		}

		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nID);
			GameData.DataUtil.Write(bw, m_strTag);
			GameData.DataUtil.Write(bw, m_strTitle);
			GameData.DataUtil.Write(bw, m_strCycle);
			GameData.DataUtil.Write(bw, m_strTime);
			bw.Write(m_nDefaultOpen);
		}

	}
	public class CTblPushInfo
	{
		/// <summary>
		/// One record per ID; a second row with the same ID makes the load fail.
		/// </summary>
		public Dictionary<int,StrucCTblPushInfo> m_hTblPushInfo = new Dictionary<int,StrucCTblPushInfo>();
		/// <summary>
		/// Table path without extension; cutting its first 9 characters makes filePath equal to
		/// path + "tbdata/table/pushinfo.txt".
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/pushinfo";
        /// <summary>
        /// Set only when bytes are read through LoadTableTxt; SaveToFile returns early while it is
        /// empty.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Column position to key name. Cleared at the start of each load.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each record, the positions of numeric cells (ID, DefaultOpen) that were empty, so
        /// SaveToFile writes them empty instead of "0".
        /// </summary>
        private Dictionary<StrucCTblPushInfo, List<int>> spaceList = new Dictionary<StrucCTblPushInfo, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblPushInfo, string[]> cellList = new Dictionary<StrucCTblPushInfo, string[]>();
        /// <summary>
        /// All lines of the last load; indices 0 and 1 are copied verbatim on save, and data rows
        /// start at index 2.
        /// </summary>
        private List<string> oVecLines;

        /// <summary>
        /// Known header names; any other header cell becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string> { "ID", "Tag", "Title", "Cycle", "Time", "DefaultOpen"
		};

        public System.Text.StringBuilder sb;

        /// <summary>
        /// Preloaded bytes; the next LoadFromFile consumes and clears them.
        /// </summary>
        private byte[] textBytes = null;
        /// <summary>
        /// Fills textBytes asynchronously, then calls callback with m_strFile; the next
        /// LoadFromFile parses these bytes and leaves filePath unchanged.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var tablefile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(tablefile, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
            
        }

        /// <summary>
        /// Returns false if no bytes are found or an ID repeats; records added before a repeat stay
        /// in m_hTblPushInfo. A row with a blank or unparsable ID is stored under key 0, so a
        /// second such row fails as a repeat.
        /// </summary>
        public bool LoadFromFile(string path="",string area="land")
		{
			m_hTblPushInfo.Clear();
			anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var tablefile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tablefile);
                filePath = path + tablefile.Substring(9) + ".txt";
            }
            if (textBytes == null) return false;

            Stream fileStream = new System.IO.MemoryStream(textBytes);
			StreamReader read = new StreamReader(fileStream);
			string oLine = read.ReadLine();
			oVecLines.Add(oLine);
			while (oLine != null)
			{
				oLine = read.ReadLine();
				if(oLine!=null && string.IsNullOrEmpty( oLine.Trim()))
						LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);

				if (oLine!=null)
					oVecLines.Add(oLine);
			}
			read.Close();

			string[] tmpKeys = oVecLines[1].Split('\t');
			if (tmpKeys.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			// Header position i maps to its name, or to NODEFINE when the name is unknown.
			for(uint i =0; i < tmpKeys.Length; i++)
			{
				string str = tmpKeys[i];
				if(!keyList.Contains(str))
				{
					LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile,tmpKeys[i]));
					str =  "NODEFINE";
				}
				if(anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] =  str;
				}
				else
				{
					anIndex.Add((int)i, str);
				}
			}

			// Data rows start at index 2; whitespace-only lines are skipped but counted, so i + 1
			// is the 1-based line in error messages.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] items = oVecLines[(int)i].Split('\t');
				StrucCTblPushInfo poItem = new StrucCTblPushInfo();

				for (int j = 0, m = items.Length; j < m; j++)
				{
					string colunm = items[j];

                    // Cells beyond the header width are dropped.
                    if (j > anIndex.Count - 1)
                    {
                        break;
                    }
                    switch (anIndex[j])
					{
                        case "ID":
                            {

                                // A parsable cell sets the field; non-empty text that fails is
                                // logged and leaves 0; an empty cell sets 0 and records j in
                                // spaceList.
                                if (colunm.Length > 0)
                                {
                                    if(!int.TryParse(colunm, out poItem.m_nID))
                                    {
                                        if(!string.IsNullOrEmpty(colunm))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nID");
                                    }
                                }
                                else
                                {
                                    poItem.m_nID = 0; //默认值
                                    List<int> pkASpace;
                                    if(spaceList.TryGetValue(poItem, out pkASpace))
                                    {
                                        pkASpace.Add(j);
                                    }
                                    else
                                    {
                                        pkASpace = new List<int>();
                                        pkASpace.Add(j);
                                        spaceList.Add(poItem, pkASpace);
                                    }
                                }

                            }
							break;
                        case "Tag":
                        {
                            // Text columns are copied verbatim; an empty cell stays an empty
                            // string and is not recorded.
                            if (tmpKeys.Length > j)
                            {
                                poItem.m_strTag = colunm;
                            }
                        }
                        break;
                        case "Title":
                        {
                            if (tmpKeys.Length > j)
                            {
                                poItem.m_strTitle = colunm;
                            }
                        }
                        break;
                        case "Cycle":
                        {
                            if (tmpKeys.Length > j)
                            {
                                poItem.m_strCycle = colunm;
                            }
                        }
                        break;
                        case "Time":
                        {
                            if (tmpKeys.Length > j)
                            {
                                poItem.m_strTime = colunm;
                            }
                        }
                        break;
                        case "DefaultOpen":
                            {

                                if (colunm.Length > 0)
                                {
                                    if(!int.TryParse(colunm, out poItem.m_nDefaultOpen))
                                    {
                                        if(!string.IsNullOrEmpty(colunm))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nDefaultOpen");
                                    }
                                }
                                else
                                {
                                    poItem.m_nDefaultOpen = 0; //默认值
                                    List<int> pkASpace;
                                    if(spaceList.TryGetValue(poItem, out pkASpace))
                                    {
                                        pkASpace.Add(j);
                                    }
                                    else
                                    {
                                        pkASpace = new List<int>();
                                        pkASpace.Add(j);
                                        spaceList.Add(poItem, pkASpace);
                                    }
                                }

                            }
							break;
					// An unknown column keeps the row's full cell array for the save.
					case "NODEFINE": cellList[poItem] = items; break;
                    default:
						{
							break;
						}
					}
				}

				// Every row must carry its own key; ID 0 is accepted once like any other.
				if(!_AddItem(poItem.m_nID,poItem))
				{
					textBytes = null;
					return false;
				}
			}

			LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes makes the next load read from disk unless another preload runs
            // first.
            textBytes = null;
			return true;
		}

		/// <summary>
		/// 将修改或者新增后的数据保存到文件里面
		/// </summary>
		public void SaveToFile()
		{
            // Nothing is written when the last loads came only from a bundle.
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new System.Text.StringBuilder();

            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
			// Records are written in the dictionary's enumeration order; blank source lines are
			// not reproduced.
			foreach (var pair in m_hTblPushInfo)
			{
                StrucCTblPushInfo poItem = pair.Value;
                List<int> pkASpace ;
                bool hasSpace = spaceList.TryGetValue(poItem, out pkASpace);
                //获取所有的key
				for (int i = 0, m = anIndex.Count; i < m; i++)
				{
                    // Every recorded empty cell, an empty ID included, is written empty; there is
                    // no first-column exception as in the grouped prize table.
                    if (hasSpace && pkASpace.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                        case "ID": sb.Append(poItem.m_nID.ToString());break;
									case "Tag": sb.Append(poItem.m_strTag.ToString());break;
									case "Title": sb.Append(poItem.m_strTitle.ToString());break;
									case "Cycle": sb.Append(poItem.m_strCycle.ToString());break;
									case "Time": sb.Append(poItem.m_strTime.ToString());break;
									case "DefaultOpen": sb.Append(poItem.m_nDefaultOpen.ToString());break;
											case "NODEFINE":
											    string[] cells;
											    // Unknown cells are copied from the same position of
											    // the saved row, or left empty when none were saved.
											    if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
											    break;
                            default:
                                {
                                    break;
                                }
                        }
                    }

					// Tabs go between cells, and CRLF ends each row.
					if (i < anIndex.Count - 1)
						sb.Append("\t");
					else
					{
                        sb.Append("\r\n");
					}
				}
			}
            //写入文件
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the file as UTF-16 little-endian with a byte-order mark, after clearing
            // attributes such as read-only.
            StreamWriter swriter = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            swriter.Write(sb);
            swriter.Close();
            swriter.Dispose();
		}
			
		/// <summary>
		/// Returns the stored record itself rather than a copy, or null for an unknown ID.
		/// </summary>
		public StrucCTblPushInfo Get(Int32 nID)
		{
			if (m_hTblPushInfo.ContainsKey(nID)) return m_hTblPushInfo[nID];

            return null;
		}

        /// <summary>
        /// Adds the record under nID, or logs and returns false if the ID already exists; the log
        /// casts nID to uint, so -1 appears as 4294967295.
        /// </summary>
        public bool _AddItem(int nID,StrucCTblPushInfo poItem)
		{
			if (Get(nID) != null)
			{
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat",m_strFile, (uint)nID));
				return false;
			}
			else
			{
				m_hTblPushInfo.Add(nID, poItem);
			}

			return true;
		}

	}
}
