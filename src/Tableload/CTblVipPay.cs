/*
 * Reads the VIP pay table, a tab-separated text file chosen by area, into a dictionary keyed by
 * pay ID with one row per key, and can write it back. PreLoadFileBundle can fetch the bytes in
 * advance. LoadFromFile clears the per-load state, parses each data row into a StrucCTblVipPay and
 * passes it to _AddItem, which rejects a repeated pay ID and so ends the load. Blank numeric cells
 * and unrecognized columns are remembered per row so SaveToFile can reproduce them. SaveToFile
 * depends on the header lines, column map and path left by the last LoadFromFile.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Tableload;

namespace Tableload
{
    /// <summary>
    /// Deserialize and Serialize share one field order: six 32-bit integers from pay ID to extra
    /// diamonds, then the channel product name and product ID as DataUtil strings. Both methods
    /// must change together.
    /// </summary>
    [System.Serializable]
    public class StrucCTblVipPay
    {
        public int m_nPayID;
        // 付款ID 
        public int m_nPrice;
        // 价格 
        public int m_nType;
        // 类型(0:只收费,1:生成礼包) 
        public int m_nDiamond;
        // 等于此数目钻石的直购项目 
        public int m_nFirstExtraDiamond;
        // IOS平台vip顺序对应的首冲送的 
        public int m_nExtraDiamond;
        // IOS平台vip顺序对应的返的 
        public string m_strChannelProductName;
        // 在渠道中申请的商品名（通用） 
        public string m_strProductID;
        // 在appstore申请的productid 
        public StrucCTblVipPay()
        {
            this.m_nPayID = 0;
            this.m_nPrice = 0;
            this.m_nType = 0;
            this.m_nDiamond = 0;
            this.m_nFirstExtraDiamond = 0;
            this.m_nExtraDiamond = 0;
            this.m_strChannelProductName = "";
            this.m_strProductID = "";
        }
        /// <summary>
        /// Reads one record in exactly the order Serialize writes it, leaving the reader after the
        /// second string.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            this.m_nPayID = (int)br.ReadInt32();
            this.m_nPrice = (int)br.ReadInt32();
            this.m_nType = (int)br.ReadInt32();
            this.m_nDiamond = (int)br.ReadInt32();
            this.m_nFirstExtraDiamond = (int)br.ReadInt32();
            this.m_nExtraDiamond = (int)br.ReadInt32();
            this.m_strChannelProductName = GameData.DataUtil.ReadString(br);
            this.m_strProductID = GameData.DataUtil.ReadString(br);
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write((int)this.m_nPayID);
            bw.Write((int)this.m_nPrice);
            bw.Write((int)this.m_nType);
            bw.Write((int)this.m_nDiamond);
            bw.Write((int)this.m_nFirstExtraDiamond);
            bw.Write((int)this.m_nExtraDiamond);
            GameData.DataUtil.Write(bw, this.m_strChannelProductName);
            GameData.DataUtil.Write(bw, this.m_strProductID);
        }
    }

    public class CTblVipPay
    {
        /// <summary>
        /// With area "land" the name becomes "gamedata/tbdata/table/land/vippay".
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/$area$/vippay";
        /// <summary>
        /// Holds one row per pay ID. A second row with the same ID stops the load.
        /// </summary>
        public Dictionary<int, StrucCTblVipPay> m_hTblVipPay = new Dictionary<int, StrucCTblVipPay>();
        /// <summary>
        /// Maps each column position to its name from the second header line, using NODEFINE for
        /// unrecognized names. SaveToFile writes exactly this many columns per line.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        string filePath;
        List<string> oVecLines;
        /// <summary>
        /// For each row instance, the positions of numeric cells that were empty in the file. The
        /// parsed value is 0, but the save writes the cell empty again. Rows are matched by
        /// reference.
        /// </summary>
        Dictionary<StrucCTblVipPay, List<int>> spaceList = new Dictionary<StrucCTblVipPay, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblVipPay, string[]> cellList = new Dictionary<StrucCTblVipPay, string[]>();
        /// <summary>
        /// Keeps the text produced by the latest SaveToFile.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// The known column names. Their order here does not affect parsing, because cells are
        /// matched by name through anIndex.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "PayID",//付款ID
            "Price",//价格
            "Type",//类型(0:只收费,1:生成礼包)
            "Diamond",//等于此数目钻石的直购项目
            "FirstExtraDiamond",//IOS平台vip顺序对应的首冲送的
            "ExtraDiamond",//IOS平台vip顺序对应的返的
            "ChannelProductName",//在渠道中申请的商品名（通用）
            "ProductID",//在appstore申请的productid
        };

        /// <summary>
        /// Filled by the preload callback and cleared at the end of LoadFromFile, so preloaded
        /// bytes are parsed only once.
        /// </summary>
        byte[] textBytes;

        /// <summary>
        /// Loads the area's bundle file asynchronously; the callback gets m_strFile with $area$
        /// still in it. If LoadFromFile runs before the callback, it loads the table itself, and
        /// the late bytes wait for the next call.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string file_name = m_strFile.Replace("$area$", area);
            var tableHelper = tablemgr.Instance.tableHelper;
            tableHelper.LoadBundleFileAsync(file_name, (bytes) => {
                this.textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });

        }

        /// <summary>
        /// Returns false when no bytes are available or a pay ID repeats. Rows parsed before a
        /// repeat stay in m_hTblVipPay.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblVipPay.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();
            string file_name = m_strFile.Replace("$area$", area);

            // Only a direct load records filePath, so a save after a load from preloaded bytes
            // uses the path left by an earlier direct load.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file_name);
                // For example, path "" and area "land" give "tbdata/table/land/vippay.txt",
                // because Substring(9) cuts "gamedata/".
                filePath = path + file_name.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;
            else
            {
                Stream stream = new MemoryStream(textBytes);
                StreamReader sr = new StreamReader(stream);
                // The first line is stored even when null. Entries 0 and 1 of oVecLines are header
                // lines that SaveToFile copies back verbatim.
                string oStrLine = sr.ReadLine();
                oVecLines.Add(oStrLine);

                while (oStrLine != null)
                {
                    oStrLine = sr.ReadLine();
                    // The logged row is 1-based: it is the position this line will take in
                    // oVecLines, plus one.
                    if (oStrLine != null && string.IsNullOrEmpty(oStrLine.Trim()))
                        LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                    if (oStrLine != null)
                        oVecLines.Add(oStrLine);
                }

                sr.Close();

                // Column names come from the second line. A count mismatch is only logged, and
                // parsing continues by name.
                string[] strKeys = oVecLines[1].Split('\t');
                if (strKeys.Length != keyList.Count)
                {
                    LSLog.Log(LSLogTag.Other, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
                }

                for (uint i = 0; i < strKeys.Length; i++)
                {
                    string key = strKeys[i];
                    // Unknown names become NODEFINE so their cells survive a load followed by a
                    // save.
                    if (!keyList.Contains(key))
                    {
                        LSLog.Log(LSLogTag.Other,
                            String.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strKeys[i]));
                        key = "NODEFINE";
                    }
                    if (anIndex.ContainsKey((int)i))
                    {
                        anIndex[(int)i] = key;
                    }
                    else
                    {
                        anIndex.Add((int)i, key);
                    }
                }

                // Data starts at index 2. Whitespace-only lines yield no record and are dropped
                // from a later save.
                for (uint i = 2; i < oVecLines.Count; i++)
                {
                    if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                        continue;
                    string[] strItemList = oVecLines[(int)i].Split('\t');

                    StrucCTblVipPay poItem = new StrucCTblVipPay();
                    // Cells beyond the header's columns are skipped. Missing trailing cells leave
                    // the constructor defaults of 0 or an empty string.
                    for (int j = 0, jMax = strItemList.Length; j < jMax; ++j)
                    {
                        string strTag = strItemList[j];
                        if (j > anIndex.Count - 1) continue;
                        switch (anIndex[j])
                        {
                            case "PayID":
                                // An empty cell gives pay ID 0 and records the column in
                                // spaceList. Non-numeric text also ends as 0 through int.TryParse
                                // and is logged, but it is not recorded, so the save writes "0". A
                                // row whose ID ends as 0 is still added unless another row already
                                // took 0.
                                if (strTag.Length > 0)
                                {
                                    if (!int.TryParse(strTag, out poItem.m_nPayID))
                                    {
                                        if (!string.IsNullOrEmpty(strTag))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPayID");
                                    }
                                }
                                else
                                {
                                    poItem.m_nPayID = 0;
                                    List<int> TempList;
                                    if (spaceList.TryGetValue(poItem, out TempList))
                                    {
                                        TempList.Add(j);
                                    }
                                    else
                                    {
                                        TempList = new List<int>();
                                        TempList.Add(j);
                                        spaceList.Add(poItem, TempList);
                                    }
                                }
                                break;

                            case "Price":
                                // For example, a Price of "abc" at oVecLines index 6 is logged as
                                // row 7, column nPrice, and is saved as "0". An empty Price is
                                // saved as an empty cell.
                                if (strTag.Length > 0)
                                {
                                    if (!int.TryParse(strTag, out poItem.m_nPrice))
                                    {
                                        if (!string.IsNullOrEmpty(strTag))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPrice");
                                    }
                                }
                                else
                                {
                                    poItem.m_nPrice = 0;
                                    List<int> TempList;
                                    if (spaceList.TryGetValue(poItem, out TempList))
                                    {
                                        TempList.Add(j);
                                    }
                                    else
                                    {
                                        TempList = new List<int>();
                                        TempList.Add(j);
                                        spaceList.Add(poItem, TempList);
                                    }
                                }
                                break;

                            case "Type":
                                // An empty Type cannot be told apart from an explicit 0 in
                                // m_nType; only spaceList keeps the difference for saving.
                                if (strTag.Length > 0)
                                {
                                    if (!int.TryParse(strTag, out poItem.m_nType))
                                    {
                                        if (!string.IsNullOrEmpty(strTag))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType");
                                    }
                                }
                                else
                                {
                                    poItem.m_nType = 0;
                                    List<int> TempList;
                                    if (spaceList.TryGetValue(poItem, out TempList))
                                    {
                                        TempList.Add(j);
                                    }
                                    else
                                    {
                                        TempList = new List<int>();
                                        TempList.Add(j);
                                        spaceList.Add(poItem, TempList);
                                    }
                                }
                                break;

                            case "Diamond":
                                // Positions are stored per column, so a blank recorded in one
                                // numeric column does not change how the others are saved.
                                if (strTag.Length > 0)
                                {
                                    if (!int.TryParse(strTag, out poItem.m_nDiamond))
                                    {
                                        if (!string.IsNullOrEmpty(strTag))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDiamond");
                                    }
                                }
                                else
                                {
                                    poItem.m_nDiamond = 0;
                                    List<int> TempList;
                                    if (spaceList.TryGetValue(poItem, out TempList))
                                    {
                                        TempList.Add(j);
                                    }
                                    else
                                    {
                                        TempList = new List<int>();
                                        TempList.Add(j);
                                        spaceList.Add(poItem, TempList);
                                    }
                                }
                                break;

                            case "FirstExtraDiamond":
                                if (strTag.Length > 0)
                                {
                                    if (!int.TryParse(strTag, out poItem.m_nFirstExtraDiamond))
                                    {
                                        if (!string.IsNullOrEmpty(strTag))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFirstExtraDiamond");
                                    }
                                }
                                else
                                {
                                    poItem.m_nFirstExtraDiamond = 0;
                                    List<int> TempList;
                                    if (spaceList.TryGetValue(poItem, out TempList))
                                    {
                                        TempList.Add(j);
                                    }
                                    else
                                    {
                                        TempList = new List<int>();
                                        TempList.Add(j);
                                        spaceList.Add(poItem, TempList);
                                    }
                                }
                                break;

                            case "ExtraDiamond":
                                // ExtraDiamond and FirstExtraDiamond are parsed independently, so
                                // a blank in one beside a value in the other is kept that way on
                                // save.
                                if (strTag.Length > 0)
                                {
                                    if (!int.TryParse(strTag, out poItem.m_nExtraDiamond))
                                    {
                                        if (!string.IsNullOrEmpty(strTag))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nExtraDiamond");
                                    }
                                }
                                else
                                {
                                    poItem.m_nExtraDiamond = 0;
                                    List<int> TempList;
                                    if (spaceList.TryGetValue(poItem, out TempList))
                                    {
                                        TempList.Add(j);
                                    }
                                    else
                                    {
                                        TempList = new List<int>();
                                        TempList.Add(j);
                                        spaceList.Add(poItem, TempList);
                                    }
                                }
                                break;

                            case "ChannelProductName":
                                // String columns take the cell as it is, including an empty
                                // string. Nothing is recorded in spaceList, since an empty string
                                // is written back empty anyway.
                                if (strKeys.Length > j)
                                {
                                    poItem.m_strChannelProductName = strTag;
                                }
                                break;

                            case "ProductID":
                                if (strKeys.Length > j)
                                {
                                    poItem.m_strProductID = strTag;
                                }
                                break;

                            case "NODEFINE":
                                // Stores the whole split row. If a row has several NODEFINE
                                // columns, the same array is assigned again for each.
                                cellList[poItem] = strItemList;
                                break;

                        }
                    }
                    // The dictionary key is the parsed pay ID. A failure also clears textBytes, so
                    // the next call reloads the table.
                    if (!_AddItem(poItem.m_nPayID, poItem))
                    {
                        textBytes = null;
                        return false;
                    }
                }
                // The logged column count comes from keyList, not from the file.
                LSLog.Log(LSLogTag.Other, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

                textBytes = null;
                return true;
            }
        }

        /// <summary>
        /// Rebuilds the file from the two header lines and one line per dictionary entry, in the
        /// dictionary's enumeration order. Nothing is written when no path was recorded.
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
            foreach (var pair in m_hTblVipPay)
            {
                StrucCTblVipPay item = pair.Value;
                List<int> TempList;
                bool bExist = spaceList.TryGetValue(item, out TempList);
                for (int j = 0, jMax = anIndex.Count; j < jMax; ++j)
                {
                    // Blank-recorded cells come out empty. The goto skips the value but still
                    // writes the separator, so the columns stay aligned.
                    if (bExist && TempList.Contains(j))
                    {
                        sb.Append("");
                        goto end;
                    }
                    // Numeric fields are written with int.ToString, so a parsed "+5" or "007" is
                    // saved as "5" or "7".
                    switch (anIndex[j])
                    {
                        case "PayID":
                            sb.Append(item.m_nPayID.ToString());
                            break;

                        case "Price":
                            sb.Append(item.m_nPrice.ToString());
                            break;

                        case "Type":
                            sb.Append(item.m_nType.ToString());
                            break;

                        case "Diamond":
                            sb.Append(item.m_nDiamond.ToString());
                            break;

                        case "FirstExtraDiamond":
                            sb.Append(item.m_nFirstExtraDiamond.ToString());
                            break;

                        case "ExtraDiamond":
                            sb.Append(item.m_nExtraDiamond.ToString());
                            break;

                        case "ChannelProductName":
                            sb.Append(item.m_strChannelProductName.ToString());
                            break;

                        case "ProductID":
                            sb.Append(item.m_strProductID.ToString());
                            break;

                        case "NODEFINE":
                            string[] cells;
                            // The cell is copied from the stored row at the same position, or left
                            // empty if that row has none or is too short.
                            if (cellList.TryGetValue(item, out cells) && j < cells.Length) sb.Append(cells[j]);
                            break;

                    }

                // The final column ends the line with "\r\n", and every other column is followed
                // by a tab.
                end:
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }


            }

            // Clears a read-only flag so the overwrite can succeed; this is skipped if the file
            // does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            StreamWriter writer;                //写入流
            // Encoding.Unicode writes UTF-16 little-endian, and false as the second argument
            // replaces the file instead of appending to it.
            writer = new StreamWriter(filePath, false, Encoding.Unicode);
            writer.Write(sb);
            writer.Close();                     //关闭写入流
            writer.Dispose();
        }

        /// <summary>
        /// Returns the stored row for a pay ID, or null. Because the stored object is returned,
        /// changes made to it appear in a later SaveToFile.
        /// </summary>
        public StrucCTblVipPay Get(int nPayID)
        {
            if (m_hTblVipPay.ContainsKey(nPayID))
                return m_hTblVipPay[nPayID];

            return null;
        }
        /// <summary>
        /// Adds the row under nPayID unless that ID is already present. In that case it logs and
        /// returns false, which ends LoadFromFile.
        /// </summary>
        public bool _AddItem(int nPayID, StrucCTblVipPay poItem)
        {
            if (Get(nPayID) != null)
            {
                // The ID is logged as unsigned, so a pay ID of -1 appears as 4294967295.
                LSLog.LogErrorFormat(String.Format("Load File {0} failed, nPayID {1} repeat", m_strFile, (uint)nPayID));
                return false;
            }
            m_hTblVipPay.Add(nPayID, poItem);
            return true;
        }

    }
}
