/*
 * One data row of four integer and four text fields, with binary read and write methods that must
 * share one field order.
 */
namespace Tableload
{
#region StrucCTblMoba3v3BuddyUpgrade
using System;
using System.Collections.Concurrent;
using System.IO;

/// <summary>
/// The constructor starts every integer at 0 and every string empty, never null.
/// </summary>
[Serializable]
public class StrucCTblMoba3v3BuddyUpgrade
{
    public int m_nlevel;
    public int m_nexp;
    public string    m_strpost;
    public string    m_strbuffs;
    public string    m_strabilities;
    public int m_nunlockskill;
    public int m_nstars;
    public string    m_strpost2;
    public StrucCTblMoba3v3BuddyUpgrade()
    {
        m_nlevel = 0;
        m_nexp = 0;
        m_strpost = string.Empty;
        m_strbuffs = string.Empty;
        m_strabilities = string.Empty;
        m_nunlockskill = 0;
        m_nstars = 0;
        m_strpost2 = string.Empty;
    }

    /// <summary>
    /// Reads level, exp, three strings, unlockskill, stars, then post2, exactly the order Serialize
    /// writes. Changing one method without the other shifts every later field.
    /// </summary>
    public void Deserialize(System.IO.BinaryReader br)
    {
        m_nlevel = br.ReadInt32();
        m_nexp = br.ReadInt32();
        m_strpost = GameData.DataUtil.ReadString(br);
        m_strbuffs = GameData.DataUtil.ReadString(br);
        m_strabilities = GameData.DataUtil.ReadString(br);
        m_nunlockskill = br.ReadInt32();
        m_nstars = br.ReadInt32();
        m_strpost2 = GameData.DataUtil.ReadString(br);
    }

    public void Serialize(System.IO.BinaryWriter bw)
    {
        bw.Write(m_nlevel);
        bw.Write(m_nexp);
        GameData.DataUtil.Write(bw,m_strpost);
        GameData.DataUtil.Write(bw,m_strbuffs);
        GameData.DataUtil.Write(bw,m_strabilities);
        bw.Write(m_nunlockskill);
        bw.Write(m_nstars);
        GameData.DataUtil.Write(bw,m_strpost2);
    }
}
#endregion
}
