/*
 * Loads a tab-separated table into StrucCTblBufMiddleWare rows keyed by the BufMWID column, and
 * can write those rows back to a text file. The bytes come either from PreLoadFileBundle's
 * asynchronous callback or, when none are waiting, from tableHelper.LoadTableTxt inside
 * LoadFromFile. LoadFromFile maps each header column to a known name or to NODEFINE in anIndex,
 * then parses each data row. While doing so it records blank numeric cells in spaceList and whole
 * rows with unknown columns in cellList. SaveToFile reads all of this state, so it has to run
 * after LoadFromFile on the same instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using Tableload;

namespace Tableload {
	public class CTblBufMiddleWare {
		/// <summary>
		/// Parsed rows keyed by BufMWID. _AddItem refuses a second row with the same key, so each
		/// key maps to exactly one row.
		/// </summary>
		public Dictionary<int, StrucCTblBufMiddleWare> m_hTblBufMiddleWare = new Dictionary<int, StrucCTblBufMiddleWare>();
		/// <summary>
		/// Maps each column position to its header name, or to NODEFINE when the header is not in
		/// keyList. It is rebuilt on every load, and SaveToFile walks it so columns come out in
		/// file order.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		//存储 空差值 的字段
		private Dictionary<StrucCTblBufMiddleWare, List<int>> spaceList =
			new Dictionary<StrucCTblBufMiddleWare, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblBufMiddleWare, string[]> cellList =
			new Dictionary<StrucCTblBufMiddleWare, string[]>();
		/// <summary>
		/// These are the column names the code knows how to parse. Any other header becomes
		/// "NODEFINE" and its cells are kept for the save.
		/// </summary>
		public List<string> keyList = new List<string>(){
				"BufMWID","Description","BufEffName","EffectMode","Radius","AddBuffID","RemoveBuffID","NeedTarBuffType","MissileID"
		};
		/// <summary>
		/// Load path without an extension. LoadFromFile's Substring(9) drops the nine-character
		/// "gamedata/" prefix, so the save path ends in "tbdata/table/bufmiddleware.txt".
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/bufmiddleware";
		//文件路径
		private string filePath;
		/// <summary>
		/// Every line as read, including the first two header lines, which SaveToFile copies back
		/// unchanged.
		/// </summary>
		private List<string> oVecLines;
		/// <summary>
		/// Holds the text built by the last SaveToFile call, and is replaced on each call.
		/// </summary>
		public StringBuilder sb;
		//表格内容 二进制数据
		private byte[] textBytes;
		//预设bundle包的地方
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null) {
			// The area argument fills an $area$ placeholder. This m_strFile has none, so file
			// equals m_strFile, and path is not used here.
			string file = m_strFile.Replace("$area$", area);
			 
		   // The bytes wait in textBytes until the next LoadFromFile uses them. The callback
		   // receives m_strFile, not the substituted name.
		   tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) => {
			   textBytes = bytes;
			   if (callback != null)
				   callback(m_strFile);
		   });

		} 
		/// <summary>
		/// Returns false when no bytes can be obtained or a BufMWID repeats; returns true once
		/// every data row is stored.
		/// </summary>
		public bool LoadFromFile(string path = "",string area = "land") {
			m_hTblBufMiddleWare.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
		   
			var realFileName = m_strFile.Replace("$area$", area);
			
		 
			// Preloaded bundle bytes take priority over a disk read. filePath is set only on this
			// branch, so a load from bundle bytes keeps any earlier path, and on a fresh instance
			// SaveToFile then returns without writing.
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, realFileName);
				filePath = path+ realFileName.Substring(9) + ".txt";
			} 
			if (textBytes == null) {
				return false;
			}

            using (Stream stream = new MemoryStream(textBytes)) {
				using (StreamReader reader = new StreamReader(stream)) {
					// The first line is stored before the loop. Blank lines are logged but still
					// stored, so list positions match file rows. The logged row is Count + 1
					// before the add: the fourth line read logs row 4.
					var line = reader.ReadLine();
					oVecLines.Add(line);
					while (line != null) {
						line = reader.ReadLine();
						if (line != null && string.IsNullOrEmpty(line.Trim()))
							LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

						if (line != null)
							oVecLines.Add(line);
					}
				}
			}

			string[] keys = oVecLines[1].Split('\t');
			if (keys.Length != keyList.Count) {
				LSLog.Log(LSLogTag.table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			anIndex.Clear();
			var d = (uint)0;
			while (d < (uint)keys.Length) {
				var index = keys[d];
				// An unknown header still gets a slot, so its cells are kept per row and written
				// back by SaveToFile.
				if (!keyList.Contains(index)) {
					LSLog.Log(LSLogTag.table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile, keys[(int)d]));
					index = "NODEFINE";
				}

				if (anIndex.ContainsKey((int)d)) {
					anIndex[(int)d] = index;
				} else {
					anIndex.Add((int)d, index);
				}


				d++;
			}

				// Data starts at index 2. Blank rows are skipped here, so they are not written
				// back.
				for (var i = (uint)2; i < (uint)oVecLines.Count; ++i) {
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] tmpStrings = oVecLines[(int)i].Split('\t');
				StrucCTblBufMiddleWare oStruc = new StrucCTblBufMiddleWare();
					int _iter_index =0 , _iter_count =tmpStrings.Length;
					while (_iter_index < _iter_count) {

						var sValue = tmpStrings[_iter_index];

						// Cells beyond the last header column are ignored and are lost on save.
						if (_iter_index > anIndex.Count - 1) {
						} else {
							switch (anIndex[_iter_index]) {
											case "BufMWID":
											
										// An empty numeric cell becomes 0, and its column index is
										// added to this row's spaceList entry so the save writes
										// it back empty instead of 0. A non-numeric cell is left
										// at 0 by TryParse and logs the 1-based row: i = 2 logs
										// row 3. That cell is later saved as 0.
										if (sValue.Length > 0) {
											if (!int.TryParse(sValue, out oStruc.m_nBufMWID)) {
												if (!string.IsNullOrEmpty(sValue))
													LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nBufMWID");
											}
									   
										}
										else {
											oStruc.m_nBufMWID = 0;
					
											List<int> tmpList;
											if (spaceList.TryGetValue(oStruc,out tmpList)) {
												tmpList.Add(_iter_index);
											}
											else {
												tmpList = new List<int>();
												tmpList.Add(_iter_index);
												spaceList.Add(oStruc,tmpList);
											}
										}
									
								break;										case "Description":
												if (keys.Length > _iter_index) {
													oStruc.m_strDescription = sValue;
												}
											
								break;										case "BufEffName":
												if (keys.Length > _iter_index) {
													oStruc.m_strBufEffName = sValue;
												}
											
								break;										case "EffectMode":
											
										if (sValue.Length > 0) {
											if (!int.TryParse(sValue, out oStruc.m_nEffectMode)) {
												if (!string.IsNullOrEmpty(sValue))
													LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nEffectMode");
											}
									   
										}
										else {
											oStruc.m_nEffectMode = 0;
					
											List<int> tmpList;
											if (spaceList.TryGetValue(oStruc,out tmpList)) {
												tmpList.Add(_iter_index);
											}
											else {
												tmpList = new List<int>();
												tmpList.Add(_iter_index);
												spaceList.Add(oStruc,tmpList);
											}
										}
									
								break;										case "Radius":
												if (keys.Length > _iter_index) {
													oStruc.m_strRadius = sValue;
												}
											
								break;										case "AddBuffID":
												if (keys.Length > _iter_index) {
													oStruc.m_strAddBuffID = sValue;
												}
											
								break;										case "RemoveBuffID":
												if (keys.Length > _iter_index) {
													oStruc.m_strRemoveBuffID = sValue;
												}
											
								break;										case "NeedTarBuffType":
											
										if (sValue.Length > 0) {
											if (!int.TryParse(sValue, out oStruc.m_nNeedTarBuffType)) {
												if (!string.IsNullOrEmpty(sValue))
													LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nNeedTarBuffType");
											}
									   
										}
										else {
											oStruc.m_nNeedTarBuffType = 0;
					
											List<int> tmpList;
											if (spaceList.TryGetValue(oStruc,out tmpList)) {
												tmpList.Add(_iter_index);
											}
											else {
												tmpList = new List<int>();
												tmpList.Add(_iter_index);
												spaceList.Add(oStruc,tmpList);
											}
										}
									
								break;										case "MissileID":
											
										if (sValue.Length > 0) {
											if (!int.TryParse(sValue, out oStruc.m_nMissileID)) {
												if (!string.IsNullOrEmpty(sValue))
													LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nMissileID");
											}
									   
										}
										else {
											oStruc.m_nMissileID = 0;
					
											List<int> tmpList;
											if (spaceList.TryGetValue(oStruc,out tmpList)) {
												tmpList.Add(_iter_index);
											}
											else {
												tmpList = new List<int>();
												tmpList.Add(_iter_index);
												spaceList.Add(oStruc,tmpList);
											}
										}
									
								// The whole cell array of the row is stored once, however many
								// unknown columns it has. SaveToFile then picks the cell it needs
								// by column index.
								break;										case "NODEFINE":
								cellList[oStruc] = tmpStrings;

								break;					}

						}

						_iter_index++;
					}
					// A row with an empty BufMWID is keyed 0. A repeated key ends the load with
					// false but leaves the earlier rows stored. textBytes is cleared on every exit
					// after parsing, so the next load fetches bytes again.
					if (!_AddItem(oStruc.m_nBufMWID, oStruc)) {
						textBytes = null;
						return false;
					}
				}

				// The reported line count includes both header lines and any blank lines.
				LSLog.Log(LSLogTag.table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
				textBytes = null;
				return true;
		}


		/// <summary>
		/// Writes the two header lines, then one line per stored row in the dictionary's
		/// enumeration order, with one cell per anIndex column. It returns without writing when no
		/// disk path was recorded by a load.
		/// </summary>
		public void SaveToFile() {
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (var item in m_hTblBufMiddleWare) {
				StrucCTblBufMiddleWare tmpStrucItem = item.Value;
					List<int> tmpList;
					bool hasSpace = spaceList.TryGetValue(tmpStrucItem,out tmpList);

				for (int col = 0,colCount = anIndex.Count; col < colCount; col++)
				{

					// Cells that were blank in the source are written blank again instead of as
					// the 0 held in the field.
					if (hasSpace && tmpList.Contains(col)) {
						sb.Append("");
					}
					else {
						switch (anIndex[col]) {

							case "BufMWID":
								sb.Append(tmpStrucItem.m_nBufMWID.ToString());
								break;

							case "Description":
								sb.Append(tmpStrucItem.m_strDescription.ToString());
								break;

							case "BufEffName":
								sb.Append(tmpStrucItem.m_strBufEffName.ToString());
								break;

							case "EffectMode":
								sb.Append(tmpStrucItem.m_nEffectMode.ToString());
								break;

							case "Radius":
								sb.Append(tmpStrucItem.m_strRadius.ToString());
								break;

							case "AddBuffID":
								sb.Append(tmpStrucItem.m_strAddBuffID.ToString());
								break;

							case "RemoveBuffID":
								sb.Append(tmpStrucItem.m_strRemoveBuffID.ToString());
								break;

							case "NeedTarBuffType":
								sb.Append(tmpStrucItem.m_nNeedTarBuffType.ToString());
								break;

							case "MissileID":
								sb.Append(tmpStrucItem.m_nMissileID.ToString());
								break;

							case "NODEFINE":
								string[] cells;
								// An unknown column's cell comes from the row's stored array. A
								// row shorter than the header gets an empty cell.
								if (cellList.TryGetValue(tmpStrucItem, out cells) && col < cells.Length) sb.Append(cells[col]);
								break;
						}
					}

					// Cells are joined by tabs, and every data row ends with \r\n. The header
					// lines use AppendLine, which ends them with Environment.NewLine.
					if (col < anIndex.Count-1)
						sb.Append("\t");
					else {
							sb.Append("\r\n");
					}
				}
			}
			
			// Clears attributes such as read-only so the overwrite does not fail. Skipped when the
			// file does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal );
			
			// Overwrites the whole file as UTF-16 little-endian text. StreamWriter with
			// Encoding.Unicode puts a byte order mark first.
			var file = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);//原先为Unicode编码
			file.Write(sb);
			file.Close();
			file.Dispose();
		}

		/// <summary>
		/// Returns null when no row has this BufMWID. _AddItem uses that to detect repeats.
		/// </summary>
		public StrucCTblBufMiddleWare Get(int nBufMWID) {
			if(m_hTblBufMiddleWare.ContainsKey(nBufMWID))
				return m_hTblBufMiddleWare[nBufMWID];
			return null;
		}
		/// <summary>
		/// Stores the row unless its key is already present. A repeat is logged and returns false,
		/// which makes LoadFromFile fail.
		/// </summary>
		public bool _AddItem(int nBufMWID, StrucCTblBufMiddleWare poItem) {
			if (Get(nBufMWID) != null) {
				//add log
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nBufMWID {1} repeat",m_strFile, (uint)nBufMWID));
				return false;
			}
			m_hTblBufMiddleWare.Add(nBufMWID, poItem);
			return true;
		}
	}
}
