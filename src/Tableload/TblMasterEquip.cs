/*
 * Loads a tab-separated equipment table from bytes into a dictionary of rows keyed by item ID, and
 * can write that table back to a text file with the same layout. The bytes come either from an
 * async bundle load in PreLoadFileBundle or from a direct table read inside LoadFromFile, and only
 * the direct read sets the save path. Either way the bytes serve one load and are then cleared.
 * LoadFromFile keeps every raw line and maps each header column to a known field name or to
 * NODEFINE. It also records which integer cells were blank and keeps the raw cells of rows that
 * have unknown columns, and SaveToFile uses those records so blank cells stay blank and unknown
 * columns keep their text. StrucCTblMasterEquipConsume is a separate fixed-layout binary record
 * holding a level and forty strings.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameData;
using Tableload;

namespace Tableload
{
    /// <summary>
    /// Deserialize reads the same fields that Serialize writes, in the same order, so a stream
    /// written by one can be read by the other. Adding, removing or reordering a field means
    /// changing both methods together, or every later field is read from the wrong position.
    /// </summary>
    [Serializable]
    public class StrucCTblMasterEquipConsume
    {
        /// <summary>
        /// Written first by BinaryWriter.Write(int) as four little-endian bytes, and read back with
        /// ReadInt32.
        /// </summary>
        public int m_nLevel; //Level

        /// <summary>
        /// The forty strings are positional: the nth field is the nth string after the level. No
        /// count is stored, so the reader must expect exactly forty.
        /// </summary>
        public string m_strConsume1; //Consume1
        public string m_strConsume2; //Consume2
        public string m_strConsume3; //Consume3
        public string m_strConsume4; //Consume4
        public string m_strConsume5; //Consume5
        public string m_strConsume6; //Consume6
        public string m_strConsume7; //Consume7
        public string m_strConsume8; //Consume8
        public string m_strConsume9; //Consume9
        public string m_strConsume10; //Consume10
        public string m_strConsume11; //Consume11
        public string m_strConsume12; //Consume12
        public string m_strConsume13; //Consume13
        public string m_strConsume14; //Consume14
        public string m_strConsume15; //Consume15
        public string m_strConsume16; //Consume16
        public string m_strConsume17; //Consume17
        public string m_strConsume18; //Consume18
        public string m_strConsume19; //Consume19
        public string m_strConsume20; //Consume20
        public string m_strConsume21; //Consume21
        public string m_strConsume22; //Consume22
        public string m_strConsume23; //Consume23
        public string m_strConsume24; //Consume24
        public string m_strConsume25; //Consume25
        public string m_strConsume26; //Consume26
        public string m_strConsume27; //Consume27
        public string m_strConsume28; //Consume28
        public string m_strConsume29; //Consume29
        public string m_strConsume30; //Consume30
        public string m_strConsume31; //Consume31
        public string m_strConsume32; //Consume32
        public string m_strConsume33; //Consume33
        public string m_strConsume34; //Consume34
        public string m_strConsume35; //Consume35
        public string m_strConsume36; //Consume36
        public string m_strConsume37; //Consume37
        public string m_strConsume38; //Consume38
        public string m_strConsume39; //Consume39
        public string m_strConsume40; //Consume40

        /// <summary>
        /// Sets every string to empty rather than null, so a record serialized without being filled
        /// hands forty empty strings to DataUtil.Write.
        /// </summary>
        public StrucCTblMasterEquipConsume()
        {
            m_nLevel = 0;

            m_strConsume1 = "";
            m_strConsume2 = "";
            m_strConsume3 = "";
            m_strConsume4 = "";
            m_strConsume5 = "";
            m_strConsume6 = "";
            m_strConsume7 = "";
            m_strConsume8 = "";
            m_strConsume9 = "";
            m_strConsume10 = "";
            m_strConsume11 = "";
            m_strConsume12 = "";
            m_strConsume13 = "";
            m_strConsume14 = "";
            m_strConsume15 = "";
            m_strConsume16 = "";
            m_strConsume17 = "";
            m_strConsume18 = "";
            m_strConsume19 = "";
            m_strConsume20 = "";
            m_strConsume21 = "";
            m_strConsume22 = "";
            m_strConsume23 = "";
            m_strConsume24 = "";
            m_strConsume25 = "";
            m_strConsume26 = "";
            m_strConsume27 = "";
            m_strConsume28 = "";
            m_strConsume29 = "";
            m_strConsume30 = "";
            m_strConsume31 = "";
            m_strConsume32 = "";
            m_strConsume33 = "";
            m_strConsume34 = "";
            m_strConsume35 = "";
            m_strConsume36 = "";
            m_strConsume37 = "";
            m_strConsume38 = "";
            m_strConsume39 = "";
            m_strConsume40 = "";
        }

        /// <summary>
        /// The reader must sit at the start of a record. It consumes the level, then forty strings
        /// in field order, so one call per record reads a run of records written back to back.
        /// ReadInt32 throws EndOfStreamException if fewer than four bytes remain.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nLevel = br.ReadInt32();

            m_strConsume1 = DataUtil.ReadString(br);
            m_strConsume2 = DataUtil.ReadString(br);
            m_strConsume3 = DataUtil.ReadString(br);
            m_strConsume4 = DataUtil.ReadString(br);
            m_strConsume5 = DataUtil.ReadString(br);
            m_strConsume6 = DataUtil.ReadString(br);
            m_strConsume7 = DataUtil.ReadString(br);
            m_strConsume8 = DataUtil.ReadString(br);
            m_strConsume9 = DataUtil.ReadString(br);
            m_strConsume10 = DataUtil.ReadString(br);
            m_strConsume11 = DataUtil.ReadString(br);
            m_strConsume12 = DataUtil.ReadString(br);
            m_strConsume13 = DataUtil.ReadString(br);
            m_strConsume14 = DataUtil.ReadString(br);
            m_strConsume15 = DataUtil.ReadString(br);
            m_strConsume16 = DataUtil.ReadString(br);
            m_strConsume17 = DataUtil.ReadString(br);
            m_strConsume18 = DataUtil.ReadString(br);
            m_strConsume19 = DataUtil.ReadString(br);
            m_strConsume20 = DataUtil.ReadString(br);
            m_strConsume21 = DataUtil.ReadString(br);
            m_strConsume22 = DataUtil.ReadString(br);
            m_strConsume23 = DataUtil.ReadString(br);
            m_strConsume24 = DataUtil.ReadString(br);
            m_strConsume25 = DataUtil.ReadString(br);
            m_strConsume26 = DataUtil.ReadString(br);
            m_strConsume27 = DataUtil.ReadString(br);
            m_strConsume28 = DataUtil.ReadString(br);
            m_strConsume29 = DataUtil.ReadString(br);
            m_strConsume30 = DataUtil.ReadString(br);
            m_strConsume31 = DataUtil.ReadString(br);
            m_strConsume32 = DataUtil.ReadString(br);
            m_strConsume33 = DataUtil.ReadString(br);
            m_strConsume34 = DataUtil.ReadString(br);
            m_strConsume35 = DataUtil.ReadString(br);
            m_strConsume36 = DataUtil.ReadString(br);
            m_strConsume37 = DataUtil.ReadString(br);
            m_strConsume38 = DataUtil.ReadString(br);
            m_strConsume39 = DataUtil.ReadString(br);
            m_strConsume40 = DataUtil.ReadString(br);
        }

        /// <summary>
        /// Mirrors Deserialize step for step: the level first, then Consume1 through Consume40.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nLevel);

            DataUtil.Write(bw, m_strConsume1);
            DataUtil.Write(bw, m_strConsume2);
            DataUtil.Write(bw, m_strConsume3);
            DataUtil.Write(bw, m_strConsume4);
            DataUtil.Write(bw, m_strConsume5);
            DataUtil.Write(bw, m_strConsume6);
            DataUtil.Write(bw, m_strConsume7);
            DataUtil.Write(bw, m_strConsume8);
            DataUtil.Write(bw, m_strConsume9);
            DataUtil.Write(bw, m_strConsume10);
            DataUtil.Write(bw, m_strConsume11);
            DataUtil.Write(bw, m_strConsume12);
            DataUtil.Write(bw, m_strConsume13);
            DataUtil.Write(bw, m_strConsume14);
            DataUtil.Write(bw, m_strConsume15);
            DataUtil.Write(bw, m_strConsume16);
            DataUtil.Write(bw, m_strConsume17);
            DataUtil.Write(bw, m_strConsume18);
            DataUtil.Write(bw, m_strConsume19);
            DataUtil.Write(bw, m_strConsume20);
            DataUtil.Write(bw, m_strConsume21);
            DataUtil.Write(bw, m_strConsume22);
            DataUtil.Write(bw, m_strConsume23);
            DataUtil.Write(bw, m_strConsume24);
            DataUtil.Write(bw, m_strConsume25);
            DataUtil.Write(bw, m_strConsume26);
            DataUtil.Write(bw, m_strConsume27);
            DataUtil.Write(bw, m_strConsume28);
            DataUtil.Write(bw, m_strConsume29);
            DataUtil.Write(bw, m_strConsume30);
            DataUtil.Write(bw, m_strConsume31);
            DataUtil.Write(bw, m_strConsume32);
            DataUtil.Write(bw, m_strConsume33);
            DataUtil.Write(bw, m_strConsume34);
            DataUtil.Write(bw, m_strConsume35);
            DataUtil.Write(bw, m_strConsume36);
            DataUtil.Write(bw, m_strConsume37);
            DataUtil.Write(bw, m_strConsume38);
            DataUtil.Write(bw, m_strConsume39);
            DataUtil.Write(bw, m_strConsume40);
        }
    }

    /// <summary>
    /// SaveToFile rebuilds the file from state left by the most recent LoadFromFile on the same
    /// instance (raw lines, column map, blank-cell and unknown-cell records), so a save reflects
    /// whichever load ran last.
    /// </summary>
    public class CTblMasterEquip
    {
        /// <summary>
        /// The name contains no "$area$" marker, so the Replace calls below leave it unchanged and
        /// the area argument has no effect with this value.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/masterequip";
        /// <summary>
        /// Set only when LoadFromFile reads the table itself. It is not reset at the start of a
        /// load, so a later load from preloaded bytes keeps the path from an earlier direct load.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Rows keyed by the parsed ItemID. Filled only through _AddItem, which rejects a second
        /// row with an ID already present.
        /// </summary>
        public Dictionary<int, StrucCTblMasterEquip> m_hTblMasterEquip = new Dictionary<int, StrucCTblMasterEquip>();
        /// <summary>
        /// Holds the label line at index 0, the header line at index 1, then every data line, blank
        /// ones included, so an index plus one is the file's line number.
        /// </summary>
        private List<string> oVecLines;
        //列索引
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        //相同项列表<项，<列索引>>
        private Dictionary<StrucCTblMasterEquip, List<int>> spaceList =
            new Dictionary<StrucCTblMasterEquip, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblMasterEquip, string[]> cellList =
            new Dictionary<StrucCTblMasterEquip, string[]>();

        /// <summary>
        /// The columns this class knows by name. Parsing matches header cells against this list by
        /// name, so column order in the file is free. The count is compared with the header width
        /// only to log a notice.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            "ItemID", "Name", "Icon", "Atlas", "EquipPos", "Quality", "PJLevel", "MaxLevel", "BaseAttr", "AddAttr",
            "Consume", "DownLevel", "NewEquipID", "EquipDesc", "LevelConsume"
        };
        /// <summary>
        /// Holds the full text of the most recent save. It is replaced on each call.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Filled by PreLoadFileBundle or by the direct read in LoadFromFile, and set to null at
        /// the end of every load that gets past the read, on success or on a duplicate ID. A
        /// preload therefore feeds exactly one load.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Returns before the bytes arrive. A LoadFromFile call made after the callback fires uses
        /// these bytes and skips the direct read, so that load does not set filePath. The callback
        /// receives m_strFile, not the replaced name.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var fileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
            {
                // If a load has already run before this fires, the bytes stay here and are used by
                // the next load instead.
                this.textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        /// <summary>
        /// Returns false when no bytes can be had or when two rows share an item ID, and true
        /// otherwise. All collections are cleared first so a reload never mixes old and new rows.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblMasterEquip.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            var fileName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                // A direct read happens only when no preloaded bytes are waiting.
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Substring(9) drops the first nine characters of the name. With the current name
                // that removes "gamedata/", so a path of "D:/t/" gives
                // "D:/t/tbdata/table/masterequip.txt".
                filePath = path + fileName.Substring(9) + ".txt";
            }

            // On this return the dictionary stays empty because of the clears above.
            if (textBytes == null) return false;
            // StreamReader detects a byte order mark and otherwise assumes UTF-8, so the UTF-16
            // file written by SaveToFile reads back correctly on the next load.
            Stream tableStream = new MemoryStream(textBytes);
            var readFileStream = new StreamReader(tableStream);
            //忽略第一行标签
            var oStr = readFileStream.ReadLine();
            // Stored even when null, which is the case for empty bytes. The file needs at least
            // two lines, because the header is taken from index 1 and fewer lines make that index
            // throw.
            oVecLines.Add(oStr);
            // Reads to the end of the stream. Each non-null line is appended, so saved indices
            // follow file line numbers.
            while (oStr != null)
            {
                oStr = readFileStream.ReadLine();
                // A blank line is logged and kept, but skipped as a row. The number logged is its
                // 1-based line number.
                if (oStr != null && string.IsNullOrEmpty(oStr.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                // Blank lines are stored too, so indices after them still match the file.
                if (oStr != null) oVecLines.Add(oStr);
            }

            // Every line is now in memory, and the rest of the method works only on oVecLines.
            readFileStream.Close();
            //第一行分析
            var strArrCalart = oVecLines[1].Split('\t');
            // A width mismatch only logs. Loading continues with whatever columns the header
            // names.
            if (strArrCalart.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Data,
                    string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            //分析关系列
            for (uint dwIndex = 0; dwIndex < strArrCalart.Length; dwIndex++)
            {
                // Matching uses exact, case-sensitive string equality. For example, the header
                // "ItemID\tName\tColor" maps to {0: ItemID, 1: Name, 2: NODEFINE}.
                string strNode = strArrCalart[dwIndex];
                if (!keyList.Contains(strNode))
                {
                    LSLog.Log(LSLogTag.Data, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",  m_strFile, strArrCalart[dwIndex]));
                     // Unknown columns become "NODEFINE". Their cells are kept on load and written
                     // back on save, so their data survives a round trip.
                     strNode = "NODEFINE";
                }

                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)dwIndex))
                {
                    anIndex[(int)dwIndex] = strNode;
                }
                else
                {
                    anIndex.Add((int)dwIndex, strNode);
                }
            }

            //逐行处理
            for (uint dwIndex = 2; dwIndex < oVecLines.Count; dwIndex++)
            {
                // dwIndex is the position in oVecLines, so dwIndex + 1 in the error logs below is
                // the 1-based file line. Blank lines produce no row and are not written back on
                // save.
                if (string.IsNullOrEmpty(oVecLines[(int)dwIndex].Trim()))
                    continue;
                // Split keeps empty entries, so "5\t\tx" gives three cells with an empty middle
                // one. Two tabs in a row therefore always mean a blank cell.
                var strArr = oVecLines[(int)dwIndex].Split('\t');
                // A fresh object for each line. A column missing from a short line leaves its
                // field at the object's initial value, and the save later writes that value rather
                // than a blank.
                var oData = new StrucCTblMasterEquip();
                var i = 0;
                while (i < strArr.Length)
                {
                    // Cells past the header width are skipped here and are not written back, since
                    // the save writes exactly anIndex.Count cells.
                    if (i > anIndex.Count - 1)
                    {
                        i++;
                        continue;
                    }

                    // Dispatches on the column name, not the position, so each field is filled
                    // from whichever column carries its name.
                    switch (anIndex[i])
                    {
                        case "ItemID":
                            if (strArr[i].Length > 0)
                            {
                                // TryParse uses the current culture and sets the field to 0 on
                                // failure. That cell is not marked blank, so a cell holding "abc"
                                // loads as 0 and is saved as "0".
                                if (!int.TryParse(strArr[i], out oData.m_nItemID))
                                {
                                    if (!string.IsNullOrEmpty(strArr[i]))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            dwIndex + 1, "nItemID");
                                }
                            }
                            else
                            {
                                // A blank integer cell loads as 0, and its column index is
                                // recorded against this row object. For example, a blank ItemID in
                                // column 0 gives spaceList[row] = [0], and the save writes an
                                // empty cell there. The row is still stored under key 0, so a
                                // second row with a blank ItemID fails as a duplicate.
                                oData.m_nItemID = 0;
                                List<int> indexs;
                                if (spaceList.TryGetValue(oData, out indexs))
                                {
                                    indexs.Add(i);
                                }
                                else
                                {
                                    indexs = new List<int>();
                                    indexs.Add(i);
                                    spaceList.Add(oData, indexs);
                                }
                            }

                            break;
                        case "Name":
                            // With the guard above, i is always below the header width here, so
                            // the cell is copied as-is, empty text included.
                            if (strArrCalart.Length > i)
                            {
                                oData.m_strName = strArr[i];
                            }

                            break;
                        case "Icon":
                            if (strArrCalart.Length > i)
                            {
                                oData.m_strIcon = strArr[i];
                            }

                            break;
                        case "Atlas":
                            if (strArrCalart.Length > i)
                            {
                                oData.m_strAtlas = strArr[i];
                            }

                            break;
                        case "EquipPos":
                            // Same rules as ItemID: unparsable text becomes 0 and is saved as "0",
                            // while a blank cell becomes 0 and is saved blank.
                            if (strArr[i].Length > 0)
                            {
                                if (!int.TryParse(strArr[i], out oData.m_nEquipPos))
                                {
                                    if (!string.IsNullOrEmpty(strArr[i]))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            dwIndex + 1, "nEquipPos");
                                }
                            }
                            else
                            {
                                oData.m_nEquipPos = 0;
                                List<int> indexs;
                                if (spaceList.TryGetValue(oData, out indexs))
                                {
                                    indexs.Add(i);
                                }
                                else
                                {
                                    indexs = new List<int>();
                                    indexs.Add(i);
                                    spaceList.Add(oData, indexs);
                                }
                            }

                            break;
                        // Same rules as ItemID, logged under the name nQuality.
                        case "Quality":
                            if (strArr[i].Length > 0)
                            {
                                if (!int.TryParse(strArr[i], out oData.m_nQuality))
                                {
                                    if (!string.IsNullOrEmpty(strArr[i]))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            dwIndex + 1, "nQuality");
                                }
                            }
                            else
                            {
                                oData.m_nQuality = 0;
                                List<int> indexs;
                                if (spaceList.TryGetValue(oData, out indexs))
                                {
                                    indexs.Add(i);
                                }
                                else
                                {
                                    indexs = new List<int>();
                                    indexs.Add(i);
                                    spaceList.Add(oData, indexs);
                                }
                            }

                            break;
                        case "PJLevel":
                            if (strArr[i].Length > 0)
                            {
                                if (!int.TryParse(strArr[i], out oData.m_nPJLevel))
                                {
                                    if (!string.IsNullOrEmpty(strArr[i]))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            dwIndex + 1, "nPJLevel");
                                }
                            }
                            else
                            {
                                oData.m_nPJLevel = 0;
                                List<int> indexs;
                                if (spaceList.TryGetValue(oData, out indexs))
                                {
                                    indexs.Add(i);
                                }
                                else
                                {
                                    indexs = new List<int>();
                                    indexs.Add(i);
                                    spaceList.Add(oData, indexs);
                                }
                            }

                            break;
                        case "MaxLevel":
                            // Same rules as ItemID, logged under the name nMaxLevel.
                            if (strArr[i].Length > 0)
                            {
                                if (!int.TryParse(strArr[i], out oData.m_nMaxLevel))
                                {
                                    if (!string.IsNullOrEmpty(strArr[i]))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            dwIndex + 1, "nMaxLevel");
                                }
                            }
                            else
                            {
                                oData.m_nMaxLevel = 0;
                                List<int> indexs;
                                if (spaceList.TryGetValue(oData, out indexs))
                                {
                                    indexs.Add(i);
                                }
                                else
                                {
                                    indexs = new List<int>();
                                    indexs.Add(i);
                                    spaceList.Add(oData, indexs);
                                }
                            }

                            break;
                        case "BaseAttr":
                            if (strArrCalart.Length > i)
                            {
                                oData.m_strBaseAttr = strArr[i];
                            }

                            break;
                        case "AddAttr":
                            if (strArrCalart.Length > i)
                            {
                                oData.m_strAddAttr = strArr[i];
                            }

                            break;
                        case "Consume":
                            if (strArrCalart.Length > i)
                            {
                                oData.m_strConsume = strArr[i];
                            }

                            break;
                        case "DownLevel":
                            // Same rules as ItemID, logged under the name nDownLevel.
                            if (strArr[i].Length > 0)
                            {
                                if (!int.TryParse(strArr[i], out oData.m_nDownLevel))
                                {
                                    if (!string.IsNullOrEmpty(strArr[i]))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            dwIndex + 1, "nDownLevel");
                                }
                            }
                            else
                            {
                                oData.m_nDownLevel = 0;
                                List<int> indexs;
                                if (spaceList.TryGetValue(oData, out indexs))
                                {
                                    indexs.Add(i);
                                }
                                else
                                {
                                    indexs = new List<int>();
                                    indexs.Add(i);
                                    spaceList.Add(oData, indexs);
                                }
                            }

                            break;
                        case "NewEquipID":
                            // Same rules as ItemID, logged under the name nNewEquipID.
                            if (strArr[i].Length > 0)
                            {
                                if (!int.TryParse(strArr[i], out oData.m_nNewEquipID))
                                {
                                    if (!string.IsNullOrEmpty(strArr[i]))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            dwIndex + 1, "nNewEquipID");
                                }
                            }
                            else
                            {
                                oData.m_nNewEquipID = 0;
                                List<int> indexs;
                                if (spaceList.TryGetValue(oData, out indexs))
                                {
                                    indexs.Add(i);
                                }
                                else
                                {
                                    indexs = new List<int>();
                                    indexs.Add(i);
                                    spaceList.Add(oData, indexs);
                                }
                            }

                            break;
                        case "EquipDesc":
                            if (strArrCalart.Length > i)
                            {
                                oData.m_strEquipDesc = strArr[i];
                            }

                            break;
                        case "LevelConsume":
                            if (strArrCalart.Length > i)
                            {
                                oData.m_strLevelConsume = strArr[i];
                            }

                            break;

                        case "NODEFINE":
                            // Stores the whole split line, not just this cell. A second NODEFINE
                            // column in the same row stores the same array again, and the save
                            // picks each cell by its column position.
                            cellList[oData] = strArr;
                            break;
                    }

                    i++;
                }

                // The key is the parsed ItemID, which is 0 for a blank or unparsable cell.
                if (!_AddItem(oData.m_nItemID, oData))
                {
                    // Rows added before the duplicate stay in the dictionary and in the blank-cell
                    // and unknown-cell records, and the rows after it are never parsed.
                    textBytes = null;
                    return false;
                }
            }

            // The line count includes the label line, the header line and any blank lines. The
            // column count is that of keyList, not of the header.
            LSLog.Log(LSLogTag.Data, string.Format("Load File{0} ok, {1} lines, {2} cols",  m_strFile,  oVecLines.Count, keyList.Count));
            // Clears the bytes so the next load reads fresh data instead of reusing these.
            textBytes = null;

            return true;
        }

        /// <summary>
        /// Does nothing until a direct load has set filePath, and relies on that load's oVecLines,
        /// anIndex and records. Rows are written in the dictionary's enumeration order, and rows
        /// never added to the dictionary are not written.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            //添加第一行标签
            sb.Append(oVecLines[0]);
            // AppendLine ends the two copied lines with Environment.NewLine, while data rows below
            // end with an explicit "\r\n".
            sb.AppendLine();
            //添加第二行
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (var it in m_hTblMasterEquip)
            {
                var oItem = it.Value;
                //写数据
                List<int> indexs;
                // Looks up the same row instance that was used as the key during load.
                var bHasIndex = spaceList.TryGetValue(oItem, out indexs);
                // Writes exactly one cell per header column, so every row has the header's width
                // whatever its width in the file.
                for (int i = 0, len = anIndex.Count; i < len; ++i)
                {
                    // Restores a cell that was blank in the file. Without this step it would be
                    // saved as "0".
                    if (bHasIndex && indexs.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "ItemID":
                                // Integers are written with ToString in the current culture.
                                sb.Append(oItem.m_nItemID.ToString());
                                break;
                            case "Name":
                                sb.Append(oItem.m_strName.ToString());
                                break;
                            case "Icon":
                                sb.Append(oItem.m_strIcon.ToString());
                                break;
                            case "Atlas":
                                sb.Append(oItem.m_strAtlas.ToString());
                                break;
                            case "EquipPos":
                                sb.Append(oItem.m_nEquipPos.ToString());
                                break;
                            case "Quality":
                                sb.Append(oItem.m_nQuality.ToString());
                                break;
                            case "PJLevel":
                                sb.Append(oItem.m_nPJLevel.ToString());
                                break;
                            case "MaxLevel":
                                sb.Append(oItem.m_nMaxLevel.ToString());
                                break;
                            case "BaseAttr":
                                sb.Append(oItem.m_strBaseAttr.ToString());
                                break;
                            case "AddAttr":
                                sb.Append(oItem.m_strAddAttr.ToString());
                                break;
                            case "Consume":
                                sb.Append(oItem.m_strConsume.ToString());
                                break;
                            case "DownLevel":
                                sb.Append(oItem.m_nDownLevel.ToString());
                                break;
                            case "NewEquipID":
                                sb.Append(oItem.m_nNewEquipID.ToString());
                                break;
                            case "EquipDesc":
                                sb.Append(oItem.m_strEquipDesc.ToString());
                                break;
                            case "LevelConsume":
                                sb.Append(oItem.m_strLevelConsume.ToString());
                                break;

                            case "NODEFINE":
                                string[] cells;
                                // Copies the original text of this column from the row's stored
                                // cells. A row shorter than the header leaves the cell empty.
                                if (cellList.TryGetValue(oItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }

                    // A tab goes between cells and "\r\n" after the last one, so three columns
                    // give "a\tb\tc\r\n".
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                        sb.Append("\r\n");
                }
            }

            // Clears attributes such as read-only so the file can be overwritten. Skipped when
            // the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the file, not appending, and writes it as UTF-16 little-endian with a
            // byte order mark.
            var swTrue = new StreamWriter(filePath, false, Encoding.Unicode);
            swTrue.Write(sb);
            // Close flushes the buffered text to disk.
            swTrue.Close();
            swTrue.Dispose();
        }

        /// <summary>
        /// Returns null, not an exception, when the ID is absent. _AddItem relies on this to detect
        /// duplicates.
        /// </summary>
        public StrucCTblMasterEquip Get(int nItemID)
        {
            if (m_hTblMasterEquip.ContainsKey(nItemID))
                return m_hTblMasterEquip[nItemID];
            return null;
        }

        /// <summary>
        /// Adds a row only when its ID is not already present. Otherwise it logs and returns false,
        /// and LoadFromFile then stops. The log casts the ID to uint, so an ID of -1 prints as
        /// 4294967295.
        /// </summary>
        public bool _AddItem(int nItemID, StrucCTblMasterEquip poItem)
        {
            if (Get(nItemID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID {1} repeat", m_strFile, (uint)nItemID));
                return false;
            }

            m_hTblMasterEquip.Add(nItemID, poItem);
            return true;
        }
    }
}
