//=====================================================
// - FileName:      CTblCollectionBuddy.cs
// - Description:   数据表类
//=====================================================

using System;
using System.Collections.Generic;

namespace Tableload
{  
    //数据结构
    [System.Serializable]
    public class StrucCTblCollectionBuddy
    {  
        // ID :作用
        // 一套套装的编号
        public int m_nID;
        // 星级 :作用
        // 1 2……5代表5星 就是这几个子条目是什么星级
        public int m_nStar;
        // 奖励 :作用
        // 属性类型和加成[*部件类型]
        public string m_strReward;
        // 属性描述 :作用
        // 用于显示属性增加的值
        public string m_strDesc;
        /// <summary>
        /// These defaults stay in any field whose cell a row lacks. SaveToFile then writes them
        /// back as "0" and an empty cell, not as blanks.
        /// </summary>
        public StrucCTblCollectionBuddy()
        {  
            m_nID = 0;

            m_nStar = 0;

            m_strReward = "";

            m_strDesc = "";
        }

        /// <summary>
        /// Reads two 32-bit ints and then two strings in the GameData.DataUtil format, in the same
        /// order Serialize writes them. If the field order changes in one method, it must change
        /// the same way in the other.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {  

             
 
            m_nID = br.ReadInt32();        

 
            m_nStar = br.ReadInt32();        

            m_strReward = GameData.DataUtil.ReadString(br);        

            m_strDesc = GameData.DataUtil.ReadString(br);        

        }
        
        /// <summary>
        /// Writes ID, Star, Reward and Desc, the order Deserialize reads them back.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
             
 
            bw.Write( m_nID);        

 
            bw.Write( m_nStar);        

            GameData.DataUtil.Write(bw, m_strReward);        

