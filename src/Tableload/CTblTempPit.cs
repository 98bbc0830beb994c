/*
 * Loads a tab-separated table into objects keyed by TemplateID and can write the loaded rows back
 * out as text. The bytes come from PreLoadFileBundle's callback or, when none are waiting, from a
 * synchronous read inside LoadFromFile. The first line is kept as is, the second line names the
 * columns, and each later non-blank line becomes one StrucCTblTempPit added through _AddItem. The
 * column map, the positions of blank numeric cells and the raw cells of unknown columns are all
 * filled during the load and read by SaveToFile, so a save depends on state left by LoadFromFile
 * and rewrites the same first two lines and column count. Get looks rows up by id afterwards.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
using System;


namespace Tableload
{
    /// <summary>
    /// template_pit
    /// </summary>
    public class CTblTempPit
    {
        /// <summary>
        /// Rows keyed by TemplateID. LoadFromFile clears it and fills it only through _AddItem,
        /// which refuses a second row with an id already present. After a load stops on a repeated
        /// id, it keeps the rows added before that one. SaveToFile enumerates it to write the data
        /// rows.
        /// </summary>
        public Dictionary<int, StrucCTblTempPit> m_hTblTempPit = new Dictionary<int, StrucCTblTempPit>();
        /// <summary>
        /// Static, so every instance shares one path. LoadFromFile and PreLoadFileBundle replace
        /// the $area$ token in it, but the value given here holds no such token, so as initialised
        /// the area argument leaves it unchanged. It also names the table in every log message.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/template_pit";
        /// <summary>
        /// Maps a column position in the header line to a field name. Columns whose header is not
        /// in keyList map to "NODEFINE". LoadFromFile clears the map first, and SaveToFile writes
        /// exactly anIndex.Count cells per row.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// For each loaded row, this lists the column positions whose numeric cell was empty. The
        /// parse stores 0 in the field, and SaveToFile checks this list so such a cell is written
        /// back empty rather than as 0. String columns never enter it, since an empty string
        /// already saves as empty. It is cleared at the start of each load.
        /// </summary>
        Dictionary<StrucCTblTempPit, List<int>> spaceList = new Dictionary<StrucCTblTempPit, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblTempPit, string[]> cellList = new Dictionary<StrucCTblTempPit, string[]>();
        /// <summary>
        /// Column names this class knows how to parse. A header with a different count or an
        /// unknown name only logs; unknown columns' cells are kept on load and written back on save.
        /// </summary>
        public List<string> keyList = new List<string>()
            {"TemplateID","Name","Description","Desc","Kind","HeadHPAssetID","ChestHeight","RuderHitAddLife","RuderNoHitRecover","ModelName","BoxName","BoxSize","Shadow","ShadowPosition","ShadowScale","Scale","MainAssetID","RoleMat","HurtedSoundID","DeathSoundID","HurtEffectID","DeathEffID","Sight","TextrueColor","LightRing","SkillMap","PitActionKind","ActiveCond","ChangeStates","ActiveSize","AutoResetTime","BeHitMaxCount","CanNotBeAttack","BornIdleTime","AttackDelay","AttackWarning","DeadForCommanderID","Camp","HitRes","BlockNum","BaseWalkSpeedX","BaseWalkSpeedZ","Body","Level","Exp","Quality","Fight","BeAttaColConfig","IsUseMissileScale"};

        /// <summary>
        /// The target of SaveToFile. It is set only when LoadFromFile reads the bytes itself, and
        /// it is set before that read is known to have returned anything. A load from preloaded
        /// bundle bytes leaves the earlier value, and if none was ever set, SaveToFile returns
        /// without writing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line read, including whitespace-only ones. Index 0 and the header at index 1 are
        /// written back verbatim by SaveToFile, and data rows are read from index 2 on. It is
        /// replaced with a new list on each load.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Public and rebuilt by each SaveToFile call; after a save it holds the full text that was
        /// written.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Raw table bytes. A bundle preload fills this, and LoadFromFile consumes and clears it,
        /// also when it stops on a repeated key.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Starts an asynchronous bundle read and stores the bytes when the helper's callback runs,
        /// so the next LoadFromFile parses them instead of reading the table itself. The callback
        /// receives m_strFile, not the replaced name. If LoadFromFile runs before the bytes arrive,
        /// it reads the table synchronously, and the bytes that arrive later wait for the load
        /// after that.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land",
           Action<string> callback = null)
        {
            // Replace returns a new string and leaves m_strFile itself unchanged, so every call
            // starts from the same template.
            string strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile,
                (bytes) =>
                {
                    // Held until LoadFromFile consumes it; a second preload before a load
                    // overwrites the first bytes.
                    textBytes = bytes;
                    callback?.Invoke(m_strFile);
                });
        }

        /// <summary>
        /// Parses the whole table and rebuilds every map the save relies on. It returns false when
        /// no bytes could be obtained or when a TemplateID repeats, and true otherwise, even when
        /// cells failed to parse, which only logs. The text must have at least two lines, since the
        /// header is read from index 1 without a check.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All maps are cleared first so nothing from an earlier load leaks into this one;
            // spaceList and cellList are keyed by row objects that this load replaces.
            m_hTblTempPit.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string strFile = m_strFile.Replace("$area$", area);
            // Preloaded bundle bytes take priority; the table is read synchronously through the
            // helper only when none are waiting.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                // Substring(9) drops the first nine characters, which for the current m_strFile
                // are "gamedata/". With path "root/" the target becomes
                // "root/tbdata/table/template_pit.txt". This runs before the null check below, so
                // a failed read still sets filePath.
                filePath = path + strFile.Substring(9) + ".txt";
            }
            if (textBytes == null) return false;
            // A StreamReader over a stream defaults to UTF-8 and switches encoding when a byte
            // order mark is present, so both UTF-8 text and the UTF-16 text that SaveToFile writes
            // are decoded.
            Stream stream = new MemoryStream(textBytes);
            var reader = new StreamReader(stream);
            // The first line is stored before the loop even when it is null for empty input, so
            // index 0 always exists.
            string sLine = reader.ReadLine();
            oVecLines.Add(sLine);
            while (sLine != null)
            {
                // The loop runs until ReadLine returns null at the end of the stream. Each
                // non-null line is appended, blank or not, so list indexes match file lines and i
                // + 1 below is the file's 1-based line number.
                sLine = reader.ReadLine();
                // A whitespace-only line is reported and still kept, but skipped as a row. The
                // reported row number is 1-based: the line's index after adding, plus one.
                if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
                {
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                }
                if (sLine != null)
                {
                    oVecLines.Add(sLine);
                }
            }
            // Closing the reader also closes the MemoryStream under it.
            reader.Close();

            // Cells are split on tabs only, so they keep any spaces around them. String fields
            // store them that way, while int.TryParse and double.TryParse accept leading and
            // trailing white space.
            string[] oHead = oVecLines[1].Split(new char[] { '\t' });

            // Cells are matched to fields by header name, not by their position in keyList, so
            // reordered columns still land in the right fields. A known name missing from the
            // header leaves that field as the constructor set it in every row.
            if (oHead.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // For a header "TemplateID\tName\tFoo", the map becomes 0 to TemplateID, 1 to Name and
            // 2 to NODEFINE.
            for (uint i = 0; i < oHead.Length; ++i)
            {
                var key = oHead[i];
                // Unknown header names become "NODEFINE" so the switch below keeps their cells and
                // SaveToFile writes those cells back.
                if (!keyList.Contains(key))
                {
                    // Logged once per unknown column on each load, under the table log tag rather
                    // than as an error.
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, oHead[i]));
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
            // Data rows start after the two leading lines. Each non-blank row produces one new
            // object.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // A row with fewer cells than the header leaves its later fields at the
                // constructor's values and records no spaceList entries for them, so SaveToFile
                // writes whatever those fields hold rather than empty cells.
                string[] oLine = oVecLines[(int)i].Split(new char[] { '\t' });
                // A fresh object per row. It becomes the key of this row's spaceList and cellList
                // entries as well as the value in m_hTblTempPit, so SaveToFile finds those entries
                // through the same object.
                StrucCTblTempPit oVal = new StrucCTblTempPit();

                int j = 0;
                for (int len = oLine.Length; j < len; ++j)
                {
                    string value = oLine[j];

                    // Cells beyond the header width have no column name and are dropped, and
                    // SaveToFile writes only anIndex.Count cells, so they are not written back.
                    // With a 3-column header and a 5-cell row, cells 3 and 4 are skipped.
                    if (j > anIndex.Count - 1)
                    {
                        continue;
                    }

                    // Header names match case-sensitively, since keyList.Contains and the switch
                    // both use ordinal string equality; "templateid" would be treated as unknown.
                    switch (anIndex[j])
                    {
                        case "TemplateID":
                            // A non-empty cell that fails int.TryParse, such as "12a" or
                            // "3000000000" (beyond int range), is logged with its 1-based file
                            // line. It leaves the id at 0, since TryParse writes 0 on failure.
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out oVal.m_nTemplateID))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTemplateID");
                                }
                            }
                            else
                            {
                                // An empty id becomes 0. A second row with an empty id, or one
                                // with an explicit 0, is then a repeated key that makes _AddItem
                                // fail and the whole load return false.
                                oVal.m_nTemplateID = 0;
                                List<int> oTempList;
                                // The column position is appended to this row's list, creating the
                                // list on the row's first empty numeric cell; every numeric case
                                // below repeats this pattern.
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "Name":
                            // j is always below anIndex.Count here, which equals the current
                            // header width, so this test always passes.
                            if (oHead.Length > j)
                            {
                                // String cells are stored as split, so an empty cell gives an
                                // empty string and needs no spaceList entry.
                                oVal.m_strName = value;
                            }
                            break;
                        case "Description":
                            if (oHead.Length > j)
                            {
                                oVal.m_strDescription = value;
                            }
                            break;
                        case "Desc":
                            if (oHead.Length > j)
                            {
                                oVal.m_strDesc = value;
                            }
                            break;
                        case "Kind":
                            if (oHead.Length > j)
                            {
                                oVal.m_strKind = value;
                            }
                            break;
                        case "HeadHPAssetID":
                            if (oHead.Length > j)
                            {
                                oVal.m_strHeadHPAssetID = value;
                            }
                            break;
                        case "ChestHeight":
                            if (value.Length > 0)
                            {
                                // int.TryParse here uses the current culture and
                                // NumberStyles.Integer, so "+5" and " 5 " parse, while "5.0" or
                                // "1,000" fail, log and leave 0.
                                if (!int.TryParse(value, out oVal.m_nChestHeight))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nChestHeight");
                                }
                            }
                            else
                            {
                                // If ChestHeight sits in header column 6 and a row's cell there is
                                // empty, the field becomes 0 and spaceList gets 6 for this row.
                                // SaveToFile then writes an empty cell at position 6 instead of
                                // "0".
                                oVal.m_nChestHeight = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "RuderHitAddLife":
                            if (oHead.Length > j)
                            {
                                oVal.m_strRuderHitAddLife = value;
                            }
                            break;
                        case "RuderNoHitRecover":
                            if (oHead.Length > j)
                            {
                                oVal.m_strRuderNoHitRecover = value;
                            }
                            break;
                        case "ModelName":
                            if (oHead.Length > j)
                            {
                                oVal.m_strModelName = value;
                            }
                            break;
                        case "BoxName":
                            if (oHead.Length > j)
                            {
                                oVal.m_strBoxName = value;
                            }
                            break;
                        case "BoxSize":
                            if (oHead.Length > j)
                            {
                                oVal.m_strBoxSize = value;
                            }
                            break;
                        case "Shadow":
                            if (oHead.Length > j)
                            {
                                oVal.m_strShadow = value;
                            }
                            break;
                        case "ShadowPosition":
                            if (oHead.Length > j)
                            {
                                oVal.m_strShadowPosition = value;
                            }
                            break;
                        case "ShadowScale":
                            if (oHead.Length > j)
                            {
                                oVal.m_strShadowScale = value;
                            }
                            break;
                        case "Scale":
                            if (value.Length > 0)
                            {
                                // A fractional scale such as "1.5" fails here, logs and stays 0;
                                // it is then saved as "0", not as the text that was read.
                                if (!int.TryParse(value, out oVal.m_nScale))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nScale");
                                }
                            }
                            else
                            {
                                oVal.m_nScale = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "MainAssetID":
                            if (oHead.Length > j)
                            {
                                oVal.m_strMainAssetID = value;
                            }
                            break;
                        case "RoleMat":
                            if (oHead.Length > j)
                            {
                                oVal.m_strRoleMat = value;
                            }
                            break;
                        case "HurtedSoundID":
                            if (oHead.Length > j)
                            {
                                oVal.m_strHurtedSoundID = value;
                            }
                            break;
                        case "DeathSoundID":
                            if (oHead.Length > j)
                            {
                                oVal.m_strDeathSoundID = value;
                            }
                            break;
                        case "HurtEffectID":
                            if (oHead.Length > j)
                            {
                                oVal.m_strHurtEffectID = value;
                            }
                            break;
                        case "DeathEffID":
                            if (oHead.Length > j)
                            {
                                oVal.m_strDeathEffID = value;
                            }
                            break;
                        case "Sight":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out oVal.m_nSight))
                                {
                                    // The column label in the log is the field name without its m_
                                    // prefix, not the header text.
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSight");
                                }
                            }
                            else
                            {
                                oVal.m_nSight = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "TextrueColor":
                            if (oHead.Length > j)
                            {
                                oVal.m_strTextrueColor = value;
                            }
                            break;
                        case "LightRing":
                            if (oHead.Length > j)
                            {
                                oVal.m_strLightRing = value;
                            }
                            break;
                        case "SkillMap":
                            if (oHead.Length > j)
                            {
                                oVal.m_strSkillMap = value;
                            }
                            break;
                        case "PitActionKind":
                            if (oHead.Length > j)
                            {
                                oVal.m_strPitActionKind = value;
                            }
                            break;
                        case "ActiveCond":
                            if (oHead.Length > j)
                            {
                                oVal.m_strActiveCond = value;
                            }
                            break;
                        case "ChangeStates":
                            if (oHead.Length > j)
                            {
                                oVal.m_strChangeStates = value;
                            }
                            break;
                        case "ActiveSize":
                            if (oHead.Length > j)
                            {
                                oVal.m_strActiveSize = value;
                            }
                            break;
                        case "AutoResetTime":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out oVal.m_nAutoResetTime))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAutoResetTime");
                                }
                            }
                            else
                            {
                                oVal.m_nAutoResetTime = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "BeHitMaxCount":
                            if (value.Length > 0)
                            {
                                // Empty and "0" both load as 0 but save differently: the empty
                                // cell stays empty through spaceList, while an explicit "0" is
                                // written as "0".
                                if (!int.TryParse(value, out oVal.m_nBeHitMaxCount))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBeHitMaxCount");
                                }
                            }
                            else
                            {
                                oVal.m_nBeHitMaxCount = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "CanNotBeAttack":
                            if (value.Length > 0)
                            {
                                // Any integer is accepted, not only 0 and 1; "2" loads as 2 and
                                // saves as "2".
                                if (!int.TryParse(value, out oVal.m_nCanNotBeAttack))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCanNotBeAttack");
                                }
                            }
                            else
                            {
                                oVal.m_nCanNotBeAttack = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "BornIdleTime":
                            if (value.Length > 0)
                            {
                                // double.TryParse uses the current culture's decimal separator, so
                                // "0.5" parses only where that separator is a dot. SaveToFile
                                // formats with the same culture, so load and save agree on one
                                // machine.
                                if (!double.TryParse(value, out oVal.m_dBornIdleTime))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dBornIdleTime");
                                }
                            }
                            else
                            {
                                // The double columns store 0.0 here; the spaceList entry still
                                // makes the save write an empty cell.
                                oVal.m_dBornIdleTime = 0.0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "AttackDelay":
                            if (value.Length > 0)
                            {
                                // Exponent notation parses too, so "1e3" loads as 1000.
                                if (!double.TryParse(value, out oVal.m_dAttackDelay))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dAttackDelay");
                                }
                            }
                            else
                            {
                                oVal.m_dAttackDelay = 0.0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "AttackWarning":
                            if (oHead.Length > j)
                            {
                                oVal.m_strAttackWarning = value;
                            }
                            break;
                        case "DeadForCommanderID":
                            if (value.Length > 0)
                            {
                                // Negative values parse; "-1" gives -1 and saves back as "-1".
                                if (!int.TryParse(value, out oVal.m_nDeadForCommanderID))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDeadForCommanderID");
                                }
                            }
                            else
                            {
                                oVal.m_nDeadForCommanderID = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "Camp":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out oVal.m_nCamp))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCamp");
                                }
                            }
                            else
                            {
                                oVal.m_nCamp = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "HitRes":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out oVal.m_nHitRes))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nHitRes");
                                }
                            }
                            else
                            {
                                oVal.m_nHitRes = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "BlockNum":
                            if (oHead.Length > j)
                            {
                                oVal.m_strBlockNum = value;
                            }
                            break;
                        case "BaseWalkSpeedX":
                            if (value.Length > 0)
                            {
                                // The number is kept, not the text, so a loaded "2.50" is saved as
                                // "2.5".
                                if (!double.TryParse(value, out oVal.m_dBaseWalkSpeedX))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dBaseWalkSpeedX");
                                }
                            }
                            else
                            {
                                oVal.m_dBaseWalkSpeedX = 0.0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "BaseWalkSpeedZ":
                            if (value.Length > 0)
                            {
                                if (!double.TryParse(value, out oVal.m_dBaseWalkSpeedZ))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dBaseWalkSpeedZ");
                                }
                            }
                            else
                            {
                                oVal.m_dBaseWalkSpeedZ = 0.0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "Body":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out oVal.m_nBody))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBody");
                                }
                            }
                            else
                            {
                                oVal.m_nBody = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "Level":
                            if (value.Length > 0)
                            {
                                // Int columns like this one save through int.ToString, so "007"
                                // loads as 7 and saves as "7".
                                if (!int.TryParse(value, out oVal.m_nLevel))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
                                }
                            }
                            else
                            {
                                oVal.m_nLevel = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "Exp":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out oVal.m_nExp))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nExp");
                                }
                            }
                            else
                            {
                                oVal.m_nExp = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "Quality":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out oVal.m_nQuality))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuality");
                                }
                            }
                            else
                            {
                                oVal.m_nQuality = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "Fight":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out oVal.m_nFight))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFight");
                                }
                            }
                            else
                            {
                                oVal.m_nFight = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "BeAttaColConfig":
                            if (oHead.Length > j)
                            {
                                oVal.m_strBeAttaColConfig = value;
                            }
                            break;
                        case "IsUseMissileScale":
                            if (value.Length > 0)
                            {
                                // Stored as an int, not a bool, so any integer parses, while
                                // "true" fails, logs and stays 0.
                                if (!int.TryParse(value, out oVal.m_nIsUseMissileScale))
                                {
                                    if (!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIsUseMissileScale");
                                }
                            }
                            else
                            {
                                oVal.m_nIsUseMissileScale = 0;
                                List<int> oTempList;
                                if (spaceList.TryGetValue(oVal, out oTempList))
                                {
                                    oTempList.Add(j);
                                }
                                else
                                {
                                    oTempList = new List<int>();
                                    oTempList.Add(j);
                                    spaceList.Add(oVal, oTempList);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // The whole split row is stored, not just this cell, so SaveToFile can
                            // pick each unknown column by its position m. With several unknown
                            // columns, the same array is assigned again each time.
                            cellList[oVal] = oLine;
                            break;

                    }
                }
                // A repeated TemplateID stops the load at once with false. Rows added before it
                // stay in m_hTblTempPit, and spaceList and cellList keep their entries until the
                // next load clears them.
                if (!_AddItem(oVal.m_nTemplateID, oVal)) { textBytes = null; return false; }
            }
            // The column count logged is keyList.Count, the number of known names, not the width
            // of the header that was read; the line count includes the first two lines and any
            // blank lines.
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Cleared here and on a repeated key above, so the next load fetches fresh bytes.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rewrites the file at filePath as UTF-16 text from the rows in m_hTblTempPit, in the
        /// column order of the header read by the last load. It relies on oVecLines, anIndex,
        /// spaceList and cellList from that load. Called before any load that set filePath, it
        /// returns at once.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            // The first two lines are written verbatim and ended with AppendLine, which uses
            // Environment.NewLine, while each data row below ends in an explicit \r\n.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows are written in dictionary enumeration order, which is not guaranteed to match
            // the original file order. Blank lines are skipped on load, so they are not written.
            foreach (var one in m_hTblTempPit)
            {
                StrucCTblTempPit vItem = one.Value;
                List<int> oTemp;
                // isEmpty is true when this row had at least one empty numeric cell, and oTemp
                // then lists those positions.
                var isEmpty = spaceList.TryGetValue(vItem, out oTemp);
                for (int m = 0, len = anIndex.Count; m < len; ++m)
                {
                    if (isEmpty && oTemp.Contains(m))
                    {
                        // Appending an empty string writes nothing, leaving the cell empty between
                        // its tabs; this undoes the 0 stored for an empty numeric cell.
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[m])
                        {
                            case "TemplateID":
                                // The id saves as its parsed number. An id read from an empty cell
                                // is written empty through spaceList above, while an explicit "0"
                                // is written as "0".
                                sb.Append(vItem.m_nTemplateID.ToString());
                                break;
                            case "Name":
                                // ToString on a string returns it unchanged, so string fields are
                                // written exactly as they were split from the row. Edits to them
                                // go straight into the file, and a tab or line break inside one
                                // would shift the columns.
                                sb.Append(vItem.m_strName.ToString());
                                break;
                            case "Description":
                                sb.Append(vItem.m_strDescription.ToString());
                                break;
                            case "Desc":
                                sb.Append(vItem.m_strDesc.ToString());
                                break;
                            case "Kind":
                                sb.Append(vItem.m_strKind.ToString());
                                break;
                            case "HeadHPAssetID":
                                sb.Append(vItem.m_strHeadHPAssetID.ToString());
                                break;
                            case "ChestHeight":
                                sb.Append(vItem.m_nChestHeight.ToString());
                                break;
                            case "RuderHitAddLife":
                                sb.Append(vItem.m_strRuderHitAddLife.ToString());
                                break;
                            case "RuderNoHitRecover":
                                sb.Append(vItem.m_strRuderNoHitRecover.ToString());
                                break;
                            case "ModelName":
                                sb.Append(vItem.m_strModelName.ToString());
                                break;
                            case "BoxName":
                                sb.Append(vItem.m_strBoxName.ToString());
                                break;
                            case "BoxSize":
                                sb.Append(vItem.m_strBoxSize.ToString());
                                break;
                            case "Shadow":
                                sb.Append(vItem.m_strShadow.ToString());
                                break;
                            case "ShadowPosition":
                                sb.Append(vItem.m_strShadowPosition.ToString());
                                break;
                            case "ShadowScale":
                                sb.Append(vItem.m_strShadowScale.ToString());
                                break;
                            case "Scale":
                                sb.Append(vItem.m_nScale.ToString());
                                break;
                            case "MainAssetID":
                                sb.Append(vItem.m_strMainAssetID.ToString());
                                break;
                            case "RoleMat":
                                sb.Append(vItem.m_strRoleMat.ToString());
                                break;
                            case "HurtedSoundID":
                                sb.Append(vItem.m_strHurtedSoundID.ToString());
                                break;
                            case "DeathSoundID":
                                sb.Append(vItem.m_strDeathSoundID.ToString());
                                break;
                            case "HurtEffectID":
                                sb.Append(vItem.m_strHurtEffectID.ToString());
                                break;
                            case "DeathEffID":
                                sb.Append(vItem.m_strDeathEffID.ToString());
                                break;
                            case "Sight":
                                sb.Append(vItem.m_nSight.ToString());
                                break;
                            case "TextrueColor":
                                sb.Append(vItem.m_strTextrueColor.ToString());
                                break;
                            case "LightRing":
                                sb.Append(vItem.m_strLightRing.ToString());
                                break;
                            case "SkillMap":
                                sb.Append(vItem.m_strSkillMap.ToString());
                                break;
                            case "PitActionKind":
                                sb.Append(vItem.m_strPitActionKind.ToString());
                                break;
                            case "ActiveCond":
                                sb.Append(vItem.m_strActiveCond.ToString());
                                break;
                            case "ChangeStates":
                                sb.Append(vItem.m_strChangeStates.ToString());
                                break;
                            case "ActiveSize":
                                sb.Append(vItem.m_strActiveSize.ToString());
                                break;
                            case "AutoResetTime":
                                sb.Append(vItem.m_nAutoResetTime.ToString());
                                break;
                            case "BeHitMaxCount":
                                sb.Append(vItem.m_nBeHitMaxCount.ToString());
                                break;
                            case "CanNotBeAttack":
                                sb.Append(vItem.m_nCanNotBeAttack.ToString());
                                break;
                            case "BornIdleTime":
                                // Formatted with the current culture, as the load parsed it, so on
                                // a machine whose decimal separator is a comma, 0.5 is written as
                                // "0,5".
                                sb.Append(vItem.m_dBornIdleTime.ToString());
                                break;
                            case "AttackDelay":
                                sb.Append(vItem.m_dAttackDelay.ToString());
                                break;
                            case "AttackWarning":
                                sb.Append(vItem.m_strAttackWarning.ToString());
                                break;
                            case "DeadForCommanderID":
                                sb.Append(vItem.m_nDeadForCommanderID.ToString());
                                break;
                            case "Camp":
                                sb.Append(vItem.m_nCamp.ToString());
                                break;
                            case "HitRes":
                                sb.Append(vItem.m_nHitRes.ToString());
                                break;
                            case "BlockNum":
                                sb.Append(vItem.m_strBlockNum.ToString());
                                break;
                            case "BaseWalkSpeedX":
                                sb.Append(vItem.m_dBaseWalkSpeedX.ToString());
                                break;
                            case "BaseWalkSpeedZ":
                                sb.Append(vItem.m_dBaseWalkSpeedZ.ToString());
                                break;
                            case "Body":
                                sb.Append(vItem.m_nBody.ToString());
                                break;
                            case "Level":
                                sb.Append(vItem.m_nLevel.ToString());
                                break;
                            case "Exp":
                                sb.Append(vItem.m_nExp.ToString());
                                break;
                            case "Quality":
                                sb.Append(vItem.m_nQuality.ToString());
                                break;
                            case "Fight":
                                sb.Append(vItem.m_nFight.ToString());
                                break;
                            case "BeAttaColConfig":
                                sb.Append(vItem.m_strBeAttaColConfig.ToString());
                                break;
                            case "IsUseMissileScale":
                                sb.Append(vItem.m_nIsUseMissileScale.ToString());
                                break;
                            // Unknown columns get back the content kept from the load.
                            case "NODEFINE":
                                string[] cells;
                                // The stored cell at the same position m is written only when the
                                // row had unknown columns and enough cells; otherwise the cell is
                                // left empty.
                                if (cellList.TryGetValue(vItem, out cells) && m < cells.Length) sb.Append(cells[m]);
                                break;
                        }
                    }

                    // A tab follows every cell but the last, which ends the row instead. For a
                    // 3-column header whose third cell is empty, a row is written as
                    // "5\tName\t\r\n".
                    if (m < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears attributes such as read-only on an existing file so the StreamWriter can
            // overwrite it.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // With append false the file is replaced. Encoding.Unicode is UTF-16 little-endian
            // with a byte order mark, which the StreamReader in LoadFromFile detects on the next
            // read.
            var sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns the row for the id, or null when it is not loaded, so callers must check for
        /// null. Rows read from blank TemplateID cells are stored under 0.
        /// </summary>
        public StrucCTblTempPit Get(int nTemplateID)
        {
            if (m_hTblTempPit.ContainsKey(nTemplateID))
                return m_hTblTempPit[nTemplateID];
            else
                return null;
        }

        /// <summary>
        /// Public, so rows can also be added outside a load. It refuses an id already present, logs
        /// it and returns false, leaving the existing row in place.
        /// </summary>
        public bool _AddItem(int nTemplateID, StrucCTblTempPit poItem)
        {
            StrucCTblTempPit poItem2 = Get(nTemplateID);
            if (poItem2 != null)
            {
                // The id is logged as uint, so -1 appears as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, (uint)nTemplateID));
                return false;
            }
            // Dictionary.Add would throw on a repeated key; the Get check above turns that case
            // into a logged false instead.
            m_hTblTempPit.Add(nTemplateID, poItem);
            return true;
        }
    }
}
