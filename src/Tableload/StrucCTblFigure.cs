/*
 * Holds one row of figure stats and copies it to and from a binary stream. Serialize writes the
 * fields in declaration order and Deserialize reads them back in the same order, so both lists
 * must change together. An added, removed or reordered field shifts every later value. The two
 * remark strings go through GameData.DataUtil, m_lMaxLife is a 64-bit long, and every other field
 * is a 32-bit int. Serialize writes no count or version value of its own, so a reader must know
 * this exact layout.
 */
using System;
using System.IO;
namespace Tableload
{
	/// <summary>
	/// The attribute serves the .NET serializers; the BinaryWriter layout below is separate from
	/// it.
	/// </summary>
	[Serializable]
public class StrucCTblFigure {
	public int m_nTemplateID;
	public string m_strRemark;
	public string m_strRemark2;
	public int m_nLevel;
	public int m_nNormalAttack;
	public int m_nNormalDefence;
	/// <summary>
	/// The only 64-bit field: it is read with ReadInt64 and written as eight bytes, so changing its
	/// type changes the record layout.
	/// </summary>
	public long m_lMaxLife;
	public int m_nBaoji;
	public int m_nRenxing;
	public int m_nReduceDamage;
	public int m_nReduceDamgeIgnore;
	public int m_nBaojiHurt;
	public int m_nBaojiHurtIgnore;
	public int m_nDefinitelyHurt;
	public int m_nDefinitelyHurtIgnore;
	public int m_nElementDamage;
	public int m_nMetalDefense;
	public int m_nWoodDefense;
	public int m_nWaterDefense;
	public int m_nFireDefense;
	public int m_nEarthDefense;
	public int m_nBaojiLv;
	public int m_nRenxinglv;
	public int m_nReduceDamageLv;
	public int m_nReduceDamageInt;
	public int m_nBaojiHurtLV;
	public int m_nBaojiHurtIgnoreLV;
	public int m_nBaseSkillDamageLV;
	public int m_nBaseSkillIgnoreLV;
	public int m_nNormalSkillDamageLV;
	public int m_nNormalSkillIgnoreLV;
	public int m_nBigSkillDamageLV;
	public int m_nBigSkillIgnoreLV;
	public int m_nMagicIgnoreLV;
	public int m_nDamageAddLV;
	public int m_nDamageIgnoreLV;
	public int m_nNullDamageLV;
	public int m_nMetalDamageLV;
	public int m_nWoodDamageLV;
	public int m_nWaterDamageLV;
	public int m_nFireDamageLV;
	public int m_nEarthDamageLV;
	public int m_nNullDefendLV;
	public int m_nMetalDefendLV;
	public int m_nWoodDefendLV;
	public int m_nWaterDefendLV;
	public int m_nFireDefendLV;
	public int m_nEarthDefendLV;

	/// <summary>
	/// Strings start empty rather than null, so Serialize can pass them to DataUtil.Write on a
	/// fresh object. The numeric zeros match the defaults C# already gives these fields.
	/// </summary>
	public StrucCTblFigure()
	{
		m_nTemplateID = 0;
		m_strRemark = "";
		m_strRemark2 = "";
		m_nLevel = 0;
		m_nNormalAttack = 0;
		m_nNormalDefence = 0;
		m_lMaxLife = 0;
		m_nBaoji = 0;
		m_nRenxing = 0;
		m_nReduceDamage = 0;
		m_nReduceDamgeIgnore = 0;
		m_nBaojiHurt = 0;
		m_nBaojiHurtIgnore = 0;
		m_nDefinitelyHurt = 0;
		m_nDefinitelyHurtIgnore = 0;
		m_nElementDamage = 0;
		m_nMetalDefense = 0;
		m_nWoodDefense = 0;
		m_nWaterDefense = 0;
		m_nFireDefense = 0;
		m_nEarthDefense = 0;
		m_nBaojiLv = 0;
		m_nRenxinglv = 0;
		m_nReduceDamageLv = 0;
		m_nReduceDamageInt = 0;
		m_nBaojiHurtLV = 0;
		m_nBaojiHurtIgnoreLV = 0;
		m_nBaseSkillDamageLV = 0;
		m_nBaseSkillIgnoreLV = 0;
		m_nNormalSkillDamageLV = 0;
		m_nNormalSkillIgnoreLV = 0;
		m_nBigSkillDamageLV = 0;
		m_nBigSkillIgnoreLV = 0;
		m_nMagicIgnoreLV = 0;
		m_nDamageAddLV = 0;
		m_nDamageIgnoreLV = 0;
		m_nNullDamageLV = 0;
		m_nMetalDamageLV = 0;
		m_nWoodDamageLV = 0;
		m_nWaterDamageLV = 0;
		m_nFireDamageLV = 0;
		m_nEarthDamageLV = 0;
		m_nNullDefendLV = 0;
		m_nMetalDefendLV = 0;
		m_nWoodDefendLV = 0;
		m_nWaterDefendLV = 0;
		m_nFireDefendLV = 0;
		m_nEarthDefendLV = 0;
	}

