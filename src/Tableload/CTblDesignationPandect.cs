/*
 * Parses a tab-separated table into m_hTblDesignationPandect, keyed by Level, and can write it
 * back as text, following the same steps as CTblDemonSuit. The bytes are either preloaded or read
 * directly, the column map comes from the second line, and data starts on the third. Level and Exp
 * are the two integer columns. An empty cell in either is stored as 0 and remembered in spaceList,
 * so the save restores it empty. Attr is kept as text, and unknown columns are kept raw through
 * cellList.
 */
namespace Tableload
{
    using System;
    using System.IO;
    using System.Text;
    using System.Collections.Generic;
    using System.Security.Cryptography;

	public class CTblDesignationPandect
	{
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Bytes from the PreLoadFileBundle callback stay here until LoadFromFile consumes and
		/// clears them.
		/// </summary>
		private byte[] textBytes;

		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string newPath = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync (newPath, (bytes) => {
				textBytes = bytes;
				if (callback != null)
					callback(m_strFile);
			});
		}
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblDesignationPandect.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			var newPath = m_strFile.Replace("$area$", area);
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt (path, newPath);
				// Substring(9) removes the first nine characters, so path "out/" gives
				// "out/tbdata/table/designationPandect.txt".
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
				// An empty row is logged and kept, but skipped as an item.
				if (String.IsNullOrEmpty(line.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (line != null)
					oVecLines.Add(line);
			}
			reader.Close ();

			// Headers come from the second line; a count other than the three names in keyList is
			// only logged.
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
					// Any header outside keyList, such as a fourth column, becomes NODEFINE, so
					// that column is saved from the raw row.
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
				if (String.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
				System.String[] vecData = oVecLines[(int)i].Split('\t');
				StrucCTblDesignationPandect oItem = new StrucCTblDesignationPandect();
				for (int k = 0, kMax = vecData.Length; k < kMax; ++k)
				{
					System.String strData = vecData[k];
					// Positions beyond the header count have no name in anIndex and are skipped.
					if (k > anIndex.Count - 1) {//越界进入下一循环
						continue;
					}
					switch(anIndex[k])
					{
				case "Level":
					if (strData.Length > 0)
					{
							// On a parse failure TryParse leaves m_nLevel at 0, so a row with a
							// bad Level is added under key 0.
							if (!Int32.TryParse(strData, out oItem.m_nLevel))
							{
								if (!String.IsNullOrEmpty(strData))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
							}
					}
					else
					{
						oItem.m_nLevel = 0;
						List<int> ls;
						// The same row object can collect both its empty Level position and its
						// empty Exp position in this one list.
						if (spaceList.TryGetValue (oItem, out ls)) {
							ls.Add (k);
						} else {
							ls = new List<int> ();
							ls.Add (k);
							spaceList.Add (oItem, ls);
						}
					}
					break;
				case "Exp":
					if (strData.Length > 0)
					{
							// A bad Exp logs column nExp with the row number and leaves Exp at 0.
							if (!Int32.TryParse(strData, out oItem.m_nExp))
							{
								if (!String.IsNullOrEmpty(strData))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nExp");
							}
					}
					else
					{
						oItem.m_nExp = 0;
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
				case "Attr":
					if (strNames.Length > k) {
						oItem.m_strAttr = strData;
					}
					break;
				case "NODEFINE":
					cellList[oItem] = vecData;
					break;
				}
				}

				// Rows are keyed by Level, so two rows with the same Level, or two with an empty
				// Level, stop the load.
				if(!_AddItem(oItem.m_nLevel, oItem))
				{
					textBytes = null;
					return false;
				}
			}

			LSLog.Log (LSLogTag.Table, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
			// Dropping the bytes makes a later load fetch the data again.
			textBytes = null;
			return true;
		}

		public void SaveToFile()
		{
			// Returns quietly until a direct text load has set filePath.
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			sb.Append (oVecLines [0]);
			sb.AppendLine ();
			sb.Append (oVecLines [1]);
			sb.AppendLine ();
			foreach(var kv in m_hTblDesignationPandect)
			{
				var oItem = kv.Value;
				List<int> ls;
				bool isSpace = spaceList.TryGetValue (oItem, out ls);
				for (int k = 0, kMax = anIndex.Count; k < kMax; ++k) {
					// A Level or Exp recorded as empty is written back empty instead of as 0.
					if (isSpace && ls.Contains (k)) {
						sb.Append ("");
					} else {

					switch(anIndex[k])
					{
				case "Level":
					sb.Append (oItem.m_nLevel);
					break;
				case "Exp":
					sb.Append (oItem.m_nExp);
					break;
				case "Attr":
					sb.Append (oItem.m_strAttr);
					break;
				case "NODEFINE":
					string[] cells;
					if (cellList.TryGetValue(oItem, out cells) && k < cells.Length) sb.Append(cells[k]);
					break;
				}
					}
					// The last column ends the row with \r\n; every other column is followed by a
					// tab.
					if (k < anIndex.Count - 1)
						sb.Append ("\t");
					else
						sb.Append ("\r\n");
				}
			}
			if (File.Exists(filePath)) File.SetAttributes (filePath, System.IO.FileAttributes.Normal);
			// Overwrites the whole file as UTF-16 little-endian; the attribute reset above clears
			// a read-only flag first.
			var writer = new StreamWriter (filePath, false, Encoding.Unicode);
			writer.Write (sb);
			writer.Close ();
			writer.Dispose ();
		}

		/// <summary> 
		/// 获取数据。根据nLevel。 
		/// </summary>
		/// <returns>数据结构StrucCTblDesignationPandect。</returns>
		public StrucCTblDesignationPandect Get(System.Int32 nLevel)
		{
			// Null means no row has this Level, which _AddItem treats as free.
			if (m_hTblDesignationPandect.ContainsKey(nLevel))
				return m_hTblDesignationPandect[nLevel];
			return null;
		}

		/// <summary> 
		/// 添加数据。根据nLevel。 
		/// </summary>
		/// <returns>成功返回true，失败返回false。</returns>
		public Boolean _AddItem(System.Int32 nLevel, StrucCTblDesignationPandect poItem)
		{
			if(Get(nLevel) != null)
			{
				LSLog.LogErrorFormat("Load File " + m_strFile + " failed, nLevel " + nLevel + " repeat");
				return false;
			}
			m_hTblDesignationPandect.Add(nLevel, poItem);
			return true;
		}

		public Dictionary<int, StrucCTblDesignationPandect> m_hTblDesignationPandect = new Dictionary<int, StrucCTblDesignationPandect>();
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		private Dictionary<StrucCTblDesignationPandect, List<int>> spaceList = new Dictionary<StrucCTblDesignationPandect, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblDesignationPandect, string[]> cellList = new Dictionary<StrucCTblDesignationPandect, string[]>();
		public List<string> keyList = new List<string>() { "Level", "Exp", "Attr" };

		public CTblDesignationPandect()
		{
		}

		public static string m_strFile = "gamedata/tbdata/table/designationPandect";
	}
}
