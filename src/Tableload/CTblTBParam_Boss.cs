/*
 * Loads a tab-separated boss parameter table from bytes, keeps its rows by BTParamId, and can
 * write the table back as text. The bytes come from PreLoadFileBundle, which stores them for the
 * next LoadFromFile, or from LoadFromFile fetching them itself. LoadFromFile maps each header
 * column to a field name and parses every data row into a StrucCTblTBParam_Boss. Along the way it
 * records empty numeric cells and unrecognised columns so that SaveToFile can rebuild each cell as
 * it was. A second class holds 25 integer entity parameters, read and written in binary in one
 * fixed order and read back by name.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Tableload
{
    public class CTblTBParam_Boss
    {
        /// <summary>
        /// Set only when LoadFromFile fetches the text itself; SaveToFile writes to this path and
        /// does nothing while it is null or empty.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last loaded text, blank ones included. Index 0 and index 1 are header
        /// lines that SaveToFile copies back unchanged.
        /// </summary>
        private List<String> oVecLines;
        /// <summary>
        /// Rebuilt by each SaveToFile call and holds the whole text that call wrote.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Parsed rows keyed by BTParamId, filled only through _AddItem.
        /// </summary>
        public Dictionary<Int32, StrucCTblTBParam_Boss> m_hTblTBParam_Boss = new Dictionary<Int32, StrucCTblTBParam_Boss>();
        /// <summary>
        /// Unless reassigned, this value holds no $area$ token, so the Replace calls leave it
        /// unchanged and area does not affect the path.
        /// </summary>
        public static string m_strFile = "gamedata/behaviac/param/Entity/Boss/TBParam_Boss";

        /// <summary>
        /// Maps each column index to a keyList name or NODEFINE. Its count sets how many cells
        /// SaveToFile writes per row.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Raw table text. It is set by a preload or by LoadFromFile, and cleared when a load ends
        /// by success or by a duplicate id.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// For each row, the column indexes of numeric cells that were empty on load, so SaveToFile
        /// writes them empty again instead of 0.
        /// </summary>
        private Dictionary<StrucCTblTBParam_Boss, List<int>> spaceList = new Dictionary<StrucCTblTBParam_Boss, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblTBParam_Boss, string[]> cellList = new Dictionary<StrucCTblTBParam_Boss, string[]>();
        /// <summary>
        /// Header names this class understands. The header count is compared with this list only to
        /// log a warning.
        /// </summary>
        public List<string> keyList = new List<string>(){
		"BTParamId",
		"paramD",
		"paramE",
		"paramF",
		};

        /// <summary>
        /// Stores the fetched bytes so that the next LoadFromFile parses them without loading
        /// again. It does not set filePath, and the callback receives m_strFile rather than the
        /// replaced path.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string _filePath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(_filePath, delegate (byte[] bytes)
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });

        }
        /// <summary>
        /// Returns false when no text can be obtained or a BTParamId repeats, and true after every
        /// row has been added.
        /// </summary>
        public Boolean LoadFromFile(string path = "", string area = "land")
        {
            // All per-load state is reset first, so rows, indexes and saved cells from an earlier
            // load never mix with this one.
            m_hTblTBParam_Boss.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<String>();
            string _filePath = m_strFile.Replace("$area$", area);

            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, _filePath);
                // Substring(9) drops the leading "gamedata/". For example, path "D:/t/" gives
                // "D:/t/behaviac/param/Entity/Boss/TBParam_Boss.txt".
                filePath = path + _filePath.Substring(9) + ".txt";
            }

            // On this path the dictionaries stay empty after the clears above.
            if (textBytes == null)
                return false;

            //进行Table文件加载
            Stream stream = new MemoryStream(textBytes);
            StreamReader stmRead = new StreamReader(stream);

            String line = stmRead.ReadLine();
            // The first line is stored before the loop, so oVecLines indexes match the file's
            // 0-based line numbers.
            oVecLines.Add(line);
            while (line != null)
            {
                line = stmRead.ReadLine();

                // A whitespace-only line is logged and still added below, but skipped as a data
                // row. Count + 1 is that line's 1-based number.
                if (line != null && String.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));

                if (line != null)
                    oVecLines.Add(line);
            }

            stmRead.Close();

            // The second line supplies the column names, so the text needs at least two lines.
            String[] headers = oVecLines[1].Split('\t');

            // A count mismatch is only logged and loading goes on with whatever columns the header
            // names.
            if (headers.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Tblload,
                    String.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",
                        m_strFile));
            }

            for (UInt32 i = 0; i < headers.Length; i++)
            {
                String key = headers[i];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Tblload,
                        String.Format(
                            "Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile,
                            headers[i]));
                    // An unrecognised header is mapped to NODEFINE. Its cells are kept on load
                    // and written back on save.
                    key = "NODEFINE";
                }

                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((Int32)i))
                {
                    anIndex[(Int32)i] = key;
                }
                else
                {
                    anIndex.Add((Int32)i, key);
                }
            }

            //读取数据行
            for (UInt32 row = 2; row < oVecLines.Count; row++)
            {
                // Blank rows are skipped without creating an item. Row + 1 in the error logs is
                // the 1-based line number, because row indexes oVecLines directly.
                if (string.IsNullOrEmpty(oVecLines[(Int32)row].Trim()))
                    continue;
                var datas = oVecLines[(Int32)row].Split('\t');

                // Each row gets a new item. Columns the row does not reach keep the values the
                // constructor gives.
                StrucCTblTBParam_Boss item = new StrucCTblTBParam_Boss();
                //按列读取
                for (Int32 j = 0; j < datas.Length; j++)
                {
                    String col = datas[j];
                    // Cells beyond the last header column are ignored, so they are neither parsed
                    // nor written back on save.
                    if (j > (anIndex.Count - 1))
                    {
                        continue;
                    }
                    switch (anIndex[j])
                    {
                        case "BTParamId":
                            if (col.Length > 0)
                            {
                                // TryParse sets the field to 0 when it fails. Text such as "x"
                                // therefore yields id 0 with an error logged, and because the cell
                                // is not recorded as empty, a save writes "0".
                                if (!Int32.TryParse(col, out item.m_nBTParamId))
                                {
                                    if (!String.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (row + 1), "nBTParamId");
                                }
                            }
                            else
                            {
                                // An empty id becomes 0. Two rows with empty ids both get 0, so
                                // the second fails _AddItem and the load returns false.
                                item.m_nBTParamId = 0;
                                List<int> spaceL;

                                // The list is looked up by this row's item, so it gathers every
                                // empty numeric column of the row. An empty paramE at index 2
                                // gives the list [2].
                                if (spaceList.TryGetValue(item, out spaceL))
                                {
                                    spaceL.Add(j);
                                }
                                else
                                {
                                    spaceL = new List<int>();
                                    spaceL.Add(j);
                                    spaceList.Add(item, spaceL);
                                }
                            }
                            break;

                        case "paramD":
                            if (headers.Length > j)
                            {
                                // The text is kept verbatim, including an empty string, so paramD
                                // needs no empty-cell record.
                                item.m_strparamD = col;

                            }
                            break;

                        case "paramE":
                            // Handled like BTParamId: a bad number logs an error and becomes 0,
                            // and an empty cell becomes 0 with its index recorded.
                            if (col.Length > 0)
                            {
                                if (!Int32.TryParse(col, out item.m_nparamE))
                                {
                                    if (!String.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (row + 1), "nparamE");
                                }
                            }
                            else
                            {
                                item.m_nparamE = 0;
                                List<int> spaceL;

                                if (spaceList.TryGetValue(item, out spaceL))
                                {
                                    spaceL.Add(j);
                                }
                                else
                                {
                                    spaceL = new List<int>();
                                    spaceL.Add(j);
                                    spaceList.Add(item, spaceL);
                                }
                            }
                            break;

                        case "paramF":
                            // Same handling as paramE.
                            if (col.Length > 0)
                            {
                                if (!Int32.TryParse(col, out item.m_nparamF))
                                {
                                    if (!String.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (row + 1), "nparamF");
                                }
                            }
                            else
                            {
                                item.m_nparamF = 0;
                                List<int> spaceL;

                                if (spaceList.TryGetValue(item, out spaceL))
                                {
                                    spaceL.Add(j);
                                }
                                else
                                {
                                    spaceL = new List<int>();
                                    spaceL.Add(j);
                                    spaceList.Add(item, spaceL);
                                }
                            }
                            break;

                        case "NODEFINE":
                            // The whole split row is stored, not one cell, so any number of
                            // NODEFINE columns share this array and SaveToFile picks each one by
                            // its column index.
                            cellList[item] = datas;
                            break;

                    }

                }

                // A repeated BTParamId aborts the whole load and returns false. Rows read before
                // it stay in m_hTblTBParam_Boss, and textBytes is cleared on this path too.
                if (!_AddItem(item.m_nBTParamId, item))
                {
                    textBytes = null;
                    return false;
                }

            }
            // The line count includes the two header lines and any blank lines. The column count
            // is keyList.Count, not the header count.
            LSLog.Log(LSLogTag.Tblload, String.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes means the next LoadFromFile fetches the text again unless another
            // preload runs first.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the table text from the loaded rows and overwrites filePath. It relies on
        /// oVecLines, anIndex, spaceList and cellList from the last LoadFromFile.
        /// </summary>
        public void SaveToFile()
        {
            // A null or empty filePath, as left after a preload, returns early.
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new System.Text.StringBuilder();
            // The two header lines are copied verbatim from the last load.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows come from the dictionary, not from oVecLines, so blank lines are dropped and
            // numbers are rewritten by ToString. For example, "007" comes back as "7".
            foreach (var item in m_hTblTBParam_Boss)
            {

                StrucCTblTBParam_Boss t = item.Value;
                List<int> spaceL;

                // The lookup uses the same item object that LoadFromFile used as the key when the
                // row was read.
                bool isSpace = spaceList.TryGetValue(t, out spaceL);


                for (int j = 0, l = anIndex.Count; j < l; j++)
                {
                    // An empty cell from the load is written empty. For the row "5\tabc\t\t7",
                    // paramE parsed as 0 but the save writes "5\tabc\t\t7" again.
                    if (isSpace && spaceL.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "BTParamId":

                                sb.Append(t.m_nBTParamId.ToString());
                                break;

                            case "paramD":

                                sb.Append(t.m_strparamD.ToString());
                                break;

                            case "paramE":

                                sb.Append(t.m_nparamE.ToString());
                                break;

                            case "paramF":

                                sb.Append(t.m_nparamF.ToString());
                                break;

                            case "NODEFINE":
                                string[] cells;
                                // The bounds check covers rows that had fewer cells than the
                                // header. Those rows write an empty NODEFINE cell.
                                if (cellList.TryGetValue(t, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }
                    // With four columns, j = 0 to 2 append a tab and j = 3 ends the row with
                    // "\r\n". The header lines above end with AppendLine instead.
                    if (j < (anIndex.Count - 1))
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }

                }

            }
            // Clears attributes such as read-only so that the overwrite below can open the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The file is overwritten rather than appended to, and written as UTF-16
            // little-endian.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns null for an id that was never added.
        /// </summary>
        public StrucCTblTBParam_Boss Get(Int32 nBTParamId)
        {
            if (m_hTblTBParam_Boss.ContainsKey((Int32)nBTParamId))
                return m_hTblTBParam_Boss[(Int32)nBTParamId];
            else
                return null;
        }

        /// <summary>
        /// Adds the row only if its id is new. A repeat logs an error and returns false, leaving
        /// the stored row unchanged.
        /// </summary>
        public Boolean _AddItem(int nBTParamId, StrucCTblTBParam_Boss poItem)
        {
            if (Get(nBTParamId) != null)
            {
                // The id is cast to uint for the message, so id -1 is logged as 4294967295.
                LSLog.LogErrorFormat(String.Format("Load File {0} failed, nBTParamId {1} repeat", m_strFile, (uint)nBTParamId));
                return false;
            }

            m_hTblTBParam_Boss.Add((Int32)nBTParamId, poItem);
            return true;
        }
    }

    /// <summary>
    /// Holds 25 integer parameters with a binary form and lookup by name. It has no link to the
    /// loader above.
    /// </summary>
    [Serializable]
    public class StrucCTblTBParam_Entity
    {
        public Int32 m_nBTParamId;
	public Int32 m_nNeedRunDistance;
	public Int32 m_nRestStandTime;
	public Int32 m_nRestStandTimeRange;
	public Int32 m_nStandTime;
	public Int32 m_nStandTimeRange;
	public Int32 m_nWalkAroundMin;
	public Int32 m_nWalkAroundMax;
	public Int32 m_nWalkAroundAngleMin;
	public Int32 m_nWalkAroundAngleMax;
	public Int32 m_nStandSelectTargetProb;
	public Int32 m_nApproachTimeOut;
	public Int32 m_nApproachDist;
	public Int32 m_nApproachDistMax;
	public Int32 m_nApproachAngleMin;
	public Int32 m_nApproachAngleMax;
	public Int32 m_nAttackTimeOut;
	public Int32 m_nOppoAttackProb;
	public Int32 m_nRangeComboProb;
	public Int32 m_nChangeSideProb;
	public Int32 m_nAttackNumMin;
	public Int32 m_nAttackNumMax;
	public Int32 m_nStandActingProp;
	public Int32 m_nProvokeProp;
	public Int32 m_nFirstApproachAttackProp;

        /// <summary>
        /// Every field starts at 0, so an instance that is never deserialized reads as all zeros.
        /// </summary>
        public StrucCTblTBParam_Entity()
        {
            m_nBTParamId = 0;
		m_nNeedRunDistance = 0;
		m_nRestStandTime = 0;
		m_nRestStandTimeRange = 0;
		m_nStandTime = 0;
		m_nStandTimeRange = 0;
		m_nWalkAroundMin = 0;
		m_nWalkAroundMax = 0;
		m_nWalkAroundAngleMin = 0;
		m_nWalkAroundAngleMax = 0;
		m_nStandSelectTargetProb = 0;
		m_nApproachTimeOut = 0;
		m_nApproachDist = 0;
		m_nApproachDistMax = 0;
		m_nApproachAngleMin = 0;
		m_nApproachAngleMax = 0;
		m_nAttackTimeOut = 0;
		m_nOppoAttackProb = 0;
		m_nRangeComboProb = 0;
		m_nChangeSideProb = 0;
		m_nAttackNumMin = 0;
		m_nAttackNumMax = 0;
		m_nStandActingProp = 0;
		m_nProvokeProp = 0;
		m_nFirstApproachAttackProp = 0;
        }

        /// <summary>
        /// Reads 25 Int32 values, 100 bytes in little-endian order, in the field order shown. The
        /// order must match Serialize exactly, or every later field shifts.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nBTParamId = br.ReadInt32();
		m_nNeedRunDistance = br.ReadInt32();
		m_nRestStandTime = br.ReadInt32();
		m_nRestStandTimeRange = br.ReadInt32();
		m_nStandTime = br.ReadInt32();
		m_nStandTimeRange = br.ReadInt32();
		m_nWalkAroundMin = br.ReadInt32();
		m_nWalkAroundMax = br.ReadInt32();
		m_nWalkAroundAngleMin = br.ReadInt32();
		m_nWalkAroundAngleMax = br.ReadInt32();
		m_nStandSelectTargetProb = br.ReadInt32();
		m_nApproachTimeOut = br.ReadInt32();
		m_nApproachDist = br.ReadInt32();
		m_nApproachDistMax = br.ReadInt32();
		m_nApproachAngleMin = br.ReadInt32();
		m_nApproachAngleMax = br.ReadInt32();
		m_nAttackTimeOut = br.ReadInt32();
		m_nOppoAttackProb = br.ReadInt32();
		m_nRangeComboProb = br.ReadInt32();
		m_nChangeSideProb = br.ReadInt32();
		m_nAttackNumMin = br.ReadInt32();
		m_nAttackNumMax = br.ReadInt32();
		m_nStandActingProp = br.ReadInt32();
		m_nProvokeProp = br.ReadInt32();
		m_nFirstApproachAttackProp = br.ReadInt32();
        }

        /// <summary>
        /// Writes the same 25 values in the order Deserialize reads them, so a record round-trips
        /// as 100 bytes.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nBTParamId);
            bw.Write(m_nNeedRunDistance);
            bw.Write(m_nRestStandTime);
            bw.Write(m_nRestStandTimeRange);
            bw.Write(m_nStandTime);
            bw.Write(m_nStandTimeRange);
            bw.Write(m_nWalkAroundMin);
            bw.Write(m_nWalkAroundMax);
            bw.Write(m_nWalkAroundAngleMin);
            bw.Write(m_nWalkAroundAngleMax);
            bw.Write(m_nStandSelectTargetProb);
            bw.Write(m_nApproachTimeOut);
            bw.Write(m_nApproachDist);
            bw.Write(m_nApproachDistMax);
            bw.Write(m_nApproachAngleMin);
            bw.Write(m_nApproachAngleMax);
            bw.Write(m_nAttackTimeOut);
            bw.Write(m_nOppoAttackProb);
            bw.Write(m_nRangeComboProb);
            bw.Write(m_nChangeSideProb);
            bw.Write(m_nAttackNumMin);
            bw.Write(m_nAttackNumMax);
            bw.Write(m_nStandActingProp);
            bw.Write(m_nProvokeProp);
            bw.Write(m_nFirstApproachAttackProp);
        }
        /// <summary>
        /// The key is the field name without its m_n prefix, for example "ApproachDist" for
        /// m_nApproachDist. Matching is case-sensitive, and any unknown key returns 0.
        /// </summary>
        public Int32 getIntValue(string paramKey)
        {
            int val = 0;
            switch (paramKey)
            {
                      case "BTParamId":
                
                val = (int)m_nBTParamId;
                break;
            
                      case "NeedRunDistance":
                
                val = (int)m_nNeedRunDistance;
                break;
            
                      case "RestStandTime":
                
                val = (int)m_nRestStandTime;
                break;
            
                      case "RestStandTimeRange":
                
                val = (int)m_nRestStandTimeRange;
                break;
            
                      case "StandTime":
                
                val = (int)m_nStandTime;
                break;
            
                      case "StandTimeRange":
                
                val = (int)m_nStandTimeRange;
                break;
            
                      case "WalkAroundMin":
                
                val = (int)m_nWalkAroundMin;
                break;
            
                      case "WalkAroundMax":
                
                val = (int)m_nWalkAroundMax;
                break;
            
                      case "WalkAroundAngleMin":
                
                val = (int)m_nWalkAroundAngleMin;
                break;
            
                      case "WalkAroundAngleMax":
                
                val = (int)m_nWalkAroundAngleMax;
                break;
            
                      case "StandSelectTargetProb":
                
                val = (int)m_nStandSelectTargetProb;
                break;
            
                      case "ApproachTimeOut":
                
                val = (int)m_nApproachTimeOut;
                break;
            
                      case "ApproachDist":
                
                val = (int)m_nApproachDist;
                break;
            
                      case "ApproachDistMax":
                
                val = (int)m_nApproachDistMax;
                break;
            
                      case "ApproachAngleMin":
                
                val = (int)m_nApproachAngleMin;
                break;
            
                      case "ApproachAngleMax":
                
                val = (int)m_nApproachAngleMax;
                break;
            
                      case "AttackTimeOut":
                
                val = (int)m_nAttackTimeOut;
                break;
            
                      case "OppoAttackProb":
                
                val = (int)m_nOppoAttackProb;
                break;
            
                      case "RangeComboProb":
                
                val = (int)m_nRangeComboProb;
                break;
            
                      case "ChangeSideProb":
                
                val = (int)m_nChangeSideProb;
                break;
            
                      case "AttackNumMin":
                
                val = (int)m_nAttackNumMin;
                break;
            
                      case "AttackNumMax":
                
                val = (int)m_nAttackNumMax;
                break;
            
                      case "StandActingProp":
                
                val = (int)m_nStandActingProp;
                break;
            
                      case "ProvokeProp":
                
                val = (int)m_nProvokeProp;
                break;
            
                      case "FirstApproachAttackProp":
                
                val = (int)m_nFirstApproachAttackProp;
                break;

            }

            return val;

        }
        /// <summary>
        /// No key is matched, so every paramKey returns the initial empty string.
        /// </summary>
        public string getStringValue(string paramKey)
        {
            string val = "";
            switch (paramKey)
            {

            }

            return val;
        }
    }
}
