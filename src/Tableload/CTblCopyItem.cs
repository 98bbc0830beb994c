/*
 * Loads a tab-separated item table into a dictionary of StrucCTblCopyItem rows keyed by ItemID,
 * and can write the loaded rows back out as a text file. The bytes come from one of two places.
 * PreLoadFileBundle's helper callback can store them in textBytes for the next LoadFromFile, or
 * LoadFromFile can fetch them itself, and only that second route sets filePath for SaveToFile.
 * Loading maps each header column to a name through anIndex, parses each data row into a row
 * object, and records empty integer cells in spaceList and rows with unknown columns in cellList.
 * SaveToFile reads those maps back so empty integer cells stay empty and unknown columns keep
 * their text.
 */
using LitJson;
using System;
using System.IO;
using System.Text;
using Tableload;
using System.Collections.Generic;



namespace Tableload
{
    /// <summary>
    /// Holds one table's rows and the bookkeeping needed to rewrite it. All load state lives in
    /// instance fields, while m_strFile is static and shared by every instance. LoadFromFile has to
    /// run before SaveToFile, because SaveToFile reads oVecLines[0] and oVecLines[1], and only a
    /// load fills them.
    /// </summary>
    public class CTblCopyItem
    {

		/// <summary>
		/// Target of SaveToFile. It stays null, so saving does nothing, until a load reads its
		/// bytes through LoadTableTxt. A later load that uses preloaded bytes leaves the previous
		/// value in place.
		/// </summary>
		private string filePath;//写出txt路径(只做测试用)

		/// <summary>
		/// Raw lines of the last load in file order, whitespace-only lines included. Index 0 is the
		/// first header line and is copied unchanged on save. Index 1 holds the tab-separated
		/// column names that build anIndex. Data rows start at index 2.
		/// </summary>
		private List<string> oVecLines;//每行数据
		/// <summary>
		/// SaveToFile replaces it with a new builder on each call and leaves it holding the text
		/// last written, so it is null until the first save.
		/// </summary>
		public StringBuilder sb;//字符串拼接工具
		/// <summary>
		/// Bytes handed from PreLoadFileBundle to LoadFromFile. LoadFromFile sets it back to null
		/// when it finishes or meets a repeated ItemID, so a preloaded buffer serves one load only.
		/// A later load without a new preload fetches its bytes through LoadTableTxt.
		/// </summary>
		private byte[] textBytes;



