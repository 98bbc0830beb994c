/*
 * Defines a gravity ratio row with a fixed binary layout. It also loads the same data from a
 * tab-separated text table into a map from GravityValue to a single row, and can write the rows
 * back out. Columns are matched by header name, a blank GravityValue loads as 0 and saves blank,
 * and unrecognised columns are kept per row. Every row needs a distinct GravityValue, and a repeat
 * fails the load.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
	[System.Serializable]
	public class StrucCTblGravityRatio{
			public	int	m_nGravityValue	;
			public	string	m_strRatio	;

			public StrucCTblGravityRatio() 
			{
				m_nGravityValue	=	0;
				m_strRatio	=	""	;
			}

			/// <summary>
			/// Reads GravityValue and then Ratio, the order that Serialize writes them, so the two
			/// methods must change together.
			/// </summary>
			public void Deserialize( BinaryReader br ){
				m_nGravityValue	=	br.ReadInt32();
				m_strRatio =  GameData.DataUtil.ReadString(br);
			}
			public void Serialize( BinaryWriter bw ){
				bw.Write(m_nGravityValue);
				GameData.DataUtil.Write(bw, m_strRatio);
			}
	}

	public class CTblGravityRatio
	{
		/// <summary>
		/// Holds one row per GravityValue with no grouping, so a blank key is simply key 0.
		/// </summary>
		public Dictionary<int, StrucCTblGravityRatio> m_hTblGravityRatio = new Dictionary<int, StrucCTblGravityRatio>();
		public static string m_strFile = "gamedata/tbdata/table/gravity_ratio";

		/// <summary>
		/// Maps each column position to its header name, or to NODEFINE for a header missing from
		/// keyList.
		/// </summary>
		Dictionary<int, string> anIndex=new Dictionary<int, string>();
		private string filePath ;
		private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Keyed by row object. StrucCTblGravityRatio does not override Equals, so each row has its
		/// own entry.
		/// </summary>
		Dictionary<StrucCTblGravityRatio, List<int>> spaceList = new Dictionary<StrucCTblGravityRatio, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		Dictionary<StrucCTblGravityRatio, string[]> cellList = new Dictionary<StrucCTblGravityRatio, string[]>();


		/// <summary>
		/// Lists the header names this code parses. Other headers are kept only as raw text.
		/// </summary>
		public  List<string> keyList=new List<string>
		{
			"GravityValue",
			"Ratio",
		};	
        #region 异步的方法
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            string fileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                {
                    callback(m_strFile);
                }
            });
        }
        #endregion
        /// <summary>
        /// Pre-loaded bytes skip the disk read and leave filePath unset. They are cleared after
        /// the load, whether it succeeds or fails.
        /// </summary>
        byte[] textBytes = null;
		/// <summary>
		/// Returns false when no bytes are available or a GravityValue repeats. Rows added before
		/// the repeat stay in m_hTblGravityRatio.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblGravityRatio.Clear();
			anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines=new List<string>();
            string fileName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Dropping "gamedata/" means path "root/" gives
                // "root/tbdata/table/gravity_ratio.txt".
                filePath = path + fileName.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;
            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);
            string strLine = sr.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = sr.ReadLine();
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine!=null)
                    oVecLines.Add(strLine);
                else
                    break;

            }
            sr.Close();
            string[] key = oVecLines[1].Split('\t');
            // 格式与代码中不相符!
            if (key.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < key.Length; i++)
            {
                string a = key[(int)i];
                if (!keyList.Contains(a))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, key[(int)i]));
                    a = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = a;
                }
                else
                {
                    anIndex.Add((int)i, a);
                }

            }
            // Data rows start at index 2, after the first line and the header. i + 1 in the logs
            // is the row's 1-based line.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] ss = oVecLines[(int)i].Split('\t');
                StrucCTblGravityRatio st = new StrucCTblGravityRatio();
                for (int j = 0; j < ss.Length;j++)
                {
                    string val = ss[j];
                    if (j > anIndex.Count - 1)
                        continue;
                    switch (anIndex[j])
                    {
					case "GravityValue":
						if(val.Length > 0)
						{
						// A non-numeric value is logged and left at 0, after which it must still
						// be unique as key 0.
						if(!int.TryParse (val, out st.m_nGravityValue))
						{
							if (!string.IsNullOrEmpty(val))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGravityValue");
						}
						}
						else{
						// A blank value loads as key 0 and is recorded so that it saves blank. A
						// second blank row fails the load as a repeat of 0.
						st.m_nGravityValue=0;
	                        List<int> xIdx;
	                        if (spaceList.TryGetValue(st, out xIdx))
	                        {
	                            xIdx.Add(j);
	                        }
	                        else
	                        {
	                            xIdx = new List<int>();
	                            xIdx.Add(j);
	                            spaceList.Add(st, xIdx);
	                        }						
						}
						break;
					case "Ratio":
						// Stores the ratio as raw text, so an empty cell saves back empty without
						// a spaceList entry.
						if(key.Length > j) 
						{
							st.m_strRatio=val;
						}
						break;
                        case "NODEFINE":
                            // Keeps the whole row's cells for the save to pick NODEFINE columns
                            // from by position.
                            cellList[st] = ss;
                            break;
                        default:
                            break;
                        }
                    }
                    // The parsed GravityValue is the key, and it is 0 when the cell was blank or
                    // not a number.
                    if (!_AddItem((int)st.m_nGravityValue, st))
                    {
                        textBytes = null;
                        return false;
                    }
                }
                LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
                textBytes = null;
                return true;
        }
		public void SaveToFile()
		{
            if (string.IsNullOrEmpty(filePath))
                return;
            // Rebuilds the text from the map in its enumeration order rather than from oVecLines,
            // so blank lines are not written back.
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach(var pair in m_hTblGravityRatio)
			{
					StrucCTblGravityRatio st = pair.Value;
					List<int> xIdx;
					bool isExist=spaceList.TryGetValue (st, out xIdx);
					for(int j=0,jc=anIndex.Count;j<jc;j++)
					{
							// No column is exempt here, so a recorded blank GravityValue is
							// written empty even in column 0 and reloads as key 0.
							if(isExist && xIdx.Contains (j))
							{
								sb.Append("");
							}
							else
							{
						switch(anIndex[j])
						{
						case "GravityValue":
	                     	sb.Append(st.m_nGravityValue.ToString ());					
							break;
						case "Ratio":
	                     	sb.Append(st.m_strRatio.ToString ());					
							break;
						case "NODEFINE":
							string[] cells;
							// A row shorter than the header has fewer cells, so the bound check
							// guards the index.
							if (cellList.TryGetValue(st, out cells) && j < cells.Length) sb.Append(cells[j]);
							break;
						}
							}
						// Puts tabs between cells and \r\n after the last one, so every row has
						// anIndex.Count cells.
						if(j<(anIndex.Count-1))
                     		sb.Append("\t");
                 		else
						{
							sb.Append("\r\n");
		                }
					}
			}
            // Clears the read-only attribute if the file exists, then writes the file as UTF-16.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter sw = new StreamWriter(filePath,false,  Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
		}
		/// <summary>
		/// Returns null for an unknown GravityValue.
		/// </summary>
		public StrucCTblGravityRatio Get(int nGravityValue)
		{
			if(m_hTblGravityRatio.ContainsKey (nGravityValue))
			    return m_hTblGravityRatio [nGravityValue];
			return null;
		}
		public bool _AddItem(int nGravityValue, StrucCTblGravityRatio poItem)
		{
			if(Get(nGravityValue) != null)
			{
				// Logs the key cast to uint, so a repeated key of -1 appears as 4294967295.
				LSLog.LogErrorFormat( string.Format("Load File {0} failed, nGravityValue {1} repeat", m_strFile, (uint)nGravityValue ));
				return false;
			}

			m_hTblGravityRatio.Add (nGravityValue, poItem);
            return true;
		}
	}
}
