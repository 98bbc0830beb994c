/*
 * Loads a tab-separated item table into a dictionary keyed by ItemID, and can write the parsed
 * rows back out as text. PreLoadFileBundle can first fetch the bytes asynchronously into
 * textBytes. LoadFromFile then uses those bytes, or reads the table through LoadTableTxt, keeps
 * every line, maps the header's columns to names in anIndex, and parses each later line into one
 * row object added through _AddItem. While parsing it records, per row object, which numeric cells
 * were empty (spaceList) and the raw cells of rows with unknown columns (cellList). SaveToFile
 * needs a prior load: it uses those records to rebuild the first two lines, the column order, the
 * blank cells and the unknown cells. Get looks rows up by ID and returns null when the ID is
 * absent.
 */
using Tableload;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;

namespace Tableload
{
/// <summary>
/// Each load replaces the whole table. All bookkeeping is per instance except m_strFile, which is
/// static and shared by every instance.
/// </summary>
public class CTblMasterAccessory
{
    /// <summary>
    /// Target path for SaveToFile. It is set only when LoadFromFile fetches the bytes itself
    /// through LoadTableTxt, and it is never cleared. After a load from preloaded bytes it keeps
    /// whatever an earlier load set, or stays null.
    /// </summary>
    private string filePath;
    /// <summary>
    /// Every line of the last loaded text in file order, blank lines included, so index k holds
    /// file row k + 1. Index 0 is only echoed back by SaveToFile, index 1 is the header of column
    /// names, and data rows start at index 2.
    /// </summary>
    private List<string> oVecLines;
    
    /// <summary>
    /// 源字符串
    /// </summary>
    public StringBuilder sb;

    /// <summary>
    /// Raw table bytes waiting to be parsed. PreLoadFileBundle fills it, and LoadFromFile consumes
    /// it and sets it back to null after both a successful run and a duplicate-ID failure, so each
    /// set of bytes is parsed at most once.
    /// </summary>
    private byte[] textBytes;
    /// <summary>
    /// Fetches the table bytes from a bundle so that a later LoadFromFile parses them without a
    /// fetch of its own. The callback gets m_strFile, not the area-substituted name, and runs only
    /// when the async load calls back. A LoadFromFile issued before then finds textBytes still null
    /// and loads through LoadTableTxt instead.
    /// </summary>
    public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
    {
        // The $area$ token is replaced by the area argument. The m_strFile declared below holds no
        // such token, so with it the name passes through unchanged.
        string strTmpFile = m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync(strTmpFile, bytes =>
        {
            // The bytes are only stored here; all parsing and all table state changes happen
            // later, in LoadFromFile.
            textBytes = bytes;
            callback?.Invoke(m_strFile);
        });
    }
    /// <summary>
    /// 从文件里加载描述表
    /// </summary>
    /// <returns>成功或失败</returns>
    public bool LoadFromFile(string path = "", string area = "land")
    {
        // Every load starts from empty rows, an empty header map and empty blank-cell and
        // unknown-cell records, so nothing from an earlier load carries over into this one or into
        // a later save.
        m_hTblMasterAccessory.Clear();
        anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
        oVecLines = new List<string>();
        string strTmpFile = m_strFile.Replace("$area$", area);
        // Bytes left by PreLoadFileBundle take priority. Only without them is the table read
        // through LoadTableTxt, and only in that branch is filePath set for SaveToFile.
        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strTmpFile);
            // Substring(9) drops the first nine characters of the table name. With m_strFile as
            // declared and path "out/", filePath becomes "out/tbdata/table/masteraccessory.txt".
            filePath = path + strTmpFile.Substring(9) + ".txt";
        }

