/*
 * Parses a tab-separated text table into records keyed by an integer template ID, and can write
 * the table back out as text. The raw bytes come from one of two sources: a PreLoadFileBundle
 * callback, or a synchronous load inside LoadFromFile. The table's second line names the columns,
 * and each later non-blank line becomes one StrucCTblTempBroken, which _AddItem files under its
 * TemplateID. While loading, the code also records which integer cells were blank and the full
 * cells of rows with unrecognised columns. SaveToFile uses those records, plus the first two lines
 * kept verbatim, to rebuild the file. Saving therefore needs an earlier LoadFromFile that set
 * filePath. Each load uses up the preloaded bytes by clearing textBytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload{
/// <summary>
/// One table row as typed fields: whole-number columns are ints and all other columns stay strings.
/// LoadFromFile fills a row from text by column name, while Deserialize and Serialize move the same
/// 24 fields through a binary stream in declaration order.
/// </summary>
[System.Serializable]
public class StrucCTblTempBroken
{
    /// <summary>
    /// This value is the row's key in m_hTblTempBroken. A blank cell leaves it 0, so two rows with
    /// blank or 0 IDs make the load stop as a duplicate.
    /// </summary>
    public int m_nTemplateID; //模板ID
	public string	m_strDescription; //模板描述，仅供参考
	public string	m_strName; //名字
	public string	m_strKind; //边框的种类
	public string	m_strMainAssetID; //边框的ID
	public string	m_strBoxSize; //包围盒大小，按实际修改注意shape的匹配
	public string	m_strRoleMat; //材料
	public string	m_strBrokenSoundID; //破坏音效ID
	public string	m_strBrokenEffectID; //破坏特效ID
	public int	m_nHurtedSkillID; //被攻击效果ID
	public string	m_strHurtedEffectID; //被攻击特效ID
	public string	m_strHurtedSoundID; //被攻击音效ID
	public int	m_nbrokenstep; //破坏阶段
    public string m_strBlockNum; //地格层数
    public string m_strTriggerNum; //触发层数
    public int m_nBrokenDeadFlashing; //破坏死亡闪烁
    public string m_strShadow; //阴影
    public string m_strShadowScale; //阴影大小
    public int m_nScale; //整体缩放
    public string m_strRotation; //旋转
    public string m_strFootHalo; //足部光环
    public string	m_strBeAttaColConfig; //受击碰撞配置
    public int	m_nWhiteBlink; //白闪(被攻击闪白)量
    public int	m_nCanBeHit; //能否被受击
	
	/// <summary>
	/// Starts every string as "" and every int as 0. A row with fewer cells than the header still
	/// has no null field, and SaveToFile writes "" or 0 for the columns it lacks.
	/// </summary>
	public StrucCTblTempBroken()
	{
		 m_nTemplateID = 0; //模板ID
		 m_strDescription = ""; //模板描述，仅供参考
		 m_strName = ""; //名字
		 m_strKind = ""; //边框的种类
		 m_strMainAssetID = ""; //边框的ID
		 m_strBoxSize = ""; //包围盒大小，按实际修改注意shape的匹配
		 m_strRoleMat = ""; //材料
		 m_strBrokenSoundID = ""; //破坏音效ID
		 m_strBrokenEffectID = ""; //破坏特效ID
		 m_nHurtedSkillID = 0; //被攻击效果ID
		 m_strHurtedEffectID = ""; //被攻击特效ID
		 m_strHurtedSoundID = ""; //被攻击音效ID
		 m_nbrokenstep = 0; //破坏阶段
         m_strBlockNum = ""; //地格层数
         m_strTriggerNum = ""; //触发层数
         m_nBrokenDeadFlashing = 0; //破坏死亡闪烁
         m_strShadow = ""; //阴影
         m_strShadowScale = ""; //阴影大小
         m_nScale = 0; //整体缩放
         m_strRotation = ""; //旋转
         m_strFootHalo = ""; //足部光环
         m_strBeAttaColConfig = ""; //受击碰撞配置
         m_nWhiteBlink = 0; //白闪(被攻击闪白)量
         m_nCanBeHit = 0; //能否被受击
	}
	
	/// <summary>
	/// Reads the fields in the exact order Serialize writes them: ints as four little-endian bytes,
	/// strings through DataUtil.ReadString. Adding, removing or reordering a field here without the
	/// same change in Serialize shifts every later read onto the wrong bytes.
	/// </summary>
	public void Deserialize(BinaryReader br)
	{
		m_nTemplateID = br.ReadInt32(); //模板ID
		m_strDescription = DataUtil.ReadString(br); //模板描述，仅供参考
		m_strName = DataUtil.ReadString(br); //名字
		m_strKind = DataUtil.ReadString(br); //边框的种类
		m_strMainAssetID = DataUtil.ReadString(br); //边框的ID
		m_strBoxSize = DataUtil.ReadString(br); //包围盒大小，按实际修改注意shape的匹配
		m_strRoleMat = DataUtil.ReadString(br); //材料
		m_strBrokenSoundID = DataUtil.ReadString(br); //破坏音效ID
		m_strBrokenEffectID = DataUtil.ReadString(br); //破坏特效ID
		m_nHurtedSkillID = br.ReadInt32(); //被攻击效果ID
		m_strHurtedEffectID = DataUtil.ReadString(br); //被攻击特效ID
		m_strHurtedSoundID = DataUtil.ReadString(br); //被攻击音效ID
		m_nbrokenstep = br.ReadInt32(); //破坏阶段
        m_strBlockNum = DataUtil.ReadString(br); //地格层数
        m_strTriggerNum = DataUtil.ReadString(br); //触发层数
        m_nBrokenDeadFlashing = br.ReadInt32(); //破坏死亡闪烁
        m_strShadow = DataUtil.ReadString(br); //阴影
        m_strShadowScale = DataUtil.ReadString(br); //阴影大小
        m_nScale = br.ReadInt32(); //整体缩放
        m_strRotation = DataUtil.ReadString(br); //旋转
        m_strFootHalo = DataUtil.ReadString(br); //足部光环
        m_strBeAttaColConfig = DataUtil.ReadString(br); //受击碰撞配置
        m_nWhiteBlink = br.ReadInt32(); //白闪(被攻击闪白)量
        m_nCanBeHit = br.ReadInt32(); //能否被受击
	}
	
	/// <summary>
	/// Writes the 24 fields in the same sequence Deserialize reads them, using bw.Write for ints
	/// and DataUtil.Write for strings. A stream written here reads back field for field only while
	/// both methods keep that sequence.
	/// </summary>
	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nTemplateID); //模板ID
		DataUtil.Write(bw, m_strDescription); //模板描述，仅供参考
		DataUtil.Write(bw, m_strName); //名字
		DataUtil.Write(bw, m_strKind); //边框的种类
		DataUtil.Write(bw, m_strMainAssetID); //边框的ID
		DataUtil.Write(bw, m_strBoxSize); //包围盒大小，按实际修改注意shape的匹配
		DataUtil.Write(bw, m_strRoleMat); //材料
		DataUtil.Write(bw, m_strBrokenSoundID); //破坏音效ID
		DataUtil.Write(bw, m_strBrokenEffectID); //破坏特效ID
		bw.Write(m_nHurtedSkillID); //被攻击效果ID
		DataUtil.Write(bw, m_strHurtedEffectID); //被攻击特效ID
		DataUtil.Write(bw, m_strHurtedSoundID); //被攻击音效ID
		bw.Write(m_nbrokenstep); //破坏阶段
        DataUtil.Write(bw, m_strBlockNum); //地格层数
        DataUtil.Write(bw, m_strTriggerNum); //触发层数
        bw.Write(m_nBrokenDeadFlashing); //破坏死亡闪烁
        DataUtil.Write(bw, m_strShadow); //阴影
        DataUtil.Write(bw, m_strShadowScale); //阴影大小
        bw.Write(m_nScale); //整体缩放
        DataUtil.Write(bw, m_strRotation); //旋转
        DataUtil.Write(bw, m_strFootHalo); //足部光环
        DataUtil.Write(bw, m_strBeAttaColConfig); //受击碰撞配置
        bw.Write(m_nWhiteBlink); //白闪(被攻击闪白)量
        bw.Write(m_nCanBeHit); //能否被受击
	}
}

/// <summary>
/// Owns the loaded rows of one table plus the bookkeeping that lets SaveToFile reproduce the text
/// file. That bookkeeping covers the column order, the blank integer cells and the unrecognised
/// columns. The state is rebuilt by each LoadFromFile call.
/// </summary>
public class CTblTempBroken
{
	/// <summary>
	/// This is the table's path without an extension. It passes through a "$area$" replacement,
	/// which only changes it if the string holds that token. LoadFromFile also drops its first nine
	/// characters to build filePath.
	/// </summary>
	static public string m_strFile = "gamedata/tbdata/table/template_broken";
	/// <summary>
	/// Maps TemplateID to the row. Rows are added only through _AddItem, which refuses a key that
	/// is already present.
	/// </summary>
	public Dictionary<int, StrucCTblTempBroken> m_hTblTempBroken = new Dictionary<int, StrucCTblTempBroken>(); 
    /// <summary>
    /// Maps a column position to its header name, or to "NODEFINE" for a header not in keyList. Its
    /// Count sets how many cells of each row are read and how many are written per row on save.
    /// </summary>
    private Dictionary<int, string> anIndex = new Dictionary<int, string>();
    /// <summary>
    /// Lists, for each row object, the positions of integer columns whose cell was empty.
    /// SaveToFile writes those cells empty instead of 0. Keys are the row instances themselves,
    /// compared by reference because the class shown defines no equality.
    /// </summary>
    private Dictionary<StrucCTblTempBroken, List<int>> spaceList = new Dictionary<StrucCTblTempBroken, List<int>>();
    /// <summary>
    /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
    /// </summary>
    private Dictionary<StrucCTblTempBroken, string[]> cellList = new Dictionary<StrucCTblTempBroken, string[]>();
    /// <summary>
    /// Set in LoadFromFile only when that call fetches the bytes itself. After a load that used
    /// preloaded bytes, it keeps whatever an earlier load set, and stays null if none did.
    /// </summary>
    private string filePath;
    /// <summary>
    /// Holds every line read, including blank ones, so that line indexes match the file's line
    /// numbers. SaveToFile reuses only the first two lines.
    /// </summary>
    private List<string> oVecLines;
    /// <summary>
    /// Rebuilt by each SaveToFile call, and left holding the full text of the last save.
    /// </summary>
    public StringBuilder sb;
    /// <summary>
    /// Holds the 24 column names this class knows, in the order of the record's fields. A header
    /// missing from this list is treated as NODEFINE. The header count is compared with this list
    /// only to log a message.
    /// </summary>
    public List<string> keyList = new List<string>()
    {"TemplateID","Description","Name","Kind","MainAssetID","BoxSize","RoleMat","BrokenSoundID","BrokenEffectID","HurtedSkillID","HurtedEffectID","HurtedSoundID","brokenstep","BlockNum","TriggerNum","BrokenDeadFlashing","Shadow","ShadowScale","Scale","Rotation","FootHalo","BeAttaColConfig","WhiteBlink","CanBeHit"
    };
    /// <summary>
    /// Hands bytes from PreLoadFileBundle to LoadFromFile. A non-null value makes LoadFromFile skip
    /// its own load. LoadFromFile sets the field back to null after a successful load and on a
    /// duplicate ID.
    /// </summary>
    private byte[] textBytes;

    /// <summary>
    /// Starts an asynchronous bundle load and stores the bytes for a later LoadFromFile. The path
    /// argument is not used here. Calling LoadFromFile before the callback fires makes it load the
    /// file itself instead.
    /// </summary>
    public void PreLoadFileBundle(string path="",string area="land",Action<string> callback=null)
    {
        var pathAssetBundle = m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync(pathAssetBundle, (bytes) =>
        {
            textBytes = bytes;
            // The callback receives m_strFile, not the path after the area replacement.
            if (callback != null) callback(m_strFile);
        });
    }

    public bool LoadFromFile(string path="",string area="land")
    {
        // All four maps are cleared first, so a reload never mixes rows or blank-cell records from
        // an earlier load.
        m_hTblTempBroken.Clear();
        anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
        oVecLines = new List<string>();

        string pathAssetBundle = m_strFile.Replace("$area$", area);
        // This is the synchronous path, taken only when no preload has stored bytes.
        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,pathAssetBundle);
            // Substring(9) drops the leading "gamedata/". With path "D:/proj/", filePath becomes
            // "D:/proj/tbdata/table/template_broken.txt".
            filePath = path+ pathAssetBundle.Substring(9) + ".txt";
        }
        

        // Returning here leaves the maps empty and filePath possibly already set.
        if (textBytes == null)
        {
            return false;
        }

        Stream stream = new MemoryStream(textBytes);
        StreamReader streamReader = new StreamReader(stream);

        // The first line is stored before the loop, so oVecLines[0] and oVecLines[1] hold the two
        // lines SaveToFile writes back unchanged.
        string oStrLine = streamReader.ReadLine();
        oVecLines.Add(oStrLine);

        while (oStrLine != null)
        {
            oStrLine = streamReader.ReadLine();
            // Whitespace-only rows are reported and still kept, but skipped as rows.
            if (oStrLine != null && string.IsNullOrEmpty((oStrLine.Trim())))
                LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
            if (oStrLine != null) oVecLines.Add(oStrLine);
        }
        
        streamReader.Close();

        // Column names come from the second line, split on tabs. A header with trailing empty
        // cells produces extra "NODEFINE" columns.
        string[] strWords = oVecLines[1].Split('\t');

        // A count mismatch is only logged. Columns are still matched by name below, so a reordered
        // file loads correctly.
        if (strWords.Length != keyList.Count)
        {
            LSLog.Log(LSLogTag.DataConfig,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
        }

        //创建索引
        for (uint n = 0; n < strWords.Length; ++n)
        {
            string value = strWords[n];
            // The header match is case-sensitive and exact. A header with stray spaces therefore
            // becomes NODEFINE, and that column's values land in cellList instead of the field.
            if (!keyList.Contains(value))
            {
                LSLog.Log(LSLogTag.DataConfig,
                          string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
                                        m_strFile, strWords[n]));
                // Unknown headers map to NODEFINE, so their cells are kept on load and written
                // back on save.
                value = "NODEFINE";
            }

            if (anIndex.ContainsKey((int) n))
            {
                anIndex[(int) n] = value;
            }
            else
            {
                anIndex.Add((int) n, value);
            }
        }

        //数据正式开始
        for (uint i = 2; i < oVecLines.Count; ++i)
        {
            // Whitespace-only lines are skipped here. Because oVecLines keeps them, the i + 1 used
            // in error messages is the real 1-based line number: index 2 is reported as row 3.
            if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
                continue;
            string[] rowWords = oVecLines[(int) i].Split('\t');
            StrucCTblTempBroken oItem = new StrucCTblTempBroken();


            // Here l is the cell position and k1 is the number of cells in this row. A row shorter
            // than the header leaves its missing fields at the constructor defaults.
            int l = 0, k1 = rowWords.Length;

            while (l < k1)
            {
                string value = rowWords[l];
                // Cells past the last header are dropped, so they do not survive a save.
                if (l > anIndex.Count - 1)
                {
                    l++;
                    continue;
                }

                // The switch dispatches on the column's name, not its position, so the field each
                // cell fills depends only on the header above it.
                switch (anIndex[l])
                {
                    case "TemplateID":
                    {
                        // For integer columns, a non-empty cell is parsed. On failure, TryParse
                        // sets the field to 0 and an error is logged. For example, "12a" becomes
                        // 0, is not recorded as blank, and is saved as "0".
                        if (value.Length > 0)
                        {
                            if (!int.TryParse(value, out oItem.m_nTemplateID))
                            {
                                if (!string.IsNullOrEmpty(value))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,
                                                         "nTemplateID");
                            }
                        }
                        else
                        {
                            // An empty integer cell becomes 0 and its column position is recorded
                            // for this row, so the save writes the cell empty again instead of
                            // "0".
                            oItem.m_nTemplateID = 0;
                            List<int> list;
                            var isFind = spaceList.TryGetValue(oItem, out list);
                            if (isFind)
                            {
                                list.Add(l);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(l);
                                spaceList.Add(oItem, list);
                            }
                        }
                    }
                        break;
                    case "Description":
                    {
                        // For string columns, the cell text is stored as is, with no trimming. An
                        // empty cell stays "" and is saved as "".
                        if (strWords.Length > l)
                        {
                            oItem.m_strDescription = value;
                        }
                    }
                        break;
                    case "Name":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strName = value;
                        }
                    }
                        break;
                    case "Kind":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strKind = value;
                        }
                    }
                        break;
                    case "MainAssetID":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strMainAssetID = value;
                        }
                    }
                        break;
                    case "BoxSize":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strBoxSize = value;
                        }
                    }
                        break;
                    case "RoleMat":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strRoleMat = value;
                        }
                    }
                        break;
                    case "BrokenSoundID":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strBrokenSoundID = value;
                        }
                    }
                        break;
                    case "BrokenEffectID":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strBrokenEffectID = value;
                        }
                    }
                        break;
                    case "HurtedSkillID":
                    {
                        if (value.Length > 0)
                        {
                            if (!int.TryParse(value, out oItem.m_nHurtedSkillID))
                            {
                                if (!string.IsNullOrEmpty(value))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,
                                                         "nHurtedSkillID");
                            }
                        }
                        else
                        {
                            // This follows the same blank-cell rule as TemplateID. This column's
                            // position is appended to the same per-row list.
                            oItem.m_nHurtedSkillID = 0;
                            List<int> list;
                            var isFind = spaceList.TryGetValue(oItem, out list);
                            if (isFind)
                            {
                                list.Add(l);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(l);
                                spaceList.Add(oItem, list);
                            }
                        }
                    }
                        break;
                    case "HurtedEffectID":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strHurtedEffectID = value;
                        }
                    }
                        break;
                    case "HurtedSoundID":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strHurtedSoundID = value;
                        }
                    }
                        break;
                    case "brokenstep":
                    {
                        if (value.Length > 0)
                        {
                            if (!int.TryParse(value, out oItem.m_nbrokenstep))
                            {
                                if (!string.IsNullOrEmpty(value))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,
                                                         "nbrokenstep");
                            }
                        }
                        else
                        {
                            oItem.m_nbrokenstep = 0;
                            List<int> list;
                            var isFind = spaceList.TryGetValue(oItem, out list);
                            if (isFind)
                            {
                                list.Add(l);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(l);
                                spaceList.Add(oItem, list);
                            }
                        }
                    }
                        break;
                    case "BlockNum":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strBlockNum = value;
                        }
                    }
                        break;
                    case "TriggerNum":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strTriggerNum = value;
                        }
                    }
                        break;
                    case "BrokenDeadFlashing":
                    {
                        if (value.Length > 0)
                        {
                            if (!int.TryParse(value, out oItem.m_nBrokenDeadFlashing))
                            {
                                if (!string.IsNullOrEmpty(value))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,
                                                         "nBrokenDeadFlashing");
                            }
                        }
                        else
                        {
                            oItem.m_nBrokenDeadFlashing = 0;
                            List<int> list;
                            var isFind = spaceList.TryGetValue(oItem, out list);
                            if (isFind)
                            {
                                list.Add(l);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(l);
                                spaceList.Add(oItem, list);
                            }
                        }
                    }
                        break;
                    case "Shadow":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strShadow = value;
                        }
                    }
                        break;
                    case "ShadowScale":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strShadowScale = value;
                        }
                    }
                        break;
                    case "Scale":
                    {
                        if (value.Length > 0)
                        {
                            if (!int.TryParse(value, out oItem.m_nScale))
                            {
                                if (!string.IsNullOrEmpty(value))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,
                                                         "nScale");
                            }
                        }
                        else
                        {
                            oItem.m_nScale = 0;
                            List<int> list;
                            var isFind = spaceList.TryGetValue(oItem, out list);
                            if (isFind)
                            {
                                list.Add(l);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(l);
                                spaceList.Add(oItem, list);
                            }
                        }
                    }
                        break;
                    case "Rotation":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strRotation = value;
                        }
                    }
                        break;
                    case "FootHalo":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strFootHalo = value;
                        }
                    }
                        break;
                    case "BeAttaColConfig":
                    {
                        if (strWords.Length > l)
                        {
                            oItem.m_strBeAttaColConfig = value;
                        }
                    }
                        break;
                    case "WhiteBlink":
                    {
                        if (value.Length > 0)
                        {
                            if (!int.TryParse(value, out oItem.m_nWhiteBlink))
                            {
                                if (!string.IsNullOrEmpty(value))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,
                                                         "nWhiteBlink");
                            }
                        }
                        else
                        {
                            oItem.m_nWhiteBlink = 0;
                            List<int> list;
                            var isFind = spaceList.TryGetValue(oItem, out list);
                            if (isFind)
                            {
                                list.Add(l);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(l);
                                spaceList.Add(oItem, list);
                            }
                        }
                    }
                        break;
                    case "CanBeHit":
                    {
                        if (value.Length > 0)
                        {
                            if (!int.TryParse(value, out oItem.m_nCanBeHit))
                            {
                                if (!string.IsNullOrEmpty(value))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1,
                                                         "nCanBeHit");
                            }
                        }
                        else
                        {
                            oItem.m_nCanBeHit = 0;
                            List<int> list;
                            var isFind = spaceList.TryGetValue(oItem, out list);
                            if (isFind)
                            {
                                list.Add(l);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(l);
                                spaceList.Add(oItem, list);
                            }
                        }
                    }
                        break;
                    case "NODEFINE":
                        // The whole row's cell array is stored, not just this cell. SaveToFile
                        // picks the cell at each NODEFINE position from it, so several unknown
                        // columns in one row share one entry.
                        cellList[oItem] = rowWords;
                        break;
                }

                l++;
            }

            // Rows are added in file order. On a duplicate TemplateID, the load stops at that row,
            // and rows added before it stay in m_hTblTempBroken.
            if (false == _AddItem(oItem.m_nTemplateID, oItem))
            {
                // Clearing the bytes means the next LoadFromFile must fetch the file again.
                textBytes = null;
                return false;
            }
        }

        // The line count here includes the two header lines and any blank lines.
        LSLog.Log(LSLogTag.DataConfig, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        // Dropping the bytes means the next LoadFromFile fetches fresh data instead of reusing
        // this buffer.
        textBytes = null;
        return true;
    }

    /// <summary>
    /// Rebuilds the whole file from the loaded rows and overwrites filePath. Blank lines from the
    /// source and cells beyond the header are not written. Rows appear in the enumeration order of
    /// m_hTblTempBroken.
    /// </summary>
    public void SaveToFile()
    {
        // Without a path set by an earlier self-loading LoadFromFile, nothing is written.
        if (string.IsNullOrEmpty(filePath)) return;
        sb = new StringBuilder();
        // The two kept lines end with AppendLine, which uses Environment.NewLine. Data rows end
        // with "\r\n" below.
        sb.Append(oVecLines[0]);
        sb.AppendLine();
        sb.Append(oVecLines[1]);
        sb.AppendLine();

        foreach (var item in m_hTblTempBroken)
        {
            var oItem = item.Value;
            List<int> list;
            // This looks up the row's blank-cell list once, for use by every column of the row.
            var isFind = spaceList.TryGetValue(oItem, out list);
            // Exactly anIndex.Count cells are written per row, in header order, so every row lines
            // up with the header line.
            for (int i = 0, k = anIndex.Count; i < k; i++)
            {
                // A position recorded as blank at load is written empty, whatever value the field
                // now holds.
                if (isFind && list.Contains(i))
                {
                    sb.Append("");
                }
                else
                {
                    switch (anIndex[i])
                    {
                        case "TemplateID":
                            sb.Append(oItem.m_nTemplateID);
                            break;
                        case "Description":
                            sb.Append(oItem.m_strDescription);
                            break;
                        case "Name":
                            sb.Append(oItem.m_strName);
                            break;
                        case "Kind":
                            sb.Append(oItem.m_strKind);
                            break;
                        case "MainAssetID":
                            sb.Append(oItem.m_strMainAssetID);
                            break;
                        case "BoxSize":
                            sb.Append(oItem.m_strBoxSize);
                            break;
                        case "RoleMat":
                            sb.Append(oItem.m_strRoleMat);
                            break;
                        case "BrokenSoundID":
                            sb.Append(oItem.m_strBrokenSoundID);
                            break;
                        case "BrokenEffectID":
                            sb.Append(oItem.m_strBrokenEffectID);
                            break;
                        case "HurtedSkillID":
                            sb.Append(oItem.m_nHurtedSkillID);
                            break;
                        case "HurtedEffectID":
                            sb.Append(oItem.m_strHurtedEffectID);
                            break;
                        case "HurtedSoundID":
                            sb.Append(oItem.m_strHurtedSoundID);
                            break;
                        case "brokenstep":
                            sb.Append(oItem.m_nbrokenstep);
                            break;
                        case "BlockNum":
                            sb.Append(oItem.m_strBlockNum);
                            break;
                        case "TriggerNum":
                            sb.Append(oItem.m_strTriggerNum);
                            break;
                        case "BrokenDeadFlashing":
                            sb.Append(oItem.m_nBrokenDeadFlashing);
                            break;
                        case "Shadow":
                            sb.Append(oItem.m_strShadow);
                            break;
                        case "ShadowScale":
                            sb.Append(oItem.m_strShadowScale);
                            break;
                        case "Scale":
                            sb.Append(oItem.m_nScale);
                            break;
                        case "Rotation":
                            sb.Append(oItem.m_strRotation);
                            break;
                        case "FootHalo":
                            sb.Append(oItem.m_strFootHalo);
                            break;
                        case "BeAttaColConfig":
                            sb.Append(oItem.m_strBeAttaColConfig);
                            break;
                        case "WhiteBlink":
                            sb.Append(oItem.m_nWhiteBlink);
                            break;
                        case "CanBeHit":
                            sb.Append(oItem.m_nCanBeHit);
                            break;
                        case "NODEFINE":
                            string[] cells;
                            // The i < cells.Length check matters when a row had fewer cells than
                            // the header: a missing unknown cell is written empty instead of
                            // throwing.
                            if (cellList.TryGetValue(oItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                    }
                }

                // Cells are separated by tabs. The last column gets "\r\n" instead of a tab, so
                // each row has exactly Count - 1 tabs.
                if (i < anIndex.Count - 1) sb.Append("\t");
                else
                {
                    sb.Append("\r\n");
                }
            }
        }


        // Setting the attributes to Normal clears any read-only flag, so the StreamWriter below
        // can overwrite an existing file.
        if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
        // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark, and false replaces
        // the file's contents instead of appending.
        StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
        sw.Write(sb);
        sw.Close();
        sw.Dispose();
    }

    /// <summary>
    /// Returns null for an unknown ID, so callers must check the result before using it.
    /// </summary>
    public StrucCTblTempBroken Get(int nTemplateID)
    {
        if (m_hTblTempBroken.ContainsKey(nTemplateID))
            return m_hTblTempBroken[nTemplateID];
        return null;
    }

    /// <summary>
    /// This is the only way rows enter the table. It uses Get to reject a repeated ID, leaves the
    /// existing row in place, and returns false so LoadFromFile stops.
    /// </summary>
    public bool _AddItem(int nTemplateID, StrucCTblTempBroken poItem)
    {
        StrucCTblTempBroken oItem = Get(nTemplateID);
        if ((oItem) != null)
        {
            // The ID is cast to uint for the message, so a negative ID such as -1 is logged as
            // 4294967295.
            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, (uint) nTemplateID));
            return false;
        }
        m_hTblTempBroken.Add(nTemplateID, poItem);

        return true;
    }
}
}
