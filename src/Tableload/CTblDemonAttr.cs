/*
 * Defines StrucCTblDemonAttr, one row of the demonSpiritAttr table with a binary form. It also
 * defines CTblDemonAttr, which loads the tab-separated text of that table into records keyed by id
 * and can write them back. LoadFromFile parses either bytes left in textBytes by PreLoadFileBundle
 * or bytes it reads itself, and in the latter case it also sets filePath. While parsing, it fills
 * anIndex with the meaning of each header column, spaceList with empty integer cells and cellList
 * with rows that hold unknown columns. SaveToFile rebuilds the text from those collections, so it
 * depends on the state the last load left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    /// <summary>
    /// Deserialize and Serialize must keep the same field order, since the binary form carries no
    /// field names. A field added to one must be added at the same place in the other.
    /// </summary>
    [Serializable]
	public class StrucCTblDemonAttr
	{
		public int m_nid;
		public int m_nquality;
		public int m_nscore;
		public int m_nlevel;
		public int m_nelements;
		public string m_strattr;
		public int m_nweight;
		
		/// <summary>
		/// The text loader relies on these defaults. A row with fewer cells than the header leaves
		/// the remaining fields at these values, and since those cells are not in spaceList,
		/// SaveToFile writes 0 for a missing integer cell and an empty cell for attr.
		/// </summary>
		public StrucCTblDemonAttr()
		{
			m_nid = 0;
			m_nquality = 0;
			m_nscore = 0;
			m_nlevel = 0;
			m_nelements = 0;
			m_strattr = "";
			m_nweight = 0;
		}
		
		/// <summary>
		/// Reads five Int32 values, then the attr string through GameData.DataUtil, then weight as
		/// a final Int32.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nid = br.ReadInt32();
			m_nquality = br.ReadInt32();
			m_nscore = br.ReadInt32();
			m_nlevel = br.ReadInt32();
			m_nelements = br.ReadInt32();
			m_strattr = GameData.DataUtil.ReadString(br);
			m_nweight = br.ReadInt32();
		}
		
		/// <summary>
		/// Writes the same sequence that Deserialize reads, so a record written here reads back
		/// field for field.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nid);
			bw.Write(m_nquality);
			bw.Write(m_nscore);
			bw.Write(m_nlevel);
			bw.Write(m_nelements);
			GameData.DataUtil.Write(bw, m_strattr);
			bw.Write(m_nweight);
		}
	}
}
namespace Tableload
{
    /// <summary>
    /// One instance holds one loaded copy of the table. The records and bookkeeping of a previous
    /// load are cleared when LoadFromFile starts.
    /// </summary>
    public class CTblDemonAttr
    {
        /// <summary>
        /// Only fetches the bundle bytes asynchronously and keeps them for the next LoadFromFile;
        /// no parsing happens here. The path argument is not used. The callback receives m_strFile,
        /// not the area-substituted name.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<String> callback = null)
        {
            // The default m_strFile contains no "$area$" marker, so the area value leaves that
            // name unchanged.
            string strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) =>
            {
                // Once set, these bytes make the next LoadFromFile skip its own read, and filePath
                // is then left as it was.
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Resetting every collection here makes a repeated load replace the earlier contents
            // instead of adding to them.
            m_hTblDemonAttr.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string strFile = m_strFile.Replace("$area$", area);
            // Only when no preloaded bytes are waiting is the file read here, and only then is
            // filePath assigned for SaveToFile.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                // Substring(9) removes the "gamedata/" prefix. With path "work/", this gives
                // "work/tbdata/table/demonSpiritAttr.txt".
                filePath = path + strFile.Substring(9) + ".txt";
            }

            if (textBytes == null)
            {
                // Without bytes the load fails at once, and nothing has been parsed.
                return false;
            }
            
            
            System.IO.Stream m_streamReader = new MemoryStream(textBytes);
            System.IO.StreamReader sr = new System.IO.StreamReader(m_streamReader);
            
            // oVecLines[0] is a header line copied unchanged on save, and oVecLines[1] is the key
            // line parsed below.
            string line = sr.ReadLine();
            oVecLines.Add(line);
            while (line != null) 
            {
                // The logged row is oVecLines.Count + 1, the 1-based line number of the line just
                // read. A blank line after five stored lines is reported as row 6.
                line = sr.ReadLine();
                // Blank lines are logged and kept in oVecLines, but skipped as rows.
                if (line != null && string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (line != null)
                {
                    oVecLines.Add(line);
                }
            }
            // Closing the reader also closes the MemoryStream wrapped around textBytes.
            sr.Close();
            
            //read Tips
            var arrTips = oVecLines[1].Split('\t');
            // A mismatch with keyList only logs. Missing names stay absent from anIndex, and extra
            // names are mapped to NODEFINE below.
            if (arrTips.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Other, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
            }
            //read Keys
            {
                // One anIndex entry is made per header column, so anIndex.Count equals
                // arrTips.Length and bounds the cells read and written per row.
                for (UInt32 index = 0; index < arrTips.Length; index++)
                {
                    string key = arrTips[index];
                    // An unknown key becomes "NODEFINE". Its cells are kept on load and saved
                    // back.
                    if (!keyList.Contains(key))
                    {
                        LSLog.Log(LSLogTag.Other, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile,arrTips[index]));
                        key = "NODEFINE";
                    }
                    if (anIndex.ContainsKey((int)index))
                    {
                        anIndex[(int)index] = key;
                    }
                    else
                    {
                        anIndex.Add((int)index, key);
                    }
                }
            }
            
				
            // Rows are parsed from index 2 on. index + 1 in the error logs is the 1-based line
            // number in the file.
            for (UInt32 index = 2; index < oVecLines.Count; index++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)index].Trim()))
                    continue;
                string[] row_array = oVecLines[(int)index].Split('\t');
                StrucCTblDemonAttr structItem = new StrucCTblDemonAttr();
                int col_index = 0;
                int col_total = row_array.Length;
                while(col_index < col_total) 
                {
                    string one = row_array[col_index];
                    // Cells beyond the header width are skipped and do not survive a save, which
                    // writes only anIndex.Count cells per row.
                    if (col_index > anIndex.Count - 1)
                    {
                        col_index++;
                        continue;
                    }
                    switch (anIndex[col_index])
                    {
                        // An empty integer cell is set to 0, and its column position is stored in
                        // spaceList for this record so SaveToFile restores the blank. Every
                        // integer column below follows the same steps.
                        case "id":
                        if(one.Length > 0)
                        {
                            // If the parse fails, TryParse leaves 0 in the field and an error is
                            // logged. The column does not enter spaceList, so a cell such as "x5"
                            // is saved as 0.
                            if(!Int32.TryParse(one, out structItem.m_nid))
                            {
                                if(!String.IsNullOrEmpty(one))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, index + 1, "nid");
                            }
                        }
                        else
                        {
                            structItem.m_nid = 0;

                            List<int> slist0;
                            // The first empty cell of a row creates its list, and later empty
                            // cells of the same row add to it; a row with empty score and weight
                            // ends with both positions.
                            if(spaceList.TryGetValue(structItem,out slist0))
                            {
                                slist0.Add(col_index);
                            }
                            else
                            {
                                slist0 = new List<int>();
                                slist0.Add(col_index);
                                spaceList.Add(structItem,slist0);
                            }
                        }
                        break;
                case "quality":
                        if(one.Length > 0)
                        {
                            if(!Int32.TryParse(one, out structItem.m_nquality))
                            {
                                if(!String.IsNullOrEmpty(one))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, index + 1, "nquality");
                            }
                        }
                        else
                        {
                            structItem.m_nquality = 0;

                            List<int> slist1;
                            if(spaceList.TryGetValue(structItem,out slist1))
                            {
                                slist1.Add(col_index);
                            }
                            else
                            {
                                slist1 = new List<int>();
                                slist1.Add(col_index);
                                spaceList.Add(structItem,slist1);
                            }
                        }
                        break;
                case "score":
                        if(one.Length > 0)
                        {
                            if(!Int32.TryParse(one, out structItem.m_nscore))
                            {
                                if(!String.IsNullOrEmpty(one))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, index + 1, "nscore");
                            }
                        }
                        else
                        {
                            structItem.m_nscore = 0;

                            List<int> slist2;
                            if(spaceList.TryGetValue(structItem,out slist2))
                            {
                                slist2.Add(col_index);
                            }
                            else
                            {
                                slist2 = new List<int>();
                                slist2.Add(col_index);
                                spaceList.Add(structItem,slist2);
                            }
                        }
                        break;
                case "level":
                        if(one.Length > 0)
                        {
                            if(!Int32.TryParse(one, out structItem.m_nlevel))
                            {
                                if(!String.IsNullOrEmpty(one))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, index + 1, "nlevel");
                            }
                        }
                        else
                        {
                            structItem.m_nlevel = 0;

                            List<int> slist3;
                            if(spaceList.TryGetValue(structItem,out slist3))
                            {
                                slist3.Add(col_index);
                            }
                            else
                            {
                                slist3 = new List<int>();
                                slist3.Add(col_index);
                                spaceList.Add(structItem,slist3);
                            }
                        }
                        break;
                case "elements":
                        if(one.Length > 0)
                        {
                            if(!Int32.TryParse(one, out structItem.m_nelements))
                            {
                                if(!String.IsNullOrEmpty(one))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, index + 1, "nelements");
                            }
                        }
                        else
                        {
                            structItem.m_nelements = 0;

                            List<int> slist4;
                            if(spaceList.TryGetValue(structItem,out slist4))
                            {
                                slist4.Add(col_index);
                            }
                            else
                            {
                                slist4 = new List<int>();
                                slist4.Add(col_index);
                                spaceList.Add(structItem,slist4);
                            }
                        }
                        break;
                // attr is kept as text, empty included. It needs no spaceList entry, since an
                // empty string is written back empty anyway.
                case "attr":
                        if (arrTips.Length > col_index)
                        {
                        structItem.m_strattr = one;
                    }
                        break;
                case "weight":
                        if(one.Length > 0)
                        {
                            if(!Int32.TryParse(one, out structItem.m_nweight))
                            {
                                if(!String.IsNullOrEmpty(one))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, index + 1, "nweight");
                            }
                        }
                        else
                        {
                            structItem.m_nweight = 0;

                            List<int> slist6;
                            if(spaceList.TryGetValue(structItem,out slist6))
                            {
                                slist6.Add(col_index);
                            }
                            else
                            {
                                slist6 = new List<int>();
                                slist6.Add(col_index);
                                spaceList.Add(structItem,slist6);
                            }
                        }
                        break;
                    case "NODEFINE":
                        // The entire split row is kept, so a row with several unknown columns
                        // needs one entry. SaveToFile reads the cell at each NODEFINE position
                        // from it.
                        cellList[structItem] = row_array;
                        break;
                }
                col_index++;
            }
				// A repeated id aborts the load. textBytes is then cleared.
				if (!_AddItem(structItem.m_nid, structItem))
				{
					// Records added before the repeated id remain in m_hTblDemonAttr, so a false
					// result leaves a partial table. An empty or unparsable id counts as 0, so two
					// such rows collide.
					textBytes = null;
					return false;
				}
			}
            // The reported line count includes the header lines and blank lines, and the column
            // count is that of keyList rather than the file.
            LSLog.Log(LSLogTag.Other, String.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile, oVecLines.Count, keyList.Count));
            // Clearing textBytes makes the next load read the file again unless new bytes are
            // preloaded.
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Writes nothing when filePath is empty, which holds until a load has read through
        /// LoadTableTxt. After the two stored header lines, each record becomes one tab-separated
        /// line in anIndex column order, taken in the dictionary's enumeration order.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            // sb is public and still holds the built text after the write.
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var item in m_hTblDemonAttr)
            {
                StrucCTblDemonAttr Atem = item.Value;
                List<int> slist0;
                // StrucCTblDemonAttr does not override Equals or GetHashCode, so this lookup
                // matches by object identity. Only the record objects created by the last load
                // find their empty-cell positions.
                bool bHaveSpace = spaceList.TryGetValue(Atem, out slist0);
                for (int S_index = 0, S_length = anIndex.Count; S_index < S_length; ++S_index)
                {
                    // A position recorded as empty in the source is written empty again, so blank
                    // integer cells do not come back as 0.
                    if (bHaveSpace && slist0.Contains(S_index))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[S_index])
                        {
                            case "id":
                                sb.Append(Atem.m_nid.ToString());
                            break;
case "quality":
                                sb.Append(Atem.m_nquality.ToString());
                            break;
case "score":
                                sb.Append(Atem.m_nscore.ToString());
                            break;
case "level":
                                sb.Append(Atem.m_nlevel.ToString());
                            break;
case "elements":
                                sb.Append(Atem.m_nelements.ToString());
                            break;
case "attr":
                                sb.Append(Atem.m_strattr.ToString());
                            break;
case "weight":
                                sb.Append(Atem.m_nweight.ToString());
                            break;
                            case "NODEFINE":
                                string[] cells;
                                // Takes the cell at the same position from the row stored at load.
                                // A stored row shorter than the header gives an empty cell.
                                if (cellList.TryGetValue(Atem, out cells) && S_index < cells.Length) sb.Append(cells[S_index]);
                                break;
                        }
                    }

                    // Tabs separate the cells, and the last cell ends with "\r\n"; the header
                    // lines use AppendLine, which ends with Environment.NewLine.
                    if (S_index < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears read-only before overwriting. This is skipped if the file is missing.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The file is overwritten, not appended, and written as UTF-16 little-endian with a
            // byte order mark through Encoding.Unicode.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns null for an id not loaded, and _AddItem relies on that to detect repeats.
        /// </summary>
        public StrucCTblDemonAttr Get(int nid)
        {
	        if (m_hTblDemonAttr.ContainsKey(nid))
                return m_hTblDemonAttr[nid];
            return null;
        }
		/// <summary>
		/// Rejects an id already present and logs it. The UInt32 cast prints a negative id as
		/// unsigned, so -2 appears as 4294967294.
		/// </summary>
		public bool _AddItem(int nid, StrucCTblDemonAttr poItem)
		{
            if (Get(nid) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nid {1} repeat", m_strFile, (UInt32)(nid)));
                return false;
            }
			m_hTblDemonAttr.Add(nid, poItem);
			return true;
		}
		/// <summary>
		/// Static and shared by all instances. It is the bundle name, the log label and, without
		/// its first nine characters, the base of filePath.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/demonSpiritAttr";
	
		/// <summary>
		/// Records by id. The field is public, so callers can use it besides Get.
		/// </summary>
		public Dictionary<int, StrucCTblDemonAttr> m_hTblDemonAttr = new Dictionary<int, StrucCTblDemonAttr>();
		/// <summary>
		/// Maps each column position to a key from keyList or to NODEFINE. Parsing and saving both
		/// dispatch on it.
		/// </summary>
		Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Per record, the column positions whose integer cell was empty in the source.
		/// </summary>
		Dictionary<StrucCTblDemonAttr, List<int>> spaceList = new Dictionary<StrucCTblDemonAttr, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		Dictionary<StrucCTblDemonAttr, string[]> cellList = new Dictionary<StrucCTblDemonAttr, string[]>();
		/// <summary>
		/// The column names this class understands. Any other header name becomes NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>(){"id","quality","score","level","elements","attr","weight"};
		/// <summary>
		/// Assigned only when LoadFromFile reads the file itself. An empty value keeps SaveToFile
		/// from writing.
		/// </summary>
		string filePath;
		/// <summary>
		/// All non-null lines of the last load, blank ones included. Only the first two are reused
		/// by SaveToFile.
		/// </summary>
		List<string> oVecLines;
		public StringBuilder sb;
        /// <summary>
        /// Bytes pending parse, from PreLoadFileBundle or LoadFromFile. They are cleared after a
        /// finished parse or a repeated id.
        /// </summary>
        private byte[] textBytes;
	}
}
