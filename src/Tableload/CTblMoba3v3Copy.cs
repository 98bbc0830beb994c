/*
 * Holds rows keyed by CopyID in m_hTblMoba3v3Copy, read from tab-separated text and writable back
 * to it. LoadFromFile takes bytes left by PreLoadFileBundle's callback or fetches them through the
 * table helper, maps each header column to a field name in anIndex, then parses every non-blank
 * data row into a StrucCTblMoba3v3Copy and adds it through _AddItem. For each row object,
 * spaceList and cellList remember blank number cells and unknown-column cells, so SaveToFile can
 * write them back as they were read.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Tableload
{
	//Table字段结构类
	[Serializable]
	public class StrucCTblMoba3v3Copy
	{
		public int	m_nCopyID;
		public string	m_strName;
		public int	m_nVigorReq;
		public string	m_strVictoryReward;
		public string	m_strDefeatReward;
		public StrucCTblMoba3v3Copy()
		{
			m_nCopyID = 0;
			m_strName = "";
			m_nVigorReq = 0;
			m_strVictoryReward = "";
			m_strDefeatReward = "";
		}
		/// <summary>
		/// Reads the fields in the same order Serialize writes them; changing the order in one
		/// method but not the other shifts every later field.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nCopyID = br.ReadInt32();
			m_strName = GameData.DataUtil.ReadString(br);
			m_nVigorReq = br.ReadInt32();
			m_strVictoryReward = GameData.DataUtil.ReadString(br);
			m_strDefeatReward = GameData.DataUtil.ReadString(br);
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nCopyID);
			GameData.DataUtil.Write(bw, m_strName);
			bw.Write(m_nVigorReq);
			GameData.DataUtil.Write(bw, m_strVictoryReward);
			GameData.DataUtil.Write(bw, m_strDefeatReward);
		}
	}

	//Tab表主类
	public class CTblMoba3v3Copy
	{
		private string filePath;
		private List<string>   oVecLines;
		public StringBuilder sb;

		private byte[] textBytes;

		/// <summary>
		/// The bytes arrive asynchronously, and LoadFromFile uses them only if it runs after the
		/// callback has fired; otherwise it reads the text itself. The callback gets m_strFile, not
		/// the resolved name.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			var name = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(name, (bytes) =>
			{
				textBytes = bytes;
				callback?. Invoke(m_strFile);
			});
		}

		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblMoba3v3Copy.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			var name = m_strFile.Replace("$area$", area);
			// When bundle bytes are present, filePath keeps whatever an earlier disk load set, or
			// stays null, so SaveToFile writes to that old path or does nothing.
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, name);
				// Dropping the first 9 characters strips "gamedata/" from the default name, so a
				// path of "data/" gives "data/tbdata/table/moba3v3_copy.txt". A name shorter than
				// 9 characters throws.
				filePath = path + (name.Substring(9, name.Length - 9)) + ".txt";
			}

			if (textBytes == null)
				return false;
			Stream stream = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(stream);
			string strLine = sr.ReadLine();
			oVecLines.Add(strLine);
			// An empty-looking line is logged and still stored, but it is skipped as a row.
			while (strLine != null)
			{
				strLine = sr.ReadLine();
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile, oVecLines.Count+1);
				if (strLine != null) oVecLines.Add(strLine);
			}
			sr.Close();

			// Throws if the text has fewer than two lines, because the column-name line is
			// required.
			var KeyNames = oVecLines[1].Split('\t');
			if (KeyNames.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.NetWorking, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
			}
			// anIndex maps each column position to a field name; header columns CopyID, Name, Note
			// give 0 to CopyID, 1 to Name and 2 to NODEFINE.
			for (uint i = 0; i < KeyNames.Length; i++)
			{
				string key = KeyNames[i];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.NetWorking, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile, KeyNames[i]));
					// Columns not in keyList are read and their cells are saved back as they were.
					key = "NODEFINE";
				}
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = key;
				}
				else
				{
					anIndex.Add((int)i, key);
				}
			}
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] values = oVecLines[(int)i].Split('\t');
				StrucCTblMoba3v3Copy oStruc = new StrucCTblMoba3v3Copy();
				for (int j = 0, l = values.Length; j < l; j++)
				{
					string strValue = values[j];
					// Cells past the header's column count are ignored, so rows with extra
					// trailing tabs still load.
					if (j > anIndex.Count - 1)//兼容旧的减列数据
					{
						continue;
					}
					switch (anIndex[j])
					{							
						case "CopyID":
							if (strValue.Length>0)
							{
								// If parsing fails, TryParse leaves the field at 0 and the row is
								// still added, keyed by 0 when this is the CopyID column.
								if (!int.TryParse(strValue, out oStruc.m_nCopyID))
								{
									if (!string.IsNullOrEmpty(strValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCopyID");
								}
							}
							else
							{
								// A blank number cell is noted in spaceList for this row object,
								// so SaveToFile writes it back blank instead of as 0.
								oStruc.m_nCopyID = 0;
								List<int> columns;
								if (spaceList.TryGetValue(oStruc, out columns))
								{
									columns.Add(j);
								}
								else
								{
									columns = new List<int>();
									columns.Add(j);
									spaceList.Add(oStruc, columns);
								}
							}
							break;
						case "Name":
							if (KeyNames.Length > j)
							{
								oStruc.m_strName = strValue;//不能strValue.Trim()以后字符串会有问题
							}
							break;
						case "VigorReq":
							if (strValue.Length>0)
							{
								if (!int.TryParse(strValue, out oStruc.m_nVigorReq))
								{
									if (!string.IsNullOrEmpty(strValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nVigorReq");
								}
							}
							else
							{
								oStruc.m_nVigorReq = 0;
								List<int> columns;
								if (spaceList.TryGetValue(oStruc, out columns))
								{
									columns.Add(j);
								}
								else
								{
									columns = new List<int>();
									columns.Add(j);
									spaceList.Add(oStruc, columns);
								}
							}
							break;
						case "VictoryReward":
							if (KeyNames.Length > j)
							{
								oStruc.m_strVictoryReward = strValue;//不能strValue.Trim()以后字符串会有问题
							}
							break;
						case "DefeatReward":
							if (KeyNames.Length > j)
							{
								oStruc.m_strDefeatReward = strValue;//不能strValue.Trim()以后字符串会有问题
							}
							break;
						case "NODEFINE":
							// The whole split row is stored; SaveToFile later takes from it only
							// the cells at NODEFINE positions.
							cellList[oStruc] = values;
							break;
					}
				}
				// A duplicate CopyID stops the load with false and leaves the earlier rows in the
				// table. Two rows with a blank or unparsable CopyID both key as 0, so they
				// collide.
				if (!_AddItem(oStruc.m_nCopyID, oStruc))
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.NetWorking, string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}

		/// <summary>
		/// Writes the two header lines as they were read, then one tab-separated line per row. Cell
		/// text is not escaped, so a tab inside a string shifts the later columns.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (var item in m_hTblMoba3v3Copy)
			{
				StrucCTblMoba3v3Copy poItem = item.Value;
				List<int> ColumnList;
				// The lookup is by object reference, so only row objects created by the last load
				// keep their blank cells.
				bool NullCol = spaceList.TryGetValue(poItem, out ColumnList);
				for (int i = 0, l = anIndex.Count; i < l; i++)
				{
					if (NullCol && ColumnList.Contains(i))
					{
						sb.Append("");
					}
					else
						switch (anIndex[i])
						{							
							case "CopyID":
								sb.Append(poItem.m_nCopyID.ToString());
								break;
							case "Name":
								sb.Append(poItem.m_strName.ToString());
								break;
							case "VigorReq":
								sb.Append(poItem.m_nVigorReq.ToString());
								break;
							case "VictoryReward":
								sb.Append(poItem.m_strVictoryReward.ToString());
								break;
							case "DefeatReward":
								sb.Append(poItem.m_strDefeatReward.ToString());
								break;
							case "NODEFINE":
								string[] cells;
								if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
						}
					if (i < anIndex.Count - 1) sb.Append("\t"); else sb.Append("\r\n");
				}
			}
			// File.SetAttributes is skipped if filePath is missing; the writer then creates it.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Encoding.Unicode writes UTF-16 little-endian with a byte-order mark and replaces the
			// whole file.
			StreamWriter fh = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			fh.Write(sb);
			fh.Close();
			fh.Dispose();
		}

		public Dictionary<int, StrucCTblMoba3v3Copy> m_hTblMoba3v3Copy = new Dictionary<int, StrucCTblMoba3v3Copy>();

		public StrucCTblMoba3v3Copy Get(int nCopyID)
		{
			if (m_hTblMoba3v3Copy.ContainsKey(nCopyID))
				return m_hTblMoba3v3Copy[nCopyID];
			else
				return null;
		}

		/// <summary>
		/// The log casts the key to uint, so a duplicate CopyID of -1 is reported as 4294967295.
		/// </summary>
		public bool _AddItem(int nCopyID, StrucCTblMoba3v3Copy poItem)
		{
			if (Get(nCopyID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nCopyID {1} repeat",m_strFile, (uint)nCopyID));
				return false;
			}
			m_hTblMoba3v3Copy.Add(nCopyID, poItem);
			return true;
		}

		private Dictionary<int, string>   anIndex = new Dictionary<int, string>();
		private Dictionary<StrucCTblMoba3v3Copy, List<int>> spaceList = new Dictionary<StrucCTblMoba3v3Copy, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblMoba3v3Copy, string[]> cellList = new Dictionary<StrucCTblMoba3v3Copy, string[]>();
		public List<string>   keyList = new List<string> {"CopyID", "Name", "VigorReq", "VictoryReward", "DefeatReward" };
		public static string m_strFile = "gamedata/tbdata/table/moba3v3_copy";
	}
}
