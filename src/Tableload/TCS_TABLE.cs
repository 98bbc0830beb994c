/*
 * Loads the fight-grade table, a tab-separated text with two header lines, into
 * StrucCTblFightGrade rows keyed by level, and can write those rows back to the same text file.
 * The bytes come either from PreLoadFileBundle's asynchronous bundle load or, failing that, from
 * LoadFromFile's direct text load, which is also the only step that sets the save path.
 * LoadFromFile maps each header column to a known key or to NODEFINE, parses every data row, and
 * remembers blank cells and unknown-column cells. SaveToFile replays those records so blank cells
 * stay blank and unknown columns keep their text. StrucCTblFightMakeEntityAttr is a separate row
 * type whose binary form is read and written field by field in one fixed order.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;
using System.Linq;
using System.Reflection.Emit;
using LitJson;
using GameData;

/// <summary>CTblFightGrade 对应表格Tbl_FightGrade.xlsx </summary>
namespace Tableload
{
    /// <summary>
    /// Holds one loaded table: m_hTblFightGrade is the lookup by level, while oVecLines, anIndex,
    /// spaceList and cellList keep what SaveToFile needs to rebuild the text. Struct fields carry
    /// an extra n (m_nlevel) that the column keys in keyList lack.
    /// </summary>
    public class CTblFightGrade // 程序列名使用了小写n;
    {
        /// <summary>
        /// Resource name for both loaders; its leading "gamedata/" is nine characters, which
        /// LoadFromFile cuts off with Substring(9) to build the save path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/fightgrade";
        //路径以及文本
        private string filePath;
        /// <summary>
        /// Every line read from the text, the two header lines and blank lines included; SaveToFile
        /// copies entries 0 and 1 back as they are.
        /// </summary>
        private List<string> oVecLines = null;
        public StringBuilder sb;
        /// <summary>
        /// Raw table bytes, set by the bundle callback or the direct text load and set back to null
        /// once LoadFromFile has parsed them, so each later load needs fresh bytes.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Rows keyed by the level column; _AddItem refuses a second row with the same level.
        /// </summary>
        public Dictionary<int, StrucCTblFightGrade> m_hTblFightGrade = new Dictionary<int, StrucCTblFightGrade>();
        //内部变量
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Per row, the column positions whose cell was empty; the parsed field holds 0 there, and
        /// SaveToFile writes an empty cell instead of 0. Keys are the row objects themselves.
        /// </summary>
        private Dictionary<StrucCTblFightGrade, List<int>> spaceList = new Dictionary<StrucCTblFightGrade, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblFightGrade, string[]> cellList = new Dictionary<StrucCTblFightGrade, string[]>();
        /// <summary>
        /// Column keys this code knows, matched against the second header line; a header of a
        /// different length only logs, and unknown keys become NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>() { "level", "recommendFight", "Cgrade", "Bgrade", "Agrade", "Sgrade", };


        //预先加载AB配置，这种加载方式保证跨平台！
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // m_strFile contains no $area$ token, so as it stands name equals m_strFile whatever
            // area is passed.
            string name = m_strFile.Replace("$area$", area);
            // The callback stores the bytes for the next LoadFromFile call, then passes m_strFile
            // on to the caller. LoadFromFile must run after this callback for the bundle bytes to
            // be used; otherwise it falls back to the direct text load.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(name, delegate (byte[] bytes)
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }
        //内部加载函数
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // A reload starts from empty collections, so anIndex reflects only the new header and
            // old row objects drop out of spaceList and cellList.
            m_hTblFightGrade.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            //根据area来返回资源
            string name = m_strFile.Replace("$area$", area);
            //直接加载文本
            if (textBytes == null)
            {
                // Taken only when no bundle bytes are waiting. filePath is set only here, so a
                // table loaded from a bundle alone leaves filePath as it was, and SaveToFile does
                // nothing while it is empty.
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, name);
                // Example: path "root/" with name "gamedata/tbdata/table/fightgrade" gives
                // "root/tbdata/table/fightgrade.txt".
                filePath = path + name.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;
            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);
            // The first line is added before the loop, so the first header line always sits at
            // index 0.
            string sLinesTemp = sr.ReadLine();
            oVecLines.Add(sLinesTemp);
            while (sLinesTemp != null)
            {
                sLinesTemp = sr.ReadLine();
                // A blank line is logged with its 1-based row number (oVecLines.Count + 1 before
                // it is added), but it is still kept, so oVecLines indices keep matching the
                // file's lines.
                if (sLinesTemp != null && string.IsNullOrEmpty(sLinesTemp.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (sLinesTemp != null)
                    oVecLines.Add(sLinesTemp);
            }
            sr.Close();


            // Index 1 holds the column keys, so the text needs at least two lines; index 0 is
            // never parsed, only copied back on save.
            string[] saFieldsIndex = oVecLines[1].Split('\t');
            if (saFieldsIndex.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.TableLoad, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // Builds anIndex from column position to key. Example: header
            // "level\trecommendFight\tfoo" gives 0→level, 1→recommendFight and 2→NODEFINE.
            for (uint idx = 0; idx < saFieldsIndex.Length; idx++)
            {
                string key = saFieldsIndex[idx];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, saFieldsIndex[idx]));
                    // An unknown column is kept under "NODEFINE" so its position still counts and
                    // its cells are written back on save.
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load, so it holds only this header.
                if (anIndex.ContainsKey((int)idx))
                {
                    anIndex[(int)idx] = key;
                }
                else
                {
                    anIndex.Add((int)idx, key);
                }
            }
            // Data starts at line 2, after the two header lines. A blank line was still added to
            // oVecLines above, but is skipped here.
            for (uint idxLine = 2; idxLine < oVecLines.Count; idxLine++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)idxLine].Trim()))
                    continue;
                // Split keeps empty entries, so a row ending in a tab still yields an empty last
                // cell, which then goes through the empty-cell path.
                string[] saFieldsValues = oVecLines[(int)idxLine].Split('\t');

                // A fresh object per line, which also serves as this row's key in spaceList and
                // cellList.
                StrucCTblFightGrade oStrucCTblFightGrade = new StrucCTblFightGrade();

                for (int idx = 0; idx < saFieldsValues.Length; idx++)
                {
                    string data = saFieldsValues[idx];
                    // Cells beyond the header's column count are ignored and are not written back
                    // on save.
                    if (idx > anIndex.Count - 1)  //数据行过长
                        continue;
                    // Every anIndex value is one of the six keys or NODEFINE, so each kept column
                    // reaches one of the cases below.
                    switch (anIndex[idx])
                    {
                        case "level":
                            {

                                // A non-empty cell that fails int.TryParse leaves the field at 0
                                // and logs the 1-based row number. An empty cell sets 0 and
                                // records the column in spaceList. Example: row "5\t\t300" gives
                                // level 5, recommendFight 0 with spaceList[row] = [1], and Cgrade
                                // 300.
                                if (data.Length > 0)
                                {
                                    if (!int.TryParse(data, out oStrucCTblFightGrade.m_nlevel))
                                    {
                                        if (!string.IsNullOrEmpty(data))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, idxLine + 1, "nlevel");                                                                  
                                    }
                                }
                                else
                                {
                                    // An empty level becomes 0, so two rows with an empty level
                                    // collide in _AddItem and stop the load.
                                    oStrucCTblFightGrade.m_nlevel = 0;

                                    List<int> oDic = null;
                                    // The first empty cell of a row creates its list; later empty
                                    // cells in the same row append to it.
                                    if (spaceList.TryGetValue(oStrucCTblFightGrade, out oDic))
                                    {
                                        oDic.Add(idx);
                                    }
                                    else
                                    {
                                        oDic = new List<int>();
                                        oDic.Add(idx);
                                        spaceList.Add(oStrucCTblFightGrade, oDic);
                                    }

                                }
                            } break;

                        // Handled like level, including the spaceList record for an empty cell.
                        case "recommendFight":
                            {

                                if (data.Length > 0)
                                {
                                    if (!int.TryParse(data, out oStrucCTblFightGrade.m_nrecommendFight))
                                    {
                                        if (!string.IsNullOrEmpty(data))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, idxLine + 1, "nrecommendFight");                                                                  
                                    }
                                }
                                else
                                {
                                    oStrucCTblFightGrade.m_nrecommendFight = 0;

                                    List<int> oDic = null;
                                    if (spaceList.TryGetValue(oStrucCTblFightGrade, out oDic))
                                    {
                                        oDic.Add(idx);
                                    }
                                    else
                                    {
                                        oDic = new List<int>();
                                        oDic.Add(idx);
                                        spaceList.Add(oStrucCTblFightGrade, oDic);
                                    }

                                }
                            } break;

                        // The four grade columns below follow the same parse, log and empty-cell
                        // steps as level.
                        case "Cgrade":
                            {

                                if (data.Length > 0)
                                {
                                    if (!int.TryParse(data, out oStrucCTblFightGrade.m_nCgrade))
                                    {
                                        if (!string.IsNullOrEmpty(data))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, idxLine + 1, "nCgrade");                                                                  
                                    }
                                }
                                else
                                {
                                    oStrucCTblFightGrade.m_nCgrade = 0;

                                    List<int> oDic = null;
                                    if (spaceList.TryGetValue(oStrucCTblFightGrade, out oDic))
                                    {
                                        oDic.Add(idx);
                                    }
                                    else
                                    {
                                        oDic = new List<int>();
                                        oDic.Add(idx);
                                        spaceList.Add(oStrucCTblFightGrade, oDic);
                                    }

                                }
                            } break;

                        case "Bgrade":
                            {

                                if (data.Length > 0)
                                {
                                    if (!int.TryParse(data, out oStrucCTblFightGrade.m_nBgrade))
                                    {
                                        if (!string.IsNullOrEmpty(data))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, idxLine + 1, "nBgrade");                                                                  
                                    }
                                }
                                else
                                {
                                    oStrucCTblFightGrade.m_nBgrade = 0;

                                    List<int> oDic = null;
                                    if (spaceList.TryGetValue(oStrucCTblFightGrade, out oDic))
                                    {
                                        oDic.Add(idx);
                                    }
                                    else
                                    {
                                        oDic = new List<int>();
                                        oDic.Add(idx);
                                        spaceList.Add(oStrucCTblFightGrade, oDic);
                                    }

                                }
                            } break;

                        case "Agrade":
                            {

                                if (data.Length > 0)
                                {
                                    if (!int.TryParse(data, out oStrucCTblFightGrade.m_nAgrade))
                                    {
                                        if (!string.IsNullOrEmpty(data))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, idxLine + 1, "nAgrade");                                                                  
                                    }
                                }
                                else
                                {
                                    oStrucCTblFightGrade.m_nAgrade = 0;

                                    List<int> oDic = null;
                                    if (spaceList.TryGetValue(oStrucCTblFightGrade, out oDic))
                                    {
                                        oDic.Add(idx);
                                    }
                                    else
                                    {
                                        oDic = new List<int>();
                                        oDic.Add(idx);
                                        spaceList.Add(oStrucCTblFightGrade, oDic);
                                    }

                                }
                            } break;

                        case "Sgrade":
                            {

                                if (data.Length > 0)
                                {
                                    if (!int.TryParse(data, out oStrucCTblFightGrade.m_nSgrade))
                                    {
                                        if (!string.IsNullOrEmpty(data))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, idxLine + 1, "nSgrade");                                                                  
                                    }
                                }
                                else
                                {
                                    oStrucCTblFightGrade.m_nSgrade = 0;

                                    List<int> oDic = null;
                                    if (spaceList.TryGetValue(oStrucCTblFightGrade, out oDic))
                                    {
                                        oDic.Add(idx);
                                    }
                                    else
                                    {
                                        oDic = new List<int>();
                                        oDic.Add(idx);
                                        spaceList.Add(oStrucCTblFightGrade, oDic);
                                    }

                                }
                            } break;
                        case "NODEFINE":
                            {
                                // Stores the whole split row, not just this cell, so each NODEFINE
                                // column later reads its own position from the same array; a row
                                // with several unknown columns stores the same array again each
                                // time.
                                cellList[oStrucCTblFightGrade] = saFieldsValues;
                            } break;
                    }
                }
                //尝试添加一条记录;
                if (!_AddItem(oStrucCTblFightGrade.m_nlevel, oStrucCTblFightGrade))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The reported line count includes both header lines and any blank lines.
            LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }
        public void SaveToFile()
        {
            // Nothing is written unless a direct text load has set filePath.
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            // The two header lines are copied unchanged and end with Environment.NewLine from
            // AppendLine, while the data rows below end with an explicit "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows come out in the dictionary's enumeration order; blank lines and cells past the
            // header's width are not reproduced.
            foreach (KeyValuePair<int, StrucCTblFightGrade> kvp in m_hTblFightGrade)
            {
                StrucCTblFightGrade oSCTblFightGrade = kvp.Value; //行对象
                List<int> trans;
                // trans lists the columns that were empty in this row's source line.
                bool hasSpace = spaceList.TryGetValue(oSCTblFightGrade, out trans);

                //按原表顺序输出
                for (int idx = 0, sz = anIndex.Count; idx < sz; ++idx)
                {
                    // An empty source cell is written empty, so a field that defaulted to 0 does
                    // not turn into a literal 0 in the file.
                    if (hasSpace && trans.Contains(idx))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        // Columns follow anIndex, the header order of the last load, not keyList
                        // order.
                        switch (anIndex[idx])
                        {
                            case "level": sb.Append(oSCTblFightGrade.m_nlevel.ToString()); break;
                            case "recommendFight": sb.Append(oSCTblFightGrade.m_nrecommendFight.ToString()); break;
                            case "Cgrade": sb.Append(oSCTblFightGrade.m_nCgrade.ToString()); break;
                            case "Bgrade": sb.Append(oSCTblFightGrade.m_nBgrade.ToString()); break;
                            case "Agrade": sb.Append(oSCTblFightGrade.m_nAgrade.ToString()); break;
                            case "Sgrade": sb.Append(oSCTblFightGrade.m_nSgrade.ToString()); break;
                            case "NODEFINE":
                                string[] cells;
                                // Writes the original text at this column position; if the row has
                                // no NODEFINE record or its cells are shorter, the cell is left
                                // empty.
                                if (cellList.TryGetValue(oSCTblFightGrade, out cells) && idx < cells.Length) sb.Append(cells[idx]);
                                break;
                        }
                    }
                    // Tabs go between cells and "\r\n" after the last one; with three columns a
                    // row is written as a\tb\tc\r\n.
                    if (idx < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears attributes such as read-only so the StreamWriter can overwrite the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites rather than appends (false), in UTF-16 little-endian, which
            // Encoding.Unicode writes with a byte-order mark at the start.
            StreamWriter txt = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            txt.Write(sb);
            txt.Close();
            txt.Dispose();

        }
        
        /// <summary>
        /// Returns the row for a level, or null when none exists; _AddItem relies on that null to
        /// detect duplicates.
        /// </summary>
        public StrucCTblFightGrade Get(int nlevel)
        {
            if (m_hTblFightGrade.ContainsKey(nlevel))
                return m_hTblFightGrade[nlevel];
            return null;
        }
        /// <summary>
        /// Adds a row under its level unless one is already there; on a repeat it logs the level
        /// and returns false without replacing the earlier row.
        /// </summary>
        public bool _AddItem(int nlevel, StrucCTblFightGrade poItem)
        {
            if (Get(nlevel) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nlevel {1} repeat", m_strFile, (uint)nlevel));
                return false;
            }
            m_hTblFightGrade.Add(nlevel, poItem);

            return true;
        }
    }

    //战斗自动初始化实体属性
    //编辑注:String类型的字段，策划为了方便，会在某些字段前插入字符串，但是类型不填.如此时c#类型定义为string,解析时会引发异常! 
    [System.Serializable]
    public class StrucCTblFightMakeEntityAttr //行对象定义;
    {
        /// <summary>
        /// Starts every number at 0 and the string at "", so an object not yet read from a stream
        /// still has a non-null string for Serialize.
        /// </summary>
        public StrucCTblFightMakeEntityAttr()
        {
            m_nDifficultyID = 0;
            m_nLevel = 0;
            m_nNormalAttack = 0;
            m_nNormalDefence = 0;
            m_nLife = 0;
            m_nBaojiLevel = 0;
            m_nRenxingLevel = 0;
            m_nMingzhongLevel = 0;
            m_nShanbiLevel = 0;
            m_nBaojiHurt = 0;
            m_nBaojiHurtIgnore = 0;
            m_nDefinitelyHurt = 0;
            m_nDefinitelyHurtIgnore = 0;
            m_nBaojiRate = 0;
            m_nRenxingRate = 0;
            m_nMingzhongRate = 0;
            m_nShanbiRate = 0;
            m_nBaojiHurtRate = 0;
            m_nBaojiIgnoreRate = 0;
            m_nAdvantageAttrHurt = 0;
            m_nOtherAttrHurt = 0;
            m_nWeakAttrHurt = 0;
            m_nAdvantageAttrDefence = 0;
            m_nOtherAttrDefence = 0;
            m_nWeakAttrDefence = 0;
            m_nAdvantageAttrHurtRate = 0;
            m_nOtherAttrHurtRate = 0;
            m_nWeakAttrHurtRate = 0;
            m_nAdvantageAttrIgnoreRate = 0;
            m_nOtherAttrIgnoreRate = 0;
            m_nWeakAttrIgnoreRate = 0;
            m_strRunningHeroWipeoutCutBlood = "";
        }
        /// <summary>
        /// The 31 int fields from here to m_nWeakAttrIgnoreRate, followed by the string, are read
        /// and written in exactly this declaration order.
        /// </summary>
        public int m_nDifficultyID;  //副本难度ID
        public int m_nLevel;  //等级
        public int m_nNormalAttack;  //物攻
        public int m_nNormalDefence;  //物防
        public int m_nLife;  //生命
        public int m_nBaojiLevel;  //暴击等级
        public int m_nRenxingLevel;  //人性等级
        public int m_nMingzhongLevel;  //命中等级
        public int m_nShanbiLevel;  //闪避等级
        public int m_nBaojiHurt;  //暴击增伤
        public int m_nBaojiHurtIgnore;  //暴击穿透
        public int m_nDefinitelyHurt;  //必中增伤
        public int m_nDefinitelyHurtIgnore;  //必中穿透
        public int m_nBaojiRate;  //暴击概率
        public int m_nRenxingRate;  //人性概率
        public int m_nMingzhongRate;  //命中概率
        public int m_nShanbiRate;  //闪避概率
        public int m_nBaojiHurtRate;  //暴击增伤概率
        public int m_nBaojiIgnoreRate;  //暴击穿透概率
        public int m_nAdvantageAttrHurt;  //克制(有优势的)属性伤害
        public int m_nOtherAttrHurt;  //(属性既不克制也不被克制)属性伤害
        public int m_nWeakAttrHurt;  //被克制(有弱势的)属性伤害
        public int m_nAdvantageAttrDefence;  //克制(有优势的)属性防御
        public int m_nOtherAttrDefence;  //(属性既不克制也不被克制)属性防御
        public int m_nWeakAttrDefence;  //被克制(有弱势的)属性防御
        public int m_nAdvantageAttrHurtRate;  //克制(有优势的)属性伤害概率
        public int m_nOtherAttrHurtRate;  //(属性既不克制也不被克制)属性伤害概率
        public int m_nWeakAttrHurtRate;  //被克制(有弱势的)属性伤害概率
        public int m_nAdvantageAttrIgnoreRate;  //克制(有优势的)属性无视概率
        public int m_nOtherAttrIgnoreRate;  //(属性既不克制也不被克制)属性无视概率
        public int m_nWeakAttrIgnoreRate;  //被克制(有弱势的)属性无视概率
        public string m_strRunningHeroWipeoutCutBlood;  //英雄串场被秒扣血

        /// <summary>
        /// Reads 31 four-byte little-endian ints in field order, then the string in DataUtil's
        /// format. The stream must follow Serialize's order, since a shift by one field misassigns
        /// every later field.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nDifficultyID = br.ReadInt32();
            m_nLevel = br.ReadInt32();
            m_nNormalAttack = br.ReadInt32();
            m_nNormalDefence = br.ReadInt32();
            m_nLife = br.ReadInt32();
            m_nBaojiLevel = br.ReadInt32();
            m_nRenxingLevel = br.ReadInt32();
            m_nMingzhongLevel = br.ReadInt32();
            m_nShanbiLevel = br.ReadInt32();
            m_nBaojiHurt = br.ReadInt32();
            m_nBaojiHurtIgnore = br.ReadInt32();
            m_nDefinitelyHurt = br.ReadInt32();
            m_nDefinitelyHurtIgnore = br.ReadInt32();
            m_nBaojiRate = br.ReadInt32();
            m_nRenxingRate = br.ReadInt32();
            m_nMingzhongRate = br.ReadInt32();
            m_nShanbiRate = br.ReadInt32();
            m_nBaojiHurtRate = br.ReadInt32();
            m_nBaojiIgnoreRate = br.ReadInt32();
            m_nAdvantageAttrHurt = br.ReadInt32();
            m_nOtherAttrHurt = br.ReadInt32();
            m_nWeakAttrHurt = br.ReadInt32();
            m_nAdvantageAttrDefence = br.ReadInt32();
            m_nOtherAttrDefence = br.ReadInt32();
            m_nWeakAttrDefence = br.ReadInt32();
            m_nAdvantageAttrHurtRate = br.ReadInt32();
            m_nOtherAttrHurtRate = br.ReadInt32();
            m_nWeakAttrHurtRate = br.ReadInt32();
            m_nAdvantageAttrIgnoreRate = br.ReadInt32();
            m_nOtherAttrIgnoreRate = br.ReadInt32();
            m_nWeakAttrIgnoreRate = br.ReadInt32();
            m_strRunningHeroWipeoutCutBlood = GameData.DataUtil.ReadString(br);
        }
        /// <summary>
        /// Mirror of Deserialize with the same field order, so an object written here and read back
        /// yields equal values; a new field must be added at the same position in both methods.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nDifficultyID);
            bw.Write(m_nLevel);
            bw.Write(m_nNormalAttack);
            bw.Write(m_nNormalDefence);
            bw.Write(m_nLife);
            bw.Write(m_nBaojiLevel);
            bw.Write(m_nRenxingLevel);
            bw.Write(m_nMingzhongLevel);
            bw.Write(m_nShanbiLevel);
            bw.Write(m_nBaojiHurt);
            bw.Write(m_nBaojiHurtIgnore);
            bw.Write(m_nDefinitelyHurt);
            bw.Write(m_nDefinitelyHurtIgnore);
            bw.Write(m_nBaojiRate);
            bw.Write(m_nRenxingRate);
            bw.Write(m_nMingzhongRate);
            bw.Write(m_nShanbiRate);
            bw.Write(m_nBaojiHurtRate);
            bw.Write(m_nBaojiIgnoreRate);
            bw.Write(m_nAdvantageAttrHurt);
            bw.Write(m_nOtherAttrHurt);
            bw.Write(m_nWeakAttrHurt);
            bw.Write(m_nAdvantageAttrDefence);
            bw.Write(m_nOtherAttrDefence);
            bw.Write(m_nWeakAttrDefence);
            bw.Write(m_nAdvantageAttrHurtRate);
            bw.Write(m_nOtherAttrHurtRate);
            bw.Write(m_nWeakAttrHurtRate);
            bw.Write(m_nAdvantageAttrIgnoreRate);
            bw.Write(m_nOtherAttrIgnoreRate);
            bw.Write(m_nWeakAttrIgnoreRate);
            // The string goes last through DataUtil, matching the final ReadString in Deserialize.
            GameData.DataUtil.Write(bw, m_strRunningHeroWipeoutCutBlood);
        }
    } //行对象结束;
}
