/*
 * Loads the tab-separated TBParam_Scene table into rows keyed by BTParamId and can write those
 * rows back to the same text file. PreLoadFileBundle may first place bundle bytes in textBytes.
 * LoadFromFile parses those bytes, or reads the file through LoadTableTxt when there are none, and
 * fills anIndex with the header order, spaceList with the empty integer cells and cellList with
 * the rows that have unknown columns. SaveToFile rebuilds the text from those same collections, so
 * it needs a prior LoadFromFile, and filePath is set only when a load reads from disk.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

//该文件由工具生成，请不要手动修改该文件
namespace Tableload
{



	public class CTblTBParam_Scene
	{
		/// <summary>
		/// 表文件路径
		/// </summary>
		public static string m_strFile = "gamedata/behaviac/param/Scene/TBParam_Scene";


		/// <summary>
		/// 主键为nBTParamId的数据的集合
		/// </summary>
		public Dictionary<int,StrucCTblTBParam_Scene> m_hTblTBParam_Scene=new Dictionary<int,StrucCTblTBParam_Scene>();
		/// <summary>
		/// 存放key的顺序
		/// </summary>
		private Dictionary<int,string> anIndex = new Dictionary<int,string>();
        /// <summary>
        /// Maps a row object to the column positions whose integer cell was empty on load, so
        /// SaveToFile writes those positions back empty instead of as 0 and a blank cell survives a
        /// load and save.
        /// </summary>
        private Dictionary<StrucCTblTBParam_Scene, List<int>> spaceList = new Dictionary<StrucCTblTBParam_Scene, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblTBParam_Scene, string[]> cellList = new Dictionary<StrucCTblTBParam_Scene, string[]>();
        /// <summary>
        /// Column names this class knows, in the order the fields are declared. A header column not
        /// in this list is mapped to NODEFINE and its cells are kept for the save.
        /// </summary>
        public List<string> keyList = new List<string> {"BTParamId", "paramA", "paramB", "paramC", "paramD"};

        /// <summary>
        /// Target of SaveToFile. It is set only when LoadFromFile reads through LoadTableTxt, and
        /// never on a load from preloaded bytes.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last loaded text, blank lines included: index 0 is the first line,
        /// index 1 the header, and data rows start at index 2.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Holds the text built by the last SaveToFile.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Set by PreLoadFileBundle and used by the next LoadFromFile instead of reading from disk.
        /// LoadFromFile clears it once it succeeds or stops on a duplicate key.
        /// </summary>
        private byte[] textBytes;


		/// <summary>
		/// Asks the table helper for the table asynchronously; the delegate stores the bytes in
		/// textBytes and then calls callback with m_strFile.
		/// </summary>
		public void PreLoadFileBundle(string path="" , string area = "land" , Action<string> callback = null)
		{
			// m_strFile as declared contains no "$area$" token, so readFile equals m_strFile
			// unless m_strFile is reassigned.
			var readFile = m_strFile.Replace("$area$" , area);

			// Only after this delegate runs does textBytes hold the bundle bytes; a LoadFromFile
			// called before that finds textBytes null and reads from disk.
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(readFile , delegate(byte[] bytes) {
				textBytes = bytes;
				if(null != callback)
					callback(m_strFile);
			});
		}

		/// <summary>
		/// Replaces the whole table with the parsed text. It returns false when no bytes are found
		/// or a BTParamId repeats; on a repeat the rows parsed before it stay in
		/// m_hTblTBParam_Scene.
		/// </summary>
		public bool LoadFromFile(string path="" , string area = "land")
		{
			//清除
			m_hTblTBParam_Scene.Clear();
			anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
			oVecLines = new List<string>();

			var readFile = m_strFile.Replace("$area$" , area);

            // Preloaded bytes take priority; only without them is the file read and the save path
            // derived.
            if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path , readFile);
                // Substring(9) drops the first nine characters, the "gamedata/" prefix, so with
                // path "root/" the save path is "root/behaviac/param/Scene/TBParam_Scene.txt".
                filePath = path + readFile.Substring(9) + ".txt";
            }

			if(null == textBytes)
			{
				// The containers were already cleared above, so the table is empty after this
				// false return.
				return false;
			}

			var ms = new MemoryStream(textBytes);
			// StreamReader checks for a byte order mark, so the UTF-16 text written by SaveToFile
			// reads back correctly, as does UTF-8.
			var sr = new StreamReader(ms);
			string line = sr.ReadLine();
			// ignore first line, empty
			oVecLines.Add(line);
			// Blank lines are logged but still kept, so the row numbers in log messages match the
			// file's line numbers. The data-row loop skips a blank line.
			while ((line = sr.ReadLine()) != null)
			{
				// oVecLines.Count + 1 is the 1-based file line: when the third line is blank, two
				// lines are already stored and row 3 is logged.
				if(string.IsNullOrEmpty(line.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!" , m_strFile , oVecLines.Count + 1);
				
				oVecLines.Add(line);
			}
			sr.Close();
			// The text needs at least two lines; with fewer, oVecLines[1] throws
			// ArgumentOutOfRangeException.
			string[] sKeyList = oVecLines[1].Split('\t');
            // A differing column count is only logged; loading goes on and matches columns by
            // name.
            if(sKeyList.Length != keyList.Count)
            {
				LSLog.Log(LSLogTag.Debug , $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
            }
			
			// key order
			for (uint i = 0; i < sKeyList.Length; ++i)
			{
				string key = sKeyList[i];
				// An unknown header name is stored as NODEFINE: a header of BTParamId, paramA and
				// Note gives anIndex {0: BTParamId, 1: paramA, 2: NODEFINE}.
				if(!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Debug , $"Load File{m_strFile} has changed, , {sKeyList[i]} is New Add, Please Rebuild code!!(*Editor can skip*)");
					key = "NODEFINE";
				}
				// anIndex is cleared at the start of each load.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = key;
				}
				else
				{
					anIndex.Add((int)i, key);
				}
			}
			// Data starts at index 2, after the first line and the header; row + 1 in the error
			// messages is the file line number.
			for(uint row = 2; row < oVecLines.Count; ++row)
			{
				// A blank line adds no row, so it is not written back by SaveToFile.
				if (string.IsNullOrEmpty(oVecLines[(int)row].Trim()))
				    continue;
				string[] values = oVecLines[(int)row].Split('\t');
				StrucCTblTBParam_Scene item = new StrucCTblTBParam_Scene();
				for(int i = 0, length = values.Length; i < length; ++i)
				{
                    string value = values[i];
                    // Cells past the last header column are dropped. In a row shorter than the
                    // header, the missing fields keep the values the constructor gave them.
                    if (i > (anIndex.Count - 1))
                    { continue; }
                    switch (anIndex[i])
					{
                        case "BTParamId":
                            // BTParamId: 行为树数据参数Id
                            if (value.Length > 0)
                            {
                                // On a non-numeric cell, TryParse sets the field to 0 and the row
                                // is still added after the error is logged; "12a" loads as 0.
                                if(!Int32.TryParse(value , out item.m_nBTParamId))
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!" , m_strFile , row + 1  , "nBTParamId");
                                }
                            }
                            else
                            {
                                // An empty integer cell loads as 0, and its column index is
                                // recorded under this row object so the save writes it empty; the
                                // first empty cell of a row creates the list.
                                item.m_nBTParamId = 0;
                                if(spaceList.TryGetValue(item , out var vecSpaceIndex)) {
                                    vecSpaceIndex.Add(i);
                                } else{
                                    vecSpaceIndex = new List<int>();
                                    vecSpaceIndex.Add(i);
                                    spaceList.Add(item , vecSpaceIndex);
                                }
                            }

                            break;
                        case "paramA":
                            // paramA: 序列化字段A
                            if (sKeyList.Length > i)
                                {
                                    // Text cells are copied as they are, empty included, and are
                                    // not recorded in spaceList.
                                    item.m_strparamA = value;
                                }
                            break;
                        case "paramB":
                            // paramB: 序列化字段B
                            if (value.Length > 0)
                            {
                                if(!Int32.TryParse(value , out item.m_nparamB))
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!" , m_strFile , row + 1  , "nparamB");
                                }
                            }
                            else
                            {
                                item.m_nparamB = 0;
                                if(spaceList.TryGetValue(item , out var vecSpaceIndex)) {
                                    vecSpaceIndex.Add(i);
                                } else{
                                    vecSpaceIndex = new List<int>();
                                    vecSpaceIndex.Add(i);
                                    spaceList.Add(item , vecSpaceIndex);
                                }
                            }

                            break;
                        case "paramC":
                            // paramC: 序列化字段C
                            if (value.Length > 0)
                            {
                                if(!Int32.TryParse(value , out item.m_nparamC))
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!" , m_strFile , row + 1  , "nparamC");
                                }
                            }
                            else
                            {
                                item.m_nparamC = 0;
                                if(spaceList.TryGetValue(item , out var vecSpaceIndex)) {
                                    vecSpaceIndex.Add(i);
                                } else{
                                    vecSpaceIndex = new List<int>();
                                    vecSpaceIndex.Add(i);
                                    spaceList.Add(item , vecSpaceIndex);
                                }
                            }

                            break;
                        case "paramD":
                            // paramD: 序列化字段D
                            if (value.Length > 0)
                            {
                                if(!Int32.TryParse(value , out item.m_nparamD))
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!" , m_strFile , row + 1  , "nparamD");
                                }
                            }
                            else
                            {
                                item.m_nparamD = 0;
                                if(spaceList.TryGetValue(item , out var vecSpaceIndex)) {
                                    vecSpaceIndex.Add(i);
                                } else{
                                    vecSpaceIndex = new List<int>();
                                    vecSpaceIndex.Add(i);
                                    spaceList.Add(item , vecSpaceIndex);
                                }
                            }

                            break;
                        case "NODEFINE":
                            // Keeps the row's whole cell array, so SaveToFile can write cells[j]
                            // back at the same position.
                            cellList[item] = values;
                            break;
					}
				}
				// The parsed id is the key, so two rows whose id cells are empty or non-numeric
				// both map to 0 and the second one ends the load.
				if (!_AddItem(item.m_nBTParamId, item))
				{
					// Cleared so the next load does not reuse these bytes.
					textBytes = null;
					return false;
				}
			}

			// The line count includes the first line, the header and blank lines.
			LSLog.Log(LSLogTag.Debug , $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");

            // Cleared so a later LoadFromFile reads afresh instead of parsing the same preloaded
            // bytes again.
            textBytes = null;
			return true;
		}
        
		/// <summary>
		/// 保存表格到文件
		/// </summary>
		public void SaveToFile()
		{
			// filePath stays empty until a LoadFromFile reads from disk, so a table loaded only
			// from bundle bytes is never saved.
			if(string.IsNullOrEmpty(filePath))
				return;

			sb = new StringBuilder();
            // The first line and the header are written back unchanged, so unknown columns keep
            // their names.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			// Rows are written one per line, in the order the dictionary enumerates them.
			foreach(KeyValuePair<int,StrucCTblTBParam_Scene> pair in m_hTblTBParam_Scene)
			{
				var item = pair.Value;
                spaceList.TryGetValue(item , out var vecSpaceIndex);
				// Columns follow anIndex, which is the header order of the loaded file rather than
				// the order of keyList.
				for(int j = 0, length = anIndex.Count; j < length; ++j)
				{
                    // vecSpaceIndex is null for a row with no empty integer cells; for a row
                    // stored with [2], column 2 is written empty rather than as 0.
                    if(vecSpaceIndex != null && vecSpaceIndex.Contains(j))
                    { sb.Append(""); }
                    else
                        switch (anIndex[j])
						{
                            case "BTParamId":
                                // BTParamId: 行为树数据参数Id
                                sb.Append(item.m_nBTParamId.ToString());
                                break;
                            case "paramA":
                                // paramA: 序列化字段A
                                sb.Append(item.m_strparamA.ToString());
                                break;
                            case "paramB":
                                // paramB: 序列化字段B
                                sb.Append(item.m_nparamB.ToString());
                                break;
                            case "paramC":
                                // paramC: 序列化字段C
                                sb.Append(item.m_nparamC.ToString());
                                break;
                            case "paramD":
                                // paramD: 序列化字段D
                                sb.Append(item.m_nparamD.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // If the row had fewer cells than this column index, nothing is
                                // written and the cell stays empty.
                                if (cellList.TryGetValue(item, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
						}

                    // Tabs separate the cells, and the last column ends the line with \r\n; the
                    // two header lines end with Environment.NewLine from AppendLine.
                    if(j < anIndex.Count - 1)
						sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n"); 
                    }
				}
			}
            // Clears a read-only attribute, because StreamWriter would otherwise fail to open the
            // file. Skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath , FileAttributes.Normal);
            // false overwrites the file. Encoding.Unicode writes UTF-16 little-endian with a byte
            // order mark.
            var outFile = new StreamWriter(filePath , false , System.Text.Encoding.Unicode);
            outFile.Write(sb);
            outFile.Close();
            outFile.Dispose();
		}

        /// <summary>
        /// Returns null when the key is absent.
        /// </summary>
        public StrucCTblTBParam_Scene Get(int nBTParamId)
        {
            if (m_hTblTBParam_Scene.ContainsKey(nBTParamId))
                return m_hTblTBParam_Scene[nBTParamId];
            else
                return null;
        }  

		/// <summary>
		/// Adds a row under nBTParamId. If the key already exists, it logs, returns false and
		/// leaves the stored row in place.
		/// </summary>
		public bool _AddItem(int nBTParamId, StrucCTblTBParam_Scene poItem)
		{
			if (Get(nBTParamId) != null)
			{
				// The (uint) cast prints a negative id as its unsigned value: -1 appears as
				// 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nBTParamId {1} repeat" , m_strFile , (uint)nBTParamId));
				return false;
			}
			m_hTblTBParam_Scene.Add(nBTParamId, poItem);
			return true;
		}
	}
}
