/*
 * Loads a tab-separated door table into memory with rows grouped by stage, and can write those
 * groups back to the text file. The bytes come either from an earlier asynchronous
 * PreLoadFileBundle call or from a synchronous table read inside LoadFromFile. The first line is
 * kept as is, the second names the columns, and each later non-blank row becomes one
 * StrucCTblDoor. A row whose StageID cell is blank or zero joins the group of the row above it,
 * through _AddItem and the static m_nLastKey. While loading, empty numeric cells and the cells of
 * unknown columns are recorded per item so SaveToFile can rebuild the same layout; SaveToFile
 * needs LoadFromFile to have run first in the same instance, since it reuses the stored header
 * lines and per-item records.
 */
using System;

using System.Collections.Generic;

using System.IO;

using System.Text;
namespace Tableload 
{

    /// <summary>
    /// Each LoadFromFile call rebuilds the instance state, while m_nLastKey and m_strFile are
    /// static and so shared by all instances.
    /// </summary>
    public class CTblDoor 
    {
        /// <summary>
        /// Door rows keyed by StageID, each list in file order: the first entry is the row that
        /// carried the StageID and the rest followed it with a blank or zero StageID cell.
        /// SaveToFile relies on this order to decide which row writes the StageID.
        /// </summary>
        public Dictionary<int,List<StrucCTblDoor>> m_hTblDoor = new Dictionary<int, List<StrucCTblDoor>>();


    	/// <summary>
    	/// Maps each column position to its column name, taken from the second header line. Names
    	/// not in keyList are stored as "NODEFINE". This map is cleared at the start of each load.
    	/// </summary>
    	Dictionary<int , string> anIndex = new Dictionary<int, string>();
        
        /// <summary>
        /// For each loaded item, the column positions whose integer or double cell was empty. Those
        /// fields load as 0, and SaveToFile writes these positions back as empty cells instead of
        /// "0", so blanks survive a load and save.
        /// </summary>
        Dictionary<StrucCTblDoor , List<int>> spaceList = new Dictionary<StrucCTblDoor, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblDoor , string[]> cellList = new Dictionary<StrucCTblDoor, string[]>();
        /// <summary>
        /// Column names this class can map to fields. Header names outside this list are treated as
        /// NODEFINE.
        /// </summary>
        public List<string>  keyList = new List<string> 
    	{
    		"StageID",
    		"DoorID",
    		"TemplateID",
    		"Description",
    		"DoorPos",
    		"CondType",
    		"CondParam",
    		"CondDescShow",
    		"DestStageID",
    		"DestPosition",
    		"GoDir",
    		"Mode",
    		"IsPositionDoor",
    		"IsAIDoor",
    		"IsSecretDoor",
    		"LeaveType",
    		"LeaveAction",
    		"LeaveBornPos",
    		"LeaveBornEnd",
    		"LeaveJumpSpeed",
    		"LeaveFaceRight",
    		"LeaveEffect",
    		"EnterType",
    		"EnterAction",
    		"EnterBornPos",
    		"EnterBornEnd",
    		"EnterJumpSpeed",
    		"EnterFaceRight",
    		"ClientCondType",
    		"MonsterId",
    		"RudderValue",
    		"PlayerCount",
    		"OpenAni",
    		"OpenTime",
    		"OpenType",
    		"Scale",
    		"WithinDisShowRemindEffect",
    		"VehicleID",
    		"SceneAnimID",
    		"ScenarioID",
    		"EnterDoorAnimProcess",
    		"WaitOpenTime",
    		"EnterNextAngle",
    	};
    	/// <summary>
    	/// Target of SaveToFile, set only when LoadFromFile reads the bytes itself. It stays unset,
    	/// or keeps the value from an earlier load, when the bytes came from PreLoadFileBundle.
    	/// </summary>
    	private string filePath;
    	/// <summary>
    	/// Every line read, including blank ones. Index 0 is written back verbatim by SaveToFile,
    	/// index 1 is the column-name header, and data starts at index 2.
    	/// </summary>
    	private List<string> oVecLines;
        /// <summary>
        /// Holds the text built by the most recent SaveToFile.
        /// </summary>
        public StringBuilder sb;

