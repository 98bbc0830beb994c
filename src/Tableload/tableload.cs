/*
 * Loads a tab-separated table of six integer columns into records keyed by CopyType, and can write
 * those records back as text. CcopyFiveElements gets the raw bytes in one of two ways:
 * PreLoadFileBundle's asynchronous callback, or tablemgr's LoadTableTxt inside LoadFromFile. It
 * then maps header names to column positions and parses each later row into a
 * StrucCcopyFiveElements. Besides the values, it keeps the header lines, which cells were empty
 * and the cells of unknown columns, so SaveToFile can rebuild the file close to its input. The two
 * Struc classes also write and read themselves as fixed sequences of 32-bit integers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{

    /// <summary>
    /// One table row with one integer field per known column. A stored 0 can mean a literal 0, an
    /// empty cell or a cell that failed to parse.
    /// </summary>
    [Serializable]
    public class StrucCcopyFiveElements
    {
        public int m_nCopyType;
        public int m_nmetal;
        public int m_nwood;
        public int m_nwater;
        public int m_nfire;
        public int m_nearth;
        public StrucCcopyFiveElements()
        {
            m_nCopyType = 0;
            m_nmetal = 0;
            m_nwood = 0;
            m_nwater = 0;
            m_nfire = 0;
            m_nearth = 0;
        }

        /// <summary>
        /// Reads six 32-bit integers, 24 bytes in all, in the same field order Serialize writes
        /// them. The two methods must change together or every later field shifts.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nCopyType = br.ReadInt32();
            m_nmetal = br.ReadInt32();
            m_nwood = br.ReadInt32();
            m_nwater = br.ReadInt32();
            m_nfire = br.ReadInt32();
            m_nearth = br.ReadInt32();
        }

        /// <summary>
        /// No length or version prefix is written, so a reader tells records apart only by their
        /// fixed 24-byte size.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nCopyType);
            bw.Write(m_nmetal);
            bw.Write(m_nwood);
            bw.Write(m_nwater);
            bw.Write(m_nfire);
            bw.Write(m_nearth);
        }
    }

    /// <summary>
    /// Loads the tab-separated copyFiveElements table. Line 0 and line 1 are header lines that are
    /// kept word for word. Line 1 names the columns, and every later non-blank line is one row,
    /// keyed by CopyType.
    /// </summary>
    public class CcopyFiveElements
    {
        /// <summary>
        /// Target of SaveToFile, set only when LoadFromFile reads the bytes itself. Substring(9)
        /// drops the leading "gamedata/" of m_strFile, so path "out/" gives
        /// "out/tbdata/table/copyFiveElements.txt". A load from preloaded bytes leaves it unset, or
        /// at the value from an earlier load.
        /// </summary>
        private string filePath;
        public Dictionary<int, StrucCcopyFiveElements> m_hcopyFiveElements = new Dictionary<int, StrucCcopyFiveElements>();
        /// <summary>
        /// Every line of the last load in file order, blank ones included. SaveToFile reuses only
        /// the first two.
        /// </summary>
        List<string> oVecLines;
        public StringBuilder sb;
        public static string m_strFile = "gamedata/tbdata/table/copyFiveElements";

        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions whose cell was empty. SaveToFile uses this to
        /// write an empty cell there instead of the 0 stored in the field. Keys are the row objects
        /// themselves.
        /// </summary>
        Dictionary<StrucCcopyFiveElements, List<int>> spaceList = new Dictionary<StrucCcopyFiveElements, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCcopyFiveElements, string[]> cellList = new Dictionary<StrucCcopyFiveElements, string[]>();
        /// <summary>
        /// The column names this code can parse. A header whose column count differs from these six
        /// only logs a notice.
        /// </summary>
        public List<string> keyList = new List<string>()
        { 
"CopyType" , 
"metal" ,
 "wood" ,
 "water" ,
 "fire" ,
 "earth" ,
        };
        /// <summary>
        /// Raw file contents waiting to be parsed. PreLoadFileBundle fills it, and LoadFromFile
        /// sets it back to null both on success and on a repeated key.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// Only stores the bytes. Call LoadFromFile after the callback fires to parse them; before
        /// that, LoadFromFile reads the file itself. The callback receives m_strFile, not the
        /// area-substituted name.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // m_strFile holds no "$area$" marker, so Replace returns it unchanged whatever area is
            // passed.
            string _m_strFile = m_strFile.Replace("$area$", area);

            tablemgr.Instance.tableHelper.LoadBundleFileAsync(_m_strFile, (bytes) =>
                                            {
                                                this.textBytes = bytes;

                                                if (callback != null)
                                                    callback(m_strFile);
                                            });
        }

        /// <summary>
        /// Clears all state from any earlier load first, so a reload never mixes rows. Returns
        /// false when no bytes can be had or a CopyType repeats. On a repeat, rows parsed before
        /// the duplicate stay in m_hcopyFiveElements.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hcopyFiveElements.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string _m_strFile = m_strFile.Replace("$area$", area);

            // Bytes from PreLoadFileBundle take priority. Only when none are waiting is the file
            // read here, and only then is filePath set.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, _m_strFile);
                filePath = path + _m_strFile.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;
                
            Stream sr = new MemoryStream(textBytes); StreamReader sm = new StreamReader(sr);
            // The first line is stored before the loop. Each pass reads one more line, and the
            // null that marks end of stream is not stored.
            string line = sm.ReadLine();
            oVecLines.Add(line);

            while (line != null)
            {
                line = sm.ReadLine();

                // A blank line is logged and still kept, but later skipped as a row.
                if (line != null && string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (line != null)
                    oVecLines.Add(line);
            }
            sm.Close();

            string[] descriptionSplits = oVecLines[1].Split(new char[] { '\t' });
            if (descriptionSplits.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.System, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // anIndex maps column position to column name. An unknown header becomes "NODEFINE",
            // so its cells are kept and written back on save.
            for (uint i = 0; i < descriptionSplits.Length; ++i)
            {
                string column = descriptionSplits[(int)i];
                if (!keyList.Contains(column))
                {
                    LSLog.Log(LSLogTag.System, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, descriptionSplits[(int)i]));
                    column = "NODEFINE";
                }

                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = column;
                }
                else
                {
                    anIndex.Add((int)i, column);
                }
            }

            // Data rows start at index 2, after the two header lines. Whitespace-only rows are
            // skipped and never reach the dictionary, so SaveToFile drops them.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] valueSplits = oVecLines[(int)i].Split(new char[] { '\t' });
                StrucCcopyFiveElements poItem = new StrucCcopyFiveElements();

                var val = 0;
                var valSize = valueSplits.Length;
                while (val < valSize)
                {
                    string translation = valueSplits[val];
                    // Cells past the last header column are ignored. A row shorter than the header
                    // leaves the missing fields at 0 without marking them in spaceList, so a save
                    // writes 0 there. Example: with header CopyType, metal, wood, the row "4\t9"
                    // gives wood 0 and saves as "4\t9\t0".
                    if (val > anIndex.Count - 1)
                    {
                        val++;
                        continue;
                    }

                    switch (anIndex[val])
                    {
                        // Every known column follows one pattern. A non-empty cell goes through
                        // int.TryParse, which sets the field to 0 and logs the 1-based row number
                        // when the text is not an integer. An empty cell sets 0 and records its
                        // position. Example: "7\t\t3" stores metal 0 and spaceList [1] for that
                        // row.
                        case "CopyType":
                            {
                                if (translation.Length > 0)
                                {
                                    if (!int.TryParse(translation, out poItem.m_nCopyType))
                                    {
                                        if (!string.IsNullOrEmpty(translation))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCopyType");
                                    }
                                }
                                else
                                {
                                    // An empty CopyType becomes key 0, so two rows with empty
                                    // CopyType fail as a repeat.
                                    poItem.m_nCopyType = 0;
                                    List<int> pp;
                                    if (spaceList.TryGetValue(poItem, out pp))
                                    {
                                        pp.Add(val);
                                    }
                                    else
                                    {
                                        pp = new List<int>();
                                        pp.Add(val);
                                        spaceList.Add(poItem, pp);
                                    }
                                }
                            }
                            break;
                        case "metal":
                            {
                                if (translation.Length > 0)
                                {
                                    if (!int.TryParse(translation, out poItem.m_nmetal))
                                    {
                                        if (!string.IsNullOrEmpty(translation))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nmetal");
                                    }
                                }
                                else
                                {
                                    poItem.m_nmetal = 0;
                                    List<int> pp;
                                    if (spaceList.TryGetValue(poItem, out pp))
                                    {
                                        pp.Add(val);
                                    }
                                    else
                                    {
                                        pp = new List<int>();
                                        pp.Add(val);
                                        spaceList.Add(poItem, pp);
                                    }
                                }
                            }
                            break;
                        case "wood":
                            {
                                if (translation.Length > 0)
                                {
                                    if (!int.TryParse(translation, out poItem.m_nwood))
                                    {
                                        if (!string.IsNullOrEmpty(translation))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nwood");
                                    }
                                }
                                else
                                {
                                    poItem.m_nwood = 0;
                                    List<int> pp;
                                    if (spaceList.TryGetValue(poItem, out pp))
                                    {
                                        pp.Add(val);
                                    }
                                    else
                                    {
                                        pp = new List<int>();
                                        pp.Add(val);
                                        spaceList.Add(poItem, pp);
                                    }
                                }
                            }
                            break;
                        case "water":
                            {
                                if (translation.Length > 0)
                                {
                                    if (!int.TryParse(translation, out poItem.m_nwater))
                                    {
                                        if (!string.IsNullOrEmpty(translation))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nwater");
                                    }
                                }
                                else
                                {
                                    poItem.m_nwater = 0;
                                    List<int> pp;
                                    if (spaceList.TryGetValue(poItem, out pp))
                                    {
                                        pp.Add(val);
                                    }
                                    else
                                    {
                                        pp = new List<int>();
                                        pp.Add(val);
                                        spaceList.Add(poItem, pp);
                                    }
                                }
                            }
                            break;
                        case "fire":
                            {
                                if (translation.Length > 0)
                                {
                                    if (!int.TryParse(translation, out poItem.m_nfire))
                                    {
                                        if (!string.IsNullOrEmpty(translation))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nfire");
                                    }
                                }
                                else
                                {
                                    poItem.m_nfire = 0;
                                    List<int> pp;
                                    if (spaceList.TryGetValue(poItem, out pp))
                                    {
                                        pp.Add(val);
                                    }
                                    else
                                    {
                                        pp = new List<int>();
                                        pp.Add(val);
                                        spaceList.Add(poItem, pp);
                                    }
                                }
                            }
                            break;
                        case "earth":
                            {
                                if (translation.Length > 0)
                                {
                                    if (!int.TryParse(translation, out poItem.m_nearth))
                                    {
                                        if (!string.IsNullOrEmpty(translation))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nearth");
                                    }
                                }
                                else
                                {
                                    poItem.m_nearth = 0;
                                    List<int> pp;
                                    if (spaceList.TryGetValue(poItem, out pp))
                                    {
                                        pp.Add(val);
                                    }
                                    else
                                    {
                                        pp = new List<int>();
                                        pp.Add(val);
                                        spaceList.Add(poItem, pp);
                                    }
                                }
                            }
                            break;
                        // Each NODEFINE column stores the row's whole cell array. SaveToFile later
                        // picks the cell at that column's own position.
                        case "NODEFINE":
                            cellList[poItem] = valueSplits;
                            break;
                    }

                    val++;
                }

                // A repeated CopyType stops the whole load at this row, and the buffer is dropped
                // so the next call reads the file again.
                if (!_AddItem(poItem.m_nCopyType, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            
            // The logged column count is keyList's, not the file's.
            LSLog.Log(LSLogTag.System, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            // The buffer is dropped, as on failure, so the next load reads the file again.
            this.textBytes = null;

            return true;
        }

        /// <summary>
        /// Rebuilds the text from the two kept header lines plus one line per dictionary entry, in
        /// the dictionary's enumeration order. It then overwrites filePath as UTF-16
        /// (Encoding.Unicode). Does nothing when filePath is unset. Blank input lines are not
        /// written back.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var line in m_hcopyFiveElements.Values)
            {
                List<int> extraList;
                bool hasExtra = spaceList.TryGetValue(line, out extraList);

                // Each row gets anIndex.Count cells, tab-separated, with "\r\n" after the last.
                // The header lines use AppendLine instead.
                for (int i = 0, length = anIndex.Count; i < length; ++i)
                {

                    // Cells that were empty on load are written empty, so an untouched file keeps
                    // its blanks instead of gaining zeros.
                    if (hasExtra && extraList.Contains(i))
                    {
                        sb.Append(string.Empty);
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "CopyType":
                                sb.Append(line.m_nCopyType.ToString());
                                break;
                            case "metal":
                                sb.Append(line.m_nmetal.ToString());
                                break;
                            case "wood":
                                sb.Append(line.m_nwood.ToString());
                                break;
                            case "water":
                                sb.Append(line.m_nwater.ToString());
                                break;
                            case "fire":
                                sb.Append(line.m_nfire.ToString());
                                break;
                            case "earth":
                                sb.Append(line.m_nearth.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // A row whose stored cells stop before this column, or that has no
                                // stored cells, gets an empty cell here.
                                if (cellList.TryGetValue(line, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }

                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Clears attributes such as read-only before the file is overwritten. Skipped when the
            // file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            var writer = new StreamWriter(filePath, false, Encoding.Unicode);
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Returns null, not a default record, when the key is absent. _AddItem relies on this to
        /// detect repeats.
        /// </summary>
        public StrucCcopyFiveElements Get(int nCopyType)
        {
            if (m_hcopyFiveElements.ContainsKey(nCopyType))
                return m_hcopyFiveElements[nCopyType];

            return null;
        }


        /// <summary>
        /// Refuses and logs a key that is already present. The log casts the key to uint, so -1
        /// appears as 4294967295.
        /// </summary>
        public bool _AddItem(int nCopyType, StrucCcopyFiveElements poItem)
        {
            if (Get(nCopyType) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nCopyType {1} repeat", m_strFile, (uint)nCopyType));
                return false;
            }

            m_hcopyFiveElements.Add(nCopyType, poItem);

            return true;
        }
    }

    /// <summary>
    /// A record of four integers. Serialize and Deserialize handle them as 16 bytes in declared
    /// order and must be changed together.
    /// </summary>
    [Serializable]
    public class StrucCFiveElementTriggerBuff
    {
        public int m_nID;
        public int m_nTriggerHp;
        public int m_nTriggerProb;
        public int m_nBuffId;
        public StrucCFiveElementTriggerBuff()
        {
            m_nID = 0;
            m_nTriggerHp = 0;
            m_nTriggerProb = 0;
            m_nBuffId = 0;
        }

        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_nTriggerHp = br.ReadInt32();
            m_nTriggerProb = br.ReadInt32();
            m_nBuffId = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nID);
            bw.Write(m_nTriggerHp);
            bw.Write(m_nTriggerProb);
            bw.Write(m_nBuffId);
        }
    }

}
