/*
 * Reads a tab-separated table of copy records from bytes, turns each data row into a StrucCTblCopy
 * keyed by its CopyID, and can write the table back in the same column layout. PreLoadFileBundle
 * may fill textBytes ahead of time. Otherwise LoadFromFile reads the bytes through tableHelper,
 * takes the second line as the header, maps each column position to a field name in anIndex, and
 * fills m_hTblCopy row by row through _AddItem, which rejects repeated IDs and keeps the keys in
 * ascending order. While parsing, empty numeric cells are recorded in spaceList and the cells of
 * rows with unknown columns in cellList, so SaveToFile can write both back unchanged. SaveToFile
 * uses the oVecLines, anIndex and filePath left by a load, so it must run after LoadFromFile.
 */
using System;
using System.Text;
using System.Linq;
using System.IO;
using System.Collections.Generic;
namespace Tableload
{
	/// <summary>
	/// Holds one loaded table and keeps state between calls. The buffered bytes, the raw lines, the
	/// column map and the two side tables all belong to the most recent load. Each LoadFromFile
	/// resets all of them except textBytes and filePath. textBytes is refilled only by a preload or
	/// a disk read, and filePath only by a disk read, so both can still hold values from an earlier
	/// call.
	/// </summary>
	public class CTblCopy
	{
		// File path
		public static string m_strFile = "gamedata/tbdata/table/copy";

		/// <summary>
		/// Rows by CopyID. _AddItem empties the current dictionary and assigns a new one to this
		/// field on every add. Code outside this class should therefore read the field again after
		/// a load rather than keep a reference taken earlier, because that older dictionary ends up
		/// empty.
		/// </summary>
		public Dictionary<int, StrucCTblCopy > m_hTblCopy = new Dictionary<int, StrucCTblCopy>();

		// Column index
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		// SpaceList
		private Dictionary<StrucCTblCopy, List<int>> spaceList = new Dictionary<StrucCTblCopy, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblCopy, string[]> cellList = new Dictionary<StrucCTblCopy, string[]>();

        /// <summary>
        /// Column names that have a field and a case in the switches below. LoadFromFile uses this
        /// list only to test membership and to compare its count with the header width. Column
        /// order comes from the file header, so the file may list these names in any order. The
        /// test is an exact, case-sensitive match: a header written as Copyid or with a trailing
        /// space is not found and is handled as NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>() { "CopyID","Name","LanguageTitle","LanguageTitle_Note","Description","TypeID","Index","ShowSmallMap","FirstRoom","AllRoom","NormalAttackParam","NormalDefenseParam","HPParam","BaojiLevelParam","RenxingLevelParam","MingzhongLevelParam","ShanbiLevelParam","BaojiHurtParam","BaojiHurtIgnoreParam","DefinitelyHurtParam","DefinitelyHurtIgnoreParam","TwoLevelParam","AdvantageAttrHurtParam","OtherAttrHurtParam","WeakAttrHurtParam","AdvantageAttrDefenceParam","OtherAttrDefenceParam","WeakAttrDefenceParam","AdvantageAttrHurtRateParam","OtherAttrHurtRateParam","WeakAttrHurtRateParam","AdvantageAttrIgnoreRateParam","OtherAttrIgnoreRateParam","WeakAttrIgnoreRateParam","BuffID","LevelReq","TaskReq","ThewReq","VigorReq","ItemReq","GoldReq","YBReq","FightBuff","Visible","StageClearBonus","Team","FirstStageClearBonus","TeamBonusType","TeamBonus","PassTime","PassHits","FirstFreePrize","FirstFreeShowPrize","BattleMax","BuyBattleTimes","CanWipeout","WipeoutNeedStar","WipeoutNeedPassCopy","WipeoutDropID","ShowPrize","ResetCost","NextCopy","ShopScore","HelpShopScore","TeamScore","Star","ExtraWinCond","ExtraWinCondDesc","ExtraLoseCond","ExtraLoseCondDesc","copylimit","ExtraDropID","ExtraRule","ThreeStarReward","ProgressReward","FightScore","FightSuppress_MonsterToHero","FightSuppress_HeroToMonster","DamageReward","BuddyPropExtra","TeamPropExtra","IconPosition","LevelScore","ImmediatePick","CopyAndSceneType","IsForceGuide","BossHurtReward","CBGReward","PeachMonsCount","ExtraKilledReward","ForbidSkill","ForbidGateItem","CopyOverNotMove","GradeScore","FaBao","SceneManagerBuddyId"  }; 

        /// <summary>
        /// Target of SaveToFile. It is assigned only when LoadFromFile reads the bytes itself, as
        /// path, then the table name without its first nine characters, then .txt. A load that used
        /// preloaded bytes leaves it unchanged. While it is null or empty, SaveToFile returns
        /// without writing anything.
        /// </summary>
        private string filePath;

        /// <summary>
        /// Every line of the last load: the first line, the header, data rows and whitespace-only
        /// lines alike. SaveToFile copies only the first two entries verbatim. It writes the data
        /// rows from m_hTblCopy, so edits to this list after loading do not reach the saved file.
        /// </summary>
        private List<string> oVecLines;