		/// <summary>
		/// Asks the table helper for the bundle named by m_strFile with "$area$" replaced by area.
		/// The returned bytes go into textBytes, and then callback is invoked. The callback
		/// receives m_strFile itself, not the area-substituted name. A LoadFromFile that runs
		/// before the bytes are stored finds textBytes null and fetches its own copy instead.
		/// </summary>
		public void PreLoadFileBundle(System.String path = "", string area = "land", System.Action<string> callback = null)
        {
          
          // The m_strFile value shown contains no "$area$" token, so Replace returns it unchanged.
          // area only changes the name if m_strFile is reassigned to a name holding that token.
          System.String strFile = m_strFile.Replace("$area$",area);
          // The lambda assigns the bytes whenever the helper delivers them. Calling LoadFromFile
          // from inside callback is the way to be sure the load sees this buffer, because the
          // assignment happens first.
          tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) => 
          {            
              // If the helper delivers null, textBytes stays null, and the next LoadFromFile falls
              // back to LoadTableTxt.
              textBytes =  bytes; 
              if(callback != null)
                callback(m_strFile);
          });
        }
        
        /// <summary>
        /// Returns false when no bytes can be obtained or when a row repeats an ItemID, and true
        /// once every data row has been added. The text needs at least two lines, since
        /// oVecLines[1] is read as the column header. Cells are matched to fields by the header
        /// name of their column, so columns may appear in any order in the file.
        /// </summary>
        public Boolean LoadFromFile(System.String path = "",  string area = "land")
        {          
          // Rows, empty-cell records and column positions from any earlier load are dropped.
          m_hTblCopyItem.Clear();
          spaceList.Clear();
          cellList.Clear();
          anIndex.Clear();
          // A fresh list, so a SaveToFile after this load writes only this file's two header
          // lines.
          oVecLines = new List<string>();
          String strFile = m_strFile.Replace("$area$",area);
          if(textBytes == null)
          {
              // Runs only when no preload left bytes behind. The same branch sets filePath, so
              // SaveToFile has a target only after a load that took this route.
              textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
              // Substring(9) drops the first nine characters of the table name. For
              // "gamedata/tbdata/table/copyitem" and path "out/", the result is
              // "out/tbdata/table/copyitem.txt". A table name shorter than nine characters makes
              // Substring throw ArgumentOutOfRangeException.
              filePath = path + strFile.Substring(9) + ".txt";
          }
              
          // Reached when LoadTableTxt returns null. The maps were already cleared above, so a
          // failed load leaves the table empty rather than holding the previous rows.
          if (textBytes == null)
            return false;
            
            // StreamReader built this way detects UTF-8, UTF-16 or UTF-32 from a byte order mark
            // and decodes as UTF-8 when there is none. The UTF-16 file SaveToFile writes can
            // therefore be read back here.
            Stream ms = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(ms);
         
            // The first line is stored before the loop, so oVecLines[0] is the first header line
            // whatever it contains. For an empty buffer, ReadLine returns null here.
            string strLine = sr.ReadLine();
            oVecLines.Add(strLine);

			while (strLine != null)
			{
				// ReadLine strips the "\r\n" or "\n" ending, so stored lines carry no line
				// terminator and the last cell of a line has none attached. The null that ends the
				// text is read but never added.
				strLine = sr.ReadLine();

				// Whitespace-only lines are reported and kept in oVecLines, but skipped as rows.
				// oVecLines.Count + 1 is the 1-based line number of the line just read.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

				if (strLine != null)
					oVecLines.Add(strLine);
			}

			// Closing the reader also closes the MemoryStream it wraps. textBytes itself stays set
			// until the end of this load.
			sr.Close();



			// Splits on tab only, and header names are not trimmed. A header cell such as "Name "
			// with a trailing space does not match keyList and becomes NODEFINE.
			string[] Lines = oVecLines[1].Split('\t'); 
			// Only the counts are compared, and the load continues either way. A renamed column
			// with the count unchanged passes this check and is caught by the name test below.
			// With the 39 names in keyList, a 40-cell header logs this message.
			if (Lines.Length != keyList.Count)
			{
				//注意:这里的使用方式是通过关键字做映射,在表格修改时并不需要修改代码,而如此处的情况发生了表的栏目修改,而并不重新生成代码的情况,必须重新导出代码,否则极可能会发生日志栏目错位！
				LSLog.Log(LSLogTag.TargetServer, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			// Builds anIndex with one entry per header cell, mapping column position to field
			// name. After this loop, anIndex.Count equals Lines.Length, and several unknown
			// columns can all map to NODEFINE.
			for (uint i = 0; i < Lines.Length; ++i)
			{
				// A header name not in keyList is mapped to "NODEFINE". Its cells are then kept
				// on load and written back on save.
				string key = Lines[i];                
				// List.Contains uses ordinal, case-sensitive string equality, so a header cell
				// "itemid" does not match "ItemID".
				if (!keyList.Contains(key))
				{                    
					LSLog.Log(LSLogTag.TargetServer, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, Lines[i]));
					key = "NODEFINE";
				}
                // anIndex was cleared above, so a reload with fewer columns keeps no entries from
                // the previous mapping.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }                
			}

			// 根据映射关键字读取所有列，并代入实例
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // i indexes oVecLines from 2, the first data line. i + 1 in the error messages is
                // the 1-based line number, so oVecLines[2] is reported as row 3. Whitespace-only
                // lines are skipped here and never become rows, so they are not in the saved file.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Split keeps empty strings, so "1001\t\t7" gives three cells with an empty middle
                // one. Each cell is matched to a column only by its position.
                string[] Line = oVecLines[(int)i].Split('\t');
                // A new row object for each line. spaceList and cellList use this object as their
                // key, and SaveToFile looks up its records by the same object it gets from
                // m_hTblCopyItem.
                StrucCTblCopyItem Lineobj = new StrucCTblCopyItem();
				// idx counts cells from 0. It is both the key into anIndex and the column position
				// stored in spaceList.
				int idx = 0;
				foreach (var str in Line)
				{
                    // Cells past the last header column are dropped, so a 41-cell line under a
                    // 39-column header keeps cells 0 to 38. A line with fewer cells than the
                    // header leaves its remaining fields as the new row object starts them, and
                    // records nothing in spaceList for them.
                    if (idx > anIndex.Count - 1)
                        break;
                    // Dispatches on the column name, not the position, so the order of the cases
                    // does not matter. A name in keyList with no case here is skipped on load and
                    // written as an empty cell on save. Adding a column needs a keyList entry, a
                    // case here, a case in SaveToFile and a matching field on the row type.
                    switch (anIndex[idx])
					{
                        case "ItemID":
                            // Integer columns follow one pattern. A non-empty cell is parsed,
                            // while an empty one becomes 0 and has its position recorded in
                            // spaceList. Only the empty case is recorded, so SaveToFile can write
                            // it back as an empty cell instead of "0".
                            if (str.Length > 0)
                            {
                                // TryParse sets the field to 0 when it fails, for example on "12a"
                                // or on "3000000000", which exceeds int.MaxValue. That 0 is not
                                // recorded in spaceList, so a save writes "0" where the file had
                                // the bad text.
                                if (!int.TryParse(str, out Lineobj.m_nItemID))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nItemID");
                                }
                            }
                            else
                            {
                                // An empty ItemID gives the row the key 0. Two such rows in one
                                // file count as a repeated ItemID, and _AddItem stops the load at
                                // the second one.
                                Lineobj.m_nItemID = 0;
                                List<int> li;
                                // The first empty integer cell of a row creates its list in
                                // spaceList, and later empty cells append to it. For the line
                                // "\t\t5" under ItemID, Subtype, FiveElements, the list becomes
                                // [0, 1] and FiveElements holds 5.
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "Name":
                            // anIndex has one entry per header cell and idx stops at anIndex.Count
                            // - 1, so this test holds for every cell that reaches it. The string
                            // is stored as given, empty included. Empty string cells need no
                            // spaceList entry because "" is written back unchanged.
                            if (Lines.Length > idx)
                            {
                                Lineobj.m_strName = str;
                            }
                            break;
                        case "Subtype":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nSubtype))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSubtype");
                                }
                            }
                            else
                            {
                                Lineobj.m_nSubtype = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "FiveElements":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nFiveElements))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFiveElements");
                                }
                            }
                            else
                            {
                                Lineobj.m_nFiveElements = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "TakeOut":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nTakeOut))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTakeOut");
                                }
                            }
                            else
                            {
                                Lineobj.m_nTakeOut = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "AutoUse":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nAutoUse))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAutoUse");
                                }
                            }
                            else
                            {
                                Lineobj.m_nAutoUse = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "HeroOwner":
                            if (Lines.Length > idx)
                            {
                                Lineobj.m_strHeroOwner = str;
                            }
                            break;
                        // Each remaining integer column repeats the same parse-or-record steps
                        // with its own field. The column named in the error text is the field's
                        // name, such as "nAttr_Life", not the header name "Attr_Life".
                        case "Attr_Life":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nAttr_Life))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAttr_Life");
                                }
                            }
                            else
                            {
                                Lineobj.m_nAttr_Life = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "Attr_Rage":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nAttr_Rage))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAttr_Rage");
                                }
                            }
                            else
                            {
                                Lineobj.m_nAttr_Rage = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "Attr_Tired":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nAttr_Tired))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAttr_Tired");
                                }
                            }
                            else
                            {
                                Lineobj.m_nAttr_Tired = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "AbilityID":
                            if (Lines.Length > idx)
                            {
                                Lineobj.m_strAbilityID = str;
                            }
                            break;
                        case "AddBoxingMaxNum":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nAddBoxingMaxNum))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAddBoxingMaxNum");
                                }
                            }
                            else
                            {
                                Lineobj.m_nAddBoxingMaxNum = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "UseCD":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nUseCD))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nUseCD");
                                }
                            }
                            else
                            {
                                Lineobj.m_nUseCD = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "PvpUseCD":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nPvpUseCD))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPvpUseCD");
                                }
                            }
                            else
                            {
                                Lineobj.m_nPvpUseCD = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "UseType":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nUseType))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nUseType");
                                }
                            }
                            else
                            {
                                Lineobj.m_nUseType = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "UseValue":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nUseValue))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nUseValue");
                                }
                            }
                            else
                            {
                                Lineobj.m_nUseValue = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "PickUpShowName":
                            if (Lines.Length > idx)
                            {
                                Lineobj.m_strPickUpShowName = str;
                            }
                            break;
                        case "MaxCount":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nMaxCount))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMaxCount");
                                }
                            }
                            else
                            {
                                Lineobj.m_nMaxCount = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "MaxUseCount":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nMaxUseCount))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMaxUseCount");
                                }
                            }
                            else
                            {
                                Lineobj.m_nMaxUseCount = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "EffDesc":
                            if (Lines.Length > idx)
                            {
                                Lineobj.m_strEffDesc = str;
                            }
                            break;
                        case "PveSell":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nPveSell))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPveSell");
                                }
                            }
                            else
                            {
                                Lineobj.m_nPveSell = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "SortID":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nSortID))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSortID");
                                }
                            }
                            else
                            {
                                Lineobj.m_nSortID = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "PvpSell":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nPvpSell))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPvpSell");
                                }
                            }
                            else
                            {
                                Lineobj.m_nPvpSell = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "PveCarry":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nPveCarry))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPveCarry");
                                }
                            }
                            else
                            {
                                Lineobj.m_nPveCarry = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "PvpCarry":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nPvpCarry))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPvpCarry");
                                }
                            }
                            else
                            {
                                Lineobj.m_nPvpCarry = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "ShowUI":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nShowUI))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShowUI");
                                }
                            }
                            else
                            {
                                Lineobj.m_nShowUI = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "BaseValue":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nBaseValue))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBaseValue");
                                }
                            }
                            else
                            {
                                Lineobj.m_nBaseValue = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "IntensifyValue":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nIntensifyValue))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIntensifyValue");
                                }
                            }
                            else
                            {
                                Lineobj.m_nIntensifyValue = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "AddStarValue":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nAddStarValue))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAddStarValue");
                                }
                            }
                            else
                            {
                                Lineobj.m_nAddStarValue = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "AddStarReduceCD":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nAddStarReduceCD))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAddStarReduceCD");
                                }
                            }
                            else
                            {
                                Lineobj.m_nAddStarReduceCD = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "AutoPickup":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nAutoPickup))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAutoPickup");
                                }
                            }
                            else
                            {
                                Lineobj.m_nAutoPickup = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "TouchAutoPickUp":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nTouchAutoPickUp))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTouchAutoPickUp");
                                }
                            }
                            else
                            {
                                Lineobj.m_nTouchAutoPickUp = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "ItemExp":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nItemExp))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nItemExp");
                                }
                            }
                            else
                            {
                                Lineobj.m_nItemExp = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "StarExp":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nStarExp))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStarExp");
                                }
                            }
                            else
                            {
                                Lineobj.m_nStarExp = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "Custom":
                            if (Lines.Length > idx)
                            {
                                Lineobj.m_strCustom = str;
                            }
                            break;
                        case "ExistTime":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nExistTime))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nExistTime");
                                }
                            }
                            else
                            {
                                Lineobj.m_nExistTime = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "CopyItemAtlas":
                            if (Lines.Length > idx)
                            {
                                Lineobj.m_strCopyItemAtlas = str;
                            }
                            break;
                        case "SpriteName":
                            if (Lines.Length > idx)
                            {
                                Lineobj.m_strSpriteName = str;
                            }
                            break;
                        case "PickupScore":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out Lineobj.m_nPickupScore))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPickupScore");
                                }
                            }
                            else
                            {
                                Lineobj.m_nPickupScore = 0;
                                List<int> li;
                                if (spaceList.TryGetValue(Lineobj, out li))
                                {
                                    li.Add(idx);
                                }
                                else
                                {
                                    li = new List<int>();
                                    li.Add(idx);
                                    spaceList.Add(Lineobj, li);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // Stores the row's whole cell array, not a single cell, so a row with
                            // several unknown columns stores the same array again for each of
                            // them. For example, header "ItemID\tName\tFoo" with line "1001\t\t7"
                            // stores ["1001", "", "7"]. SaveToFile takes cells[2] for the Foo
                            // column and writes "7" back in that position.
                            cellList[Lineobj] = Line;
                            break;
				}
                    // Incremented after the switch for every cell, including cells whose column
                    // matched no case, so positions stay aligned with anIndex.
                    idx++;
				}
                // The first repeated ItemID aborts the whole load. Rows added before it remain in
                // m_hTblCopyItem. The later rows are never read. textBytes is cleared, so the next
                // LoadFromFile fetches fresh bytes.
                if (!_AddItem(Lineobj.m_nItemID, Lineobj))
				{
					// The rejected row's entries in spaceList and cellList, made while its cells
					// were parsed, stay in place, although the row itself was not added to
					// m_hTblCopyItem.
					textBytes = null;
					return false;
				}
			}
			// oVecLines.Count includes the two header lines and any whitespace-only lines, so a
			// file with two header lines and 100 data rows logs 102. The column figure is
			// keyList.Count, not the number of columns in the file.
			LSLog.Log(LSLogTag.TargetServer, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the buffer after success means the next LoadFromFile either uses bytes from
            // a new PreLoadFileBundle or fetches them itself.
            textBytes = null; 
            return true;
        }


		/// <summary>
		/// Rebuilds the table text from the loaded rows and overwrites filePath. It depends on the
		/// last load: the header lines come from oVecLines, the column order from anIndex, and the
		/// empty-cell and unknown-column records from spaceList and cellList. Changes made to row
		/// objects in m_hTblCopyItem after loading appear in the output, except in cells recorded
		/// as empty, which stay empty.
		/// </summary>
		public void SaveToFile()
		{
			// filePath is null until a load has read its bytes through LoadTableTxt, so a class
			// that has only loaded preloaded bytes returns here without writing.
			if (string.IsNullOrEmpty(filePath)) return;
			//刷新数据sb
			sb = new StringBuilder();
			

			//锁头
			this.sb.Append(this.oVecLines[0]);
			// AppendLine ends the two header lines with Environment.NewLine, while the data rows
			// below end with a literal "\r\n". On a platform whose newline is "\n", the two
			// endings differ in the output.
			this.sb.AppendLine();

			this.sb.Append(this.oVecLines[1]);
			this.sb.AppendLine();


			//循环每行
			foreach (KeyValuePair<int, StrucCTblCopyItem> kv in m_hTblCopyItem)
			{
				// Rows are written in the dictionary's enumeration order, which Dictionary does
				// not define. The file's original row order is therefore not promised, and
				// whitespace-only lines are never written.
				StrucCTblCopyItem rd = kv.Value;
				List<int> li;
				// contains is false for a row with no empty integer cells. li is then null, and
				// the && below never reads it.
				bool contains = spaceList.TryGetValue(rd, out li);

				// Each row gets exactly anIndex.Count cells, one per header column, whatever
				// number of cells its source line had.
				for (int i = 0; i < anIndex.Count; ++i)
				{
					// Recorded empty cells are written as empty, so an ItemID left blank in the
					// file stays blank even though the row is stored under key 0.
					if (contains && li.Contains(i))
					{
						this.sb.Append("");
					}
					else
					{
						// Same name dispatch as loading. Integer fields print in plain decimal, so
						// a cell such as "007" or "+5", which parsed to 7 or 5, is written back as
						// "7" or "5".
						switch (anIndex[(int)i])
						{
                                                        case "ItemID":
                                   this.sb.Append(rd.m_nItemID.ToString());
                                   break;
                            case "Name":
                                   // String fields are appended through ToString, so each must be
                                   // non-null here. Loading assigns every string column present in
                                   // the line, with empty cells assigned "".
                                   this.sb.Append(rd.m_strName.ToString());
                                   break;
                            case "Subtype":
                                   this.sb.Append(rd.m_nSubtype.ToString());
                                   break;
                            case "FiveElements":
                                   this.sb.Append(rd.m_nFiveElements.ToString());
                                   break;
                            case "TakeOut":
                                   this.sb.Append(rd.m_nTakeOut.ToString());
                                   break;
                            case "AutoUse":
                                   this.sb.Append(rd.m_nAutoUse.ToString());
                                   break;
                            case "HeroOwner":
                                   this.sb.Append(rd.m_strHeroOwner.ToString());
                                   break;
                            case "Attr_Life":
                                   this.sb.Append(rd.m_nAttr_Life.ToString());
                                   break;
                            case "Attr_Rage":
                                   this.sb.Append(rd.m_nAttr_Rage.ToString());
                                   break;
                            case "Attr_Tired":
                                   this.sb.Append(rd.m_nAttr_Tired.ToString());
                                   break;
                            case "AbilityID":
                                   this.sb.Append(rd.m_strAbilityID.ToString());
                                   break;
                            case "AddBoxingMaxNum":
                                   this.sb.Append(rd.m_nAddBoxingMaxNum.ToString());
                                   break;
                            case "UseCD":
                                   this.sb.Append(rd.m_nUseCD.ToString());
                                   break;
                            case "PvpUseCD":
                                   this.sb.Append(rd.m_nPvpUseCD.ToString());
                                   break;
                            case "UseType":
                                   this.sb.Append(rd.m_nUseType.ToString());
                                   break;
                            case "UseValue":
                                   this.sb.Append(rd.m_nUseValue.ToString());
                                   break;
                            case "PickUpShowName":
                                   this.sb.Append(rd.m_strPickUpShowName.ToString());
                                   break;
                            case "MaxCount":
                                   this.sb.Append(rd.m_nMaxCount.ToString());
                                   break;
                            case "MaxUseCount":
                                   this.sb.Append(rd.m_nMaxUseCount.ToString());
                                   break;
                            case "EffDesc":
                                   this.sb.Append(rd.m_strEffDesc.ToString());
                                   break;
                            case "PveSell":
                                   this.sb.Append(rd.m_nPveSell.ToString());
                                   break;
                            case "SortID":
                                   this.sb.Append(rd.m_nSortID.ToString());
                                   break;
                            case "PvpSell":
                                   this.sb.Append(rd.m_nPvpSell.ToString());
                                   break;
                            case "PveCarry":
                                   this.sb.Append(rd.m_nPveCarry.ToString());
                                   break;
                            case "PvpCarry":
                                   this.sb.Append(rd.m_nPvpCarry.ToString());
                                   break;
                            case "ShowUI":
                                   this.sb.Append(rd.m_nShowUI.ToString());
                                   break;
                            case "BaseValue":
                                   this.sb.Append(rd.m_nBaseValue.ToString());
                                   break;
                            case "IntensifyValue":
                                   this.sb.Append(rd.m_nIntensifyValue.ToString());
                                   break;
                            case "AddStarValue":
                                   this.sb.Append(rd.m_nAddStarValue.ToString());
                                   break;
                            case "AddStarReduceCD":
                                   this.sb.Append(rd.m_nAddStarReduceCD.ToString());
                                   break;
                            case "AutoPickup":
                                   this.sb.Append(rd.m_nAutoPickup.ToString());
                                   break;
                            case "TouchAutoPickUp":
                                   this.sb.Append(rd.m_nTouchAutoPickUp.ToString());
                                   break;
                            case "ItemExp":
                                   this.sb.Append(rd.m_nItemExp.ToString());
                                   break;
                            case "StarExp":
                                   this.sb.Append(rd.m_nStarExp.ToString());
                                   break;
                            case "Custom":
                                   this.sb.Append(rd.m_strCustom.ToString());
                                   break;
                            case "ExistTime":
                                   this.sb.Append(rd.m_nExistTime.ToString());
                                   break;
                            case "CopyItemAtlas":
                                   this.sb.Append(rd.m_strCopyItemAtlas.ToString());
                                   break;
                            case "SpriteName":
                                   this.sb.Append(rd.m_strSpriteName.ToString());
                                   break;
                            case "PickupScore":
                                   this.sb.Append(rd.m_nPickupScore.ToString());
                                   break;
                            case "NODEFINE":
                                            string[] cells;
                                            // i is the column position, so cells[i] is this row's
                                            // original text for the unknown column. Nothing is
                                            // written when the row has no stored cells or when its
                                            // source line was shorter than the header.
                                            if (cellList.TryGetValue(rd, out cells) && i < cells.Length) this.sb.Append(cells[i]);
                                            break;
						}
					}
					// A tab goes between columns and "\r\n" after the last, so a 39-column row has
					// 38 tabs. If anIndex is empty, the loop body never runs and a row writes
					// nothing, not even a line ending.
					if (i < anIndex.Count - 1) this.sb.Append("\t"); else
					{
						this.sb.Append("\r\n");
					}
				}
			}
			// File.SetAttributes clears a read-only flag so the overwrite can succeed. It is
			// skipped when the file does not exist yet.
			if (File.Exists(this.filePath))
				File.SetAttributes(this.filePath, FileAttributes.Normal);
			// false truncates and overwrites the file. Encoding.Unicode is UTF-16 little-endian,
			// and StreamWriter writes its byte order mark first. That mark is what lets the
			// StreamReader in LoadFromFile decode the file again.
			StreamWriter sw = new StreamWriter(this.filePath, false, Encoding.Unicode);
			sw.Write(this.sb);
			sw.Close();
			sw.Dispose();
		}

		

        /// <summary>
        /// Returns the row for nItemID, or null when there is none. Rows whose ItemID cell was
        /// empty or unparsable are stored under 0 and are found with Get(0).
        /// </summary>
        public StrucCTblCopyItem Get(System.Int32 nItemID)
        {
          if (m_hTblCopyItem.ContainsKey(nItemID))
            return m_hTblCopyItem[nItemID];
          else
            return null;
        }
                
        /// <summary>
        /// Adds a row only when no row with that ID is stored yet, using Get as the test. On a
        /// repeat it returns false and leaves the stored row in place. LoadFromFile treats false as
        /// fatal for the whole load.
        /// </summary>
        public Boolean _AddItem(System.Int32 nItemID, StrucCTblCopyItem poItem)
        {
          if (Get(nItemID) != null) 
          {
			// The ID is cast to uint for the message, so a negative ID such as -1 is shown as
			// 4294967295.
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID {1} repeat", m_strFile, (uint)nItemID));
            return false;
          }
          // Dictionary.Add throws on a repeated key, and the Get test above returns false before
          // that can happen.
          m_hTblCopyItem.Add(nItemID, poItem);
          return true; 
        }
        
        /// <summary>
        /// Rows of the last load keyed by ItemID. LoadFromFile clears it first. It is public and
        /// mutable, so outside code can add or change rows, and SaveToFile writes whatever it holds
        /// at the time of the call.
        /// </summary>
        public Dictionary<System.Int32, StrucCTblCopyItem> m_hTblCopyItem = new Dictionary<System.Int32, StrucCTblCopyItem>();
        /// <summary>
        /// Static, so every instance and every call of PreLoadFileBundle and LoadFromFile use this
        /// same name, and changing it affects all of them. It is also the file name shown in each
        /// log message.
        /// </summary>
        static public System.String m_strFile = "gamedata/tbdata/table/copyitem";
        

		/// <summary>
		/// Maps column position to field name and is rebuilt from oVecLines[1] on each load.
		/// SaveToFile uses its count as the number of cells per row and its names to choose each
		/// cell's field.
		/// </summary>
		Dictionary<int, string> anIndex = new Dictionary<int, string>();

		/// <summary>
		/// For each row object, holds the positions of integer cells that were empty in the file.
		/// Those fields hold 0 in memory and are written back as empty cells. A row with no empty
		/// integer cells has no entry.
		/// </summary>
		Dictionary<StrucCTblCopyItem, List<int>> spaceList = new Dictionary<StrucCTblCopyItem, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		Dictionary<StrucCTblCopyItem, string[]> cellList = new Dictionary<StrucCTblCopyItem, string[]>();

		/// <summary>
		/// The 39 column names this class maps to fields. Loading checks its count and whether each
		/// header name is in it, while the field for each column comes from the switch. It is
		/// public and mutable, so removing a name makes that column load as NODEFINE, and its cells
		/// are then kept through cellList instead of a field.
		/// </summary>
		public List<string> keyList = new List<string>(){ 
			"ItemID",
			"Name",
			"Subtype",
			"FiveElements",
			"TakeOut",
			"AutoUse",
			"HeroOwner",
			"Attr_Life",
			"Attr_Rage",
			"Attr_Tired",
			"AbilityID",
			"AddBoxingMaxNum",
			"UseCD",
			"PvpUseCD",
			"UseType",
			"UseValue",
			"PickUpShowName",
			"MaxCount",
			"MaxUseCount",
			"EffDesc",
			"PveSell",
			"SortID",
			"PvpSell",
			"PveCarry",
			"PvpCarry",
			"ShowUI",
			"BaseValue",
			"IntensifyValue",
			"AddStarValue",
			"AddStarReduceCD",
			"AutoPickup",
			"TouchAutoPickUp",
			"ItemExp",
			"StarExp",
			"Custom",
			"ExistTime",
			"CopyItemAtlas",
			"SpriteName",
			"PickupScore",

		};
	}
}
