/*
 * Loads a tab-separated skill charge table into a dictionary keyed by ChargeId and can write it
 * back to its text file. LoadFromFile takes bytes preloaded by PreLoadFileBundle, or reads them
 * through tableHelper when none are waiting. It maps each header column to a known field name,
 * parses each data row into a StrucCTblSkillCharge and passes it to _AddItem, which groups rows
 * with an empty or zero ChargeId under the preceding key. Empty integer cells and cells of unknown
 * columns are remembered so SaveToFile can reproduce them. SaveToFile depends on a prior
 * LoadFromFile for the two header lines, the column map and the target path.
 */
using System.Text;
using System.Collections.Generic;
using System;
using System.IO;


namespace Tableload
{
public class CTblSkillCharge{
	/// <summary>
	/// Relative table path. LoadFromFile builds the disk path from it by dropping its first 9
	/// characters, "gamedata/", and adding ".txt".
	/// </summary>
	public static string m_strFile = "gamedata/tbdata/table/skill_charge";
	/// <summary>
	/// Maps a ChargeId to the rows with that id, in file order: first the row carrying the id, then
	/// each following row whose ChargeId cell is empty or 0.
	/// </summary>
	public Dictionary<int, List<StrucCTblSkillCharge>> m_hTblSkillCharge = new Dictionary<int, List<StrucCTblSkillCharge>>();
	private Dictionary<int, string> anIndex = new Dictionary<int, string>();
	/// <summary>
	/// For each row item, the positions of integer columns that were empty in the file. Those cells
	/// load as 0, but SaveToFile writes them empty again, so 0 and blank stay distinct.
	/// </summary>
	private Dictionary<StrucCTblSkillCharge, List<int>> spaceList = new Dictionary<StrucCTblSkillCharge, List<int>>();
	/// <summary>
	/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	/// </summary>
	private Dictionary<StrucCTblSkillCharge, string[]> cellList = new Dictionary<StrucCTblSkillCharge, string[]>();

	/// <summary>
	/// Expected column names. They are used to flag header names this class has no field for, and
	/// for the column count in the success log.
	/// </summary>
	public List<string> keyList = new List<string>() { "ChargeId","Stage","Desc","ChargeTime","StageActing","StageUpSuccessSkill","StageStartAddBuff","StageStartRemoveBuff","StageFailAddBuff","StageFailRemoveBuff","StageSuccessAddBuff","StageSuccessRemoveBuff","ChargeSuccessUseSkillType","ChargeFailUseSkillType","NoStageUpSkill","MoveType","BreakConditions","HideChargeUI",  };
	/// <summary>
	/// Key of the last group added by _AddItem. It is static, so all instances share it and it
	/// survives between loads.
	/// </summary>
	public static int m_nLastKey = 0;

	/// <summary>
	/// Disk path used by SaveToFile. It is only set when LoadFromFile reads the bytes itself, so on
	/// a fresh instance that loads preloaded bytes it stays unset and the save then does nothing.
	/// </summary>
	private string filePath;
	private List<string> oVecLines;
	/// <summary>
	/// Holds the text of the last save after SaveToFile returns.
	/// </summary>
	public StringBuilder sb;

	/// <summary>
	/// Bytes waiting to be parsed, set by PreLoadFileBundle or by LoadFromFile. They are cleared
	/// when parsing finishes or _AddItem rejects a row, so the next load fetches the data again.
	/// </summary>
	private byte[] textBytes = null;
	/// <summary>
	/// Fetches the table bytes asynchronously into textBytes, so a later LoadFromFile parses them
	/// without reading disk. The callback receives m_strFile once the bytes arrive.
	/// </summary>
	public void PreLoadFileBundle(string path = "", string area= "land", Action<string> callback = null)
    {
		var filePath = m_strFile.Replace("$area$", area);
		tablemgr.Instance.tableHelper.LoadBundleFileAsync(filePath, (bytes) =>
		 {
			 textBytes = bytes;
			 if (callback != null)
				callback(m_strFile);
		 });
	}

