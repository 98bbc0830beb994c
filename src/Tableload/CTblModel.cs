/*
 * Loads a tab-separated model table into StrucCTblModel rows keyed by ModelID, and can write the
 * loaded table back to disk. The bytes come either from the asynchronous callback of
 * PreLoadFileBundle or from LoadTableTxt inside LoadFromFile. The first line holds column
 * descriptions and the second holds column names, which are matched against keyList to build
 * anIndex; every later non-blank line is parsed cell by cell according to its column's name. While
 * loading, the class records which numeric cells were empty (spaceList) and the raw cells of rows
 * that have unknown columns (cellList), and SaveToFile uses both, together with the two header
 * lines, to rebuild the text. Get and _AddItem provide lookup and the duplicate check, and a
 * repeated ModelID ends the load.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
/// <summary>
/// Holds one loaded model table: the rows by ModelID, plus the column map and blank-cell
/// bookkeeping that SaveToFile needs to rebuild the text. An instance keeps the state of its last
/// load, and each LoadFromFile resets it.
/// </summary>
public class CTblModel
{
    /// <summary>
    /// Table path without extension. Besides building the load path, it is the name printed in
    /// every log message and the value handed to the PreLoadFileBundle callback; it is public
    /// static, so changing it affects every instance.
    /// </summary>
    public static string m_strFile = "gamedata/tbdata/table/model";
    /// <summary>
    /// Parsed rows keyed by ModelID. _AddItem is the only method here that adds to it, and an ID
    /// appears at most once because a repeat ends the load.
    /// </summary>
    public Dictionary<int, StrucCTblModel> m_hTblModel = new Dictionary<int, StrucCTblModel>();
    /// <summary>
    /// Every raw line read on the last load, including the description line at index 0, the
    /// column-name line at index 1 and any blank lines, so an index here plus one is the 1-based
    /// file row. SaveToFile copies indexes 0 and 1 back verbatim, so it needs a completed load
    /// first.
    /// </summary>
    List<string> oVecLines;

    /// <summary>
    /// Maps each column position of the name line to its header name, or to NODEFINE when the name
    /// is not in keyList; the row parser and SaveToFile both switch on these names, so a cell's
    /// meaning is decided by its position.
    /// </summary>
    private Dictionary<int, string> anIndex = new Dictionary<int, string>();
    /// <summary>
    /// For each row object, the positions of its numeric columns whose cells were empty. Load
    /// stores 0 in such a field, and SaveToFile checks this list to write the cell empty again
    /// instead of "0".
    /// </summary>
    private Dictionary<StrucCTblModel, List<int>> spaceList = new Dictionary<StrucCTblModel,List<int>>();
    /// <summary>
    /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
    /// </summary>
    private Dictionary<StrucCTblModel, string[]> cellList = new Dictionary<StrucCTblModel, string[]>();
    /// <summary>
    /// Target file of SaveToFile, set only when LoadFromFile reads the table itself through
    /// LoadTableTxt rather than from preloaded bytes.
    /// </summary>
    private string filePath=null;

    /// <summary>
    /// Column names this code knows. A header name missing here becomes NODEFINE, and a header
    /// count that differs from this count is only logged; parsing follows the header names, not the
    /// order of this list.
    /// </summary>
    public List<string> keyList = new List<string>()
    {
		"ModelID",
		"Name",
		"Remark",
		"Description",
		"ModelName",
		"SkillMap",
		"SkillFile",
		"SkillActingFile",
		"ActFile",
		"BeHitFile",
		"SkillBehitActingFile",
		"ModelAni",
		"BossAni",
		"BoxName",
		"BoxSize",
		"Shadow",
		"ShadowScale",
		"AvatarType",
		"ReverseBone",
		"MainAssetID",
		"ChestHeight",
		"RealModelID",
		"TextureAssetID",
		"ShadowTextureAssetID",
		"IMLTextureAssetID",
		"SpecularTextureAssetID",
		"FaceTextureAssetID",
		"FaceShadowTextureAssetID",
		"FaceIMLTextureAssetID",
		"FaceSpecularTextureAssetID",
		"ModelPoint",
		"SecondModelPoint",
		"AssistPointName",
		"BasicWeaponPoint",
		"RoleMat",
		"StandUpProtect",
		"LayProtect",
		"GroundProtect",
		"NeedGhost",
		"BeHitNeedChangeFace",
		"SwopSoundID",
		"SwopAudioID",
		"SwopEffectID",
		"SwopSkillID",
		"HurtedSoundID",
		"HurtedVoice",
		"DeathEffectType",
		"DeathSoundID",
		"DeathAudioID",
		"DeathEffID",
		"DropOnGroundSoundID",
		"CharactHead",
		"CharactUniteSkillPic",
		"LiedownTime",
		"icon",
		"Throwhand",
		"BaseWalkSpeedX",
		"BaseWalkSpeedZ",
		"WalkSpeedX",
		"WalkSpeedZ",
		"JumpStartingSpeed",
		"JumpDownSpeed",
		"PreJumpSpeedValue",
		"PreJumpRunSpeedValue",
		"JumpStayAir",
		"GravityScaleUp",
		"GravityScaleDown",
		"AddProtectTime",
		"MaxMana",
		"Fashion",
		"DefaultFashion",
		"ModelPoint_High",
		"ModelName_High",
		"DefaultFashion_High",
		"AvatarType_High",
		"MainAssetID_High",
		"TextureAssetID_High",
		"ShadowTextureAssetID_High",
		"IMLTextureAssetID_High",
		"SpecularTextureAssetID_High",
		"FaceTextureAssetID_High",
		"FaceShadowTextureAssetID_High",
		"FaceIMLTextureAssetID_High",
		"FaceSpecularTextureAssetID_High",
		"RealModelID_High",
		"IsSplitModel",
    };
    
	/// <summary>
	/// Holds the text built by the most recent SaveToFile and is replaced on each save.
	/// </summary>
	public StringBuilder sb;

    /// <summary>
    /// Bytes waiting to be parsed. PreLoadFileBundle sets them, LoadFromFile consumes them, and a
    /// load that succeeds or stops on a repeated ModelID clears them.
    /// </summary>
    byte[] textBytes;
	/// <summary>
	/// Starts an asynchronous bundle load and keeps the bytes for the next LoadFromFile call.
	/// LoadFromFile must run after the callback fires to use them; if it runs earlier it reads the
	/// table itself, and bytes that arrive later are consumed by the following LoadFromFile
	/// instead.
	/// </summary>
	public void PreLoadFileBundle(string path="",string area = "land",System.Action<string> callback = null)
	{
		// Any $area$ token in the path is replaced by the area name; the initial m_strFile has no
		// such token, so with it the path stays "gamedata/tbdata/table/model".
		string fileUrl = m_strFile.Replace ("$area$", area);
		tablemgr.Instance.tableHelper.LoadBundleFileAsync (fileUrl, (bytes) => {
			textBytes=bytes;
			// The callback receives m_strFile, not the path after replacement, and runs only after
			// textBytes has been set.
			if(callback != null) callback(m_strFile);
		});
	}

    /// <summary>
    /// Parses the table into m_hTblModel and returns true on success, or false when no bytes can be
    /// obtained or a ModelID repeats. Malformed numeric cells don't fail the load: they are logged
    /// and left at the parse result 0.
    /// </summary>
    public bool LoadFromFile(string path="",string area = "land")
    {
		// Rows, anIndex and blank-cell records are reset, so a reload never mixes with the previous
		// table.
		m_hTblModel.Clear();
		anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
        // A new list rather than Clear, so the lines of a former load are dropped along with it.
        oVecLines = new List<string>();
		string fileUrl = m_strFile.Replace ("$area$", area);
		// Preloaded bytes take precedence; only without them does the table come from
		// LoadTableTxt, and only then is filePath set.
		if (textBytes == null) {
			textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileUrl);
            // Substring(9) drops the first nine characters of the path, which with the initial
            // m_strFile are "gamedata/"; so path "res/" gives filePath
            // "res/tbdata/table/model.txt".
            filePath = path+fileUrl.Substring(9) + ".txt";
		}

        if (textBytes == null)
            return false;

        // A StreamReader on this stream detects a byte-order mark and otherwise reads UTF-8.
        Stream stream = new MemoryStream(textBytes);
        //读取文件
        StreamReader sr = new StreamReader(stream);

        //读取第一行
        string strLine = sr.ReadLine();
        oVecLines.Add(strLine);

        // Reading stops at the first null from ReadLine, the end of the data, and every non-null
        // line, blank or not, is kept in file order.
        while (strLine != null)
        {
            strLine = sr.ReadLine();
			// Blank or whitespace-only lines are logged with their 1-based row number and are
			// still kept, but skipped as rows.
			if(strLine!=null && string.IsNullOrEmpty(strLine.Trim()))
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile,oVecLines.Count+1);
            if(strLine!=null)
                oVecLines.Add(strLine);
        }

        // Closing the reader also closes the memory stream beneath it.
        sr.Close();
      
        // The second line holds the column names, so the data needs at least two lines; with
        // fewer, the list indexer throws ArgumentOutOfRangeException.
        string[] keys = oVecLines[1].Split('\t');

        //列表字段与文件列表不同步，代码与数据不匹配
        if (keys.Length != keyList.Count)
        {
            // This is only a log entry: the load goes on, because each column below is matched by
            // its name.
            LSLog.Log(LSLogTag.Client, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));       
        }

        // Builds anIndex over every header position, so afterwards anIndex.Count equals
        // keys.Length; the string cases below test keys.Length > i, which therefore holds for
        // every cell that reaches the switch.
        for (uint index = 0; index < keys.Length; index++)
        {
            string strKey = keys[index];
            // Contains compares exactly and is case-sensitive, so a header "modelid" becomes
            // NODEFINE rather than ModelID.
            if (!keyList.Contains(strKey))
            {
                LSLog.Log(LSLogTag.Client, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keys[index]));
                // The unknown column keeps its position under the name NODEFINE, so its cells are
                // carried through to the save unchanged.
                strKey = "NODEFINE";
            }

            // anIndex is cleared at the start of each load.
            if (anIndex.ContainsKey((int)index))
            {
                anIndex[(int)index] = strKey;
            }
            else 
            {
                anIndex.Add((int)index, strKey);
            }
        }

        // Data starts at index 2, after the description and name lines; line+1 in the error logs
        // is the 1-based file row, because blank lines were kept in oVecLines.
        for (uint line = 2; line < oVecLines.Count; line++)
        {
            // Whitespace-only lines make no row, so they never reach _AddItem and SaveToFile does
            // not write them back.
            if (string.IsNullOrEmpty(oVecLines[(int)line].Trim()))
                continue;
            // A row may have fewer cells than there are headers; the loop visits only the cells
            // present, so the remaining fields keep whatever the new StrucCTblModel holds.
            string[] vecStr = oVecLines[(int)line].Split('\t');
            StrucCTblModel poItem = new StrucCTblModel();

            //初始化每一列的 hasValue
            for (int i=0; i < vecStr.Length; ++i)
            {
                string value = vecStr[i];
                // Cells past the last header are dropped here, so SaveToFile never writes them.
                if (i > anIndex.Count - 1)
                    continue;
                // Each case handles one known column: text columns take the cell verbatim, while
                // numeric columns parse the cell and record empty cells in spaceList.
                switch(anIndex[i])
                {
				case "ModelID":
					if(value.Length>0){
						// int.TryParse writes straight into the field and sets it to 0 on failure;
						// for example "12a" logs an error and stores 0, the row is still added,
						// and a later save writes "0" because the cell was not empty.
						if( !int.TryParse(value,out  poItem.m_nModelID) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "nModelID"); 
						}
					}
					else{
						// An empty ModelID becomes 0, so two rows with empty IDs, or one empty and
						// one "0", collide as a repeat in _AddItem and end the load.
						poItem.m_nModelID = 0;

						// Gets or creates this row's list of empty numeric columns; the list is
						// created on the row's first empty numeric cell, so a row with none gets
						// no spaceList entry.
						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "Name":
					if( keys.Length > i ){
						// Text cells are stored exactly as read, surrounding spaces included, and
						// are written back unchanged through ToString.
						poItem.m_strName = value;
					}
	                break;

				case "Remark":
					if( keys.Length > i ){
						poItem.m_strRemark = value;
					}
	                break;

				case "Description":
					if( keys.Length > i ){
						poItem.m_strDescription = value;
					}
	                break;

				case "ModelName":
					if( keys.Length > i ){
						poItem.m_strModelName = value;
					}
	                break;

				case "SkillMap":
					if( keys.Length > i ){
						poItem.m_strSkillMap = value;
					}
	                break;

				case "SkillFile":
					if( keys.Length > i ){
						poItem.m_strSkillFile = value;
					}
	                break;

				case "SkillActingFile":
					if( keys.Length > i ){
						poItem.m_strSkillActingFile = value;
					}
	                break;

				case "ActFile":
					if( keys.Length > i ){
						poItem.m_strActFile = value;
					}
	                break;

				case "BeHitFile":
					if( keys.Length > i ){
						poItem.m_strBeHitFile = value;
					}
	                break;

				case "SkillBehitActingFile":
					if( keys.Length > i ){
						poItem.m_strSkillBehitActingFile = value;
					}
	                break;

				case "ModelAni":
					if( keys.Length > i ){
						poItem.m_strModelAni = value;
					}
	                break;

				case "BossAni":
					if( keys.Length > i ){
						poItem.m_strBossAni = value;
					}
	                break;

				case "BoxName":
					if( keys.Length > i ){
						poItem.m_strBoxName = value;
					}
	                break;

				case "BoxSize":
					if( keys.Length > i ){
						poItem.m_strBoxSize = value;
					}
	                break;

				case "Shadow":
					if( keys.Length > i ){
						poItem.m_strShadow = value;
					}
	                break;

				case "ShadowScale":
					if( keys.Length > i ){
						poItem.m_strShadowScale = value;
					}
	                break;

				case "AvatarType":
					if(value.Length>0){
						// AvatarType must be an integer: "7.5" fails int.TryParse, is logged, and
						// is stored and later saved as "0".
						if( !int.TryParse(value,out  poItem.m_nAvatarType) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "nAvatarType"); 
						}
					}
					else{
						poItem.m_nAvatarType = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "ReverseBone":
					if( keys.Length > i ){
						poItem.m_strReverseBone = value;
					}
	                break;

				case "MainAssetID":
					if( keys.Length > i ){
						poItem.m_strMainAssetID = value;
					}
	                break;

				case "ChestHeight":
					if(value.Length>0){
						// int.TryParse with its default styles accepts surrounding spaces and a
						// sign, so " +12 " is stored as 12 and saved as "12"; the exact text is
						// not kept.
						if( !int.TryParse(value,out  poItem.m_nChestHeight) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "nChestHeight"); 
						}
					}
					else{
						poItem.m_nChestHeight = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "RealModelID":
					if( keys.Length > i ){
						poItem.m_strRealModelID = value;
					}
	                break;

				case "TextureAssetID":
					if( keys.Length > i ){
						poItem.m_strTextureAssetID = value;
					}
	                break;

				case "ShadowTextureAssetID":
					if( keys.Length > i ){
						poItem.m_strShadowTextureAssetID = value;
					}
	                break;

				case "IMLTextureAssetID":
					if( keys.Length > i ){
						poItem.m_strIMLTextureAssetID = value;
					}
	                break;

				case "SpecularTextureAssetID":
					if( keys.Length > i ){
						poItem.m_strSpecularTextureAssetID = value;
					}
	                break;

				case "FaceTextureAssetID":
					if( keys.Length > i ){
						poItem.m_strFaceTextureAssetID = value;
					}
	                break;

				case "FaceShadowTextureAssetID":
					if( keys.Length > i ){
						poItem.m_strFaceShadowTextureAssetID = value;
					}
	                break;

				case "FaceIMLTextureAssetID":
					if( keys.Length > i ){
						poItem.m_strFaceIMLTextureAssetID = value;
					}
	                break;

				case "FaceSpecularTextureAssetID":
					if( keys.Length > i ){
						poItem.m_strFaceSpecularTextureAssetID = value;
					}
	                break;

				case "ModelPoint":
					if( keys.Length > i ){
						poItem.m_strModelPoint = value;
					}
	                break;

				case "SecondModelPoint":
					if( keys.Length > i ){
						poItem.m_strSecondModelPoint = value;
					}
	                break;

				case "AssistPointName":
					if( keys.Length > i ){
						poItem.m_strAssistPointName = value;
					}
	                break;

				case "BasicWeaponPoint":
					if( keys.Length > i ){
						poItem.m_strBasicWeaponPoint = value;
					}
	                break;

				case "RoleMat":
					if( keys.Length > i ){
						poItem.m_strRoleMat = value;
					}
	                break;

				case "StandUpProtect":
					if( keys.Length > i ){
						poItem.m_strStandUpProtect = value;
					}
	                break;

				case "LayProtect":
					if( keys.Length > i ){
						poItem.m_strLayProtect = value;
					}
	                break;

				case "GroundProtect":
					if( keys.Length > i ){
						poItem.m_strGroundProtect = value;
					}
	                break;

				case "NeedGhost":
					if( keys.Length > i ){
						poItem.m_strNeedGhost = value;
					}
	                break;

				case "BeHitNeedChangeFace":
					if( keys.Length > i ){
						poItem.m_strBeHitNeedChangeFace = value;
					}
	                break;

				case "SwopSoundID":
					if( keys.Length > i ){
						poItem.m_strSwopSoundID = value;
					}
	                break;

				case "SwopAudioID":
					if( keys.Length > i ){
						poItem.m_strSwopAudioID = value;
					}
	                break;

				case "SwopEffectID":
					if( keys.Length > i ){
						poItem.m_strSwopEffectID = value;
					}
	                break;

				case "SwopSkillID":
					if(value.Length>0){
						if( !int.TryParse(value,out  poItem.m_nSwopSkillID) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "nSwopSkillID"); 
						}
					}
					else{
						poItem.m_nSwopSkillID = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "HurtedSoundID":
					if( keys.Length > i ){
						poItem.m_strHurtedSoundID = value;
					}
	                break;

				case "HurtedVoice":
					if( keys.Length > i ){
						poItem.m_strHurtedVoice = value;
					}
	                break;

				case "DeathEffectType":
					if(value.Length>0){
						if( !int.TryParse(value,out  poItem.m_nDeathEffectType) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "nDeathEffectType"); 
						}
					}
					else{
						poItem.m_nDeathEffectType = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "DeathSoundID":
					if( keys.Length > i ){
						poItem.m_strDeathSoundID = value;
					}
	                break;

				case "DeathAudioID":
					if( keys.Length > i ){
						poItem.m_strDeathAudioID = value;
					}
	                break;

				case "DeathEffID":
					if( keys.Length > i ){
						poItem.m_strDeathEffID = value;
					}
	                break;

				case "DropOnGroundSoundID":
					if( keys.Length > i ){
						poItem.m_strDropOnGroundSoundID = value;
					}
	                break;

				case "CharactHead":
					if( keys.Length > i ){
						poItem.m_strCharactHead = value;
					}
	                break;

				case "CharactUniteSkillPic":
					if( keys.Length > i ){
						poItem.m_strCharactUniteSkillPic = value;
					}
	                break;

				case "LiedownTime":
					if(value.Length>0){
						if( !int.TryParse(value,out  poItem.m_nLiedownTime) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "nLiedownTime"); 
						}
					}
					else{
						poItem.m_nLiedownTime = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "icon":
					if( keys.Length > i ){
						poItem.m_stricon = value;
					}
	                break;

				case "Throwhand":
					if( keys.Length > i ){
						poItem.m_strThrowhand = value;
					}
	                break;

				case "BaseWalkSpeedX":
					if(value.Length>0){
						// double.TryParse here and ToString in SaveToFile both use the current
						// culture, so the decimal separator follows the machine; with "." as the
						// separator, "1.50" loads as 1.5 and is saved as "1.5".
						if( !double.TryParse(value,out  poItem.m_dBaseWalkSpeedX) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "dBaseWalkSpeedX"); 
						}
					}
					else{
						poItem.m_dBaseWalkSpeedX = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "BaseWalkSpeedZ":
					if(value.Length>0){
						if( !double.TryParse(value,out  poItem.m_dBaseWalkSpeedZ) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "dBaseWalkSpeedZ"); 
						}
					}
					else{
						poItem.m_dBaseWalkSpeedZ = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "WalkSpeedX":
					if(value.Length>0){
						if( !double.TryParse(value,out  poItem.m_dWalkSpeedX) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "dWalkSpeedX"); 
						}
					}
					else{
						poItem.m_dWalkSpeedX = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "WalkSpeedZ":
					if(value.Length>0){
						if( !double.TryParse(value,out  poItem.m_dWalkSpeedZ) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "dWalkSpeedZ"); 
						}
					}
					else{
						poItem.m_dWalkSpeedZ = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "JumpStartingSpeed":
					if(value.Length>0){
						if( !double.TryParse(value,out  poItem.m_dJumpStartingSpeed) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "dJumpStartingSpeed"); 
						}
					}
					else{
						poItem.m_dJumpStartingSpeed = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "JumpDownSpeed":
					if(value.Length>0){
						if( !double.TryParse(value,out  poItem.m_dJumpDownSpeed) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "dJumpDownSpeed"); 
						}
					}
					else{
						poItem.m_dJumpDownSpeed = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "PreJumpSpeedValue":
					if(value.Length>0){
						if( !double.TryParse(value,out  poItem.m_dPreJumpSpeedValue) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "dPreJumpSpeedValue"); 
						}
					}
					else{
						poItem.m_dPreJumpSpeedValue = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "PreJumpRunSpeedValue":
					if(value.Length>0){
						if( !double.TryParse(value,out  poItem.m_dPreJumpRunSpeedValue) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "dPreJumpRunSpeedValue"); 
						}
					}
					else{
						poItem.m_dPreJumpRunSpeedValue = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "JumpStayAir":
					if(value.Length>0){
						if( !double.TryParse(value,out  poItem.m_dJumpStayAir) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "dJumpStayAir"); 
						}
					}
					else{
						poItem.m_dJumpStayAir = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "GravityScaleUp":
					if(value.Length>0){
						if( !double.TryParse(value,out  poItem.m_dGravityScaleUp) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "dGravityScaleUp"); 
						}
					}
					else{
						poItem.m_dGravityScaleUp = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "GravityScaleDown":
					if(value.Length>0){
						if( !double.TryParse(value,out  poItem.m_dGravityScaleDown) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "dGravityScaleDown"); 
						}
					}
					else{
						poItem.m_dGravityScaleDown = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "AddProtectTime":
					if(value.Length>0){
						if( !int.TryParse(value,out  poItem.m_nAddProtectTime) ){
							// A value outside the int range, such as "3000000000", fails
							// int.TryParse, is logged, and is stored as 0.
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "nAddProtectTime"); 
						}
					}
					else{
						poItem.m_nAddProtectTime = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "MaxMana":
					if(value.Length>0){
						if( !int.TryParse(value,out  poItem.m_nMaxMana) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "nMaxMana"); 
						}
					}
					else{
						poItem.m_nMaxMana = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "Fashion":
					if( keys.Length > i ){
						poItem.m_strFashion = value;
					}
	                break;

				case "DefaultFashion":
					if(value.Length>0){
						if( !int.TryParse(value,out  poItem.m_nDefaultFashion) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "nDefaultFashion"); 
						}
					}
					else{
						poItem.m_nDefaultFashion = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "ModelPoint_High":
					if( keys.Length > i ){
						poItem.m_strModelPoint_High = value;
					}
	                break;

				case "ModelName_High":
					if( keys.Length > i ){
						poItem.m_strModelName_High = value;
					}
	                break;

				case "DefaultFashion_High":
					if(value.Length>0){
						if( !int.TryParse(value,out  poItem.m_nDefaultFashion_High) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "nDefaultFashion_High"); 
						}
					}
					else{
						poItem.m_nDefaultFashion_High = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "AvatarType_High":
					if(value.Length>0){
						if( !int.TryParse(value,out  poItem.m_nAvatarType_High) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "nAvatarType_High"); 
						}
					}
					else{
						poItem.m_nAvatarType_High = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

				case "MainAssetID_High":
					if( keys.Length > i ){
						poItem.m_strMainAssetID_High = value;
					}
	                break;

				case "TextureAssetID_High":
					if( keys.Length > i ){
						poItem.m_strTextureAssetID_High = value;
					}
	                break;

				case "ShadowTextureAssetID_High":
					if( keys.Length > i ){
						poItem.m_strShadowTextureAssetID_High = value;
					}
	                break;

				case "IMLTextureAssetID_High":
					if( keys.Length > i ){
						poItem.m_strIMLTextureAssetID_High = value;
					}
	                break;

				case "SpecularTextureAssetID_High":
					if( keys.Length > i ){
						poItem.m_strSpecularTextureAssetID_High = value;
					}
	                break;

				case "FaceTextureAssetID_High":
					if( keys.Length > i ){
						poItem.m_strFaceTextureAssetID_High = value;
					}
	                break;

				case "FaceShadowTextureAssetID_High":
					if( keys.Length > i ){
						poItem.m_strFaceShadowTextureAssetID_High = value;
					}
	                break;

				case "FaceIMLTextureAssetID_High":
					if( keys.Length > i ){
						poItem.m_strFaceIMLTextureAssetID_High = value;
					}
	                break;

				case "FaceSpecularTextureAssetID_High":
					if( keys.Length > i ){
						poItem.m_strFaceSpecularTextureAssetID_High = value;
					}
	                break;

				case "RealModelID_High":
					if( keys.Length > i ){
						poItem.m_strRealModelID_High = value;
					}
	                break;

				case "IsSplitModel":
					if(value.Length>0){
						// Any integer is accepted here; the loader does not restrict the value to
						// 0 and 1.
						if( !int.TryParse(value,out  poItem.m_nIsSplitModel) ){
							if(! string.IsNullOrEmpty(value)) 	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,line+1, "nIsSplitModel"); 
						}
					}
					else{
						poItem.m_nIsSplitModel = 0;

						List<int> hasValueList;
						if(spaceList.TryGetValue(poItem,out hasValueList)){
							hasValueList.Add(i);
						}
						else{
							hasValueList = new List<int>();
							hasValueList.Add(i);
							spaceList.Add(poItem,hasValueList);
						}
					}
	                break;

                // Columns the code doesn't know keep their cells on load and write them back on save.
                case "NODEFINE":
                    // The whole row's cell array is stored once per row, and each further NODEFINE
                    // column in the same row stores the same array again; SaveToFile then picks
                    // each such cell by its position.
                    cellList[poItem] = vecStr;
                    break;
                }
            }

            // The row is added only after all its cells are parsed, keyed by the ModelID parsed
            // above.
            if (!_AddItem(poItem.m_nModelID, poItem))
            {
                // On a repeated ModelID the bytes are dropped and false is returned, but rows
                // added before the repeat stay in m_hTblModel, and the rest of the file is not
                // parsed.
                textBytes = null;
                return false;
            }
        }
        // The line count includes both header lines and any blank lines, and the column count is
        // that of keyList, not of the file.
        LSLog.Log(LSLogTag.Client, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        // Clearing the bytes makes the next LoadFromFile fetch data anew instead of reparsing
        // these.
        textBytes = null;
        return true;
    }

	/// <summary>
	/// Writes the loaded rows back to the file they came from. It does nothing when the table was
	/// loaded from preloaded bytes, because filePath is then empty. Cells recorded as empty on load
	/// are written empty, cells of columns not in keyList are written back as loaded, and every other
	/// cell is written from the current field values.
	/// </summary>
	public void SaveToFile()
	{
		// The rest of the method relies on a completed load: it reuses oVecLines, anIndex and both
		// bookkeeping maps from that load.
		if (string.IsNullOrEmpty(filePath))
			return;
		
		sb = new StringBuilder ();

        //字段说明
		sb.Append(oVecLines[0]);
		// AppendLine ends the header lines with Environment.NewLine, whereas the data rows below
		// end with an explicit "\r\n".
		sb.AppendLine ();

		//字段名称
		sb.Append(oVecLines[1]);
		sb.AppendLine ();

		// Rows are written in the enumeration order of m_hTblModel, not by re-reading the original
		// line order. Blank lines are skipped on load, so they are not written back.
		foreach (KeyValuePair<int,StrucCTblModel> kv in m_hTblModel) {
			StrucCTblModel poItem = kv.Value;

			List<int> hasValueList = null;

			// A row with no empty numeric cells has no entry, so hasValue is false and
			// hasValueList stays null; the check below tests hasValue first so the null list is
			// never touched.
			bool hasValue = spaceList.TryGetValue(poItem,out hasValueList);

			// Every row is written with exactly the header's column count, whatever number of
			// cells its loaded line had.
			for (int column=0, len=anIndex.Count; column < len; ++column) {
                // A cell recorded as empty is written empty whatever the field holds now, so a
                // value assigned after the load to such a column is not saved.
                if (hasValue && hasValueList.Contains(column))
                {
                    sb.Append("");
                }
                else 
                {
                    // This switch mirrors the one in LoadFromFile. A name added to keyList without
                    // a case in both switches loads into no field and is saved as an empty cell.
                    switch(anIndex[column])
                    {
                    // ModelID is written from the int field, so an ID loaded as "007" is saved as
                    // "7".
                    case "ModelID":
                        sb.Append(poItem.m_nModelID.ToString());
                        break;
                    case "Name":
                        // Text values are written without quoting, so a tab inside a value would
                        // split into two cells on the next load.
                        sb.Append(poItem.m_strName.ToString());
                        break;
                    case "Remark":
                        sb.Append(poItem.m_strRemark.ToString());
                        break;
                    case "Description":
                        sb.Append(poItem.m_strDescription.ToString());
                        break;
                    case "ModelName":
                        sb.Append(poItem.m_strModelName.ToString());
                        break;
                    case "SkillMap":
                        sb.Append(poItem.m_strSkillMap.ToString());
                        break;
                    case "SkillFile":
                        sb.Append(poItem.m_strSkillFile.ToString());
                        break;
                    case "SkillActingFile":
                        sb.Append(poItem.m_strSkillActingFile.ToString());
                        break;
                    case "ActFile":
                        sb.Append(poItem.m_strActFile.ToString());
                        break;
                    case "BeHitFile":
                        sb.Append(poItem.m_strBeHitFile.ToString());
                        break;
                    case "SkillBehitActingFile":
                        sb.Append(poItem.m_strSkillBehitActingFile.ToString());
                        break;
                    case "ModelAni":
                        sb.Append(poItem.m_strModelAni.ToString());
                        break;
                    case "BossAni":
                        sb.Append(poItem.m_strBossAni.ToString());
                        break;
                    case "BoxName":
                        sb.Append(poItem.m_strBoxName.ToString());
                        break;
                    case "BoxSize":
                        sb.Append(poItem.m_strBoxSize.ToString());
                        break;
                    case "Shadow":
                        sb.Append(poItem.m_strShadow.ToString());
                        break;
                    case "ShadowScale":
                        sb.Append(poItem.m_strShadowScale.ToString());
                        break;
                    case "AvatarType":
                        // Integer columns print in plain decimal with the current culture, for
                        // example -3 as "-3".
                        sb.Append(poItem.m_nAvatarType.ToString());
                        break;
                    case "ReverseBone":
                        sb.Append(poItem.m_strReverseBone.ToString());
                        break;
                    case "MainAssetID":
                        sb.Append(poItem.m_strMainAssetID.ToString());
                        break;
                    case "ChestHeight":
                        sb.Append(poItem.m_nChestHeight.ToString());
                        break;
                    case "RealModelID":
                        sb.Append(poItem.m_strRealModelID.ToString());
                        break;
                    case "TextureAssetID":
                        sb.Append(poItem.m_strTextureAssetID.ToString());
                        break;
                    case "ShadowTextureAssetID":
                        sb.Append(poItem.m_strShadowTextureAssetID.ToString());
                        break;
                    case "IMLTextureAssetID":
                        sb.Append(poItem.m_strIMLTextureAssetID.ToString());
                        break;
                    case "SpecularTextureAssetID":
                        sb.Append(poItem.m_strSpecularTextureAssetID.ToString());
                        break;
                    case "FaceTextureAssetID":
                        sb.Append(poItem.m_strFaceTextureAssetID.ToString());
                        break;
                    case "FaceShadowTextureAssetID":
                        sb.Append(poItem.m_strFaceShadowTextureAssetID.ToString());
                        break;
                    case "FaceIMLTextureAssetID":
                        sb.Append(poItem.m_strFaceIMLTextureAssetID.ToString());
                        break;
                    case "FaceSpecularTextureAssetID":
                        sb.Append(poItem.m_strFaceSpecularTextureAssetID.ToString());
                        break;
                    case "ModelPoint":
                        sb.Append(poItem.m_strModelPoint.ToString());
                        break;
                    case "SecondModelPoint":
                        sb.Append(poItem.m_strSecondModelPoint.ToString());
                        break;
                    case "AssistPointName":
                        sb.Append(poItem.m_strAssistPointName.ToString());
                        break;
                    case "BasicWeaponPoint":
                        sb.Append(poItem.m_strBasicWeaponPoint.ToString());
                        break;
                    case "RoleMat":
                        sb.Append(poItem.m_strRoleMat.ToString());
                        break;
                    case "StandUpProtect":
                        sb.Append(poItem.m_strStandUpProtect.ToString());
                        break;
                    case "LayProtect":
                        sb.Append(poItem.m_strLayProtect.ToString());
                        break;
                    case "GroundProtect":
                        sb.Append(poItem.m_strGroundProtect.ToString());
                        break;
                    case "NeedGhost":
                        sb.Append(poItem.m_strNeedGhost.ToString());
                        break;
                    case "BeHitNeedChangeFace":
                        sb.Append(poItem.m_strBeHitNeedChangeFace.ToString());
                        break;
                    case "SwopSoundID":
                        sb.Append(poItem.m_strSwopSoundID.ToString());
                        break;
                    case "SwopAudioID":
                        sb.Append(poItem.m_strSwopAudioID.ToString());
                        break;
                    case "SwopEffectID":
                        sb.Append(poItem.m_strSwopEffectID.ToString());
                        break;
                    case "SwopSkillID":
                        sb.Append(poItem.m_nSwopSkillID.ToString());
                        break;
                    case "HurtedSoundID":
                        sb.Append(poItem.m_strHurtedSoundID.ToString());
                        break;
                    case "HurtedVoice":
                        sb.Append(poItem.m_strHurtedVoice.ToString());
                        break;
                    case "DeathEffectType":
                        sb.Append(poItem.m_nDeathEffectType.ToString());
                        break;
                    case "DeathSoundID":
                        sb.Append(poItem.m_strDeathSoundID.ToString());
                        break;
                    case "DeathAudioID":
                        sb.Append(poItem.m_strDeathAudioID.ToString());
                        break;
                    case "DeathEffID":
                        sb.Append(poItem.m_strDeathEffID.ToString());
                        break;
                    case "DropOnGroundSoundID":
                        sb.Append(poItem.m_strDropOnGroundSoundID.ToString());
                        break;
                    case "CharactHead":
                        sb.Append(poItem.m_strCharactHead.ToString());
                        break;
                    case "CharactUniteSkillPic":
                        sb.Append(poItem.m_strCharactUniteSkillPic.ToString());
                        break;
                    case "LiedownTime":
                        sb.Append(poItem.m_nLiedownTime.ToString());
                        break;
                    case "icon":
                        sb.Append(poItem.m_stricon.ToString());
                        break;
                    case "Throwhand":
                        sb.Append(poItem.m_strThrowhand.ToString());
                        break;
                    case "BaseWalkSpeedX":
                        // Doubles use the default format of the current culture, so 0.25 is
                        // written as "0.25" where "." is the decimal separator and as "0,25" where
                        // "," is.
                        sb.Append(poItem.m_dBaseWalkSpeedX.ToString());
                        break;
                    case "BaseWalkSpeedZ":
                        sb.Append(poItem.m_dBaseWalkSpeedZ.ToString());
                        break;
                    case "WalkSpeedX":
                        sb.Append(poItem.m_dWalkSpeedX.ToString());
                        break;
                    case "WalkSpeedZ":
                        sb.Append(poItem.m_dWalkSpeedZ.ToString());
                        break;
                    case "JumpStartingSpeed":
                        sb.Append(poItem.m_dJumpStartingSpeed.ToString());
                        break;
                    case "JumpDownSpeed":
                        sb.Append(poItem.m_dJumpDownSpeed.ToString());
                        break;
                    case "PreJumpSpeedValue":
                        sb.Append(poItem.m_dPreJumpSpeedValue.ToString());
                        break;
                    case "PreJumpRunSpeedValue":
                        sb.Append(poItem.m_dPreJumpRunSpeedValue.ToString());
                        break;
                    case "JumpStayAir":
                        sb.Append(poItem.m_dJumpStayAir.ToString());
                        break;
                    case "GravityScaleUp":
                        sb.Append(poItem.m_dGravityScaleUp.ToString());
                        break;
                    case "GravityScaleDown":
                        sb.Append(poItem.m_dGravityScaleDown.ToString());
                        break;
                    case "AddProtectTime":
                        sb.Append(poItem.m_nAddProtectTime.ToString());
                        break;
                    case "MaxMana":
                        sb.Append(poItem.m_nMaxMana.ToString());
                        break;
                    case "Fashion":
                        sb.Append(poItem.m_strFashion.ToString());
                        break;
                    case "DefaultFashion":
                        sb.Append(poItem.m_nDefaultFashion.ToString());
                        break;
                    case "ModelPoint_High":
                        sb.Append(poItem.m_strModelPoint_High.ToString());
                        break;
                    case "ModelName_High":
                        sb.Append(poItem.m_strModelName_High.ToString());
                        break;
                    case "DefaultFashion_High":
                        sb.Append(poItem.m_nDefaultFashion_High.ToString());
                        break;
                    case "AvatarType_High":
                        sb.Append(poItem.m_nAvatarType_High.ToString());
                        break;
                    case "MainAssetID_High":
                        sb.Append(poItem.m_strMainAssetID_High.ToString());
                        break;
                    case "TextureAssetID_High":
                        sb.Append(poItem.m_strTextureAssetID_High.ToString());
                        break;
                    case "ShadowTextureAssetID_High":
                        sb.Append(poItem.m_strShadowTextureAssetID_High.ToString());
                        break;
                    case "IMLTextureAssetID_High":
                        sb.Append(poItem.m_strIMLTextureAssetID_High.ToString());
                        break;
                    case "SpecularTextureAssetID_High":
                        sb.Append(poItem.m_strSpecularTextureAssetID_High.ToString());
                        break;
                    case "FaceTextureAssetID_High":
                        sb.Append(poItem.m_strFaceTextureAssetID_High.ToString());
                        break;
                    case "FaceShadowTextureAssetID_High":
                        sb.Append(poItem.m_strFaceShadowTextureAssetID_High.ToString());
                        break;
                    case "FaceIMLTextureAssetID_High":
                        sb.Append(poItem.m_strFaceIMLTextureAssetID_High.ToString());
                        break;
                    case "FaceSpecularTextureAssetID_High":
                        sb.Append(poItem.m_strFaceSpecularTextureAssetID_High.ToString());
                        break;
                    case "RealModelID_High":
                        sb.Append(poItem.m_strRealModelID_High.ToString());
                        break;
                    case "IsSplitModel":
                        sb.Append(poItem.m_nIsSplitModel.ToString());
                        break;

                    // A NODEFINE cell is written from the row's stored cells at the same position;
                    // a row with no stored cells, or with fewer cells than this position, gets an
                    // empty cell.
                    case "NODEFINE":
                        string[] cells;
                        if (cellList.TryGetValue(poItem, out cells) && column < cells.Length) sb.Append(cells[column]);
                        break;
                    }
                }

                // Tabs separate the columns and "\r\n" follows the last column, so each row
                // occupies exactly one line.
                if (column < anIndex.Count - 1)
                    sb.Append("\t");
                else
                {
                    sb.Append("\r\n");
                }
            }
        }

        // Resetting the attributes to Normal clears a read-only flag, which would otherwise make
        // opening the file for writing fail.
        if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
        // false makes the writer overwrite the file; Encoding.Unicode writes UTF-16 little-endian
        // with a byte-order mark, which the StreamReader in LoadFromFile detects on the next load.
        StreamWriter sw = new StreamWriter(filePath,false,System.Text.Encoding.Unicode);
        sw.Write(sb);
        // Close flushes the buffered text to disk and releases the file.
        sw.Close();
        sw.Dispose();
	}

    /// <summary>
    /// Returns the row for the ID, or null when the table has none, for example before any load.
    /// </summary>
    public StrucCTblModel Get(int nModelID)
    {
        if (m_hTblModel.ContainsKey(nModelID))
            return m_hTblModel[nModelID];
        else
            return null;
    } 
    /// <summary>
    /// Adds a row unless its ID is already present; on a repeat it logs and returns false, which
    /// LoadFromFile treats as a failed load. The log casts the ID to uint, so an ID of -1 is
    /// printed as 4294967295.
    /// </summary>
    public bool _AddItem(int nModelID, StrucCTblModel poItem)
    {
        if(Get(nModelID)!=null)
        {
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nModelID {1} repeat" , m_strFile , (uint)nModelID));
            return false;
        }
        else
        {
            m_hTblModel.Add(nModelID,poItem);
            return true;
        }
    }
}
}
