/*
 * Loads a tab-separated table of commander rows from text bytes into a dictionary of row lists
 * keyed by an integer ID, and can write those rows back to a text file. PreLoadFileBundle may
 * deliver the bytes into textBytes first; LoadFromFile then uses them, or asks LoadTableTxt for
 * them, and clears them when it ends. The second line of the text names the columns, and anIndex
 * maps each column position to its name so that each cell is parsed into the matching field. Rows
 * with a blank ID join the group of the row above through m_nLastKey, and spaceList and cellList
 * record blank cells and unknown-column cells so that SaveToFile can reproduce them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Tableload
{
	// table mgr
	public class CTblCommander
	{
		/// <summary>
		/// Target of SaveToFile. It is set only when LoadFromFile fetches the text through
		/// LoadTableTxt. A load from preloaded bytes leaves it as it was, so SaveToFile does
		/// nothing until such a load has run.
		/// </summary>
		private string filePath = "";
		/// <summary>
		/// Every raw line of the last load, blank ones included, with the first line at index 0 and
		/// the column-name line at index 1. SaveToFile copies those two lines back as they are, so
		/// a load must run before any save.
		/// </summary>
		List<string>				oVecLines = null;
		/// <summary>
		/// Built anew by each SaveToFile call and left holding the full text that was written.
		/// </summary>
		public StringBuilder		 sb;

		///<summary>
		///路径
		///</summary>
		public static string		m_strFile = "gamedata/tbdata/table/commander";

		/// <summary>
		/// Bytes handed from PreLoadFileBundle to LoadFromFile. LoadFromFile sets this to null
		/// whether it succeeds or _AddItem rejects a row, so one preload feeds one load only.
		/// </summary>
		private byte[] textBytes;
		/// <summary>
		/// Asks tableHelper for the table's bytes and stores them in textBytes when its callback
		/// delivers them, then passes the unsubstituted m_strFile to the caller's callback.
		/// LoadFromFile uses these bytes only if it runs after that point; before it, LoadFromFile
		/// fetches the text itself.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			// Any "$area$" placeholder in the table path is replaced by the area name; a path
			// without one is left unchanged.
			string strFile = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) =>
			{
				textBytes = bytes;
				if (callback != null) callback(m_strFile);
			});
		}
		/// <summary>
		/// Rebuilds the whole table: it clears every map, reads all lines, maps header columns to
		/// names, parses each data row and files it by ID. It returns false when no bytes are
		/// available or when _AddItem rejects a row. In that case m_hTblCommander keeps only the
		/// rows filed before the rejected one.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// The clears come first because every structure below is rebuilt from this text.
			// Entries left from an earlier load would make _AddItem report the same IDs as
			// repeated.
			m_hTblCommander.Clear();
			spaceList.Clear();
			cellList.Clear();
			anIndex.Clear();
			oVecLines = new List<string>();

			string strFile = m_strFile.Replace("$area$", area);
			// Preloaded bytes take priority. The table is fetched here only when none are waiting,
			// and only then is filePath set. Example: "gamedata/tbdata/table/commander" loses its
			// first nine characters, "gamedata/", so a path of "out/" gives
			// "out/tbdata/table/commander.txt".
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
				filePath = path + strFile.Substring(9) + ".txt";
			}
			if (textBytes == null)
			{
				return false;
			}
			// StreamReader without an encoding argument reads UTF-8 but follows a byte order mark
			// when one is present, which covers UTF-16 text such as SaveToFile writes.
			Stream stream = new MemoryStream(textBytes);
			StreamReader reader = new StreamReader(stream);
			string strline = reader.ReadLine();
			// The first line is stored before the loop, so oVecLines[0] exists even for empty
			// bytes, where it holds null.
			oVecLines.Add(strline);
			// Each pass reads the next line. The loop ends when ReadLine returns null at the end
			// of the text, and that null is not stored.
			while (strline != null)
			{
				strline = reader.ReadLine();
				// A blank line is reported and kept in oVecLines, but not parsed as a row. The
				// reported row number is 1-based, so with 3 lines stored the message says row 4.
				if (strline != null && string.IsNullOrEmpty(strline.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (strline != null)
					oVecLines.Add(strline);
			}
			reader.Close();

			// The second line names the columns, separated by tabs. The text must have at least
			// two lines for this index to exist.
			string[] arr = oVecLines[1].Split('	');
			// A width mismatch with keyList is only logged. Parsing then goes by name, so
			// reordered columns still load, and fields whose column is missing keep their
			// defaults.
			if (arr.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Other, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			// anIndex ends up with one entry per header column, numbered 0 to arr.Length - 1, and
			// that count later bounds the cells read from each row.
			for (uint i = 0; i < arr.Length; i++)
			{
				string val = arr[i];
				//回档导表
				if (!keyList.Contains(val))
				{
					LSLog.Log(LSLogTag.Other, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, arr[i]));
					// An unknown column is mapped to NODEFINE, so its cells are kept at load
					// and written back on save. The extra column survives in the header, and
					// its data is kept too.
					val = "NODEFINE";
				}
				// anIndex is cleared at the start of each load, so no entries beyond the current
				// header's width are left over from a wider earlier file.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = val;
				}
				else
				{
					anIndex.Add((int)i, val);
				}
			}

			// Data rows start at index 2, after the first line and the column names. i is the
			// 0-based index into oVecLines, so i + 1 in the error messages is the 1-based line
			// number in the text.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				// Lines that are empty or only whitespace make no row. Because SaveToFile writes
				// rows from the dictionary and not from oVecLines, such lines are dropped on save.
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] splitarray = oVecLines[(int)i].Split('	');
				// One row object per data line. Fields whose column is absent from the header keep
				// their default values.
				StrucCTblCommander oCommander = new StrucCTblCommander();

				for (int index = 0; index < splitarray.Length; index++)
				{
					var splitarrayitem = splitarray[index];
					// Cells past the header's width have no column name. They are dropped on load
					// and are not written on save.
					if (index > anIndex.Count - 1)
					{
						continue;
					}
					// Integer and double columns share one pattern. A non-empty cell is parsed; on
					// a failure the error is logged and TryParse leaves the field at 0. An empty
					// cell sets 0 and records its column index in spaceList for this row, so the
					// save writes it back empty instead of 0. String columns take the cell as it
					// is. A name in keyList with no case here is ignored.
					switch (anIndex[index])
					{

						case "CommanderTplID":
							// A blank ID, or one that fails to parse, leaves 0, which _AddItem
							// reads as "same ID as the row above". Example: IDs 101, blank, 102
							// give key 101 with two rows and key 102 with one.
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nCommanderTplID))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCommanderTplID");
								}
							}
							else
							{
								oCommander.m_nCommanderTplID = 0;
								List<int> indexs;
								// This row's list of empty columns is created on its first empty
								// numeric cell and extended on later ones, so spaceList holds a
								// row only if such a cell was found.
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						// String cells are stored unparsed, so an empty cell loads as an empty
						// string and saves as one, with no spaceList entry needed.
						case "Kind":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strKind = splitarrayitem;
								}
							}
							break;
						case "MainAssetID":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strMainAssetID = splitarrayitem;
								}
							}
							break;
						case "SummonType":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nSummonType))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSummonType");
								}
							}
							else
							{
								oCommander.m_nSummonType = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "FirstSummon":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nFirstSummon))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFirstSummon");
								}
							}
							else
							{
								oCommander.m_nFirstSummon = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "SummonPointKind":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nSummonPointKind))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSummonPointKind");
								}
							}
							else
							{
								oCommander.m_nSummonPointKind = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "KindParam":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nKindParam))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nKindParam");
								}
							}
							else
							{
								oCommander.m_nKindParam = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "SummonTime":
							if (splitarrayitem.Length > 0)
							{
								// Parsed with the invariant culture, so '.' decimals read the same
								// under any machine culture. SummonTime and MonsterLifeTime are
								// appended on save with the invariant culture too.
								if (!double.TryParse(splitarrayitem, NumberStyles.Float, CultureInfo.InvariantCulture, out oCommander.m_dSummonTime))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dSummonTime");
								}
							}
							else
							{
								oCommander.m_dSummonTime = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "SummonCount":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nSummonCount))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSummonCount");
								}
							}
							else
							{
								oCommander.m_nSummonCount = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "SummonWeight":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nSummonWeight))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSummonWeight");
								}
							}
							else
							{
								oCommander.m_nSummonWeight = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "TemplateType":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nTemplateType))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTemplateType");
								}
							}
							else
							{
								oCommander.m_nTemplateType = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "TemplateID":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nTemplateID))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTemplateID");
								}
							}
							else
							{
								oCommander.m_nTemplateID = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "Description":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strDescription = splitarrayitem;
								}
							}
							break;
						case "MonsterMaxCount":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nMonsterMaxCount))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMonsterMaxCount");
								}
							}
							else
							{
								oCommander.m_nMonsterMaxCount = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "MonsterLifeTime":
							if (splitarrayitem.Length > 0)
							{
								if (!double.TryParse(splitarrayitem, NumberStyles.Float, CultureInfo.InvariantCulture, out oCommander.m_dMonsterLifeTime))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dMonsterLifeTime");
								}
							}
							else
							{
								oCommander.m_dMonsterLifeTime = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "MonsterFollowMaster":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strMonsterFollowMaster = splitarrayitem;
								}
							}
							break;
						case "BornEffect":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strBornEffect = splitarrayitem;
								}
							}
							break;
						case "ActType":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nActType))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nActType");
								}
							}
							else
							{
								oCommander.m_nActType = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "ActParam":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strActParam = splitarrayitem;
								}
							}
							break;
						case "BornPosType":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nBornPosType))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBornPosType");
								}
							}
							else
							{
								oCommander.m_nBornPosType = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "BornPos":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strBornPos = splitarrayitem;
								}
							}
							break;
						case "BornRandPos":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strBornRandPos = splitarrayitem;
								}
							}
							break;
						case "BornOutBound":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nBornOutBound))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBornOutBound");
								}
							}
							else
							{
								oCommander.m_nBornOutBound = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "EndPosType":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nEndPosType))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nEndPosType");
								}
							}
							else
							{
								oCommander.m_nEndPosType = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "EndPos":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strEndPos = splitarrayitem;
								}
							}
							break;
						case "DelayTime":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strDelayTime = splitarrayitem;
								}
							}
							break;
						case "Velocity":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strVelocity = splitarrayitem;
								}
							}
							break;
						case "Direction":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nDirection))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDirection");
								}
							}
							else
							{
								oCommander.m_nDirection = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "MonsterFollowMasterFace":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strMonsterFollowMasterFace = splitarrayitem;
								}
							}
							break;
						case "NeedKill":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strNeedKill = splitarrayitem;
								}
							}
							break;
						case "LeaveAction":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strLeaveAction = splitarrayitem;
								}
							}
							break;
						case "SummonAttrExtendRatio":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nSummonAttrExtendRatio))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSummonAttrExtendRatio");
								}
							}
							else
							{
								oCommander.m_nSummonAttrExtendRatio = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "MoveLockAxis":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nMoveLockAxis))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMoveLockAxis");
								}
							}
							else
							{
								oCommander.m_nMoveLockAxis = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "MoveEndCastSkill":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strMoveEndCastSkill = splitarrayitem;
								}
							}
							break;
						case "LockPathSpeed":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nLockPathSpeed))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLockPathSpeed");
								}
							}
							else
							{
								oCommander.m_nLockPathSpeed = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "IsAdsorb":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nIsAdsorb))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIsAdsorb");
								}
							}
							else
							{
								oCommander.m_nIsAdsorb = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "DeadEventType":
							if (arr.Length <= index) break;							
							if (index < arr.Length)
							{
								{
									oCommander.m_strDeadEventType = splitarrayitem;
								}
							}
							break;
						case "FirstPass":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nFirstPass))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFirstPass");
								}
							}
							else
							{
								oCommander.m_nFirstPass = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "RemoveBuffID":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nRemoveBuffID))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRemoveBuffID");
								}
							}
							else
							{
								oCommander.m_nRemoveBuffID = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						case "ColorSeq":
							if (splitarrayitem.Length > 0)
							{
								if (!int.TryParse(splitarrayitem, out oCommander.m_nColorSeq))
								{
									if (!string.IsNullOrEmpty(splitarrayitem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nColorSeq");
								}
							}
							else
							{
								oCommander.m_nColorSeq = 0;
								List<int> indexs;
								if (spaceList.TryGetValue(oCommander, out indexs))
								{
									indexs.Add(index);
								}
								else
								{
									indexs = new List<int>();
									indexs.Add(index);
									spaceList.Add(oCommander, indexs);
								}
							}
							break;
						// NODEFINE cells are not stored one by one. The whole split row is kept
						// for this row object, and SaveToFile picks out the cell at each NODEFINE
						// position. With two unknown columns the same array is stored twice, and
						// the second assignment replaces the first.
						case "NODEFINE": cellList[oCommander] = splitarray; break;
					}

				}
				// Once all cells are read, the row is filed by its ID. A rejected row stops the
				// load at once, so later lines are not parsed, and textBytes is cleared so the
				// next load fetches the text again.
				if (!_AddItem(oCommander.m_nCommanderTplID, oCommander))
				{
					textBytes = null;
					return false;
				}

			}
			// The logged line count includes the two header lines and any blank lines. The column
			// count is that of keyList, not of the file.
			LSLog.Log(LSLogTag.Other, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}

		/// <summary>
		/// Writes the table back as tab-separated text to filePath, replacing the file. The text is
		/// rebuilt from m_hTblCommander, not from the raw lines, so changes made to the row objects
		/// are saved, while blank lines and cells past the header width are not.
		/// </summary>
		public void SaveToFile()
		{
			// filePath stays empty until a load has fetched the text through LoadTableTxt. With no
			// target the method does nothing.
			if (filePath == "")
				return;
			sb = new StringBuilder();
			//header
			sb.Append(oVecLines[0]);
			// The two header lines end with AppendLine, whose line break is Environment.NewLine.
			// Data rows below end with an explicit "\r\n".
			sb.AppendLine();
			//写说明
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			//写内容
			foreach (KeyValuePair<int, List<StrucCTblCommander>> kvp in m_hTblCommander)
			{
				// i is the row's position in its ID group. Rows after the first came from lines
				// with a blank ID.
				for (int i = 0; i < kvp.Value.Count; i++)
				{
					StrucCTblCommander oCommander = kvp.Value[i];
					List<int> indexs;
					// These are the empty-cell positions recorded for this row on load; hasSpace
					// is false when none were recorded.
					var hasSpace = spaceList.TryGetValue(oCommander, out indexs);
					// Columns are written in header order, one for each anIndex entry, so each
					// output row has the loaded header's width, unknown columns included.
					for (int j = 0, jmax = anIndex.Count; j < jmax; j++)
					{

						//通过和组合键的&&，跳过组合键的重复输入.("123,321,123,321" => "123,,321,")
						if ((i != 0 || j != 0) && hasSpace && indexs.Contains(j))
						{
							// Appending an empty string adds nothing, which leaves the cell blank
							// between its tabs.
							sb.Append("");
						}
						else
						{
							// A column name with no case here writes nothing, so a name added to
							// keyList without a save case also comes out blank.
							switch (anIndex[j])
							{

								case "CommanderTplID":
									// Only the first row of a group writes the ID. Later rows
									// write a blank key, which on reload sends them back to the
									// same group through m_nLastKey. Example: group 101 with two
									// rows saves "101" and then "" in the first column.
									if (i == 0)
										sb.Append(oCommander.m_nCommanderTplID);
									else
										sb.Append("");
									break;
								case "Kind":
									sb.Append(oCommander.m_strKind);
									break;
								case "MainAssetID":
									sb.Append(oCommander.m_strMainAssetID);
									break;
								case "SummonType":
									sb.Append(oCommander.m_nSummonType);
									break;
								case "FirstSummon":
									sb.Append(oCommander.m_nFirstSummon);
									break;
								case "SummonPointKind":
									sb.Append(oCommander.m_nSummonPointKind);
									break;
								case "KindParam":
									sb.Append(oCommander.m_nKindParam);
									break;
								case "SummonTime":
									sb.Append(oCommander.m_dSummonTime.ToString(CultureInfo.InvariantCulture));
									break;
								case "SummonCount":
									sb.Append(oCommander.m_nSummonCount);
									break;
								case "SummonWeight":
									sb.Append(oCommander.m_nSummonWeight);
									break;
								case "TemplateType":
									sb.Append(oCommander.m_nTemplateType);
									break;
								case "TemplateID":
									sb.Append(oCommander.m_nTemplateID);
									break;
								case "Description":
									sb.Append(oCommander.m_strDescription);
									break;
								case "MonsterMaxCount":
									sb.Append(oCommander.m_nMonsterMaxCount);
									break;
								case "MonsterLifeTime":
									sb.Append(oCommander.m_dMonsterLifeTime.ToString(CultureInfo.InvariantCulture));
									break;
								case "MonsterFollowMaster":
									sb.Append(oCommander.m_strMonsterFollowMaster);
									break;
								case "BornEffect":
									sb.Append(oCommander.m_strBornEffect);
									break;
								case "ActType":
									sb.Append(oCommander.m_nActType);
									break;
								case "ActParam":
									sb.Append(oCommander.m_strActParam);
									break;
								case "BornPosType":
									sb.Append(oCommander.m_nBornPosType);
									break;
								case "BornPos":
									sb.Append(oCommander.m_strBornPos);
									break;
								case "BornRandPos":
									sb.Append(oCommander.m_strBornRandPos);
									break;
								case "BornOutBound":
									sb.Append(oCommander.m_nBornOutBound);
									break;
								case "EndPosType":
									sb.Append(oCommander.m_nEndPosType);
									break;
								case "EndPos":
									sb.Append(oCommander.m_strEndPos);
									break;
								case "DelayTime":
									sb.Append(oCommander.m_strDelayTime);
									break;
								case "Velocity":
									sb.Append(oCommander.m_strVelocity);
									break;
								case "Direction":
									sb.Append(oCommander.m_nDirection);
									break;
								case "MonsterFollowMasterFace":
									sb.Append(oCommander.m_strMonsterFollowMasterFace);
									break;
								case "NeedKill":
									sb.Append(oCommander.m_strNeedKill);
									break;
								case "LeaveAction":
									sb.Append(oCommander.m_strLeaveAction);
									break;
								case "SummonAttrExtendRatio":
									sb.Append(oCommander.m_nSummonAttrExtendRatio);
									break;
								case "MoveLockAxis":
									sb.Append(oCommander.m_nMoveLockAxis);
									break;
								case "MoveEndCastSkill":
									sb.Append(oCommander.m_strMoveEndCastSkill);
									break;
								case "LockPathSpeed":
									sb.Append(oCommander.m_nLockPathSpeed);
									break;
								case "IsAdsorb":
									sb.Append(oCommander.m_nIsAdsorb);
									break;
								case "DeadEventType":
									sb.Append(oCommander.m_strDeadEventType);
									break;
								case "FirstPass":
									sb.Append(oCommander.m_nFirstPass);
									break;
								case "RemoveBuffID":
									sb.Append(oCommander.m_nRemoveBuffID);
									break;
								case "ColorSeq":
									sb.Append(oCommander.m_nColorSeq);
									break;
								case "NODEFINE":
									string[] cells;
									// Only the cell at this column's own position is written. A
									// row with no stored cells, or with too few of them, leaves
									// the cell blank.
									if (cellList.TryGetValue(oCommander, out cells) && j < cells.Length) sb.Append(cells[j]);
									break;
							}


						}

						// A tab follows every column but the last, and the last one ends the line.
						// Example: with 40 columns, cells 0 to 38 are each followed by a tab and
						// cell 39 by "\r\n".
						if (j < anIndex.Count - 1)
							sb.Append("	");
						else
						{
							sb.Append("\r\n");
						}
					}
				}
			}

			// This clears a read-only flag that would otherwise make the write fail. It is skipped if
			// the file does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// false makes the writer overwrite the file rather than append to it; Encoding.Unicode
			// writes UTF-16 little-endian text.
			var fileStream = new StreamWriter(filePath, false, Encoding.Unicode);
			fileStream.Write(sb);
			fileStream.Close();
			fileStream.Dispose();
		}
		/// <summary>
		/// Returns the list stored for the ID itself, so changes to it change the table, or null
		/// when the ID was not loaded. Rows that had a blank ID in the text sit in the list of the
		/// ID above them.
		/// </summary>
		public List<StrucCTblCommander> Get(int nCommanderTplID)
		{
			if (m_hTblCommander.ContainsKey(nCommanderTplID)) return m_hTblCommander[nCommanderTplID];
			return null;
		}
		/// <summary>
		/// Files a row under its ID and tells LoadFromFile whether loading can go on. ID 0 means
		/// "continue the previous group": the row takes m_nLastKey as its ID and joins that list. A
		/// non-zero ID must be new; a repeated one is logged and rejected. Example: 101, 0, 101
		/// puts two rows under 101 and then fails on the third.
		/// </summary>
		public bool _AddItem(int nCommanderTplID, StrucCTblCommander poItem)
		{
			if (nCommanderTplID == 0)
			{
				nCommanderTplID = m_nLastKey;
				// m_nLastKey is static and is only reset when a new key is added. A first row with
				// a blank key is rejected when no earlier load set it, or when the key it would
				// join is missing from the freshly cleared dictionary.
				if (nCommanderTplID == 0 || Get(nCommanderTplID) == null)
				{
					//返回false,会输出错误信息
					LSLog.LogErrorFormat(String.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				// The row's own ID is overwritten with the group's, so the rows in one list all
				// carry the same ID.
				poItem.m_nCommanderTplID = nCommanderTplID;
				Get(nCommanderTplID).Add(poItem);
				return true;
			}
			//original key
			else if (Get(nCommanderTplID) != null)
			{
				// An ID seen before is an error even if its group is the current one. Continuation
				// rows must leave the ID blank instead of repeating it.
				LSLog.LogErrorFormat(String.Format("Load File {0} failed, nCommanderTplID:{1} is repeated!", m_strFile, nCommanderTplID));
				return false;
			}
			List<StrucCTblCommander> _lstCommander = new List<StrucCTblCommander>();
			_lstCommander.Add(poItem);
			m_hTblCommander.Add(nCommanderTplID, _lstCommander);
			// m_nLastKey advances only here, on a new ID, so a run of blank-keyed rows all join
			// the same group.
			m_nLastKey = nCommanderTplID;
			return true;
		}
		/// <summary>
		/// The loaded table maps each ID to its rows, kept in file order within the group. It is
		/// cleared at the start of each LoadFromFile and read back by SaveToFile.
		/// </summary>
		public Dictionary<int, List<StrucCTblCommander>> m_hTblCommander = new Dictionary<int, List<StrucCTblCommander>>();
		///<summary>
		///最后一个Key,用于处理表中key可以为空的情况，表示key和上个记录key一致
		///</summary>
		public static int m_nLastKey = 0;

		/// <summary>
		/// Maps each column position to its column name, taken from the header line of the last
		/// load. Names not in keyList appear here as "NODEFINE".
		/// </summary>
		Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row that had empty numeric cells, this holds the positions of those cells, so
		/// SaveToFile writes them blank rather than as 0.
		/// </summary>
		Dictionary<StrucCTblCommander, List<int>> spaceList = new Dictionary<StrucCTblCommander, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		Dictionary<StrucCTblCommander, string[]> cellList = new Dictionary<StrucCTblCommander, string[]>();
		/// <summary>
		/// The column names the parser knows. Only membership and count are used, to map header
		/// names and to log a width mismatch, so the order of entries does not matter. A new column
		/// needs an entry here, a case in the load switch and a case in the save switch.
		/// </summary>
		public List<string> keyList = new List<string>() {
			"CommanderTplID",
			"Kind",
			"MainAssetID",
			"SummonType",
			"FirstSummon",
			"SummonPointKind",
			"KindParam",
			"SummonTime",
			"SummonCount",
			"SummonWeight",
			"TemplateType",
			"TemplateID",
			"Description",
			"MonsterMaxCount",
			"MonsterLifeTime",
			"MonsterFollowMaster",
			"BornEffect",
			"ActType",
			"ActParam",
			"BornPosType",
			"BornPos",
			"BornRandPos",
			"BornOutBound",
			"EndPosType",
			"EndPos",
			"DelayTime",
			"Velocity",
			"Direction",
			"MonsterFollowMasterFace",
			"NeedKill",
			"LeaveAction",
			"SummonAttrExtendRatio",
			"MoveLockAxis",
			"MoveEndCastSkill",
			"LockPathSpeed",
			"IsAdsorb",
			"DeadEventType",
			"FirstPass",
			"RemoveBuffID",
			"ColorSeq"
		,};
	}
}
