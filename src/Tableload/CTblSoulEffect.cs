using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;

namespace Tableload
{
	/// <summary>
	/// Holds the soul effect table keyed by TemplateID. It can reload it from a tab-separated text
	/// file and write it back with the same two header lines.
	/// </summary>
	public class CTblSoulEffect
	{
		/// <summary>
		/// Contains no "$area$" token, so the area replacement below leaves this path unchanged.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/soulEffectTemp";
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		public Dictionary<int, StrucCTblSoulEffect> m_hTblSoulEffect = new Dictionary<int, StrucCTblSoulEffect>();
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Keyed by row object reference. It lists the column indexes whose numeric cell was blank
		/// in the source, so SaveToFile can write them blank again instead of "0".
		/// </summary>
		Dictionary<StrucCTblSoulEffect, List<int>> spaceList = new Dictionary<StrucCTblSoulEffect, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		Dictionary<StrucCTblSoulEffect, string[]> cellList = new Dictionary<StrucCTblSoulEffect, string[]>();
        /// <summary>
        /// Known column names. A header name not in this list is mapped to "NODEFINE", and its
        /// cells are kept on load and written back on save.
        /// </summary>
        public List<string> keyList = new List<string>() { "TemplateID", "Name", "Description", "Kind", "MainAssetID", "EffectID", "FlySoundID", "FadeEffectID", "FadeSoundID"};
		private byte[] textBytes;
		/// <summary>
		/// Fetches the file asynchronously and keeps the bytes for the next LoadFromFile. The
		/// callback receives the unreplaced path in m_strFile.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
			string file = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (byte[] bytes) =>
			{
				textBytes = bytes;
				if (callback != null) callback(m_strFile);
			});
		}
        /// <summary>
        /// Parses the whole file into m_hTblSoulEffect. It returns false when no bytes are
        /// available or a TemplateID repeats. On a repeat, rows added before it stay in the map.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblSoulEffect.Clear();
            anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
            oVecLines = new List<string>();
			string file = m_strFile.Replace("$area$", area);
			// Bytes given by PreLoadFileBundle are used first. Only a direct read sets filePath,
			// so the save path depends on how the bytes arrived.
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// Substring(9) drops the 9-character "gamedata/" prefix. For example, path "D:/x/"
				// gives "D:/x/tbdata/table/soulEffectTemp.txt".
				filePath = path + file.Substring(9) + ".txt";
			}
            if (textBytes == null) return false;
            Stream sr = new MemoryStream(textBytes);
            StreamReader oReader = new StreamReader(sr);
            string strLine = oReader.ReadLine();
            // The first line is added before the loop, so oVecLines[0] is the first line even when
            // it is blank. An empty stream adds a null here.
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = oReader.ReadLine();
                // Count + 1 is the 1-based row number of the line about to be added. Blank lines
                // are still kept, but skipped as data rows.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            oReader.Close();
            //first comment line and second type line;
            //read second type line to check it changed or not
            string[] columnTypes = oVecLines[1].Split('\t');
            // Only logs. Loading goes on and maps columns by name, so reordered columns still read
            // correctly.
            if (columnTypes.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.GameData, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < columnTypes.Length; i++)
            {
                string columnName = columnTypes[i];
                if (!keyList.Contains(columnName))
                {
                    LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, columnTypes[i]));
                    columnName = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if(anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = columnName;
                }
                else
                {
                    anIndex.Add((int)i, columnName);
                }
            }

            // iindex + 1 in the error logs is the 1-based file row.
            for (uint iindex = 2; iindex < oVecLines.Count; ++iindex)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)iindex].Trim()))
                    continue;
                string[] names = oVecLines[(int)iindex].Split('\t');
                StrucCTblSoulEffect oItem = new StrucCTblSoulEffect();

                int itabIndex = 0, tabLen = names.Length;
                while (itabIndex < tabLen)
                {
                    var poField = names[itabIndex];
                    // Cells past the last header column are dropped.
                    if (itabIndex > anIndex.Count - 1)
                    {
                        //multi columns, may be something wrong?
                    }
                    else
                    {
                    switch (anIndex[itabIndex])
                    {
                        case "TemplateID":
                            // A blank TemplateID stays 0 and its column is remembered, so saving
                            // writes an empty cell. A non-numeric value is logged, and TryParse
                            // leaves 0.
                            if(poField.Length > 0)
                            {
                                if (!int.TryParse(poField, out oItem.m_nTemplateID))
                                {
                                    if (!string.IsNullOrEmpty(poField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (iindex + 1), "nTemplateID");
                                }
                            }
                            else
                            {
						        oItem.m_nTemplateID = 0;
						        List<int> spaceArr;
						        if (spaceList.TryGetValue(oItem, out spaceArr))
						        {
						        	spaceArr.Add(itabIndex);
						        }
						        else
						        {
						        	spaceArr = new List<int>();
						        	spaceArr.Add(itabIndex);
						        	spaceList.Add(oItem, spaceArr);
						        }
                            }
                            break;
                        case "Name":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strName = poField;
                            }
                            break;
                        case "Description":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strDescription = poField;
                            }
                            break;
                        case "Kind":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strKind = poField;
                            }
                            break;
                        case "MainAssetID":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strMainAssetID = poField;
                            }
                            break;
                        case "EffectID":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strEffectID = poField;
                            }
                            break;
                        case "FlySoundID":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strFlySoundID = poField;
                            }
                            break;
                        case "FadeEffectID":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strFadeEffectID = poField;
                            }
                            break;
                        case "FadeSoundID":
                            if(columnTypes.Length > itabIndex)
                            {
						        oItem.m_strFadeSoundID = poField;
                            }
                            break;
                        case "NODEFINE":
                            {
                                //keep this row's cells for the save
                                cellList[oItem] = names;
                            }
                            break;
                    }
                    }
                    itabIndex++;
                }
                // The key is the parsed TemplateID, so blank or unparsable IDs all key as 0 and
                // the second such row fails as a repeat.
                if (!_AddItem(oItem.m_nTemplateID, oItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clears the cached bytes so a later load reads again instead of reusing them.
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Rewrites the file from memory: the two original header lines, then one row per entry in
        /// dictionary enumeration order. Columns follow the loaded header's order.
        /// </summary>
        public void SaveToFile()
		{
			// Nothing is written when filePath is empty.
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (var iter in m_hTblSoulEffect)
			{
				StrucCTblSoulEffect oItem = iter.Value;
                List<int> spaceArr;
                bool isSpace = spaceList.TryGetValue(oItem, out spaceArr);
                for (int i = 0, iMax = anIndex.Count; i < iMax; ++i)
                {
                    // Keeps cells that were blank in the source blank, instead of writing the
                    // default 0.
                    if (isSpace && spaceArr.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "TemplateID":
                                sb.Append(oItem.m_nTemplateID.ToString());
                                break;
                            case "Name":
                                sb.Append(oItem.m_strName.ToString());
                                break;
                            case "Description":
                                sb.Append(oItem.m_strDescription.ToString());
                                break;
                            case "Kind":
                                sb.Append(oItem.m_strKind.ToString());
                                break;
                            case "MainAssetID":
                                sb.Append(oItem.m_strMainAssetID.ToString());
                                break;
                            case "EffectID":
                                sb.Append(oItem.m_strEffectID.ToString());
                                break;
                            case "FlySoundID":
                                sb.Append(oItem.m_strFlySoundID.ToString());
                                break;
                            case "FadeEffectID":
                                sb.Append(oItem.m_strFadeEffectID.ToString());
                                break;
                            case "FadeSoundID":
                                sb.Append(oItem.m_strFadeSoundID.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(oItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // Tab between cells. Each data row ends with "\r\n", while header lines use
                    // Environment.NewLine.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears attributes such as read-only before overwriting. This is skipped if the file
            // does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Writes UTF-16 little-endian with a byte order mark, replacing the whole file.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		/// <summary>
		/// Returns null for an unknown ID instead of throwing.
		/// </summary>
		public StrucCTblSoulEffect Get(int nTemplateID)
		{
			if (m_hTblSoulEffect.ContainsKey(nTemplateID)) return m_hTblSoulEffect[nTemplateID];
			return null;
		}
		/// <summary>
		/// Rejects a duplicate ID with a logged error. The ID is logged cast to UInt32, so a
		/// negative ID prints as a large number.
		/// </summary>
		public bool _AddItem(int nTemplateID, StrucCTblSoulEffect poItem)
		{
			if(Get(nTemplateID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, (UInt32)nTemplateID));
				return false;
			}
			m_hTblSoulEffect.Add(nTemplateID, poItem);
			return true;
		}
	}
#if OTHER_VERSION
	// Another copy of StrucCTblSoulEffect (the row with Serialize/Deserialize in StrucCTblSoulEffect.cs is built).
	/// <summary>
	/// One row of the soul effect table. The constructor gives strings "" so saving never appends
	/// null.
	/// </summary>
	[System.Serializable]
	public class StrucCTblSoulEffect
	{
		public int m_nTemplateID;
		public string m_strName;
		public string m_strDescription;
		public string m_strKind;
		public string m_strMainAssetID;
		public string m_strEffectID;
		public string m_strFlySoundID;
		public string m_strFadeEffectID;
		public string m_strFadeSoundID;
		public StrucCTblSoulEffect()
		{
			m_nTemplateID = default(Int32);
			m_strName = "";
			m_strDescription = "";
			m_strKind = "";
			m_strMainAssetID = "";
			m_strEffectID = "";
			m_strFlySoundID = "";
			m_strFadeEffectID = "";
			m_strFadeSoundID = "";
		}
	}
#endif

}
