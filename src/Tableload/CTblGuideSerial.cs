/*
 * Defines one guide-serial record with binary read and write, and loads a tab-separated table of
 * such records into m_hTblGuideSerial, keyed by id, with a path to save it back as text.
 * StrucCTblGuideSerial moves its twelve fields in the same fixed order in Deserialize and
 * Serialize. CTblGuideSerial reads text from PreLoadFileBundle bytes or from LoadTableTxt and maps
 * header names to column positions through anIndex. It parses each data row into a record and
 * stores it through _AddItem, which rejects a repeated id. LoadFromFile fills oVecLines, anIndex,
 * spaceList and cellList, and SaveToFile reads them to rebuild the text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Tableload;

namespace Tableload
{
    /// <summary>
    /// One row of the table as public fields; the loader fills them by column name, and the binary
    /// methods fill them by position.
    /// </summary>
    [Serializable]
    public class StrucCTblGuideSerial
    {
        public int m_nid;
        public string m_strname;
        public int m_npriority;
        public string m_strCondition;
        public int m_nPreSerialId;
        public string m_strMutexGuideId;
        public int m_nCount;
        public int m_nSkip;
        public string m_strException;
        public int m_nKeyStep;
        public int m_nGuide_Mode;
        public int m_nCopyId;
        /// <summary>
        /// Strings start empty and numbers at zero; these are also the values a record keeps for
        /// any column missing from the file.
        /// </summary>
        public StrucCTblGuideSerial()
        {
            m_nid = 0;
            m_strname = "";
            m_npriority = 0;
            m_strCondition = "";
            m_nPreSerialId = 0;
            m_strMutexGuideId = "";
            m_nCount = 0;
            m_nSkip = 0;
            m_strException = "";
            m_nKeyStep = 0;
            m_nGuide_Mode = 0;
            m_nCopyId = 0;
         }

		/// <summary>
		/// Reads the fields in exactly the order Serialize writes them, with no marker or length,
		/// so both methods must change together. Ints are 4-byte little-endian values, and strings
		/// go through GameData.DataUtil. The reader is left after the last field, so records can
		/// sit back to back in one stream.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nid = br.ReadInt32();
			m_strname = GameData.DataUtil.ReadString(br);
			m_npriority = br.ReadInt32();
			m_strCondition = GameData.DataUtil.ReadString(br);
			m_nPreSerialId = br.ReadInt32();
			m_strMutexGuideId = GameData.DataUtil.ReadString(br);
			m_nCount = br.ReadInt32();
			m_nSkip = br.ReadInt32();
			m_strException = GameData.DataUtil.ReadString(br);
			m_nKeyStep = br.ReadInt32();
			m_nGuide_Mode = br.ReadInt32();
			m_nCopyId = br.ReadInt32();
		}

		/// <summary>
		/// Mirror of Deserialize: a field added, removed or reordered here must change there too,
		/// and binary data written before the change will no longer read back correctly.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nid);
			GameData.DataUtil.Write(bw, m_strname);
			bw.Write(m_npriority);
			GameData.DataUtil.Write(bw, m_strCondition);
			bw.Write(m_nPreSerialId);
			GameData.DataUtil.Write(bw, m_strMutexGuideId);
			bw.Write(m_nCount);
			bw.Write(m_nSkip);
			GameData.DataUtil.Write(bw, m_strException);
			bw.Write(m_nKeyStep);
			bw.Write(m_nGuide_Mode);
			bw.Write(m_nCopyId);
        }
    }
    public class CTblGuideSerial
    {
        /// <summary>
        /// Set only when LoadFromFile fetches the text through LoadTableTxt; until then SaveToFile
        /// returns without writing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// All source lines in order, blank ones included; the first two are copied into the save
        /// unchanged.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Bytes to parse on the next load. PreLoadFileBundle fills them, and LoadFromFile clears
        /// them when it finishes or stops at a bad row.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Loads the bundle asynchronously and keeps the bytes for the next LoadFromFile. The
        /// callback gets m_strFile, not the name after $area$ replacement, and a load that uses
        /// these bytes does not set filePath.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string tableName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(tableName, bytes =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// Replaces all parsed state with the table's contents; returns false when no text is found
        /// or a row repeats an id.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Every collection is cleared first, so headers, blank cells and extra cells from a
            // previous load cannot mix into this one.
            m_hTblGuideSerial.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var tableName = m_strFile.Replace("$area$", area);
            // Bytes from PreLoadFileBundle take precedence; only without them does the load read
            // through LoadTableTxt and set filePath.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tableName);
                // Substring(9) strips the leading "gamedata/", giving path +
                // "tbdata/table/guideserial.txt".
                filePath = path + tableName.Substring(9) + ".txt";
            }

            if (textBytes == null) return false;
            Stream file = new MemoryStream(textBytes);
            var readFile = new StreamReader(file);
            // The first line is added before the loop. Later lines are added after the null check,
            // blank ones included, so indexes stay aligned with file rows.
            var szLine = readFile.ReadLine();
            oVecLines.Add(szLine);
            while (szLine != null)
            {
                szLine = readFile.ReadLine();
                if (szLine != null && string.IsNullOrEmpty(szLine.Trim()))
                {
                    // Count + 1 is the 1-based row number of the blank line: with five lines
                    // stored, it reports row 6.
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));
                }

                if (szLine != null) oVecLines.Add(szLine);
            }

            readFile.Close();
            // The second line names the columns; a count that differs from keyList only logs a
            // hint, and the load goes on by name.
            var keyWords = oVecLines[1].Split('\t');
            if (keyWords.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Framework,
                    string.Format(
                        "File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // Maps each column position to its header, so columns may appear in any order in the
            // file.
            for (uint i = 0; i < keyWords.Length; i++)
            {
                var keyName = keyWords[i];
                if (!keyList.Contains(keyName))
                {
                    LSLog.Log(LSLogTag.Framework,
                        string.Format(
                            "Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
                            m_strFile, keyWords[i]));
                    // Unrecognized headers become NODEFINE: their cells are kept on read and
                    // written back on save.
                    keyName = "NODEFINE";
                }

                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int) i))
                {
                    anIndex[(int) i] = keyName;
                }
                else
                {
                    anIndex.Add((int) i, keyName);
                }
            }

            // Rows from index 2 on are data; i + 1 in error messages is the 1-based file line.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // Blank lines were already logged while reading and are skipped here.
                if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
                    continue;
                string[] words = oVecLines[(int) i].Split('\t');
                StrucCTblGuideSerial item = new StrucCTblGuideSerial();
                int count = 0;
                int j = words.Length;
                while (count < j)
                {
                    string word = words[count];
                    // When a row has more cells than the header, the extra cells are dropped.
                    if (count > anIndex.Count - 1)
                    {
                        count++;
                        continue;
                    }

                    // The cell's header name selects the field to fill; a NODEFINE column keeps
                    // the raw row instead.
                    switch (anIndex[count])
                    {
                        case "id":
                            if (word.Length > 0)
                            {
                                // On a non-numeric id, TryParse sets 0, and the row is kept with
                                // key 0 after the error is logged.
                                if (!Int32.TryParse(word, out item.m_nid))
                                {
                                    if (!string.IsNullOrEmpty(word))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            i + 1, "nid");
                                }
                            }
                            else
                            {
                                // A blank id becomes 0, and the column is noted in spaceList. The
                                // row is still stored under key 0, and a second blank-id row fails
                                // as a repeat.
                                item.m_nid = 0;
                                if (spaceList.TryGetValue(item, out var nList))
                                {
                                    nList.Add(count);
                                }
                                else
                                {
                                    nList = new List<int>();
                                    nList.Add(count);
                                    spaceList.Add(item, nList);
                                }
                            }

                            break;

                        case "name":
                            // String columns copy the cell as is, so an empty cell gives an empty
                            // string; they are never recorded in spaceList.
                            if (keyWords.Length > count)
                            {
                                item.m_strname = word;
                            }

                            break;

                        case "priority":
                            // Each numeric column follows the same rule: an empty cell gives 0
                            // plus a spaceList entry, and bad text gives 0 plus a logged error.
                            if (word.Length > 0)
                            {
                                if (!Int32.TryParse(word, out item.m_npriority))
                                {
                                    if (!string.IsNullOrEmpty(word))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, i + 1, "npriority");
                                }
                            }
                            else
                            {
                                item.m_npriority = 0;
                                if (spaceList.TryGetValue(item, out var nList))
                                {
                                    nList.Add(count);
                                }
                                else
                                {
                                    nList = new List<int>();
                                    nList.Add(count);
                                    spaceList.Add(item, nList);
                                }
                            }

                            break;

                        case "Condition":
                            if (keyWords.Length > count)
                            {
                                item.m_strCondition = word;
                            }

                            break;

                        case "PreSerialId":
                            if (word.Length > 0)
                            {
                                if (!Int32.TryParse(word, out item.m_nPreSerialId))
                                {
                                    if (!string.IsNullOrEmpty(word))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, i + 1, "nPreSerialId");
                                }
                            }
                            else
                            {
                                item.m_nPreSerialId = 0;
                                if (spaceList.TryGetValue(item, out var nList))
                                {
                                    nList.Add(count);
                                }
                                else
                                {
                                    nList = new List<int>();
                                    nList.Add(count);
                                    spaceList.Add(item, nList);
                                }
                            }

                            break;

                        case "MutexGuideId":
                            if (keyWords.Length > count)
                            {
                                item.m_strMutexGuideId = word;
                            }

                            break;

                        case "Count":
                            if (word.Length > 0)
                            {
                                if (!Int32.TryParse(word, out item.m_nCount))
                                {
                                    if (!string.IsNullOrEmpty(word))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile,
                                            i + 1, "nCount");
                                }
                            }
                            else
                            {
                                item.m_nCount = 0;
                                if (spaceList.TryGetValue(item, out var nList))
                                {
                                    nList.Add(count);
                                }
                                else
                                {
                                    nList = new List<int>();
                                    nList.Add(count);
                                    spaceList.Add(item, nList);
                                }
                            }

                            break;

                        case "Skip":
                            if (word.Length > 0)
                            {
                                if (!Int32.TryParse(word, out item.m_nSkip))
                                {
                                    if (!string.IsNullOrEmpty(word))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile,
                                            i + 1, "nSkip");
                                }
                            }
                            else
                            {
                                item.m_nSkip = 0;
                                if (spaceList.TryGetValue(item, out var nList))
                                {
                                    nList.Add(count);
                                }
                                else
                                {
                                    nList = new List<int>();
                                    nList.Add(count);
                                    spaceList.Add(item, nList);
                                }
                            }

                            break;

                        case "Exception":
                            if (keyWords.Length > count)
                            {
                                item.m_strException = word;
                            }

                            break;

                        case "KeyStep":
                            if (word.Length > 0)
                            {
                                if (!Int32.TryParse(word, out item.m_nKeyStep))
                                {
                                    if (!string.IsNullOrEmpty(word))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile,
                                            i + 1, "nKeyStep");
                                }
                            }
                            else
                            {
                                item.m_nKeyStep = 0;
                                if (spaceList.TryGetValue(item, out var nList))
                                {
                                    nList.Add(count);
                                }
                                else
                                {
                                    nList = new List<int>();
                                    nList.Add(count);
                                    spaceList.Add(item, nList);
                                }
                            }

                            break;

                        case "Guide_Mode":
                            if (word.Length > 0)
                            {
                                if (!Int32.TryParse(word, out item.m_nGuide_Mode))
                                {
                                    if (!string.IsNullOrEmpty(word))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile,
                                            i + 1, "nGuide_Mode");
                                }
                            }
                            else
                            {
                                item.m_nGuide_Mode = 0;
                                if (spaceList.TryGetValue(item, out var nList))
                                {
                                    nList.Add(count);
                                }
                                else
                                {
                                    nList = new List<int>();
                                    nList.Add(count);
                                    spaceList.Add(item, nList);
                                }
                            }

                            break;

                        case "CopyId":
                            if (word.Length > 0)
                            {
                                if (!Int32.TryParse(word, out item.m_nCopyId))
                                {
                                    if (!string.IsNullOrEmpty(word))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile,
                                            i + 1, "nCopyId");
                                }
                            }
                            else
                            {
                                item.m_nCopyId = 0;
                                if (spaceList.TryGetValue(item, out var nList))
                                {
                                    nList.Add(count);
                                }
                                else
                                {
                                    nList = new List<int>();
                                    nList.Add(count);
                                    spaceList.Add(item, nList);
                                }
                            }

                            break;

                        case "NODEFINE":
                            // The full row array is kept for the item. With more than one NODEFINE
                            // column the same array is stored again, and SaveToFile reads each
                            // column at its own index.
                            cellList[item] = words;
                            break;
                    }

                    count++;
                }

                // Stops at the first repeated id, leaving the rows already added in
                // m_hTblGuideSerial and dropping the bytes so a retry reloads them.
                if (!_AddItem(item.m_nid, item))
                {
                    textBytes = null;
                    return false;
                }
            }

            // The logged line count includes the two header lines and any blanks, and the column
            // figure is keyList's size, not the file's.
            LSLog.Log(LSLogTag.Framework,
                $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the text from the stored records and overwrites filePath with it. It needs a
        /// load that read through LoadTableTxt, since only that sets filePath. Records are written
        /// in the dictionary's enumeration order, each with as many cells as anIndex has entries.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var itData in m_hTblGuideSerial)
            {
                StrucCTblGuideSerial poItem = itData.Value;
                bool haveSpace = spaceList.TryGetValue(poItem, out var nList);
                for (int i = 0, iMax = anIndex.Count; i < iMax; i++)
                {
                    // A numeric cell that was empty in the source is written empty rather than as
                    // 0; the id column is included, so a blank id stays blank.
                    if (haveSpace && nList.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        // Each column is written from the field matching its header, so the saved
                        // columns keep the file's order.
                        switch (anIndex[i])
                        {
                            case "id":
                                sb.Append(poItem.m_nid.ToString());
                                break;
                            case "name":
                                sb.Append(poItem.m_strname.ToString());
                                break;
                            case "priority":
                                sb.Append(poItem.m_npriority.ToString());
                                break;
                            case "Condition":
                                sb.Append(poItem.m_strCondition.ToString());
                                break;
                            case "PreSerialId":
                                sb.Append(poItem.m_nPreSerialId.ToString());
                                break;
                            case "MutexGuideId":
                                sb.Append(poItem.m_strMutexGuideId.ToString());
                                break;
                            case "Count":
                                sb.Append(poItem.m_nCount.ToString());
                                break;
                            case "Skip":
                                sb.Append(poItem.m_nSkip.ToString());
                                break;
                            case "Exception":
                                sb.Append(poItem.m_strException.ToString());
                                break;
                            case "KeyStep":
                                sb.Append(poItem.m_nKeyStep.ToString());
                                break;
                            case "Guide_Mode":
                                sb.Append(poItem.m_nGuide_Mode.ToString());
                                break;
                            case "CopyId":
                                sb.Append(poItem.m_nCopyId.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Unknown columns are taken from the saved row array at the same
                                // index, giving back the original text. The bounds check covers a
                                // row shorter than the header, whose cell is left empty.
                                if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }

                    // A tab follows each cell but the last, which ends the line with \r\n.
                    // Example: 12 columns give 11 tabs per line.
                    if (i < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Removes read-only and similar attributes before overwriting; this is skipped if the path
            // does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Passing false overwrites rather than appends; Encoding.Unicode writes UTF-16
            // little-endian with a byte-order mark.
            var sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// id to its record, one record per id, filled only through _AddItem.
        /// </summary>
        public Dictionary<int, StrucCTblGuideSerial> m_hTblGuideSerial =
            new Dictionary<int, StrucCTblGuideSerial>();

        /// <summary>
        /// Column position to header name or NODEFINE; its size fixes the number of cells on each
        /// saved line.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Per record, the positions of numeric cells that were empty in the source.
        /// </summary>
        private Dictionary<StrucCTblGuideSerial, List<int>> spaceList =
            new Dictionary<StrucCTblGuideSerial, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblGuideSerial, string[]> cellList =
            new Dictionary<StrucCTblGuideSerial, string[]>();
        /// <summary>
        /// Header names that have a matching field; any other header is kept as NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            "id",
            "name",
            "priority",
            "Condition",
            "PreSerialId",
            "MutexGuideId",
            "Count",
            "Skip",
            "Exception",
            "KeyStep",
            "Guide_Mode",
            "CopyId"
        };
        public static string m_strFile = "gamedata/tbdata/table/guideserial";

        /// <summary>
        /// Returns the record for nid, or null when the id was not loaded.
        /// </summary>
        public StrucCTblGuideSerial Get(int nid)
        {
            if (m_hTblGuideSerial.ContainsKey(nid))
                return m_hTblGuideSerial[nid];
            return null;
        }

        /// <summary>
        /// Adds the record under nid unless the id is already present. The logged id is cast to
        /// UInt32, so -1 appears as 4294967295. Zero is an ordinary key here, so the first row with
        /// a blank id is accepted.
        /// </summary>
        public bool _AddItem(int nid, StrucCTblGuideSerial poItem)
        {
            if (Get(nid) != null)
            {
                LSLog.LogErrorFormat(
                    $"Load File {m_strFile} failed, nid {(UInt32) nid} repeat");
                return false;
            }

            m_hTblGuideSerial.Add(nid, poItem);

            return true;
        }
    }
}
