/*
 * Loads a tab-separated table into groups of rows keyed by an integer DifficultyID, and can write
 * the loaded data back to its text file. The bytes come from one of two places: PreLoadFileBundle
 * stores them for the next LoadFromFile, or LoadFromFile reads them from disk itself, and only the
 * disk read sets the path that SaveToFile needs. LoadFromFile treats the first line as a comment
 * row, the second as column names and the rest as data, mapping each column position to a name
 * through anIndex. A row with a zero DifficultyID joins the group of the last keyed row. The
 * positions of each row's blank cells and the cells of its unknown columns are recorded so that
 * SaveToFile can rebuild the same layout, which means SaveToFile depends on state left by
 * LoadFromFile.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;
namespace Tableload 
{
	/// <summary>
	/// Each instance holds its own table state, but m_nLastKey and m_strFile are static and so are
	/// shared by every instance; a load on one instance resets m_nLastKey for all of them.
	/// </summary>
	public class CTblFightMakeEntityAttr 
	{
        /// <summary>
        /// Set only when LoadFromFile reads from disk, not when it parses preloaded bundle bytes.
        /// SaveToFile returns at once when this is null or an empty string.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line read, the two header lines first, whitespace-only lines included;
        /// LoadFromFile parses data from index 2 and SaveToFile copies indices 0 and 1 verbatim, so
        /// SaveToFile needs a load to have filled this list.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Public buffer rebuilt by each SaveToFile call; after a save it still holds the full text
        /// that was written.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Raw table bytes waiting to be parsed. PreLoadFileBundle fills it, LoadFromFile uses it
        /// instead of reading disk when it is set, and after LoadFromFile returns it is null again,
        /// so each set of bytes is parsed once.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Starts an asynchronous bundle load and keeps the bytes for a later LoadFromFile call;
        /// nothing is parsed here. LoadFromFile has to run after the callback fires, otherwise
        /// textBytes may still be null and the load reads from disk instead. The callback receives
        /// m_strFile itself, not the name with the area substituted.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // The "$area$" placeholder is replaced with the area argument; the initial value of
            // m_strFile does not contain it, so with that value the name passes through unchanged.
            var fileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
            {
                // Stored only; a second preload before the next load replaces these bytes.
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Rebuilds the whole table and returns false when no bytes are available or when _AddItem
        /// rejects a row; in the second case the rows added before it stay in
        /// m_hTblFightMakeEntityAttr. Cell parse errors and a changed header are only logged and do
        /// not fail the load.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            #region 清理
            // All per-load state is cleared first, so a reload does not mix old groups, blank-cell
            // records, stored cells or column mappings with new ones; m_nLastKey is reset so the
            // first data row cannot join a group left from an earlier load.
            m_hTblFightMakeEntityAttr.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            #endregion
            #region 加载
			string fileName = m_strFile.Replace("$area$",area);
            // Disk is read only when no preloaded bytes are waiting; a load from bundle bytes
            // leaves filePath with whatever value an earlier disk load gave it.
            if (textBytes == null) {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Substring(9) drops the first nine characters of the name, which for the initial
                // m_strFile is the "gamedata/" prefix: with path "root/" the result is
                // "root/tbdata/table/fight_make_entityattr.txt". The name must be at least nine
                // characters long or Substring throws.
                filePath = path + fileName.Substring(9) + ".txt";
			}

            // Reached when the disk read also produced nothing; the table stays empty after the
            // clearing above.
            if (textBytes == null)
                return false;

            // StreamReader detects a byte-order mark by default and otherwise reads UTF-8, so it
            // also reads the UTF-16 file that SaveToFile writes.
            Stream oStream = new MemoryStream(textBytes);
            StreamReader oReader = new StreamReader(oStream);
            // The first line is the comment row, kept only so SaveToFile can copy it back.
            string strLine = oReader.ReadLine();
            oVecLines.Add(strLine);
            // Reading ends at the first null from ReadLine, which is the end of the bytes.
            while (strLine != null)
            {
                strLine = oReader.ReadLine();
                // Whitespace-only lines are reported and kept, but skipped as data rows below.
                // The count is taken before the line is added, so Count + 1 is the 1-based file
                // line number.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            oReader.Close();
			#endregion
            #region 解析数据
			// 检查配置归属列
            string [] arrIndex = oVecLines[1].Split( '\t' );
			// Column order does not matter, because each position is mapped by name in the loop
			// below; only the count is compared here, and the load goes on either way.
			if ( arrIndex.Length != keyList.Count )
            {
				// Logged under the table tag as a notice, not as an error.
				LSLog.Log(LSLogTag.Table,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

            // Builds anIndex so that later code finds a cell's meaning by its position: for a
            // header "DifficultyID\tLevel\tNote", position 0 maps to "DifficultyID", 1 to "Level",
            // and 2 to "NODEFINE" because Note is not in keyList.
            for ( uint i = 0 ; i < arrIndex.Length ; ++i)
			{
				string strIndex = arrIndex[i];
				// A column whose name is not in keyList is mapped to "NODEFINE". Its cells are
				// then kept on load and written back on save.
				if ( !keyList.Contains(strIndex) )
				{
					LSLog.Log(LSLogTag.Table,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile,arrIndex[i]));
					strIndex = "NODEFINE";
				}

                // anIndex is cleared at the start of each load, so each position is added once.
                if ( anIndex.ContainsKey( (int)i ) )
				{
					anIndex[ (int)i ] = strIndex ;
				}
				else
				{
					anIndex.Add((int)i, strIndex);
				}
			}

            // 填充数据
            for (uint k = 2; k < oVecLines.Count; ++k)
            {
                // Whitespace-only lines, already reported while reading, produce no item and are
                // not written back by SaveToFile.
                if (string.IsNullOrEmpty(oVecLines[ (int)k ].Trim())) continue;
                // Cells are matched to columns by position only; a row shorter than the header
                // leaves the missing fields as the new item holds them and records no blanks for
                // them.
                string [] arrString = oVecLines[ (int)k ].Split( '\t' );
                // One item per data row; the same item is also the key under which spaceList and
                // cellList record this row's blank cells and unknown-column cells.
                StrucCTblFightMakeEntityAttr oItem = new StrucCTblFightMakeEntityAttr();

                // iCol is the cell's position in the row and is used as the key into anIndex and
                // as the value stored in spaceList and read from cellList arrays.
                int iCol = 0;
                for (int size = arrString.Length; iCol < size; iCol++)
                {
                    var str = arrString[ iCol ];
                    // Cells beyond the last header column have no name in anIndex and are dropped.
                    if ( iCol > anIndex.Count - 1)
                    {
                        continue;
                    }

                    // Every integer column follows one pattern. A non-empty cell is parsed, and a
                    // failed parse is logged and leaves the field at 0, as int.TryParse does. An
                    // empty cell sets the field to 0 and adds the column position to this row's
                    // list in spaceList. Only the empty case is restored as blank by SaveToFile,
                    // so a cell that failed to parse is written back as 0.
                    switch ( anIndex[ iCol ] )
                    {
                        case "DifficultyID":
                            // An empty DifficultyID gives 0, which _AddItem treats as a
                            // continuation of the previous group.
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nDifficultyID ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nDifficultyID");
                                }
                            }
                            else
                            {
											// Recording position iCol lets SaveToFile write this
											// cell blank again, which keeps the continuation-row
											// layout of the source file.
											oItem.m_nDifficultyID = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        // Level and each integer column after it use the same pattern as
                        // DifficultyID, but a 0 in these columns is stored as is and has no effect
                        // on grouping.
                        case "Level":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nLevel ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nLevel");
                                }
                            }
                            else
                            {
											oItem.m_nLevel = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "NormalAttack":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nNormalAttack ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nNormalAttack");
                                }
                            }
                            else
                            {
											oItem.m_nNormalAttack = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "NormalDefence":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nNormalDefence ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nNormalDefence");
                                }
                            }
                            else
                            {
											oItem.m_nNormalDefence = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "Life":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nLife ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nLife");
                                }
                            }
                            else
                            {
											oItem.m_nLife = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "BaojiLevel":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nBaojiLevel ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nBaojiLevel");
                                }
                            }
                            else
                            {
											oItem.m_nBaojiLevel = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "RenxingLevel":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nRenxingLevel ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nRenxingLevel");
                                }
                            }
                            else
                            {
											oItem.m_nRenxingLevel = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "MingzhongLevel":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nMingzhongLevel ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nMingzhongLevel");
                                }
                            }
                            else
                            {
											oItem.m_nMingzhongLevel = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "ShanbiLevel":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nShanbiLevel ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nShanbiLevel");
                                }
                            }
                            else
                            {
											oItem.m_nShanbiLevel = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "BaojiHurt":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nBaojiHurt ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nBaojiHurt");
                                }
                            }
                            else
                            {
											oItem.m_nBaojiHurt = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "BaojiHurtIgnore":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nBaojiHurtIgnore ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nBaojiHurtIgnore");
                                }
                            }
                            else
                            {
											oItem.m_nBaojiHurtIgnore = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "DefinitelyHurt":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nDefinitelyHurt ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nDefinitelyHurt");
                                }
                            }
                            else
                            {
											oItem.m_nDefinitelyHurt = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "DefinitelyHurtIgnore":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nDefinitelyHurtIgnore ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nDefinitelyHurtIgnore");
                                }
                            }
                            else
                            {
											oItem.m_nDefinitelyHurtIgnore = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "BaojiRate":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nBaojiRate ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nBaojiRate");
                                }
                            }
                            else
                            {
											oItem.m_nBaojiRate = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "RenxingRate":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nRenxingRate ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nRenxingRate");
                                }
                            }
                            else
                            {
											oItem.m_nRenxingRate = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "MingzhongRate":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nMingzhongRate ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nMingzhongRate");
                                }
                            }
                            else
                            {
											oItem.m_nMingzhongRate = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "ShanbiRate":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nShanbiRate ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nShanbiRate");
                                }
                            }
                            else
                            {
											oItem.m_nShanbiRate = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "BaojiHurtRate":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nBaojiHurtRate ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nBaojiHurtRate");
                                }
                            }
                            else
                            {
											oItem.m_nBaojiHurtRate = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "BaojiIgnoreRate":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nBaojiIgnoreRate ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nBaojiIgnoreRate");
                                }
                            }
                            else
                            {
											oItem.m_nBaojiIgnoreRate = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "AdvantageAttrHurt":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nAdvantageAttrHurt ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nAdvantageAttrHurt");
                                }
                            }
                            else
                            {
											oItem.m_nAdvantageAttrHurt = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "OtherAttrHurt":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nOtherAttrHurt ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nOtherAttrHurt");
                                }
                            }
                            else
                            {
											oItem.m_nOtherAttrHurt = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "WeakAttrHurt":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nWeakAttrHurt ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nWeakAttrHurt");
                                }
                            }
                            else
                            {
											oItem.m_nWeakAttrHurt = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "AdvantageAttrDefence":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nAdvantageAttrDefence ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nAdvantageAttrDefence");
                                }
                            }
                            else
                            {
											oItem.m_nAdvantageAttrDefence = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "OtherAttrDefence":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nOtherAttrDefence ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nOtherAttrDefence");
                                }
                            }
                            else
                            {
											oItem.m_nOtherAttrDefence = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "WeakAttrDefence":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nWeakAttrDefence ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nWeakAttrDefence");
                                }
                            }
                            else
                            {
											oItem.m_nWeakAttrDefence = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "AdvantageAttrHurtRate":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nAdvantageAttrHurtRate ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nAdvantageAttrHurtRate");
                                }
                            }
                            else
                            {
											oItem.m_nAdvantageAttrHurtRate = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "OtherAttrHurtRate":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nOtherAttrHurtRate ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nOtherAttrHurtRate");
                                }
                            }
                            else
                            {
											oItem.m_nOtherAttrHurtRate = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "WeakAttrHurtRate":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nWeakAttrHurtRate ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nWeakAttrHurtRate");
                                }
                            }
                            else
                            {
											oItem.m_nWeakAttrHurtRate = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "AdvantageAttrIgnoreRate":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nAdvantageAttrIgnoreRate ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nAdvantageAttrIgnoreRate");
                                }
                            }
                            else
                            {
											oItem.m_nAdvantageAttrIgnoreRate = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "OtherAttrIgnoreRate":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nOtherAttrIgnoreRate ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nOtherAttrIgnoreRate");
                                }
                            }
                            else
                            {
											oItem.m_nOtherAttrIgnoreRate = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        case "WeakAttrIgnoreRate":
                            if (str.Length > 0)
                            {
                                if (int.TryParse(str, out oItem.m_nWeakAttrIgnoreRate ) == false &&
                                    !string.IsNullOrEmpty(str))
                                {
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, k + 1, "nWeakAttrIgnoreRate");
                                }
                            }
                            else
                            {
											oItem.m_nWeakAttrIgnoreRate = 0;
											List <int> index;
											if (spaceList.TryGetValue(oItem,out index))
											{
												index.Add(iCol);
											}
											else
											{
												index = new List <int>();
												index.Add(iCol);
												spaceList.Add(oItem,index);
											}

                            }	
                        break;
                        // Stored as raw text with no parsing, so any content is accepted; an empty
                        // cell stays an empty string and is not added to spaceList, yet SaveToFile
                        // still writes it back empty.
                        case "RunningHeroWipeoutCutBlood":
                            if( arrIndex.Length > iCol ) {
                                oItem.m_strRunningHeroWipeoutCutBlood = str;
                            }
                        break;
                        //加载未定义字段会列出警告
                        case "NODEFINE":                        
                            // The whole row's cell array is stored, not just this cell, and any
                            // later NODEFINE column in the same row stores the same array again;
                            // SaveToFile picks cells out of it by column position.
                            cellList[oItem] = arrString;
                        break;
                    }
                }

                // The row's key decides its group: a non-zero DifficultyID must be new and starts
                // a group, while 0, from a blank cell, a literal 0 or a failed parse, joins the
                // group of m_nLastKey. A rejection ends the whole load.
                if (_AddItem(oItem.m_nDifficultyID, oItem) == false)
                {
                    // Cleared so that a failed load does not leave these bytes to be parsed again
                    // by the next LoadFromFile.
                    textBytes = null;
                    return false;
                }
            }

            // The line count includes the two header lines and any blank lines, and the column
            // count is keyList's size, not the file's.
            LSLog.Log(LSLogTag.Table,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count)); 
            #endregion
            // Consumed: the next LoadFromFile reads from disk unless PreLoadFileBundle supplies
            // new bytes first.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rewrites the source text file from the current groups: the first two loaded lines are
        /// copied back, and each item becomes one line of exactly anIndex.Count tab-separated
        /// cells. Items added to m_hTblFightMakeEntityAttr after the load are written too, but an
        /// item with no spaceList entry gets no blank cells restored. The first item of each group
        /// is the one that carries the key.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // Entries 0 and 1 of oVecLines are the comment row and the column-name row; AppendLine
            // adds Environment.NewLine after each, while data rows below end with "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();//原有注释数据
            sb.Append(oVecLines[1]);
            sb.AppendLine();//原有key数据

            // The order of groups in the output follows the dictionary's enumeration order, and
            // items keep their list order within a group.
            foreach (KeyValuePair <int, List<StrucCTblFightMakeEntityAttr>> item in this.m_hTblFightMakeEntityAttr)
            {
                for (int i = 0; i < item.Value.Count; i++)
                {
                    // i is the item's position within its group: i == 0 is the row that carried
                    // the key in the file, and later positions are continuation rows.
                    StrucCTblFightMakeEntityAttr oItem = item.Value[i];                             
                    List <int> index ;
                    // Only items parsed by LoadFromFile with at least one empty cell have an entry
                    // here; for every other item each column is written from its fields.
                    bool exist = spaceList.TryGetValue(oItem,out index);
                    // Columns follow the loaded header's order, not keyList's, so the written
                    // cells line up with the header line copied above.
                    for (int j = 0; j < anIndex.Count; j++)
                    {
                        // A cell that was empty in the source is written empty again, except
                        // position 0 of a group's first item, which always goes through the
                        // switch. Example: for a continuation item (i = 1) whose DifficultyID and
                        // Life cells were blank, both cells come out empty and the rest carry its
                        // values.
                        if (((i != 0 || j != 0) && exist == true && index.Contains(j) == true))
                        {
                            sb.Append("");
                        }
                        else
                        {
                           switch (anIndex[j])
                            {
                                case "DifficultyID":
                                // The key is written only on the first item of a group;
                                // continuation items get an empty cell, which LoadFromFile reads
                                // back as 0 and so files them under the same key again.
                                if (i == 0)
                                    sb.Append(oItem.m_nDifficultyID);
                                else
                                    sb.Append("");
                                break;     
                                case "Level":
                                // The remaining integer columns are written as plain decimal
                                // numbers from the item's fields.
                                sb.Append(oItem.m_nLevel);
                                break;     
                                case "NormalAttack":
                                sb.Append(oItem.m_nNormalAttack);
                                break;     
                                case "NormalDefence":
                                sb.Append(oItem.m_nNormalDefence);
                                break;     
                                case "Life":
                                sb.Append(oItem.m_nLife);
                                break;     
                                case "BaojiLevel":
                                sb.Append(oItem.m_nBaojiLevel);
                                break;     
                                case "RenxingLevel":
                                sb.Append(oItem.m_nRenxingLevel);
                                break;     
                                case "MingzhongLevel":
                                sb.Append(oItem.m_nMingzhongLevel);
                                break;     
                                case "ShanbiLevel":
                                sb.Append(oItem.m_nShanbiLevel);
                                break;     
                                case "BaojiHurt":
                                sb.Append(oItem.m_nBaojiHurt);
                                break;     
                                case "BaojiHurtIgnore":
                                sb.Append(oItem.m_nBaojiHurtIgnore);
                                break;     
                                case "DefinitelyHurt":
                                sb.Append(oItem.m_nDefinitelyHurt);
                                break;     
                                case "DefinitelyHurtIgnore":
                                sb.Append(oItem.m_nDefinitelyHurtIgnore);
                                break;     
                                case "BaojiRate":
                                sb.Append(oItem.m_nBaojiRate);
                                break;     
                                case "RenxingRate":
                                sb.Append(oItem.m_nRenxingRate);
                                break;     
                                case "MingzhongRate":
                                sb.Append(oItem.m_nMingzhongRate);
                                break;     
                                case "ShanbiRate":
                                sb.Append(oItem.m_nShanbiRate);
                                break;     
                                case "BaojiHurtRate":
                                sb.Append(oItem.m_nBaojiHurtRate);
                                break;     
                                case "BaojiIgnoreRate":
                                sb.Append(oItem.m_nBaojiIgnoreRate);
                                break;     
                                case "AdvantageAttrHurt":
                                sb.Append(oItem.m_nAdvantageAttrHurt);
                                break;     
                                case "OtherAttrHurt":
                                sb.Append(oItem.m_nOtherAttrHurt);
                                break;     
                                case "WeakAttrHurt":
                                sb.Append(oItem.m_nWeakAttrHurt);
                                break;     
                                case "AdvantageAttrDefence":
                                sb.Append(oItem.m_nAdvantageAttrDefence);
                                break;     
                                case "OtherAttrDefence":
                                sb.Append(oItem.m_nOtherAttrDefence);
                                break;     
                                case "WeakAttrDefence":
                                sb.Append(oItem.m_nWeakAttrDefence);
                                break;     
                                case "AdvantageAttrHurtRate":
                                sb.Append(oItem.m_nAdvantageAttrHurtRate);
                                break;     
                                case "OtherAttrHurtRate":
                                sb.Append(oItem.m_nOtherAttrHurtRate);
                                break;     
                                case "WeakAttrHurtRate":
                                sb.Append(oItem.m_nWeakAttrHurtRate);
                                break;     
                                case "AdvantageAttrIgnoreRate":
                                sb.Append(oItem.m_nAdvantageAttrIgnoreRate);
                                break;     
                                case "OtherAttrIgnoreRate":
                                sb.Append(oItem.m_nOtherAttrIgnoreRate);
                                break;     
                                case "WeakAttrIgnoreRate":
                                sb.Append(oItem.m_nWeakAttrIgnoreRate);
                                break;     
                                case "RunningHeroWipeoutCutBlood":
                                // Written as the raw text read at load; a value containing a tab
                                // or a line break would split the cell when the file is read back.
                                sb.Append(oItem.m_strRunningHeroWipeoutCutBlood);
                                break;     
                                case "NODEFINE":
                                    string[] cells;
                                    // Writes the cell that sat at the same position in the source
                                    // row; if the item has no stored cells or the stored row was
                                    // shorter, nothing is appended and the cell stays empty.
                                    if (cellList.TryGetValue(oItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                            }
                        }
                        // Tabs separate cells and "\r\n" ends the row, so every row has
                        // anIndex.Count cells even if the source row had more or fewer.
                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            // Clears attributes such as read-only on an existing file so that the overwrite below
            // can open it.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // false overwrites the file, and Encoding.Unicode writes UTF-16 little-endian with a
            // byte-order mark, which the StreamReader in LoadFromFile detects on the next read.
            var writer = new StreamWriter(filePath, false, Encoding.Unicode);
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
		}

        //查找
        public List <StrucCTblFightMakeEntityAttr> Get( int nDifficultyID )
        {
            // Returns the stored list itself, not a copy, so a caller that adds to or removes from
            // it changes the table and what SaveToFile writes; null means no group has this key.
            if (m_hTblFightMakeEntityAttr.ContainsKey(nDifficultyID))
                return m_hTblFightMakeEntityAttr[nDifficultyID];

            return null;
        }

        #region 添加
        /// <summary>
        /// Files an item under its group and returns false to stop the load. Example: rows with
        /// keys 7, 0, 0, 9 give group 7 with three items and group 9 with one. A second row with
        /// key 7 later in the file is a duplicate and fails, and a first row with key 0 fails
        /// because no group exists yet. The method is public, so other callers share m_nLastKey
        /// with the load.
        /// </summary>
        public bool _AddItem(int nDifficultyID, StrucCTblFightMakeEntityAttr poItem)
        {   
            if (nDifficultyID == 0)
            {
                // Continuation rows take the most recently created key, not the largest, and the
                // item's own DifficultyID is overwritten with it, so every item in a group reports
                // the group key.
                nDifficultyID = m_nLastKey;
                if (nDifficultyID == 0)
                {
                    // Happens when the first data row's DifficultyID is blank, 0 or fails to
                    // parse.
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nDifficultyID = nDifficultyID;
                // m_nLastKey is set only after its group is added, so during a load Get returns
                // that group here.
                Get(nDifficultyID).Add(poItem);
                return true;
            }

            // Non-zero keys must be unique across the file, so a group cannot be interrupted by
            // another key and resumed later.
            if (Get(nDifficultyID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nDifficultyID:{1} is repeated!", m_strFile, nDifficultyID));
                return false;
            }

            List<StrucCTblFightMakeEntityAttr> poList = new List<StrucCTblFightMakeEntityAttr>();
            poList.Add(poItem);
            m_hTblFightMakeEntityAttr.Add(nDifficultyID, poList);
            // Only a newly created group moves m_nLastKey; continuation rows leave it unchanged.
            m_nLastKey = nDifficultyID;
            return true;
        }
		#endregion
		
        /// <summary>
        /// Column position to column name, taken from the header row, with unknown names stored as
        /// "NODEFINE"; SaveToFile writes this many cells per row.
        /// </summary>
        private Dictionary<int,string> anIndex = new Dictionary<int,string>();
        /// <summary>
        /// Key to group: the first item is the row that carried the key, and the rest are the
        /// continuation rows that followed it, in file order.
        /// </summary>
        public Dictionary <int, List<StrucCTblFightMakeEntityAttr>> m_hTblFightMakeEntityAttr = new Dictionary <int, List <StrucCTblFightMakeEntityAttr>>();
        	/// <summary>
        	/// For each loaded item, the column positions whose cells were empty in the file, so
        	/// SaveToFile can leave them empty instead of writing 0.
        	/// </summary>
        	private Dictionary <StrucCTblFightMakeEntityAttr,List <int> > spaceList= new Dictionary < StrucCTblFightMakeEntityAttr,List <int> >();
        	/// <summary>
        	/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        	/// </summary>
        	private Dictionary <StrucCTblFightMakeEntityAttr,string[] > cellList= new Dictionary < StrucCTblFightMakeEntityAttr,string[] >();
 
        /// <summary>
        /// Expected column names; only membership and count are used, so a header column is
        /// recognised whatever its position.
        /// </summary>
        public List<string> keyList = new List<string> () {
"DifficultyID",			
"Level",			
"NormalAttack",			
"NormalDefence",			
"Life",			
"BaojiLevel",			
"RenxingLevel",			
"MingzhongLevel",			
"ShanbiLevel",			
"BaojiHurt",			
"BaojiHurtIgnore",			
"DefinitelyHurt",			
"DefinitelyHurtIgnore",			
"BaojiRate",			
"RenxingRate",			
"MingzhongRate",			
"ShanbiRate",			
"BaojiHurtRate",			
"BaojiIgnoreRate",			
"AdvantageAttrHurt",			
"OtherAttrHurt",			
"WeakAttrHurt",			
"AdvantageAttrDefence",			
"OtherAttrDefence",			
"WeakAttrDefence",			
"AdvantageAttrHurtRate",			
"OtherAttrHurtRate",			
"WeakAttrHurtRate",			
"AdvantageAttrIgnoreRate",			
"OtherAttrIgnoreRate",			
"WeakAttrIgnoreRate",			
"RunningHeroWipeoutCutBlood",
		};
        /// <summary>
        /// Template for the table's resource name; PreLoadFileBundle and LoadFromFile replace
        /// "$area$" in it, and it appears in the log messages.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/fight_make_entityattr";

        /// <summary>
        /// Key of the group most recently created; static, so it is shared by all instances and
        /// reset at the start of each LoadFromFile.
        /// </summary>
        public static int m_nLastKey = 0;    
	}
}