    	#region SAVE&LOAD
        /// <summary>
        /// Bytes passed from PreLoadFileBundle to the next LoadFromFile. LoadFromFile sets this
        /// back to null once it has parsed or rejected the rows, so each preload feeds only one
        /// load.
        /// </summary>
        private byte[] textBytes = null;
        /// <summary>
        /// 预先加载文件
        /// 在可以异步加载时提供。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="area"></param>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // Substitutes the area into the resource name; the callback still receives the
            // unsubstituted m_strFile.
            var path1 = m_strFile.Replace("$area$", area);
            // The bytes are only stored here, and parsing waits for LoadFromFile, which must run
            // after this callback fires to use them. If LoadFromFile runs first, it reads the
            // table synchronously instead.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(path1, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

    	/// <summary>
    	/// Rebuilds all in-memory state from the table bytes. It returns false when no bytes are
    	/// found or a row cannot be grouped by StageID; a failure after rows were added leaves
    	/// those groups in m_hTblDoor.
    	/// </summary>
    	public bool LoadFromFile(string path = "",string area = "land")
    	{
                // Everything from the last load is cleared first so a reload does not mix groups,
                // empty-cell records or column mappings. m_nLastKey is reset so the first data row
                // cannot join a group from an earlier load.
                m_hTblDoor.Clear();
                anIndex.Clear();
                m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
    		string m_strFileActual = m_strFile.Replace("$area$", area);
            // Preloaded bytes take priority, and only without them is the table read here and
            // filePath set.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, m_strFileActual);
                // Substring(9) drops the leading "gamedata/" of the resource name; for example,
                // path "D:/data/" gives "D:/data/tbdata/table/door.txt".
                filePath = path + m_strFileActual.Substring(9) + ".txt";
            }
            // Without bytes from either source the load fails before any header is read, leaving
            // the cleared state empty.
            if(textBytes == null)
    			return false;

