/*
 * Loads a tab-separated rouse table into a dictionary of records keyed by RouseId, and can write
 * that dictionary back out as text. StrucCTblBuddyRouse holds one row and has a matching binary
 * Serialize/Deserialize pair. CTblBuddyRouse takes its bytes from a finished PreLoadFileBundle if
 * there is one, and otherwise from LoadTableTxt. LoadFromFile builds anIndex from the header row
 * and records empty integer cells in spaceList and unknown columns in cellList. SaveToFile replays
 * that state, so it only writes after LoadFromFile has read the table from a path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using GameData;
using Tableload;

namespace Tableload
{
	/// <summary>
	/// One row of the table; the constructor's 0 and empty strings are what a field keeps when a
	/// row has fewer cells than the header.
	/// </summary>
	[Serializable]
	public class StrucCTblBuddyRouse
	{
		public int m_nRouseId;
		public string m_strRouseConsume;
		public string m_strRealAttr;
		public StrucCTblBuddyRouse()
		{
			m_nRouseId = 0;
			m_strRouseConsume = "";
			m_strRealAttr = "";
		}

		/// <summary>
		/// Reads in exactly the order Serialize writes: the int id, then the two strings through
		/// DataUtil; changing one method's order without the other misreads every record.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nRouseId = br.ReadInt32();
			m_strRouseConsume = DataUtil.ReadString(br);
			m_strRealAttr = DataUtil.ReadString(br);
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nRouseId);
			DataUtil.Write(bw, m_strRouseConsume);
			DataUtil.Write(bw, m_strRealAttr);
		}
	}


	/// <summary>
	/// Owns the parsed rows and the column layout of the last file loaded; each LoadFromFile call
	/// clears that state before reading.
	/// </summary>
	public class CTblBuddyRouse
	{
		private string filePath;

		private List<string> oVecLines;
		public StringBuilder sb;

		private byte[] textBytes;

		/// <summary>
		/// Stores the bundle's bytes in textBytes, where the next LoadFromFile uses them instead of
		/// reading from disk. The callback receives m_strFile, not the resolved path. A
		/// LoadFromFile that runs before this callback fires still reads through LoadTableTxt.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
		{
			string realPath = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(realPath, (byte[] bytes) =>
			{
				textBytes = bytes;
				if (callback != null)
				{
					callback(m_strFile);
				}
			});
		}

		/// <summary>
		/// Returns false when no bytes can be had or a row repeats an id; rows added before the
		/// repeat stay in m_hTblBuddyRouse. The first text line is kept only so SaveToFile can copy
		/// it back, the second names the columns, and data starts with the third.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblBuddyRouse.Clear();
			spaceList.Clear();
			cellList.Clear();
			anIndex.Clear();
			oVecLines = new List<string>();
			string realPath = m_strFile.Replace("$area$", area);
			// filePath is set only on this branch, so after a preload it keeps its earlier value
			// (null at first) and SaveToFile then returns without writing.
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, realPath);
				// With the current m_strFile, Substring(9) drops "gamedata/", so path "D:/x/"
				// gives filePath "D:/x/tbdata/table/buddyrouse.txt".
				filePath = path + ((realPath.Substring(9)) + ".txt");
			}
			if (textBytes == null)
				return false;
			Stream s = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(s);
			string line;
			line = sr.ReadLine();
			oVecLines.Add(line);
			while (line != null)
			{
				line = sr.ReadLine();
				// oVecLines.Count + 1 is the 1-based number of the row about to be stored: with
				// two lines kept, a blank third row logs row 3.
				if (line != null && string.IsNullOrEmpty(line.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1 );
				if (line != null)
					oVecLines.Add(line);
			}
			sr.Close();


			string[] keys = oVecLines[1].Split('	');
			// A column-count mismatch only logs; loading goes on, and unknown names are handled
			// per column below.
			if (keys.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.ConfigLoading,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			// anIndex maps each header position to its name, so parsing and saving follow the
			// file's column order rather than keyList's.
			for (uint j = 0; j < keys.Length; j++)
			{
				string key = keys [j];
				if (!keyList.Contains(key)) {
					LSLog.Log(LSLogTag.ConfigLoading,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keys[j]));
					key = "NODEFINE";
				}

				if (anIndex.ContainsKey((int)j)) {
					anIndex [(int)j] = key;
				} else {
					anIndex.Add ((int)j, key);
				}
			}

			// Blank rows are skipped here, so SaveToFile does not write them back.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				var columns = oVecLines[(int)i].Split('	');
				StrucCTblBuddyRouse item = new StrucCTblBuddyRouse();
				int k = 0;
				int max = columns.Length;
				while(k < max)
				{
					string col = columns[k];
					// Cells past the header's width have no entry in anIndex and are dropped, so
					// they are lost on save.
					if(k>anIndex.Count-1) {
						k++;
						continue;
					}
					switch(anIndex[k]) {
					case "RouseId":
						{
							if(col.Length > 0)
							{
								// TryParse leaves the id at 0 when it fails, so a cell such as
								// "abc" logs an error and the row is stored under id 0.
								if(!Int32.TryParse(col, out item.m_nRouseId))
								{
									if(!String.IsNullOrEmpty(col))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nRouseId");
								}
							}
							else
							{
								// An empty id becomes 0 and its position goes into spaceList, so
								// SaveToFile writes an empty cell instead of "0".
								// StrucCTblBuddyRouse does not override equality, so each row
								// object gets its own list. Two rows with empty ids both get id 0,
								// and the second one fails _AddItem.
								item.m_nRouseId = 0;
								List<int> lst;
								if(spaceList.TryGetValue(item, out lst))
								{
									lst.Add(k);
								}
								else
								{
									lst = new List<int>();
									lst.Add(k);
									spaceList.Add(item, lst);
								}
							}
						}
						break;
					case "RouseConsume":
						{
							if(keys.Length > k)
							{
								item.m_strRouseConsume = col;
							}
						}
						break;
					case "RealAttr":
						{
							if(keys.Length > k)
							{
								item.m_strRealAttr = col;
							}
						}
						break;
					case "NODEFINE":
						{
							// The whole split row is stored for the item; SaveToFile picks cells
							// out of it by column position.
							cellList[item] = columns;
						}
						break;
					}
					k++;
				}
				// A repeated id stops the load; textBytes is cleared so the next call reads again
				// instead of reparsing preloaded bytes.
				if(!_AddItem(item.m_nRouseId, item))
				{
					textBytes = null;
				    return false;
				}
			}
			LSLog.Log(LSLogTag.ConfigLoading,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile,oVecLines.Count, keyList.Count));

			// Clearing the buffer means one preload serves only one LoadFromFile call.
			textBytes = null;
			return true;
		}


 		/// <summary>
 		/// Writes the two stored header lines and then one row per record, in the dictionary's
 		/// enumeration order, over filePath as UTF-16 (Encoding.Unicode). It reads oVecLines,
 		/// anIndex, spaceList and cellList, so it needs a completed LoadFromFile first.
 		/// </summary>
 		public void SaveToFile()
		{
			if(string.IsNullOrEmpty(filePath))
				return;

			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			foreach (KeyValuePair<int,StrucCTblBuddyRouse> item in m_hTblBuddyRouse)
			{
				StrucCTblBuddyRouse rec = item.Value;

				List<int> lst;
				bool has_space = spaceList.TryGetValue(rec, out lst);

				// Every record is written with anIndex.Count cells. A row that was shorter in the
				// file comes back padded: for example, a row holding only "5" saves as "5", an
				// empty cell and an empty cell.
				int j=0,cou=anIndex.Count;
				while(j<cou)
				{
					if(has_space && lst.Contains(j))
					{
						sb.Append("");
					}
					else
					{
					switch(anIndex[j]) {
						case "RouseId":
						{
							sb.Append(rec.m_nRouseId.ToString());
						}
						break;
					case "RouseConsume":
						{
							sb.Append(rec.m_strRouseConsume.ToString());
						}
						break;
					case "RealAttr":
						{
							sb.Append(rec.m_strRealAttr.ToString());
						}
						break;
					case "NODEFINE":
						{
							string[] cells;
							// If the stored row is shorter than this position, nothing is appended
							// and the cell stays empty.
							if (cellList.TryGetValue(rec, out cells) && j < cells.Length) sb.Append(cells[j]);
						}
						break;
					}
					}

					if(j<anIndex.Count-1)
								sb.Append("	");
					else
						sb.Append("\r\n");

					j++;
				}
			}
			// Skipped if the file at filePath does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

			var sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}







        /// <summary>
        /// Returns null rather than throwing for an id that was not loaded.
        /// </summary>
        public StrucCTblBuddyRouse Get(int nRouseId)
		{
			if(m_hTblBuddyRouse.ContainsKey(nRouseId))
				return m_hTblBuddyRouse [nRouseId];
			return null;
		}

		/// <summary>
		/// Adds nothing when the id is already present; LoadFromFile treats that false as fatal.
		/// </summary>
		public bool _AddItem(int nRouseId, StrucCTblBuddyRouse poItem)
		{
			if(Get(nRouseId) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nRouseId {1} repeat", m_strFile, (uint)nRouseId));
				return false;
			}	
			m_hTblBuddyRouse.Add(nRouseId, poItem);
			return true;
		}

		public Dictionary<int, StrucCTblBuddyRouse> m_hTblBuddyRouse = new Dictionary<int, StrucCTblBuddyRouse>();



		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Per record, the column positions of integer cells that were empty in the file.
		/// </summary>
		private Dictionary<StrucCTblBuddyRouse,List<int>> spaceList = new Dictionary<StrucCTblBuddyRouse, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblBuddyRouse,string[]> cellList = new Dictionary<StrucCTblBuddyRouse, string[]>();
		/// <summary>
		/// Column names this class can parse; header names outside this list become NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>{"RouseId", "RouseConsume", "RealAttr"};
		/// <summary>
		/// Static, so it is shared by every instance; "$area$" is replaced by the area argument,
		/// and the current value does not contain it.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/buddyrouse";
	}

}
