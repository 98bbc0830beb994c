/*
 * Defines a gate item level effect row with a fixed binary layout. It also loads the same data
 * from a tab-separated text table into groups of rows keyed by GateItemID, and can write the rows
 * back out. Columns are matched by header name, blank numeric cells are recorded so that they save
 * blank, and unrecognised columns are kept whole per row. A row with a blank or non-numeric
 * GateItemID joins the group of the last key seen, so the first data row must carry a key.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
	[System.Serializable]
	public class StrucCTblGateItemLevelEffect{
			public	int	m_nGateItemID	;
			public	string	m_strComment	;
			public	int	m_nLevel	;
			public	int	m_nEffectId	;

			public StrucCTblGateItemLevelEffect() 
			{
				m_nGateItemID	=	0;
				m_strComment	=	""	;
				m_nLevel	=	0;
				m_nEffectId	=	0;
			}

			/// <summary>
			/// Reads GateItemID, Comment, Level and EffectId in the order that Serialize writes
			/// them, so the two methods must change together.
			/// </summary>
			public void Deserialize( BinaryReader br ){
				m_nGateItemID	=	br.ReadInt32();
				m_strComment =  GameData.DataUtil.ReadString(br);
				m_nLevel	=	br.ReadInt32();
				m_nEffectId	=	br.ReadInt32();
			}
			public void Serialize( BinaryWriter bw ){
				bw.Write(m_nGateItemID);
				GameData.DataUtil.Write(bw, m_strComment);
				bw.Write(m_nLevel);
				bw.Write(m_nEffectId);
			}
	}

	public class CTblGateItemLevelEffect
	{
		public Dictionary<int, List<StrucCTblGateItemLevelEffect> > m_hTblGateItemLevelEffect = new Dictionary<int, List<StrucCTblGateItemLevelEffect> >();
		public static string m_strFile = "gamedata/tbdata/table/gateitemleveleffect";

		/// <summary>
		/// Maps each column position to its header name, or to NODEFINE for a header missing from
		/// keyList. Its count equals the header's column count.
		/// </summary>
		Dictionary<int, string> anIndex=new Dictionary<int, string>();
		private string filePath ;
		private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Keyed by row object. StrucCTblGateItemLevelEffect does not override Equals, so each row
		/// is its own key even when two rows hold equal values.
		/// </summary>
		Dictionary<StrucCTblGateItemLevelEffect, List<int>> spaceList = new Dictionary<StrucCTblGateItemLevelEffect, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		Dictionary<StrucCTblGateItemLevelEffect, string[]> cellList = new Dictionary<StrucCTblGateItemLevelEffect, string[]>();


		/// <summary>
		/// Lists the header names this code parses. Any other header is kept only as raw text.
		/// </summary>
		public  List<string> keyList=new List<string>
		{
			"GateItemID",
			"Comment",
			"Level",
			"EffectId",
		};	
        #region 异步的方法
        /// <summary>
        /// Starts an asynchronous bundle read. When it finishes, the bytes wait for the next
        /// LoadFromFile, and the callback receives m_strFile.
        /// </summary>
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
        /// Pre-loaded bytes bypass the disk read, and in that case filePath is not set. The bytes
        /// are cleared after the load, whether it succeeds or fails.
        /// </summary>
        byte[] textBytes = null;
		/// <summary>
		/// Returns false when no bytes can be obtained or when _AddItem rejects a row. Earlier rows
		/// stay in m_hTblGateItemLevelEffect.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblGateItemLevelEffect.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();

            oVecLines=new List<string>();
            string fileName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Dropping the first nine characters removes "gamedata/", so path "root/" gives
                // "root/tbdata/table/gateitemleveleffect.txt".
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
            // Data rows start at index 2. i + 1 in the logs is the row's 1-based line in the file.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] ss = oVecLines[(int)i].Split('\t');
                StrucCTblGateItemLevelEffect st = new StrucCTblGateItemLevelEffect();
                for (int j = 0; j < ss.Length;j++)
                {
                    string val = ss[j];
                    // Cells beyond the header's column count are ignored.
                    if (j > anIndex.Count - 1)
                        continue;
                    switch (anIndex[j])
                    {
					case "GateItemID":
						if(val.Length > 0)
						{
						// A non-numeric key is logged and left at 0 by TryParse, so the row joins
						// the previous key's group.
						if(!int.TryParse (val, out st.m_nGateItemID))
						{
							if (!string.IsNullOrEmpty(val))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGateItemID");
						}
						}
						else{
						// A blank key reads as 0 and continues the previous group. Recording the
						// column lets the save write the cell blank again.
						st.m_nGateItemID=0;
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
					case "Comment":
						// Stores the comment text as it is, including an empty string. Empty text
						// saves back empty, so this column needs no spaceList entry.
						if(key.Length > j) 
						{
							st.m_strComment=val;
						}
						break;
					case "Level":
						if(val.Length > 0)
						{
						if(!int.TryParse (val, out st.m_nLevel))
						{
							if (!string.IsNullOrEmpty(val))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
						}
						}
						else{
						// A blank Level loads as 0 but saves blank, while a cell holding "0" saves
						// as "0".
						st.m_nLevel=0;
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
					case "EffectId":
						if(val.Length > 0)
						{
						if(!int.TryParse (val, out st.m_nEffectId))
						{
							if (!string.IsNullOrEmpty(val))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nEffectId");
						}
						}
						else{
						st.m_nEffectId=0;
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
                        case "NODEFINE":
                            // Keeps the whole row's cells for the save to pick NODEFINE columns
                            // from by position.
                            cellList[st] = ss;
                            break;
                        default:
                            break;
                        }
                    }
                    if (!_AddItem((int)st.m_nGateItemID, st))
                    {
                        textBytes = null;
                        return false;
                    }
                }
                LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
                textBytes = null;
                return true;
        }
		/// <summary>
		/// Rebuilds the text from the loaded groups rather than from oVecLines, so blank lines are
		/// not written back.
		/// </summary>
		public void SaveToFile()
		{
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach(var pair in m_hTblGateItemLevelEffect)
			{
				for(int i=0;i<pair.Value.Count;i++)
				{
					StrucCTblGateItemLevelEffect st = pair.Value[i];
					List<int> xIdx;
					bool isExist=spaceList.TryGetValue (st, out xIdx);
					for(int j=0,jc=anIndex.Count;j<jc;j++)
					{
						// Column 0 of a group's first row always goes through the switch. In later
						// rows, recorded blank columns are written empty.
						if((i != 0 || j != 0) && isExist && xIdx.Contains (j))
						{
							sb.Append("");
						}
						else
						{
						switch(anIndex[j])
						{
						case "GateItemID":
							// Only a group's first row carries the key. For example, group 3 with
							// two rows saves as "3\t..." and then "\t...", which reloads as the
							// same group.
							if(i==0)						
	                     		sb.Append(st.m_nGateItemID.ToString ());
							else
								sb.Append("");
							break;
						case "Comment":
	                     	sb.Append(st.m_strComment.ToString ());					
							break;
						case "Level":
	                     	sb.Append(st.m_nLevel.ToString ());					
							break;
						case "EffectId":
	                     	sb.Append(st.m_nEffectId.ToString ());					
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
			}
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the file rather than appending, writing it as UTF-16 through
            // Encoding.Unicode.
            StreamWriter sw = new StreamWriter(filePath,false,  Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
		}
		/// <summary>
		/// Returns the stored list itself, which _AddItem adds to. Returns null for an unknown key.
		/// </summary>
		public List<StrucCTblGateItemLevelEffect> Get(int nGateItemID)
		{
			if(m_hTblGateItemLevelEffect.ContainsKey (nGateItemID))
			    return m_hTblGateItemLevelEffect [nGateItemID];
			return null;
		}
		/// <summary>
		/// Key 0 appends to the group of the static m_nLastKey, which is shared across instances
		/// and reset by LoadFromFile. A non-zero key that already exists fails the load.
		/// </summary>
		public bool _AddItem(int nGateItemID, StrucCTblGateItemLevelEffect poItem)
		{
			if (nGateItemID == 0)
			{
				nGateItemID = m_nLastKey;
				if (nGateItemID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				// Replaces the row's 0 with the group's key, so the save writes the rows under
				// that group.
				poItem.m_nGateItemID = nGateItemID;
				Get(nGateItemID).Add(poItem);
				return true;
			}

			if (Get(nGateItemID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nGateItemID:{1} is repeated!", m_strFile, nGateItemID));
				return false;
			}

			List<StrucCTblGateItemLevelEffect> oStruc=new	List<StrucCTblGateItemLevelEffect>();
			oStruc.Add (poItem);
			m_hTblGateItemLevelEffect.Add (nGateItemID, oStruc);
			// Only a new key moves m_nLastKey, so rows with keys 3, 0, 0 all land in group 3.
			m_nLastKey = nGateItemID;
            return true;
		}
		/// <summary>
		/// Static and reset by LoadFromFile.
		/// </summary>
		public static int  m_nLastKey = 0;
	}
}
