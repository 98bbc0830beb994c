/*
 * Parses one tab-separated table into m_hTblDemonSuit, keyed by suit id, and can write it back as
 * text. LoadFromFile uses bytes stored earlier by the PreLoadFileBundle callback, or else reads
 * the text itself. It sets textBytes back to null once parsing ends, so one preload feeds one
 * load. The second line names the columns and data starts on the third. SaveToFile rebuilds the
 * file from what the last load kept: the header lines, the column map, the record of empty cells
 * and the raw NODEFINE cells.
 */
namespace Tableload
{
    using System;
    using System.IO;
    using System.Text;
    using System.Collections.Generic;
    using System.Security.Cryptography;

	public class CTblDemonSuit
	{
		/// <summary>
		/// Set only when LoadFromFile reads the text itself, so a load fed by preloaded bytes
		/// leaves it as it was.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Filled by the PreLoadFileBundle callback or by LoadFromFile, and set back to null after
		/// parsing.
		/// </summary>
		private byte[] textBytes;

		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string newPath = m_strFile.Replace("$area$", area);
			// If LoadFromFile runs before this callback fires, it finds textBytes null and loads
			// the text itself.
			tablemgr.Instance.tableHelper.LoadBundleFileAsync (newPath, (bytes) => {
				textBytes = bytes;
				if (callback != null)
					callback(m_strFile);
			});
		}
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblDemonSuit.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			var newPath = m_strFile.Replace("$area$", area);
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt (path, newPath);
				// Substring(9) drops the first nine characters, so with path "out/" this yields
				// "out/tbdata/table/demonSpiritSuit.txt".
				filePath = path + newPath.Substring (9) + ".txt";
			}
			if (textBytes == null) {
				return false;
			}

			Stream stream = new MemoryStream(textBytes);
			StreamReader reader = new StreamReader(stream);
			System.String line;
			line = reader.ReadLine();
			oVecLines.Add(line);
			while ((line = reader.ReadLine()) != null)
			{
				// Blank rows are logged and kept, but skipped as items.
				if (String.IsNullOrEmpty(line.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (line != null)
					oVecLines.Add(line);
			}
			reader.Close ();

			// Index 1 is the second line; a column count that differs from keyList is only logged,
			// and loading goes on.
			string[] strNames = oVecLines[1].Split('\t');
			if (strNames.Length != keyList.Count)
			{
				LSLog.Log (LSLogTag.Table, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
			}

			for (uint i = 0u; i < strNames.Length; i++)
			{
				var colStr = strNames[i];
				if (!keyList.Contains(colStr))
				{
					LSLog.Log (LSLogTag.Table, $"Load File{m_strFile} has changed, , {strNames[i]} is New Add, Please Rebuild code!!(*Editor can skip*)");
					// Unknown names map to NODEFINE, so their cells are kept raw in cellList
					// rather than dropped.
					colStr = "NODEFINE";
				}
				if (anIndex.ContainsKey((int)i)) {
					anIndex [(int)i] = colStr;
				} else {
					anIndex.Add ((int)i, colStr);
				}
			}

			//从第三个开始才是数据
			for (uint i = 2u; i < oVecLines.Count; i++)
			{
				// Blank data lines produce no row, so SaveToFile does not write them back.
				if (String.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
				System.String[] vecData = oVecLines[(int)i].Split('\t');
				StrucCTblDemonSuit oItem = new StrucCTblDemonSuit();
				for (int k = 0, kMax = vecData.Length; k < kMax; ++k)
				{
					System.String strData = vecData[k];
					// Cells past the last header are ignored, and a short row leaves its missing
					// fields as the constructor set them.
					if (k > anIndex.Count - 1) {//越界进入下一循环
						continue;
					}
					switch(anIndex[k])
					{
				case "suit_id":
					if (strData.Length > 0)
					{
							// A bad number logs the 1-based row (for example, i = 2 reports row
							// 3), and TryParse leaves the id at 0.
							if (!Int32.TryParse(strData, out oItem.m_nsuit_id))
							{
								if (!String.IsNullOrEmpty(strData))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nsuit_id");
							}
					}
					else
					{
						// Recorded in spaceList under this row object, so SaveToFile writes the
						// cell back empty rather than as 0.
						oItem.m_nsuit_id = 0;
						List<int> ls;
						if (spaceList.TryGetValue (oItem, out ls)) {
							ls.Add (k);
						} else {
							ls = new List<int> ();
							ls.Add (k);
							spaceList.Add (oItem, ls);
						}
					}
					break;
				case "icon":
					if (strNames.Length > k) {
						oItem.m_stricon = strData;
					}
					break;
				case "name":
					if (strNames.Length > k) {
						oItem.m_strname = strData;
					}
					break;
				case "desc":
					if (strNames.Length > k) {
						oItem.m_strdesc = strData;
					}
					break;
				case "item_quality":
					if (strNames.Length > k) {
						oItem.m_stritem_quality = strData;
					}
					break;
				case "attr":
					if (strNames.Length > k) {
						oItem.m_strattr = strData;
					}
					break;
				case "suit_skill":
					if (strNames.Length > k) {
						oItem.m_strsuit_skill = strData;
					}
					break;
				case "suit_skill_desc":
					if (strNames.Length > k) {
						oItem.m_strsuit_skill_desc = strData;
					}
					break;
				case "NODEFINE":
					cellList[oItem] = vecData;
					break;
				}
				}

				// A duplicate id ends the load: rows already added stay, and textBytes is dropped
				// so a retry fetches fresh bytes.
				if(!_AddItem(oItem.m_nsuit_id, oItem))
				{
					textBytes = null;
					return false;
				}
			}

			LSLog.Log (LSLogTag.Table, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
			textBytes = null;
			return true;
		}

		public void SaveToFile()
		{
			// Nothing is written until a direct text load has set filePath.
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			sb.Append (oVecLines [0]);
			sb.AppendLine ();
			sb.Append (oVecLines [1]);
			sb.AppendLine ();
			// Writes one line per stored row, with a cell for every mapped column, in the
			// dictionary's enumeration order.
			foreach(var kv in m_hTblDemonSuit)
			{
				var oItem = kv.Value;
				List<int> ls;
				bool isSpace = spaceList.TryGetValue (oItem, out ls);
				for (int k = 0, kMax = anIndex.Count; k < kMax; ++k) {
					if (isSpace && ls.Contains (k)) {
						sb.Append ("");
					} else {

					switch(anIndex[k])
					{
				case "suit_id":
					sb.Append (oItem.m_nsuit_id);
					break;
				case "icon":
					sb.Append (oItem.m_stricon);
					break;
				case "name":
					sb.Append (oItem.m_strname);
					break;
				case "desc":
					sb.Append (oItem.m_strdesc);
					break;
				case "item_quality":
					sb.Append (oItem.m_stritem_quality);
					break;
				case "attr":
					sb.Append (oItem.m_strattr);
					break;
				case "suit_skill":
					sb.Append (oItem.m_strsuit_skill);
					break;
				case "suit_skill_desc":
					sb.Append (oItem.m_strsuit_skill_desc);
					break;
				case "NODEFINE":
					string[] cells;
					if (cellList.TryGetValue(oItem, out cells) && k < cells.Length) sb.Append(cells[k]);
					break;
				}
					}
					// Cells are tab-separated and each row ends in \r\n, while the two header
					// lines use AppendLine.
					if (k < anIndex.Count - 1)
						sb.Append ("\t");
					else
						sb.Append ("\r\n");
				}
			}
			// Clearing the attributes lets a read-only file be overwritten; the writer then
			// truncates it and writes UTF-16 little-endian.
			if (File.Exists(filePath)) File.SetAttributes (filePath, System.IO.FileAttributes.Normal);
			var writer = new StreamWriter (filePath, false, Encoding.Unicode);
			writer.Write (sb);
			writer.Close ();
			writer.Dispose ();
		}

		/// <summary> 
		/// 获取数据。根据nsuit_id。 
		/// </summary>
		/// <returns>数据结构StrucCTblDemonSuit。</returns>
		public StrucCTblDemonSuit Get(System.Int32 nsuit_id)
		{
			// Returns null for an unknown id, which _AddItem uses to detect duplicates.
			if (m_hTblDemonSuit.ContainsKey(nsuit_id))
				return m_hTblDemonSuit[nsuit_id];
			return null;
		}

		/// <summary> 
		/// 添加数据。根据nsuit_id。 
		/// </summary>
		/// <returns>成功返回true，失败返回false。</returns>
		public Boolean _AddItem(System.Int32 nsuit_id, StrucCTblDemonSuit poItem)
		{
			if(Get(nsuit_id) != null)
			{
				LSLog.LogErrorFormat("Load File " + m_strFile + " failed, nsuit_id " + nsuit_id + " repeat");
				return false;
			}
			m_hTblDemonSuit.Add(nsuit_id, poItem);
			return true;
		}

		public Dictionary<int, StrucCTblDemonSuit> m_hTblDemonSuit = new Dictionary<int, StrucCTblDemonSuit>();
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row object, the positions of numeric cells that were empty in the file.
		/// </summary>
		private Dictionary<StrucCTblDemonSuit, List<int>> spaceList = new Dictionary<StrucCTblDemonSuit, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblDemonSuit, string[]> cellList = new Dictionary<StrucCTblDemonSuit, string[]>();
		public List<string> keyList = new List<string>() { "suit_id", "icon", "name", "desc", "item_quality", "attr", "suit_skill", "suit_skill_desc" };

		public CTblDemonSuit()
		{
		}

		public static string m_strFile = "gamedata/tbdata/table/demonSpiritSuit";
	}
}
