/*
 * Reads a tab-separated table from text bytes into groups of rows keyed by an integer ID, and can
 * write the parsed rows back out as text. The bytes come from PreLoadFileBundle ahead of time; if
 * none are waiting, LoadFromFile reads them through tablemgr and sets the save path. LoadFromFile
 * maps each header name to a column and parses every data row into a row object. It then passes
 * the row to _AddItem, which either starts a new group or, for a blank key, adds the row to the
 * group of the last key seen. spaceList and cellList, filled during the load, let SaveToFile
 * restore blank numeric cells and unrecognised columns.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
	public class CTblGateItemLevel
	{
		/// <summary>
		/// Maps each key to its group of rows in file order. Only the first row of a group had the
		/// key in its cell; later rows had a blank key cell and were given the key by _AddItem.
		/// </summary>
		public Dictionary<int, List<StrucCTblGateItemLevel> > m_hTblGateItemLevel = new Dictionary<int, List<StrucCTblGateItemLevel> >();
		public static string m_strFile = "gamedata/tbdata/table/gateitemlevel";

		/// <summary>
		/// Maps each column position to its header name, or to NODEFINE for a header missing from
		/// keyList. Its count equals the header's column count, and it bounds both the row parse
		/// and the save.
		/// </summary>
		Dictionary<int, string> anIndex=new Dictionary<int, string>();
		private string filePath ;
		/// <summary>
		/// Holds every line read, including the first line and the header, which the save copies
		/// verbatim. Data rows start at index 2.
		/// </summary>
		private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Holds the columns of each row whose numeric cell was blank. The field is still set to 0,
		/// but the save writes an empty cell there instead of 0.
		/// </summary>
		Dictionary<StrucCTblGateItemLevel, List<int>> spaceList = new Dictionary<StrucCTblGateItemLevel, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		Dictionary<StrucCTblGateItemLevel, string[]> cellList = new Dictionary<StrucCTblGateItemLevel, string[]>();


		/// <summary>
		/// Lists the header names this code parses. Any other header name is mapped to NODEFINE and
		/// kept only as raw text.
		/// </summary>
		public  List<string> keyList=new List<string>
		{
			"TemplateID",
			"Level",
			"Exp",
			"Spercent",
			"Svalue",
			"Power",
		};	
        #region 异步的方法
        /// <summary>
        /// Starts an asynchronous bundle read. When it finishes, the bytes wait in textBytes for
        /// the next LoadFromFile, and the callback receives m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            string fileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                {
                    callback(m_strFile);
                }
            });
        }
        #endregion
        /// <summary>
        /// Bytes are held between PreLoadFileBundle and LoadFromFile, and are cleared after a
        /// load, whether it succeeds or fails.
        /// </summary>
        byte[] textBytes = null;
		/// <summary>
		/// Returns false when no bytes can be obtained or when _AddItem rejects a row. Rows added
		/// before the rejected one stay in m_hTblGateItemLevel.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblGateItemLevel.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();

            oVecLines=new List<string>();
            string fileName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Substring(9) drops the first nine characters, the "gamedata/" prefix, so path
                // "root/" gives the save path "root/tbdata/table/gateitemlevel.txt".
                filePath = path + fileName.Substring(9) + ".txt";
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
                // A blank line is logged and kept in oVecLines, but skipped as a row.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine!=null)
                    oVecLines.Add(strLine);
                else
                    break;

            }
            sr.Close();
            // oVecLines[0] is not parsed and is only written back by the save. oVecLines[1] holds
            // the tab-separated column names.
            string[] key = oVecLines[1].Split('\t');
            // 格式与代码中不相符!
            if (key.Length != keyList.Count)
            {
                // A count mismatch is only logged. Columns are still matched by name below, so
                // reordered columns load into the right fields.
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < key.Length; i++)
            {
                string a = key[(int)i];
                if (!keyList.Contains(a))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, key[(int)i]));
                    a = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = a;
                }
                else
                {
                    anIndex.Add((int)i, a);
                }

            }
            // Starting at 2 skips the first line and the header. i + 1 in the error logs is the
            // row's 1-based line in the file.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] ss = oVecLines[(int)i].Split('\t');
                StrucCTblGateItemLevel st = new StrucCTblGateItemLevel();
                for (int j = 0; j < ss.Length;j++)
                {
                    string val = ss[j];
                    // Cells beyond the header's column count are ignored. A row shorter than the
                    // header leaves its missing fields as the new row object started them.
                    if (j > anIndex.Count - 1)
                        continue;
                    switch (anIndex[j])
                    {
					case "TemplateID":
						if(val.Length > 0)
						{
						// A non-numeric cell is logged, TryParse leaves the field at 0, and the
						// row is still added. For the key column this makes the row a continuation
						// of the previous group.
						if(!int.TryParse (val, out st.m_nTemplateID))
						{
							if (!string.IsNullOrEmpty(val))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTemplateID");
						}
						}
						else{
						// A blank key reads as 0, which _AddItem treats as a continuation of the
						// previous key's group. Recording column j lets the save write the cell
						// blank again.
						st.m_nTemplateID=0;
	                        List<int> xIdx;
	                        if (spaceList.TryGetValue(st, out xIdx))
	                        {
	                            xIdx.Add(j);
	                        }
	                        else
	                        {
	                            xIdx = new List<int>();
	                            xIdx.Add(j);
	                            spaceList.Add(st, xIdx);
	                        }						
						}
						break;
					case "Level":
						if(val.Length > 0)
						{
						if(!int.TryParse (val, out st.m_nLevel))
						{
							if (!string.IsNullOrEmpty(val))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
						}
						}
						else{
						st.m_nLevel=0;
	                        List<int> xIdx;
	                        if (spaceList.TryGetValue(st, out xIdx))
	                        {
	                            xIdx.Add(j);
	                        }
	                        else
	                        {
	                            xIdx = new List<int>();
	                            xIdx.Add(j);
	                            spaceList.Add(st, xIdx);
	                        }						
						}
						break;
					case "Exp":
						if(val.Length > 0)
						{
						if(!int.TryParse (val, out st.m_nExp))
						{
							if (!string.IsNullOrEmpty(val))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nExp");
						}
						}
						else{
						// For example, a blank Exp cell loads as 0 and saves blank, while a cell
						// holding "0" loads as 0 and saves as "0".
						st.m_nExp=0;
	                        List<int> xIdx;
	                        if (spaceList.TryGetValue(st, out xIdx))
	                        {
	                            xIdx.Add(j);
	                        }
	                        else
	                        {
	                            xIdx = new List<int>();
	                            xIdx.Add(j);
	                            spaceList.Add(st, xIdx);
	                        }						
						}
						break;
					case "Spercent":
						if(val.Length > 0)
						{
						if(!int.TryParse (val, out st.m_nSpercent))
						{
							if (!string.IsNullOrEmpty(val))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSpercent");
						}
						}
						else{
						st.m_nSpercent=0;
	                        List<int> xIdx;
	                        if (spaceList.TryGetValue(st, out xIdx))
	                        {
	                            xIdx.Add(j);
	                        }
	                        else
	                        {
	                            xIdx = new List<int>();
	                            xIdx.Add(j);
	                            spaceList.Add(st, xIdx);
	                        }						
						}
						break;
					case "Svalue":
						if(val.Length > 0)
						{
						if(!int.TryParse (val, out st.m_nSvalue))
						{
							if (!string.IsNullOrEmpty(val))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSvalue");
						}
						}
						else{
						st.m_nSvalue=0;
	                        List<int> xIdx;
	                        if (spaceList.TryGetValue(st, out xIdx))
	                        {
	                            xIdx.Add(j);
	                        }
	                        else
	                        {
	                            xIdx = new List<int>();
	                            xIdx.Add(j);
	                            spaceList.Add(st, xIdx);
	                        }						
						}
						break;
					case "Power":
						if(val.Length > 0)
						{
						if(!int.TryParse (val, out st.m_nPower))
						{
							if (!string.IsNullOrEmpty(val))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPower");
						}
						}
						else{
						st.m_nPower=0;
	                        List<int> xIdx;
	                        if (spaceList.TryGetValue(st, out xIdx))
	                        {
	                            xIdx.Add(j);
	                        }
	                        else
	                        {
	                            xIdx = new List<int>();
	                            xIdx.Add(j);
	                            spaceList.Add(st, xIdx);
	                        }						
						}
						break;
					case "NODEFINE":
						// Stores the whole row once, however many NODEFINE columns it has. The
						// save picks cells out by column position.
						cellList[st] = ss;
						break;
                        default:
                            break;
                        }
                    }
                    // Passes the parsed TemplateID, which is 0 when the cell was blank or not a
                    // number.
                    if (!_AddItem((int)st.m_nTemplateID, st))
                    {
                        textBytes = null;
                        return false;
                    }
                }
                // Reports keyList.Count as the column count, not the header's column count.
                LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
                textBytes = null;
                return true;
        }
		/// <summary>
		/// Rebuilds the file from the loaded rows rather than from oVecLines. As a result, blank
		/// lines are dropped, and rows come out grouped by key in the dictionary's enumeration
		/// order.
		/// </summary>
		public void SaveToFile()
		{
            // filePath stays null when the bytes came from PreLoadFileBundle, so the check skips
            // the save.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // Copies the first two lines verbatim and ends them with AppendLine, while each data
            // row below ends with \r\n.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach(var pair in m_hTblGateItemLevel)
			{
				for(int i=0;i<pair.Value.Count;i++)
				{
					StrucCTblGateItemLevel st = pair.Value[i];
					List<int> xIdx;
					bool isExist=spaceList.TryGetValue (st, out xIdx);
					for(int j=0,jc=anIndex.Count;j<jc;j++)
					{
						// The (i != 0 || j != 0) test sends column 0 of a group's first row
						// through the switch even if it is recorded as blank. In later rows, any
						// recorded blank column is written empty.
						if((i != 0 || j != 0) && isExist && xIdx.Contains (j))
						{
							sb.Append("");
						}
						else
						{
						switch(anIndex[j])
						{
						case "TemplateID":
							// Only a group's first row carries the key, and later rows get an
							// empty key cell that reloads as a continuation. For example, group 5
							// with two rows saves as "5\t..." and then "\t...".
							if(i==0)						
	                     		sb.Append(st.m_nTemplateID.ToString ());
							else
								sb.Append("");
							break;
						case "Level":
	                     	sb.Append(st.m_nLevel.ToString ());					
							break;
						case "Exp":
	                     	sb.Append(st.m_nExp.ToString ());					
							break;
						case "Spercent":
	                     	sb.Append(st.m_nSpercent.ToString ());					
							break;
						case "Svalue":
	                     	sb.Append(st.m_nSvalue.ToString ());					
							break;
						case "Power":
	                     	sb.Append(st.m_nPower.ToString ());					
							break;
						case "NODEFINE":
							string[] cells;
							// A row shorter than the header has fewer cells, so j < cells.Length
							// guards the index. A row with no stored cells gets an empty cell.
							if (cellList.TryGetValue(st, out cells) && j < cells.Length) sb.Append(cells[j]);
							break;
						}
						}
						// Puts tabs between cells and \r\n after the last one, so every row has
						// exactly anIndex.Count cells.
						if(j<(anIndex.Count-1))
                     		sb.Append("\t");
                 		else
						{
							sb.Append("\r\n");
		                }
					}
				}
			}
            // Clears the read-only attribute so that the overwrite can succeed. This is skipped if the
            // file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the whole file rather than appending, writing it as UTF-16 through
            // Encoding.Unicode.
            StreamWriter sw = new StreamWriter(filePath,false,  Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
		}
		/// <summary>
		/// Returns the stored list itself, so _AddItem and callers add to the table's own group.
		/// Returns null for an unknown key.
		/// </summary>
		public List<StrucCTblGateItemLevel> Get(int nTemplateID)
		{
			if(m_hTblGateItemLevel.ContainsKey (nTemplateID))
			    return m_hTblGateItemLevel [nTemplateID];
			return null;
		}
		/// <summary>
		/// Returns false for a blank key before any keyed row, or for a key already present. For
		/// example, keys 5, 0, 0, 7 give group 5 with three rows and group 7 with one.
		/// </summary>
		public bool _AddItem(int nTemplateID, StrucCTblGateItemLevel poItem)
		{
			if (nTemplateID == 0)
			{
				// m_nLastKey is static and is reset by LoadFromFile, so a leading blank key in a new
				// load fails it.
				nTemplateID = m_nLastKey;
				if (nTemplateID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				// Writes the resolved key into the row, so the save and callers see the group's
				// key instead of 0.
				poItem.m_nTemplateID = nTemplateID;
				Get(nTemplateID).Add(poItem);
				return true;
			}

			if (Get(nTemplateID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID:{1} is repeated!", m_strFile, nTemplateID));
				return false;
			}

			List<StrucCTblGateItemLevel> oStruc=new	List<StrucCTblGateItemLevel>();
			oStruc.Add (poItem);
			m_hTblGateItemLevel.Add (nTemplateID, oStruc);
			m_nLastKey = nTemplateID;
            return true;
		}
		public static int  m_nLastKey = 0;
	}
}
