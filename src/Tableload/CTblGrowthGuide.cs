/*
 * Defines StrucCTblGrowthGuide, a ten-field row record with matching binary Serialize and
 * Deserialize, and CTblGrowthGuide. CTblGrowthGuide parses a tab-separated table into lists of
 * those records keyed by GuideID and can write the table back. Parsing builds a column map from
 * the second line, then makes one record per non-blank data line. A row whose GuideID is blank or
 * 0 joins the list of the most recent new key, held in the static m_nLastKey, so one key can own
 * several consecutive rows. SaveToFile rewrites the file from those lists and blanks the ID on
 * every row after the first in each list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using Tableload;
using GameData;

namespace Tableload
{
    [Serializable]
    public class StrucCTblGrowthGuide
    {
        //引导ID
        public int m_nGuideID;
        //引导名称
        public string m_strGuideName;
        //系统ID
        public int m_nSystemID;
        //途径ID
        public int m_nPathID;
        //Icon
        public string m_strIcon;
        //Atlas
        public string m_strAtlas;
        //途径名称
        public string m_strPathName;
        //具体描述
        public string m_strDescription;
        //开启等级
        public int m_nStarLevel;
        //途径跳转（界面ID）
        public int m_nPathSystemID;

        /// <summary>
        /// Ints start at 0 and strings at "", so an item built here has no null strings, which the
        /// ToString calls in SaveToFile rely on for cells a short row left unset.
        /// </summary>
        public StrucCTblGrowthGuide()
        {
            m_nGuideID = 0;
            m_strGuideName = "";
            m_nSystemID = 0;
            m_nPathID = 0;
            m_strIcon = "";
            m_strAtlas = "";
            m_strPathName = "";
            m_strDescription = "";
            m_nStarLevel = 0;
            m_nPathSystemID = 0;
        }
        
        /// <summary>
        /// Reads in exactly the order Serialize writes: int, string, int, int, four strings, int,
        /// int. Changing one method without the other shifts every later field; strings go through
        /// DataUtil in both directions.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nGuideID = br.ReadInt32();
            m_strGuideName = DataUtil.ReadString(br);
            m_nSystemID = br.ReadInt32();
            m_nPathID = br.ReadInt32();
            m_strIcon = DataUtil.ReadString(br);
            m_strAtlas = DataUtil.ReadString(br);
            m_strPathName = DataUtil.ReadString(br);
            m_strDescription = DataUtil.ReadString(br);
            m_nStarLevel = br.ReadInt32();
            m_nPathSystemID = br.ReadInt32();
        }

       public void Serialize(BinaryWriter bw)
       { 
           bw.Write(m_nGuideID);
           DataUtil.Write(bw, m_strGuideName);
           bw.Write(m_nSystemID);
           bw.Write(m_nPathID);
           DataUtil.Write(bw, m_strIcon);
           DataUtil.Write(bw, m_strAtlas);
           DataUtil.Write(bw, m_strPathName);
           DataUtil.Write(bw, m_strDescription);
           bw.Write(m_nStarLevel);
           bw.Write(m_nPathSystemID);
        }
    }
		
	public class CTblGrowthGuide
	{
        /// <summary>
        /// Bytes stored by PreLoadFileBundle; when non-null, LoadFromFile parses them instead of
        /// calling LoadTableTxt, and both returns after parsing reset it to null.
        /// </summary>
        byte[] textBytes = null;
        /// <summary>
        /// The bytes arrive only through the async callback, so LoadFromFile must wait for it or
        /// fall back to LoadTableTxt; the callback gets m_strFile as stored.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string fileCache = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileCache, bytes =>
            {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }
        /// <summary>
        /// Returns false when no bytes are found, the first data row has no GuideID, or a nonzero
        /// GuideID repeats. Rows added before a failure stay in m_hTblGrowthGuide.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
		{
			// 清除数组
            m_hTblGrowthGuide.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();

            // Keeps every line, headers included, because SaveToFile writes the first two back as
            // read.
            oVecLines = new List<string>();
            string fileCache = m_strFile.Replace("$area$", area);
            // filePath is set only inside this branch, so a load from preloaded bytes leaves it as
            // an earlier load set it.
            if (textBytes == null) {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileCache) ;
                // With path "Assets/" and the name "gamedata/tbdata/table/growthguide", dropping
                // the first nine characters gives "Assets/tbdata/table/growthguide.txt".
                filePath = path + fileCache.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;

            Stream oStream = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(oStream);

            // 去掉第一行的类型说明
            string strLine = reader.ReadLine();
            // The second stored line names the columns and is read below, so the data needs at
            // least two lines.
            oVecLines.Add(strLine);

            while (strLine != null)
            {
                strLine = reader.ReadLine();
                // Blank lines are still stored so numbering matches the file; with only the first
                // line stored, a blank second line is reported as row 2.
                if(strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
                
                if(strLine != null)
                    oVecLines.Add(strLine);
            }
            reader.Close();

            // 解析Key值
            string[] speLine = oVecLines[1].Split('\t');
            // A count mismatch is only logged; unknown names become NODEFINE below and their cells
            // are kept for saving.
            if (speLine.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Implement, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < speLine.Length; ++i)
            {
                string _key = speLine[i];
                if (!keyList.Contains(_key))
                {
                    LSLog.Log(LSLogTag.Implement, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, speLine[i]));
                    _key = "NODEFINE"; 
                }

                // anIndex was cleared above, so each position is added once; it maps header
                // position to name, letting columns come in any order.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = _key;
                }
                else
                {
                    anIndex.Add((int)i, _key);
                }
            }

            // 跳过第二行注释，解析数据
            for (uint i = 2; i < oVecLines.Count; ++i)
            {	
            	// i+1 in the error messages is the file's one-based row, since i indexes oVecLines
            	// from 0.
            	string line = oVecLines[(int)i];
            	// Blank rows are stored but yield no record, so they neither add a key nor extend
            	// the previous key's list.
            	if (string.IsNullOrEmpty(line.Trim())) continue;
                string[] columns = line.Split('\t');
				
                StrucCTblGrowthGuide aItem = new StrucCTblGrowthGuide();
                int nIndex = 0;
                // Cells match columns by position; cells past the header count are skipped, and
                // missing trailing cells keep the constructor's defaults.
                foreach(string col in columns)
                {
                    //多于结构的数据格式不解析
                    if (nIndex > (anIndex.Count - 1))
                        continue;
                    switch (anIndex[nIndex])
                    {
                        case "GuideID":
                            // A blank GuideID sets 0 and records this column in spaceList;
                            // _AddItem then treats the row as belonging to the previous key. The
                            // other integer columns follow the same rule: a blank gives 0 that is
                            // saved back empty, and unparseable text is logged and saved as 0.
                            if (col.Length > 0){
                                if (!Int32.TryParse(col, out aItem.m_nGuideID)){
                                    if (!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nGuideID");
                                }
                            }else{
                                aItem.m_nGuideID = 0;

                                List<int> spaceIndex;
                                if (spaceList.TryGetValue(aItem, out spaceIndex))
                                {
                                    spaceIndex.Add(nIndex);
                                }
                                else
                                {
                                    spaceIndex = new List<int>();
                                    spaceIndex.Add(nIndex);
                                    spaceList.Add(aItem, spaceIndex);
                                }
                            }						
                            break;
                        case "GuideName":
                            // The cell is stored as read, empty or not; nIndex is always within
                            // the header here.
                            if (speLine.Length > nIndex)
                            {
                                aItem.m_strGuideName = col;
                            }
                            break;
                        case "SystemID":
                            if (col.Length > 0){
                                if (!Int32.TryParse(col, out aItem.m_nSystemID)){
                                    if (!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nSystemID");
                                }
                            }else{
                                aItem.m_nSystemID = 0;

                                List<int> spaceIndex;
                                if (spaceList.TryGetValue(aItem, out spaceIndex))
                                {
                                    spaceIndex.Add(nIndex);
                                }
                                else
                                {
                                    spaceIndex = new List<int>();
                                    spaceIndex.Add(nIndex);
                                    spaceList.Add(aItem, spaceIndex);
                                }
                            }						
                            break;
                        case "PathID":
                            if (col.Length > 0){
                                if (!Int32.TryParse(col, out aItem.m_nPathID)){
                                    if (!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nPathID");
                                }
                            }else{
                                aItem.m_nPathID = 0;

                                List<int> spaceIndex;
                                if (spaceList.TryGetValue(aItem, out spaceIndex))
                                {
                                    spaceIndex.Add(nIndex);
                                }
                                else
                                {
                                    spaceIndex = new List<int>();
                                    spaceIndex.Add(nIndex);
                                    spaceList.Add(aItem, spaceIndex);
                                }
                            }						
                            break;
                        case "Icon":
                            if (speLine.Length > nIndex)
                            {
                                aItem.m_strIcon = col;
                            }
                            break;
                        case "Atlas":
                            if (speLine.Length > nIndex)
                            {
                                aItem.m_strAtlas = col;
                            }
                            break;
                        case "PathName":
                            if (speLine.Length > nIndex)
                            {
                                aItem.m_strPathName = col;
                            }
                            break;
                        case "Description":
                            if (speLine.Length > nIndex)
                            {
                                aItem.m_strDescription = col;
                            }
                            break;
                        case "StarLevel":
                            if (col.Length > 0){
                                if (!Int32.TryParse(col, out aItem.m_nStarLevel)){
                                    if (!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nStarLevel");
                                }
                            }else{
                                aItem.m_nStarLevel = 0;

                                List<int> spaceIndex;
                                if (spaceList.TryGetValue(aItem, out spaceIndex))
                                {
                                    spaceIndex.Add(nIndex);
                                }
                                else
                                {
                                    spaceIndex = new List<int>();
                                    spaceIndex.Add(nIndex);
                                    spaceList.Add(aItem, spaceIndex);
                                }
                            }						
                            break;
                        case "PathSystemID":
                            if (col.Length > 0){
                                if (!Int32.TryParse(col, out aItem.m_nPathSystemID)){
                                    if (!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nPathSystemID");
                                }
                            }else{
                                aItem.m_nPathSystemID = 0;

                                List<int> spaceIndex;
                                if (spaceList.TryGetValue(aItem, out spaceIndex))
                                {
                                    spaceIndex.Add(nIndex);
                                }
                                else
                                {
                                    spaceIndex = new List<int>();
                                    spaceIndex.Add(nIndex);
                                    spaceList.Add(aItem, spaceIndex);
                                }
                            }						
                            break;
                        case "NODEFINE":
                            // The whole row array is kept, and SaveToFile picks each unknown
                            // column's cell from it by index.
                            cellList[aItem] = columns;
                            break;
                    }
                    nIndex++;
                }
				
                // _AddItem may rewrite aItem.m_nGuideID to the previous key when the parsed ID is
                // 0.
                if(!_AddItem(aItem.m_nGuideID, aItem))
                {
                	textBytes = null;
                	return false;
                }
            }
            LSLog.Log(LSLogTag.Implement, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();

            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (var pair in m_hTblGrowthGuide)
            {
                // Items of one key are written one line each, in the order they were added.
                var oVec = pair.Value;
                for (int i = 0; i < oVec.Count; i++)
                {
                    StrucCTblGrowthGuide aItem = oVec[i];

                    List<int> spaceIndex;
                    bool hasEmptyIndex = spaceList.TryGetValue(aItem, out spaceIndex);

                    for(int j = 0, cnt = anIndex.Count;j<cnt;++j)
                    {
                        // Cells that were blank on load are written empty, except column 0 of a
                        // key's first item, which always goes through the switch.
                        if ((i != 0 || j != 0) && hasEmptyIndex && spaceIndex.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch(anIndex[j])
                            {
                                case "GuideID":
                                {
                                    // Only a key's first item writes its ID; later items were
                                    // continuation rows and get an empty cell, though _AddItem
                                    // gave them the key. Cells 7, blank, blank load as one list of
                                    // three under 7 and save back as 7, blank, blank; a row that
                                    // read a literal 0 is saved blank too.
                                    if(i==0)
                                        sb.Append(aItem.m_nGuideID.ToString());
                                    else
                                        sb.Append("");
                                    break;
                                }
                                case "GuideName":
                                {
                                    sb.Append(aItem.m_strGuideName.ToString());
                                    break;
                                }
                                case "SystemID":
                                {
                                    sb.Append(aItem.m_nSystemID.ToString());
                                    break;
                                }
                                case "PathID":
                                {
                                    sb.Append(aItem.m_nPathID.ToString());
                                    break;
                                }
                                case "Icon":
                                {
                                    sb.Append(aItem.m_strIcon.ToString());
                                    break;
                                }
                                case "Atlas":
                                {
                                    sb.Append(aItem.m_strAtlas.ToString());
                                    break;
                                }
                                case "PathName":
                                {
                                    sb.Append(aItem.m_strPathName.ToString());
                                    break;
                                }
                                case "Description":
                                {
                                    sb.Append(aItem.m_strDescription.ToString());
                                    break;
                                }
                                case "StarLevel":
                                {
                                    sb.Append(aItem.m_nStarLevel.ToString());
                                    break;
                                }
                                case "PathSystemID":
                                {
                                    sb.Append(aItem.m_nPathSystemID.ToString());
                                    break;
                                }
                                case "NODEFINE":
                                    string[] cells;
                                    // Writes the original cell from the stored row at this index;
                                    // a row shorter than the header gets an empty cell.
                                    if (cellList.TryGetValue(aItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                    break;
                                 default:
                                    break;
                             }
                        }
                        // Tabs go between cells and CRLF after each data row; the header lines end
                        // with AppendLine's Environment.NewLine.
                        if(j<(anIndex.Count-1))
                            sb.Append("\t");
                        else
                            sb.Append("\r\n");
                    }
                }
            }

            // Resets attributes such as read-only so the overwrite can open the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // false means overwrite; Encoding.Unicode is UTF-16 little-endian with a byte order
            // mark.
            StreamWriter writer = new StreamWriter(filePath, false, Encoding.Unicode);
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Returns the stored list itself, so adding to or removing from it changes the table;
        /// returns null when the key is absent.
        /// </summary>
        public List<StrucCTblGrowthGuide> Get(int nGuideID)
        {
            if (m_hTblGrowthGuide.ContainsKey(nGuideID))
			return m_hTblGrowthGuide[nGuideID] ;
		else
			return null ;
        }

		public bool _AddItem(int nGuideID, StrucCTblGrowthGuide poItem)
		{
		// A 0 key (a blank, literal 0 or unparseable cell) marks a continuation row: it goes into
		// the list of m_nLastKey, and its own m_nGuideID becomes that key.
		if (nGuideID == 0)
		{
		    nGuideID = m_nLastKey;
		    if (nGuideID == 0)
		    {
		        LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
		        return false;
		    }
		    else
		    {
		        // 对历史遗留的键值进行兼容
		        poItem.m_nGuideID = nGuideID;
		        Get(nGuideID).Add(poItem);
		        return true;
		    }
		}
		// Any nonzero key already present fails the load, even right after its own row:
		// continuation rows must leave the ID blank, so 7 on two consecutive rows is an error.
		if(Get(nGuideID) != null)
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nGuideID:{1} is repeated!", m_strFile, nGuideID));
			return false ;
		}
	
		List<StrucCTblGrowthGuide> arr = new List<StrucCTblGrowthGuide>();
		arr.Add(poItem);
		m_hTblGrowthGuide.Add(nGuideID, arr) ;
		// Only new keys move m_nLastKey, so a run of 0-keyed rows all join the same list.
		m_nLastKey = nGuideID;
		return true ;
		}

        /// <summary>
        /// Each GuideID maps to its rows in file order; the first is the row that named the key.
        /// </summary>
        public Dictionary<int, List<StrucCTblGrowthGuide>> m_hTblGrowthGuide = new Dictionary<int, List<StrucCTblGrowthGuide>>();
        /// <summary>
        /// Column position to header name, or to NODEFINE for names missing from keyList; parse and
        /// save both read it.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each item, the column indexes whose integer cell was blank in the file.
        /// </summary>
        private Dictionary<StrucCTblGrowthGuide, List<int>> spaceList = new Dictionary<StrucCTblGrowthGuide, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblGrowthGuide, string[]> cellList = new Dictionary<StrucCTblGrowthGuide, string[]>();
        /// <summary>
        /// The names this code maps to fields; only the membership test and the count check use it.
        /// </summary>
        public List<string> keyList = new List<string>()
			{"GuideID","GuideName","SystemID","PathID","Icon","Atlas","PathName","Description","StarLevel","PathSystemID"};
        /// <summary>
        /// Static and shared by every instance; any $area$ in it is replaced by the area argument.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/growthguide";
        public StringBuilder sb;
		/// <summary>
		/// This is static and is reset by LoadFromFile, so a blank-ID first row fails the load.
		/// It is shared by every instance.
		/// </summary>
		public static int m_nLastKey = 0 ;
		/// <summary>
		/// Set only when LoadFromFile fetches through LoadTableTxt; SaveToFile returns at once
		/// while it is null or empty.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;

		}
}