            GameData.DataUtil.Write(bw, m_strDesc);        

        }
    }
        

    // 塔防精灵套装完成
    public class CTblCollectionBuddy
    {
        //配置表关键字
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// Keyed by the row object. StrucCTblCollectionBuddy does not override Equals, so two rows
        /// with equal values still get separate entries. The lists hold the positions of empty
        /// numeric cells, which SaveToFile writes back as empty.
        /// </summary>
        private Dictionary<StrucCTblCollectionBuddy, List<int>> spaceList = new Dictionary<StrucCTblCollectionBuddy, List<int>>();

        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblCollectionBuddy, string[]> cellList = new Dictionary<StrucCTblCollectionBuddy, string[]>();

        //数据表保存的容器
        public Dictionary<int, List<StrucCTblCollectionBuddy>> m_hTblCollectionBuddy  = new Dictionary<int, List<StrucCTblCollectionBuddy>>();

        
        // table文件路径以及名称
        public static string m_strFile = "gamedata/tbdata/table/collection_buddy";
        
		
        /// <summary>
        /// This is static, so it is shared across instances; LoadFromFile resets it, so a table whose
        /// first row has an empty ID fails the load.
        /// </summary>
        public static int  m_nLastKey = 0;

        // 关键字
        public List<string> keyList = new List<string>() { "ID", "Star", "Reward", "Desc" };

      
		private string filePath;
        private List<string> oVecLines;
        public System.Text.StringBuilder sb;

        private byte[] textBytes;
		/// <summary>
		/// Fetches the bytes asynchronously, so the next LoadFromFile parses them instead of
		/// reading synchronously. The callback gets m_strFile.
		/// </summary>
		public void PreLoadFileBundle( string path = "", string area = "land",  Action<string> callback = null)
        {
            var assetBundleFileName = m_strFile.Replace("$area$", area);
 
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(assetBundleFileName, (byte [] bytes) => {

                textBytes = bytes;

                if(callback != null) callback(m_strFile);

            });

        }

		/// <summary>
		/// Parses the table the same way as the other loaders, except that rows sharing an ID form
		/// a group. A row with an empty or zero ID joins the group of the last row that started
		/// one, through _AddItem and m_nLastKey. Rows keep file order within their group. Returns
		/// false on missing bytes, on an empty first ID or on a repeated ID.
		/// </summary>
		public bool LoadFromFile( string path = "", string area = "land" )
        {
            // 清空之前的缓存数据，是因为本项目中加载文件对象是缓存的，目的是为了提高加载速度
            m_hTblCollectionBuddy.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();
            
            string assetBundleFileName = m_strFile.Replace("$area$", area);

            if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,assetBundleFileName);

                // With path "data/" this gives "data/tbdata/table/collection_buddy.txt". filePath
                // is set only here, so bytes from PreLoadFileBundle leave it unchanged.
                filePath = path + assetBundleFileName.Substring(9) + ".txt";
            } 

            if (textBytes != null)
            {
                System.IO.Stream fileStream = new System.IO.MemoryStream(textBytes);
                System.IO.StreamReader sr = new System.IO.StreamReader(fileStream);
      
                //读取第一行表头，并且加载进来
                string sLine = sr.ReadLine( );
                oVecLines.Add(sLine);
      
                while(sLine != null) 
                {
                    sLine = sr.ReadLine();
                    if(sLine != null && String.IsNullOrEmpty(sLine.Trim()))
                        LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));
                    if(sLine != null)
                        oVecLines.Add(sLine);
                }
                sr.Close();
      
                //读取第二行关键字，当关键字改变需要处理
                string[] index = oVecLines[1].Split('\t');
                if(index.Length != keyList.Count) {
                    LSLog.Log(LSLogTag.UnDefine, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
                }
                for (uint i=0; i<index.Length; i++) {
                    string oKeyValid = index[i];
                    if(!keyList.Contains(oKeyValid))
                    {
                        LSLog.Log(LSLogTag.UnDefine,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, index[i]));
                        oKeyValid = "NODEFINE";
                    }
                    //Dictionary以Key-Value(健-值)的形式存储数据
                    if(anIndex.ContainsKey((int)i))
		            {
			            anIndex[(int)i] = oKeyValid;
		            }
		            else
		            {
			            anIndex.Add((int)i, oKeyValid);
		            }
                }
      
                //加载每一行数据
                for (uint i=2; i<oVecLines.Count; i++) 
                {
                    // Skipping a blank line does not end a group: a row after a blank line with an
                    // empty ID still joins the previous ID.
                    if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                        continue;
                    string[] items = oVecLines[(int)i].Split('\t');
                    StrucCTblCollectionBuddy oTemp = new StrucCTblCollectionBuddy();
                    for (int j=0; j<items.Length; j++) 
                    {
                        string valueItem = items[j];
                        
                        // 防止模板里面没有定义Key的时候越界
                        if (j > anIndex.Count - 1)
                        {
                            break;
                        }

                        switch(anIndex[j])
                        {

                            // An ID cell like "x" fails to parse, becomes 0 and is not marked
                            // empty. The error is logged, and the row still joins the previous
                            // group.
                            case "ID":
 
                                //以下将键对应的值赋给结构体中相应的成员
						                    //结构体中的数据类型为uint(或者int,float,double,string,struct),
							
                                if (valueItem.Length > 0)
                                {
                                    if(int.TryParse(valueItem, out oTemp.m_nID) == false)
                                    {
						                    if(String.IsNullOrEmpty(valueItem) == false)
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nID");
					                }
                                }
                                else
                                {
						                oTemp.m_nID = 0;

                                    List<int> oVecBreakVarLine;
                                    // An empty ID is recorded at its column so SaveToFile keeps
                                    // the cell blank; the row's m_nID is later overwritten by
                                    // _AddItem.
                                    if (spaceList.TryGetValue(oTemp, out oVecBreakVarLine))
                                    {
                                        oVecBreakVarLine.Add(j);
                                    }
                                    else
                                    {
                                        oVecBreakVarLine = new List<int>();
                                        oVecBreakVarLine.Add(j);
                                        spaceList.Add(oTemp, oVecBreakVarLine);
                                    }
                                }
                                break;
                                

                            case "Star":
 
                                //以下将键对应的值赋给结构体中相应的成员
						                    //结构体中的数据类型为uint(或者int,float,double,string,struct),
							
                                if (valueItem.Length > 0)
                                {
                                    if(int.TryParse(valueItem, out oTemp.m_nStar) == false)
                                    {
						                    if(String.IsNullOrEmpty(valueItem) == false)
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nStar");
					                }
                                }
                                else
                                {
						                oTemp.m_nStar = 0;

                                    List<int> oVecBreakVarLine;
                                    if (spaceList.TryGetValue(oTemp, out oVecBreakVarLine))
                                    {
                                        oVecBreakVarLine.Add(j);
                                    }
                                    else
                                    {
                                        oVecBreakVarLine = new List<int>();
                                        oVecBreakVarLine.Add(j);
                                        spaceList.Add(oTemp, oVecBreakVarLine);
                                    }
                                }
                                break;
                                

                            case "Reward":
                                if(index.Length > j)
                                {                                                        
                                    oTemp.m_strReward = valueItem;
                                }
                                break;
                                

                            case "Desc":
                                if(index.Length > j)
                                {                                                        
                                    oTemp.m_strDesc = valueItem;
                                }
                                break;
                                
                            case "NODEFINE":
                                // An unknown column keeps the row's whole cell array, and
                                // SaveToFile reads that column's cell from it by position.
                                cellList[oTemp] = items;
                                break;
                            default:
                                break;
                        }
                    }
                    //组合主键
                    if(!_AddItem( oTemp.m_nID, oTemp ))
                    {
                        // An empty first ID or a repeated ID stops the load here; groups added so
                        // far remain.
                        textBytes = null;
                        return false;
                    }
                }
                LSLog.Log(LSLogTag.UnDefine, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
                textBytes = null;
                return true;
            }
            textBytes = null;
            return false;
        }

        /// <summary>
        /// Writes the rows of each group one after another. The first row of a group carries the ID
        /// and the following rows get an empty ID cell, which restores the layout _AddItem read.
        /// Example: rows "7\t1", "\t2", "\t3" load as group 7, with m_nID 7 on all three, and save
        /// back as "7\t1", "\t2", "\t3".
        /// </summary>
        public void SaveToFile()
        {
            if(string.IsNullOrEmpty(filePath)) return;

            sb = new System.Text.StringBuilder();

            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach(KeyValuePair<int, List<StrucCTblCollectionBuddy>> items in m_hTblCollectionBuddy)
            {
                for (int t = 0; t < items.Value.Count; ++ t)
                {
                StrucCTblCollectionBuddy oTemp = items.Value[t];

                List<int> oVecBreakVarLine;
                bool bBreak = spaceList.TryGetValue(oTemp, out oVecBreakVarLine);
                // 按关键字排序，循环所有关键字插入key value
                for (int i = 0, imax = anIndex.Count; i < imax; ++i)
                {
                    // On a group's first row, position 0 always goes to the switch, so its ID is
                    // written even if it was recorded as empty. On every other row, a recorded
                    // empty cell is written blank.
                    if ((t != 0 || i != 0) && bBreak && oVecBreakVarLine.Contains(i)) {
                        sb.Append(i < anIndex.Count - 1 ? "\t" : "\r\n");
                        continue;
                    }
                    switch (anIndex[i])
                    {

                        case "ID":
                            // Every row after the first in a group gets an empty ID cell,
                            // including a row whose source cell was an explicit "0".
                            if(t == 0) sb.Append(oTemp.m_nID.ToString());
                            else sb.Append("");

                            break;

                        case "Star":
                            sb.Append(oTemp.m_nStar.ToString());

                            break;

                        case "Reward":
                            sb.Append(oTemp.m_strReward.ToString());
                                        
                            break;
                        
                        case "Desc":
                            sb.Append(oTemp.m_strDesc.ToString());
                                        
                            break;
                        
                        case "NODEFINE":
                            string[] cells;
                            if (cellList.TryGetValue(oTemp, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                        default:                            
                            break;
                    }

                    if(i < anIndex.Count-1) sb.Append("\t");
                    else {
                        sb.Append("\r\n");
                    }
                }
                }
            }

            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);

            System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Unicode);

            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        // 获取成员
        public List<StrucCTblCollectionBuddy> Get(int nID)
        {
            // Returns the group's stored list, so adding or removing entries changes the table;
            // returns null for an unknown ID.
            if(m_hTblCollectionBuddy.ContainsKey(nID))
                return m_hTblCollectionBuddy[nID];
            return null;
        }

        // 添加成员
        public bool _AddItem(int nID, StrucCTblCollectionBuddy poItem)
        {
            // 0 means the row continues the previous group. This covers an empty ID cell, an
            // explicit "0" and a cell that failed to parse.
            if(nID == 0)
            {
                nID = m_nLastKey;
                if(nID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null",m_strFile));
                    return false;
                }
                
                // The row takes its group's ID, so its m_nID matches the key it is stored under.
                poItem.m_nID = nID;            
                // Get(nID) is non-null here, because m_nLastKey is reset at the start of each
                // load and set only after its group is added.
                Get(nID).Add(poItem);
            }
            else if(Get(nID) != null)
            {
                // A non-zero ID that already has a group is rejected, even when it names the group
                // just before. Rows of one group must leave the ID blank after the first: "7"
                // followed by "7" fails.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!", m_strFile, nID));
                return false;
            }
            else
            {
                List<StrucCTblCollectionBuddy> poList = new List<StrucCTblCollectionBuddy>();
                poList.Add(poItem);
                m_hTblCollectionBuddy.Add(nID, poList);
                // Only a new group updates m_nLastKey, so continuation rows attach to their
                // group's first ID.
                m_nLastKey = nID; 
            }

            return true;

        }
    }
}
