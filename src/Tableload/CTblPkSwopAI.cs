using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using GameData;

namespace  Tableload 
{
		[Serializable]
		public class StrucCTblPkSwopAI
		{
			public int m_nID;//ID
			public double m_dTimeInteval;
			public string m_strHpPreAcc;
			public string m_strMpPreAcc;
			public double m_dAttrRelativeAcc;
			public string m_strRageEnoughAndSKillCDAcc;
			public double m_dHpPreRefuseSwop;
			
			public StrucCTblPkSwopAI()
			{
				m_nID = 0;
				m_dTimeInteval = 0;
				m_strHpPreAcc = "";
				m_strMpPreAcc = "";
				m_dAttrRelativeAcc = 0;
				m_strRageEnoughAndSKillCDAcc = "";
				m_dHpPreRefuseSwop = 0;
			}
    		
			//反序列化
			public void Deserialize(BinaryReader br)
			{
				m_nID = br.ReadInt32();
				m_dTimeInteval = br.ReadDouble();
				m_strHpPreAcc = DataUtil.ReadString(br);
				m_strMpPreAcc = DataUtil.ReadString(br);
				m_dAttrRelativeAcc = br.ReadDouble();
				m_strRageEnoughAndSKillCDAcc = DataUtil.ReadString(br);
				m_dHpPreRefuseSwop = br.ReadDouble();
			}
			
			//序列化
			public void Serialize(BinaryWriter bw)
			{
				bw.Write(m_nID);
				bw.Write(m_dTimeInteval);
				DataUtil.Write(bw, m_strHpPreAcc);
				DataUtil.Write(bw, m_strMpPreAcc);
				bw.Write(m_dAttrRelativeAcc);
				DataUtil.Write(bw, m_strRageEnoughAndSKillCDAcc);
				bw.Write(m_dHpPreRefuseSwop);
			}
		}
    	
	public class CTblPkSwopAI
	{
	    //以iID为key的map
        public static string m_strFile = @"gamedata/tbdata/table/pkswopai";
        public Dictionary<int, StrucCTblPkSwopAI> m_hTblPkSwopAI = new Dictionary<int, StrucCTblPkSwopAI>();
        Dictionary<int, string> anIndex = new Dictionary<int, string>();//按列对应数据
        Dictionary<StrucCTblPkSwopAI, List<int>> spaceList = new Dictionary<StrucCTblPkSwopAI, List<int>>();//列是否允许空
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblPkSwopAI, string[]> cellList = new Dictionary<StrucCTblPkSwopAI, string[]>();
        
        public List<string> keyList = new List<string> { "ID" , "TimeInteval" , "HpPreAcc" , "MpPreAcc" , "AttrRelativeAcc" , "RageEnoughAndSKillCDAcc" , "HpPreRefuseSwop" };
        private string filePath = null;
        private List<string> oVecLines=null;
        
        public StringBuilder sb;
        
        
        private byte[] textBytes = null;

        /// <summary>
        /// 预加载Bundle文件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="area">区域</param>
        public void PreLoadFileBundle(string path = "", string area="land", System.Action<string> callback = null)
        {
            var final = m_strFile.Replace("$area$", area);

            tablemgr.Instance.tableHelper.LoadBundleFileAsync(final, (byte[] bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "",  string area="land")
        {
	    m_hTblPkSwopAI.Clear();
	    anIndex.Clear();
	    spaceList.Clear();
	    cellList.Clear();
	    
			oVecLines = new List<string>();
			var finalStrFile = m_strFile.Replace("$area$", area);
			
			if (textBytes == null)
			{
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, finalStrFile);
				filePath = path + finalStrFile.Substring(9) + ".txt";
			}
			
			
			if (textBytes == null)
			   return false;
			   
    		Stream stream = new MemoryStream(textBytes);
	    	StreamReader reader = new StreamReader(stream);
	    
	    	String line = reader.ReadLine();
	    	oVecLines.Add(line);
	    	while (line!=null)
	    	{
	    		line = reader.ReadLine();
	    		if (line != null && string.IsNullOrEmpty(line.Trim()))
	    			LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile, oVecLines.Count + 1);
	    		if (line != null) 
	    			oVecLines.Add(line);
	    	}
	    	reader.Close();
	    	
	    	
	    	
	    	//create index map
	    	string[] szLine = oVecLines[1].Split('\t');
	    	if (szLine.Length != keyList.Count)
	    	{
	    		LSLog.Log(LSLogTag.DataTable, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
	    	}
	    	
	    	for (uint i = 0; i < szLine.Length; i++)
        	{
                string key = szLine[i];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.DataTable, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, szLine[i]));
                    key = "NODEFINE";
                }
        		
