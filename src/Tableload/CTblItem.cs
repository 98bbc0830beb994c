/*
 * Loads a tab-separated item table into a dictionary keyed by item id and can write it back out as
 * text. Table bytes come either from PreLoadFileBundle, which caches them ahead of time, or from
 * LoadFromFile itself. LoadFromFile maps the second line's column names to positions, parses every
 * later line into a StrucCTblItem and stores it through _AddItem, which uses Get to reject
 * repeated ids. While parsing it records, per row object, which integer cells were blank and which
 * rows carry unregistered columns. SaveToFile depends on that state, on the kept header lines and
 * on the file path from the last load, so it only writes after a load that read the file by path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Tableload;

namespace Tableload
{
/// <summary>
/// One instance holds one loaded table. All state is per instance except m_strFile, which is static
/// and so shared by every instance.
/// </summary>
public class CTblItem
	{
		/// <summary>
		/// Item id to row. Only _AddItem fills it. Because it is public, callers can change it, and
		/// SaveToFile writes whatever rows it holds at that moment.
		/// </summary>
		public Dictionary<int, StrucCTblItem> m_hTblItem = new Dictionary<int, StrucCTblItem>();
        /// <summary>
        /// Column position to column key, rebuilt from the header line on each load. Its Count
        /// equals the number of header columns, which caps how many cells are read from each row
        /// and fixes how many cells SaveToFile writes per row.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Per row object, the positions of integer cells that were empty in the file. Save uses it
        /// to write an empty cell instead of the 0 held in the field. Example: a row whose LevelReq
        /// cell at position 4 is blank gets m_nLevelReq = 0 and the list [4], so save writes
        /// nothing between the tabs at position 4.
        /// </summary>
        private Dictionary<StrucCTblItem, List<int>> spaceList = new Dictionary<StrucCTblItem, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblItem, string[]> cellList = new Dictionary<StrucCTblItem, string[]>();
        /// <summary>
        /// Registered column keys, 46 entries, matched case-sensitively against the header. Their
        /// order here does not matter: cell positions come from the header line, and this list only
        /// decides which names are known and gives the count that is compared with the header.
        /// </summary>
        public List<string> keyList = new List<string>(){"ItemID", "Name", "Name_Note", "Icon", "LevelReq", "ResourceShow", "Type", "Quality", "ConvertID", "Overlap", "BuyGoldPrice", "GoldPrice", "YBPrice", "Issell", "Life", "ItemDesc", "ItemDesc_Note", "Source", "CopyItemID", "CombieMaterial", "CombieItem", "CombieReqNum", "CombieType", "YBCombiePrice", "Atlas", "FastType", "InternalQuality", "OverlapUse", "BuddyActive", "SourceHideSelf", "ItemSource", "UseNow", "CardNotice", "TurnTableNotice", "ForgeTime", "Decompose", "Transform", "BoxSubType", "MaterialExp", "ItemUseMax", "ItemSaleMax", "ItemUseConsume", "ItemSaleValue", "itemGet", "TimeType", "TimeParam"}; //regist all column key
		/// <summary>
		/// Static and shared by all instances. Serves as the bundle path template and as the file
		/// name shown in every log message.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/item";

		/// <summary>
		/// Set only when LoadFromFile reads the table through LoadTableTxt. Until then it is null,
		/// so SaveToFile does nothing.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Every non-null line of the last load, including blank ones. Index 0 is the first line
		/// and index 1 is the header. SaveToFile copies both of these verbatim.
		/// </summary>
		private List<string> oVecLines;
        /// <summary>
        /// Rebuilt by each SaveToFile call and left holding the text that was written.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Raw table data. Set by PreLoadFileBundle or by LoadFromFile, and reset to null when
        /// LoadFromFile finishes parsing, so bytes cached by a preload serve exactly one load.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Caches the table bytes so the next LoadFromFile parses them without reading again. The
        /// callback runs from the loader's completion handler after textBytes is set, so calling
        /// LoadFromFile inside it uses the cached bytes.
        /// </summary>
        public void PreLoadFileBundle(string path = "",string area = "land", Action<string> callback = null)
        {
            // The replacement changes the path only if m_strFile contains the "$area$" token. With
            // the value assigned above, the path is unchanged.
            string bundlePath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(bundlePath, (bytes) =>
            {
                // Overwrites any earlier cached bytes. Whatever arrives here, including null, is
                // what LoadFromFile checks next.
                textBytes = bytes;
                if (callback != null)
                {
                    // The callback receives m_strFile, not the area-substituted bundle path.
                    callback(m_strFile);
                }
            });
        }

		/// <summary>
		/// Returns false when no bytes can be obtained or when a row repeats an id, and true
		/// otherwise. Malformed numeric cells are logged but never fail the load. The data must
		/// have at least two lines, because the second one is read as the header.
		/// </summary>
		public bool LoadFromFile(string path = "" , string area = "land")
		{
			// The earlier contents are cleared first so a reload does not raise false duplicate-id
			// errors. anIndex is cleared too.
			m_hTblItem.Clear();
			anIndex.Clear();
            // These two maps are keyed by row objects from the previous load, so they are cleared
            // together with those rows.
            spaceList.Clear();
            cellList.Clear();
			// A fresh list replaces the old one, so SaveToFile never mixes lines from two loads.
			oVecLines=new List<string>();
            string bundlePath = m_strFile.Replace("$area$", area);
            // Bytes cached by PreLoadFileBundle take priority. In that case path is not used and
            // filePath keeps its earlier value.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, bundlePath);
                // Substring(9) drops the first nine characters, which is "gamedata/" for the
                // default name. Example: path "Assets/" gives "Assets/tbdata/table/item.txt".
                filePath = path + bundlePath.Substring(9) + ".txt";
            }
            // Still null here means nothing was found. The method returns with the table already
            // emptied by the clears above.
            if (textBytes == null)
            {
                return false;
            }
            // StreamReader over a stream detects a byte-order mark and otherwise decodes as UTF-8.
            Stream oStream = new MemoryStream(textBytes);
            StreamReader oStreamReader = new StreamReader(oStream);
            // The first line is stored even when it is null, which happens for empty data. That
            // null would later be written back by SaveToFile.
            string szLine = oStreamReader.ReadLine();
			oVecLines.Add(szLine);
			// Reads until ReadLine returns null. The final null is not stored, so oVecLines[k] is
			// file line k+1.
			while (szLine != null)
			{
				 szLine = oStreamReader.ReadLine();
				 // A whitespace-only line is reported but still appended. The row loop then skips it.
				 if (szLine != null && string.IsNullOrEmpty(szLine.Trim()))
					 LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count+1);
				 if (szLine != null)
				 	oVecLines.Add(szLine);
			}
			// All lines are in memory after this, so the reader is closed before parsing begins.
			oStreamReader.Close();
            // The header is the second line, split on tabs. Data with fewer than two lines makes
            // this index throw ArgumentOutOfRangeException.
            string[] headerSplit = oVecLines[1].Split('\t');
			// A mismatch is only logged and loading continues. Example: a header with 47 names
			// against 46 keys logs once, and the extra column is handled as NODEFINE below.
			if (headerSplit.Length != keyList.Count) //Compare whether Excel columns count equals to registered column
			{
				LSLog.Log(LSLogTag.GameData,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile)); 
            }

            //save column key
            for (uint i = 0; i < headerSplit.Length; i++)
            {
                // The header text at this position. It becomes the switch key for every cell in
                // this column.
                string key = headerSplit[i];
                // The match is ordinal and case-sensitive, so "ItemId" would not match "ItemID"
                // and would be treated as an unknown column.
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, headerSplit[i]));
                    // Unknown columns are marked so their cells are kept on load and written
                    // back on save.
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if(anIndex.ContainsKey((int)i))
                {
                    // A name that appears twice in the header maps both positions to the same key,
                    // so in each row the later cell overwrites the field set by the earlier one.
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }
            }

            // Data rows start at index 2. Since stored lines track file lines, i+1 in the error
            // messages is the 1-based line number in the file.
            for (uint i = 2; i < oVecLines.Count; i++)																						
			{
				// Blank rows stay in oVecLines but produce no item. Because of that they are not
				// written back by SaveToFile either.
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				// Cells are split on tabs with no quoting, so a cell's text cannot itself contain
				// a tab.
				string[] sSplit = oVecLines[(int)i].Split('\t');
                // A new object per row. It is both the stored item and the key for its spaceList
                // and cellList entries.
                StrucCTblItem rCTblItem = new StrucCTblItem();
                // Only cells present in this line are visited. For a short row, the fields of the
                // missing trailing columns are not assigned here.
                for (int j = 0; j < sSplit.Length;j++)
                {
                    string value = sSplit[j];
                    // Cells past the header's column count are dropped. Example: 46 header columns
                    // and a 48-cell row leave the last two cells unread and unsaved.
                    if (j > anIndex.Count - 1) continue;
                    switch (anIndex[j])
                    {
                        // An empty ItemID becomes id 0. One such row loads, but a second one fails
                        // in _AddItem as a repeated id and aborts the load.
                        case "ItemID":
                        // Only a zero-length cell counts as empty. A cell holding just spaces goes
                        // to TryParse, fails, is logged and stored as 0, but it is not recorded in
                        // spaceList, so save writes "0" for it.
                        if (value.Length>0)
                        {
                        	// TryParse sets the field to 0 on failure. It accepts surrounding
                        	// spaces and a sign, so " 12 " gives 12 and "-3" gives -3. "1.5",
                        	// "1,000" and "2147483648" (overflow) all fail and are logged.
                        	if(!int.TryParse(value, out rCTblItem.m_nItemID))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nItemID");
						}
                        else
                        {
                            // Recording position j lets SaveToFile restore the blank cell instead
                            // of writing "0".
                            rCTblItem.m_nItemID = 0;
                            //add to spacelist
                            List<int> l;
                            // One list per row collects every blank integer position. Example:
                            // blank cells at 4 and 9 give the list [4, 9].
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "Name":
                        // j is always below anIndex.Count, which equals headerSplit.Length, so
                        // this test holds for every visited cell. String cells are stored as read,
                        // and an empty cell stays "".
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_strName = value;
						}                        	
                    	break;
						case "Name_Note":
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_strName_Note = value;
						}                        	
                    	break;
						case "Icon":
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_strIcon = value;
						}                        	
                    	break;
						// Same parse-or-record pattern as ItemID. The error log names the column
						// with an "n" prefix ("nLevelReq") rather than the header text.
						case "LevelReq":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nLevelReq))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nLevelReq");
						}
                        else
                        {
                            rCTblItem.m_nLevelReq = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "ResourceShow":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nResourceShow))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nResourceShow");
						}
                        else
                        {
                            rCTblItem.m_nResourceShow = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						// Type uses the same pattern. A value like "07" parses to 7, so save
						// writes it back as "7".
						case "Type":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nType))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nType");
						}
                        else
                        {
                            rCTblItem.m_nType = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "Quality":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nQuality))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nQuality");
						}
                        else
                        {
                            rCTblItem.m_nQuality = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "ConvertID":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nConvertID))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nConvertID");
						}
                        else
                        {
                            rCTblItem.m_nConvertID = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "Overlap":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nOverlap))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nOverlap");
						}
                        else
                        {
                            rCTblItem.m_nOverlap = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						// Each integer column parses independently. A bad value here logs and
						// zeroes only m_nBuyGoldPrice; the rest of the row still loads.
						case "BuyGoldPrice":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nBuyGoldPrice))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nBuyGoldPrice");
						}
                        else
                        {
                            rCTblItem.m_nBuyGoldPrice = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "GoldPrice":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nGoldPrice))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nGoldPrice");
						}
                        else
                        {
                            rCTblItem.m_nGoldPrice = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "YBPrice":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nYBPrice))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nYBPrice");
						}
                        else
                        {
                            rCTblItem.m_nYBPrice = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "Issell":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nIssell))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nIssell");
						}
                        else
                        {
                            rCTblItem.m_nIssell = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						// The Life value is stored as a plain int; this code applies no range
						// check, so any value that fits an int is accepted.
						case "Life":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nLife))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nLife");
						}
                        else
                        {
                            rCTblItem.m_nLife = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						// The description is kept exactly as the cell text, with no escaping, and
						// SaveToFile writes it back unchanged.
						case "ItemDesc":
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_strItemDesc = value;
						}                        	
                    	break;
						case "ItemDesc_Note":
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_strItemDesc_Note = value;
						}                        	
                    	break;
						case "Source":
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_strSource = value;
						}                        	
                    	break;
						// CopyItemID is only parsed here. Nothing in this class checks that it
						// refers to an existing row.
						case "CopyItemID":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nCopyItemID))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nCopyItemID");
						}
                        else
                        {
                            rCTblItem.m_nCopyItemID = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						// The CombieMaterial text is stored whole. Any inner structure is left to
						// the callers that read it.
						case "CombieMaterial":
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_strCombieMaterial = value;
						}                        	
                    	break;
						case "CombieItem":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nCombieItem))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nCombieItem");
						}
                        else
                        {
                            rCTblItem.m_nCombieItem = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "CombieReqNum":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nCombieReqNum))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nCombieReqNum");
						}
                        else
                        {
                            rCTblItem.m_nCombieReqNum = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "CombieType":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nCombieType))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nCombieType");
						}
                        else
                        {
                            rCTblItem.m_nCombieType = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "YBCombiePrice":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nYBCombiePrice))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nYBCombiePrice");
						}
                        else
                        {
                            rCTblItem.m_nYBCombiePrice = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "Atlas":
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_strAtlas = value;
						}                        	
                    	break;
						// FastType follows the same pattern as the other integer columns: blank
						// cells are recorded for save, and bad text is logged and zeroed.
						case "FastType":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nFastType))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nFastType");
						}
                        else
                        {
                            rCTblItem.m_nFastType = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "InternalQuality":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nInternalQuality))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nInternalQuality");
						}
                        else
                        {
                            rCTblItem.m_nInternalQuality = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "OverlapUse":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nOverlapUse))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nOverlapUse");
						}
                        else
                        {
                            rCTblItem.m_nOverlapUse = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "BuddyActive":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nBuddyActive))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nBuddyActive");
						}
                        else
                        {
                            rCTblItem.m_nBuddyActive = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "SourceHideSelf":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nSourceHideSelf))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nSourceHideSelf");
						}
                        else
                        {
                            rCTblItem.m_nSourceHideSelf = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "ItemSource":
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_strItemSource = value;
						}                        	
                    	break;
						case "UseNow":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nUseNow))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nUseNow");
						}
                        else
                        {
                            rCTblItem.m_nUseNow = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "CardNotice":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nCardNotice))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nCardNotice");
						}
                        else
                        {
                            rCTblItem.m_nCardNotice = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "TurnTableNotice":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nTurnTableNotice))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nTurnTableNotice");
						}
                        else
                        {
                            rCTblItem.m_nTurnTableNotice = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						// ForgeTime is parsed into an int, so a value above 2147483647 fails the
						// parse, is logged and becomes 0.
						case "ForgeTime":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nForgeTime))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nForgeTime");
						}
                        else
                        {
                            rCTblItem.m_nForgeTime = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "Decompose":
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_strDecompose = value;
						}                        	
                    	break;
						case "Transform":
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_strTransform = value;
						}                        	
                    	break;
						case "BoxSubType":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nBoxSubType))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nBoxSubType");
						}
                        else
                        {
                            rCTblItem.m_nBoxSubType = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "MaterialExp":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nMaterialExp))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nMaterialExp");
						}
                        else
                        {
                            rCTblItem.m_nMaterialExp = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "ItemUseMax":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nItemUseMax))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nItemUseMax");
						}
                        else
                        {
                            rCTblItem.m_nItemUseMax = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "ItemSaleMax":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nItemSaleMax))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nItemSaleMax");
						}
                        else
                        {
                            rCTblItem.m_nItemSaleMax = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "ItemUseConsume":
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_strItemUseConsume = value;
						}                        	
                    	break;
						case "ItemSaleValue":
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_strItemSaleValue = value;
						}                        	
                    	break;
						// The key is lower-case "itemGet", matching keyList exactly. A header
						// spelled "ItemGet" would be treated as NODEFINE instead.
						case "itemGet":
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_stritemGet = value;
						}                        	
                    	break;
						// TimeType uses the same pattern as the other integer columns, ahead of
						// TimeParam, the last registered key.
						case "TimeType":
                        if (value.Length>0)
                        {
                        	if(!int.TryParse(value, out rCTblItem.m_nTimeType))
								if(!string.IsNullOrEmpty(value)) 
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nTimeType");
						}
                        else
                        {
                            rCTblItem.m_nTimeType = 0;
                            //add to spacelist
                            List<int> l;
                            if(spaceList.TryGetValue(rCTblItem, out l))
                            {
                                l.Add(j);
                            }
                            else
                            {
                                l = new List<int>();
                                l.Add(j);
                                spaceList.Add(rCTblItem,l);
                            }
                        }
                    	break;
						case "TimeParam":
                        if ( headerSplit.Length>j )
                        {  
                        	rCTblItem.m_strTimeParam = value;
						}                        	
                    	break;
						// The cell in an undefined column is kept with its row's cells, so saving
						// writes its original text back.
						case "NODEFINE":
                        {
                            // The whole split line is stored, not just this cell. A row with
                            // several unknown columns assigns the same array each time. SaveToFile
                            // later picks cells from it by column position.
                            cellList[rCTblItem] = sSplit;
                        }
                    	break;
					} 
				}

                // The row is stored under its parsed id. A repeat aborts the load, but rows added
                // before it stay in m_hTblItem, and spaceList and cellList keep their entries.
                if (!_AddItem(rCTblItem.m_nItemID, rCTblItem))
				{
				 	// Dropping the bytes here means a retry reads the data again instead of
				 	// reusing this copy.
				 	textBytes = null;
				 	return false;
				}
			}
            // The line count includes the two header lines and any blank lines, and the column
            // count is keyList's, not the header's. Example: two header lines plus ten rows logs
            // "12 lines, 46 cols".
            LSLog.Log(LSLogTag.GameData,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile,oVecLines.Count,keyList.Count)); 
            // Releases the cached bytes so a later call without a new preload reads through
            // LoadTableTxt again.
            textBytes = null;
			return true;
		}

        /// <summary>
        /// 保存文件到设置的路径，只用在编辑器下
        /// </summary>
        public void SaveToFile()
        {
            // filePath is set only by a load that went through LoadTableTxt. After a load from
            // preloaded bytes alone, or before any load, nothing is written.
            if (string.IsNullOrEmpty(filePath)) return;
            // Built fresh on each call. The previous text is discarded.
            sb = new StringBuilder();
            //First Line and second line
            sb.Append(oVecLines[0]);
            // The two kept lines end with Environment.NewLine, while data rows end with "\r\n"
            // below.
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows are written in the order m_hTblItem enumerates them, one line per stored item.
            foreach (KeyValuePair<int, StrucCTblItem> entry in m_hTblItem)
            {
                StrucCTblItem rCTblItem = entry.Value;
                List<int> idx;
                // success is false for a row with no blank integer cells. idx is read only when
                // success is true.
                bool success = spaceList.TryGetValue(rCTblItem, out idx);
                // Every row gets exactly anIndex.Count cells, in header order, whatever its length
                // was in the file.
                for (int i = 0, l = anIndex.Count; i < l; i++)
                {
                    // A recorded blank position overrides the field, even if a caller has since
                    // set a non-zero value in it.
                    if(success && idx.Contains(i))
                    {
                        // Appending "" adds nothing, which leaves an empty cell between the tabs.
                        sb.Append("");
                    }
                    else
                    {
                        // Each column writes the field that the loader filled from the same key,
                        // so cell positions round-trip.
                        switch (anIndex[i])
                        {
                        	// The id is written as a plain decimal number, so a blank id that was
                        	// recorded in spaceList is the only way an empty id cell comes back
                        	// out.
                        	case "ItemID":
                            sb.Append(rCTblItem.m_nItemID.ToString());
                        	break;
							case "Name":
                            // Calling ToString on a string field returns the same text, so the
                            // cell is written as it was loaded or last set.
                            sb.Append(rCTblItem.m_strName.ToString());
                        	break;
							case "Name_Note":
                            sb.Append(rCTblItem.m_strName_Note.ToString());
                        	break;
							case "Icon":
                            sb.Append(rCTblItem.m_strIcon.ToString());
                        	break;
							case "LevelReq":
                            sb.Append(rCTblItem.m_nLevelReq.ToString());
                        	break;
							case "ResourceShow":
                            sb.Append(rCTblItem.m_nResourceShow.ToString());
                        	break;
							case "Type":
                            sb.Append(rCTblItem.m_nType.ToString());
                        	break;
							case "Quality":
                            sb.Append(rCTblItem.m_nQuality.ToString());
                        	break;
							case "ConvertID":
                            sb.Append(rCTblItem.m_nConvertID.ToString());
                        	break;
							case "Overlap":
                            sb.Append(rCTblItem.m_nOverlap.ToString());
                        	break;
							case "BuyGoldPrice":
                            sb.Append(rCTblItem.m_nBuyGoldPrice.ToString());
                        	break;
							case "GoldPrice":
                            sb.Append(rCTblItem.m_nGoldPrice.ToString());
                        	break;
							case "YBPrice":
                            sb.Append(rCTblItem.m_nYBPrice.ToString());
                        	break;
							case "Issell":
                            sb.Append(rCTblItem.m_nIssell.ToString());
                        	break;
							case "Life":
                            sb.Append(rCTblItem.m_nLife.ToString());
                        	break;
							case "ItemDesc":
                            sb.Append(rCTblItem.m_strItemDesc.ToString());
                        	break;
							case "ItemDesc_Note":
                            sb.Append(rCTblItem.m_strItemDesc_Note.ToString());
                        	break;
							case "Source":
                            sb.Append(rCTblItem.m_strSource.ToString());
                        	break;
							case "CopyItemID":
                            sb.Append(rCTblItem.m_nCopyItemID.ToString());
                        	break;
							case "CombieMaterial":
                            sb.Append(rCTblItem.m_strCombieMaterial.ToString());
                        	break;
							case "CombieItem":
                            sb.Append(rCTblItem.m_nCombieItem.ToString());
                        	break;
							case "CombieReqNum":
                            sb.Append(rCTblItem.m_nCombieReqNum.ToString());
                        	break;
							case "CombieType":
                            sb.Append(rCTblItem.m_nCombieType.ToString());
                        	break;
							case "YBCombiePrice":
                            sb.Append(rCTblItem.m_nYBCombiePrice.ToString());
                        	break;
							case "Atlas":
                            sb.Append(rCTblItem.m_strAtlas.ToString());
                        	break;
							case "FastType":
                            sb.Append(rCTblItem.m_nFastType.ToString());
                        	break;
							case "InternalQuality":
                            sb.Append(rCTblItem.m_nInternalQuality.ToString());
                        	break;
							case "OverlapUse":
                            sb.Append(rCTblItem.m_nOverlapUse.ToString());
                        	break;
							case "BuddyActive":
                            sb.Append(rCTblItem.m_nBuddyActive.ToString());
                        	break;
							case "SourceHideSelf":
                            sb.Append(rCTblItem.m_nSourceHideSelf.ToString());
                        	break;
							case "ItemSource":
                            sb.Append(rCTblItem.m_strItemSource.ToString());
                        	break;
							case "UseNow":
                            sb.Append(rCTblItem.m_nUseNow.ToString());
                        	break;
							case "CardNotice":
                            sb.Append(rCTblItem.m_nCardNotice.ToString());
                        	break;
							case "TurnTableNotice":
                            sb.Append(rCTblItem.m_nTurnTableNotice.ToString());
                        	break;
							case "ForgeTime":
                            sb.Append(rCTblItem.m_nForgeTime.ToString());
                        	break;
							case "Decompose":
                            sb.Append(rCTblItem.m_strDecompose.ToString());
                        	break;
							case "Transform":
                            sb.Append(rCTblItem.m_strTransform.ToString());
                        	break;
							case "BoxSubType":
                            sb.Append(rCTblItem.m_nBoxSubType.ToString());
                        	break;
							case "MaterialExp":
                            sb.Append(rCTblItem.m_nMaterialExp.ToString());
                        	break;
							case "ItemUseMax":
                            sb.Append(rCTblItem.m_nItemUseMax.ToString());
                        	break;
							case "ItemSaleMax":
                            sb.Append(rCTblItem.m_nItemSaleMax.ToString());
                        	break;
							case "ItemUseConsume":
                            sb.Append(rCTblItem.m_strItemUseConsume.ToString());
                        	break;
							case "ItemSaleValue":
                            sb.Append(rCTblItem.m_strItemSaleValue.ToString());
                        	break;
							case "itemGet":
                            sb.Append(rCTblItem.m_stritemGet.ToString());
                        	break;
							case "TimeType":
                            sb.Append(rCTblItem.m_nTimeType.ToString());
                        	break;
							case "TimeParam":
                            sb.Append(rCTblItem.m_strTimeParam.ToString());
                        	break;
							// For an unknown column, the original cell text at this position is
							// copied back from the stored split line.
							case "NODEFINE":
                            string[] cells;
                            // The bounds test skips rows shorter than this column's position.
                            // Example: a 40-cell row with an unknown column at position 44 gets an
                            // empty cell there.
                            if (cellList.TryGetValue(rCTblItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                        	break;
                        }
                    }
                    
                    // Cells are joined by tabs and the last one ends the line. Example: 46 columns
                    // give 45 tabs and one "\r\n" per row.
                    if (i < anIndex.Count-1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // This clears a read-only flag so the overwrite succeeds. It is skipped if the file does
            // not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // false overwrites the whole file. Encoding.Unicode writes UTF-16 little-endian with a
            // byte-order mark, which the StreamReader in LoadFromFile detects on the next load.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            // The builder's full text is written in one call.
            sw.Write(sb);
            // Closing flushes the buffered text to the file.
            sw.Close();
            sw.Dispose();
     
        }

        /// <summary>
        /// Returns the stored row for the id, or null when the id is absent.
        /// </summary>
        public StrucCTblItem Get(int nItemID)
		{
			if (m_hTblItem.ContainsKey(nItemID))
				return m_hTblItem[nItemID];
			return null;	
		}
		/// <summary>
		/// Stores poItem under nItemID unless that id is already present. This keeps ids unique,
		/// and LoadFromFile relies on the false return to stop on a repeat.
		/// </summary>
		public bool _AddItem(int nItemID, StrucCTblItem poItem)
		{
			// Get returns null only for an absent id, so a non-null result means the id repeats.
			if (Get(nItemID) != null )
			{ 
				// The id is logged as uint, so a repeated -1 appears as 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID {1} repeat", m_strFile, (uint)nItemID));
				return false;
			}
			// This Add cannot throw for a duplicate key, because the check above already returned
			// on one.
			m_hTblItem.Add(nItemID,poItem);
			return true;
		}
        
		
	}
}
