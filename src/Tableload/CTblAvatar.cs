/*
 * Loads a tab-separated avatar table into m_hTblAvatar, keyed by TemplateID, and can write it back
 * to a text file. The bytes come either from PreLoadFileBundle, which stores them in textBytes for
 * the next LoadFromFile, or from a direct table read inside LoadFromFile, which also sets
 * filePath. LoadFromFile keeps every raw line in oVecLines and maps each header column to a key in
 * anIndex. It also records empty integer cells in spaceList and the cells of rows with unknown
 * columns in cellList. SaveToFile uses all four from the last load to rebuild the rows column by
 * column, so it needs a load that set filePath first.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameData;

namespace Tableload 
{
	public class CTblAvatar 
	{
		/// <summary>
		/// Both loaders replace a $area$ token with the area argument; this path has no such token,
		/// so the file name is the same for every area.
		/// </summary>
		public static string m_strFile = @"gamedata/tbdata/table/avatar";
		/// <summary>
		/// Filled only through _AddItem, so each TemplateID appears once; after a load stops on a
		/// repeated ID it still holds the rows added before that row.
		/// </summary>
		public Dictionary<int, StrucCTblAvatar> m_hTblAvatar = new Dictionary<int,StrucCTblAvatar>();

		////Helper
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row object, the column indexes whose integer cell was empty on load. SaveToFile
		/// writes an empty cell at those columns instead of the 0 the field holds. Rows with no
		/// empty integer cell have no entry.
		/// </summary>
		private Dictionary<StrucCTblAvatar, List<int>> spaceList = new Dictionary<StrucCTblAvatar, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblAvatar, string[]> cellList = new Dictionary<StrucCTblAvatar, string[]>();
		/// <summary>
		/// Save target, set only when LoadFromFile reads the table itself rather than using
		/// preloaded bytes; while it is null or empty SaveToFile returns without writing.
		/// </summary>
		private string filePath; 
		/// <summary>
		/// Every line read on the last load, blank ones included; indexes 0 and 1 are the two
		/// header lines that SaveToFile copies unchanged, and data rows start at 2.
		/// </summary>
		private List<string> oVecLines = null;
		/// <summary>
		/// Expected header names. A header that is not in this list is mapped to "NODEFINE", which
		/// means the column's cells are kept on load and written back on save.
		/// </summary>
		public List<string> keyList = new List<string>(){"TemplateID","Name","NameTips","Buddy","Description","TextureAssetID","ShadowTextureAssetID","IMLTextureAssetID","SpecularTextureAssetID","RealModelID","AnimatorID","MainAssetID","Scale","AvatarType","ModelPoint","SecondModelPoint","icon","CharactHead","HalfHeadIcon","money","attr","act","ForeverRecyclePrice","DayRecyclePrice","Quality","Gain","Charm","FashionTag","EffectPoint","CardEffect","License","FashionSuit","FashionList",};
		/// <summary>
		/// Holds the text built by the last SaveToFile call, and stays readable after the save.
		/// </summary>
		public StringBuilder sb;
		/// <summary>
		/// Raw table bytes; a non-null value makes LoadFromFile parse these instead of reading the
		/// table, and LoadFromFile sets it back to null when parsing ends.
		/// </summary>
		private byte[] textBytes;

		/// <summary>
		/// Starts an async bundle read and stores the bytes in textBytes, so the next LoadFromFile
		/// parses them; the callback, if given, receives m_strFile after the bytes are stored. This
		/// route does not set filePath, so saving depends on an earlier direct load.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string strFile = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (byte[] bytes)=> {
				textBytes = bytes;

				if (callback != null)
					callback(m_strFile);
			});
		}

		/// <summary>
		/// Clears all parsed state, reads the lines, maps the header, then parses each data row
		/// into a StrucCTblAvatar. Returns false when no bytes can be found or a TemplateID
		/// repeats, and true otherwise.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblAvatar.Clear();
			spaceList.Clear();
			cellList.Clear();
			anIndex.Clear();
			oVecLines = new List<string>();
			string strFile = m_strFile.Replace("$area$", area);
			if(textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
				// Example: with path "root/", "gamedata/tbdata/table/avatar" loses its first nine
				// characters and filePath becomes "root/tbdata/table/avatar.txt".
				filePath = path + strFile.Substring(9) + ".txt"; //9 = "gamedata/"
			}


			if (textBytes == null)
				return false;
			Stream oFile = new MemoryStream(textBytes);
			StreamReader oStreamReader = new StreamReader(oFile);
			// The first line is added before the loop and each later non-null line inside it, so
			// oVecLines holds the file's lines in order.
			string strLine = oStreamReader.ReadLine();
			oVecLines.Add(strLine);
			while (strLine != null)
			{	
				// oVecLines.Count + 1 in the blank-row log is the 1-based line number: with two
				// lines stored, a blank third line is reported as row 3.
				strLine = oStreamReader.ReadLine();
				
				// Blank rows are reported and kept in oVecLines, but not parsed as rows.
				if(strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if(strLine != null)
					oVecLines.Add(strLine);
			}
			
			oStreamReader.Close();
			// The second line holds the column names. A width that differs from keyList is only
			// logged, and loading goes on.
			string [] strName = oVecLines[1].Split('\t');
			if(strName.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.SceneGroup, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
			}
			// Builds anIndex from column position to key name, so cells are matched by header
			// position rather than by keyList order; a renamed or new column becomes NODEFINE.
			for(uint i = 0; i < strName.Length; i++)
			{
				string temp = strName[(int)i];
				if(!keyList.Contains(temp))
				{
					LSLog.Log(LSLogTag.SceneGroup, $"Load File{m_strFile} has changed, , {strName[i]} is New Add, Please Rebuild code!!(*Editor can skip*)");
					temp = "NODEFINE";
				}
				// anIndex is cleared at the start of each load, so no extra columns are left from a
				// wider earlier header.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = temp;
				}
				else 
				{
					anIndex.Add((int)i, temp);
				}
			}
			// Data rows start at index 2; blank lines are skipped here but stay in oVecLines.
			for( uint i = 2; i < oVecLines.Count; i ++ )
			{	 
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] oTokenArray = oVecLines[(int)i].Split('\t');
				StrucCTblAvatar poItem = new StrucCTblAvatar();
				int index = 0;
				foreach(var item in oTokenArray)
				{
					// Cells past the header width have no key and are ignored; index still
					// advances so it keeps counting columns.
					if(index > anIndex.Count-1)
					{
						index++;
						continue;
					}
					switch(anIndex[index])
					{
						case "TemplateID":
							// Integer columns share one pattern. A non-numeric cell is logged and
							// TryParse leaves the field at 0. An empty cell sets 0 and records its
							// column index in spaceList under this row, so the save writes it back
							// empty rather than as 0.
							if(item.Length > 0)
							{
								if (!int.TryParse(item , out poItem.m_nTemplateID))
								{
									if(!string.IsNullOrEmpty(item))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTemplateID");
								}
							}
							else
							{
								poItem.m_nTemplateID = 0;
								List<int> oVec;
								// Several empty integer cells in one row append to the same list.
								if (spaceList.TryGetValue(poItem, out oVec))
								{
									oVec.Add(index);
								}
								else
								{
									oVec = new List<int>();
									oVec.Add(index);
									spaceList.Add(poItem, oVec);
								}
							}
							
							break;
						case "Name":
							// String columns copy the cell text as it is, empty text included.
							if (strName.Length > index)
							{
								poItem.m_strName = item;
							}
							break;
						case "NameTips":
							if (strName.Length > index)
							{
								poItem.m_strNameTips = item;
							}
							break;
						case "Buddy":
							if(item.Length > 0)
							{
								if (!int.TryParse(item , out poItem.m_nBuddy))
								{
									if(!string.IsNullOrEmpty(item))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBuddy");
								}
							}
							else
							{
								poItem.m_nBuddy = 0;
								List<int> oVec;
								if (spaceList.TryGetValue(poItem, out oVec))
								{
									oVec.Add(index);
								}
								else
								{
									oVec = new List<int>();
									oVec.Add(index);
									spaceList.Add(poItem, oVec);
								}
							}
							
							break;
						case "Description":
							if (strName.Length > index)
							{
								poItem.m_strDescription = item;
							}
							break;
						case "TextureAssetID":
							if (strName.Length > index)
							{
								poItem.m_strTextureAssetID = item;
							}
							break;
						case "ShadowTextureAssetID":
							if (strName.Length > index)
							{
								poItem.m_strShadowTextureAssetID = item;
							}
							break;
						case "IMLTextureAssetID":
							if (strName.Length > index)
							{
								poItem.m_strIMLTextureAssetID = item;
							}
							break;
						case "SpecularTextureAssetID":
							if (strName.Length > index)
							{
								poItem.m_strSpecularTextureAssetID = item;
							}
							break;
						case "RealModelID":
							if (strName.Length > index)
							{
								poItem.m_strRealModelID = item;
							}
							break;
						case "AnimatorID":
							if (strName.Length > index)
							{
								poItem.m_strAnimatorID = item;
							}
							break;
						case "MainAssetID":
							if (strName.Length > index)
							{
								poItem.m_strMainAssetID = item;
							}
							break;
						case "Scale":
							if (strName.Length > index)
							{
								poItem.m_strScale = item;
							}
							break;
						case "AvatarType":
							if(item.Length > 0)
							{
								if (!int.TryParse(item , out poItem.m_nAvatarType))
								{
									if(!string.IsNullOrEmpty(item))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAvatarType");
								}
							}
							else
							{
								poItem.m_nAvatarType = 0;
								List<int> oVec;
								if (spaceList.TryGetValue(poItem, out oVec))
								{
									oVec.Add(index);
								}
								else
								{
									oVec = new List<int>();
									oVec.Add(index);
									spaceList.Add(poItem, oVec);
								}
							}
							
							break;
						case "ModelPoint":
							if (strName.Length > index)
							{
								poItem.m_strModelPoint = item;
							}
							break;
						case "SecondModelPoint":
							if (strName.Length > index)
							{
								poItem.m_strSecondModelPoint = item;
							}
							break;
						case "icon":
							if (strName.Length > index)
							{
								poItem.m_stricon = item;
							}
							break;
						case "CharactHead":
							if (strName.Length > index)
							{
								poItem.m_strCharactHead = item;
							}
							break;
						case "HalfHeadIcon":
							if (strName.Length > index)
							{
								poItem.m_strHalfHeadIcon = item;
							}
							break;
						case "money":
							if(item.Length > 0)
							{
								if (!int.TryParse(item , out poItem.m_nmoney))
								{
									if(!string.IsNullOrEmpty(item))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nmoney");
								}
							}
							else
							{
								poItem.m_nmoney = 0;
								List<int> oVec;
								if (spaceList.TryGetValue(poItem, out oVec))
								{
									oVec.Add(index);
								}
								else
								{
									oVec = new List<int>();
									oVec.Add(index);
									spaceList.Add(poItem, oVec);
								}
							}
							
							break;
						case "attr":
							if (strName.Length > index)
							{
								poItem.m_strattr = item;
							}
							break;
						case "act":
							if (strName.Length > index)
							{
								poItem.m_stract = item;
							}
							break;
						case "ForeverRecyclePrice":
							if (strName.Length > index)
							{
								poItem.m_strForeverRecyclePrice = item;
							}
							break;
						case "DayRecyclePrice":
							if (strName.Length > index)
							{
								poItem.m_strDayRecyclePrice = item;
							}
							break;
						case "Quality":
							if(item.Length > 0)
							{
								if (!int.TryParse(item , out poItem.m_nQuality))
								{
									if(!string.IsNullOrEmpty(item))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuality");
								}
							}
							else
							{
								poItem.m_nQuality = 0;
								List<int> oVec;
								if (spaceList.TryGetValue(poItem, out oVec))
								{
									oVec.Add(index);
								}
								else
								{
									oVec = new List<int>();
									oVec.Add(index);
									spaceList.Add(poItem, oVec);
								}
							}
							
							break;
						case "Gain":
							if (strName.Length > index)
							{
								poItem.m_strGain = item;
							}
							break;
						case "Charm":
							if(item.Length > 0)
							{
								if (!int.TryParse(item , out poItem.m_nCharm))
								{
									if(!string.IsNullOrEmpty(item))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCharm");
								}
							}
							else
							{
								poItem.m_nCharm = 0;
								List<int> oVec;
								if (spaceList.TryGetValue(poItem, out oVec))
								{
									oVec.Add(index);
								}
								else
								{
									oVec = new List<int>();
									oVec.Add(index);
									spaceList.Add(poItem, oVec);
								}
							}
							
							break;
						case "FashionTag":
							if (strName.Length > index)
							{
								poItem.m_strFashionTag = item;
							}
							break;
						case "EffectPoint":
							if (strName.Length > index)
							{
								poItem.m_strEffectPoint = item;
							}
							break;
						case "CardEffect":
							if (strName.Length > index)
							{
								poItem.m_strCardEffect = item;
							}
							break;
						case "License":
							if(item.Length > 0)
							{
								if (!int.TryParse(item , out poItem.m_nLicense))
								{
									if(!string.IsNullOrEmpty(item))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLicense");
								}
							}
							else
							{
								poItem.m_nLicense = 0;
								List<int> oVec;
								if (spaceList.TryGetValue(poItem, out oVec))
								{
									oVec.Add(index);
								}
								else
								{
									oVec = new List<int>();
									oVec.Add(index);
									spaceList.Add(poItem, oVec);
								}
							}
							
							break;
						case "FashionSuit":
							if(item.Length > 0)
							{
								if (!int.TryParse(item , out poItem.m_nFashionSuit))
								{
									if(!string.IsNullOrEmpty(item))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFashionSuit");
								}
							}
							else
							{
								poItem.m_nFashionSuit = 0;
								List<int> oVec;
								if (spaceList.TryGetValue(poItem, out oVec))
								{
									oVec.Add(index);
								}
								else
								{
									oVec = new List<int>();
									oVec.Add(index);
									spaceList.Add(poItem, oVec);
								}
							}
							
							break;
						case "FashionList":
							if (strName.Length > index)
							{
								poItem.m_strFashionList = item;
							}
							break;
						case "NODEFINE":
							// Stores the whole token array of the row; with several NODEFINE
							// columns it is stored again with the same value. SaveToFile picks the
							// cell out by column index.
							cellList[poItem] = oTokenArray;
							break;
						default:
							break;
					}
					index++;
				}
				// A row with an empty TemplateID is stored under 0, so a second such row counts as
				// a repeat. On a repeat the load stops with false.
				if(!_AddItem(poItem.m_nTemplateID, poItem))
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.SceneGroup, $"Load File{m_strFile} ok, {this.oVecLines.Count} lines, {this.keyList.Count} cols");
			// Cleared after parsing, whether the load succeeds or fails on a repeated ID, so the
			// next load rereads the table.
			textBytes = null;
			return true;
		}

		/// <summary>
		/// Rebuilds the file from the two header lines and the parsed rows, then overwrites
		/// filePath. Rows are written in the enumeration order of m_hTblAvatar, which Dictionary
		/// does not promise to match file order, and blank source lines are not written.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			// Header lines end with AppendLine, that is Environment.NewLine, while data rows end
			// with an explicit "\r\n" below.
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (var itemData in this.m_hTblAvatar)
			{
				var item = itemData.Value;
				// list is only read when con1 is true, that is when this row had at least one
				// empty integer cell.
				bool con1 = spaceList.TryGetValue(item, out var list);
				for(int i = 0, len = this.anIndex.Count; i < len; i++)
				{
					if(con1 && list.Contains(i))
					{
						// Appending empty text still fills the column slot, because the tab or
						// line end is added after the switch.
						sb.Append($"");
					}
					else
					{
						switch(this.anIndex[i])
						{
							case "TemplateID":
								sb.Append($"{item.m_nTemplateID}");
								break;
							case "Name":
								sb.Append($"{item.m_strName}");
								break;
							case "NameTips":
								sb.Append($"{item.m_strNameTips}");
								break;
							case "Buddy":
								sb.Append($"{item.m_nBuddy}");
								break;
							case "Description":
								sb.Append($"{item.m_strDescription}");
								break;
							case "TextureAssetID":
								sb.Append($"{item.m_strTextureAssetID}");
								break;
							case "ShadowTextureAssetID":
								sb.Append($"{item.m_strShadowTextureAssetID}");
								break;
							case "IMLTextureAssetID":
								sb.Append($"{item.m_strIMLTextureAssetID}");
								break;
							case "SpecularTextureAssetID":
								sb.Append($"{item.m_strSpecularTextureAssetID}");
								break;
							case "RealModelID":
								sb.Append($"{item.m_strRealModelID}");
								break;
							case "AnimatorID":
								sb.Append($"{item.m_strAnimatorID}");
								break;
							case "MainAssetID":
								sb.Append($"{item.m_strMainAssetID}");
								break;
							case "Scale":
								sb.Append($"{item.m_strScale}");
								break;
							case "AvatarType":
								sb.Append($"{item.m_nAvatarType}");
								break;
							case "ModelPoint":
								sb.Append($"{item.m_strModelPoint}");
								break;
							case "SecondModelPoint":
								sb.Append($"{item.m_strSecondModelPoint}");
								break;
							case "icon":
								sb.Append($"{item.m_stricon}");
								break;
							case "CharactHead":
								sb.Append($"{item.m_strCharactHead}");
								break;
							case "HalfHeadIcon":
								sb.Append($"{item.m_strHalfHeadIcon}");
								break;
							case "money":
								sb.Append($"{item.m_nmoney}");
								break;
							case "attr":
								sb.Append($"{item.m_strattr}");
								break;
							case "act":
								sb.Append($"{item.m_stract}");
								break;
							case "ForeverRecyclePrice":
								sb.Append($"{item.m_strForeverRecyclePrice}");
								break;
							case "DayRecyclePrice":
								sb.Append($"{item.m_strDayRecyclePrice}");
								break;
							case "Quality":
								sb.Append($"{item.m_nQuality}");
								break;
							case "Gain":
								sb.Append($"{item.m_strGain}");
								break;
							case "Charm":
								sb.Append($"{item.m_nCharm}");
								break;
							case "FashionTag":
								sb.Append($"{item.m_strFashionTag}");
								break;
							case "EffectPoint":
								sb.Append($"{item.m_strEffectPoint}");
								break;
							case "CardEffect":
								sb.Append($"{item.m_strCardEffect}");
								break;
							case "License":
								sb.Append($"{item.m_nLicense}");
								break;
							case "FashionSuit":
								sb.Append($"{item.m_nFashionSuit}");
								break;
							case "FashionList":
								sb.Append($"{item.m_strFashionList}");
								break;
							case "NODEFINE":
								string[] cells;
								// The cell comes from the row's stored token array at the same
								// column index; a row shorter than the header writes an empty
								// cell.
								if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
						}
					}
					// Cells are tab-separated and the last column ends the row: with 33 columns,
					// as in keyList, columns 0 to 31 get a tab and column 32 gets "\r\n".
					if (i < this.anIndex.Count - 1)
						sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
				
			}
			// Resets attributes such as read-only on an existing file so the StreamWriter can
			// overwrite it.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// false truncates any existing file; UnicodeEncoding.Unicode writes little-endian
			// UTF-16 with a byte order mark.
			StreamWriter oFile = new StreamWriter(filePath, false, UnicodeEncoding.Unicode);
			oFile.Write(sb);
			oFile.Close();
			oFile.Dispose();
		}

		#region GetData
		/// <summary>
		/// Returns null for an unknown ID, and _AddItem uses that null as its test for a new ID.
		/// </summary>
		public StrucCTblAvatar Get( int nTemplateID ) 
		{
			if( m_hTblAvatar.ContainsKey(nTemplateID))
				return m_hTblAvatar[nTemplateID];
			return null;
		}
		/// <summary>
		/// Adds only a new ID and returns false for a repeat. The log casts the ID to uint, so an
		/// ID of -1 appears as 4294967295.
		/// </summary>
		public bool _AddItem( int nTemplateID , StrucCTblAvatar poItem )
		{
			if (Get(nTemplateID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, (uint)nTemplateID), new object[0]);
				return false;
			}
			m_hTblAvatar.Add(nTemplateID, poItem);
			return true;
		}
		#endregion
	}
}