        		if (anIndex.ContainsKey((int)i))
        		{
        			anIndex[(int)i] = key;
        		}else
        		{
        			anIndex.Add((int)i, key);
        		}
        	}
	    	
	    	
	    	
	        for ( uint i=2;i<oVecLines.Count;++i)
	        {
	        	if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
	        	    continue;
	        	string[] lines = oVecLines[(int)i].Split( '\t' );
	        	
	        	//初始化
				StrucCTblPkSwopAI poItem = new StrucCTblPkSwopAI(); 
				for (int j = 0, len = lines.Length; j < len; j++)
				{
				    string v = lines[j];
				    if (j > anIndex.Count-1)
                        break;//还有PROTECTCOL的超列
				    	
		        	switch(anIndex[j])
		        	{
		        	case "ID":
						if(0 < v.Length)
						{
	#if !UNITY_5_5 && !UNITY_5_6 && !UNITY_5_7 && !UNITY_5_8 && !UNITY_5_9 && !UNITY_5_10 && !UNITY_5_11 && !UNITY_5_12 && !UNITY_2017_1 && !UNITY_2017_2
		                	if( false == int.TryParse( v, out poItem.m_nID)) 
		                	{
				    			if (string.IsNullOrEmpty(v) == false)
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nID");
		                	}
	#else 
		                	int.TryParse( v, out poItem.m_nID);
	#endif
						}else
						{
							poItem.m_nID = 0;
							//添加空列记录
							List<int> spaceCols;
							if (spaceList.TryGetValue(poItem, out spaceCols))
							{
								spaceCols.Add(j);
							}else
							{
		                    	spaceCols = new List<int>();
					    		spaceCols.Add(j);
					    		spaceList.Add(poItem, spaceCols);
							}
							//标记起来已备WriteTable用
						}
		                break;
		        	case "TimeInteval":
						if(0 < v.Length)
						{
	#if !UNITY_5_5 && !UNITY_5_6 && !UNITY_5_7 && !UNITY_5_8 && !UNITY_5_9 && !UNITY_5_10 && !UNITY_5_11 && !UNITY_5_12 && !UNITY_2017_1 && !UNITY_2017_2
		                	if( false == double.TryParse( v, out poItem.m_dTimeInteval)) 
		                	{
				    			if (string.IsNullOrEmpty(v) == false)
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "dTimeInteval");
		                	}
	#else 
		                	double.TryParse( v, out poItem.m_dTimeInteval);
	#endif
						}else
						{
							poItem.m_dTimeInteval = 0;
							//添加空列记录
							List<int> spaceCols;
							if (spaceList.TryGetValue(poItem, out spaceCols))
							{
								spaceCols.Add(j);
							}else
							{
		                    	spaceCols = new List<int>();
					    		spaceCols.Add(j);
					    		spaceList.Add(poItem, spaceCols);
							}
							//标记起来已备WriteTable用
						}
		                break;
		        	case "HpPreAcc":
						if( j < szLine.Length)
						{
							poItem.m_strHpPreAcc = v;
						}
		                break;
		        	case "MpPreAcc":
						if( j < szLine.Length)
						{
							poItem.m_strMpPreAcc = v;
						}
		                break;
		        	case "AttrRelativeAcc":
						if(0 < v.Length)
						{
	#if !UNITY_5_5 && !UNITY_5_6 && !UNITY_5_7 && !UNITY_5_8 && !UNITY_5_9 && !UNITY_5_10 && !UNITY_5_11 && !UNITY_5_12 && !UNITY_2017_1 && !UNITY_2017_2
		                	if( false == double.TryParse( v, out poItem.m_dAttrRelativeAcc)) 
		                	{
				    			if (string.IsNullOrEmpty(v) == false)
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "dAttrRelativeAcc");
		                	}
	#else 
		                	double.TryParse( v, out poItem.m_dAttrRelativeAcc);
	#endif
						}else
						{
							poItem.m_dAttrRelativeAcc = 0;
							//添加空列记录
							List<int> spaceCols;
							if (spaceList.TryGetValue(poItem, out spaceCols))
							{
								spaceCols.Add(j);
							}else
							{
		                    	spaceCols = new List<int>();
					    		spaceCols.Add(j);
					    		spaceList.Add(poItem, spaceCols);
							}
							//标记起来已备WriteTable用
						}
		                break;
		        	case "RageEnoughAndSKillCDAcc":
						if( j < szLine.Length)
						{
							poItem.m_strRageEnoughAndSKillCDAcc = v;
						}
		                break;
		        	case "HpPreRefuseSwop":
						if(0 < v.Length)
						{
	#if !UNITY_5_5 && !UNITY_5_6 && !UNITY_5_7 && !UNITY_5_8 && !UNITY_5_9 && !UNITY_5_10 && !UNITY_5_11 && !UNITY_5_12 && !UNITY_2017_1 && !UNITY_2017_2
		                	if( false == double.TryParse( v, out poItem.m_dHpPreRefuseSwop)) 
		                	{
				    			if (string.IsNullOrEmpty(v) == false)
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "dHpPreRefuseSwop");
		                	}
	#else 
		                	double.TryParse( v, out poItem.m_dHpPreRefuseSwop);
	#endif
						}else
						{
							poItem.m_dHpPreRefuseSwop = 0;
							//添加空列记录
							List<int> spaceCols;
							if (spaceList.TryGetValue(poItem, out spaceCols))
							{
								spaceCols.Add(j);
							}else
							{
		                    	spaceCols = new List<int>();
					    		spaceCols.Add(j);
					    		spaceList.Add(poItem, spaceCols);
							}
							//标记起来已备WriteTable用
						}
		                break;
		        	case "NODEFINE"://无需解析
		            	cellList[poItem] = lines;
		            	break;
		        	}
				}
				
		        if ( false == _AddItem(poItem.m_nID, poItem) )
		        {
		        	textBytes = null;
		        	return false;
		        }
	        }
	        
	        LSLog.Log(LSLogTag.DataTable, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count,keyList.Count));
			//不需要再保留
			textBytes = null;
	        return true;
		}

        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            
	        foreach (var pair in m_hTblPkSwopAI)
	        {
	        	var poItem = pair.Value;
            	List<int> spaceCols;
            	var isSpace = spaceList.TryGetValue(poItem, out spaceCols);
	            for (int i = 0,len = anIndex.Count; i < len; ++i)
	            {
            		if (isSpace && spaceCols.Contains(i))
    				{
    					sb.Append("");//有标记的空列
    				}
    				else
    				{
    				switch (anIndex[i])
                {
                 	case "ID": 
                    		sb.Append(poItem.m_nID.ToString());
						break;
                 	case "TimeInteval": 
                    		sb.Append(poItem.m_dTimeInteval.ToString());
						break;
                 	case "HpPreAcc": 
                    		sb.Append(poItem.m_strHpPreAcc.ToString());
						break;
                 	case "MpPreAcc": 
                    		sb.Append(poItem.m_strMpPreAcc.ToString());
						break;
                 	case "AttrRelativeAcc": 
                    		sb.Append(poItem.m_dAttrRelativeAcc.ToString());
						break;
                 	case "RageEnoughAndSKillCDAcc": 
                    		sb.Append(poItem.m_strRageEnoughAndSKillCDAcc.ToString());
						break;
                 	case "HpPreRefuseSwop": 
                    		sb.Append(poItem.m_dHpPreRefuseSwop.ToString());
						break;
                    case "NODEFINE":
                        string[] cells;
                        if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                        break;
                }
    				}
    				
                if (i < anIndex.Count-1)
                    sb.Append("\t");
                else
                {
                    sb.Append("\r\n");
                }
	            }
	        }

            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
	        StreamWriter file = new StreamWriter(filePath, false, Encoding.Unicode);
	        file.Write(sb);
            file.Close();
            file.Dispose();
        }

        public StrucCTblPkSwopAI Get(int nID)
        {
            return m_hTblPkSwopAI.ContainsKey(nID) ? m_hTblPkSwopAI[nID] : null;
        }
        
        public bool _AddItem(int nID, StrucCTblPkSwopAI poItem)
        {
            if (Get(nID) != null)
            {
    			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
    			return false;
            }

            m_hTblPkSwopAI.Add(nID, poItem);
            return true;
        }
        

	}
}
