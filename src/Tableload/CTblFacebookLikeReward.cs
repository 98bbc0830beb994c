/*
 * Loads the three-column like reward table into a dictionary keyed by ID, and can write it back as
 * UTF-16 text. LoadFromFile tries the synchronous bundle read first and then the direct table
 * read. It requires the header to be exactly ID, LikeCountReq and Reward, in any order. anIndex
 * records where each field sits in the header; the parser reads cells through it and SaveToFile
 * writes through it, so the file's column order is kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;


namespace Tableload
{
	/// <summary>
	/// Facebook Like送金币
	/// </summary>
	[Serializable]
    public class StrucCTblFacebookLikeReward
    {
        public int m_nID;//序号
        public int m_nLikeCountReq;//需要的喜欢的数量
        public string m_strReward;//奖励
        public StrucCTblFacebookLikeReward()
        {
            m_nID = 0;
            m_nLikeCountReq = 0;
            m_strReward = "";
        }
    }
    public class CTblFacebookLikeReward
    {
    	public static string m_strFile = "gamedata/tbdata/table/facebook_like_reward";		
		public Dictionary<int,StrucCTblFacebookLikeReward> m_hTblFacebookLikeReward = new Dictionary<int,StrucCTblFacebookLikeReward>();		
		
		private string filePath;
		/// <summary>
		/// Header positions of ID, LikeCountReq and Reward in that slot order; for example, header
		/// "LikeCountReq\tReward\tID" gives {2, 0, 1}.
		/// </summary>
		private int[] anIndex;
		/// <summary>
		/// Per row, the header positions that held empty cells, so SaveToFile writes them blank
		/// rather than as 0.
		/// </summary>
		private Dictionary<StrucCTblFacebookLikeReward, List<int>> spaceList = new Dictionary<StrucCTblFacebookLikeReward, List<int>>();
		public static int m_nColCount = 3;

        private List<string> oVecLines;
		public StringBuilder sb;
		
		/// <summary>
		/// Facebook Like送金币读取table表格
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
        {
			// 清除已有数据
            m_hTblFacebookLikeReward.Clear();
			spaceList.Clear();
			oVecLines = new List<string>();
			var fileName = m_strFile.Replace("$area$", area);
			var fileBytes = tablemgr.Instance.tableHelper.LoadBundleFile(fileName);
			if (null == fileBytes) fileBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
			if (null == fileBytes) return false;
			Stream st = new MemoryStream(fileBytes);
			StreamReader sr = new StreamReader(st);
			string vs = sr.ReadLine();
			oVecLines.Add(vs);
			while (vs != null)
			{
				vs = sr.ReadLine();
				if (vs != null) oVecLines.Add(vs);
			}
			sr.Close();
            // 处理表头
			string[] asFileds2 = oVecLines[1].Split('\t');
			// A header that is not exactly three cells wide fails the load and logs nothing.
			if(asFileds2.Length != m_nColCount)
			{
				return false;
			}
			anIndex = new int[3];
			for(uint i = 0; i < 3; i++)
			{
				anIndex[i] = -1;
			}
			// Any header name outside the three fails immediately. A repeated name, such as
			// "Reward\tReward\tID", leaves LikeCountReq at -1 and fails the check that follows.
			for(uint i = 0; i < 3; i++)
			{
				if(asFileds2[i] == "ID")
				{
					anIndex[0] = (int)i;
				}
				else if(asFileds2[i] == "LikeCountReq")
				{
					anIndex[1] = (int)i;
				}
				else if(asFileds2[i] == "Reward")
				{
					anIndex[2] = (int)i;
				}
				else
				{
					LSLog.LogError(string.Format("Load File {0} failed, header {1} is invalid", m_strFile, asFileds2[i]));
					return false;
				}
			}
			for(uint i = 0; i < 3; i++)
			{
				if(-1 == anIndex[i])
				{
					LSLog.LogError(string.Format("Load File {0} failed, not find all headers", m_strFile));
					return false;
				}
			}
            // 处理表数据
			for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] asFileds = oVecLines[(int)i].Split('\t');


                StrucCTblFacebookLikeReward pItem = new StrucCTblFacebookLikeReward();
                 		// A non-numeric cell makes int.Parse throw FormatException out of
                 		// LoadFromFile, and a row too short for a header position throws
                 		// IndexOutOfRangeException. An empty cell becomes 0 and is recorded in
                 		// spaceList.
                 		if (asFileds[anIndex[0]].Length > 0)
        	        		pItem.m_nID = int.Parse(asFileds[anIndex[0]]);
						else
						{
						    pItem.m_nID = 0;
						    var spaces = new List<int>();
						    if(spaceList.TryGetValue(pItem, out spaces))
						    {
						        spaces.Add(anIndex[0]);
						    }
						    else
						    {
						        spaces = new List<int>();
						        spaces.Add(anIndex[0]);
						        spaceList.Add(pItem, spaces);
						    }
						}
 		if (asFileds[anIndex[1]].Length > 0)
        	        		pItem.m_nLikeCountReq = int.Parse(asFileds[anIndex[1]]);
						else
						{
						    pItem.m_nLikeCountReq = 0;
						    var spaces = new List<int>();
						    if(spaceList.TryGetValue(pItem, out spaces))
						    {
						        spaces.Add(anIndex[1]);
						    }
						    else
						    {
						        spaces = new List<int>();
						        spaces.Add(anIndex[1]);
						        spaceList.Add(pItem, spaces);
						    }
						}
 				// Reward is stored as raw text. A repeated ID makes the load return false, keeping
 				// the rows added before it.
 				if(asFileds2.Length > anIndex[2])
				{
					pItem.m_strReward = asFileds[anIndex[2]];
				}                if (false == _AddItem(pItem.m_nID, pItem))
                    return false;
            }
			LSLog.Log(LSLogTag.ConfigLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, m_nColCount));
			return true;
        }

        // 存表
        public void SaveToFile()
        {
        	if (string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			
			foreach (var vkp in m_hTblFacebookLikeReward)
			{
				var pItem = vkp.Value;
                // Walks the three file positions and writes, at each one, the field mapped there
                // by anIndex, or an empty cell if it was blank when loaded.
                for (var i = 0; i < 3; i++)
                {
					var spaces = new List<int>();
					if(spaceList.TryGetValue(pItem, out spaces) && spaces.Contains(i))
					{
						sb.Append("");
					}
					else if (anIndex[0] == i)
					{
						sb.Append(pItem.m_nID.ToString());
					}
					else if (anIndex[1] == i)
					{
						sb.Append(pItem.m_nLikeCountReq.ToString());
					}
					else if (anIndex[2] == i)
					{
						sb.Append(pItem.m_strReward.ToString());
					}
					// Tabs separate the three cells, and CRLF ends the row.
					if (i < 2) sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}
			FileInfo file = new FileInfo(filePath);
			// Resets attributes so a read-only file can be overwritten, then writes UTF-16 text
			// with a byte-order mark.
			if (file.Exists) file.Attributes = FileAttributes.Normal;
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
        }

        public StrucCTblFacebookLikeReward Get(int nID)
        {
            if (m_hTblFacebookLikeReward.ContainsKey(nID))
                return m_hTblFacebookLikeReward[nID];
            return null;
        }

        /// <summary>
        /// Inserts only unseen IDs; a repeated ID is logged and returns false, and LoadFromFile
        /// stops on it.
        /// </summary>
        public bool _AddItem(int nID, StrucCTblFacebookLikeReward poItem)
        {
            if (Get(nID) != null)
            {
                LSLog.LogError(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
                return false;
            }
            m_hTblFacebookLikeReward.Add(nID, poItem);
            return true;
        }
    }
}