        // If the fetch fails, the method returns false before any line is read, and the clears
        // above leave the table empty.
        if (textBytes == null)
        {
            return false;
        }
        //读取文件
        Stream input = new MemoryStream(textBytes);
        StreamReader oFileReader = new StreamReader(input); //ReadFile
        // The first line is added before the loop and each later non-null line inside it, so the
        // list mirrors the file line for line.
        string strBuffer = oFileReader.ReadLine();
        oVecLines.Add(strBuffer);
        while (null != strBuffer)
        {
            strBuffer = oFileReader.ReadLine();

            // A blank or whitespace-only line is still kept in oVecLines; it gets a log entry and is
            // skipped as a row. Count + 1 is the 1-based row number this line is about to take.
            if (strBuffer != null && string.IsNullOrEmpty(strBuffer.Trim()))
                LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1) );

            if (strBuffer != null)
                oVecLines.Add(strBuffer);
        }
        // Closing the reader also closes the MemoryStream it wraps; every line is already held in
        // oVecLines.
        oFileReader.Close();

        //获得索引
        string[] szbuff = oVecLines[1].Split('\t');
        // A header whose column count differs from keyList only logs; parsing goes on. Columns are
        // matched by name, so a reordered header still loads into the right fields.
        if(szbuff.Length != keyList.Count)
        {
            LSLog.Log(LSLogTag.Tablize, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
        }

        // Builds anIndex from the header: position i maps to the column's name, or to NODEFINE.
        // Example: the header "ItemID, Name, Foo" (tab-separated) gives 0 to ItemID, 1 to Name and
        // 2 to NODEFINE.
        for (uint i = 0; i < szbuff.Length; ++i)
        {
            string szIn = szbuff[i];
            // A header that keyList does not know is renamed NODEFINE. The parse switch then
            // keeps that column's cells, and SaveToFile writes them back.
            if(!keyList.Contains(szIn))
            {
                LSLog.Log(LSLogTag.Tablize, $"Load File{m_strFile} has changed, , {szbuff[i]} is New Add, Please Rebuild code!!(*Editor can skip*)");
                szIn = "NODEFINE";
            }

            // anIndex is cleared at the start of each load, and entries are replaced by position.
            if (anIndex.ContainsKey((int)i))
            {
                anIndex[(int)i] = szIn;
                
            }
            else
            {
                anIndex.Add((int)i, szIn);
            }

        }

        //开始解释数据
        for (uint i = 2; i < oVecLines.Count; ++i)
        {
            // Blank lines stay in oVecLines only so that row numbers in the logs match the file.
            // Here they are passed over and make no row.
            if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                continue;
            // Cells are tied to columns purely by position, through anIndex.
            string[] szBuffer = oVecLines[(int)i].Split('\t');
            // A fresh row object for each line. It is also the key into spaceList and cellList, so
            // those records belong to this row alone.
            StrucCTblMasterAccessory oItem = new StrucCTblMasterAccessory();

            // A line shorter than the header leaves its later fields at their defaults. Those
            // positions are not recorded in spaceList, so a missing numeric cell is saved back as
            // 0.
            for (int j = 0; j < szBuffer.Length; j++)
            {
                string szTmp = szBuffer[j];

                //索引表大于实际表列则丢弃
                if (j >  anIndex.Count - 1)
                {
                    // Example: with a three-column header, a line of five cells ignores cells 3
                    // and 4, and SaveToFile does not write them back.
                    continue;
                }

                // The column name picks the field. Every numeric column follows one pattern: a
                // non-empty cell is parsed, while an empty cell sets 0 and records its position in
                // spaceList. Every text column stores its cell as is.
                switch (anIndex[j])
                {
					case "ItemID":
                        // Only a non-empty cell is parsed. int.TryParse accepts surrounding spaces
                        // and a sign, so " 12" becomes 12. Text such as "12a" fails, leaves the
                        // field at 0 and logs row i + 1, which is row 3 for the first data line.
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nItemID))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nItemID");
                            }
                        }
                        else
                        {
							// An empty ItemID becomes 0. Two rows with an empty ItemID therefore
							// collide in _AddItem and stop the load.
							oItem.m_nItemID = 0;
                            List<int> items;
                            // spaceList collects, per row object, the positions of numeric cells
                            // that were empty, so SaveToFile writes them back empty instead of as
                            // 0. Example: empty cells in columns 2 and 5 of one row map that row
                            // to [2, 5].
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "Name":
                        // Text cells need no spaceList entry: an empty cell is stored as an empty
                        // string and is saved back as empty.
                        if(szbuff.Length > j)
                        {
							oItem.m_strName = szTmp;
                        }
                        
						break;
					case "Pos":
                        if(szTmp.Length > 0)
                        {
                            // A cell that is present but fails to parse is not recorded in
                            // spaceList. SaveToFile therefore writes it back as 0, and the
                            // original text is not kept.
                            if(!int.TryParse(szTmp, out oItem.m_nPos))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nPos");
                            }
                        }
                        else
                        {
							oItem.m_nPos = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "SuitID":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nSuitID))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nSuitID");
                            }
                        }
                        else
                        {
							oItem.m_nSuitID = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "SuitName":
                        if(szbuff.Length > j)
                        {
							oItem.m_strSuitName = szTmp;
                        }
                        
						break;
					case "NeedLevel":
                        if(szTmp.Length > 0)
                        {
                            // A number beyond the int range, such as 3000000000, also fails
                            // TryParse. It logs an error and leaves the field at 0.
                            if(!int.TryParse(szTmp, out oItem.m_nNeedLevel))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nNeedLevel");
                            }
                        }
                        else
                        {
							oItem.m_nNeedLevel = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "Decompose":
                        if(szbuff.Length > j)
                        {
							oItem.m_strDecompose = szTmp;
                        }
                        
						break;
					case "Grade":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nGrade))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nGrade");
                            }
                        }
                        else
                        {
							oItem.m_nGrade = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "SmeltFragment":
                        // Text cells are stored untrimmed and unchecked, so surrounding spaces
                        // survive the load and the save.
                        if(szbuff.Length > j)
                        {
							oItem.m_strSmeltFragment = szTmp;
                        }
                        
						break;
					case "AddAttr":
                        if(szbuff.Length > j)
                        {
							oItem.m_strAddAttr = szTmp;
                        }
                        
						break;
					case "IntensifyAttr":
                        if(szbuff.Length > j)
                        {
							oItem.m_strIntensifyAttr = szTmp;
                        }
                        
						break;
					case "JLLevelMax":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nJLLevelMax))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nJLLevelMax");
                            }
                        }
                        else
                        {
							oItem.m_nJLLevelMax = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "QHLevelMax":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nQHLevelMax))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nQHLevelMax");
                            }
                        }
                        else
                        {
							oItem.m_nQHLevelMax = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "JlAttr":
                        if(szbuff.Length > j)
                        {
							oItem.m_strJlAttr = szTmp;
                        }
                        
						break;
					case "FixedBaseAttrGroup":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nFixedBaseAttrGroup))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nFixedBaseAttrGroup");
                            }
                        }
                        else
                        {
							oItem.m_nFixedBaseAttrGroup = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "FixedRandBaseAttrGroup":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nFixedRandBaseAttrGroup))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nFixedRandBaseAttrGroup");
                            }
                        }
                        else
                        {
							oItem.m_nFixedRandBaseAttrGroup = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					// Each numbered variant in this group fills its own field. A variant missing
					// from the header leaves its field at the default, and the save does not write
					// it because anIndex never names it.
					case "DefaultBaseAttrRandGroup1st":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nDefaultBaseAttrRandGroup1st))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nDefaultBaseAttrRandGroup1st");
                            }
                        }
                        else
                        {
							oItem.m_nDefaultBaseAttrRandGroup1st = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "DefaultBaseAttrRandGroup2nd":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nDefaultBaseAttrRandGroup2nd))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nDefaultBaseAttrRandGroup2nd");
                            }
                        }
                        else
                        {
							oItem.m_nDefaultBaseAttrRandGroup2nd = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "DefaultBaseAttrRandGroup3rd":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nDefaultBaseAttrRandGroup3rd))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nDefaultBaseAttrRandGroup3rd");
                            }
                        }
                        else
                        {
							oItem.m_nDefaultBaseAttrRandGroup3rd = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "DefaultBaseAttrRandGroup4th":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nDefaultBaseAttrRandGroup4th))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nDefaultBaseAttrRandGroup4th");
                            }
                        }
                        else
                        {
							oItem.m_nDefaultBaseAttrRandGroup4th = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "RefreshBaseAttrRandGroup1st":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nRefreshBaseAttrRandGroup1st))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nRefreshBaseAttrRandGroup1st");
                            }
                        }
                        else
                        {
							oItem.m_nRefreshBaseAttrRandGroup1st = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "RefreshBaseAttrRandGroup2nd":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nRefreshBaseAttrRandGroup2nd))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nRefreshBaseAttrRandGroup2nd");
                            }
                        }
                        else
                        {
							oItem.m_nRefreshBaseAttrRandGroup2nd = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "RefreshBaseAttrRandGroup3rd":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nRefreshBaseAttrRandGroup3rd))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nRefreshBaseAttrRandGroup3rd");
                            }
                        }
                        else
                        {
							oItem.m_nRefreshBaseAttrRandGroup3rd = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "RefreshBaseAttrRandGroup4th":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nRefreshBaseAttrRandGroup4th))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nRefreshBaseAttrRandGroup4th");
                            }
                        }
                        else
                        {
							oItem.m_nRefreshBaseAttrRandGroup4th = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "CriticalBaseAttrRandGroup1st":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nCriticalBaseAttrRandGroup1st))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nCriticalBaseAttrRandGroup1st");
                            }
                        }
                        else
                        {
							oItem.m_nCriticalBaseAttrRandGroup1st = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "CriticalBaseAttrRandGroup2nd":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nCriticalBaseAttrRandGroup2nd))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nCriticalBaseAttrRandGroup2nd");
                            }
                        }
                        else
                        {
							oItem.m_nCriticalBaseAttrRandGroup2nd = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "CriticalBaseAttrRandGroup3rd":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nCriticalBaseAttrRandGroup3rd))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nCriticalBaseAttrRandGroup3rd");
                            }
                        }
                        else
                        {
							oItem.m_nCriticalBaseAttrRandGroup3rd = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "CriticalBaseAttrRandGroup4th":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nCriticalBaseAttrRandGroup4th))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nCriticalBaseAttrRandGroup4th");
                            }
                        }
                        else
                        {
							oItem.m_nCriticalBaseAttrRandGroup4th = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "RefreshCriticalCount":
                        // A negative value such as -2 parses and is stored as is. No numeric
                        // column enforces a range.
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nRefreshCriticalCount))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nRefreshCriticalCount");
                            }
                        }
                        else
                        {
							oItem.m_nRefreshCriticalCount = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "SkillAttrGroup1st":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nSkillAttrGroup1st))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nSkillAttrGroup1st");
                            }
                        }
                        else
                        {
							oItem.m_nSkillAttrGroup1st = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "SkillAttrGroup2nd":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nSkillAttrGroup2nd))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nSkillAttrGroup2nd");
                            }
                        }
                        else
                        {
							oItem.m_nSkillAttrGroup2nd = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "RefreshSkillAttrRandGroup1st":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nRefreshSkillAttrRandGroup1st))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nRefreshSkillAttrRandGroup1st");
                            }
                        }
                        else
                        {
							oItem.m_nRefreshSkillAttrRandGroup1st = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					case "RefreshSkillAttrRandGroup2nd":
                        if(szTmp.Length > 0)
                        {
                            if(!int.TryParse(szTmp, out oItem.m_nRefreshSkillAttrRandGroup2nd))
                            {
                                if(!string.IsNullOrEmpty(szTmp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nRefreshSkillAttrRandGroup2nd");
                            }
                        }
                        else
                        {
							oItem.m_nRefreshSkillAttrRandGroup2nd = 0;
                            List<int> items;
                            if (spaceList.TryGetValue(oItem, out items))
                            {
                                items.Add(j);
                            }
                            else
                            {
                                items = new List<int>(); items.Add(j);
                                spaceList.Add(oItem, items);
                            }
                        }

						break;
					// The whole split line is stored, not just this cell, because SaveToFile picks
					// cells back out by position. With several unknown columns, the same array is
					// stored again under the same row.
					case "NODEFINE":
						cellList[oItem] = szBuffer;
						break;
				}
            }

            // A duplicate ID stops the load with false. Rows added before it stay in the table
            // until the next load clears them, and textBytes is cleared so that load fetches
            // fresh data.
            if (!_AddItem(oItem.m_nItemID, oItem))
            {
                textBytes = null;
                return false;
            }
        }

        // The line count includes the first two lines and any blank lines. The column count is
        // taken from keyList, not from the header.
        LSLog.Log(LSLogTag.Tablize, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
        // Clearing textBytes makes the next LoadFromFile fetch again, unless PreLoadFileBundle has
        // refilled it first.
        textBytes = null;
        return true;
    }
    
    /// <summary>
    /// Rebuilds the table text from the last load and overwrites filePath with it. oVecLines,
    /// anIndex, spaceList and cellList from that load decide the first two lines, the column order,
    /// and which cells stay blank or are copied verbatim. Rows put into m_hTblMasterAccessory by
    /// other code have no such records, so every numeric field is written and unknown columns are
    /// left empty.
    /// </summary>
    public void SaveToFile()
    {
        // Returns without writing when no load has gone through LoadTableTxt to set filePath.
        if(string.IsNullOrEmpty(filePath))
            return;

        sb = new StringBuilder();
        // The first two lines are echoed as read. A header with unknown columns therefore keeps
        // their original names, even though anIndex holds NODEFINE for them.
        sb.Append(oVecLines[0]);
        sb.AppendLine();

        sb.Append(oVecLines[1]);
        sb.AppendLine();

        //根据每行定义的元素，按顺序向字段添加
        foreach (KeyValuePair<int, StrucCTblMasterAccessory> pair in m_hTblMasterAccessory)
        {
            // Rows are written in the order the dictionary enumerates them, one line per stored
            // row. Blank source lines and ignored trailing cells are not reproduced.
            StrucCTblMasterAccessory d = pair.Value;
            
            List<int> items;
            // bcon tells whether this row had any empty numeric cell; only then are its recorded
            // positions checked.
            bool bcon = spaceList.TryGetValue(d, out items);
            
            // Columns are written in the order of the loaded header, so the output keeps the input
            // layout even when that layout differs from keyList.
            for (int i = 0, length = anIndex.Count; i < length; i++)
            {
                
                if(bcon && items.Contains(i))
                {
                    // Appending an empty string adds nothing, which leaves the cell blank between
                    // its tabs.
                    sb.Append("");
                }
                else
                {
                    // Numeric fields are written with ToString, so a cell parsed from " 07" is
                    // saved as "7".
                    switch (anIndex[i])
                    {
                        case "ItemID":
                            sb.Append(d.m_nItemID.ToString());
                            break;
                        case "Name":
                            sb.Append(d.m_strName.ToString());
                            break;
                        case "Pos":
                            sb.Append(d.m_nPos.ToString());
                            break;
                        case "SuitID":
                            sb.Append(d.m_nSuitID.ToString());
                            break;
                        case "SuitName":
                            sb.Append(d.m_strSuitName.ToString());
                            break;
                        case "NeedLevel":
                            sb.Append(d.m_nNeedLevel.ToString());
                            break;
                        case "Decompose":
                            sb.Append(d.m_strDecompose.ToString());
                            break;
                        case "Grade":
                            sb.Append(d.m_nGrade.ToString());
                            break;
                        case "SmeltFragment":
                            sb.Append(d.m_strSmeltFragment.ToString());
                            break;
                        case "AddAttr":
                            sb.Append(d.m_strAddAttr.ToString());
                            break;
                        case "IntensifyAttr":
                            sb.Append(d.m_strIntensifyAttr.ToString());
                            break;
                        case "JLLevelMax":
                            sb.Append(d.m_nJLLevelMax.ToString());
                            break;
                        case "QHLevelMax":
                            sb.Append(d.m_nQHLevelMax.ToString());
                            break;
                        case "JlAttr":
                            sb.Append(d.m_strJlAttr.ToString());
                            break;
                        case "FixedBaseAttrGroup":
                            sb.Append(d.m_nFixedBaseAttrGroup.ToString());
                            break;
                        case "FixedRandBaseAttrGroup":
                            sb.Append(d.m_nFixedRandBaseAttrGroup.ToString());
                            break;
                        case "DefaultBaseAttrRandGroup1st":
                            sb.Append(d.m_nDefaultBaseAttrRandGroup1st.ToString());
                            break;
                        case "DefaultBaseAttrRandGroup2nd":
                            sb.Append(d.m_nDefaultBaseAttrRandGroup2nd.ToString());
                            break;
                        case "DefaultBaseAttrRandGroup3rd":
                            sb.Append(d.m_nDefaultBaseAttrRandGroup3rd.ToString());
                            break;
                        case "DefaultBaseAttrRandGroup4th":
                            sb.Append(d.m_nDefaultBaseAttrRandGroup4th.ToString());
                            break;
                        case "RefreshBaseAttrRandGroup1st":
                            sb.Append(d.m_nRefreshBaseAttrRandGroup1st.ToString());
                            break;
                        case "RefreshBaseAttrRandGroup2nd":
                            sb.Append(d.m_nRefreshBaseAttrRandGroup2nd.ToString());
                            break;
                        case "RefreshBaseAttrRandGroup3rd":
                            sb.Append(d.m_nRefreshBaseAttrRandGroup3rd.ToString());
                            break;
                        case "RefreshBaseAttrRandGroup4th":
                            sb.Append(d.m_nRefreshBaseAttrRandGroup4th.ToString());
                            break;
                        case "CriticalBaseAttrRandGroup1st":
                            sb.Append(d.m_nCriticalBaseAttrRandGroup1st.ToString());
                            break;
                        case "CriticalBaseAttrRandGroup2nd":
                            sb.Append(d.m_nCriticalBaseAttrRandGroup2nd.ToString());
                            break;
                        case "CriticalBaseAttrRandGroup3rd":
                            sb.Append(d.m_nCriticalBaseAttrRandGroup3rd.ToString());
                            break;
                        case "CriticalBaseAttrRandGroup4th":
                            sb.Append(d.m_nCriticalBaseAttrRandGroup4th.ToString());
                            break;
                        case "RefreshCriticalCount":
                            sb.Append(d.m_nRefreshCriticalCount.ToString());
                            break;
                        case "SkillAttrGroup1st":
                            sb.Append(d.m_nSkillAttrGroup1st.ToString());
                            break;
                        case "SkillAttrGroup2nd":
                            sb.Append(d.m_nSkillAttrGroup2nd.ToString());
                            break;
                        case "RefreshSkillAttrRandGroup1st":
                            sb.Append(d.m_nRefreshSkillAttrRandGroup1st.ToString());
                            break;
                        case "RefreshSkillAttrRandGroup2nd":
                            sb.Append(d.m_nRefreshSkillAttrRandGroup2nd.ToString());
                            break;
                        // Unknown columns were kept during parsing, so their original cells are
                        // written back.
                        case "NODEFINE":
                            string[] cells;
                            if (cellList.TryGetValue(d, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                    }
                }

                // A tab follows every cell but the last, and CR LF ends the row. With three
                // columns, a row gets two tabs and then CR LF.
                if (i < anIndex.Count - 1)
                    sb.Append("\t");
                else
                {
                    sb.Append("\r\n");
                }
            }

        }

        // Clears a read-only flag so the overwrite below can succeed. This is skipped when the
        // file does not exist.
        if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

        // The writer replaces any existing content because append is false. It encodes the text as
        // UTF-16 little-endian with a byte order mark, whatever encoding the loaded bytes used.
        StreamWriter oStreamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
        oStreamWriter.Write(sb);
        // Closing flushes the buffered text to the file before the writer is released.
        oStreamWriter.Close();
        oStreamWriter.Dispose();

    }


    /// <summary>
    /// 从内存中查找一项，找不到返回空
    /// </summary>
    /// <param name="nItemID">要确认的ID</param>
    /// <returns>该项，或找不到返回 空</returns>
    public StrucCTblMasterAccessory Get(int nItemID)
    {
        // A missing ID yields null rather than the exception the indexer would throw, so callers
        // must check for null.
        if(m_hTblMasterAccessory.ContainsKey(nItemID))
            return m_hTblMasterAccessory[nItemID];
        return null;
    }

    /// <summary>
    /// Adds one row under its ID, or returns false without touching the table when the ID is
    /// already present. LoadFromFile treats false as fatal for the whole load. The log casts the ID
    /// to uint, so -1 is reported as 4294967295.
    /// </summary>
    public bool _AddItem(int nItemID, StrucCTblMasterAccessory poItem)
    {
        if (Get(nItemID) != null)
        {
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID {1} repeat", m_strFile, (uint)nItemID));
            return false;
        }
        m_hTblMasterAccessory.Add(nItemID, poItem);
        return true;
    }

    /// <summary>
    /// Parsed rows keyed by ItemID. It is public, so rows added or removed from outside are exactly
    /// what SaveToFile writes.
    /// </summary>
    public Dictionary<int, StrucCTblMasterAccessory> m_hTblMasterAccessory = new Dictionary<int, StrucCTblMasterAccessory>();
    /// <summary>
    /// 描述表的文件名
    /// </summary>
    public static string m_strFile = "gamedata/tbdata/table/masteraccessory";
    /// <summary>
    /// Maps each header position to a column name, or to NODEFINE for names keyList lacks. It
    /// drives both the parse switch and the save order.
    /// </summary>
    private Dictionary<int, string> anIndex = new Dictionary<int, string>();
    /// <summary>
    /// Maps each row object to the positions of its numeric cells that were empty in the source, so
    /// the save can tell an empty cell from an explicit 0.
    /// </summary>
    private Dictionary<StrucCTblMasterAccessory, List<int>> spaceList = new Dictionary<StrucCTblMasterAccessory, List<int>>();
    /// <summary>
    /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
    /// </summary>
    private Dictionary<StrucCTblMasterAccessory, string[]> cellList = new Dictionary<StrucCTblMasterAccessory, string[]>();
    /// <summary>
    /// Known column names. The header is matched against this list by name only, so the list's
    /// order does not affect parsing. Its count is compared with the header's only to log a warning
    /// when they differ.
    /// </summary>
    public List<string> keyList = new List<string>() {"ItemID","Name","Pos","SuitID","SuitName","NeedLevel","Decompose","Grade","SmeltFragment","AddAttr","IntensifyAttr","JLLevelMax","QHLevelMax","JlAttr","FixedBaseAttrGroup","FixedRandBaseAttrGroup","DefaultBaseAttrRandGroup1st","DefaultBaseAttrRandGroup2nd","DefaultBaseAttrRandGroup3rd","DefaultBaseAttrRandGroup4th","RefreshBaseAttrRandGroup1st","RefreshBaseAttrRandGroup2nd","RefreshBaseAttrRandGroup3rd","RefreshBaseAttrRandGroup4th","CriticalBaseAttrRandGroup1st","CriticalBaseAttrRandGroup2nd","CriticalBaseAttrRandGroup3rd","CriticalBaseAttrRandGroup4th","RefreshCriticalCount","SkillAttrGroup1st","SkillAttrGroup2nd","RefreshSkillAttrRandGroup1st","RefreshSkillAttrRandGroup2nd" }; //列索引
}
}