    /// <summary>
    /// Rebuilds the table from textBytes, reading them first if none were preloaded. Returns false
    /// when no bytes are available or when _AddItem rejects a row. A rejected row stops the load
    /// and leaves the rows added before it in m_hTblSkillCharge.
    /// </summary>
    public bool LoadFromFile( string path="",string area= "land" )
	{
		// Every per-load map is cleared so that rows and column positions from an earlier load
		// cannot leak into this one or into a later save.
		m_hTblSkillCharge.Clear();
		anIndex.Clear();
		spaceList.Clear();
		cellList.Clear();
		oVecLines = new List<string>();
		string filePath = m_strFile.Replace("$area$", area);
		if (textBytes == null)
		{
			textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,filePath);

			// Example: a path of "root/" gives "root/tbdata/table/skill_charge.txt".
			this.filePath = path + filePath.Substring(9) + ".txt";
		}

		if (textBytes == null)
			return false;

		Stream oStream = new MemoryStream(textBytes);
		StreamReader oSR = new StreamReader(oStream);
		
		// The first line is stored before the loop so that oVecLines[0] is always the first header
		// line. The loop then stores each remaining line until ReadLine returns null.
		string strText = oSR.ReadLine();
		oVecLines.Add(strText);
		while (strText != null)
		{
			strText = oSR.ReadLine();
			// Blank lines are only logged here and are still kept, so stored positions stay
			// aligned with the file; the parse loop skips them later. With two lines already
			// stored, a blank third line is reported as row 3.
			if(strText != null && string.IsNullOrEmpty(strText.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
			
			if (strText != null)
				oVecLines.Add(strText);
		}

		oSR.Close();

		string[] arrIndexFromFile = oVecLines[1].Split('\t');
		// A column count that differs from keyList is only logged. Columns are matched by name
		// below, so reordered or extra columns still load.
		if(arrIndexFromFile.Length != keyList.Count)
        {
			LSLog.Log(LSLogTag.SkillSystem,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}

		for (uint j = 0; j < arrIndexFromFile.Length; j++ )
		{
			string tempKey = arrIndexFromFile[j];

			if (!keyList.Contains(tempKey))
            {
				LSLog.Log(LSLogTag.SkillSystem, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile, arrIndexFromFile[j]));
				// Unknown columns are kept as "NODEFINE" so their position still counts; their cells
				// are kept on load and written back on save.
				tempKey = "NODEFINE";
            }

			if(anIndex.ContainsKey((int)j))
            {
				anIndex[(int)j] = tempKey;
			}
			else
            {
				anIndex.Add((int)j, tempKey);
			}
		}

		for (uint i = 2; i < oVecLines.Count; i++)
		{
			if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
			    continue;
			string[] arrField = oVecLines[(int)i].Split('\t');
			StrucCTblSkillCharge oTblItem = new StrucCTblSkillCharge();
			int index = 0;
			int loopTo = arrField.Length;
			while (index < loopTo)
			{
				string curField = arrField[index];
				if (index > anIndex.Count - 1)
				{
					index++;
					continue;
				}

				string key = anIndex[index];
				switch (key)
				{
					case "ChargeId":
						// Integer cell rule, repeated for every integer column below. A non-empty
						// value that fails to parse is logged with its 1-based file row and leaves
						// the field 0, because int.TryParse writes 0 on failure. An empty cell
						// sets 0 and records its column in spaceList.
						if (curField.Length > 0)
						{
							if (!(int.TryParse(curField, out oTblItem.m_nChargeId)))
							{
						        if(!string.IsNullOrEmpty(curField)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nChargeId");
							}
						}
						else
						{
							// An empty ChargeId makes _AddItem treat this row as a further entry
							// of the previous key.
							oTblItem.m_nChargeId = 0;

							if (spaceList.TryGetValue(oTblItem, out List<int> value))
							{
								value.Add(index);
							}
							else
							{
								var column = new List<int>();
								column.Add(index);
								spaceList.Add(oTblItem, column);
							}
						}
					break;
					case "Stage":
						if (curField.Length > 0)
						{
							if (!(int.TryParse(curField, out oTblItem.m_nStage)))
							{
						        if(!string.IsNullOrEmpty(curField)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStage");
							}
						}
						else
						{
							oTblItem.m_nStage = 0;

							if (spaceList.TryGetValue(oTblItem, out List<int> value))
							{
								value.Add(index);
							}
							else
							{
								var column = new List<int>();
								column.Add(index);
								spaceList.Add(oTblItem, column);
							}
						}
					break;
					case "Desc":
						//Desc = string
						if (arrIndexFromFile.Length > index)
						{
							// String cells are stored as read, empty included, so they need no
							// spaceList entry.
							oTblItem.m_strDesc = curField;
						}

					break;
					case "ChargeTime":
						if (curField.Length > 0)
						{
							if (!(int.TryParse(curField, out oTblItem.m_nChargeTime)))
							{
						        if(!string.IsNullOrEmpty(curField)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nChargeTime");
							}
						}
						else
						{
							oTblItem.m_nChargeTime = 0;

							if (spaceList.TryGetValue(oTblItem, out List<int> value))
							{
								value.Add(index);
							}
							else
							{
								var column = new List<int>();
								column.Add(index);
								spaceList.Add(oTblItem, column);
							}
						}
					break;
					case "StageActing":
						//StageActing = string
						if (arrIndexFromFile.Length > index)
						{
							oTblItem.m_strStageActing = curField;
						}

					break;
					case "StageUpSuccessSkill":
						if (curField.Length > 0)
						{
							if (!(int.TryParse(curField, out oTblItem.m_nStageUpSuccessSkill)))
							{
						        if(!string.IsNullOrEmpty(curField)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStageUpSuccessSkill");
							}
						}
						else
						{
							oTblItem.m_nStageUpSuccessSkill = 0;

							if (spaceList.TryGetValue(oTblItem, out List<int> value))
							{
								value.Add(index);
							}
							else
							{
								var column = new List<int>();
								column.Add(index);
								spaceList.Add(oTblItem, column);
							}
						}
					break;
					case "StageStartAddBuff":
						//StageStartAddBuff = string
						if (arrIndexFromFile.Length > index)
						{
							oTblItem.m_strStageStartAddBuff = curField;
						}

					break;
					case "StageStartRemoveBuff":
						//StageStartRemoveBuff = string
						if (arrIndexFromFile.Length > index)
						{
							oTblItem.m_strStageStartRemoveBuff = curField;
						}

					break;
					case "StageFailAddBuff":
						//StageFailAddBuff = string
						if (arrIndexFromFile.Length > index)
						{
							oTblItem.m_strStageFailAddBuff = curField;
						}

					break;
					case "StageFailRemoveBuff":
						//StageFailRemoveBuff = string
						if (arrIndexFromFile.Length > index)
						{
							oTblItem.m_strStageFailRemoveBuff = curField;
						}

					break;
					case "StageSuccessAddBuff":
						//StageSuccessAddBuff = string
						if (arrIndexFromFile.Length > index)
						{
							oTblItem.m_strStageSuccessAddBuff = curField;
						}

					break;
					case "StageSuccessRemoveBuff":
						//StageSuccessRemoveBuff = string
						if (arrIndexFromFile.Length > index)
						{
							oTblItem.m_strStageSuccessRemoveBuff = curField;
						}

					break;
					case "ChargeSuccessUseSkillType":
						if (curField.Length > 0)
						{
							if (!(int.TryParse(curField, out oTblItem.m_nChargeSuccessUseSkillType)))
							{
						        if(!string.IsNullOrEmpty(curField)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nChargeSuccessUseSkillType");
							}
						}
						else
						{
							oTblItem.m_nChargeSuccessUseSkillType = 0;

							if (spaceList.TryGetValue(oTblItem, out List<int> value))
							{
								value.Add(index);
							}
							else
							{
								var column = new List<int>();
								column.Add(index);
								spaceList.Add(oTblItem, column);
							}
						}
					break;
					case "ChargeFailUseSkillType":
						if (curField.Length > 0)
						{
							if (!(int.TryParse(curField, out oTblItem.m_nChargeFailUseSkillType)))
							{
						        if(!string.IsNullOrEmpty(curField)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nChargeFailUseSkillType");
							}
						}
						else
						{
							oTblItem.m_nChargeFailUseSkillType = 0;

							if (spaceList.TryGetValue(oTblItem, out List<int> value))
							{
								value.Add(index);
							}
							else
							{
								var column = new List<int>();
								column.Add(index);
								spaceList.Add(oTblItem, column);
							}
						}
					break;
					case "NoStageUpSkill":
						if (curField.Length > 0)
						{
							if (!(int.TryParse(curField, out oTblItem.m_nNoStageUpSkill)))
							{
						        if(!string.IsNullOrEmpty(curField)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNoStageUpSkill");
							}
						}
						else
						{
							oTblItem.m_nNoStageUpSkill = 0;

							if (spaceList.TryGetValue(oTblItem, out List<int> value))
							{
								value.Add(index);
							}
							else
							{
								var column = new List<int>();
								column.Add(index);
								spaceList.Add(oTblItem, column);
							}
						}
					break;
					case "MoveType":
						if (curField.Length > 0)
						{
							if (!(int.TryParse(curField, out oTblItem.m_nMoveType)))
							{
						        if(!string.IsNullOrEmpty(curField)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMoveType");
							}
						}
						else
						{
							oTblItem.m_nMoveType = 0;

							if (spaceList.TryGetValue(oTblItem, out List<int> value))
							{
								value.Add(index);
							}
							else
							{
								var column = new List<int>();
								column.Add(index);
								spaceList.Add(oTblItem, column);
							}
						}
					break;
					case "BreakConditions":
						//BreakConditions = string
						if (arrIndexFromFile.Length > index)
						{
							oTblItem.m_strBreakConditions = curField;
						}

					break;
					case "HideChargeUI":
						if (curField.Length > 0)
						{
							if (!(int.TryParse(curField, out oTblItem.m_nHideChargeUI)))
							{
						        if(!string.IsNullOrEmpty(curField)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nHideChargeUI");
							}
						}
						else
						{
							oTblItem.m_nHideChargeUI = 0;

							if (spaceList.TryGetValue(oTblItem, out List<int> value))
							{
								value.Add(index);
							}
							else
							{
								var column = new List<int>();
								column.Add(index);
								spaceList.Add(oTblItem, column);
							}
						}
					break;
					case "NODEFINE":
						// The whole row is kept, not just this cell, so SaveToFile can pick each
						// unknown column by its position. Several unknown columns in one row share
						// the same array.
						cellList[oTblItem] = arrField;
						break;
				} 
				index++;
			}
			// A row with ChargeId 0 is grouped under the previous key. A duplicate key, or a 0
			// before any key, fails the whole load.
			if (!_AddItem(oTblItem.m_nChargeId,oTblItem))
			{
				textBytes = null;
				return false;
			}
		}
		LSLog.Log(LSLogTag.SkillSystem,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
		// Cleared so the next LoadFromFile fetches the bytes again instead of reparsing this data.
		textBytes = null;
		return true;
	}

	/// <summary>
	/// Rewrites the loaded file from the in-memory rows: the two header lines verbatim, then one
	/// tab-separated line per item. Groups come in the dictionary's enumeration order and the items
	/// of a group in their list order. Requires a prior LoadFromFile, and returns without writing
	/// when filePath is unset.
	/// </summary>
	public void SaveToFile()
    {
		if (string.IsNullOrEmpty(this.filePath))
			return;

		sb = new StringBuilder();
		sb.Append(oVecLines[0]);
		sb.AppendLine();
		sb.Append(oVecLines[1]);
		sb.AppendLine();

		foreach (var item in m_hTblSkillCharge)
		{
			for (int j = 0;j<item.Value.Count;j++)
			{
				StrucCTblSkillCharge itemStruc = item.Value[j];
				// Items with no recorded empty integer cell skip the per-column blank check.
				bool isHasSpaceColumn = spaceList.TryGetValue(itemStruc, out List<int> columnList);
				int i = 0;
				int colCount = anIndex.Count;
				while (i < colCount)
				{
					// Cell 0 of a group's first item always takes the else branch, so it is
					// written from the item even if that column was recorded as empty.
					if( (j!=0 || i != 0) && isHasSpaceColumn)
                    {
						// A recorded column is written empty. Example: a MoveType cell that was
						// blank loads as 0 and is saved blank, while a cell holding "0" is saved
						// as "0".
						if(columnList.Contains(i))
                        {
							sb.Append("");
                        }
						else
						{
							switch (anIndex[i])
							{
								case "ChargeId":

									// Only the first item of a group writes its ChargeId. The
									// following items leave the cell empty, which _AddItem reads
									// as belonging to the same key on the next load.
									if(j==0)
										sb.Append(itemStruc.m_nChargeId.ToString());
									else
										sb.Append("");
								break;
								case "Stage":
									sb.Append(itemStruc.m_nStage.ToString());
								break;
								case "Desc":
									sb.Append(itemStruc.m_strDesc.ToString());
								break;
								case "ChargeTime":
									sb.Append(itemStruc.m_nChargeTime.ToString());
								break;
								case "StageActing":
									sb.Append(itemStruc.m_strStageActing.ToString());
								break;
								case "StageUpSuccessSkill":
									sb.Append(itemStruc.m_nStageUpSuccessSkill.ToString());
								break;
								case "StageStartAddBuff":
									sb.Append(itemStruc.m_strStageStartAddBuff.ToString());
								break;
								case "StageStartRemoveBuff":
									sb.Append(itemStruc.m_strStageStartRemoveBuff.ToString());
								break;
								case "StageFailAddBuff":
									sb.Append(itemStruc.m_strStageFailAddBuff.ToString());
								break;
								case "StageFailRemoveBuff":
									sb.Append(itemStruc.m_strStageFailRemoveBuff.ToString());
								break;
								case "StageSuccessAddBuff":
									sb.Append(itemStruc.m_strStageSuccessAddBuff.ToString());
								break;
								case "StageSuccessRemoveBuff":
									sb.Append(itemStruc.m_strStageSuccessRemoveBuff.ToString());
								break;
								case "ChargeSuccessUseSkillType":
									sb.Append(itemStruc.m_nChargeSuccessUseSkillType.ToString());
								break;
								case "ChargeFailUseSkillType":
									sb.Append(itemStruc.m_nChargeFailUseSkillType.ToString());
								break;
								case "NoStageUpSkill":
									sb.Append(itemStruc.m_nNoStageUpSkill.ToString());
								break;
								case "MoveType":
									sb.Append(itemStruc.m_nMoveType.ToString());
								break;
								case "BreakConditions":
									sb.Append(itemStruc.m_strBreakConditions.ToString());
								break;
								case "HideChargeUI":
									sb.Append(itemStruc.m_nHideChargeUI.ToString());
								break;
								case "NODEFINE":
									string[] cells;
									// Takes the cell at this column's position in the kept row;
									// the positions match because both come from the same header
									// line.
									if (cellList.TryGetValue(itemStruc, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
							}
						}
                    }
                    else
                    {
						switch (anIndex[i])
						{
							case "ChargeId":

								if(j==0)
									sb.Append(itemStruc.m_nChargeId.ToString());
								else
									sb.Append("");
							break;
							case "Stage":
								sb.Append(itemStruc.m_nStage.ToString());
							break;
							case "Desc":
								sb.Append(itemStruc.m_strDesc.ToString());
							break;
							case "ChargeTime":
								sb.Append(itemStruc.m_nChargeTime.ToString());
							break;
							case "StageActing":
								sb.Append(itemStruc.m_strStageActing.ToString());
							break;
							case "StageUpSuccessSkill":
								sb.Append(itemStruc.m_nStageUpSuccessSkill.ToString());
							break;
							case "StageStartAddBuff":
								sb.Append(itemStruc.m_strStageStartAddBuff.ToString());
							break;
							case "StageStartRemoveBuff":
								sb.Append(itemStruc.m_strStageStartRemoveBuff.ToString());
							break;
							case "StageFailAddBuff":
								sb.Append(itemStruc.m_strStageFailAddBuff.ToString());
							break;
							case "StageFailRemoveBuff":
								sb.Append(itemStruc.m_strStageFailRemoveBuff.ToString());
							break;
							case "StageSuccessAddBuff":
								sb.Append(itemStruc.m_strStageSuccessAddBuff.ToString());
							break;
							case "StageSuccessRemoveBuff":
								sb.Append(itemStruc.m_strStageSuccessRemoveBuff.ToString());
							break;
							case "ChargeSuccessUseSkillType":
								sb.Append(itemStruc.m_nChargeSuccessUseSkillType.ToString());
							break;
							case "ChargeFailUseSkillType":
								sb.Append(itemStruc.m_nChargeFailUseSkillType.ToString());
							break;
							case "NoStageUpSkill":
								sb.Append(itemStruc.m_nNoStageUpSkill.ToString());
							break;
							case "MoveType":
								sb.Append(itemStruc.m_nMoveType.ToString());
							break;
							case "BreakConditions":
								sb.Append(itemStruc.m_strBreakConditions.ToString());
							break;
							case "HideChargeUI":
								sb.Append(itemStruc.m_nHideChargeUI.ToString());
							break;
							case "NODEFINE":
								string[] cells;
								if (cellList.TryGetValue(itemStruc, out cells) && i < cells.Length) sb.Append(cells[i]);
							break;
						}
					}

					// Puts a tab between cells and CRLF after the last one, so each item takes one
					// line of anIndex.Count cells.
					if(i < anIndex.Count - 1)
						sb.Append("\t");
					else
					{
						sb.Append("\r\n");
							
					}

					i++;
				}
			}
			
		}
		// Resets attributes such as read-only so that the overwrite can open the file.
		if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
		// Replaces the whole file, encoded as UTF-16 via Encoding.Unicode.
		var output = new StreamWriter(filePath, false, Encoding.Unicode);
		output.Write(sb);
		output.Close();
		output.Dispose();
    }


	///<summary>
	/// 获取数据
	///</summary>
	public List<StrucCTblSkillCharge> Get(int nChargeId)
	{
		// Returns the stored list itself, so changes to it change the table. Returns null when the
		// id was not loaded.
		if(m_hTblSkillCharge.ContainsKey(nChargeId))
			return m_hTblSkillCharge[nChargeId];
		
		return null;
	}

	/// <summary>
	/// Adds one parsed row under its key. A key of 0 marks a continuation row: the row takes
	/// m_nLastKey, has its own m_nChargeId set to that key and is appended to that group. A
	/// non-zero key starts a new group and becomes m_nLastKey, and a key that already has a group
	/// is rejected. Example: rows with ChargeId 101, empty and 102 give group 101 with two items
	/// and group 102 with one.
	/// </summary>
	public bool _AddItem(int nChargeId, StrucCTblSkillCharge poItem)
	{
		if(nChargeId == 0)
		{
			nChargeId = m_nLastKey;
			if(nChargeId == 0 || Get(nChargeId) == null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
				return false;
			}

			poItem.m_nChargeId = nChargeId;

			// Get cannot return null here because m_nLastKey is only set after its list is added.
			// A stale value from an earlier load that Clear removed is caught by the check above.
			Get(nChargeId).Add(poItem);
			return true;

		}
		else if(Get(nChargeId) != null)
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nChargeId:{1} is repeated!", m_strFile, nChargeId));
			return false;
		}

		List<StrucCTblSkillCharge> oVecItem = new List<StrucCTblSkillCharge>();
		oVecItem.Add(poItem);

		m_hTblSkillCharge.Add(nChargeId, oVecItem);
		m_nLastKey = nChargeId;    // 赋值主键
		return true;
	}
}
}
