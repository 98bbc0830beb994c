/*
 * Holds the jewelry table in two forms: a row record that can move to and from a binary stream,
 * and a loader that parses tab-separated text into a dictionary keyed by ItemID. PreLoadFileBundle
 * may stage bytes in textBytes, and LoadFromFile either uses them or reads the file itself. Each
 * header cell is mapped to a known column name or NODEFINE through anIndex. Blank integer cells go
 * into spaceList and rows with unknown columns into cellList. SaveToFile uses both to rebuild the
 * text in the original column order, so it depends on the state the last load left.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Tableload
{
	/// <summary>
	/// One row of the jewelry table. The constructor sets every field to 0 or an empty string, and
	/// a row shorter than the header keeps those values for its missing columns.
	/// </summary>
	[System.Serializable]
	public class StrucCTblMasterJewelry
	{
		public Int32 m_nItemID;
		public System.String m_strName;
		public Int32 m_nJewelryPos;
		public Int32 m_nSuitID;
		public System.String m_strSuitName;
		public Int32 m_nNeedLevel;
		public System.String m_strDecompose;
		public System.String m_strBaseAttr;
		public System.String m_strAddAttr;
		public Int32 m_nJLLevelMax;
		public System.String m_strJlAttr;
		public StrucCTblMasterJewelry()
		{
			m_nItemID = 0;
			m_strName = "";
			m_nJewelryPos = 0;
			m_nSuitID = 0;
			m_strSuitName = "";
			m_nNeedLevel = 0;
			m_strDecompose = "";
			m_strBaseAttr = "";
			m_strAddAttr = "";
			m_nJLLevelMax = 0;
			m_strJlAttr = "";
		}
		
		/// <summary>
		/// Reads fields in exactly the order Serialize writes them, so the two methods must change
		/// together or every later field shifts. Each integer takes four bytes; strings use
		/// GameData.DataUtil's format.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nItemID=(System.Int32)br.ReadInt32();
			m_strName=(System.String)GameData.DataUtil.ReadString(br);
			m_nJewelryPos=(System.Int32)br.ReadInt32();
			m_nSuitID=(System.Int32)br.ReadInt32();
			m_strSuitName=(System.String)GameData.DataUtil.ReadString(br);
			m_nNeedLevel=(System.Int32)br.ReadInt32();
			m_strDecompose=(System.String)GameData.DataUtil.ReadString(br);
			m_strBaseAttr=(System.String)GameData.DataUtil.ReadString(br);
			m_strAddAttr=(System.String)GameData.DataUtil.ReadString(br);
			m_nJLLevelMax=(System.Int32)br.ReadInt32();
			m_strJlAttr=(System.String)GameData.DataUtil.ReadString(br);
		}
		
		/// <summary>
		/// Writes fields in declaration order, the same order Deserialize reads.
		/// </summary>
		public void Serialize( BinaryWriter bw)
		{
			bw.Write(m_nItemID);
			GameData.DataUtil.Write(bw, m_strName);
			bw.Write(m_nJewelryPos);
			bw.Write(m_nSuitID);
			GameData.DataUtil.Write(bw, m_strSuitName);
			bw.Write(m_nNeedLevel);
			GameData.DataUtil.Write(bw, m_strDecompose);
			GameData.DataUtil.Write(bw, m_strBaseAttr);
			GameData.DataUtil.Write(bw, m_strAddAttr);
			bw.Write(m_nJLLevelMax);
			GameData.DataUtil.Write(bw, m_strJlAttr);
		}
	}
	public class CTblMasterJewelry
	{
		/// <summary>
		/// Set only when LoadFromFile reads the bytes itself. After a preloaded load it keeps its
		/// previous value, which may be null, and SaveToFile then returns early.
		/// </summary>
		string			filePath;
		/// <summary>
		/// Lines of the last loaded text: index 0 is copied back verbatim, index 1 is the
		/// tab-separated header, and data follows from index 2.
		/// </summary>
		List<string>		oVecLines;
		public System.Text.StringBuilder sb;
		/// <summary>
		/// Bytes staged for the next parse. Cleared after each parse, successful or failed on a
		/// duplicate key, so one preload feeds one load.
		/// </summary>
		byte[] textBytes;
		/// <summary>
		/// Loads the file asynchronously into textBytes. Call LoadFromFile once the callback has
		/// fired. The callback is given m_strFile, not the area-substituted name.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null) {
			string file = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) => {
				textBytes = bytes; 
				if (callback!=null) callback(m_strFile);
			});
		}
		/// <summary>
		/// Clears all lookup state, then parses every data row into m_hTblMasterJewelry. Returns
		/// false when no bytes are available or an ItemID repeats; rows added before the repeat
		/// remain.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblMasterJewelry.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			
			oVecLines = new List<string>();
			string file = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
			textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
			// Substring(9) removes the leading "gamedata/". Example: path "D:/data/" gives
			// "D:/data/tbdata/table/masterjewelry.txt".
			filePath = path + file.Substring (9)+".txt";
			}
			if (textBytes == null) return false;

			Stream sm = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(sm);
			string ln = sr.ReadLine();
			oVecLines.Add(ln);
			while (ln != null)
			{
				ln = sr.ReadLine();
				// A blank line is logged with its 1-based row number and still stored; the row
				// loop skips it.
				if (ln != null && string.IsNullOrEmpty(ln.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (ln != null) oVecLines.Add(ln);
			}
			sr.Close ();
			// The header row. A column count different from keyList is logged but does not stop
			// the load.
			string[] keys = oVecLines[1].Split ('\t');
			if(keys.Length!=keyList.Count)
			{
				LSLog.Log (LSLogTag.Common,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
			}
			for(uint i=0;i<keys.Length;i++)
			{
				string key = keys [i];
				if (!keyList.Contains (key))
				{
					LSLog.Log (LSLogTag.Common,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile,keys[i]));
					// Columns not in keyList become "NODEFINE", are kept on load and are written
					// back on save.
					key = "NODEFINE";
				}
				// anIndex is cleared at the start of each load.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = key;
				}
				else
				{
					anIndex.Add((int)i, key);
				}
			}
			
			// Data rows begin at index 2.
			for (uint n = 2; n < oVecLines.Count; n++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)n].Trim()))
				    continue;
				string[] vec = oVecLines[(int)n].Split('\t');
				StrucCTblMasterJewelry loLine = new StrucCTblMasterJewelry();
				int i = 0, nCol = vec.Length;
				while (i < nCol)
				{
					string val = vec[i];
					// Cells past the header's column count are dropped.
					if (i > anIndex.Count - 1) { i++; continue; }
					switch (anIndex[i])
					{
						case "ItemID":
							// Integer columns: a failed parse logs an error and leaves 0. An empty
							// cell also gives 0, and its position is added to this row's spaceList
							// entry so the save writes it back empty. The other integer columns
							// repeat this pattern.
							if (val.Length>0)
							{
								if (!Int32.TryParse(val, out loLine.m_nItemID))
								{
									if (!string.IsNullOrEmpty(val)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nItemID" );
								}
							}
							else
							{
								loLine.m_nItemID = 0;
								List<int> hash;
								if (spaceList.TryGetValue(loLine,out hash))
								{
									hash.Add(i);
								}
								else
								{
									hash = new List<int>();
									hash.Add(i);
									spaceList.Add(loLine,hash);
								}
							}
							break;
						case "Name":
							// String columns copy the cell text unchanged, including an empty
							// string.
							if(keys.Length > i)
							{
								loLine.m_strName = val;
							}
							break;
						case "JewelryPos":
							if (val.Length>0)
							{
								if (!Int32.TryParse(val, out loLine.m_nJewelryPos))
								{
									if (!string.IsNullOrEmpty(val)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nJewelryPos" );
								}
							}
							else
							{
								loLine.m_nJewelryPos = 0;
								List<int> hash;
								if (spaceList.TryGetValue(loLine,out hash))
								{
									hash.Add(i);
								}
								else
								{
									hash = new List<int>();
									hash.Add(i);
									spaceList.Add(loLine,hash);
								}
							}
							break;
						case "SuitID":
							if (val.Length>0)
							{
								if (!Int32.TryParse(val, out loLine.m_nSuitID))
								{
									if (!string.IsNullOrEmpty(val)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nSuitID" );
								}
							}
							else
							{
								loLine.m_nSuitID = 0;
								List<int> hash;
								if (spaceList.TryGetValue(loLine,out hash))
								{
									hash.Add(i);
								}
								else
								{
									hash = new List<int>();
									hash.Add(i);
									spaceList.Add(loLine,hash);
								}
							}
							break;
						case "SuitName":
							if(keys.Length > i)
							{
								loLine.m_strSuitName = val;
							}
							break;
						case "NeedLevel":
							if (val.Length>0)
							{
								if (!Int32.TryParse(val, out loLine.m_nNeedLevel))
								{
									if (!string.IsNullOrEmpty(val)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nNeedLevel" );
								}
							}
							else
							{
								loLine.m_nNeedLevel = 0;
								List<int> hash;
								if (spaceList.TryGetValue(loLine,out hash))
								{
									hash.Add(i);
								}
								else
								{
									hash = new List<int>();
									hash.Add(i);
									spaceList.Add(loLine,hash);
								}
							}
							break;
						case "Decompose":
							if(keys.Length > i)
							{
								loLine.m_strDecompose = val;
							}
							break;
						case "BaseAttr":
							if(keys.Length > i)
							{
								loLine.m_strBaseAttr = val;
							}
							break;
						case "AddAttr":
							if(keys.Length > i)
							{
								loLine.m_strAddAttr = val;
							}
							break;
						case "JLLevelMax":
							if (val.Length>0)
							{
								if (!Int32.TryParse(val, out loLine.m_nJLLevelMax))
								{
									if (!string.IsNullOrEmpty(val)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nJLLevelMax" );
								}
							}
							else
							{
								loLine.m_nJLLevelMax = 0;
								List<int> hash;
								if (spaceList.TryGetValue(loLine,out hash))
								{
									hash.Add(i);
								}
								else
								{
									hash = new List<int>();
									hash.Add(i);
									spaceList.Add(loLine,hash);
								}
							}
							break;
						case "JlAttr":
							if(keys.Length > i)
							{
								loLine.m_strJlAttr = val;
							}
							break;
					  case "NODEFINE":
							// Stores the whole split row. SaveToFile takes cells[i] by position,
							// so one entry covers all unknown columns of the row.
							cellList[loLine] = vec;
							break;
					}
					i++;
				}
				// Rows are keyed by ItemID; an empty ItemID cell yields 0, so two such rows
				// collide and the load fails.
				if (!_AddItem(loLine.m_nItemID, loLine))
				{
					textBytes = null;
					return false;
				}
			}

			// The line count includes the first line and the header.
			LSLog.Log(LSLogTag.Common,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count,keyList.Count));
			textBytes = null;
			return true;
		}
		/// <summary>
		/// Writes the rows back as UTF-16 text in the column order of the last loaded header.
		/// Returns early when filePath is null or empty, and needs a prior LoadFromFile to fill
		/// oVecLines and anIndex.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new System.Text.StringBuilder();
			// The first two lines end with Environment.NewLine; data rows end with "\r\n".
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			// Rows are written in the dictionary's enumeration order.
			foreach (KeyValuePair<int,StrucCTblMasterJewelry> kv in m_hTblMasterJewelry)
			{
				StrucCTblMasterJewelry loLine = kv.Value;
				List<int> hash;
				bool isSpace = spaceList.TryGetValue(loLine,out hash);
				for (int i = 0, nAll= anIndex.Count; i < nAll; i++)
				{
					// Cells that were empty on load stay empty rather than becoming "0".
					if (isSpace && hash.Contains(i))
					{
						sb.Append("");
					}
					else
					{
						switch (anIndex[i])
						{
							case "ItemID":
								sb.Append(loLine.m_nItemID.ToString());
								break; 
							case "Name":
								sb.Append(loLine.m_strName.ToString());
								break; 
							case "JewelryPos":
								sb.Append(loLine.m_nJewelryPos.ToString());
								break; 
							case "SuitID":
								sb.Append(loLine.m_nSuitID.ToString());
								break; 
							case "SuitName":
								sb.Append(loLine.m_strSuitName.ToString());
								break; 
							case "NeedLevel":
								sb.Append(loLine.m_nNeedLevel.ToString());
								break; 
							case "Decompose":
								sb.Append(loLine.m_strDecompose.ToString());
								break; 
							case "BaseAttr":
								sb.Append(loLine.m_strBaseAttr.ToString());
								break; 
							case "AddAttr":
								sb.Append(loLine.m_strAddAttr.ToString());
								break; 
							case "JLLevelMax":
								sb.Append(loLine.m_nJLLevelMax.ToString());
								break; 
							case "JlAttr":
								sb.Append(loLine.m_strJlAttr.ToString());
								break;
						  case "NODEFINE":
								string[] cells;
								if (cellList.TryGetValue(loLine, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
						}
					}
					// Example with 11 columns: indices 0 to 9 are followed by a tab and index 10
					// by "\r\n".
					if (i < anIndex.Count - 1) sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}
			// This clears a read-only flag before overwriting; it is skipped when the file does
			// not exist.
			if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath,FileAttributes.Normal);
			// Passing false overwrites the file; Encoding.Unicode is UTF-16 little-endian.
			System.IO.StreamWriter outStream = new System.IO.StreamWriter(filePath,false,System.Text.Encoding.Unicode);
			outStream.Write(sb);
			outStream.Close();
			outStream.Dispose();
		}
		/// <summary>
		/// Returns the row for an ItemID, or null when absent.
		/// </summary>
		public StrucCTblMasterJewelry Get(int nItemID)
		{
			if(m_hTblMasterJewelry.ContainsKey(nItemID))
				return m_hTblMasterJewelry[nItemID];
			return null;
		}
		/// <summary>
		/// Adds a row only when its key is new; on a repeat it logs and returns false, which fails
		/// the whole load.
		/// </summary>
		public bool _AddItem(int nItemID, StrucCTblMasterJewelry poItem)
		{
			if (Get(nItemID) != null) 
			{
			     LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID {1} repeat", m_strFile, (uint)nItemID));
				return false;
			}
			m_hTblMasterJewelry.Add(nItemID, poItem);
			return true;
		}
		
		/// <summary>
		/// Parsed rows keyed by ItemID.
		/// </summary>
		public Dictionary<int, StrucCTblMasterJewelry> m_hTblMasterJewelry = new Dictionary<int, StrucCTblMasterJewelry>();

		/// <summary>
		/// Column position to known name, or NODEFINE; rebuilt from the header on every load.
		/// </summary>
		private Dictionary<int,string> anIndex = new Dictionary<int,string>();
		/// <summary>
		/// Keyed by the row instance, since StrucCTblMasterJewelry does not override equality; the
		/// value lists the positions of its empty integer cells.
		/// </summary>
		private Dictionary<StrucCTblMasterJewelry,List<int>> spaceList = new Dictionary<StrucCTblMasterJewelry,List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblMasterJewelry, string[]> cellList = new Dictionary<StrucCTblMasterJewelry, string[]>();
		/// <summary>
		/// Columns parsed into fields; any other header name maps to NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>(){"ItemID","Name","JewelryPos","SuitID","SuitName","NeedLevel","Decompose","BaseAttr","AddAttr","JLLevelMax","JlAttr",};
		public static string m_strFile = "gamedata/tbdata/table/masterjewelry";
    }
}
