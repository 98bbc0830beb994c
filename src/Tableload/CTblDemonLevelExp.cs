/*
 * Defines the demon level experience row type with binary Serialize and Deserialize methods. It
 * also defines a loader that reads a tab-separated table of these rows into m_hTblDemonLevelExp,
 * keyed by the level column. Bytes come from PreLoadFileBundle's callback or from a direct read in
 * LoadFromFile. The header fills anIndex with known names or NODEFINE, empty numeric cells go into
 * spaceList, and unknown-column cells go into cellList. SaveToFile relies on that state plus the
 * first two lines, so it only has data after LoadFromFile has run.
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
	/// One level row made of nine int fields, which the constructor all sets to 0.
	/// </summary>
	[Serializable]
	public class StrucCTblDemonLevelExp
	{
		public StrucCTblDemonLevelExp() { m_nlevel = 0;m_nquality_exp_0 = 0;m_nquality_exp_1 = 0;m_nquality_exp_2 = 0;m_nquality_exp_3 = 0;m_nquality_0_attrPercent = 0;m_nquality_1_attrPercent = 0;m_nquality_2_attrPercent = 0;m_nquality_3_attrPercent = 0;}
		public int m_nlevel;
		public int m_nquality_exp_0;
		public int m_nquality_exp_1;
		public int m_nquality_exp_2;
		public int m_nquality_exp_3;
		public int m_nquality_0_attrPercent;
		public int m_nquality_1_attrPercent;
		public int m_nquality_2_attrPercent;
		public int m_nquality_3_attrPercent;
	
		/// <summary>
		/// Reads nine Int32 values, 36 bytes, in field order from the reader's current position.
		/// The order must match Serialize, or every field after the first mismatch gets the wrong
		/// value.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nlevel = br.ReadInt32();
			m_nquality_exp_0 = br.ReadInt32();
			m_nquality_exp_1 = br.ReadInt32();
			m_nquality_exp_2 = br.ReadInt32();
			m_nquality_exp_3 = br.ReadInt32();
			m_nquality_0_attrPercent = br.ReadInt32();
			m_nquality_1_attrPercent = br.ReadInt32();
			m_nquality_2_attrPercent = br.ReadInt32();
			m_nquality_3_attrPercent = br.ReadInt32();
		}
		
		/// <summary>
		/// Writes the same nine Int32 values in the order Deserialize reads them, 36 bytes per row.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			
			bw.Write(m_nlevel);
			bw.Write(m_nquality_exp_0);
			bw.Write(m_nquality_exp_1);
			bw.Write(m_nquality_exp_2);
			bw.Write(m_nquality_exp_3);
			bw.Write(m_nquality_0_attrPercent);
			bw.Write(m_nquality_1_attrPercent);
			bw.Write(m_nquality_2_attrPercent);
			bw.Write(m_nquality_3_attrPercent);
		}
	}

    /// <summary>
    /// Loads and saves the demon level exp table. Call LoadFromFile, optionally after
    /// PreLoadFileBundle, before Get or SaveToFile.
    /// </summary>
    public class CTblDemonLevelExp
    {
		/// <summary>
		/// Rows keyed by the level cell, and an empty level cell gives key 0. During a load only
		/// _AddItem writes here, so keys stay unique.
		/// </summary>
		public Dictionary<int, StrucCTblDemonLevelExp> m_hTblDemonLevelExp = new Dictionary<int, StrucCTblDemonLevelExp>();
		/// <summary>
		/// Maps column position to the header name, or to NODEFINE for unknown names. Its count
		/// sets how many cells each saved row gets.
		/// </summary>
		private Dictionary<int,string> anIndex = new Dictionary<int,string>();
		/// <summary>
		/// Positions of numeric cells that were empty in the file, per row object. The row type
		/// does not override Equals or GetHashCode, so each row object is its own key even when two
		/// rows hold equal values.
		/// </summary>
		private Dictionary<StrucCTblDemonLevelExp,List<int>> spaceList = new Dictionary<StrucCTblDemonLevelExp,List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblDemonLevelExp,string[]> cellList = new Dictionary<StrucCTblDemonLevelExp,string[]>();
		/// <summary>
		/// Header names outside this list become NODEFINE. Their cells are kept on load and written
		/// back on save.
		/// </summary>
		public List<string> keyList=new List<string>{"level","quality_exp_0","quality_exp_1","quality_exp_2","quality_exp_3","quality_0_attrPercent","quality_1_attrPercent","quality_2_attrPercent","quality_3_attrPercent"};
		/// <summary>
		/// Target of SaveToFile. It is set only when LoadFromFile reads the file directly, so after
		/// a bundle-only load the save does nothing.
		/// </summary>
		private string filePath;
		/// <summary>
		/// All lines from the last load. Index 0 is the first line, 1 is the header, and data rows
		/// start at 2, and the save writes the first two back unchanged.
		/// </summary>
		private List<string> oVecLines;
		/// <summary>
		/// Text of the latest SaveToFile call.
		/// </summary>
		public StringBuilder sb;
		/// <summary>
		/// Table path without extension, and any "$area$" token is replaced by the area argument.
		/// </summary>
		public static string m_strFile ="gamedata/tbdata/table/demonSpiritLevelExp"; 
		/// <summary>
		/// Bytes awaiting the parse, which LoadFromFile clears once it finishes or stops on a
		/// repeated level.
		/// </summary>
		private byte[] textBytes;

		/// <summary>
		/// Requests the table from a bundle asynchronously and stores the bytes in textBytes before
		/// passing m_strFile to the callback. If LoadFromFile runs earlier, it reads the file
		/// itself.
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
		/// Resets every map, gets the bytes, and splits them into lines. It reads the header into
		/// anIndex and parses each non-blank row into a StrucCTblDemonLevelExp stored by level.
		/// Returns false if no bytes are found or a level repeats, and rows stored before the
		/// repeat remain.
		/// </summary>
		public bool LoadFromFile(string path="",string area="land")
		{
			m_hTblDemonLevelExp.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			string fileStr = m_strFile.Replace("$area$",area);
			if(textBytes==null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,fileStr);
				// Only this direct-read path sets filePath. Dropping nine characters removes
				// "gamedata/", so path "root/" gives "root/tbdata/table/demonSpiritLevelExp.txt".
				filePath = path+fileStr.Substring(9)+".txt";
			}
			
			if(textBytes==null)return false;
			Stream stream = new MemoryStream (textBytes);
			StreamReader oFile = new StreamReader (stream);
			// The first line is kept before the loop starts. The file needs at least two lines,
			// since the header comes from oVecLines[1].
			string sLine = oFile.ReadLine ();
			oVecLines.Add(sLine);
			while (sLine != null)
			{
				sLine = oFile.ReadLine ();
				// Blank lines are logged and kept, but skipped as rows.
				if (sLine != null && string.IsNullOrEmpty(sLine.Trim())) {
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count + 1);
				}
				if(sLine != null) oVecLines.Add(sLine);
			}
			oFile.Close();
			// A header width different from keyList is logged, and columns are still matched by
			// name.
			string[] indexs=oVecLines[1].Split(new char[] {'\t'});
			if(indexs.Length!=keyList.Count){
                LSLog.Log(LSLogTag.TABLELOAD, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			
			// Known names keep their text, so columns can be reordered in the file, and any other
			// name becomes NODEFINE.
			for(uint j=0; j<indexs.Length; j++)
			{
				var index = indexs[j];
				if(!keyList.Contains(index)){
                    LSLog.Log(LSLogTag.TABLELOAD, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, indexs[j]));
					index="NODEFINE";
				}
				// anIndex is cleared at the start of each load, so no entries past a shorter new
				// header remain from the earlier load.
				if(anIndex.ContainsKey((int)j)){
					anIndex[(int)j] = index;
				}else{
					anIndex.Add((Int32)j,index);
				}
			}
			// Row numbers in logs are i+1, the line number in the file counted from 1, so
			// oVecLines[5] is logged as row 6.
			for(uint i=2; i<oVecLines.Count; ++i)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
				string[] aLine=oVecLines[(int)i].Split (new char[] {'\t'});
				StrucCTblDemonLevelExp oInfo=new StrucCTblDemonLevelExp();
				for(int j=0, jEnd=aLine.Length; j<jEnd; ++j)
				{
					var info = aLine[j];
					// Extra cells beyond the header are skipped. Short rows leave the missing
					// fields at 0 from the constructor.
					if(j>anIndex.Count-1){
						continue;
					}
					switch(anIndex[j]){
						// Each column follows this pattern. An empty cell gives 0 and records j in
						// spaceList. Text that is not an int, or is out of int range, makes
						// int.TryParse fail, which sets 0 and logs the column.
						case "level":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nlevel)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nlevel");
								}
							}else{
								oInfo.m_nlevel=0;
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
						case "quality_exp_0":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nquality_exp_0)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nquality_exp_0");
								}
							}else{
								oInfo.m_nquality_exp_0=0;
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
						case "quality_exp_1":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nquality_exp_1)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nquality_exp_1");
								}
							}else{
								oInfo.m_nquality_exp_1=0;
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
						case "quality_exp_2":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nquality_exp_2)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nquality_exp_2");
								}
							}else{
								oInfo.m_nquality_exp_2=0;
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
						case "quality_exp_3":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nquality_exp_3)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nquality_exp_3");
								}
							}else{
								oInfo.m_nquality_exp_3=0;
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
						case "quality_0_attrPercent":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nquality_0_attrPercent)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nquality_0_attrPercent");
								}
							}else{
								oInfo.m_nquality_0_attrPercent=0;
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
						case "quality_1_attrPercent":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nquality_1_attrPercent)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nquality_1_attrPercent");
								}
							}else{
								oInfo.m_nquality_1_attrPercent=0;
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
						case "quality_2_attrPercent":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nquality_2_attrPercent)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nquality_2_attrPercent");
								}
							}else{
								oInfo.m_nquality_2_attrPercent=0;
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
						case "quality_3_attrPercent":
							if(info.Length>0){
								if(!int.TryParse(info, out oInfo.m_nquality_3_attrPercent)){
									if (!String.IsNullOrEmpty(info)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nquality_3_attrPercent");
								}
							}else{
								oInfo.m_nquality_3_attrPercent=0;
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
					// The row's full cell array is kept, and the save reads each NODEFINE cell
					// from it by position.
					case "NODEFINE":
						cellList[oInfo] = aLine;
						break;
					}
							
				}
					
				// Keys the row by level after all of its cells are parsed. A duplicate level,
				// including two rows with empty level cells, ends the load here.
				if (!_AddItem(oInfo.m_nlevel, oInfo))
				{
					textBytes=null;
					return false;
				}
			}


            // The reported line count includes the first line and the header, and the column count
            // comes from keyList.
            LSLog.Log(LSLogTag.TABLELOAD, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes=null;
			return true;
		}


		/// <summary>
		/// Writes the first two lines as loaded, then each stored row as tab-separated cells ending
		/// in "\r\n", to filePath in UTF-16. Rows follow the dictionary's enumeration order, which
		/// may differ from the file. Returns at once if filePath is unset.
		/// </summary>
		public void SaveToFile()
		{
			if(string.IsNullOrEmpty(filePath))return;
			sb=new StringBuilder();
			sb.Append(oVecLines[0]);sb.AppendLine();
			sb.Append(oVecLines[1]);sb.AppendLine();
			foreach(var item in m_hTblDemonLevelExp){
				var info = item.Value;
				List<int> ls;
				var isSpace = spaceList.TryGetValue(info,out ls);
				// Each row gets exactly anIndex.Count cells, with tabs between them and "\r\n"
				// after the last.
				for(int j=0, jEnd=anIndex.Count; j<jEnd; ++j)
				{
					// A numeric cell that was empty in the file is written empty, not as "0".
					if(isSpace && ls.Contains(j)){
						sb.Append("");
					}else{
						switch(anIndex[j]){
							case "level":
								sb.Append(info.m_nlevel.ToString());
							break;
							case "quality_exp_0":
								sb.Append(info.m_nquality_exp_0.ToString());
							break;
							case "quality_exp_1":
								sb.Append(info.m_nquality_exp_1.ToString());
							break;
							case "quality_exp_2":
								sb.Append(info.m_nquality_exp_2.ToString());
							break;
							case "quality_exp_3":
								sb.Append(info.m_nquality_exp_3.ToString());
							break;
							case "quality_0_attrPercent":
								sb.Append(info.m_nquality_0_attrPercent.ToString());
							break;
							case "quality_1_attrPercent":
								sb.Append(info.m_nquality_1_attrPercent.ToString());
							break;
							case "quality_2_attrPercent":
								sb.Append(info.m_nquality_2_attrPercent.ToString());
							break;
							case "quality_3_attrPercent":
								sb.Append(info.m_nquality_3_attrPercent.ToString());
							break;
						case "NODEFINE":
							string[] cells;
							// Writes nothing for this cell when the row kept no cells or its line
							// was shorter than column j.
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
			
			// Removes read-only before overwriting. This is skipped when the target file is missing.
			if (File.Exists(filePath)) File.SetAttributes(filePath,FileAttributes.Normal);
			// The false argument replaces the file's contents instead of appending.
			StreamWriter sw = new StreamWriter (filePath, false, Encoding.Unicode);
			sw.Write (sb);
			sw.Close ();
			sw.Dispose();

		}
		/// <summary>
		/// Returns the row for nlevel, or null if none is stored.
		/// </summary>
		public StrucCTblDemonLevelExp Get(int nlevel)
		{
			if(m_hTblDemonLevelExp.ContainsKey(nlevel))return m_hTblDemonLevelExp[nlevel];
			else return null;
		}

		/// <summary>
		/// Stores the row unless nlevel is taken, in which case it logs, keeps the first row, and
		/// returns false. The log shows nlevel as uint, so -1 prints as 4294967295.
		/// </summary>
		public bool _AddItem(int nlevel, StrucCTblDemonLevelExp poItem)
		{
			if (Get(nlevel) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nlevel {1} repeat", m_strFile, (uint)nlevel));
				return false;
			}
			m_hTblDemonLevelExp.Add(nlevel, poItem);
			return true;
		}
    }
}
