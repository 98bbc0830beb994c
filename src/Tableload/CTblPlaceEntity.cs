/*
 * Loads a tab-separated placement table into lists of StrucCTblPlaceEntity keyed by StageID, and
 * can write the edited table back to disk. PreLoadFileBundle may fill textBytes first.
 * LoadFromFile then parses those bytes, or the file read through tableHelper, and maps each header
 * cell to a column name in anIndex. It parses the data rows and files each one with _AddItem,
 * where a row with a blank StageID joins the list of the last keyed row above it. spaceList and
 * cellList remember blank numeric cells and unknown columns, so SaveToFile can rewrite the file
 * with the same header lines and blanks after a load from disk.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
namespace Tableload
{
	public class CTblPlaceEntity 	{
		/// <summary>
		/// Table name handed to tableHelper. LoadFromFile drops its first 9 characters,
		/// "gamedata/", when it builds filePath, so the name must keep a prefix of that length.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/placeentity";
		/// <summary>
		/// StageID to the rows that share it, in load order. The first row holds the ID written in
		/// the file; the rest are rows whose StageID cell was blank, 0 or unparseable.
		/// </summary>
		public Dictionary<int,List<StrucCTblPlaceEntity>> m_hTblPlaceEntity = new Dictionary<int,List<StrucCTblPlaceEntity>>();
		/// <summary>
		/// Column position in the header line to column name, or "NODEFINE" for names not in
		/// keyList. Load and save both walk the columns through it, so its count sets how many
		/// cells each saved row has.
		/// </summary>
		private Dictionary<int,string> anIndex = new Dictionary<int,string>();
		/// <summary>
		/// For each item, the column positions whose numeric cell was empty on load, so SaveToFile
		/// writes those cells blank instead of 0. String columns are not recorded here because an
		/// empty string is saved back as it was read.
		/// </summary>
		private Dictionary<StrucCTblPlaceEntity,List<int>> spaceList = new Dictionary<StrucCTblPlaceEntity,List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblPlaceEntity,string[]> cellList = new Dictionary<StrucCTblPlaceEntity,string[]>();
		/// <summary>
		/// Expected column names in declaration order. A header cell not in this list is mapped to
		/// "NODEFINE" and its values are kept on load and written back on save.
		/// </summary>
		public List<string> keyList = new List<string>{"StageID","Part","Batch","Type","PID","TemplateID","ColorSeq","SurviveGroupId","Description","Camp","MINDiff","MAXDiff","LastBatch","CondType","CondParam","ActType","ActParam","StartPos","EndPos","DelayTime","Direction","Required","RequiredDead","AwarkType","AwarkTypeParam","FirstDropPrize","DropPrize","LocationDrop","MutiDynamicDropPrize","MutiPlayerDropPercent","KeepWhilePartNum","DeadType","DeadTypeParam","PushMoveLimit","Event"};
		/// <summary>
		/// Target of SaveToFile. It is set only when LoadFromFile reads through LoadTableTxt, so a
		/// load from bundle bytes leaves its earlier value, or null.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Raw lines of the last load, blank ones included, so index i is file line i + 1. Indexes
		/// 0 and 1 are the header lines that SaveToFile copies back.
		/// </summary>
		private List<string> oVecLines;
		/// <summary>
		/// Keeps the text of the most recent SaveToFile after that call returns.
		/// </summary>
		public StringBuilder sb;
		/// <summary>
		/// Bytes waiting to be parsed. PreLoadFileBundle sets them, and LoadFromFile consumes them
		/// and sets the field back to null once parsing ends, so one preload feeds one load.
		/// </summary>
		private byte[] textBytes;
		/// <summary>
		/// Only stores the bytes when the async load calls back; nothing is parsed here.
		/// LoadFromFile must run after the callback fires, or it finds textBytes null and reads the
		/// file from disk instead.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string f = m_strFile.Replace ("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync (f, (bytes) =>
			{
				textBytes = bytes;
				if (callback!=null)
					callback(m_strFile);
			});
		}
		/// <summary>
		/// Rebuilds all table state from textBytes or, if none are waiting, from LoadTableTxt.
		/// Returns false when no bytes are found or when _AddItem rejects a row; in the second case
		/// the rows added before the rejected one stay in m_hTblPlaceEntity.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Clearing first makes a repeat load replace the table instead of merging into it,
			// where each old StageID would come back as a duplicate error.
			m_hTblPlaceEntity.Clear();
			anIndex.Clear();
			// Without this reset, a leading blank StageID would attach to the last key left by an
			// earlier load or by another instance.
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			// A fresh list on each load; SaveToFile later takes its two header lines from here.
			oVecLines = new List<string>();
			string f = m_strFile.Replace ("$area$", area);
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt (path, f);
				// Example: path "D:/work/" gives "D:/work/tbdata/table/placeentity.txt", since
				// Substring(9) cuts "gamedata/".
				filePath = path + f.Substring (9) + ".txt";
			}
			// Reached when LoadTableTxt also found nothing. The state was already cleared above,
			// so the table is left empty.
			if(textBytes == null)
				return false;
			{
				// StreamReader picks the encoding from a byte order mark and falls back to UTF-8,
				// so the UTF-16 files that SaveToFile writes read back correctly.
				Stream fs = new MemoryStream(textBytes);
				StreamReader fr = new StreamReader(fs);
				string sLine = fr.ReadLine();
				// The first line is stored before the loop, which then stores each further line
				// and stops at the end of the stream.
				oVecLines.Add(sLine);
				while(sLine != null)
				{
					sLine = fr.ReadLine();
					// Whitespace-only lines are reported but still stored, which keeps list
					// indexes aligned with file lines. oVecLines.Count + 1 is the 1-based number
					// of the line just read, and parsing skips these lines later.
					if(sLine != null && string.IsNullOrEmpty(sLine.Trim()))
						LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
					if(sLine != null)
						oVecLines.Add(sLine);
				}
				fr.Close();
				// The second line holds the column names. The first line is never parsed and is
				// only copied back on save.
				string[] sKeyWords = oVecLines[1].Split('\t');
				// A count mismatch is only logged. Loading goes on by name, so reordered or extra
				// columns still map to the right fields.
				if(sKeyWords.Length != keyList.Count)
				{
					LSLog.Log(LSLogTag.INFO,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
				}
				// Each header position gets an entry, so anIndex.Count equals the number of header
				// cells.
				for(uint i = 0; i < sKeyWords.Length; i++)
				{    
					string keyword=sKeyWords[i];
					if(!keyList.Contains(keyword))
					{
						LSLog.Log(LSLogTag.INFO, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, sKeyWords[i]));
						keyword="NODEFINE";
					}
					// anIndex is cleared at the start of each load.
					if (anIndex.ContainsKey((int)i))
					{
						anIndex[(int)i] = keyword;
					} 
					else 
					{
						anIndex.Add((int)i,keyword);
					}
				}
				// Data starts at index 2, and i + 1 in the error messages is the 1-based file
				// line.
				for(uint i = 2; i < oVecLines.Count; i++)
				{
					// Blank lines produce no item; they stay in oVecLines only to keep the line
					// numbers right.
					if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
					    continue;
					string[] strValues = oVecLines[(int)i].Split('\t');
					StrucCTblPlaceEntity Sitem = new StrucCTblPlaceEntity();
					StrucCTblPlaceEntity item = Sitem;
					for (int j = 0; j < strValues.Length; j++)
					{
						string strValue = strValues[j];
						// Cells past the last header column are ignored. They are also dropped on
						// save, which writes exactly anIndex.Count cells per row.
						if(j > anIndex.Count-1)
						{
							continue;
						}
						switch(anIndex[j])
						{
							// Each integer column follows this pattern. Text that int.TryParse
							// rejects leaves the field 0 and logs the 1-based row. An empty cell
							// sets 0 and records column j in spaceList, so the save writes it
							// blank again. Example: an empty Part cell in column 1 adds 1 to the
							// item's spaceList entry.
							case "StageID":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nStageID))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nStageID");
									}
								}
								else
								{
									// A blank StageID becomes 0, which _AddItem reads as the same
									// stage as the row above.
									item.m_nStageID = 0;
									List<int> spaceColKey;
									// The first blank cell of a row creates that row's list, and
									// later blank cells of the same row append to it.
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "Part":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nPart))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nPart");
									}
								}
								else
								{
									item.m_nPart = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "Batch":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nBatch))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nBatch");
									}
								}
								else
								{
									item.m_nBatch = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "Type":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nType))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nType");
									}
								}
								else
								{
									item.m_nType = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "PID":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nPID))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nPID");
									}
								}
								else
								{
									item.m_nPID = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "TemplateID":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nTemplateID))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nTemplateID");
									}
								}
								else
								{
									item.m_nTemplateID = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "ColorSeq":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nColorSeq))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nColorSeq");
									}
								}
								else
								{
									item.m_nColorSeq = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "SurviveGroupId":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nSurviveGroupId))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nSurviveGroupId");
									}
								}
								else
								{
									item.m_nSurviveGroupId = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							// String columns copy the cell as is, empty text included, and are not
							// tracked in spaceList.
							case "Description":
								if(sKeyWords.Length > j)
								{
									item.m_strDescription = strValue;
								}
								break;
							case "Camp":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nCamp))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nCamp");
									}
								}
								else
								{
									item.m_nCamp = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "MINDiff":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nMINDiff))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nMINDiff");
									}
								}
								else
								{
									item.m_nMINDiff = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "MAXDiff":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nMAXDiff))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nMAXDiff");
									}
								}
								else
								{
									item.m_nMAXDiff = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "LastBatch":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nLastBatch))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nLastBatch");
									}
								}
								else
								{
									item.m_nLastBatch = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "CondType":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nCondType))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nCondType");
									}
								}
								else
								{
									item.m_nCondType = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "CondParam":
								if(sKeyWords.Length > j)
								{
									item.m_strCondParam = strValue;
								}
								break;
							case "ActType":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nActType))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nActType");
									}
								}
								else
								{
									item.m_nActType = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "ActParam":
								if(sKeyWords.Length > j)
								{
									item.m_strActParam = strValue;
								}
								break;
							case "StartPos":
								if(sKeyWords.Length > j)
								{
									item.m_strStartPos = strValue;
								}
								break;
							case "EndPos":
								if(sKeyWords.Length > j)
								{
									item.m_strEndPos = strValue;
								}
								break;
							case "DelayTime":
								if(sKeyWords.Length > j)
								{
									item.m_strDelayTime = strValue;
								}
								break;
							case "Direction":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nDirection))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nDirection");
									}
								}
								else
								{
									item.m_nDirection = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "Required":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nRequired))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nRequired");
									}
								}
								else
								{
									item.m_nRequired = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "RequiredDead":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nRequiredDead))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nRequiredDead");
									}
								}
								else
								{
									item.m_nRequiredDead = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "AwarkType":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nAwarkType))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nAwarkType");
									}
								}
								else
								{
									item.m_nAwarkType = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "AwarkTypeParam":
								if(sKeyWords.Length > j)
								{
									item.m_strAwarkTypeParam = strValue;
								}
								break;
							case "FirstDropPrize":
								if(sKeyWords.Length > j)
								{
									item.m_strFirstDropPrize = strValue;
								}
								break;
							case "DropPrize":
								if(sKeyWords.Length > j)
								{
									item.m_strDropPrize = strValue;
								}
								break;
							case "LocationDrop":
								if(sKeyWords.Length > j)
								{
									item.m_strLocationDrop = strValue;
								}
								break;
							case "MutiDynamicDropPrize":
								if(sKeyWords.Length > j)
								{
									item.m_strMutiDynamicDropPrize = strValue;
								}
								break;
							case "MutiPlayerDropPercent":
								if(sKeyWords.Length > j)
								{
									item.m_strMutiPlayerDropPercent = strValue;
								}
								break;
							case "KeepWhilePartNum":
								if(sKeyWords.Length > j)
								{
									item.m_strKeepWhilePartNum = strValue;
								}
								break;
							case "DeadType":
								if(strValue.Length > 0)
								{
									if(!int.TryParse(strValue,out item.m_nDeadType))
									{
										if(!string.IsNullOrEmpty(strValue))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,"nDeadType");
									}
								}
								else
								{
									item.m_nDeadType = 0;
									List<int> spaceColKey;
									if (spaceList.TryGetValue(item,out spaceColKey))
									{
										spaceColKey.Add(j);
									}
									else
									{
										spaceColKey = new List<int>();
										spaceColKey.Add(j);
										spaceList.Add(item,spaceColKey);
									}
								}
								break;
							case "DeadTypeParam":
								if(sKeyWords.Length > j)
								{
									item.m_strDeadTypeParam = strValue;
								}
								break;
							case "PushMoveLimit":
								if(sKeyWords.Length > j)
								{
									item.m_strPushMoveLimit = strValue;
								}
								break;
							case "Event":
								if(sKeyWords.Length > j)
								{
									item.m_strEvent = strValue;
								}
								break;
							// Keeps the whole split row for unknown columns, so SaveToFile can
							// pick each NODEFINE cell by its column index. Several unknown columns
							// in one row share this one array.
							case "NODEFINE":
								cellList[item] = strValues;
								break;
						}
					}
					// Grouping uses the parsed StageID, so an explicit 0 or an unparseable ID is
					// handled the same as a blank one.
					if(!this._AddItem(item.m_nStageID, item))
					{
						// Dropping the bytes makes the next LoadFromFile read through LoadTableTxt
						// instead of reusing this buffer.
						textBytes = null;
						return false;
					}
				}
				// The line count includes both header lines and any blank lines, and the column
				// count is that of keyList, not of the file.
				LSLog.Log(LSLogTag.INFO, string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile, oVecLines.Count, keyList.Count));
				textBytes = null;
				return true;
			}
		}
		
		/// <summary>
		/// Rewrites the file at filePath from m_hTblPlaceEntity as UTF-16 text, with rows grouped
		/// by StageID in the dictionary's enumeration order. It relies on oVecLines from the last
		/// load for the two header lines and on anIndex for column order.
		/// </summary>
		public void SaveToFile()
		{
			// A null or empty filePath skips the save.
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder ();
			// Header lines go back unchanged. AppendLine uses Environment.NewLine, while data rows
			// end in "\r\n".
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (KeyValuePair<int,List<StrucCTblPlaceEntity>> kv in m_hTblPlaceEntity)
			{
				// j is the position within one StageID group, and j == 0 is the row that carries
				// the ID.
				for (int j = 0; j < kv.Value.Count; j++) {

					StrucCTblPlaceEntity item = kv.Value[j];
					List<int> spaceColKey;
					// isSpaceKey is false for rows that had no empty numeric cell.
					bool isSpaceKey=spaceList.TryGetValue(item,out spaceColKey);
					for(int i = 0; i < anIndex.Count; i++)
					{
						// `&` binds tighter than `&&`, so Contains runs only when isSpaceKey is
						// true and spaceColKey is set. The (j != 0 || i != 0) test keeps the
						// StageID cell of a group's first row out of this branch.
						if ((j!=0 || i != 0 ) & isSpaceKey &&	spaceColKey.Contains(i))
						{
							sb.Append("");
							if (i<anIndex.Count-1)
								sb.Append("\t");
							else
							{
								sb.Append("\r\n");
							}
							continue;
						}
						switch (anIndex[i])
						{
							// Only a group's first row writes the ID. The rows that _AddItem
							// attached after it are written blank, so reloading groups them the
							// same way. Example: group 101 with three rows saves as 101, blank,
							// blank.
							case "StageID":
								if (j==0)
									sb.Append(item.m_nStageID.ToString());
								else
									sb.Append("");
								break;
							case "Part":
								sb.Append(item.m_nPart.ToString());
								break;
							case "Batch":
								sb.Append(item.m_nBatch.ToString());
								break;
							case "Type":
								sb.Append(item.m_nType.ToString());
								break;
							case "PID":
								sb.Append(item.m_nPID.ToString());
								break;
							case "TemplateID":
								sb.Append(item.m_nTemplateID.ToString());
								break;
							case "ColorSeq":
								sb.Append(item.m_nColorSeq.ToString());
								break;
							case "SurviveGroupId":
								sb.Append(item.m_nSurviveGroupId.ToString());
								break;
							case "Description":
								sb.Append(item.m_strDescription.ToString());
								break;
							case "Camp":
								sb.Append(item.m_nCamp.ToString());
								break;
							case "MINDiff":
								sb.Append(item.m_nMINDiff.ToString());
								break;
							case "MAXDiff":
								sb.Append(item.m_nMAXDiff.ToString());
								break;
							case "LastBatch":
								sb.Append(item.m_nLastBatch.ToString());
								break;
							case "CondType":
								sb.Append(item.m_nCondType.ToString());
								break;
							case "CondParam":
								sb.Append(item.m_strCondParam.ToString());
								break;
							case "ActType":
								sb.Append(item.m_nActType.ToString());
								break;
							case "ActParam":
								sb.Append(item.m_strActParam.ToString());
								break;
							case "StartPos":
								sb.Append(item.m_strStartPos.ToString());
								break;
							case "EndPos":
								sb.Append(item.m_strEndPos.ToString());
								break;
							case "DelayTime":
								sb.Append(item.m_strDelayTime.ToString());
								break;
							case "Direction":
								sb.Append(item.m_nDirection.ToString());
								break;
							case "Required":
								sb.Append(item.m_nRequired.ToString());
								break;
							case "RequiredDead":
								sb.Append(item.m_nRequiredDead.ToString());
								break;
							case "AwarkType":
								sb.Append(item.m_nAwarkType.ToString());
								break;
							case "AwarkTypeParam":
								sb.Append(item.m_strAwarkTypeParam.ToString());
								break;
							case "FirstDropPrize":
								sb.Append(item.m_strFirstDropPrize.ToString());
								break;
							case "DropPrize":
								sb.Append(item.m_strDropPrize.ToString());
								break;
							case "LocationDrop":
								sb.Append(item.m_strLocationDrop.ToString());
								break;
							case "MutiDynamicDropPrize":
								sb.Append(item.m_strMutiDynamicDropPrize.ToString());
								break;
							case "MutiPlayerDropPercent":
								sb.Append(item.m_strMutiPlayerDropPercent.ToString());
								break;
							case "KeepWhilePartNum":
								sb.Append(item.m_strKeepWhilePartNum.ToString());
								break;
							case "DeadType":
								sb.Append(item.m_nDeadType.ToString());
								break;
							case "DeadTypeParam":
								sb.Append(item.m_strDeadTypeParam.ToString());
								break;
							case "PushMoveLimit":
								sb.Append(item.m_strPushMoveLimit.ToString());
								break;
							case "Event":
								sb.Append(item.m_strEvent.ToString());
								break;
							// Writes the cell kept from the load for this unknown column. A row
							// with no kept array, or with fewer than i + 1 cells, gets an empty
							// cell.
							case "NODEFINE":
								string[] cells;
								if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
						}
						// A tab goes between cells and "\r\n" after the last one, matching the tab
						// split used on load.
						if (i<anIndex.Count-1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
				}
			}
			// Clears read-only and other attributes so the overwrite is not refused. Skipped if the
			// file does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// false overwrites rather than appends. Encoding.Unicode writes UTF-16 little-endian
			// with a byte order mark.
			var sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write (sb);
			sw.Close ();
			sw.Dispose ();
		}
		
		/// <summary>
		/// Returns the stored list itself, so adding to it changes the table. Returns null when the
		/// StageID is absent.
		/// </summary>
		public List<StrucCTblPlaceEntity> Get(int nStageID)
		{
			if(m_hTblPlaceEntity.ContainsKey(nStageID))
				return m_hTblPlaceEntity[nStageID];
			return null;
		}
		/// <summary>
		/// Files a parsed row under its StageID. A nonzero ID opens a new group and becomes
		/// m_nLastKey, while an ID of 0 joins the m_nLastKey group and gets that ID written into
		/// the item. Example: rows with 101, blank, blank, 102 give 101 with three rows and 102
		/// with one. A nonzero ID seen before fails the load, even when its rows are not adjacent.
		/// </summary>
		public bool _AddItem(int nStageID, StrucCTblPlaceEntity poItem)
		{
			if(nStageID == 0)
			{
				// m_nLastKey is static and is reset in LoadFromFile, so a file starting with a
				// blank ID fails the load.
				nStageID = m_nLastKey;
				if(nStageID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				poItem.m_nStageID = nStageID;
				// Within one load, m_nLastKey is set only after its list was added, so Get finds
				// that list here.
				Get(nStageID).Add(poItem);
				return true;
			}
			if(Get(nStageID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nStageID:{1} is repeated!", m_strFile, nStageID));
				return false;
			}
			List<StrucCTblPlaceEntity> temp = new List<StrucCTblPlaceEntity>();
			temp.Add(poItem);
			m_hTblPlaceEntity.Add(nStageID, temp);
			m_nLastKey = nStageID;
			return true;
		}
		/// <summary>
		/// Being static, it is shared by every CTblPlaceEntity instance.
		/// </summary>
		public static int m_nLastKey = 0;
	}
}
