namespace Tableload{
using System;

#if OTHER_VERSION
// Another copy of CTblUISceneConfig (the loader is CTblUISceneConfig.cs; its base StrucTableBattle exists nowhere).
/// <summary>
/// Loading and lookup come from the StrucTableBattle base with this record type.
/// </summary>
public class CTblUISceneConfig : StrucTableBattle<CTblUISceneConfig, StrucCTblUISceneConfig>
{
}//end CTblUISceneConfig
#endif

[System.Serializable]
public class StrucCTblUISceneConfig
{
    public StrucCTblUISceneConfig()
    {
        m_nId = 0;
        m_strsceneAssetId = "";
        m_strcameraAssetId = "";
        m_strbgm = "";
        m_strgyroParam = "";
        m_strbgMoveSpeed = "";
        m_nrandomActTime = 0;
        m_strdesc = "";
    }
    public int m_nId;
    public string m_strsceneAssetId;
    public string m_strcameraAssetId;
    public string m_strbgm;
    public string m_strgyroParam;
    public string m_strbgMoveSpeed;
    public int m_nrandomActTime;
    public string m_strdesc;

    /// <summary>
    /// Read order must stay identical to Serialize: one int, five strings, one int, one string.
    /// </summary>
    public void Deserialize(System.IO.BinaryReader br)
    {
        m_nId	= br.ReadInt32();
	    m_strsceneAssetId	= GameData.DataUtil.ReadString(br);
        m_strcameraAssetId	= GameData.DataUtil.ReadString(br);
        m_strbgm	= GameData.DataUtil.ReadString(br);
        m_strgyroParam	= GameData.DataUtil.ReadString(br);
        m_strbgMoveSpeed	= GameData.DataUtil.ReadString(br);
        m_nrandomActTime	= br.ReadInt32();
        m_strdesc	= GameData.DataUtil.ReadString(br);
    }
    /// <summary>
    /// Keep in step with Deserialize; adding a field means adding it at the same position in both.
    /// </summary>
    public void Serialize(System.IO.BinaryWriter bw)
    {
        bw.Write(m_nId);
        GameData.DataUtil.Write(bw, m_strsceneAssetId);
	    GameData.DataUtil.Write(bw, m_strcameraAssetId);
	    GameData.DataUtil.Write(bw, m_strbgm);
	    GameData.DataUtil.Write(bw, m_strgyroParam);
	    GameData.DataUtil.Write(bw, m_strbgMoveSpeed);
        bw.Write(m_nrandomActTime);
        GameData.DataUtil.Write(bw, m_strdesc);
    }
}
}
