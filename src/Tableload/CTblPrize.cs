/*
 * Loads a tab-separated prize table into lists keyed by PrizeID and can write the edited rows back
 * as text. PreLoadFileBundle may fill textBytes first; otherwise LoadFromFile reads the bytes
 * through tablemgr and also records filePath, which SaveToFile needs. LoadFromFile keeps the first
 * line as-is and maps the second (header) line to column positions in anIndex. It then parses each
 * later row into a StrucCTblPrize and hands it to _AddItem, where a row with PrizeID 0 joins the
 * group of the last row that had a key. SaveToFile reads oVecLines, anIndex, spaceList and
 * cellList from the last LoadFromFile, so it must follow one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload
{
	public class CTblPrize
	{
		/// <summary>
		/// Each PrizeID maps to its group of rows in file order: first the row carrying the key,
		/// then every following row whose PrizeID cell was blank or parsed to 0.
		/// </summary>
		public Dictionary<int,List<StrucCTblPrize>> m_hTblPrize = new Dictionary<int,List<StrucCTblPrize>>();
		/// <summary>
		/// Table path without extension; LoadFromFile replaces any "$area$" token with the area
		/// argument, and the value declared here holds no such token, so it is used unchanged.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/prize";
        /// <summary>
        /// Set only when LoadFromFile reads through LoadTableTxt: path, plus the table path minus
        /// its first 9 characters, plus ".txt". With the default m_strFile and path "data/", that
        /// gives "data/tbdata/table/prize.txt". SaveToFile does nothing while this is null or
        /// empty.
        /// </summary>
        private string filePath;

        /// <summary>
        /// Maps column position in the file header to a known key name, or "NODEFINE" for a column
        /// this class does not know. It is cleared at the start of each load.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each parsed row, the column positions of numeric cells that were empty in the file;
        /// those fields load as 0, and SaveToFile writes the cell back empty instead of "0".
        /// </summary>
        private Dictionary<StrucCTblPrize, List<int>> spaceList = new Dictionary<StrucCTblPrize, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblPrize, string[]> cellList = new Dictionary<StrucCTblPrize, string[]>();
        /// <summary>
        /// Every line read on the last load, whitespace-only ones included; SaveToFile copies index
        /// 0 and the header at index 1 back verbatim, and data rows start at index 2.
        /// </summary>
        private List<string> oVecLines;

        /// <summary>
        /// Header names this class can parse; a header cell not in this list maps to NODEFINE, and
        /// a header whose cell count differs from this list is logged but still loaded.
        /// </summary>
        public List<string> keyList = new List<string> { "PrizeID", "PrizeComment", "Type", "IsChip", "ItemName", "ItemID", "Count", "DropProb", "KeyID"
		};

        /// <summary>
        /// Holds the text built by the last SaveToFile call; each call replaces it.
        /// </summary>
        public System.Text.StringBuilder sb;

        /// <summary>
        /// Bytes waiting to be parsed, filled by PreLoadFileBundle's callback or by LoadFromFile;
        /// LoadFromFile sets it back to null when it finishes or when _AddItem rejects a row, so
        /// each preload feeds at most one load.
        /// </summary>
        private byte[] textBytes = null;
        /// <summary>
        /// Starts an asynchronous bundle load, stores the result in textBytes and then invokes
        /// callback with m_strFile; a later LoadFromFile parses these bytes instead of reading from
        /// path, and filePath is not updated.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var tablefile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(tablefile, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
            
        }

        /// <summary>
        /// Rebuilds all state from scratch and returns false when no bytes are available or
        /// _AddItem rejects a row's key; rows parsed before a rejection stay in m_hTblPrize. The
        /// text needs at least two lines, the second being the tab-separated header.
        /// </summary>
        public bool LoadFromFile(string path="",string area="land")
		{
			m_hTblPrize.Clear();
			anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var tablefile = m_strFile.Replace("$area$", area);
            // Bytes from PreLoadFileBundle take priority; only when none are waiting is the table
            // read synchronously and filePath recorded.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tablefile);
                filePath = path + tablefile.Substring(9) + ".txt";
            }
            if (textBytes == null) return false;

            Stream fileStream = new System.IO.MemoryStream(textBytes);
			StreamReader read = new StreamReader(fileStream);
			// The first line is stored before the loop and the loop appends the rest, so oVecLines
			// mirrors the file line by line; the loop ends on the null that ReadLine returns at
			// end of stream.
			string oLine = read.ReadLine();
			oVecLines.Add(oLine);
			while (oLine != null)
			{
				// Row numbers in the empty-line message are 1-based: with two lines already
				// stored, the line just read is reported as row 3.
				oLine = read.ReadLine();
				// Whitespace-only lines are reported and still kept, but none becomes a row.
				if(oLine!=null && string.IsNullOrEmpty( oLine.Trim()))
						LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);

				if (oLine!=null)
					oVecLines.Add(oLine);
			}
			read.Close();

			// Index 1 is the header; its cell count sets the size of anIndex, so each row is read
			// only up to that many columns.
			string[] tmpKeys = oVecLines[1].Split('\t');
			if (tmpKeys.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			// Header position i becomes key i in anIndex; a header cell not in keyList is stored
			// as NODEFINE so that its data survives a save unparsed.
			for(uint i =0; i < tmpKeys.Length; i++)
			{
				string str = tmpKeys[i];
				if(!keyList.Contains(str))
				{
					LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile,tmpKeys[i]));
					str =  "NODEFINE";
				}
				if(anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] =  str;
				}
				else
				{
					anIndex.Add((int)i, str);
				}
			}

			// Data starts at index 2; whitespace-only lines are skipped here but still counted, so
			// i + 1 in the error messages stays the file's 1-based line number.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] items = oVecLines[(int)i].Split('\t');
				// A fresh item for each row; fields whose column is missing from the header or
				// from a short row keep their initial values.
				StrucCTblPrize poItem = new StrucCTblPrize();

				for (int j = 0, m = items.Length; j < m; j++)
				{
					string colunm = items[j];

                    // Cells past the last header column are ignored.
                    if (j > anIndex.Count - 1)
                    {
                        break;
                    }
                    switch (anIndex[j])
					{
                        case "PrizeID":
                            {

                                // A numeric cell has three outcomes: text that parses sets the
                                // field; non-empty text that fails is logged and leaves 0, because
                                // int.TryParse writes 0 on failure; an empty cell sets 0 and
                                // records position j in spaceList. For PrizeID, both the failure
                                // case and the empty case make _AddItem treat the row as a
                                // continuation of the previous key.
                                if (colunm.Length > 0)
                                {
                                    if(!int.TryParse(colunm, out poItem.m_nPrizeID))
                                    {
                                        if(!string.IsNullOrEmpty(colunm))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nPrizeID");
                                    }
                                }
                                else
                                {
                                    poItem.m_nPrizeID = 0; //默认值
                                    List<int> pkASpace;
                                    // The first empty cell of a row creates its position list and
                                    // later empty cells append to it; with the header in keyList
                                    // order, an empty Type and an empty Count give [2, 6].
                                    if(spaceList.TryGetValue(poItem, out pkASpace))
                                    {
                                        pkASpace.Add(j);
                                    }
                                    else
                                    {
                                        pkASpace = new List<int>();
                                        pkASpace.Add(j);
                                        spaceList.Add(poItem, pkASpace);
                                    }
                                }

                            }
							break;
                        case "PrizeComment":
                        {
                            // Text columns take the cell verbatim, so an empty cell loads as an
                            // empty string and is not recorded in spaceList.
                            if (tmpKeys.Length > j)
                            {
                                poItem.m_strPrizeComment = colunm;
                            }
                        }
                        break;
                        case "Type":
                            {

                                if (colunm.Length > 0)
                                {
                                    if(!int.TryParse(colunm, out poItem.m_nType))
                                    {
                                        if(!string.IsNullOrEmpty(colunm))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nType");
                                    }
                                }
                                else
                                {
                                    // As in every numeric column, the 0 is only a placeholder; the
                                    // recorded position makes SaveToFile write an empty cell
                                    // again.
                                    poItem.m_nType = 0; //默认值
                                    List<int> pkASpace;
                                    if(spaceList.TryGetValue(poItem, out pkASpace))
                                    {
                                        pkASpace.Add(j);
                                    }
                                    else
                                    {
                                        pkASpace = new List<int>();
                                        pkASpace.Add(j);
                                        spaceList.Add(poItem, pkASpace);
                                    }
                                }

                            }
							break;
                        case "IsChip":
                            {

                                if (colunm.Length > 0)
                                {
                                    if(!int.TryParse(colunm, out poItem.m_nIsChip))
                                    {
                                        if(!string.IsNullOrEmpty(colunm))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nIsChip");
                                    }
                                }
                                else
                                {
                                    poItem.m_nIsChip = 0; //默认值
                                    List<int> pkASpace;
                                    if(spaceList.TryGetValue(poItem, out pkASpace))
                                    {
                                        pkASpace.Add(j);
                                    }
                                    else
                                    {
                                        pkASpace = new List<int>();
                                        pkASpace.Add(j);
                                        spaceList.Add(poItem, pkASpace);
                                    }
                                }

                            }
							break;
                        case "ItemName":
                        {
                            if (tmpKeys.Length > j)
                            {
                                poItem.m_strItemName = colunm;
                            }
                        }
                        break;
                        case "ItemID":
                            {

                                if (colunm.Length > 0)
                                {
                                    if(!int.TryParse(colunm, out poItem.m_nItemID))
                                    {
                                        if(!string.IsNullOrEmpty(colunm))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nItemID");
                                    }
                                }
                                else
                                {
                                    poItem.m_nItemID = 0; //默认值
                                    List<int> pkASpace;
                                    if(spaceList.TryGetValue(poItem, out pkASpace))
                                    {
                                        pkASpace.Add(j);
                                    }
                                    else
                                    {
                                        pkASpace = new List<int>();
                                        pkASpace.Add(j);
                                        spaceList.Add(poItem, pkASpace);
                                    }
                                }

                            }
							break;
                        case "Count":
                            {

                                if (colunm.Length > 0)
                                {
                                    if(!int.TryParse(colunm, out poItem.m_nCount))
                                    {
                                        if(!string.IsNullOrEmpty(colunm))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nCount");
                                    }
                                }
                                else
                                {
                                    poItem.m_nCount = 0; //默认值
                                    List<int> pkASpace;
                                    if(spaceList.TryGetValue(poItem, out pkASpace))
                                    {
                                        pkASpace.Add(j);
                                    }
                                    else
                                    {
                                        pkASpace = new List<int>();
                                        pkASpace.Add(j);
                                        spaceList.Add(poItem, pkASpace);
                                    }
                                }

                            }
							break;
                        case "DropProb":
                            {

                                if (colunm.Length > 0)
                                {
                                    if(!int.TryParse(colunm, out poItem.m_nDropProb))
                                    {
                                        if(!string.IsNullOrEmpty(colunm))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nDropProb");
                                    }
                                }
                                else
                                {
                                    poItem.m_nDropProb = 0; //默认值
                                    List<int> pkASpace;
                                    if(spaceList.TryGetValue(poItem, out pkASpace))
                                    {
                                        pkASpace.Add(j);
                                    }
                                    else
                                    {
                                        pkASpace = new List<int>();
                                        pkASpace.Add(j);
                                        spaceList.Add(poItem, pkASpace);
                                    }
                                }

                            }
							break;
                        case "KeyID":
                            {

                                if (colunm.Length > 0)
                                {
                                    if(!int.TryParse(colunm, out poItem.m_nKeyID))
                                    {
                                        if(!string.IsNullOrEmpty(colunm))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nKeyID");
                                    }
                                }
                                else
                                {
                                    poItem.m_nKeyID = 0; //默认值
                                    List<int> pkASpace;
                                    if(spaceList.TryGetValue(poItem, out pkASpace))
                                    {
                                        pkASpace.Add(j);
                                    }
                                    else
                                    {
                                        pkASpace = new List<int>();
                                        pkASpace.Add(j);
                                        spaceList.Add(poItem, pkASpace);
                                    }
                                }

                            }
							break;
					// An unknown column stores the whole row's cell array, so SaveToFile can copy
					// back cell i for each NODEFINE position i; a row with several unknown columns
					// stores the same array each time.
					case "NODEFINE": cellList[poItem] = items; break;
                    default:
						{
							break;
						}
					}
				}

				// A row with PrizeID 0 is attached to the last keyed group; a rejected row ends
				// the load with false, leaving earlier rows in m_hTblPrize.
				if(!_AddItem(poItem.m_nPrizeID,poItem))
				{
					textBytes = null;
					return false;
				}
			}

			// The count logged covers every stored line, header and blank lines included, and the
			// column count is the known-key count, not the file's.
			LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing textBytes makes the next LoadFromFile read from disk again unless another
            // preload runs first.
            textBytes = null;
			return true;
		}

		/// <summary>
		/// 将修改或者新增后的数据保存到文件里面
		/// </summary>
		public void SaveToFile()
		{
            // filePath stays empty when the only loads came from a bundle preload; in that case
            // nothing is written.
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new System.Text.StringBuilder();

            // The first two lines are copied verbatim; the rows after them are rebuilt from
            // m_hTblPrize, so blank lines from the source file are not written back.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Groups are written in the dictionary's enumeration order and rows in list order, so
            // each group's keyed row comes before its continuation rows.
            foreach(KeyValuePair<int,List<StrucCTblPrize>> item in m_hTblPrize)
            {
                for(int j = 0; j < item.Value.Count; j ++)
                {
                    StrucCTblPrize poItem = item.Value[j];
                    List<int> pkASpace ;
                    bool hasSpace = spaceList.TryGetValue(poItem, out pkASpace);
                    //获取所有的key
				    for (int i = 0, m = anIndex.Count; i < m; i++)
				    {
                        // A recorded empty cell is written empty, except at position 0 of a
                        // group's first row. Continuation rows also get an empty PrizeID cell
                        // below, which _AddItem turns back into the group key on the next load.
                        if ((j != 0 || i != 0) && hasSpace && pkASpace.Contains(i))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[i])
                            {
                            // Only the first row of a group writes the key; a group 7 with three
                            // rows writes 7 once and two empty PrizeID cells.
                            case "PrizeID": if(j == 0) sb.Append(poItem.m_nPrizeID.ToString()); else sb.Append("");break;
										case "PrizeComment": sb.Append(poItem.m_strPrizeComment.ToString());break;
										case "Type": sb.Append(poItem.m_nType.ToString());break;
										case "IsChip": sb.Append(poItem.m_nIsChip.ToString());break;
										case "ItemName": sb.Append(poItem.m_strItemName.ToString());break;
										case "ItemID": sb.Append(poItem.m_nItemID.ToString());break;
										case "Count": sb.Append(poItem.m_nCount.ToString());break;
										case "DropProb": sb.Append(poItem.m_nDropProb.ToString());break;
										case "KeyID": sb.Append(poItem.m_nKeyID.ToString());break;
												// Unknown columns are filled from the row's saved
												// cells at the same position; a row with no saved
												// cells, or with fewer cells than i, gets an empty
												// cell.
												case "NODEFINE":
												    string[] cells;
												    if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
												    break;
                                default:
                                    {
                                        break;
                                    }
                            }
                        }
					    // Cells are tab-separated, and every row, the last one included, ends with
					    // CRLF.
					    if (i < anIndex.Count - 1)
						    sb.Append("\t");
					    else
					    {
                            sb.Append("\r\n");
					    }
				    }
                }
			}
            //写入文件
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the previous file (append false) as UTF-16 little-endian text with a
            // byte-order mark; clearing the attributes first lets a read-only file be replaced.
            StreamWriter swriter = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            swriter.Write(sb);
            swriter.Close();
            swriter.Dispose();
		}
			
		/// <summary>
		/// Returns the live group list for the key, so a caller that adds to it changes the table;
		/// returns null when the key is absent.
		/// </summary>
		public List<StrucCTblPrize> Get(Int32 nPrizeID)
		{
			if (m_hTblPrize.ContainsKey(nPrizeID)) return m_hTblPrize[nPrizeID];

            return null;
		}

        /// <summary>
        /// Adds a row under its key. A key of 0 joins the group of the last keyed row, a new key
        /// starts a group and becomes the last key, and a repeated non-zero key fails the load. For
        /// example, rows with PrizeID 5, blank, blank give one group 5 of three rows, each with
        /// m_nPrizeID set to 5.
        /// </summary>
        public bool _AddItem(int nPrizeID,StrucCTblPrize poItem)
		{
            if (nPrizeID == 0)
            {
                // m_nLastKey is static, so it is shared by every instance. LoadFromFile resets it
                // to 0, so a leading blank key fails instead of attaching to an earlier load.
                nPrizeID = m_nLastKey;
                if (nPrizeID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                
                // The item's key is rewritten so that queried and saved rows carry the group key.
                poItem.m_nPrizeID = nPrizeID;
				Get(nPrizeID).Add(poItem);

            }
            else if (Get(nPrizeID) != null)
            {
                // A non-zero key may appear only once, so all rows of a group must directly follow
                // its keyed row with blank keys.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nPrizeID:{1} is repeated!", m_strFile, nPrizeID));
                return false;
            }
			else
			{
				List<StrucCTblPrize> pkASonData = new List<StrucCTblPrize>();
				pkASonData.Add(poItem);
				m_hTblPrize.Add(nPrizeID, pkASonData);
                m_nLastKey = nPrizeID;
			}

			return true;
		}

        /// <summary>
        /// Set when a new key group is created, and reset to 0 at the start of LoadFromFile.
        /// </summary>
        public static int m_nLastKey = 0;
	}
}
