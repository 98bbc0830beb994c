/*
 * Holds one row of the guild authority table, a type number, a name and ten integer fields, and
 * copies it to and from a binary stream. Deserialize reads exactly what Serialize writes, an int,
 * a string through DataUtil, then ten ints, so a new field must go into both at the same position.
 */
using System.IO;
using System.Xml.Serialization;
using GameData;
using Tableload;

namespace Tableload
{
	[System.Serializable()]
  public class StrucCTblGuildAuthority
  {	
	public int m_nType;//类型
	public string m_strName;//职位
	public int m_nTransfer;//转让
	public int m_nAppoint;//任命
	public int m_nDismiss;//免职
	public int m_nApprove;//审批
	public int m_nSetUp;//设定
	public int m_nDelateTime;//弹劾时间
	public int m_nTechManagement;//科技管理
	public int m_nApplyType;//申请类型
	public int m_nGuildChallenge;//军团挑战赛
	public int m_nTagHerosWar;//标签英雄战
    /// <summary>
    /// Sets every int to 0 and the name to "", so a new record has no null string.
    /// </summary>
    public StrucCTblGuildAuthority()
    {    
			m_nType = 0;
			m_strName = "";
			m_nTransfer = 0;
			m_nAppoint = 0;
			m_nDismiss = 0;
			m_nApprove = 0;
			m_nSetUp = 0;
			m_nDelateTime = 0;
			m_nTechManagement = 0;
			m_nApplyType = 0;
			m_nGuildChallenge = 0;
			m_nTagHerosWar = 0;
    }

    public void Deserialize(BinaryReader br)
    {
			m_nType = br.ReadInt32();
			m_strName = DataUtil.ReadString(br);
			m_nTransfer = br.ReadInt32();
			m_nAppoint = br.ReadInt32();
			m_nDismiss = br.ReadInt32();
			m_nApprove = br.ReadInt32();
			m_nSetUp = br.ReadInt32();
			m_nDelateTime = br.ReadInt32();
			m_nTechManagement = br.ReadInt32();
			m_nApplyType = br.ReadInt32();
			m_nGuildChallenge = br.ReadInt32();
			m_nTagHerosWar = br.ReadInt32();
    }

    public void Serialize(BinaryWriter bw)
    {
	    bw.Write(m_nType);
  		DataUtil.Write(bw, m_strName);
	    bw.Write(m_nTransfer);
	    bw.Write(m_nAppoint);
	    bw.Write(m_nDismiss);
	    bw.Write(m_nApprove);
	    bw.Write(m_nSetUp);
	    bw.Write(m_nDelateTime);
	    bw.Write(m_nTechManagement);
	    bw.Write(m_nApplyType);
	    bw.Write(m_nGuildChallenge);
	    bw.Write(m_nTagHerosWar);
    }
  }
}
