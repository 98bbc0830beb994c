/*
 * Loads a tab-separated demon item table into m_hTblDemonItem, keyed by the id column, and can
 * write the table back to a text file. The bytes come either from an earlier PreLoadFileBundle
 * callback or from a direct read inside LoadFromFile, and each load clears them afterwards, so the
 * next load fetches them again. LoadFromFile maps each header column to a known name or to
 * NODEFINE in anIndex. It then parses each row by that map, recording empty numeric cells in
 * spaceList and unknown-column cells in cellList. SaveToFile reads all of that state plus the
 * first two stored lines, so it only has data after LoadFromFile has run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;
using LitJson;

namespace Tableload
{

    /// <summary>
    /// Holds one loaded table. Call LoadFromFile, optionally after PreLoadFileBundle, before Get or
    /// SaveToFile.
    /// </summary>
    public class CTblDemonItem
    {
		/// <summary>
		/// Rows keyed by their id cell, and a row whose id cell is empty is stored under 0. During
		/// a load only _AddItem writes here, so keys stay unique.
		/// </summary>
		public Dictionary<int, StrucCTblDemonItem> m_hTblDemonItem = new Dictionary<int, StrucCTblDemonItem>();
		/// <summary>
		/// Maps column position to the column name from the header line, with unknown names stored
		/// as NODEFINE. The load uses it to pick the field for each cell, and the save uses its
		/// count as the number of cells in every written row.
		/// </summary>
		private Dictionary<int,string> anIndex = new Dictionary<int,string>();
		/// <summary>
		/// For each row object, the positions of numeric cells that were empty in the file. Those
		/// fields hold 0 in memory, but SaveToFile writes them empty again, so an empty cell does
		/// not become "0" after a load and save.
		/// </summary>
		private Dictionary<StrucCTblDemonItem,List<int>> spaceList = new Dictionary<StrucCTblDemonItem,List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblDemonItem,string[]> cellList = new Dictionary<StrucCTblDemonItem,string[]>();
		/// <summary>
		/// Columns the code knows, in expected order. A header name not in this list is mapped to
		/// NODEFINE, and its cells are kept on load and written back on save.
		/// </summary>
		public List<string> keyList=new List<string>{"id","name","image","maxLevel","elements","quality","exp","score","attribute_normal","attribute_normal_grow","attr_add_num","talent_attr","talent_buff","talent_prob","lock_flag"};
		/// <summary>
		/// Target of SaveToFile. It is set only when LoadFromFile reads the file itself and is not
		/// touched when the bytes came from PreLoadFileBundle.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Every non-null line from the last load. Index 0 is the first line, index 1 is the header
		/// with column names, and data rows start at 2.
		/// </summary>
		private List<string> oVecLines;
		/// <summary>
		/// Holds the text built by the latest SaveToFile call until the next call replaces it.
		/// </summary>
		public StringBuilder sb;
		/// <summary>
		/// Table path without extension. Any "$area$" token in it is replaced by the area argument
		/// before use.
		/// </summary>
		public static string m_strFile ="gamedata/tbdata/table/demonSpiritItem"; 
		/// <summary>
		/// Bytes waiting to be parsed. LoadFromFile sets this back to null when it finishes or
		/// stops on a repeated id, so each load needs fresh bytes.
		/// </summary>
		private byte[] textBytes;

		/// <summary>
		/// Starts an asynchronous bundle load, stores the bytes in textBytes when it completes, and
		/// then passes m_strFile to the callback. If LoadFromFile runs before that, it finds
		/// textBytes null and reads the file directly.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area ="land",Action<string> callback=null)
		{
			var fileStr = m_strFile.Replace("$area$",area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileStr, bytes =>
			{
				textBytes = bytes;
				if(callback!=null)callback(m_strFile);
			});
		}
		/// <summary>
		/// Clears all state and gets the bytes. It splits them into lines, builds anIndex from the
		/// header, and turns every non-blank row into a StrucCTblDemonItem added by id. Returns
		/// false when no bytes are found or an id repeats. Rows added before a repeat stay in the
		/// table.
		/// </summary>
		public bool LoadFromFile(string path="",string area="land")
		{
			m_hTblDemonItem.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			string fileStr = m_strFile.Replace("$area$",area);
			if(textBytes==null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,fileStr);
				// Substring(9) drops the first nine characters, "gamedata/". With path "root/" the
				// save target is "root/tbdata/table/demonSpiritItem.txt".
				filePath = path+fileStr.Substring(9)+".txt";
			}
			
			if(textBytes==null)return false;
			Stream stream = new MemoryStream (textBytes);
			StreamReader oFile = new StreamReader (stream);
			// The first line is stored before the loop. Parsing expects at least two lines,
			// because the header is read from oVecLines[1].
			string sLine = oFile.ReadLine ();
			oVecLines.Add(sLine);
			while (sLine != null)
			{
				sLine = oFile.ReadLine ();
				// An empty or whitespace-only line is logged and kept, but skipped as a row below.
				if (sLine != null && string.IsNullOrEmpty(sLine.Trim())) {
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count + 1);
				}
				if(sLine != null) oVecLines.Add(sLine);
			}
			oFile.Close();
			// A column count that differs from keyList is only logged, and parsing goes on by
			// column name.
			string[] indexs=oVecLines[1].Split(new char[] {'\t'});
			if(indexs.Length!=keyList.Count){
                LSLog.Log(LSLogTag.TABLELOAD, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			
			// A header name found in keyList keeps that name, so known columns may appear in any
			// order.
			for(uint j=0; j<indexs.Length; j++)
			{
				var index = indexs[j];
				if(!keyList.Contains(index)){
                    LSLog.Log(LSLogTag.TABLELOAD, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, indexs[j]));
					index="NODEFINE";
				}
				// anIndex is cleared at the start of each load, so a shorter header leaves no
				// stale columns at the end.
				if(anIndex.ContainsKey((int)j)){
					anIndex[(int)j] = index;
				}else{
					anIndex.Add((Int32)j,index);
				}
			}
			// Error logs report row i+1, the 1-based line in the file, so oVecLines[2] is logged
			// as row 3.
			for(uint i=2; i<oVecLines.Count; ++i)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
				string[] aLine=oVecLines[(int)i].Split (new char[] {'\t'});
				StrucCTblDemonItem oInfo=new StrucCTblDemonItem();
				for(int j=0, jEnd=aLine.Length; j<jEnd; ++j)
				{
					var info = aLine[j];
					// Cells past the last header column are ignored. A row with fewer cells leaves
					// its remaining fields as a new StrucCTblDemonItem has them.
					if(j>anIndex.Count-1){
						continue;
					}
					switch(anIndex[j]){
						// Every numeric column follows this pattern. An empty cell sets 0 and
						// records position j in spaceList. A non-number or a value outside int
						// range makes int.TryParse fail, which leaves 0 and logs an error.
						case "id":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nid)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nid");
								}
							}else{
								oInfo.m_nid=0;
								List<int> ls;
								if(spaceList.TryGetValue(oInfo,out ls)){
									ls.Add(j);
								}else{
									ls=new List<int>();
									ls.Add(j);
									spaceList.Add(oInfo,ls);
								}
							}
						break;
						// Text columns take the cell as it is, including an empty string, and are
						// never recorded in spaceList.
						case "name":
							if(indexs.Length > j)
							{
								oInfo.m_strname=info;
							}
						break;
						case "image":
							if(indexs.Length > j)
							{
								oInfo.m_strimage=info;
							}
						break;
						case "maxLevel":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nmaxLevel)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nmaxLevel");
								}
							}else{
								oInfo.m_nmaxLevel=0;
								List<int> ls;
								if(spaceList.TryGetValue(oInfo,out ls)){
									ls.Add(j);
								}else{
									ls=new List<int>();
									ls.Add(j);
									spaceList.Add(oInfo,ls);
								}
							}
						break;
						case "elements":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nelements)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nelements");
								}
							}else{
								oInfo.m_nelements=0;
								List<int> ls;
								if(spaceList.TryGetValue(oInfo,out ls)){
									ls.Add(j);
								}else{
									ls=new List<int>();
									ls.Add(j);
									spaceList.Add(oInfo,ls);
								}
							}
						break;
						case "quality":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nquality)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nquality");
								}
							}else{
								oInfo.m_nquality=0;
								List<int> ls;
								if(spaceList.TryGetValue(oInfo,out ls)){
									ls.Add(j);
								}else{
									ls=new List<int>();
									ls.Add(j);
									spaceList.Add(oInfo,ls);
								}
							}
						break;
						case "exp":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nexp)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nexp");
								}
							}else{
								oInfo.m_nexp=0;
								List<int> ls;
								if(spaceList.TryGetValue(oInfo,out ls)){
									ls.Add(j);
								}else{
									ls=new List<int>();
									ls.Add(j);
									spaceList.Add(oInfo,ls);
								}
							}
						break;
						case "score":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nscore)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nscore");
								}
							}else{
								oInfo.m_nscore=0;
								List<int> ls;
								if(spaceList.TryGetValue(oInfo,out ls)){
									ls.Add(j);
								}else{
									ls=new List<int>();
									ls.Add(j);
									spaceList.Add(oInfo,ls);
								}
							}
						break;
						case "attribute_normal":
							if(indexs.Length > j)
							{
								oInfo.m_strattribute_normal=info;
							}
						break;
						case "attribute_normal_grow":
							if(indexs.Length > j)
							{
								oInfo.m_strattribute_normal_grow=info;
							}
						break;
						case "attr_add_num":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nattr_add_num)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nattr_add_num");
								}
							}else{
								oInfo.m_nattr_add_num=0;
								List<int> ls;
								if(spaceList.TryGetValue(oInfo,out ls)){
									ls.Add(j);
								}else{
									ls=new List<int>();
									ls.Add(j);
									spaceList.Add(oInfo,ls);
								}
							}
						break;
						case "talent_attr":
							if(indexs.Length > j)
							{
								oInfo.m_strtalent_attr=info;
							}
						break;
						case "talent_buff":
							if(indexs.Length > j)
							{
								oInfo.m_strtalent_buff=info;
							}
						break;
						case "talent_prob":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_ntalent_prob)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"ntalent_prob");
								}
							}else{
								oInfo.m_ntalent_prob=0;
								List<int> ls;
								if(spaceList.TryGetValue(oInfo,out ls)){
									ls.Add(j);
								}else{
									ls=new List<int>();
									ls.Add(j);
									spaceList.Add(oInfo,ls);
								}
							}
						break;
						case "lock_flag":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nlock_flag)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nlock_flag");
								}
							}else{
								oInfo.m_nlock_flag=0;
								List<int> ls;
								if(spaceList.TryGetValue(oInfo,out ls)){
									ls.Add(j);
								}else{
									ls=new List<int>();
									ls.Add(j);
									spaceList.Add(oInfo,ls);
								}
							}
						break;
					// Stores the whole cell array once per row, and the save picks each NODEFINE
					// cell from it by position.
					case "NODEFINE":
						cellList[oInfo] = aLine;
						break;
					}
							
				}
					
				// The row is keyed by its id only after all of its cells are read. A repeated id
				// stops the load here, and two rows with empty ids also repeat, because both get
				// 0.
				if (!_AddItem(oInfo.m_nid, oInfo))
				{
					textBytes=null;
					return false;
				}
			}


            // The line count includes the first two lines, and the column count is keyList's
            // rather than the header's.
            LSLog.Log(LSLogTag.TABLELOAD, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes=null;
			return true;
		}


		/// <summary>
		/// Rebuilds the text from memory and overwrites filePath as UTF-16 (Encoding.Unicode), and
		/// does nothing when filePath is unset. The first two lines end with AppendLine's newline
		/// and data rows with "\r\n". Rows are written in the dictionary's enumeration order, which
		/// need not match the file.
		/// </summary>
		public void SaveToFile()
		{
			if(string.IsNullOrEmpty(filePath))return;
			sb=new StringBuilder();
			sb.Append(oVecLines[0]);sb.AppendLine();
			sb.Append(oVecLines[1]);sb.AppendLine();
			foreach(var item in m_hTblDemonItem){
				var info = item.Value;
				List<int> ls;
				var isSpace = spaceList.TryGetValue(info,out ls);
				// Every saved row gets anIndex.Count tab-separated cells, even if its source line
				// had fewer.
				for(int j=0, jEnd=anIndex.Count; j<jEnd; ++j)
				{
					if(isSpace && ls.Contains(j)){
						sb.Append("");
					}else{
						switch(anIndex[j]){
							case "id":
								sb.Append(info.m_nid.ToString());
							break;
							case "name":
								sb.Append(info.m_strname.ToString());
							break;
							case "image":
								sb.Append(info.m_strimage.ToString());
							break;
							case "maxLevel":
								sb.Append(info.m_nmaxLevel.ToString());
							break;
							case "elements":
								sb.Append(info.m_nelements.ToString());
							break;
							case "quality":
								sb.Append(info.m_nquality.ToString());
							break;
							case "exp":
								sb.Append(info.m_nexp.ToString());
							break;
							case "score":
								sb.Append(info.m_nscore.ToString());
							break;
							case "attribute_normal":
								sb.Append(info.m_strattribute_normal.ToString());
							break;
							case "attribute_normal_grow":
								sb.Append(info.m_strattribute_normal_grow.ToString());
							break;
							case "attr_add_num":
								sb.Append(info.m_nattr_add_num.ToString());
							break;
							case "talent_attr":
								sb.Append(info.m_strtalent_attr.ToString());
							break;
							case "talent_buff":
								sb.Append(info.m_strtalent_buff.ToString());
							break;
							case "talent_prob":
								sb.Append(info.m_ntalent_prob.ToString());
							break;
							case "lock_flag":
								sb.Append(info.m_nlock_flag.ToString());
							break;
						case "NODEFINE":
							string[] cells;
							// Writes the stored cell only if this row kept its cells and the
							// stored line reached column j. Otherwise the cell is left empty.
							if (cellList.TryGetValue(info, out cells) && j < cells.Length) sb.Append(cells[j]);
							break;
						}
					}

					if(j<anIndex.Count-1)sb.Append("\t");
					else{
						sb.Append("\r\n");
					}
				}
			}
			
			// Clears a read-only flag first, so the overwrite below does not fail. This is skipped
			// if the file does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath,FileAttributes.Normal);
			// The false argument overwrites the file instead of appending to it.
			StreamWriter sw = new StreamWriter (filePath, false, Encoding.Unicode);
			sw.Write (sb);
			sw.Close ();
			sw.Dispose();

		}
		/// <summary>
		/// Returns the row stored under nid, or null when there is none.
		/// </summary>
		public StrucCTblDemonItem Get(int nid)
		{
			if(m_hTblDemonItem.ContainsKey(nid))return m_hTblDemonItem[nid];
			else return null;
		}

		/// <summary>
		/// Adds the row unless nid is already a key. On a repeat it logs and returns false, and the
		/// earlier row stays. The log casts nid to uint, so an id of -1 appears as 4294967295.
		/// </summary>
		public bool _AddItem(int nid, StrucCTblDemonItem poItem)
		{
			if (Get(nid) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nid {1} repeat", m_strFile, (uint)nid));
				return false;
			}
			m_hTblDemonItem.Add(nid, poItem);
			return true;
		}
    }
}
