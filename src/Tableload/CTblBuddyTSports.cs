/*
 * Loads a tab-separated buddy table into objects keyed by TemplateID, can write that table back to
 * disk, and also defines a buff record with a fixed-order binary format. The bytes come either
 * from an asynchronous preload into textBytes or from a synchronous read inside LoadFromFile,
 * which clears that buffer when it finishes. The second line of the file names the columns, and
 * anIndex maps each column position to a known name or to NODEFINE. spaceList and cellList keep
 * blank cells and unknown columns per row. SaveToFile uses them with the two kept header lines to
 * rebuild the text, so it only has something to write after a load.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Tableload;
namespace Tableload {
    //定义buddy表
    public class CTblBuddyTSports
    {
        /// <summary>
        /// Set only when LoadFromFile reads the table itself. After a load that used preloaded
        /// bytes it keeps its old value, which starts as null, and SaveToFile then returns without
        /// writing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Kept after the load so that SaveToFile can write the first two lines back unchanged.
        /// Blank lines are stored here too, but they are not turned into rows.
        /// </summary>
        private List<string> oVecLines; //表格中所有行（包括第一行列名定义）通过oVecLines[0]来访问第一行，

        /// <summary>
        /// Public and replaced on every save, so it holds the text of the last SaveToFile call.
        /// </summary>
        public System.Text.StringBuilder sb;
        /// <summary>
        /// Filled by PreLoadFileBundle or by the synchronous read, and set to null when a load
        /// ends, whether it succeeds or stops on a repeated TemplateID. Each load therefore needs a
        /// fresh preload or reads the table again.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// 预先加载所有文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="area"></param>
        public void PreLoadFileBundle(string path="", string area = "land", Action<string> callback = null)
        {
            // As initialised, m_strFile has no "$area$" token, so the area argument leaves the
            // name unchanged.
            string file = m_strFile.Replace("$area$", area);
            // The bytes arrive later through the callback, and LoadFromFile only uses them if it
            // is called after that point. If it runs earlier, it reads the table synchronously
            // instead. The callback receives m_strFile itself, not the name with the area filled
            // in.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                {
                    callback(m_strFile);
                }
            });
        }
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clearing all four collections first makes a reload replace the table rather than add
            // to it. It also keeps the repeated-ID check in _AddItem from matching rows left over
            // from an earlier load.
            m_hTblBuddyTSports.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();   //清空读取的文件的所有行集合
            string file = m_strFile.Replace("$area$", area);
            if (this.textBytes == null)
            {
                // Runs only when nothing was preloaded. This is the only path that sets filePath,
                // which the save needs.
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);  
                // Substring(9) removes the nine characters of "gamedata/". For example, path
                // "Data/" gives "Data/tbdata/table/buddy_tsports.txt".
                filePath = path + file.Substring(9) + ".txt";
            }
            if (this.textBytes == null)
                return false;

            // By default StreamReader detects a byte order mark, so the UTF-16 text that
            // SaveToFile writes can be read back.
            Stream binStream = new MemoryStream(textBytes);
            System.IO.StreamReader oReader = new StreamReader(binStream);

            // The first line is added even when it is null. The table needs at least two lines,
            // because oVecLines[1] is read as the column header.
            string line = oReader.ReadLine();
            oVecLines.Add(line);
            while (line != null)        //把表格中所有行（包括第一行列名定义）加入到容器oVecLines
            {
                line = oReader.ReadLine();
                if (line != null && string.IsNullOrEmpty(line.Trim()))
                {
                    // The count is taken before the line is added, so Count + 1 is the 1-based
                    // line number in the file. The blank line is still kept, but skipped as a row.
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                }
                if (line != null)
                {
                    oVecLines.Add(line);
                }
            }
            oReader.Close();
            //创建一个索引肯用
            string[] firstColoumNames = oVecLines[1].Split('\t');

            // A mismatch is only logged and the load goes on. Columns are matched by name below,
            // not by their position in keyList.
            if(firstColoumNames.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.TableLoad, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Each header position gets exactly one entry. That makes anIndex.Count equal to the
            // number of header columns, and the row loop and the save both rely on this.
            for (uint i = 0; i < firstColoumNames.Length; ++i)
            {
                string key = firstColoumNames[i];
                if (!this.keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, firstColoumNames[i]));
                    // Columns not in keyList are mapped to "NODEFINE". Their cells are kept on
                    // load and written back on save, so their contents survive a round
                    // trip.
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }
            }

            // Starts at index 2 to skip the first line and the header. dwLineOfRow + 1 is the
            // 1-based file line used in the error messages.
            for (uint dwLineOfRow = 2; dwLineOfRow < oVecLines.Count; dwLineOfRow++)  //循环表格中列定义
            {
                // Blank lines were already logged while the file was read. Here they are skipped,
                // so they produce no row and are lost on save.
                if (string.IsNullOrEmpty(oVecLines[(int)dwLineOfRow].Trim()))
                    continue;
                // Cells are split on tabs only and are not trimmed, so spaces around a value
                // become part of it.
                string[] properties = oVecLines[(int)dwLineOfRow].Split('\t');          //第一行列数,分割成数组，在C#中string.Split() 是分割字符串，返回值是数组

                StrucCTblBuddyTSports item = new StrucCTblBuddyTSports();    //每循环一次，创建一个新的obj,将它存入行容器
                for (int i = 0; i < properties.Length; i++)     //表格字段标志号，对应的是anIndex中变量名，根据变量名进行赋值
                {
                    string strValue = properties[i];
                    // Cells beyond the header width are dropped. With a 7-column header, cells 7
                    // and 8 of a 9-cell row are ignored and are not saved.
                    if (i > anIndex.Count - 1)
                    {
                        continue;
                    }
                    switch (anIndex[i])  //对应anIndex中每行（表格定义的每列名一行）
                    {
                        // SortID, TemplateID, SuperHero, Camp and Free follow the same pattern. A
                        // non-empty cell is parsed as an int, and an empty cell becomes 0 and has
                        // its column index recorded in spaceList.
                        case "SortID": 
                            if (strValue.Length > 0)
                            {
                                if (!int.TryParse(strValue, out item.m_nSortID))
                                {
                                    if (!string.IsNullOrEmpty(strValue))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, dwLineOfRow + 1, "nSortID");
                                    }
                                }
                            }
                            else
                            {
                                // The column index is recorded for this row so that SaveToFile
                                // writes the cell back empty instead of as "0".
                                item.m_nSortID = 0;
                                List<int> spaceKeys;
                                if (spaceList.TryGetValue(item, out spaceKeys))
                                {
                                    spaceKeys.Add(i);
                                }
                                else
                                {
                                    spaceKeys = new List<int>();
                                    spaceKeys.Add(i);
                                    spaceList.Add(item, spaceKeys);
                                }
                            }
                            break;
                        // An empty or unparsable TemplateID gives key 0, so two such rows collide
                        // in _AddItem and stop the load.
                        case "TemplateID":  
                            if (strValue.Length > 0)
                            {
                                if (!int.TryParse(strValue, out item.m_nTemplateID))
                                {
                                    if (!string.IsNullOrEmpty(strValue))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, dwLineOfRow + 1, "nTemplateID");
                                    }
                                }
                            }
                            else
                            {
                                item.m_nTemplateID = 0;
                                List<int> spaceKeys;
                                if (spaceList.TryGetValue(item, out spaceKeys))
                                {
                                    spaceKeys.Add(i);
                                }
                                else
                                {
                                    spaceKeys = new List<int>();
                                    spaceKeys.Add(i);
                                    spaceList.Add(item, spaceKeys);
                                }
                            }
                            break;
                        // The text is stored exactly as it appears, including an empty string.
                        case "Name":        
                            if (firstColoumNames.Length > i)
                            {
                                item.m_strName = strValue;
                            }
                            break;
                        case "SuperHero":   
                            if (strValue.Length > 0)
                            {
                                if (!int.TryParse(strValue, out item.m_nSuperHero))
                                {
                                    if (!string.IsNullOrEmpty(strValue))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, dwLineOfRow + 1, "nSuperHero");
                                    }
                                }
                            }
                            else
                            {
                                item.m_nSuperHero = 0;
                                List<int> spaceKeys;
                                if (spaceList.TryGetValue(item, out spaceKeys))
                                {
                                    spaceKeys.Add(i);
                                }
                                else
                                {
                                    spaceKeys = new List<int>();
                                    spaceKeys.Add(i);
                                    spaceList.Add(item, spaceKeys);
                                }
                            }
                            break;
                        case "Camp":        
                            if (strValue.Length > 0)
                            {
                                if (!int.TryParse(strValue, out item.m_nCamp))
                                {
                                    if (!string.IsNullOrEmpty(strValue))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, dwLineOfRow + 1, "nCamp");
                                    }
                                }
                            }
                            else
                            {
                                item.m_nCamp = 0;
                                List<int> spaceKeys;
                                if (spaceList.TryGetValue(item, out spaceKeys))
                                {
                                    spaceKeys.Add(i);
                                }
                                else
                                {
                                    spaceKeys = new List<int>();
                                    spaceKeys.Add(i);
                                    spaceList.Add(item, spaceKeys);
                                }
                            }
                            break;
                        case "Free":        
                            if (strValue.Length > 0)
                            {
                                if (!int.TryParse(strValue, out item.m_nFree))
                                {
                                    if (!string.IsNullOrEmpty(strValue))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, dwLineOfRow + 1, "nFree");
                                    }
                                }
                            }
                            else
                            {
                                item.m_nFree = 0;
                                List<int> spaceKeys;
                                if (spaceList.TryGetValue(item, out spaceKeys))
                                {
                                    spaceKeys.Add(i);
                                }
                                else
                                {
                                    spaceKeys = new List<int>();
                                    spaceKeys.Add(i);
                                    spaceList.Add(item, spaceKeys);
                                }
                            }
                            break;
                        case "Attrs":
                            if (firstColoumNames.Length > i)
                            {
                                item.m_strAttrs = strValue;
                            }
                            break;
                        // The whole split row is stored, once per row, however many unknown
                        // columns it has. SaveToFile picks the cells by the same column index.
                        case "NODEFINE":
                            cellList[item] = properties;
                            break;
                        default:
                            break;
                    }

                }

                // A repeated TemplateID aborts the whole load. Rows added before it stay in the
                // table, and textBytes is cleared, so the next call reads the table again.
                if (!this._AddItem(item.m_nTemplateID, item))
                {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }
        /// <summary>
        /// 修改或写入表格
        /// </summary>
        public void SaveToFile()
        {
            // An empty filePath means no synchronous load has happened, so there is no target file
            // and nothing is written.
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();

            // The first two lines are copied exactly as they were read, each ending with the
            // environment's newline. Data rows end with "\r\n".
            sb.Append(oVecLines[0]);//把列名加入到表格中，除了表格中第一行列名，不加列名其他行格式都是：值 \r\n
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows follow the dictionary's enumeration order, not necessarily their order in the
            // file. Items added later through _AddItem are written too.
            foreach (var keys in m_hTblBuddyTSports)
            {
                StrucCTblBuddyTSports item = keys.Value;
                List<int> spaceKeys;
                bool isHaveSpace = spaceList.TryGetValue(item, out spaceKeys);
                // The column count comes from the last loaded header, so every row gets the same
                // number of cells and separators.
                for (int i = 0, length = anIndex.Count; i < length; i++)
                {
                    // A cell that was empty on load is written empty again, even if the field was
                    // changed since then.
                    if(isHaveSpace && spaceKeys.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "SortID": 
                                sb.Append(item.m_nSortID.ToString());
                                break;
                            case "TemplateID": 
                                sb.Append(item.m_nTemplateID.ToString());
                                break;
                            case "Name": 
                                sb.Append(item.m_strName.ToString());
                                break;
                            case "SuperHero": 
                                sb.Append(item.m_nSuperHero.ToString());
                                break;
                            case "Camp": 
                                sb.Append(item.m_nCamp.ToString());
                                break;
                            case "Free": 
                                sb.Append(item.m_nFree.ToString());
                                break;
                            case "Attrs": 
                                sb.Append(item.m_strAttrs.ToString());
                                break;
                            case "NODEFINE" :
                                string[] cells;
                                // The cell is written only if the row kept its split cells and has
                                // one at this index. Otherwise the cell is left empty, but its
                                // separator is still added.
                                if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            default:
                                break;
                        }
                    }
                    // A tab goes between cells and "\r\n" after the last one. For 7 columns that
                    // means six tabs and one line break per row.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears attributes such as read-only so the overwrite can succeed. Skipped when the
            // file does not exist.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, FileAttributes.Normal);
            // false overwrites the file. Encoding.Unicode writes UTF-16 little-endian with a byte
            // order mark.
            StreamWriter oMyStreamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
            oMyStreamWriter.Write(sb);
            oMyStreamWriter.Close();
            oMyStreamWriter.Dispose();
        }
        //列表Key类型由初始化时类型新建时指定
        public Dictionary<int, StrucCTblBuddyTSports> m_hTblBuddyTSports = new Dictionary<int, StrucCTblBuddyTSports>();
        /// <summary>
        /// Maps each column position to a name from keyList or to NODEFINE. It is rebuilt on every
        /// load and read on save.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Lists, for each row object, the indexes of its int columns that were empty on load. Rows
        /// with no empty int cell have no entry.
        /// </summary>
        Dictionary<StrucCTblBuddyTSports, List<int>> spaceList = new Dictionary<StrucCTblBuddyTSports, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblBuddyTSports, string[]> cellList = new Dictionary<StrucCTblBuddyTSports, string[]>();
        /// <summary>
        /// The column names this class can parse. A header name not in this list loads as NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string> {
            "SortID",
            "TemplateID",
            "Name",
            "SuperHero",
            "Camp",
            "Free",
            "Attrs",
        };
        /// <summary>
        /// Static, so every instance shares the same table name. LoadFromFile builds its file name
        /// from this value.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/buddy_tsports";   //在现有目录下,实质是csv格式txt,打开不会弹窗显示
        /// <summary>
        /// Returns null for an unknown ID, and _AddItem uses that result to detect repeats.
        /// </summary>
        public StrucCTblBuddyTSports Get(int nTemplateID)       //通过模板ID返回对应的item对象
        {
            if (m_hTblBuddyTSports.ContainsKey(nTemplateID))
                return m_hTblBuddyTSports[nTemplateID];
            return null;
        }

        /// <summary>
        /// The first row with an ID is kept and a repeat returns false without replacing it. The
        /// log casts the ID to uint, so -1 is printed as 4294967295.
        /// </summary>
        public bool _AddItem(int nTemplateID, StrucCTblBuddyTSports poItem)
        {
            if (Get(nTemplateID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, (uint)nTemplateID));
                return false;
            }

            m_hTblBuddyTSports.Add(nTemplateID, poItem);      //通过模板ID为key，poItem为value加入到hashmap容器中
            return true;
        }


    }


    /// <summary>
    /// Holds one buff record. Serialize writes the fields and Deserialize reads them in the same
    /// fixed order, so a field added or moved has to be changed in both methods in the same place.
    /// Data written in the old order will not read correctly.
    /// </summary>
    [System.Serializable]
    public class StrucCTblBuff
    {
        public int m_nBuffID;
        public int m_nBuffType;
        public int m_nIsTypeUnique;
        public int m_nBuffKind;
        public int m_nBuffLocation;
        public int m_nBuffAttachMode;
        public string m_strLanguageName;
        public string m_strLanguageDescription;
        public string m_strDescription;
        public string m_strAttributeEff;
        public string m_strAttribute;
        public string m_strIntervalAddAttribute;
        public string m_strShowDescpiption;
        public int m_nIsFloat;
        public int m_nShowType;
        public int m_nShowPriority;
        public int m_nPriority;
        public string m_strIcon;
        public int m_nAddType;
        public int m_nMaxAdd;
        public int m_nDuration;
        public string m_strStartEffect;
        public string m_strAttachEffect;
        public string m_strEndEffect;
        public string m_strStartSound;
        public string m_strAttachSound;
        public string m_strEndSound;
        public int m_nAuraID;
        public int m_nDefaultAdd;
        public string m_strReduceAddType;
        public int m_nIconBeReplaced;
        public int m_nKeepOnDead;
        public int m_nKeepOnSwitchHero;

        /// <summary>
        /// Starts every int at 0 and every string at "", so a new record is serialized without null
        /// strings.
        /// </summary>
        public StrucCTblBuff()
        {
            this.m_nBuffID = 0;
            this.m_nBuffType = 0;
            this.m_nIsTypeUnique = 0;
            this.m_nBuffKind = 0;
            this.m_nBuffLocation = 0;
            this.m_nBuffAttachMode = 0;
            this.m_strLanguageName = "";
            this.m_strLanguageDescription = "";
            this.m_strDescription = "";
            this.m_strAttributeEff = "";
            this.m_strAttribute = "";
            this.m_strIntervalAddAttribute = "";
            this.m_strShowDescpiption = "";
            this.m_nIsFloat = 0;
            this.m_nShowType = 0;
            this.m_nShowPriority = 0;
            this.m_nPriority = 0;
            this.m_strIcon = "";
            this.m_nAddType = 0;
            this.m_nMaxAdd = 0;
            this.m_nDuration = 0;
            this.m_strStartEffect = "";
            this.m_strAttachEffect = "";
            this.m_strEndEffect = "";
            this.m_strStartSound = "";
            this.m_strAttachSound = "";
            this.m_strEndSound = "";
            this.m_nAuraID = 0;
            this.m_nDefaultAdd = 0;
            this.m_strReduceAddType = "";
            this.m_nIconBeReplaced = 0;
            this.m_nKeepOnDead = 0;
            this.m_nKeepOnSwitchHero = 0;
        }
        /// <summary>
        /// The order must match Serialize exactly. Each int is a 4-byte BinaryReader read, and each
        /// string goes through GameData.DataUtil.ReadString.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            this.m_nBuffID = br.ReadInt32();
            this.m_nBuffType = br.ReadInt32();
            this.m_nIsTypeUnique = br.ReadInt32();
            this.m_nBuffKind = br.ReadInt32();
            this.m_nBuffLocation = br.ReadInt32();
            this.m_nBuffAttachMode = br.ReadInt32();
            this.m_strLanguageName = GameData.DataUtil.ReadString(br);
            this.m_strLanguageDescription = GameData.DataUtil.ReadString(br);
            this.m_strDescription = GameData.DataUtil.ReadString(br);
            this.m_strAttributeEff = GameData.DataUtil.ReadString(br);
            this.m_strAttribute = GameData.DataUtil.ReadString(br);
            this.m_strIntervalAddAttribute = GameData.DataUtil.ReadString(br);
            this.m_strShowDescpiption = GameData.DataUtil.ReadString(br);
            this.m_nIsFloat = br.ReadInt32();
            this.m_nShowType = br.ReadInt32();
            this.m_nShowPriority = br.ReadInt32();
            this.m_nPriority = br.ReadInt32();
            this.m_strIcon = GameData.DataUtil.ReadString(br);
            this.m_nAddType = br.ReadInt32();
            this.m_nMaxAdd = br.ReadInt32();
            this.m_nDuration = br.ReadInt32();
            this.m_strStartEffect = GameData.DataUtil.ReadString(br);
            this.m_strAttachEffect = GameData.DataUtil.ReadString(br);
            this.m_strEndEffect = GameData.DataUtil.ReadString(br);
            this.m_strStartSound = GameData.DataUtil.ReadString(br);
            this.m_strAttachSound = GameData.DataUtil.ReadString(br);
            this.m_strEndSound = GameData.DataUtil.ReadString(br);
            this.m_nAuraID = br.ReadInt32();
            this.m_nDefaultAdd = br.ReadInt32();
            this.m_strReduceAddType = GameData.DataUtil.ReadString(br);
            this.m_nIconBeReplaced = br.ReadInt32();
            this.m_nKeepOnDead = br.ReadInt32();
            this.m_nKeepOnSwitchHero = br.ReadInt32();
        }
        /// <summary>
        /// Writes in the same order that Deserialize reads. Ints are written as 4 bytes each, and
        /// strings go through GameData.DataUtil.Write.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(this.m_nBuffID);
            bw.Write(this.m_nBuffType);
            bw.Write(this.m_nIsTypeUnique);
            bw.Write(this.m_nBuffKind);
            bw.Write(this.m_nBuffLocation);
            bw.Write(this.m_nBuffAttachMode);
            GameData.DataUtil.Write(bw, this.m_strLanguageName);
            GameData.DataUtil.Write(bw, this.m_strLanguageDescription);
            GameData.DataUtil.Write(bw, this.m_strDescription);
            GameData.DataUtil.Write(bw, this.m_strAttributeEff);
            GameData.DataUtil.Write(bw, this.m_strAttribute);
            GameData.DataUtil.Write(bw, this.m_strIntervalAddAttribute);
            GameData.DataUtil.Write(bw, this.m_strShowDescpiption);
            bw.Write(this.m_nIsFloat);
            bw.Write(this.m_nShowType);
            bw.Write(this.m_nShowPriority);
            bw.Write(this.m_nPriority);
            GameData.DataUtil.Write(bw, this.m_strIcon);
            bw.Write(this.m_nAddType);
            bw.Write(this.m_nMaxAdd);
            bw.Write(this.m_nDuration);
            GameData.DataUtil.Write(bw, this.m_strStartEffect);
            GameData.DataUtil.Write(bw, this.m_strAttachEffect);
            GameData.DataUtil.Write(bw, this.m_strEndEffect);
            GameData.DataUtil.Write(bw, this.m_strStartSound);
            GameData.DataUtil.Write(bw, this.m_strAttachSound);
            GameData.DataUtil.Write(bw, this.m_strEndSound);
            bw.Write(this.m_nAuraID);
            bw.Write(this.m_nDefaultAdd);
            GameData.DataUtil.Write(bw, this.m_strReduceAddType);
            bw.Write(this.m_nIconBeReplaced);
            bw.Write(this.m_nKeepOnDead);
            bw.Write(this.m_nKeepOnSwitchHero);
        }
    }
}
