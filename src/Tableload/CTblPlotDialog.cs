/*
 * Loads a tab-separated plot dialogue table into groups of rows keyed by ID and can write those
 * groups back to a text file. LoadFromFile takes bytes stored by PreLoadFileBundle, or reads them
 * itself. It keeps the raw lines, maps each header column to a name through anIndex, parses each
 * later line into a StrucCTblPlotDialog and hands it to _AddItem. _AddItem opens a new group for a
 * non-zero ID and adds an ID-0 row to the group of m_nLastKey. SaveToFile rebuilds the text from
 * oVecLines, anIndex, spaceList and cellList, so it relies on state that a LoadFromFile call left
 * behind.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameData;

namespace Tableload
{
    public class CTblPlotDialog
    {
        /// <summary>
        /// The table path without extension. It holds no $area$ token, so the Replace calls in
        /// PreLoadFileBundle and LoadFromFile leave it unchanged. LoadFromFile cuts off its first
        /// nine characters, the 'gamedata/' prefix, to build filePath.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/town_plot_dialogue";
        /// <summary>
        /// This is static, so the last key is shared by every instance. LoadFromFile resets it,
        /// and otherwise it is only set when a new key is added.
        /// </summary>
        public static int m_nLastKey = 0;
        /// <summary>
        /// Each ID maps to one group. A group holds the row that carried the ID, then every
        /// following row whose ID cell was empty or parsed to 0. For example, rows with IDs 101,
        /// blank, blank give one entry 101 holding three items, each with m_nID set to 101.
        /// </summary>
        public Dictionary<int, List<StrucCTblPlotDialog>> m_hTblPlotDialog = new Dictionary<int, List<StrucCTblPlotDialog>>();

        /// <summary>
        /// Maps a column position to a column name, taken from the header line, with unknown names
        /// stored as NODEFINE. Parsing and saving both read columns through this map, so the file's
        /// column order does not have to match keyList.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>{ };//获取索引列
        /// <summary>
        /// For each row object, the column positions whose numeric cell was empty and so was stored
        /// as 0. SaveToFile writes these cells blank again, so an empty cell does not come back as
        /// 0. String columns never enter this map, because an empty string already saves as empty.
        /// </summary>
        private Dictionary<StrucCTblPlotDialog, List<int>> spaceList = new Dictionary<StrucCTblPlotDialog, List<int>>(); //有空格的可以继承前面的一行
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblPlotDialog, string[]> cellList = new Dictionary<StrucCTblPlotDialog, string[]>();

        /// <summary>
        /// The path SaveToFile writes to. It is built as path plus the table name without
        /// 'gamedata/' plus '.txt', so with path '' it becomes
        /// 'tbdata/table/town_plot_dialogue.txt'.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Holds every line of the last loaded file, including the type line, the header line and
        /// blank lines. SaveToFile copies the first two as they are and rebuilds the rest from
        /// m_hTblPlotDialog, so blank lines are not written back.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// The column names this class parses. Loading only tests membership in this list and
        /// compares its count with the header width, so the order of the names does not drive
        /// parsing.
        /// </summary>
        public List<string> keyList = new List<string>() {
            "ID", "UnitID", "Type", "Skip", "SimpleDialog", "WaitTime", "ActorType", "ActorId", "CamFollow", "DialogueBg", "CharacterName", "Icon", "Text", "Music", "Voice", "Choice1", "Jump1", "Choice2", "Jump2", "Choice3", "Jump3", "Choice4", "Jump4", "Desc", 
        };
        // 保存数据
        public StringBuilder sb;
        /// <summary>
        /// Holds bytes from PreLoadFileBundle's callback or from the synchronous read in
        /// LoadFromFile. Every return from LoadFromFile leaves this null, so preloaded bytes serve
        /// a single load.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Starts an asynchronous read through tablemgr's helper, stores the bytes when the
        /// callback runs, then calls callback with m_strFile. A LoadFromFile that runs after this
        /// callback uses those bytes; one that runs earlier reads the file itself.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            string strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }
        /// <summary>
        /// Rebuilds all table state from the bytes. It returns false when no bytes can be had or
        /// when _AddItem rejects a row. All maps and m_nLastKey are cleared first, so rows from an
        /// earlier load never mix with this one. A load that fails part way leaves the rows parsed
        /// before the failing one in m_hTblPlotDialog.
        /// </summary>
        public bool  LoadFromFile(string path = "", string area = "land")
        {
            m_hTblPlotDialog.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string strFile = m_strFile.Replace("$area$", area);
            // The file is read synchronously only when nothing was preloaded, and only this branch
            // sets filePath.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                filePath = path + strFile.Substring(9) + ".txt";// 替换gamedata/
            }
            if (textBytes == null)
                return false;

            // StreamReader looks for a byte order mark, so a file saved by SaveToFile as UTF-16
            // reads back correctly. Without a mark it decodes UTF-8.
            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);

            // The first line is kept as the type line, and the loop adds every later line until
            // ReadLine returns null. After it, oVecLines[0] is the type line and oVecLines[1] is
            // the header.
            string line = sr.ReadLine();
            oVecLines.Add(line); // skip type
            while (line != null)
            {
                line = sr.ReadLine();
                // A blank line is reported with its 1-based row number and still kept, but it is
                // skipped as a row.
                if(line != null && string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (line != null)
                    oVecLines.Add(line);
            }
            sr.Close();
            // The header decides what each column means: cell j of every data row is read as the
            // column named at position j here.
            string[] strFieldKeys = oVecLines[1].Split('\t'); //读取key列
            // A header whose width differs from keyList is only logged, and loading goes on with
            // the header as it is.
            if (strFieldKeys.Length != this.keyList.Count)
            {
                LSLog.Log(LSLogTag.Configuration,  string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // For a header 'ID\tText\tNote' where Note is not in keyList, anIndex becomes 0 to ID,
            // 1 to Text and 2 to NODEFINE.
            for (uint i = 0; i < strFieldKeys.Length; i++)
            {
                string key = strFieldKeys[i];
                // Names are compared exactly, case and spaces included, so a header cell 'id' or
                // 'ID ' is treated as NODEFINE.
                if(!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Configuration,  string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strFieldKeys[i]));
                    // Columns not listed in keyList are mapped to NODEFINE. Their cells are kept on
                    // load and written back on save, so their data survives a round trip.
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load. SaveToFile writes anIndex.Count
                // columns.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }
            }
            // Data rows start at line index 2. The i+1 in the error logs is the 1-based line
            // number in the file.
            for (uint i = 2; i < oVecLines.Count; i++)//跳过表头
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] strFieldValues = oVecLines[(int)i].Split('\t');
                StrucCTblPlotDialog poItem = new StrucCTblPlotDialog();
                // A row shorter than the header leaves the fields of the missing columns as a new
                // StrucCTblPlotDialog holds them. SaveToFile still writes all anIndex.Count cells
                // for that row.
                int nFieldCount = strFieldValues.Length;
                for (int j = 0; j < nFieldCount; j++)
                {
                    string fieldValues = strFieldValues[j];
                    // Cells past the header's width are skipped and stored nowhere else, so
                    // SaveToFile does not write them.
                    if(j > anIndex.Count - 1) continue;
                    switch(anIndex[j])
                    {
                            // Every numeric column follows this pattern. A non-empty cell is
                            // parsed, and one that does not parse, such as 'abc' or a value too
                            // large for int, logs its row and leaves the field 0, because TryParse
                            // sets its out value to 0 on failure. That 0 is not recorded in
                            // spaceList, so it saves as '0'. An empty cell sets 0 and records the
                            // column position in spaceList.
                            case "ID":
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nID)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nID"); }
                                else
                                {
                                    poItem.m_nID = 0;
                                    // A row's position list is created on its first empty numeric
                                    // cell and reused after that. A row with empty UnitID and Type
                                    // cells therefore gets one entry holding both positions.
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            case "UnitID":
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nUnitID)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nUnitID"); }
                                else
                                {
                                    poItem.m_nUnitID = 0;
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            case "Type":
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nType)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nType"); }
                                else
                                {
                                    poItem.m_nType = 0;
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            case "Skip":
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nSkip)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nSkip"); }
                                else
                                {
                                    poItem.m_nSkip = 0;
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            case "SimpleDialog":
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nSimpleDialog)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nSimpleDialog"); }
                                else
                                {
                                    poItem.m_nSimpleDialog = 0;
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            case "WaitTime":
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nWaitTime)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nWaitTime"); }
                                else
                                {
                                    poItem.m_nWaitTime = 0;
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            case "ActorType":
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nActorType)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nActorType"); }
                                else
                                {
                                    poItem.m_nActorType = 0;
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            case "ActorId":
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nActorId)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nActorId"); }
                                else
                                {
                                    poItem.m_nActorId = 0;
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            case "CamFollow":
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nCamFollow)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCamFollow"); }
                                else
                                {
                                    poItem.m_nCamFollow = 0;
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            // Text columns take the cell text as it is, empty included, so they
                            // need no spaceList entry to save back unchanged.
                            case "DialogueBg":
                                if (strFieldKeys.Length > j)
                                { poItem.m_strDialogueBg = fieldValues; }
                                break;
                            case "CharacterName":
                                if (strFieldKeys.Length > j)
                                { poItem.m_strCharacterName = fieldValues; }
                                break;
                            case "Icon":
                                if (strFieldKeys.Length > j)
                                { poItem.m_strIcon = fieldValues; }
                                break;
                            case "Text":
                                if (strFieldKeys.Length > j)
                                { poItem.m_strText = fieldValues; }
                                break;
                            case "Music":
                                if (strFieldKeys.Length > j)
                                { poItem.m_strMusic = fieldValues; }
                                break;
                            case "Voice":
                                if (strFieldKeys.Length > j)
                                { poItem.m_strVoice = fieldValues; }
                                break;
                            case "Choice1":
                                if (strFieldKeys.Length > j)
                                { poItem.m_strChoice1 = fieldValues; }
                                break;
                            // An empty or unparsable Jump cell gives 0, like the other numeric
                            // columns. Only the empty case is remembered as blank for saving.
                            case "Jump1":
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nJump1)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nJump1"); }
                                else
                                {
                                    poItem.m_nJump1 = 0;
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            case "Choice2":
                                if (strFieldKeys.Length > j)
                                { poItem.m_strChoice2 = fieldValues; }
                                break;
                            case "Jump2":
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nJump2)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nJump2"); }
                                else
                                {
                                    poItem.m_nJump2 = 0;
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            case "Choice3":
                                if (strFieldKeys.Length > j)
                                { poItem.m_strChoice3 = fieldValues; }
                                break;
                            case "Jump3":
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nJump3)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nJump3"); }
                                else
                                {
                                    poItem.m_nJump3 = 0;
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            case "Choice4":
                                if (strFieldKeys.Length > j)
                                { poItem.m_strChoice4 = fieldValues; }
                                break;
                            case "Jump4":
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nJump4)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nJump4"); }
                                else
                                {
                                    poItem.m_nJump4 = 0;
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            case "Desc":
                                if (strFieldKeys.Length > j)
                                { poItem.m_strDesc = fieldValues; }
                                break;
                            // The whole row's cell array is stored, not just this cell, so
                            // SaveToFile can look it up by column position. With several unknown
                            // columns, the same array is assigned again for each one.
                            case "NODEFINE":
                                cellList[poItem] = strFieldValues;
                                break;
                    }
                }
                // 添加Item
                if (!_AddItem(poItem.m_nID, poItem))
                {
                    // A rejected row ends the load at once. Later rows are never parsed, and the
                    // caller gets false.
                    textBytes = null;
                    return false;
                }
            }
            // The logged column count is keyList's count, not the header width.
            LSLog.Log(LSLogTag.Configuration,  string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, this.keyList.Count));
            // Clearing the bytes makes the next load read again instead of reusing a preloaded
            // buffer. A load that fails on a row clears them too.
            textBytes = null;
            return true;
        }

        //保存部分
        public void SaveToFile()
        {
            // filePath is null unless a synchronous read happened, so after a preloaded load the
            // save is skipped.
            if(string.IsNullOrEmpty(this.filePath)) return;

            // The type and header lines are copied exactly as loaded. Each group's rows follow, in
            // the dictionary's enumeration order, with the row that carries the ID first. Header
            // lines end with AppendLine and data rows end with \r\n.
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // The rows of one group are written one after another, so continuation rows stay
            // directly after the row that carries their ID and rejoin that group on the next load.
            foreach (KeyValuePair<int, List<StrucCTblPlotDialog>> kv in this.m_hTblPlotDialog)
            {
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    var plotDialog = kv.Value[i];
                    // indexs is read only when spaceIndexs is true, and the && order in the test
                    // below keeps a row with no entry from touching a null list.
                    var spaceIndexs = spaceList.TryGetValue(plotDialog, out var indexs);
                    // Exactly anIndex.Count cells are written per row, one per header column, so
                    // every row takes the header's width whatever its original length.
                    for (int j = 0, len = this.anIndex.Count; j < len; j++)
                    {
                        // A cell that was empty in the source is written empty again, except the
                        // first cell of a group's first row, which always goes through the switch.
                        // For example, a continuation row whose UnitID was blank writes '' there
                        // rather than '0'.
                        if((i != 0 || j != 0) && spaceIndexs && indexs.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                        switch(this.anIndex[j])
                        {
                            // Only a group's first row writes the ID. Continuation rows write an
                            // empty cell, which parses back to 0 and rejoins the group on the next
                            // load. Group 101 with three rows writes '101', '', '' in this column.
                            case "ID":
                                if (i == 0)
                                    sb.Append(plotDialog.m_nID.ToString());
                                else
                                    sb.Append("");
                                break;
                            case "UnitID":
                                            {
                                                // Numeric fields that were not blank in the source
                                                // are written as their decimal value, so a cell that
                                                // failed to parse comes back as '0'.
                                                sb.Append(plotDialog.m_nUnitID.ToString());
                                                
                                            }
                                break;
                            case "Type":
                                            {
                                                sb.Append(plotDialog.m_nType.ToString());
                                                
                                            }
                                break;
                            case "Skip":
                                            {
                                                sb.Append(plotDialog.m_nSkip.ToString());
                                                
                                            }
                                break;
                            case "SimpleDialog":
                                            {
                                                sb.Append(plotDialog.m_nSimpleDialog.ToString());
                                                
                                            }
                                break;
                            case "WaitTime":
                                            {
                                                sb.Append(plotDialog.m_nWaitTime.ToString());
                                                
                                            }
                                break;
                            case "ActorType":
                                            {
                                                sb.Append(plotDialog.m_nActorType.ToString());
                                                
                                            }
                                break;
                            case "ActorId":
                                            {
                                                sb.Append(plotDialog.m_nActorId.ToString());
                                                
                                            }
                                break;
                            case "CamFollow":
                                            {
                                                sb.Append(plotDialog.m_nCamFollow.ToString());
                                                
                                            }
                                break;
                            case "DialogueBg":
                                {
                                    // String fields are written as stored. For a loaded row this
                                    // is the cell text from the file.
                                    sb.Append(plotDialog.m_strDialogueBg.ToString());
                                    
                                }
                                break;
                            case "CharacterName":
                                {
                                    sb.Append(plotDialog.m_strCharacterName.ToString());
                                    
                                }
                                break;
                            case "Icon":
                                {
                                    sb.Append(plotDialog.m_strIcon.ToString());
                                    
                                }
                                break;
                            case "Text":
                                {
                                    sb.Append(plotDialog.m_strText.ToString());
                                    
                                }
                                break;
                            case "Music":
                                {
                                    sb.Append(plotDialog.m_strMusic.ToString());
                                    
                                }
                                break;
                            case "Voice":
                                {
                                    sb.Append(plotDialog.m_strVoice.ToString());
                                    
                                }
                                break;
                            case "Choice1":
                                {
                                    sb.Append(plotDialog.m_strChoice1.ToString());
                                    
                                }
                                break;
                            case "Jump1":
                                            {
                                                sb.Append(plotDialog.m_nJump1.ToString());
                                                
                                            }
                                break;
                            case "Choice2":
                                {
                                    sb.Append(plotDialog.m_strChoice2.ToString());
                                    
                                }
                                break;
                            case "Jump2":
                                            {
                                                sb.Append(plotDialog.m_nJump2.ToString());
                                                
                                            }
                                break;
                            case "Choice3":
                                {
                                    sb.Append(plotDialog.m_strChoice3.ToString());
                                    
                                }
                                break;
                            case "Jump3":
                                            {
                                                sb.Append(plotDialog.m_nJump3.ToString());
                                                
                                            }
                                break;
                            case "Choice4":
                                {
                                    sb.Append(plotDialog.m_strChoice4.ToString());
                                    
                                }
                                break;
                            case "Jump4":
                                            {
                                                sb.Append(plotDialog.m_nJump4.ToString());
                                                
                                            }
                                break;
                            case "Desc":
                                {
                                    sb.Append(plotDialog.m_strDesc.ToString());
                                    
                                }
                                break;
                            case "NODEFINE":
                                    {
                                        string[] cells;
                                        // Writes the original cell at this column position. A row
                                        // with no stored cells, or with fewer cells than j + 1,
                                        // gets an empty cell.
                                        if (cellList.TryGetValue(plotDialog, out cells) && j < cells.Length) sb.Append(cells[j]);
                                }
                                break;
                        }
                        }
                        // A tab goes between cells and \r\n goes after the last one, so each data
                        // row holds anIndex.Count - 1 tabs.
                        if(j < this.anIndex.Count - 1)
                        {
                            sb.Append("\t");
                        }
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // This clears read-only and other attributes so the overwrite can go ahead. It is
            // skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Encoding.Unicode writes UTF-16 little-endian with a byte order mark. The false
            // argument makes the writer replace the file's contents rather than append to them.
            var sw = new StreamWriter(filePath, false, Encoding.Unicode);
            // After the write, the public sb still holds the full text of the last save.
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns the stored list itself, so adding to it changes the table. An unknown ID gives
        /// null rather than an empty list.
        /// </summary>
        public List<StrucCTblPlotDialog> Get(int nID)
        {
            if(this.m_hTblPlotDialog.ContainsKey(nID))
                return this.m_hTblPlotDialog[nID];
            return null;
        }

        /// <summary>
        /// Adds a parsed row and returns false to stop the load. A non-zero ID opens a new group
        /// and becomes m_nLastKey, and a repeated non-zero ID is rejected. An ID of 0 takes
        /// m_nLastKey, is written onto the row, and the row joins that group. For example, IDs 101,
        /// 0, 102, 0 give 101 with two rows and 102 with two rows, while a second 101 fails the
        /// load.
        /// </summary>
        public bool _AddItem(int nID, StrucCTblPlotDialog poItem)
        {
            if(nID == 0)
            {
                nID = m_nLastKey;
                // m_nLastKey is static but reset by LoadFromFile, so a keyless first row fails
                // the load.
                if(nID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nID = nID;
                Get(nID).Add(poItem);
            }
            else
            {
                if (Get(nID) != null)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!", m_strFile, nID));
                    return false;
                }
                else
                {
                    var listItem = new List<StrucCTblPlotDialog>();
                    listItem.Add(poItem);
                    this.m_hTblPlotDialog.Add(nID, listItem);
                    // Only a new group moves m_nLastKey; continuation rows leave it unchanged.
                    m_nLastKey = nID;
                }
            }
            return true;
        }
    }
}