	/// <summary>
	/// The stream must sit at the start of a record written by Serialize. If it ends early,
	/// BinaryReader throws EndOfStreamException after overwriting the fields already read.
	/// </summary>
	public void Deserialize(BinaryReader br)
	{
		m_nTemplateID = br.ReadInt32();
		// The string size depends on its content, so every later field is found only by reading
		// these first.
		m_strRemark = GameData.DataUtil.ReadString(br);
		m_strRemark2 = GameData.DataUtil.ReadString(br);
		m_nLevel = br.ReadInt32();
		m_nNormalAttack = br.ReadInt32();
		m_nNormalDefence = br.ReadInt32();
		m_lMaxLife = br.ReadInt64();
		m_nBaoji = br.ReadInt32();
		m_nRenxing = br.ReadInt32();
		m_nReduceDamage = br.ReadInt32();
		m_nReduceDamgeIgnore = br.ReadInt32();
		m_nBaojiHurt = br.ReadInt32();
		m_nBaojiHurtIgnore = br.ReadInt32();
		m_nDefinitelyHurt = br.ReadInt32();
		m_nDefinitelyHurtIgnore = br.ReadInt32();
		m_nElementDamage = br.ReadInt32();
		m_nMetalDefense = br.ReadInt32();
		m_nWoodDefense = br.ReadInt32();
		m_nWaterDefense = br.ReadInt32();
		m_nFireDefense = br.ReadInt32();
		m_nEarthDefense = br.ReadInt32();
		m_nBaojiLv = br.ReadInt32();
		m_nRenxinglv = br.ReadInt32();
		m_nReduceDamageLv = br.ReadInt32();
		m_nReduceDamageInt = br.ReadInt32();
		m_nBaojiHurtLV = br.ReadInt32();
		m_nBaojiHurtIgnoreLV = br.ReadInt32();
		m_nBaseSkillDamageLV = br.ReadInt32();
		m_nBaseSkillIgnoreLV = br.ReadInt32();
		m_nNormalSkillDamageLV = br.ReadInt32();
		m_nNormalSkillIgnoreLV = br.ReadInt32();
		m_nBigSkillDamageLV = br.ReadInt32();
		m_nBigSkillIgnoreLV = br.ReadInt32();
		m_nMagicIgnoreLV = br.ReadInt32();
		m_nDamageAddLV = br.ReadInt32();
		m_nDamageIgnoreLV = br.ReadInt32();
		m_nNullDamageLV = br.ReadInt32();
		m_nMetalDamageLV = br.ReadInt32();
		m_nWoodDamageLV = br.ReadInt32();
		m_nWaterDamageLV = br.ReadInt32();
		m_nFireDamageLV = br.ReadInt32();
		m_nEarthDamageLV = br.ReadInt32();
		m_nNullDefendLV = br.ReadInt32();
		m_nMetalDefendLV = br.ReadInt32();
		m_nWoodDefendLV = br.ReadInt32();
		m_nWaterDefendLV = br.ReadInt32();
		m_nFireDefendLV = br.ReadInt32();
		m_nEarthDefendLV = br.ReadInt32();
	}

	/// <summary>
	/// With 45 int fields at four bytes and one long at eight, a record takes 188 bytes plus
	/// whatever DataUtil writes for the two remark strings.
	/// </summary>
	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nTemplateID);
		GameData.DataUtil.Write(bw, m_strRemark);
		GameData.DataUtil.Write(bw, m_strRemark2);
		bw.Write(m_nLevel);
		bw.Write(m_nNormalAttack);
		bw.Write(m_nNormalDefence);
		// The long overload is chosen by the field's type and writes eight bytes, matching
		// ReadInt64.
		bw.Write(m_lMaxLife);
		bw.Write(m_nBaoji);
		bw.Write(m_nRenxing);
		bw.Write(m_nReduceDamage);
		bw.Write(m_nReduceDamgeIgnore);
		bw.Write(m_nBaojiHurt);
		bw.Write(m_nBaojiHurtIgnore);
		bw.Write(m_nDefinitelyHurt);
		bw.Write(m_nDefinitelyHurtIgnore);
		bw.Write(m_nElementDamage);
		bw.Write(m_nMetalDefense);
		bw.Write(m_nWoodDefense);
		bw.Write(m_nWaterDefense);
		bw.Write(m_nFireDefense);
		bw.Write(m_nEarthDefense);
		bw.Write(m_nBaojiLv);
		bw.Write(m_nRenxinglv);
		bw.Write(m_nReduceDamageLv);
		bw.Write(m_nReduceDamageInt);
		bw.Write(m_nBaojiHurtLV);
		bw.Write(m_nBaojiHurtIgnoreLV);
		bw.Write(m_nBaseSkillDamageLV);
		bw.Write(m_nBaseSkillIgnoreLV);
		bw.Write(m_nNormalSkillDamageLV);
		bw.Write(m_nNormalSkillIgnoreLV);
		bw.Write(m_nBigSkillDamageLV);
		bw.Write(m_nBigSkillIgnoreLV);
		bw.Write(m_nMagicIgnoreLV);
		bw.Write(m_nDamageAddLV);
		bw.Write(m_nDamageIgnoreLV);
		bw.Write(m_nNullDamageLV);
		bw.Write(m_nMetalDamageLV);
		bw.Write(m_nWoodDamageLV);
		bw.Write(m_nWaterDamageLV);
		bw.Write(m_nFireDamageLV);
		bw.Write(m_nEarthDamageLV);
		bw.Write(m_nNullDefendLV);
		bw.Write(m_nMetalDefendLV);
		bw.Write(m_nWoodDefendLV);
		bw.Write(m_nWaterDefendLV);
		bw.Write(m_nFireDefendLV);
		bw.Write(m_nEarthDefendLV);
	}
}
}
