//=====================================================
// - FileName:      CTblCollectionLevel.cs
// - Description:   数据表类
//=====================================================

using System;
using System.Collections.Generic;

namespace Tableload
{  
    //数据结构
    [System.Serializable]
    public class StrucCTblCollectionLevel
    {  
        // Level :作用
        // 目标等级
        public int m_nLevel;
        // Consume :作用
        // 升级需要消耗的奖励  
        public string m_strConsume;
        // Attr :作用
        // 强化属性
        public string m_strAttr;
        // 属性描述 :作用
        // 用于显示属性增加的值
        public string m_strDesc;
        /// <summary>
        /// These defaults stay in any field whose cell a row lacks, and SaveToFile writes them back
        /// as "0" or an empty cell.
        /// </summary>
        public StrucCTblCollectionLevel()
        {  
            m_nLevel = 0;

            m_strConsume = "";

            m_strAttr = "";

            m_strDesc = "";
        }

        /// <summary>
        /// Reads Level as a 32-bit int and then the three strings in the GameData.DataUtil format.
        /// This is the order Serialize writes, and the two methods must change together.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {  

             
 
            m_nLevel = br.ReadInt32();        

            m_strConsume = GameData.DataUtil.ReadString(br);        

            m_strAttr = GameData.DataUtil.ReadString(br);        

            m_strDesc = GameData.DataUtil.ReadString(br);        

        }
        
        /// <summary>
        /// Writes Level, Consume, Attr and Desc in the order Deserialize reads them.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
             
 
            bw.Write( m_nLevel);        

            GameData.DataUtil.Write(bw, m_strConsume);        

            GameData.DataUtil.Write(bw, m_strAttr);        

