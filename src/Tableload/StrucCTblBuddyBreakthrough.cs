/*
 * Holds one breakthrough row of eight fields and converts it to and from a binary stream as three
 * 32-bit integers, four DataUtil strings and one final 32-bit integer, in declaration order.
 */
using System;
using System.IO;
using System.IO.Compression;
using GameData;

namespace Tableload
{
[System.Serializable]
public class StrucCTblBuddyBreakthrough
{
    /// <summary>状态/// </summary>
    public int m_nState;
    /// <summary>突破流程等级/// </summary>
    public int m_nBreakthroughLevel;
    /// <summary>品级/// </summary>
    public int m_nQuality;
    /// <summary>加成属性/// </summary>
    public string m_strAttr;
    /// <summary>消耗资源/// </summary>
    public string m_strConsume;
    /// <summary>突破过程名称/// </summary>
    public string m_strName;
    /// <summary>描述图标/// </summary>
    public string m_strICON;
    /// <summary>突破解锁等级/// </summary>
    public int m_nLevelLimit;
    /// <summary>
    /// Numbers start at 0 and text at "", so no field is null before a stream fills it.
    /// </summary>
    public StrucCTblBuddyBreakthrough()
    {
        m_nState = 0;
        m_nBreakthroughLevel = 0;
        m_nQuality = 0;
        m_strAttr = "";
        m_strConsume = "";
        m_strName = "";
        m_strICON = "";
        m_nLevelLimit = 0;
    }
    /// <summary>
    /// Must read in the exact order Serialize writes; m_nLevelLimit comes last, after the strings,
    /// so moving it in only one method shifts every read after the change.
    /// </summary>
    public void Deserialize(System.IO.BinaryReader br)
    {
        m_nState = br.ReadInt32();
        m_nBreakthroughLevel = br.ReadInt32();
        m_nQuality = br.ReadInt32();
        m_strAttr = DataUtil.ReadString(br);
        m_strConsume = DataUtil.ReadString(br);
        m_strName = DataUtil.ReadString(br);
        m_strICON = DataUtil.ReadString(br);
        m_nLevelLimit = br.ReadInt32();
    }
    
    /// <summary>
    /// Mirrors Deserialize field for field; any change to the order has to be made in both methods.
    /// </summary>
    public void Serialize(System.IO.BinaryWriter bw)
    {
        bw.Write(m_nState);
        bw.Write(m_nBreakthroughLevel);
        bw.Write(m_nQuality);
        DataUtil.Write(bw, m_strAttr);
        DataUtil.Write(bw, m_strConsume);
        DataUtil.Write(bw, m_strName);
        DataUtil.Write(bw, m_strICON);
        bw.Write(m_nLevelLimit);
    }
}
}