        /// <summary>
        /// The full text of the last save. Each SaveToFile call assigns a new builder, and the
        /// field stays null until the first save.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// Raw table bytes passed from PreLoadFileBundle to LoadFromFile. LoadFromFile reads from
        /// disk only while this is null and sets it to null again whether the load succeeds or
        /// fails, so a preloaded buffer is parsed by exactly one load.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Starts an asynchronous fetch of the table through tableHelper. When the bytes arrive,
        /// the callback stores them in textBytes and then calls callback with m_strFile. The next
        /// LoadFromFile parses these bytes only if the callback has already run. If LoadFromFile
        /// runs first, it reads from disk, and the bytes that arrive later are used by the load
        /// after that.
        /// </summary>
        public void PreLoadFileBundle(string path = "",string area= "land",Action<string> callback = null)
        {
            // The area is substituted only where m_strFile contains the $area$ token. With the
            // value assigned above, file is equal to m_strFile for any area.
            string file = m_strFile.Replace("$area$", area);

           // Because textBytes is assigned before callback is invoked, a LoadFromFile called from
           // inside callback finds the bytes. The callback receives m_strFile, not the substituted
           // name in file.
           tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) => {
                textBytes = bytes;
                if(callback != null)  callback(m_strFile);
            });


		}
        /// <summary>
        /// Parses the table into m_hTblCopy and returns true on success. It returns false when no
        /// bytes can be obtained or when two rows share a CopyID. A bad number in a cell is only
        /// logged, and the load goes on with 0 in that field. The path argument is used only when
        /// nothing was preloaded, both for the disk read and for filePath.
        /// </summary>
        public bool LoadFromFile(string path = "",string area = "land")
		{
			// Every load starts from empty tables, so loading again replaces the earlier data
			// instead of merging with it. This includes the blank-cell and unknown-cell records,
			// which belong to row objects of the previous load.
			m_hTblCopy.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			         

	        // The same substitution as in PreLoadFileBundle. Here it feeds the disk read and the
	        // filePath computation below.
	        string file = m_strFile.Replace("$area$", area);

            // Preloaded bytes take precedence. Only when none are buffered are the bytes read with
            // LoadTableTxt and filePath set, so only this branch gives SaveToFile a path to write
            // to.
            if (textBytes == null) {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,file);
                // Substring(9) removes the leading gamedata/ from file, which is nine characters
                // long. For example, with path res/ the result is res/tbdata/table/copy.txt.
                // filePath is set before the null check below, so it holds this path even when the
                // read returned nothing.
                filePath = path + file.Substring(9) +".txt";
            }

            // Without bytes, the load fails with m_hTblCopy, anIndex, spaceList and cellList
            // already cleared, so callers see an empty table rather than the previous one.
            if (textBytes == null) return false;

            // The reader decodes as UTF-8 by default but follows a byte order mark when one is
            // present. That lets it read back the UTF-16 file SaveToFile writes.
            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);
            // The first line is stored before the loop and is never parsed. It is kept only so
            // SaveToFile can write it back unchanged. The parsing below needs at least two lines,
            // because the header is looked up at index 1.
            string strLine = sr.ReadLine();
            oVecLines.Add(strLine);
            // The loop reads one line past the end. That final null ends the loop and is not
            // added, so oVecLines holds exactly the text's lines in order.
            while (strLine != null)
            {
                strLine = sr.ReadLine();       // 读取文件一行
                // A whitespace-only line is logged and kept in oVecLines, but skipped as a row.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                {
                    // The reported row is 1-based and refers to the line being read. With the
                    // first line and the header already stored, Count is 2, so an empty third line
                    // is reported as row 3.
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                }

                if (strLine != null) oVecLines.Add(strLine);            // 读取的同时将数据写入vector
            }
            // Closing the reader also closes the MemoryStream over textBytes. The byte array
            // itself stays in the field until the load ends.
            sr.Close();


            // The header's tab-separated names fix the meaning of every column position in each
            // later row. The first line is not consulted for column names.
            string[] astrIndex = oVecLines[1].Split(new char[] { '\t' });       // 存储索引
            // A width that differs from keyList only writes a log note, and the load continues.
            // Extra header names become NODEFINE below. Names in keyList that the header lacks
            // leave their fields at whatever StrucCTblCopy sets, for every row.
            if (astrIndex.Length != keyList.Count){
                LSLog.Log(LSLogTag.Tbl,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Builds anIndex from column position to field name. anIndex was cleared at the start
            // and each i is new, so the Add branch is the one taken. A name that appears twice in
            // the header gets two positions. For example, two Name columns both fill m_strName,
            // the second value wins, and the save writes that value in both places.
            for (uint i = 0; i < astrIndex.Length; ++i)
            {
                var anindex = astrIndex[i];
               if(!keyList.Contains(anindex)){
                   LSLog.Log(LSLogTag.Tbl, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile,astrIndex[i]));

                    // Header names not in keyList become NODEFINE, whose cells the switch keeps on
                    // load and writes back on save.
                    anindex = "NODEFINE";       // 多读列原样写回
                }
                

                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = anindex;
                }
                else
                {
                    anIndex.Add((int)i, anindex);
                }
            }

            // Data rows start at the third line. i stays the index into oVecLines even when blank
            // lines are skipped, so i + 1 in the error messages is the line number in the file.
            // For example, a bad cell at i = 4 is reported on row 5.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Each row is split on its own tabs. A row with fewer cells than the header never
                // reaches its trailing columns, so those fields keep their initial values and are
                // recorded neither in spaceList nor in cellList.
                string[] astr = oVecLines[(int)i].Split(new char[] { '\t' });  
                // One new object per row. The same object later becomes the value in m_hTblCopy
                // and the key in spaceList and cellList, which is how SaveToFile finds a row's
                // blank and kept cells from the value it enumerates.
                StrucCTblCopy strucItem = new StrucCTblCopy();
                for (int nColId = 0, len = astr.Length; nColId < len; ++nColId)
                {
                    string strValue = astr[nColId];
                    // anIndex has one entry per header name, so any cell at or past the header
                    // width is ignored. For example, with a three-name header, the row a, b, c, d
                    // loses d, and the save does not write d back.
                    if (nColId > (anIndex.Count - 1))
                    {
                        continue;
                    }
                    // Each case copies one cell into its field. Numeric cases parse the text; for
                    // an empty cell they store 0 and record the column in spaceList. Text cases
                    // store the cell as it is. NODEFINE stores the whole split row in cellList.
                    switch (anIndex[nColId])
                    {
                        // The CopyID cell supplies the key passed to _AddItem once the row is
                        // done. An empty cell gives key 0 and is saved back empty. A cell such as
                        // 12a also gives key 0, because TryParse sets its output to 0 when it
                        // fails. Two such rows in one file end the load as a repeated ID.
                        case "CopyID":
                        if (strValue.Length > 0)
                        {
                            // int.TryParse with default settings accepts leading and trailing
                            // spaces and a sign. A cell holding a space followed by 42 loads as 42
                            // and is saved back as 42 without the space.
                            if (!int.TryParse(strValue, out strucItem.m_nCopyID))
                            {
                            // The logged column is the field name with its type prefix, here
                            // nCopyID, not the header name. The row is i + 1, which is the line
                            // number in the file.
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCopyID");
                            }
                        }
                        else
                        {
                            // The field is set to 0 explicitly, and the column number is added to
                            // this row's spaceList entry. SaveToFile checks that entry before its
                            // switch and writes an empty cell instead of 0, so blanks survive a
                            // load and save.
                            strucItem.m_nCopyID = 0;
                            List<int> cols;
                            // The first blank numeric cell of a row creates the row's list, and
                            // later blanks append to it. For example, if TypeID sits at column 5
                            // and FirstRoom at column 8 and both are empty, the row's list holds 5
                            // and 8.
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        // Text columns keep the cell exactly, empty or not. They are not recorded
                        // in spaceList, because an empty string is written back as an empty cell
                        // anyway.
                        case "Name":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strName = strValue;
                        }
                        break;
                        case "LanguageTitle":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strLanguageTitle = strValue;
                        }
                        break;
                        case "LanguageTitle_Note":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strLanguageTitle_Note = strValue;
                        }
                        break;
                        case "Description":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strDescription = strValue;
                        }
                        break;
                        case "TypeID":
                        if (strValue.Length > 0)
                        {
                            // A value outside the int range, such as 3000000000, fails the parse,
                            // is logged and leaves 0. Because the cell was not empty, it is not
                            // recorded in spaceList, so a later save writes 0 where the file had
                            // the large number.
                            if (!int.TryParse(strValue, out strucItem.m_nTypeID))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTypeID");
                            }
                        }
                        else
                        {
                            strucItem.m_nTypeID = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        // Index is held as text, so a value such as 01 keeps its leading zero
                        // through load and save. An int column would save it as 1.
                        case "Index":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strIndex = strValue;
                        }
                        break;
                        case "ShowSmallMap":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nShowSmallMap))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShowSmallMap");
                            }
                        }
                        else
                        {
                            strucItem.m_nShowSmallMap = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "FirstRoom":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nFirstRoom))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFirstRoom");
                            }
                        }
                        else
                        {
                            strucItem.m_nFirstRoom = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "AllRoom":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strAllRoom = strValue;
                        }
                        break;
                        // The columns from NormalAttackParam through TwoLevelParam are parsed as
                        // double with the current culture. SaveToFile formats them back with the
                        // current culture as well. For example, a cell of 1.50 is written back as
                        // 1.5, and 1e2 as 100, because exponent notation is accepted here.
                        case "NormalAttackParam":
                        if (strValue.Length > 0)
                        {
                            // The decimal and group separators come from the culture the process
                            // runs under, so the same cell can parse to different values, or fail,
                            // on machines with different regional settings.
                            if (!double.TryParse(strValue, out strucItem.m_dNormalAttackParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dNormalAttackParam");
                            }
                        }
                        else
                        {
                            strucItem.m_dNormalAttackParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "NormalDefenseParam":
                        if (strValue.Length > 0)
                        {
                            if (!double.TryParse(strValue, out strucItem.m_dNormalDefenseParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dNormalDefenseParam");
                            }
                        }
                        else
                        {
                            strucItem.m_dNormalDefenseParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "HPParam":
                        if (strValue.Length > 0)
                        {
                            if (!double.TryParse(strValue, out strucItem.m_dHPParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dHPParam");
                            }
                        }
                        else
                        {
                            strucItem.m_dHPParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "BaojiLevelParam":
                        if (strValue.Length > 0)
                        {
                            if (!double.TryParse(strValue, out strucItem.m_dBaojiLevelParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dBaojiLevelParam");
                            }
                        }
                        else
                        {
                            strucItem.m_dBaojiLevelParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "RenxingLevelParam":
                        if (strValue.Length > 0)
                        {
                            if (!double.TryParse(strValue, out strucItem.m_dRenxingLevelParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dRenxingLevelParam");
                            }
                        }
                        else
                        {
                            strucItem.m_dRenxingLevelParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "MingzhongLevelParam":
                        if (strValue.Length > 0)
                        {
                            if (!double.TryParse(strValue, out strucItem.m_dMingzhongLevelParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dMingzhongLevelParam");
                            }
                        }
                        else
                        {
                            strucItem.m_dMingzhongLevelParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "ShanbiLevelParam":
                        if (strValue.Length > 0)
                        {
                            if (!double.TryParse(strValue, out strucItem.m_dShanbiLevelParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dShanbiLevelParam");
                            }
                        }
                        else
                        {
                            strucItem.m_dShanbiLevelParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "BaojiHurtParam":
                        if (strValue.Length > 0)
                        {
                            if (!double.TryParse(strValue, out strucItem.m_dBaojiHurtParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dBaojiHurtParam");
                            }
                        }
                        else
                        {
                            strucItem.m_dBaojiHurtParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "BaojiHurtIgnoreParam":
                        if (strValue.Length > 0)
                        {
                            if (!double.TryParse(strValue, out strucItem.m_dBaojiHurtIgnoreParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dBaojiHurtIgnoreParam");
                            }
                        }
                        else
                        {
                            strucItem.m_dBaojiHurtIgnoreParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "DefinitelyHurtParam":
                        if (strValue.Length > 0)
                        {
                            if (!double.TryParse(strValue, out strucItem.m_dDefinitelyHurtParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dDefinitelyHurtParam");
                            }
                        }
                        else
                        {
                            strucItem.m_dDefinitelyHurtParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "DefinitelyHurtIgnoreParam":
                        if (strValue.Length > 0)
                        {
                            if (!double.TryParse(strValue, out strucItem.m_dDefinitelyHurtIgnoreParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dDefinitelyHurtIgnoreParam");
                            }
                        }
                        else
                        {
                            strucItem.m_dDefinitelyHurtIgnoreParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "TwoLevelParam":
                        if (strValue.Length > 0)
                        {
                            if (!double.TryParse(strValue, out strucItem.m_dTwoLevelParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dTwoLevelParam");
                            }
                        }
                        else
                        {
                            strucItem.m_dTwoLevelParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        // The Attr columns from here through WeakAttrIgnoreRateParam are parsed as
                        // int, even though their names end in Param like the double columns above.
                        // A cell such as 1.5 fails the parse, is logged, and becomes 0.
                        case "AdvantageAttrHurtParam":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nAdvantageAttrHurtParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAdvantageAttrHurtParam");
                            }
                        }
                        else
                        {
                            strucItem.m_nAdvantageAttrHurtParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "OtherAttrHurtParam":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nOtherAttrHurtParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nOtherAttrHurtParam");
                            }
                        }
                        else
                        {
                            strucItem.m_nOtherAttrHurtParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "WeakAttrHurtParam":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nWeakAttrHurtParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nWeakAttrHurtParam");
                            }
                        }
                        else
                        {
                            strucItem.m_nWeakAttrHurtParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "AdvantageAttrDefenceParam":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nAdvantageAttrDefenceParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAdvantageAttrDefenceParam");
                            }
                        }
                        else
                        {
                            strucItem.m_nAdvantageAttrDefenceParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "OtherAttrDefenceParam":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nOtherAttrDefenceParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nOtherAttrDefenceParam");
                            }
                        }
                        else
                        {
                            strucItem.m_nOtherAttrDefenceParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "WeakAttrDefenceParam":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nWeakAttrDefenceParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nWeakAttrDefenceParam");
                            }
                        }
                        else
                        {
                            strucItem.m_nWeakAttrDefenceParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        // The rate columns are whole numbers too. No scaling is applied on load or
                        // save, so the stored value is the integer written in the file.
                        case "AdvantageAttrHurtRateParam":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nAdvantageAttrHurtRateParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAdvantageAttrHurtRateParam");
                            }
                        }
                        else
                        {
                            strucItem.m_nAdvantageAttrHurtRateParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "OtherAttrHurtRateParam":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nOtherAttrHurtRateParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nOtherAttrHurtRateParam");
                            }
                        }
                        else
                        {
                            strucItem.m_nOtherAttrHurtRateParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "WeakAttrHurtRateParam":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nWeakAttrHurtRateParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nWeakAttrHurtRateParam");
                            }
                        }
                        else
                        {
                            strucItem.m_nWeakAttrHurtRateParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "AdvantageAttrIgnoreRateParam":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nAdvantageAttrIgnoreRateParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAdvantageAttrIgnoreRateParam");
                            }
                        }
                        else
                        {
                            strucItem.m_nAdvantageAttrIgnoreRateParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "OtherAttrIgnoreRateParam":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nOtherAttrIgnoreRateParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nOtherAttrIgnoreRateParam");
                            }
                        }
                        else
                        {
                            strucItem.m_nOtherAttrIgnoreRateParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "WeakAttrIgnoreRateParam":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nWeakAttrIgnoreRateParam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nWeakAttrIgnoreRateParam");
                            }
                        }
                        else
                        {
                            strucItem.m_nWeakAttrIgnoreRateParam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        // BuffID is kept as unparsed text. Whatever format the cell uses, such as
                        // a list of several IDs, is left for the code that reads m_strBuffID to
                        // interpret.
                        case "BuffID":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strBuffID = strValue;
                        }
                        break;
                        // After a load, an empty LevelReq cell and a written 0 both read as 0.
                        // Only spaceList tells them apart, and it is private to this class, so
                        // callers cannot see the difference.
                        case "LevelReq":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nLevelReq))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevelReq");
                            }
                        }
                        else
                        {
                            strucItem.m_nLevelReq = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "TaskReq":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nTaskReq))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTaskReq");
                            }
                        }
                        else
                        {
                            strucItem.m_nTaskReq = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "ThewReq":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nThewReq))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nThewReq");
                            }
                        }
                        else
                        {
                            strucItem.m_nThewReq = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "VigorReq":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nVigorReq))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nVigorReq");
                            }
                        }
                        else
                        {
                            strucItem.m_nVigorReq = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "ItemReq":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strItemReq = strValue;
                        }
                        break;
                        case "GoldReq":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nGoldReq))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGoldReq");
                            }
                        }
                        else
                        {
                            strucItem.m_nGoldReq = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "YBReq":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nYBReq))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nYBReq");
                            }
                        }
                        else
                        {
                            strucItem.m_nYBReq = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "FightBuff":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nFightBuff))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFightBuff");
                            }
                        }
                        else
                        {
                            strucItem.m_nFightBuff = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        // Visible is stored as text, not as a number or flag, so readers compare
                        // strings. An empty cell stays an empty string and is written back empty.
                        case "Visible":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strVisible = strValue;
                        }
                        break;
                        case "StageClearBonus":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strStageClearBonus = strValue;
                        }
                        break;
                        case "Team":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nTeam))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTeam");
                            }
                        }
                        else
                        {
                            strucItem.m_nTeam = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "FirstStageClearBonus":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strFirstStageClearBonus = strValue;
                        }
                        break;
                        case "TeamBonusType":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nTeamBonusType))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTeamBonusType");
                            }
                        }
                        else
                        {
                            strucItem.m_nTeamBonusType = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "TeamBonus":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strTeamBonus = strValue;
                        }
                        break;
                        case "PassTime":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nPassTime))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPassTime");
                            }
                        }
                        else
                        {
                            strucItem.m_nPassTime = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "PassHits":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nPassHits))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPassHits");
                            }
                        }
                        else
                        {
                            strucItem.m_nPassHits = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "FirstFreePrize":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strFirstFreePrize = strValue;
                        }
                        break;
                        case "FirstFreeShowPrize":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strFirstFreeShowPrize = strValue;
                        }
                        break;
                        // No range check is applied to any parsed value. A negative count such as
                        // -1 for BattleMax loads and saves as -1.
                        case "BattleMax":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nBattleMax))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBattleMax");
                            }
                        }
                        else
                        {
                            strucItem.m_nBattleMax = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "BuyBattleTimes":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nBuyBattleTimes))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBuyBattleTimes");
                            }
                        }
                        else
                        {
                            strucItem.m_nBuyBattleTimes = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "CanWipeout":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nCanWipeout))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCanWipeout");
                            }
                        }
                        else
                        {
                            strucItem.m_nCanWipeout = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "WipeoutNeedStar":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nWipeoutNeedStar))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nWipeoutNeedStar");
                            }
                        }
                        else
                        {
                            strucItem.m_nWipeoutNeedStar = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "WipeoutNeedPassCopy":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nWipeoutNeedPassCopy))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nWipeoutNeedPassCopy");
                            }
                        }
                        else
                        {
                            strucItem.m_nWipeoutNeedPassCopy = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        // WipeoutDropID is kept as text, while ExtraDropID further down is parsed
                        // as an int. The two drop columns therefore accept different cell formats,
                        // and only ExtraDropID logs a non-numeric value.
                        case "WipeoutDropID":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strWipeoutDropID = strValue;
                        }
                        break;
                        case "ShowPrize":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strShowPrize = strValue;
                        }
                        break;
                        case "ResetCost":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nResetCost))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nResetCost");
                            }
                        }
                        else
                        {
                            strucItem.m_nResetCost = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        // NextCopy is stored as a plain int. The load does not look it up in
                        // m_hTblCopy, so a value with no matching row is accepted, and an empty
                        // cell gives 0.
                        case "NextCopy":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nNextCopy))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNextCopy");
                            }
                        }
                        else
                        {
                            strucItem.m_nNextCopy = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "ShopScore":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nShopScore))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShopScore");
                            }
                        }
                        else
                        {
                            strucItem.m_nShopScore = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "HelpShopScore":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nHelpShopScore))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nHelpShopScore");
                            }
                        }
                        else
                        {
                            strucItem.m_nHelpShopScore = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "TeamScore":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nTeamScore))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTeamScore");
                            }
                        }
                        else
                        {
                            strucItem.m_nTeamScore = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "Star":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strStar = strValue;
                        }
                        break;
                        case "ExtraWinCond":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strExtraWinCond = strValue;
                        }
                        break;
                        case "ExtraWinCondDesc":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strExtraWinCondDesc = strValue;
                        }
                        break;
                        case "ExtraLoseCond":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strExtraLoseCond = strValue;
                        }
                        break;
                        case "ExtraLoseCondDesc":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strExtraLoseCondDesc = strValue;
                        }
                        break;
                        // The case label must match the header exactly, including this lowercase
                        // spelling. A header written as CopyLimit is not in keyList, becomes
                        // NODEFINE, and its cells are kept only through cellList.
                        case "copylimit":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strcopylimit = strValue;
                        }
                        break;
                        case "ExtraDropID":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nExtraDropID))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nExtraDropID");
                            }
                        }
                        else
                        {
                            strucItem.m_nExtraDropID = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "ExtraRule":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strExtraRule = strValue;
                        }
                        break;
                        case "ThreeStarReward":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strThreeStarReward = strValue;
                        }
                        break;
                        case "ProgressReward":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strProgressReward = strValue;
                        }
                        break;
                        case "FightScore":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nFightScore))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFightScore");
                            }
                        }
                        else
                        {
                            strucItem.m_nFightScore = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "FightSuppress_MonsterToHero":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strFightSuppress_MonsterToHero = strValue;
                        }
                        break;
                        case "FightSuppress_HeroToMonster":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strFightSuppress_HeroToMonster = strValue;
                        }
                        break;
                        case "DamageReward":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strDamageReward = strValue;
                        }
                        break;
                        case "BuddyPropExtra":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strBuddyPropExtra = strValue;
                        }
                        break;
                        case "TeamPropExtra":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strTeamPropExtra = strValue;
                        }
                        break;
                        case "IconPosition":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strIconPosition = strValue;
                        }
                        break;
                        case "LevelScore":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strLevelScore = strValue;
                        }
                        break;
                        case "ImmediatePick":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nImmediatePick))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nImmediatePick");
                            }
                        }
                        else
                        {
                            strucItem.m_nImmediatePick = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "CopyAndSceneType":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nCopyAndSceneType))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCopyAndSceneType");
                            }
                        }
                        else
                        {
                            strucItem.m_nCopyAndSceneType = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "IsForceGuide":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strIsForceGuide = strValue;
                        }
                        break;
                        case "BossHurtReward":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strBossHurtReward = strValue;
                        }
                        break;
                        case "CBGReward":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strCBGReward = strValue;
                        }
                        break;
                        case "PeachMonsCount":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nPeachMonsCount))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPeachMonsCount");
                            }
                        }
                        else
                        {
                            strucItem.m_nPeachMonsCount = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "ExtraKilledReward":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strExtraKilledReward = strValue;
                        }
                        break;
                        case "ForbidSkill":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strForbidSkill = strValue;
                        }
                        break;
                        case "ForbidGateItem":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nForbidGateItem))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nForbidGateItem");
                            }
                        }
                        else
                        {
                            strucItem.m_nForbidGateItem = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "CopyOverNotMove":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nCopyOverNotMove))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCopyOverNotMove");
                            }
                        }
                        else
                        {
                            strucItem.m_nCopyOverNotMove = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "GradeScore":
                        if(astrIndex.Length > nColId)
                        {
                            strucItem.m_strGradeScore = strValue;
                        }
                        break;
                        case "FaBao":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nFaBao))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFaBao");
                            }
                        }
                        else
                        {
                            strucItem.m_nFaBao = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        case "SceneManagerBuddyId":
                        if (strValue.Length > 0)
                        {
                            if (!int.TryParse(strValue, out strucItem.m_nSceneManagerBuddyId))
                            {
                            if (!string.IsNullOrEmpty(strValue))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSceneManagerBuddyId");
                            }
                        }
                        else
                        {
                            strucItem.m_nSceneManagerBuddyId = 0;
                            List<int> cols;
                            if (spaceList.TryGetValue(strucItem, out cols))
                            {
                            cols.Add(nColId);
                            }
                            else
                            {
                            cols = new List<int>();
                            cols.Add(nColId);
                            spaceList.Add(strucItem, cols);
                            }
                        }
                        break;
                        // The whole split row is stored, not only this cell, and the same array is
                        // stored again for each unknown column of the row. SaveToFile later takes
                        // the cell at each NODEFINE position from it. For example, a header of x,
                        // CopyID, y with the row a, 7, b stores [a, 7, b], and the save writes a
                        // and b back at positions 0 and 2.
                        case "NODEFINE":
                        cellList[strucItem] = astr;
                        break;
                    };
                }
                // The row is added only after all its cells are read, under the parsed CopyID. A
                // repeated ID ends the load with false at that row. Rows added before it stay in
                // m_hTblCopy, and later rows are never read.
                if (!_AddItem(strucItem.m_nCopyID, strucItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The line count includes the first line, the header and any blank lines. The column
            // count is the size of keyList, not the header width, so it does not reflect NODEFINE
            // columns.
            LSLog.Log(LSLogTag.Tbl,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));


            // The buffered bytes are dropped here and on a failed load, so the next LoadFromFile
            // reads from disk unless PreLoadFileBundle runs again.
            textBytes = null;
            // Parse errors in single cells do not change this result; only a missing buffer or a
            // repeated ID makes the load return false.
            return true;
		}


        /// <summary>
        /// Rebuilds the text from the loaded rows and overwrites filePath. The first two lines come
        /// back unchanged, and each row in m_hTblCopy is written in the column order of the loaded
        /// header. Blank lines, cells past the header width, and rows after a repeated ID are not
        /// written.
        /// </summary>
        public void SaveToFile()
        {
            // Nothing is written until a load has set filePath by reading from disk. A table that
            // was only ever loaded from preloaded bytes cannot be saved this way.
            if (string.IsNullOrEmpty(filePath)) return;

            sb = new StringBuilder();
            // AppendLine ends these two lines with Environment.NewLine, while every data row below
            // ends with an explicit \r\n. On a platform whose newline is \n, the saved file mixes
            // both line endings.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows come out in the dictionary's enumeration order. _AddItem rebuilds the
            // dictionary by inserting keys in ascending order, and the save relies on enumeration
            // following that order. For example, IDs stored in the file as 3, 1, 2 are written as
            // 1, 2, 3.
            foreach (var strucItem in m_hTblCopy)
            {
               var  value = strucItem.Value;
               List<int> cols;
               // spaceCol records whether this row had any empty numeric cell. cols is read only
               // when spaceCol is true, so rows without blanks skip the list lookups.
               bool spaceCol = spaceList.TryGetValue(value, out cols);

               // The loop runs over every known column index, not over keyList. Unknown header
               // columns appear as NODEFINE and are written from the cells kept at load, so their
               // original contents are kept.
               for (int nColId = 0, len = anIndex.Count; nColId < len; ++nColId)
               {
                    // A column recorded as blank at load gets only its separator, so an empty cell
                    // stays empty instead of becoming 0. For the last column, that separator is
                    // the row end.
                    if (spaceCol == true && cols.Contains((int)nColId))
                    {
                        sb.Append(nColId < anIndex.Count - 1 ? "\t" : "\r\n");
                        continue;
                    }
                    // Each case appends the field that belongs to this column. A name that appears
                    // twice in the header writes the same field in both positions.
                    switch (anIndex[nColId])
                    {
                        // CopyID is written from the row's field, not from the dictionary key it
                        // is stored under.
                        case "CopyID":
                        sb.Append(value.m_nCopyID.ToString());
                        break;
                        case "Name":
                        // Text fields filled by the load hold the original cells, so an unedited
                        // row writes back the same text in these columns.
                        sb.Append(value.m_strName.ToString());
                        break;
                        case "LanguageTitle":
                        sb.Append(value.m_strLanguageTitle.ToString());
                        break;
                        case "LanguageTitle_Note":
                        sb.Append(value.m_strLanguageTitle_Note.ToString());
                        break;
                        case "Description":
                        sb.Append(value.m_strDescription.ToString());
                        break;
                        case "TypeID":
                        sb.Append(value.m_nTypeID.ToString());
                        break;
                        case "Index":
                        sb.Append(value.m_strIndex.ToString());
                        break;
                        case "ShowSmallMap":
                        sb.Append(value.m_nShowSmallMap.ToString());
                        break;
                        case "FirstRoom":
                        sb.Append(value.m_nFirstRoom.ToString());
                        break;
                        case "AllRoom":
                        sb.Append(value.m_strAllRoom.ToString());
                        break;
                        case "NormalAttackParam":
                        // Doubles are written with the current culture's default number format. A
                        // cell loaded as 2.0 comes back as 2, and the decimal separator follows
                        // the culture of the saving process.
                        sb.Append(value.m_dNormalAttackParam.ToString());
                        break;
                        case "NormalDefenseParam":
                        sb.Append(value.m_dNormalDefenseParam.ToString());
                        break;
                        case "HPParam":
                        sb.Append(value.m_dHPParam.ToString());
                        break;
                        case "BaojiLevelParam":
                        sb.Append(value.m_dBaojiLevelParam.ToString());
                        break;
                        case "RenxingLevelParam":
                        sb.Append(value.m_dRenxingLevelParam.ToString());
                        break;
                        case "MingzhongLevelParam":
                        sb.Append(value.m_dMingzhongLevelParam.ToString());
                        break;
                        case "ShanbiLevelParam":
                        sb.Append(value.m_dShanbiLevelParam.ToString());
                        break;
                        case "BaojiHurtParam":
                        sb.Append(value.m_dBaojiHurtParam.ToString());
                        break;
                        case "BaojiHurtIgnoreParam":
                        sb.Append(value.m_dBaojiHurtIgnoreParam.ToString());
                        break;
                        case "DefinitelyHurtParam":
                        sb.Append(value.m_dDefinitelyHurtParam.ToString());
                        break;
                        case "DefinitelyHurtIgnoreParam":
                        sb.Append(value.m_dDefinitelyHurtIgnoreParam.ToString());
                        break;
                        case "TwoLevelParam":
                        sb.Append(value.m_dTwoLevelParam.ToString());
                        break;
                        case "AdvantageAttrHurtParam":
                        // Integer fields write their plain decimal value, so a cell loaded as +7
                        // or 007 comes back as 7.
                        sb.Append(value.m_nAdvantageAttrHurtParam.ToString());
                        break;
                        case "OtherAttrHurtParam":
                        sb.Append(value.m_nOtherAttrHurtParam.ToString());
                        break;
                        case "WeakAttrHurtParam":
                        sb.Append(value.m_nWeakAttrHurtParam.ToString());
                        break;
                        case "AdvantageAttrDefenceParam":
                        sb.Append(value.m_nAdvantageAttrDefenceParam.ToString());
                        break;
                        case "OtherAttrDefenceParam":
                        sb.Append(value.m_nOtherAttrDefenceParam.ToString());
                        break;
                        case "WeakAttrDefenceParam":
                        sb.Append(value.m_nWeakAttrDefenceParam.ToString());
                        break;
                        case "AdvantageAttrHurtRateParam":
                        sb.Append(value.m_nAdvantageAttrHurtRateParam.ToString());
                        break;
                        case "OtherAttrHurtRateParam":
                        sb.Append(value.m_nOtherAttrHurtRateParam.ToString());
                        break;
                        case "WeakAttrHurtRateParam":
                        sb.Append(value.m_nWeakAttrHurtRateParam.ToString());
                        break;
                        case "AdvantageAttrIgnoreRateParam":
                        sb.Append(value.m_nAdvantageAttrIgnoreRateParam.ToString());
                        break;
                        case "OtherAttrIgnoreRateParam":
                        sb.Append(value.m_nOtherAttrIgnoreRateParam.ToString());
                        break;
                        case "WeakAttrIgnoreRateParam":
                        sb.Append(value.m_nWeakAttrIgnoreRateParam.ToString());
                        break;
                        case "BuffID":
                        sb.Append(value.m_strBuffID.ToString());
                        break;
                        case "LevelReq":
                        sb.Append(value.m_nLevelReq.ToString());
                        break;
                        case "TaskReq":
                        sb.Append(value.m_nTaskReq.ToString());
                        break;
                        case "ThewReq":
                        sb.Append(value.m_nThewReq.ToString());
                        break;
                        case "VigorReq":
                        sb.Append(value.m_nVigorReq.ToString());
                        break;
                        case "ItemReq":
                        sb.Append(value.m_strItemReq.ToString());
                        break;
                        case "GoldReq":
                        sb.Append(value.m_nGoldReq.ToString());
                        break;
                        case "YBReq":
                        sb.Append(value.m_nYBReq.ToString());
                        break;
                        case "FightBuff":
                        sb.Append(value.m_nFightBuff.ToString());
                        break;
                        case "Visible":
                        sb.Append(value.m_strVisible.ToString());
                        break;
                        case "StageClearBonus":
                        sb.Append(value.m_strStageClearBonus.ToString());
                        break;
                        case "Team":
                        sb.Append(value.m_nTeam.ToString());
                        break;
                        case "FirstStageClearBonus":
                        sb.Append(value.m_strFirstStageClearBonus.ToString());
                        break;
                        case "TeamBonusType":
                        sb.Append(value.m_nTeamBonusType.ToString());
                        break;
                        case "TeamBonus":
                        sb.Append(value.m_strTeamBonus.ToString());
                        break;
                        case "PassTime":
                        sb.Append(value.m_nPassTime.ToString());
                        break;
                        case "PassHits":
                        sb.Append(value.m_nPassHits.ToString());
                        break;
                        case "FirstFreePrize":
                        sb.Append(value.m_strFirstFreePrize.ToString());
                        break;
                        case "FirstFreeShowPrize":
                        sb.Append(value.m_strFirstFreeShowPrize.ToString());
                        break;
                        case "BattleMax":
                        sb.Append(value.m_nBattleMax.ToString());
                        break;
                        case "BuyBattleTimes":
                        sb.Append(value.m_nBuyBattleTimes.ToString());
                        break;
                        case "CanWipeout":
                        sb.Append(value.m_nCanWipeout.ToString());
                        break;
                        case "WipeoutNeedStar":
                        sb.Append(value.m_nWipeoutNeedStar.ToString());
                        break;
                        case "WipeoutNeedPassCopy":
                        sb.Append(value.m_nWipeoutNeedPassCopy.ToString());
                        break;
                        case "WipeoutDropID":
                        sb.Append(value.m_strWipeoutDropID.ToString());
                        break;
                        case "ShowPrize":
                        sb.Append(value.m_strShowPrize.ToString());
                        break;
                        case "ResetCost":
                        sb.Append(value.m_nResetCost.ToString());
                        break;
                        case "NextCopy":
                        sb.Append(value.m_nNextCopy.ToString());
                        break;
                        case "ShopScore":
                        sb.Append(value.m_nShopScore.ToString());
                        break;
                        case "HelpShopScore":
                        sb.Append(value.m_nHelpShopScore.ToString());
                        break;
                        case "TeamScore":
                        sb.Append(value.m_nTeamScore.ToString());
                        break;
                        case "Star":
                        sb.Append(value.m_strStar.ToString());
                        break;
                        case "ExtraWinCond":
                        sb.Append(value.m_strExtraWinCond.ToString());
                        break;
                        case "ExtraWinCondDesc":
                        sb.Append(value.m_strExtraWinCondDesc.ToString());
                        break;
                        case "ExtraLoseCond":
                        sb.Append(value.m_strExtraLoseCond.ToString());
                        break;
                        case "ExtraLoseCondDesc":
                        sb.Append(value.m_strExtraLoseCondDesc.ToString());
                        break;
                        case "copylimit":
                        sb.Append(value.m_strcopylimit.ToString());
                        break;
                        case "ExtraDropID":
                        sb.Append(value.m_nExtraDropID.ToString());
                        break;
                        case "ExtraRule":
                        sb.Append(value.m_strExtraRule.ToString());
                        break;
                        case "ThreeStarReward":
                        sb.Append(value.m_strThreeStarReward.ToString());
                        break;
                        case "ProgressReward":
                        sb.Append(value.m_strProgressReward.ToString());
                        break;
                        case "FightScore":
                        sb.Append(value.m_nFightScore.ToString());
                        break;
                        case "FightSuppress_MonsterToHero":
                        sb.Append(value.m_strFightSuppress_MonsterToHero.ToString());
                        break;
                        case "FightSuppress_HeroToMonster":
                        sb.Append(value.m_strFightSuppress_HeroToMonster.ToString());
                        break;
                        case "DamageReward":
                        sb.Append(value.m_strDamageReward.ToString());
                        break;
                        case "BuddyPropExtra":
                        sb.Append(value.m_strBuddyPropExtra.ToString());
                        break;
                        case "TeamPropExtra":
                        sb.Append(value.m_strTeamPropExtra.ToString());
                        break;
                        case "IconPosition":
                        sb.Append(value.m_strIconPosition.ToString());
                        break;
                        case "LevelScore":
                        sb.Append(value.m_strLevelScore.ToString());
                        break;
                        case "ImmediatePick":
                        sb.Append(value.m_nImmediatePick.ToString());
                        break;
                        case "CopyAndSceneType":
                        sb.Append(value.m_nCopyAndSceneType.ToString());
                        break;
                        case "IsForceGuide":
                        sb.Append(value.m_strIsForceGuide.ToString());
                        break;
                        case "BossHurtReward":
                        sb.Append(value.m_strBossHurtReward.ToString());
                        break;
                        case "CBGReward":
                        sb.Append(value.m_strCBGReward.ToString());
                        break;
                        case "PeachMonsCount":
                        sb.Append(value.m_nPeachMonsCount.ToString());
                        break;
                        case "ExtraKilledReward":
                        sb.Append(value.m_strExtraKilledReward.ToString());
                        break;
                        case "ForbidSkill":
                        sb.Append(value.m_strForbidSkill.ToString());
                        break;
                        case "ForbidGateItem":
                        sb.Append(value.m_nForbidGateItem.ToString());
                        break;
                        case "CopyOverNotMove":
                        sb.Append(value.m_nCopyOverNotMove.ToString());
                        break;
                        case "GradeScore":
                        sb.Append(value.m_strGradeScore.ToString());
                        break;
                        case "FaBao":
                        sb.Append(value.m_nFaBao.ToString());
                        break;
                        case "SceneManagerBuddyId":
                        sb.Append(value.m_nSceneManagerBuddyId.ToString());
                        break;
                        // Unknown columns write the cell at the same position from the row's kept
                        // array. Nothing is written when the row has no kept array, which happens
                        // when it was too short to reach a NODEFINE column, or when the array is
                        // shorter than this position.
                        case "NODEFINE":
                        string[] cells;
                        if (cellList.TryGetValue(value, out cells) && nColId < cells.Length) sb.Append(cells[nColId]);
                        break;
                    }
                    // Every value is followed by a tab, except the last column, which ends the row
                    // with \r\n. Blank columns take the same separators above, so every written
                    // row has exactly the header's number of cells.
                    if (nColId < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Resetting the attributes lets a read-only file be overwritten. When no file exists,
            // the writer below creates it.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Encoding.Unicode writes UTF-16 little-endian with a byte order mark, whatever
            // encoding the file had before. LoadFromFile's reader detects that mark, so the saved
            // file loads back. Passing false for append replaces the whole file.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

		//Get
		public StrucCTblCopy Get (int nCopyID)
		{                
			// Returns the row for the ID, or null when there is none. _AddItem relies on that null
			// to tell a new ID from a repeated one.
			if (m_hTblCopy.ContainsKey(nCopyID)) return m_hTblCopy[nCopyID];else return null;
		}

		// Add a struct
		public bool _AddItem(int nCopyID, StrucCTblCopy poItem)
		{
			// The first row with an ID wins. A later row with the same ID is rejected without
			// replacing it, and the caller ends the load.
			if (Get(nCopyID) != null)
			{
				// The ID is cast to uint for the message, so a negative ID such as -1 is reported
				// as 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nCopyID {1} repeat",m_strFile, (uint)nCopyID));
				return false;
			}
			// After the add, the whole dictionary is rebuilt in key order. Every add copies and
			// sorts all keys loaded so far, so the work of a load grows faster than the number of
			// rows.
			m_hTblCopy.Add(nCopyID, poItem);

			var sortedDict = new Dictionary<int, StrucCTblCopy>();

			var keys = m_hTblCopy.Keys.ToArray ()
				.ToList();
					
			// Sorting ints gives ascending numeric order. For example, IDs 10, 9 and 100 end up as
			// 9, 10, 100, with any negative IDs first.
			keys.Sort();
			foreach (var itemKey in keys)
			{
				sortedDict.Add(itemKey, m_hTblCopy[itemKey]);

			}	
			// The old dictionary is emptied before the field is switched to the sorted copy. Any
			// reference to m_hTblCopy taken before this add now sees no rows, while the field
			// shows all of them.
			m_hTblCopy.Clear();	
			m_hTblCopy = sortedDict;

			// True means the row is stored under its ID. LoadFromFile treats false as a failed
			// load and stops reading rows.
			return true;
		}
	};
}
