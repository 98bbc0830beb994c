/*
 * Loads a two-column integer table, id and exp keyed by id in m_hTblMoba3v3EntityExp, from
 * tab-separated text and can save it back. LoadFromFile resets all state, takes bundle bytes from
 * PreLoadFileBundle or fetches the text, builds anIndex from the header line, then parses each
 * non-blank data row and adds it through _AddItem. spaceList and cellList, keyed by row object,
 * carry blank number cells and unknown-column cells to SaveToFile, which rebuilds the text column
 * by column from anIndex.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Tableload
{
	//Table字段结构类
	[Serializable]
	public class StrucCTblMoba3v3EntityExp
	{
		public int	m_nid;
		public int	m_nexp;
		public StrucCTblMoba3v3EntityExp()
		{
			m_nid = 0;
			m_nexp = 0;
		}
		/// <summary>
		/// Reads two 32-bit integers, id then exp, in the same order Serialize writes them, so each
		/// record is 8 bytes.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nid = br.ReadInt32();
			m_nexp = br.ReadInt32();
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nid);
			bw.Write(m_nexp);
		}
	}

	//Tab表主类
	public class CTblMoba3v3EntityExp
	{
		private string filePath;
		private List<string>   oVecLines;
		public StringBuilder sb;

		private byte[] textBytes;

		/// <summary>
		/// The textBytes set here are used by the next LoadFromFile, which otherwise reads the text
		/// itself.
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
			// Clearing first makes a reload replace the rows and column state instead of merging
			// them; anIndex is then rebuilt from the new header.
			m_hTblMoba3v3EntityExp.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			var name = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, name);
				// With the default name this gives path + "tbdata/table/moba3v3_entityexp.txt"; it
				// is set only on a load that does not use bundle bytes.
				filePath = path + (name.Substring(9, name.Length - 9)) + ".txt";
			}

			if (textBytes == null)
				return false;
			Stream stream = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(stream);
			string strLine = sr.ReadLine();
			oVecLines.Add(strLine);
			while (strLine != null)
			{
				strLine = sr.ReadLine();
				// Whitespace-only lines are logged and kept, but not parsed into rows.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile, oVecLines.Count+1);
				if (strLine != null) oVecLines.Add(strLine);
			}
			sr.Close();

			// Needs at least two lines; with fewer, the index access throws.
			var KeyNames = oVecLines[1].Split('\t');
			if (KeyNames.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.NetWorking, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
			}
			for (uint i = 0; i < KeyNames.Length; i++)
			{
				string key = KeyNames[i];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.NetWorking, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile, KeyNames[i]));
					// Unknown header names become NODEFINE so their cells survive a save.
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
				StrucCTblMoba3v3EntityExp oStruc = new StrucCTblMoba3v3EntityExp();
				for (int j = 0, l = values.Length; j < l; j++)
				{
					string strValue = values[j];
					// Cells beyond the header's column count are skipped.
					if (j > anIndex.Count - 1)//兼容旧的减列数据
					{
						continue;
					}
					switch (anIndex[j])
					{							
						case "id":
							if (strValue.Length>0)
							{
								// A non-numeric id such as "x1" logs an error and leaves m_nid at
								// 0, so the row is stored under key 0.
								if (!int.TryParse(strValue, out oStruc.m_nid))
								{
									if (!string.IsNullOrEmpty(strValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nid");
								}
							}
							else
							{
								// Blank cells are remembered per row object, so saving writes them
								// back empty instead of as 0.
								oStruc.m_nid = 0;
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
						case "exp":
							if (strValue.Length>0)
							{
								if (!int.TryParse(strValue, out oStruc.m_nexp))
								{
									if (!string.IsNullOrEmpty(strValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nexp");
								}
							}
							else
							{
								oStruc.m_nexp = 0;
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
						case "NODEFINE":
							cellList[oStruc] = values;
							break;
					}
				}
				// Returns false at the first duplicate id, after the earlier rows have already
				// been added; textBytes is dropped either way.
				if (!_AddItem(oStruc.m_nid, oStruc))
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
		/// Nothing is written unless a disk load set filePath. Rows are written in dictionary
		/// enumeration order, each with anIndex.Count cells.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (var item in m_hTblMoba3v3EntityExp)
			{
				StrucCTblMoba3v3EntityExp poItem = item.Value;
				List<int> ColumnList;
				// The match is by reference, so rows added through _AddItem after the load are
				// written with all their values.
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
							case "id":
								sb.Append(poItem.m_nid.ToString());
								break;
							case "exp":
								sb.Append(poItem.m_nexp.ToString());
								break;
							case "NODEFINE":
								string[] cells;
								if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
						}
					// A tab goes between cells and CRLF after the last one, so id 3 with exp 120
					// becomes 3, a tab, 120 and CRLF.
					if (i < anIndex.Count - 1) sb.Append("\t"); else sb.Append("\r\n");
				}
			}
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Overwrites the whole file as UTF-16 with a byte-order mark.
			StreamWriter fh = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			fh.Write(sb);
			fh.Close();
			fh.Dispose();
		}

		public Dictionary<int, StrucCTblMoba3v3EntityExp> m_hTblMoba3v3EntityExp = new Dictionary<int, StrucCTblMoba3v3EntityExp>();

		public StrucCTblMoba3v3EntityExp Get(int nid)
		{
			if (m_hTblMoba3v3EntityExp.ContainsKey(nid))
				return m_hTblMoba3v3EntityExp[nid];
			else
				return null;
		}

		/// <summary>
		/// Keeps the first row for a repeated id and reports the new one as a failure.
		/// </summary>
		public bool _AddItem(int nid, StrucCTblMoba3v3EntityExp poItem)
		{
			if (Get(nid) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nid {1} repeat",m_strFile, (uint)nid));
				return false;
			}
			m_hTblMoba3v3EntityExp.Add(nid, poItem);
			return true;
		}

		private Dictionary<int, string>   anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Keyed by row object reference; holds the column positions that were blank in that row.
		/// </summary>
		private Dictionary<StrucCTblMoba3v3EntityExp, List<int>> spaceList = new Dictionary<StrucCTblMoba3v3EntityExp, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblMoba3v3EntityExp, string[]> cellList = new Dictionary<StrucCTblMoba3v3EntityExp, string[]>();
		/// <summary>
		/// Column order here does not matter for loading; the positions come from the file's
		/// header.
		/// </summary>
		public List<string>   keyList = new List<string> {"id", "exp" };
		public static string m_strFile = "gamedata/tbdata/table/moba3v3_entityexp";
	}
}
