/*
 * Loads a tab-separated text table into a dictionary of StrucCTblTempDroped rows keyed by
 * TemplateID, and can write the rows back to the same text file. The bytes come either from
 * PreLoadFileBundle's asynchronous bundle load or, when none are held, from a synchronous read in
 * LoadFromFile, which also records the save path. The second line names the columns, and anIndex
 * maps each position to a known key or NODEFINE. Each data row is then parsed cell by cell into
 * fields. spaceList and cellList keep blank integer cells and unrecognised columns so SaveToFile
 * can rebuild rows close to their source text.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{

	public class CTblTempDroped
	{
		/// <summary>
		/// Resource path of the table. Both loaders replace any $area$ in it with the area
		/// argument, and LoadFromFile derives the on-disk save path from it.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/template_droped";

		/// <summary>
		/// Loaded rows keyed by TemplateID. Only _AddItem fills it, refusing duplicates, and each
		/// LoadFromFile clears it first.
		/// </summary>
		public Dictionary<int, StrucCTblTempDroped> m_hTblTempDroped =
			new Dictionary<int, StrucCTblTempDroped>();
		/// <summary>
		/// Target of SaveToFile. It is set only when LoadFromFile reads the bytes itself. When the
		/// bytes were preloaded it keeps its previous value, and while that value is empty
		/// SaveToFile does nothing.
		/// </summary>
		private string filePath = "";
		/// <summary>
		/// Every line read from the source. Index 0 is the first line, index 1 holds the
		/// tab-separated column names, and data rows start at index 2.
		/// </summary>
		private List<string> oVecLines;

		/// <summary>
		/// Maps each column position to its column key, built from the header line. Its count
		/// equals the header's cell count and bounds both parsing and saving.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row, the positions of integer cells that were empty in the source. Parsing
		/// stores 0 for them, and SaveToFile writes an empty cell there instead of 0, so blanks
		/// survive a load and save.
		/// </summary>
		private Dictionary<StrucCTblTempDroped, List<int>> spaceList = new Dictionary<StrucCTblTempDroped, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblTempDroped, string[]> cellList = new Dictionary<StrucCTblTempDroped, string[]>();
		/// <summary>
		/// Holds the text last built by SaveToFile; each save replaces it.
		/// </summary>
		public StringBuilder sb;
		/// <summary>
		/// Column names this loader knows how to parse. Header names not in this list become
		/// NODEFINE, and a count mismatch with the header is only logged.
		/// </summary>
		public List<string> keyList = new List<string>()
		{
			"TemplateID", "Name", "Description", "Desc", "Kind", "Shadow", "ShadowScale", "MainAssetID", "HeadHPAssetID", "MainEffect", "PickUpTip", "PickUpSound", "DropEffect", "UseEffect", "PickUpEffect", "SoulID", "Area", "Exist", "DirectUse", "Scale", "Rotation", "PickUpArea", "UpspringCount", "Gravity", "DownSpeed", "FlyToSelf", "FlyDistance", "FlySpeed", "ToGroundDissolve", "RotateInfo", "PrizeId"
		};

		/// <summary>
		/// Raw table bytes waiting to be parsed. They are set back to null when a parse finishes or
		/// stops on a repeated ID, so the next load fetches them again.
		/// </summary>
		private byte[] textBytes = null;

		/// <summary>
		/// Fetches the table bytes asynchronously and keeps them, so the next LoadFromFile parses
		/// them without reading from disk. The callback receives m_strFile, and path is not used
		/// here.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
		{
			var strFile = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) =>
			{
				textBytes = bytes;
				callback?.Invoke(m_strFile);
			});
		}

		/// <summary>
		/// Parses the held or freshly read bytes into m_hTblTempDroped and returns true once every
		/// row has been added. It returns false when no bytes can be obtained or a TemplateID
		/// repeats; rows added before the repeat stay in the dictionary.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// All per-load state is reset first, so a reload does not mix rows, blanks or
			// unknown-column cells from an earlier parse.
			m_hTblTempDroped.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			var strFile = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
				// Substring(9) drops the leading "gamedata/", which is 9 characters. With path
				// "root/", the save target becomes "root/tbdata/table/template_droped.txt".
				filePath = path + strFile.Substring(9) + ".txt";
			}


			if (textBytes == null)
			{
				return false;
			}

			Stream poMemStream = new MemoryStream(textBytes);
			StreamReader poStReader = new StreamReader(poMemStream);
			// The first line is kept for SaveToFile. The loop below appends the rest and stops
			// when ReadLine returns null.
			string strLine = poStReader.ReadLine(); //first line
			oVecLines.Add(strLine);

			while (strLine != null)
			{
				strLine = poStReader.ReadLine();
				// A whitespace-only line is logged and still kept, but skipped as a row.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

				if (strLine != null) oVecLines.Add(strLine);
			}

			poStReader.Close();
			// The second line is the header, and its tab-separated names drive the column mapping
			// below.
			string[] oTextColumns = oVecLines[1].Split('\t');
			if (oTextColumns.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.TableLoader,
					string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			// Example: a header "TemplateID\tFoo\tName" gives anIndex {0: TemplateID, 1: NODEFINE,
			// 2: Name}, so Name is still parsed, now from position 2.
			for (uint ui = 0; ui < oTextColumns.Length; ++ui)
			{
				string strKey = oTextColumns[ui];
				if (!keyList.Contains(strKey))
				{
					LSLog.Log(LSLogTag.TableLoader,
						string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
							m_strFile, oTextColumns[ui]));
					strKey = "NODEFINE";
				}

				// anIndex is cleared at the start of each load.
				if (anIndex.ContainsKey((int)ui))
				{
					anIndex[(int)ui] = strKey;
				}
				else
				{
					anIndex.Add((int)ui, strKey);
				}
			}

			// Whitespace-only lines stay in oVecLines but produce no row. Row numbers in the logs
			// are ui + 1, the 1-based line number in the file.
			for (uint ui = 2; ui < oVecLines.Count; ++ui)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)ui].Trim()))
				    continue;
				string[] strSplits = oVecLines[(int)ui].Split('\t');
				StrucCTblTempDroped poItem = new StrucCTblTempDroped();
				int cell = 0;
				// Cells are matched to columns by position. Cells past the last header column are
				// ignored, and a short row leaves its missing columns as the new object set them.
				foreach (string s in strSplits)
				{
					if (cell > anIndex.Count - 1) break;
					switch (anIndex[cell])
					{
						// Integer columns all follow this pattern. A non-empty cell is parsed; if
						// it cannot be parsed, the error is logged and TryParse leaves the field
						// at 0. An empty cell stores 0 and records its position in spaceList.
						// Example: an empty PickUpTip at position 10 stores 0 and adds 10 to this
						// row's list.
						case "TemplateID":
							if (s.Length > 0)
							{
								if (!int.TryParse(s, out poItem.m_nTemplateID))
								{
									if (!string.IsNullOrEmpty(s))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
											ui + 1, "nTemplateID");
								}
							}
							else
							{
								// An empty TemplateID becomes 0, so a later row whose ID is also
								// empty or 0 is rejected as a repeat by _AddItem.
								poItem.m_nTemplateID = 0;
								List<int> spaceCell;
								if (spaceList.TryGetValue(poItem, out spaceCell))
								{
									spaceCell.Add(cell);
								}
								else
								{
									spaceCell = new List<int>();
									spaceCell.Add(cell);
									spaceList.Add(poItem, spaceCell);
								}
							}

							break;

						// String columns take the cell text as it is, including an empty string.
						case "Name":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strName = s;
							}

							break;

						case "Description":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strDescription = s;
							}

							break;

						case "Desc":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strDesc = s;
							}

							break;

						case "Kind":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strKind = s;
							}

							break;

						case "Shadow":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strShadow = s;
							}

							break;

						case "ShadowScale":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strShadowScale = s;
							}

							break;

						case "MainAssetID":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strMainAssetID = s;
							}

							break;

						case "HeadHPAssetID":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strHeadHPAssetID = s;
							}

							break;

						case "MainEffect":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strMainEffect = s;
							}

							break;

						case "PickUpTip":
							if (s.Length > 0)
							{
								if (!int.TryParse(s, out poItem.m_nPickUpTip))
								{
									if (!string.IsNullOrEmpty(s))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
											ui + 1, "nPickUpTip");
								}
							}
							else
							{
								poItem.m_nPickUpTip = 0;
								List<int> spaceCell;
								if (spaceList.TryGetValue(poItem, out spaceCell))
								{
									spaceCell.Add(cell);
								}
								else
								{
									spaceCell = new List<int>();
									spaceCell.Add(cell);
									spaceList.Add(poItem, spaceCell);
								}
							}

							break;

						case "PickUpSound":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strPickUpSound = s;
							}

							break;

						case "DropEffect":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strDropEffect = s;
							}

							break;

						case "UseEffect":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strUseEffect = s;
							}

							break;

						case "PickUpEffect":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strPickUpEffect = s;
							}

							break;

						case "SoulID":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strSoulID = s;
							}

							break;

						case "Area":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strArea = s;
							}

							break;

						case "Exist":
							if (s.Length > 0)
							{
								if (!int.TryParse(s, out poItem.m_nExist))
								{
									if (!string.IsNullOrEmpty(s))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
											ui + 1, "nExist");
								}
							}
							else
							{
								poItem.m_nExist = 0;
								List<int> spaceCell;
								if (spaceList.TryGetValue(poItem, out spaceCell))
								{
									spaceCell.Add(cell);
								}
								else
								{
									spaceCell = new List<int>();
									spaceCell.Add(cell);
									spaceList.Add(poItem, spaceCell);
								}
							}

							break;

						case "DirectUse":
							if (s.Length > 0)
							{
								if (!int.TryParse(s, out poItem.m_nDirectUse))
								{
									if (!string.IsNullOrEmpty(s))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
											ui + 1, "nDirectUse");
								}
							}
							else
							{
								poItem.m_nDirectUse = 0;
								List<int> spaceCell;
								if (spaceList.TryGetValue(poItem, out spaceCell))
								{
									spaceCell.Add(cell);
								}
								else
								{
									spaceCell = new List<int>();
									spaceCell.Add(cell);
									spaceList.Add(poItem, spaceCell);
								}
							}

							break;

						case "Scale":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strScale = s;
							}

							break;

						case "Rotation":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strRotation = s;
							}

							break;

						case "PickUpArea":
							if (s.Length > 0)
							{
								if (!int.TryParse(s, out poItem.m_nPickUpArea))
								{
									if (!string.IsNullOrEmpty(s))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
											ui + 1, "nPickUpArea");
								}
							}
							else
							{
								poItem.m_nPickUpArea = 0;
								List<int> spaceCell;
								if (spaceList.TryGetValue(poItem, out spaceCell))
								{
									spaceCell.Add(cell);
								}
								else
								{
									spaceCell = new List<int>();
									spaceCell.Add(cell);
									spaceList.Add(poItem, spaceCell);
								}
							}

							break;

						case "UpspringCount":
							if (s.Length > 0)
							{
								if (!int.TryParse(s, out poItem.m_nUpspringCount))
								{
									if (!string.IsNullOrEmpty(s))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
											ui + 1, "nUpspringCount");
								}
							}
							else
							{
								poItem.m_nUpspringCount = 0;
								List<int> spaceCell;
								if (spaceList.TryGetValue(poItem, out spaceCell))
								{
									spaceCell.Add(cell);
								}
								else
								{
									spaceCell = new List<int>();
									spaceCell.Add(cell);
									spaceList.Add(poItem, spaceCell);
								}
							}

							break;

						case "Gravity":
							if (s.Length > 0)
							{
								if (!int.TryParse(s, out poItem.m_nGravity))
								{
									if (!string.IsNullOrEmpty(s))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
											ui + 1, "nGravity");
								}
							}
							else
							{
								poItem.m_nGravity = 0;
								List<int> spaceCell;
								if (spaceList.TryGetValue(poItem, out spaceCell))
								{
									spaceCell.Add(cell);
								}
								else
								{
									spaceCell = new List<int>();
									spaceCell.Add(cell);
									spaceList.Add(poItem, spaceCell);
								}
							}

							break;

						case "DownSpeed":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strDownSpeed = s;
							}

							break;

						case "FlyToSelf":
							if (s.Length > 0)
							{
								if (!int.TryParse(s, out poItem.m_nFlyToSelf))
								{
									if (!string.IsNullOrEmpty(s))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
											ui + 1, "nFlyToSelf");
								}
							}
							else
							{
								poItem.m_nFlyToSelf = 0;
								List<int> spaceCell;
								if (spaceList.TryGetValue(poItem, out spaceCell))
								{
									spaceCell.Add(cell);
								}
								else
								{
									spaceCell = new List<int>();
									spaceCell.Add(cell);
									spaceList.Add(poItem, spaceCell);
								}
							}

							break;

						case "FlyDistance":
							if (s.Length > 0)
							{
								if (!int.TryParse(s, out poItem.m_nFlyDistance))
								{
									if (!string.IsNullOrEmpty(s))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
											ui + 1, "nFlyDistance");
								}
							}
							else
							{
								poItem.m_nFlyDistance = 0;
								List<int> spaceCell;
								if (spaceList.TryGetValue(poItem, out spaceCell))
								{
									spaceCell.Add(cell);
								}
								else
								{
									spaceCell = new List<int>();
									spaceCell.Add(cell);
									spaceList.Add(poItem, spaceCell);
								}
							}

							break;

						case "FlySpeed":
							if (s.Length > 0)
							{
								if (!int.TryParse(s, out poItem.m_nFlySpeed))
								{
									if (!string.IsNullOrEmpty(s))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
											ui + 1, "nFlySpeed");
								}
							}
							else
							{
								poItem.m_nFlySpeed = 0;
								List<int> spaceCell;
								if (spaceList.TryGetValue(poItem, out spaceCell))
								{
									spaceCell.Add(cell);
								}
								else
								{
									spaceCell = new List<int>();
									spaceCell.Add(cell);
									spaceList.Add(poItem, spaceCell);
								}
							}

							break;

						case "ToGroundDissolve":
							if (s.Length > 0)
							{
								if (!int.TryParse(s, out poItem.m_nToGroundDissolve))
								{
									if (!string.IsNullOrEmpty(s))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
											ui + 1, "nToGroundDissolve");
								}
							}
							else
							{
								poItem.m_nToGroundDissolve = 0;
								List<int> spaceCell;
								if (spaceList.TryGetValue(poItem, out spaceCell))
								{
									spaceCell.Add(cell);
								}
								else
								{
									spaceCell = new List<int>();
									spaceCell.Add(cell);
									spaceList.Add(poItem, spaceCell);
								}
							}

							break;

						case "RotateInfo":
							if (oTextColumns.Length > cell)
							{
								poItem.m_strRotateInfo = s;
							}

							break;

						case "PrizeId":
							if (s.Length > 0)
							{
								if (!int.TryParse(s, out poItem.m_nPrizeId))
								{
									if (!string.IsNullOrEmpty(s))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
											ui + 1, "nPrizeId");
								}
							}
							else
							{
								poItem.m_nPrizeId = 0;
								List<int> spaceCell;
								if (spaceList.TryGetValue(poItem, out spaceCell))
								{
									spaceCell.Add(cell);
								}
								else
								{
									spaceCell = new List<int>();
									spaceCell.Add(cell);
									spaceList.Add(poItem, spaceCell);
								}
							}

							break;

						// The whole split row is kept, so SaveToFile can copy back the original
						// text of every unrecognised column. One entry per row covers all such
						// columns.
						case "NODEFINE":
							cellList[poItem] = strSplits;
							break;
					}

					++cell;
				}

				// On a repeated ID the load stops at once and drops the bytes, so a retry must
				// fetch them again.
				if (!_AddItem(poItem.m_nTemplateID, poItem))
				{
					textBytes = null;
					return false;
				}
			}

			// The line count includes the two header lines and any whitespace-only lines. The
			// column count is keyList's count, not the header's.
			LSLog.Log(LSLogTag.TableLoader,
				string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			// Dropping the bytes makes the next LoadFromFile read or preload again instead of
			// parsing the same data.
			textBytes = null;
			return true;
		}

		/// <summary>
		/// Rebuilds the text table from m_hTblTempDroped and overwrites filePath; it does nothing
		/// while filePath is empty. Rows come out in the dictionary's enumeration order, with one
		/// cell for each anIndex column. Changes made to row objects are saved, but whitespace-only
		/// source lines are not reproduced.
		/// </summary>
		public void SaveToFile()
		{
			if (filePath == "") return;
			sb = new StringBuilder();
			// The first two source lines are copied unchanged, so the header keeps unknown column
			// names and its original order.
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (var item in m_hTblTempDroped)
			{
				var v = item.Value;
				// Looks up the row's blank cells by the same row object used as the key while
				// parsing. Rows added outside LoadFromFile have no entry, so all their values are
				// written.
				var blackspaceExist = spaceList.TryGetValue(v, out var spaceCell);
				for (int i = 0, max = anIndex.Count; i < max; i++)
				{
					// A cell that was blank in the source is written empty even if its field has
					// changed since.
					if (blackspaceExist && spaceCell.Contains(i))
					{
						sb.Append("");
					}
					else
					{
						switch (anIndex[i])
						{
							// Integer fields are written with ToString, so a 0 left by an
							// unparsable cell is saved as "0".
							case "TemplateID":
								sb.Append(v.m_nTemplateID.ToString());
								break;
							case "Name":
								sb.Append(v.m_strName.ToString());
								break;
							case "Description":
								sb.Append(v.m_strDescription.ToString());
								break;
							case "Desc":
								sb.Append(v.m_strDesc.ToString());
								break;
							case "Kind":
								sb.Append(v.m_strKind.ToString());
								break;
							case "Shadow":
								sb.Append(v.m_strShadow.ToString());
								break;
							case "ShadowScale":
								sb.Append(v.m_strShadowScale.ToString());
								break;
							case "MainAssetID":
								sb.Append(v.m_strMainAssetID.ToString());
								break;
							case "HeadHPAssetID":
								sb.Append(v.m_strHeadHPAssetID.ToString());
								break;
							case "MainEffect":
								sb.Append(v.m_strMainEffect.ToString());
								break;
							case "PickUpTip":
								sb.Append(v.m_nPickUpTip.ToString());
								break;
							case "PickUpSound":
								sb.Append(v.m_strPickUpSound.ToString());
								break;
							case "DropEffect":
								sb.Append(v.m_strDropEffect.ToString());
								break;
							case "UseEffect":
								sb.Append(v.m_strUseEffect.ToString());
								break;
							case "PickUpEffect":
								sb.Append(v.m_strPickUpEffect.ToString());
								break;
							case "SoulID":
								sb.Append(v.m_strSoulID.ToString());
								break;
							case "Area":
								sb.Append(v.m_strArea.ToString());
								break;
							case "Exist":
								sb.Append(v.m_nExist.ToString());
								break;
							case "DirectUse":
								sb.Append(v.m_nDirectUse.ToString());
								break;
							case "Scale":
								sb.Append(v.m_strScale.ToString());
								break;
							case "Rotation":
								sb.Append(v.m_strRotation.ToString());
								break;
							case "PickUpArea":
								sb.Append(v.m_nPickUpArea.ToString());
								break;
							case "UpspringCount":
								sb.Append(v.m_nUpspringCount.ToString());
								break;
							case "Gravity":
								sb.Append(v.m_nGravity.ToString());
								break;
							case "DownSpeed":
								sb.Append(v.m_strDownSpeed.ToString());
								break;
							case "FlyToSelf":
								sb.Append(v.m_nFlyToSelf.ToString());
								break;
							case "FlyDistance":
								sb.Append(v.m_nFlyDistance.ToString());
								break;
							case "FlySpeed":
								sb.Append(v.m_nFlySpeed.ToString());
								break;
							case "ToGroundDissolve":
								sb.Append(v.m_nToGroundDissolve.ToString());
								break;
							case "RotateInfo":
								sb.Append(v.m_strRotateInfo.ToString());
								break;
							case "PrizeId":
								sb.Append(v.m_nPrizeId.ToString());
								break;

							case "NODEFINE":
								string[] cells;
								// Writes column i of the row's original split. If that row had
								// fewer than i + 1 cells, the cell is left empty.
								if (cellList.TryGetValue(v, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
						}
					}

					// Tabs separate the cells and the last cell ends with "\r\n", whereas the
					// header lines use AppendLine's platform newline.
					if (i < anIndex.Count - 1)
						sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}


			// Clears read-only or similar attributes so the overwrite does not fail. This is
			// skipped if the file does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// false means overwrite rather than append. Encoding.Unicode writes UTF-16
			// little-endian with a byte order mark.
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}

		/// <summary>
		/// Returns the row for the ID, or null when no row with that ID was loaded.
		/// </summary>
		public StrucCTblTempDroped Get(int nTemplateID)
		{
			if (m_hTblTempDroped.ContainsKey(nTemplateID))
				return m_hTblTempDroped[nTemplateID];

			return null;
		}

		/// <summary>
		/// Adds a row unless its ID already exists. A repeat is logged and returns false, which
		/// LoadFromFile treats as a failed load. The ID is logged as uint, so -1 appears as
		/// 4294967295.
		/// </summary>
		public bool _AddItem(int nTemplateID, StrucCTblTempDroped poItem)
		{
			var oItem = Get(nTemplateID);
			if (oItem != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile,
						(uint) nTemplateID)
				);

				return false;
			}

			m_hTblTempDroped.Add(nTemplateID, poItem);
			return true;
		}
	}
}