            GameData.DataUtil.Write(bw, m_strDesc);        

        }
    }
        

    // 塔防精灵收集等级
    public class CTblCollectionLevel
    {
        //配置表关键字
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// Keyed by row object, which has no Equals override, so each row gets its own entry. The
        /// list holds the positions of empty numeric cells, which SaveToFile writes back blank.
        /// </summary>
        private Dictionary<StrucCTblCollectionLevel, List<int>> spaceList = new Dictionary<StrucCTblCollectionLevel, List<int>>();

        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblCollectionLevel, string[]> cellList = new Dictionary<StrucCTblCollectionLevel, string[]>();

        //数据表保存的容器
        public Dictionary<int, StrucCTblCollectionLevel> m_hTblCollectionLevel  = new Dictionary<int, StrucCTblCollectionLevel>();

        
        // table文件路径以及名称
        public static string m_strFile = "gamedata/tbdata/table/collection_level";
        

        // 关键字
        public List<string> keyList = new List<string>() { "Level", "Consume", "Attr", "Desc" };

      
		/// <summary>
		/// Path of the file SaveToFile overwrites. It is set only when LoadFromFile reads
		/// synchronously: with path "data/" it is "data/tbdata/table/collection_level.txt".
		/// </summary>
		private string filePath;
        private List<string> oVecLines;
        public System.Text.StringBuilder sb;

        private byte[] textBytes;
		/// <summary>
		/// Fetches the bytes asynchronously for the next LoadFromFile to parse; the callback gets
		/// m_strFile.
		/// </summary>
		public void PreLoadFileBundle( string path = "", string area = "land",  Action<string> callback = null)
        {
            var assetBundleFileName = m_strFile.Replace("$area$", area);
 
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(assetBundleFileName, (byte [] bytes) => {

                textBytes = bytes;

                if(callback != null) callback(m_strFile);

            });

        }

		public bool LoadFromFile( string path = "", string area = "land" )
        {
            // 清空之前的缓存数据，是因为本项目中加载文件对象是缓存的，目的是为了提高加载速度
            m_hTblCollectionLevel.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();
            
            string assetBundleFileName = m_strFile.Replace("$area$", area);

            if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,assetBundleFileName);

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
                // A width that differs from keyList is only logged; unknown names become NODEFINE
                // below and are carried through unchanged.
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
                    // Blank rows are skipped and are missing from the saved file. Error rows are i
                    // + 1, the line number in the file.
                    if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                        continue;
                    string[] items = oVecLines[(int)i].Split('\t');
                    StrucCTblCollectionLevel oTemp = new StrucCTblCollectionLevel();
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

                            // An empty Level becomes 0 and is marked empty. A second row with an
                            // empty or unparsable Level then repeats key 0, and the load fails.
                            case "Level":
 
                                //以下将键对应的值赋给结构体中相应的成员
						                    //结构体中的数据类型为uint(或者int,float,double,string,struct),
							
                                if (valueItem.Length > 0)
                                {
                                    if(int.TryParse(valueItem, out oTemp.m_nLevel) == false)
                                    {
						                    if(String.IsNullOrEmpty(valueItem) == false)
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nLevel");
					                }
                                }
                                else
                                {
						                oTemp.m_nLevel = 0;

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
                                

                            // String cells are taken verbatim, so an empty cell becomes an empty
                            // string without a spaceList entry.
                            case "Consume":
                                if(index.Length > j)
                                {                                                        
                                    oTemp.m_strConsume = valueItem;
                                }
                                break;
                                

                            case "Attr":
                                if(index.Length > j)
                                {                                                        
                                    oTemp.m_strAttr = valueItem;
                                }
                                break;
                                

                            case "Desc":
                                if(index.Length > j)
                                {                                                        
                                    oTemp.m_strDesc = valueItem;
                                }
                                break;
                                
                            case "NODEFINE":
                                // The row's whole cell array is kept once per row; SaveToFile
                                // indexes it by column position.
                                cellList[oTemp] = items;
                                break;
                            default:
                                break;
                        }
                    }
                    //组合主键
                    if(!_AddItem( oTemp.m_nLevel, oTemp ))
                    {
                        // A repeated Level ends the load here without removing earlier rows.
                        textBytes = null;
                        return false;
                    }
                }
                // The count includes both header lines and any blank lines, and the column figure
                // is keyList.Count (4), not the header's width.
                LSLog.Log(LSLogTag.UnDefine, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
                textBytes = null;
                return true;
            }
            textBytes = null;
            return false;
        }

        /// <summary>
        /// Writes both header lines unchanged, then each entry in dictionary enumeration order,
        /// with its cells rebuilt in the column order of anIndex. It does nothing until a
        /// synchronous LoadFromFile has set filePath.
        /// </summary>
        public void SaveToFile()
        {
            if(string.IsNullOrEmpty(filePath)) return;

            sb = new System.Text.StringBuilder();

            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach(KeyValuePair<int, StrucCTblCollectionLevel> item in m_hTblCollectionLevel)
            {
                StrucCTblCollectionLevel oTemp = item.Value;

                List<int> oVecBreakVarLine;
                bool bBreak = spaceList.TryGetValue(oTemp, out oVecBreakVarLine);
                // 按关键字排序，循环所有关键字插入key value
                for (int i = 0, imax = anIndex.Count; i < imax; ++i)
                {
                    // Cells that were empty on load are written blank, followed by a tab or, on
                    // the last column, "\r\n".
                    if (bBreak && oVecBreakVarLine.Contains(i)) {
                        sb.Append(i < anIndex.Count - 1 ? "\t" : "\r\n");
                        continue;
                    }
                    switch (anIndex[i])
                    {

                        case "Level":
                            sb.Append(oTemp.m_nLevel.ToString());

                            break;

                        case "Consume":
                            // Consume, Attr and Desc are written verbatim, so a tab or line break
                            // inside one would shift the columns on the next load.
                            sb.Append(oTemp.m_strConsume.ToString());
                                        
                            break;
                        
                        case "Attr":
                            sb.Append(oTemp.m_strAttr.ToString());
                                        
                            break;
                        
                        case "Desc":
                            sb.Append(oTemp.m_strDesc.ToString());
                                        
                            break;
                        
                        case "NODEFINE":
                            string[] cells;
                            // A row too short to reach an unknown column has no stored cells, so
                            // an empty cell is written there.
                            if (cellList.TryGetValue(oTemp, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                        default:                            
                            break;
                    }

                    // For the 4 known columns, positions 0 to 2 get a tab and position 3 gets
                    // "\r\n".
                    if(i < anIndex.Count-1) sb.Append("\t");
                    else {
                        sb.Append("\r\n");
                    }
                }
            }

            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);

            // Overwrites the file as UTF-16 little-endian; LoadFromFile can read this back because
            // its reader detects the byte order mark.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Unicode);

            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        // 获取成员
        public StrucCTblCollectionLevel Get(int nLevel)
        {
            // Returns the stored object for the Level, or null when there is none.
            if(m_hTblCollectionLevel.ContainsKey(nLevel))
                return m_hTblCollectionLevel[nLevel];
            return null;
        }

        // 添加成员
        public bool _AddItem(int nLevel, StrucCTblCollectionLevel poItem)
        {
            // Rejects a Level already present; rows with empty Level cells all collide on 0.
            if(Get(nLevel) != null)
            {
                // The key is printed as uint, so a Level of -1 shows as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)nLevel));
                return false;
            }

            m_hTblCollectionLevel.Add(nLevel, poItem);

            return true;

        }
    }
}
