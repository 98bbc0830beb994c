/*
 * Defines one equipment record and a loader that parses a tab-separated table keyed by TemplateID
 * into lists of those records, then can write them back. A record can also be read and written in
 * binary through Deserialize and Serialize, which use one fixed field order. The loader maps
 * header names to column positions and parses each data row into a StrucCTblGmEquip. Each record
 * goes to _AddItem, which groups rows with a blank TemplateID under the previous ID. Saving reuses
 * the header lines, column map, blank-cell positions and unknown-column cells kept by the last
 * load.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;
//Gen By Tool. Don't modify it!!
namespace Tableload
{
    /// <summary>
    /// The constructor starts every record with 0 for numbers and an empty string for the name. A
    /// cell that is missing or blank leaves these values in place.
    /// </summary>
    [Serializable]
    public class StrucCTblGmEquip
    {
        
        public int m_nTemplateID;
        public int m_nEquipID;
        public string m_strName;
        
        public StrucCTblGmEquip()
        {
                    
            this.m_nTemplateID = 0;
            this.m_nEquipID = 0;
            this.m_strName = "";
        }

        /// <summary>
        /// Reads fields in the same order that Serialize writes them. Changing the order in one
        /// method but not the other misaligns every field that follows.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
            this.m_nTemplateID = br.ReadInt32();
            this.m_nEquipID = br.ReadInt32();
            this.m_strName = GameData.DataUtil.ReadString(br);
        }
        
        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(this.m_nTemplateID);
            bw.Write(this.m_nEquipID);
            GameData.DataUtil.Write(bw,this.m_strName);
        }
    };
    public class CTblGmEquip
    {
		/// <summary>
		/// Filled only when LoadFromFile reads the text file. If it stays empty, SaveToFile writes
		/// nothing.
		/// </summary>
		private string filePath;
        /// <summary>
        /// Holds all lines from the last load. Position 0 is the first line, position 1 is the
        /// header row, and rows start at position 2.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Pending input bytes. LoadFromFile sets this to null after parsing, on success and on a
        /// failed row alike.
        /// </summary>
        private Byte[] textBytes;
        public static string m_strFile = "gamedata/tbdata/table/gmequip";
        /// <summary>
        /// Maps a TemplateID to its records. The first record carried the ID itself; the rest had a
        /// blank ID cell.
        /// </summary>
        public Dictionary<int, List<StrucCTblGmEquip>> m_hTblGmEquip =
            new Dictionary<int, List<StrucCTblGmEquip>>();
        public static int m_nLastKey = 0;
                /// <summary>
                /// Maps each column position to a header name, or to NODEFINE for a header the
                /// class does not know. Both loading and saving switch on it.
                /// </summary>
                private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// StrucCTblGmEquip does not override Equals or GetHashCode, so this map and cellList match
		/// records by reference. That is why a record can be added here before its other fields are
		/// filled.
		/// </summary>
		private Dictionary<StrucCTblGmEquip, List<int>> spaceList = new Dictionary<StrucCTblGmEquip, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblGmEquip, string[]> cellList = new Dictionary<StrucCTblGmEquip, string[]>();
		/// <summary>
		/// Known headers. A different header count in the file is logged, not rejected.
		/// </summary>
		public List<string> keyList = new List<string>()
        {
                        "TemplateID",
			"EquipID",
			"Name",
			    };

        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // The Replace has no effect, because m_strFile contains no $area$ placeholder.
            string file = m_strFile.Replace("$area$", area);
            // LoadFromFile uses these bytes only if this callback has already stored them.
            // Otherwise it reads the text file.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) => {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Everything from any previous load is cleared, including the static m_nLastKey.
            m_hTblGmEquip.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string file = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                // For an empty path this gives "tbdata/table/gmequip.txt", because Substring(9)
                // cuts off "gamedata/".
                filePath = path + file.Substring(9) + ".txt";
            }

            if (textBytes == null)
            {
                return false;
            }

            Stream fin = new MemoryStream(textBytes);
            StreamReader fstream = new StreamReader(fin);

            String line = fstream.ReadLine();
            oVecLines.Add(line);

            while (line != null)
            {
                line = fstream.ReadLine();
		                
                // Blank lines are logged but still kept in oVecLines, so row numbers stay aligned. They
                // are skipped as rows.
                if (line != null && string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                
                if (line != null)
                    oVecLines.Add(line);
            }
            fstream.Close();
                        string[] keyword = oVecLines[1].Split('\t');
            if (keyword.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Lockstep, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // The header tab-split decides the column count. A data row with more cells than this
            // has its extras skipped.
            for (uint i = 0; i < keyword.Length; i++)
            {
                string s = keyword[i];
                if (!keyList.Contains(s))
                {
                    LSLog.Log(LSLogTag.Lockstep, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keyword[i]));
                    s = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if(anIndex.ContainsKey((int)i))
                {
                     anIndex[(int)i] = s;
                }
                else
                {
                    anIndex.Add((int)i, s);
                }
                            }
            
            // Data starts after the two header lines. i + 1 is the line number that the error
            // messages report.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] values = oVecLines[(int)i].Split('\t');
                
                StrucCTblGmEquip item = new StrucCTblGmEquip();
                int colIndex = 0;
                foreach (string strTemp in values)
                {
                                        if (colIndex > anIndex.Count - 1) continue;
                    switch (anIndex[colIndex])
                    {
                                                
                        
                        case "TemplateID":
			                                if (strTemp.Length > 0)
			                {
			                    // For a value like "12x" or one beyond the int range, TryParse
			                    // fails and the field becomes 0. A TemplateID of 0 then makes
			                    // _AddItem treat the row as a continuation of the previous ID.
			                    if (int.TryParse(strTemp, out item.m_nTemplateID) == false)
			                    {
			                        if (!String.IsNullOrEmpty(strTemp))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTemplateID");
			                    }
			                }
			                else
			                {
			                    // Storing 0 and the column position lets _AddItem inherit the
			                    // previous ID, and lets the save write this cell blank.
			                    item.m_nTemplateID = 0;
					List<int> cl;           
					if (spaceList.TryGetValue(item, out cl))
					{
					    cl.Add(colIndex);
					}
					else
					{
						cl = new List<int>();
						cl.Add(colIndex);
						spaceList.Add(item,cl);
					}
			                 }
				                        break;
			                        
                        case "EquipID":
			                                if (strTemp.Length > 0)
			                {
			                    if (int.TryParse(strTemp, out item.m_nEquipID) == false)
			                    {
			                        if (!String.IsNullOrEmpty(strTemp))
			                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nEquipID");
			                    }
			                }
			                else
			                {
			                    item.m_nEquipID = 0;
					List<int> cl;           
					if (spaceList.TryGetValue(item, out cl))
					{
					    cl.Add(colIndex);
					}
					else
					{
						cl = new List<int>();
						cl.Add(colIndex);
						spaceList.Add(item,cl);
					}
			                 }
				                        break;
			                        
                        case "Name":
			                                // Name is stored without parsing. A blank name becomes
			                                // an empty string and is not recorded in spaceList.
			                                if (keyword.Length > colIndex)
			                {
				                item.m_strName = strTemp;
                                                        }
			                
				                        break;
			                        
                        case "NODEFINE":
                            // The full row is kept, and the save picks each unknown column's cell
                            // out of it by column index.
                            cellList[item] = values;
                            break;
                    }
                    colIndex++;
                }
                                    
                // If _AddItem fails on this row, the load stops at once. Rows already added stay
                // in m_hTblGmEquip.
                if (!_AddItem(item.m_nTemplateID, item))
                {
                    textBytes = null;
                    return false;
                }
                            }
            LSLog.Log(LSLogTag.Lockstep, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;
            
            return true;
        }
        
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // Only the first two lines are copied; blank lines between rows are dropped from the
            // output.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            
            foreach (KeyValuePair<int, List<StrucCTblGmEquip>> kv in m_hTblGmEquip)
            {
                for (var i = 0; i < kv.Value.Count; i++)
                {
                    var item = kv.Value[i];
					
					List<int> cl;           
					bool exist = spaceList.TryGetValue(item,out cl);
					
		            for (int j = 0, len = anIndex.Count; j < len; ++j)
		            {
						// Positions recorded as blank are written as empty cells. Column 0 of the
						// first record in each group is the exception, since that record carried
						// the ID.
						if ((i != 0 || j != 0) && exist && cl.Contains(j))
						{
							sb.Append("");
						}
						else
						{
                        switch (anIndex[j])
                        {
                            case "TemplateID":
                                // Continuation records write an empty TemplateID, so a group of 5,
                                // blank saves in that same form.
                                if (i == 0)
                                {
                                    sb.Append(item.m_nTemplateID.ToString());
                                }
				else
				{
					sb.Append("");
				}  
                                break;
                                
                            case "EquipID":
                                sb.Append(item.m_nEquipID.ToString());
                                break;
                                
                            case "Name":
                                sb.Append(item.m_strName.ToString());
                                break;
                                
                            case "NODEFINE":
                                string[] cells;
                                // Writes the stored cell at index j if the row reached that far;
                                // otherwise the cell is left empty.
                                if (cellList.TryGetValue(item, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                                
                            default: break;
                        }
						}
		                // A tab follows each cell except the last, which ends the row with CRLF.
		                if (j < anIndex.Count - 1)
		                    sb.Append("\t");
		                else
		                {
		                    sb.Append("\r\n");
		                }
                    }
                }
            }
            //写文件
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            // The attribute reset above lets a read-only file be overwritten. The output is UTF-16
            // little-endian with a byte-order mark.
            StreamWriter fstream = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            fstream.Write(sb);
            fstream.Close();
            fstream.Dispose();
        }
        
                /// <summary>
                /// Returns the stored list itself, or null if the ID is absent.
                /// </summary>
                public List<StrucCTblGmEquip> Get(int nTemplateID)
        {
            if (m_hTblGmEquip.ContainsKey(nTemplateID))
                return m_hTblGmEquip[nTemplateID];
            return null;
        }
                /// <summary>
                /// An ID of 0 means "same as last". m_nLastKey is static and reset by LoadFromFile, so
                /// a blank first-row ID fails the load.
                /// </summary>
                public bool _AddItem(int nTemplateID, StrucCTblGmEquip poItem)
        {
            if (nTemplateID == 0)
            {
                nTemplateID = m_nLastKey;
                if (nTemplateID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                    
                poItem.m_nTemplateID = nTemplateID;
                // The list for m_nLastKey was created when that ID was added, so this appends the
                // row to that group.
                Get(nTemplateID).Add(poItem);
            }
            else if (Get(nTemplateID) != null)
            {
                // An ID used by an earlier row, even one far above, ends the load with this error.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID:{1} is repeated!", m_strFile, nTemplateID));
                return false;
            }
            else
            {
                List<StrucCTblGmEquip> poList = new List<StrucCTblGmEquip>();
                poList.Add(poItem);
                m_hTblGmEquip.Add(nTemplateID, poList);
                // Later rows with a blank ID attach here until another new ID appears.
                m_nLastKey = nTemplateID;
            }
            
            return true;
        }
                    }
}