            //使用StreamReader按行读取.
            Stream stream = new MemoryStream(textBytes);
            // A default StreamReader detects a byte order mark and otherwise reads UTF-8, so a
            // file written by SaveToFile as UTF-16 with a byte order mark reads back correctly.
            StreamReader sr = new StreamReader(stream);
    		String line;
    		// The first line is stored before the loop, so it is kept even if blank; the loop then
    		// stores each further line until ReadLine returns null.
    		line = sr.ReadLine();
    		oVecLines.Add(line);
            // 从文件读取行，直到文件的末尾 
            while (line != null)
            {
                line = sr.ReadLine();
    			// Blank lines are logged and kept, but skipped as rows.
    			if(line != null && string.IsNullOrEmpty(line.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile, this.oVecLines.Count+1);
                if(line != null) this.oVecLines.Add(line);
            }
            sr.Close();

    		// Column names come from the second line, and their positions, not their order in
    		// keyList, decide which field each cell fills.
    		string[] arrayFirst = this.oVecLines[1].Split('\t');
    		// A count mismatch is only logged, and loading continues with the names actually
    		// present.
    		if(arrayFirst.Length != this.keyList.Count)
    		{
    			LSLog.Log(LSLogTag.GameLogicTag,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
    		}
            // Builds anIndex so that cell i of every data row is handled by the case for the name
            // of header column i.
            for (uint i = 0;  i < arrayFirst.Length;i++ )
    		{
    			string key = arrayFirst[i];
    			if(!this.keyList.Contains(key))
    			{
    				LSLog.Log(LSLogTag.GameLogicTag,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, arrayFirst[i]));
    				// Columns that are not in keyList are kept on load and written back
    				// on save.
    				key = "NODEFINE";
    			}
                if (this.anIndex.ContainsKey((int)i))
                {
                    this.anIndex[(int)i] = key; //一行中所有列对应的字段名称
                }
                else
                {
                    this.anIndex.Add ((int)i, key);
                }
            }

            // Data rows start at index 2. Blank or whitespace-only rows were logged while reading
            // and are skipped here.
            for (uint rowIndex = 2; rowIndex <  this.oVecLines.Count; rowIndex++)
    		{
    			if (string.IsNullOrEmpty(this.oVecLines[(int)rowIndex].Trim()))
    			    continue;
    			String[] array = this.oVecLines[(int)rowIndex].Split('\t');
                StrucCTblDoor stItem = new StrucCTblDoor();
    			for(int arrayIndex = 0;arrayIndex < array.Length;arrayIndex++)
                {
                    string sfield = array[arrayIndex];
                    // Cells past the last header column are dropped. A row with fewer cells than
                    // the header leaves its remaining fields at their defaults.
                    if(arrayIndex > this.anIndex.Count -1)
    				{
    					break;
    				}
    				// Integer columns all follow one pattern. A non-empty cell is parsed with
    				// Int32.TryParse; on failure the 1-based row number (rowIndex + 1) is logged
    				// and the field stays 0, since TryParse writes 0 on failure. An empty cell
    				// sets 0 and records its column position in spaceList for this item.
    				switch (anIndex[arrayIndex])
    				{
    					
    						// StageID is the grouping key. An empty, zero or unparsable value ends
    						// up 0, which makes _AddItem attach the row to the group of the
    						// previous keyed row.
    						case "StageID":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nStageID))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nStageID");
    							}
    						}
    						else
    						{
    							stItem.m_nStageID = 0;
                                // The spaceList entry is created on the first empty numeric cell
                                // of this item and extended by later ones; for example, empty
                                // cells at positions 2 and 9 give the list [2, 9].
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "DoorID":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nDoorID))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nDoorID");
    							}
    						}
    						else
    						{
    							stItem.m_nDoorID = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "TemplateID":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nTemplateID))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nTemplateID");
    							}
    						}
    						else
    						{
    							stItem.m_nTemplateID = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "Description":
    						// Text columns copy the cell verbatim, empty strings included. They
    						// are not recorded in spaceList because an empty string saves back as
    						// an empty cell anyway.
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strDescription = sfield;
    						}
    						break;
    					
    						case "DoorPos":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strDoorPos = sfield;
    						}
    						break;
    					
    						case "CondType":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strCondType = sfield;
    						}
    						break;
    					
    						case "CondParam":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strCondParam = sfield;
    						}
    						break;
    					
    						case "CondDescShow":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strCondDescShow = sfield;
    						}
    						break;
    					
    						case "DestStageID":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nDestStageID))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nDestStageID");
    							}
    						}
    						else
    						{
    							stItem.m_nDestStageID = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "DestPosition":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strDestPosition = sfield;
    						}
    						break;
    					
    						case "GoDir":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strGoDir = sfield;
    						}
    						break;
    					
    						case "Mode":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strMode = sfield;
    						}
    						break;
    					
    						case "IsPositionDoor":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nIsPositionDoor))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nIsPositionDoor");
    							}
    						}
    						else
    						{
    							stItem.m_nIsPositionDoor = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "IsAIDoor":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nIsAIDoor))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nIsAIDoor");
    							}
    						}
    						else
    						{
    							stItem.m_nIsAIDoor = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "IsSecretDoor":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nIsSecretDoor))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nIsSecretDoor");
    							}
    						}
    						else
    						{
    							stItem.m_nIsSecretDoor = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "LeaveType":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nLeaveType))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nLeaveType");
    							}
    						}
    						else
    						{
    							stItem.m_nLeaveType = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "LeaveAction":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nLeaveAction))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nLeaveAction");
    							}
    						}
    						else
    						{
    							stItem.m_nLeaveAction = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "LeaveBornPos":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strLeaveBornPos = sfield;
    						}
    						break;
    					
    						case "LeaveBornEnd":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strLeaveBornEnd = sfield;
    						}
    						break;
    					
    						case "LeaveJumpSpeed":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strLeaveJumpSpeed = sfield;
    						}
    						break;
    					
    						case "LeaveFaceRight":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nLeaveFaceRight))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nLeaveFaceRight");
    							}
    						}
    						else
    						{
    							stItem.m_nLeaveFaceRight = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "LeaveEffect":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strLeaveEffect = sfield;
    						}
    						break;
    					
    						case "EnterType":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nEnterType))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nEnterType");
    							}
    						}
    						else
    						{
    							stItem.m_nEnterType = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "EnterAction":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nEnterAction))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nEnterAction");
    							}
    						}
    						else
    						{
    							stItem.m_nEnterAction = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "EnterBornPos":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strEnterBornPos = sfield;
    						}
    						break;
    					
    						case "EnterBornEnd":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strEnterBornEnd = sfield;
    						}
    						break;
    					
    						case "EnterJumpSpeed":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strEnterJumpSpeed = sfield;
    						}
    						break;
    					
    						case "EnterFaceRight":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nEnterFaceRight))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nEnterFaceRight");
    							}
    						}
    						else
    						{
    							stItem.m_nEnterFaceRight = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "ClientCondType":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nClientCondType))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nClientCondType");
    							}
    						}
    						else
    						{
    							stItem.m_nClientCondType = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "MonsterId":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nMonsterId))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nMonsterId");
    							}
    						}
    						else
    						{
    							stItem.m_nMonsterId = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "RudderValue":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nRudderValue))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nRudderValue");
    							}
    						}
    						else
    						{
    							stItem.m_nRudderValue = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "PlayerCount":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nPlayerCount))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nPlayerCount");
    							}
    						}
    						else
    						{
    							stItem.m_nPlayerCount = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "OpenAni":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strOpenAni = sfield;
    						}
    						break;
    					
    						case "OpenTime":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nOpenTime))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nOpenTime");
    							}
    						}
    						else
    						{
    							stItem.m_nOpenTime = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "OpenType":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nOpenType))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nOpenType");
    							}
    						}
    						else
    						{
    							stItem.m_nOpenType = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "Scale":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strScale = sfield;
    						}
    						break;
    					
    						case "WithinDisShowRemindEffect":
    						if(sfield.Length > 0)
    						{
    							// double.TryParse uses the current culture's number format, and
    							// SaveToFile writes the value back with ToString, which is also
    							// culture-dependent. An empty cell sets 0 and is recorded like the
    							// integer columns.
    							if(!double.TryParse(sfield, out stItem.m_dWithinDisShowRemindEffect))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "dWithinDisShowRemindEffect");
    							}
    						}
    						else
    						{
    							stItem.m_dWithinDisShowRemindEffect = 0.0f;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "VehicleID":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nVehicleID))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nVehicleID");
    							}
    						}
    						else
    						{
    							stItem.m_nVehicleID = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "SceneAnimID":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nSceneAnimID))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nSceneAnimID");
    							}
    						}
    						else
    						{
    							stItem.m_nSceneAnimID = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "ScenarioID":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nScenarioID))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nScenarioID");
    							}
    						}
    						else
    						{
    							stItem.m_nScenarioID = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "EnterDoorAnimProcess":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strEnterDoorAnimProcess = sfield;
    						}
    						break;
    					
    						case "WaitOpenTime":
    						if(sfield.Length > 0)
    						{
    							if(!Int32.TryParse(sfield, out stItem.m_nWaitOpenTime))
    							{
    								if(!string.IsNullOrEmpty(sfield)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, rowIndex+1, "nWaitOpenTime");
    							}
    						}
    						else
    						{
    							stItem.m_nWaitOpenTime = 0;
                                List<int> value;
                                if (spaceList.TryGetValue(stItem, out value))
                                {
                                    value.Add(arrayIndex);
                                }
                                else
                                {
                                    value = new List<int>();
                                    value.Add(arrayIndex);
                                    spaceList.Add(stItem, value);
                                }
    						}
    						break;
    					
    						case "EnterNextAngle":
    						if(arrayIndex < arrayFirst.Length)
    						{
    							stItem.m_strEnterNextAngle = sfield;
    						}
    						break;
    					
    						// The whole split row is stored for the item and SaveToFile picks a
    						// cell by column position, so several unknown columns share this one
    						// array.
    						case "NODEFINE":cellList[stItem] = array;break;
    				
    				}
    			}
    		

                        
    			// Each row is grouped as soon as it is parsed, so a row with StageID 0 joins
    			// whatever group was added last. On failure textBytes is cleared and parsing
    			// stops, so rows after the bad one are never read.
    			if(false == this._AddItem(stItem.m_nStageID, (stItem))) { textBytes = null; return false; }
    		}
    		// The logged line count includes the two header lines and any blank lines.
    		LSLog.Log(LSLogTag.GameLogicTag,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, this.oVecLines.Count, this.keyList.Count));	
            this.textBytes = null;																
    		return true;																		
    	}

    	/// <summary>
    	/// Rebuilds the file from memory: the two stored header lines, then every group's rows with
    	/// their cells in header column order. It does nothing if no file path is known, which is
    	/// the case when no load in this instance has read the file itself.
    	/// </summary>
    	public void SaveToFile()
    	{
    		if(string.IsNullOrEmpty(filePath)) return;
    		sb = new StringBuilder();
    		// The header lines are copied from the last load, so the saved header matches anIndex
    		// position for position.
    		sb.Append(this.oVecLines[0]);
    		sb.AppendLine();
            sb.Append(this.oVecLines[1]);
            sb.AppendLine();

    		// Groups are written in the dictionary's enumeration order and rows within a group in
    		// list order, so a group's first row, which carries the StageID, comes before its
    		// followers.
    		foreach(KeyValuePair<int, List<StrucCTblDoor>> kvp in this.m_hTblDoor)
            {
    			for(int i = 0;i < kvp.Value.Count;i++)
                {
    				StrucCTblDoor stItem = (StrucCTblDoor)kvp.Value[i];
                    List<int> value;
                    // value is read only when isSpace is true, because & binds tighter than && and
                    // the condition below groups as (!(i == 0 && j == 0) & isSpace) &&
                    // value.Contains(j).
                    bool isSpace = spaceList.TryGetValue(stItem, out value);
                    for(int j= 0,len = anIndex.Count;j < len;j ++)
    				{
                        // Positions recorded as empty on load are written empty, except column 0
                        // of a group's first row, which always goes through the switch. Example:
                        // under the header StageID, DoorID, TemplateID, group 5 with row A (DoorID
                        // 1, TemplateID 3) and row B (DoorID 2, empty TemplateID) saves as
                        // "5\t1\t3\r\n" then "\t2\t\r\n".
                        if(!(i == 0 && j == 0) & isSpace && value.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
    					switch (anIndex[j])
    					{
    						
    							// Only the first row of a group writes its StageID. Later rows
    							// write an empty cell, so loading them again puts them back in the
    							// same group through m_nLastKey.
    							case "StageID":if(i == 0) sb.Append(stItem.m_nStageID.ToString());else  sb.Append("");break;
    						
    							case "DoorID":sb.Append(stItem.m_nDoorID.ToString());break;
    						
    							case "TemplateID":sb.Append(stItem.m_nTemplateID.ToString());break;
    						
    							case "Description":sb.Append(stItem.m_strDescription.ToString());break;
    						
    							case "DoorPos":sb.Append(stItem.m_strDoorPos.ToString());break;
    						
    							case "CondType":sb.Append(stItem.m_strCondType.ToString());break;
    						
    							case "CondParam":sb.Append(stItem.m_strCondParam.ToString());break;
    						
    							case "CondDescShow":sb.Append(stItem.m_strCondDescShow.ToString());break;
    						
    							case "DestStageID":sb.Append(stItem.m_nDestStageID.ToString());break;
    						
    							case "DestPosition":sb.Append(stItem.m_strDestPosition.ToString());break;
    						
    							case "GoDir":sb.Append(stItem.m_strGoDir.ToString());break;
    						
    							case "Mode":sb.Append(stItem.m_strMode.ToString());break;
    						
    							case "IsPositionDoor":sb.Append(stItem.m_nIsPositionDoor.ToString());break;
    						
    							case "IsAIDoor":sb.Append(stItem.m_nIsAIDoor.ToString());break;
    						
    							case "IsSecretDoor":sb.Append(stItem.m_nIsSecretDoor.ToString());break;
    						
    							case "LeaveType":sb.Append(stItem.m_nLeaveType.ToString());break;
    						
    							case "LeaveAction":sb.Append(stItem.m_nLeaveAction.ToString());break;
    						
    							case "LeaveBornPos":sb.Append(stItem.m_strLeaveBornPos.ToString());break;
    						
    							case "LeaveBornEnd":sb.Append(stItem.m_strLeaveBornEnd.ToString());break;
    						
    							case "LeaveJumpSpeed":sb.Append(stItem.m_strLeaveJumpSpeed.ToString());break;
    						
    							case "LeaveFaceRight":sb.Append(stItem.m_nLeaveFaceRight.ToString());break;
    						
    							case "LeaveEffect":sb.Append(stItem.m_strLeaveEffect.ToString());break;
    						
    							case "EnterType":sb.Append(stItem.m_nEnterType.ToString());break;
    						
    							case "EnterAction":sb.Append(stItem.m_nEnterAction.ToString());break;
    						
    							case "EnterBornPos":sb.Append(stItem.m_strEnterBornPos.ToString());break;
    						
    							case "EnterBornEnd":sb.Append(stItem.m_strEnterBornEnd.ToString());break;
    						
    							case "EnterJumpSpeed":sb.Append(stItem.m_strEnterJumpSpeed.ToString());break;
    						
    							case "EnterFaceRight":sb.Append(stItem.m_nEnterFaceRight.ToString());break;
    						
    							case "ClientCondType":sb.Append(stItem.m_nClientCondType.ToString());break;
    						
    							case "MonsterId":sb.Append(stItem.m_nMonsterId.ToString());break;
    						
    							case "RudderValue":sb.Append(stItem.m_nRudderValue.ToString());break;
    						
    							case "PlayerCount":sb.Append(stItem.m_nPlayerCount.ToString());break;
    						
    							case "OpenAni":sb.Append(stItem.m_strOpenAni.ToString());break;
    						
    							case "OpenTime":sb.Append(stItem.m_nOpenTime.ToString());break;
    						
    							case "OpenType":sb.Append(stItem.m_nOpenType.ToString());break;
    						
    							case "Scale":sb.Append(stItem.m_strScale.ToString());break;
    						
    							case "WithinDisShowRemindEffect":sb.Append(stItem.m_dWithinDisShowRemindEffect.ToString());break;
    						
    							case "VehicleID":sb.Append(stItem.m_nVehicleID.ToString());break;
    						
    							case "SceneAnimID":sb.Append(stItem.m_nSceneAnimID.ToString());break;
    						
    							case "ScenarioID":sb.Append(stItem.m_nScenarioID.ToString());break;
    						
    							case "EnterDoorAnimProcess":sb.Append(stItem.m_strEnterDoorAnimProcess.ToString());break;
    						
    							case "WaitOpenTime":sb.Append(stItem.m_nWaitOpenTime.ToString());break;
    						
    							case "EnterNextAngle":sb.Append(stItem.m_strEnterNextAngle.ToString());break;
    						
    							// Unknown columns have their loaded cells kept in cellList, so their contents
    							// are written back on save.
    							case "NODEFINE":
    								// Writes the cell loaded from this row at the same position,
    								// if the stored row reached that far; otherwise the cell is
    								// left empty.
    								string[] cells;
    								if (cellList.TryGetValue(stItem, out cells) && j < cells.Length) sb.Append(cells[j]);
    								break;
    					
    					}
                        }
    					// Tabs go between cells and "\r\n" after the last, giving one line per row
    					// with anIndex.Count cells.
    					if(j<anIndex.Count - 1) sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
    				}
                    
                }
            }
            

            // Clears attributes such as read-only so the overwrite can succeed. Skipped when the
            // file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            // Overwrites the whole file, since append is false, and writes it as UTF-16
            // little-endian with a byte order mark, which is what Encoding.Unicode produces.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);

            sw.Close();

            sw.Dispose();

    	}
    
    	#endregion

        #region Index
        /// <summary>
        /// Returns the stored list itself, so callers that add or remove items change the table. It
        /// returns null for an unknown StageID.
        /// </summary>
        public List<StrucCTblDoor> Get(int nStageID)
        {
    		if (m_hTblDoor.ContainsKey(nStageID))
    			return m_hTblDoor[nStageID];
    		else
    			return null;
        }

    	/// <summary>
    	/// Adds one row under its StageID, and a nonzero ID must be new: rows keyed 5, 7, 5 fail on
    	/// the third. A zero ID means the row belongs to the same group as the previous keyed row.
    	/// The row's m_nStageID is set to m_nLastKey and the row is appended, and if no keyed row
    	/// came before, the load fails.
    	/// </summary>
    	public bool _AddItem(int nStageID, StrucCTblDoor poItem)
    	{
    		if(nStageID == 0)
    		{
    			// After a keyed row has been added in this load, m_nLastKey names the group that
    			// row created.
    			nStageID = m_nLastKey;
    			if(nStageID == 0)
    			{
    				LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
    				return false;
    			}
    			// Writing the ID back means the in-memory item carries its group's StageID even
    			// though its own cell was blank.
    			poItem.m_nStageID = nStageID;
    			Get(nStageID).Add(poItem);
    			return true;		
    		}
    	
    		if(Get(nStageID) != null)
    		{
    			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nStageID:{1} is repeated!", m_strFile, nStageID));
    			return false;		
    		}
    		
    		List<StrucCTblDoor>  oVecData = new List<StrucCTblDoor> ();
    		
    		oVecData.Add (poItem);

    		m_hTblDoor.Add (nStageID, oVecData);
    		
            // Only a row that opens a new group updates m_nLastKey; follower rows leave it
            // unchanged.
            m_nLastKey = nStageID;
            return true;		
    	} 
    
        #endregion

    	#region MemberList
    		/// <summary>
    		/// Resource name used for loading. Any "$area$" in it is replaced by the area argument
    		/// before use; the value shown contains none, so it is used unchanged.
    		/// </summary>
    		public static string m_strFile = "gamedata/tbdata/table/door";
    		/// <summary>
    		/// Static, so it is shared by every CTblDoor instance. It is reset at the start of
    		/// LoadFromFile.
    		/// </summary>
    		public static int m_nLastKey = 0 ;
        #endregion

    }

}
