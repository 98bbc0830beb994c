/*
 * Holds one row of an accessory table and converts it to and from a binary stream. The constructor
 * gives every field a zero or empty-string value. Deserialize and Serialize then read and write
 * the same 33 fields in the same fixed order: 26 Int32 values through BinaryReader and
 * BinaryWriter, and 7 strings through DataUtil. The stream carries no field names or count, so the
 * two methods must change together. A record written by Serialize reads back through Deserialize
 * only if the reader starts at that record's first byte.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
	//ID,名称,部件,套装ID,套装名称,最低角色,分解获得,品质,熔炼碎片,基础属性组（默认）,基础属性组（强化）,灌注等级上限,强化等级上限,灌注属性,固定基础属性组,固定基础属性随机组,默认出现基础属性随机组1(写死范围),默认出现基础属性随机组2(写死范围),默认出现基础属性随机组3(写死范围),默认出现基础属性随机组4(写死范围),刷新基础属性随机组1,刷新基础属性随机组2,刷新基础属性随机组3,刷新基础属性随机组4,暴击基础属性随机组1(暂时用不上),暴击基础属性随机组2(暂时用不上),暴击基础属性随机组3(暂时用不上),暴击基础属性随机组4(暂时用不上),暴击刷新次数,技能属性组1(写死范围),技能属性组2(写死范围),技能属性随机组1,技能属性随机组2
	[Serializable]
	public class StrucCTblMasterAccessory
	{
		#region 构造函数
		/// <summary>
		/// Every int starts at 0 and every string at "", so no string field is null if a row built
		/// here is passed to Serialize without first being filled by Deserialize.
		/// </summary>
		public StrucCTblMasterAccessory()
		{
			m_nItemID = 0;
			m_strName = "";
			m_nPos = 0;
			m_nSuitID = 0;
			m_strSuitName = "";
			m_nNeedLevel = 0;
			m_strDecompose = "";
			m_nGrade = 0;
			m_strSmeltFragment = "";
			m_strAddAttr = "";
			m_strIntensifyAttr = "";
			m_nJLLevelMax = 0;
			m_nQHLevelMax = 0;
			m_strJlAttr = "";
			m_nFixedBaseAttrGroup = 0;
			m_nFixedRandBaseAttrGroup = 0;
			m_nDefaultBaseAttrRandGroup1st = 0;
			m_nDefaultBaseAttrRandGroup2nd = 0;
			m_nDefaultBaseAttrRandGroup3rd = 0;
			m_nDefaultBaseAttrRandGroup4th = 0;
			m_nRefreshBaseAttrRandGroup1st = 0;
			m_nRefreshBaseAttrRandGroup2nd = 0;
			m_nRefreshBaseAttrRandGroup3rd = 0;
			m_nRefreshBaseAttrRandGroup4th = 0;
			m_nCriticalBaseAttrRandGroup1st = 0;
			m_nCriticalBaseAttrRandGroup2nd = 0;
			m_nCriticalBaseAttrRandGroup3rd = 0;
			m_nCriticalBaseAttrRandGroup4th = 0;
			m_nRefreshCriticalCount = 0;
			m_nSkillAttrGroup1st = 0;
			m_nSkillAttrGroup2nd = 0;
			m_nRefreshSkillAttrRandGroup1st = 0;
			m_nRefreshSkillAttrRandGroup2nd = 0;
		}
		#endregion
		#region 数据定义
		/// <summary>
		/// Declaration order follows the column list in the header comment. The IO methods use that
		/// same order, which fixes the byte layout.
		/// </summary>
		public int m_nItemID;
		public String m_strName;
		public int m_nPos;
		public int m_nSuitID;
		public String m_strSuitName;
		public int m_nNeedLevel;
		public String m_strDecompose;
		public int m_nGrade;
		public String m_strSmeltFragment;
		public String m_strAddAttr;
		public String m_strIntensifyAttr;
		public int m_nJLLevelMax;
		public int m_nQHLevelMax;
		public String m_strJlAttr;
		public int m_nFixedBaseAttrGroup;
		public int m_nFixedRandBaseAttrGroup;
		/// <summary>
		/// The Default, Refresh and Critical sets each have four fields. The IO methods handle each
		/// set as a block of four Int32 values, in the order 1st, 2nd, 3rd, 4th.
		/// </summary>
		public int m_nDefaultBaseAttrRandGroup1st;
		public int m_nDefaultBaseAttrRandGroup2nd;
		public int m_nDefaultBaseAttrRandGroup3rd;
		public int m_nDefaultBaseAttrRandGroup4th;
		public int m_nRefreshBaseAttrRandGroup1st;
		public int m_nRefreshBaseAttrRandGroup2nd;
		public int m_nRefreshBaseAttrRandGroup3rd;
		public int m_nRefreshBaseAttrRandGroup4th;
		public int m_nCriticalBaseAttrRandGroup1st;
		public int m_nCriticalBaseAttrRandGroup2nd;
		public int m_nCriticalBaseAttrRandGroup3rd;
		public int m_nCriticalBaseAttrRandGroup4th;
		public int m_nRefreshCriticalCount;
		public int m_nSkillAttrGroup1st;
		public int m_nSkillAttrGroup2nd;
		public int m_nRefreshSkillAttrRandGroup1st;
		public int m_nRefreshSkillAttrRandGroup2nd;
		#endregion
		#region 数据IO
		/// <summary>
		/// Overwrites each field in order, with nothing to mark where a field begins. Reading a
		/// string where an int was written, or the reverse, shifts every later field. If the stream
		/// ends early, BinaryReader throws EndOfStreamException, and the fields read before that
		/// point keep their new values.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nItemID = br.ReadInt32();
			m_strName = DataUtil.ReadString(br);
			m_nPos = br.ReadInt32();
			m_nSuitID = br.ReadInt32();
			m_strSuitName = DataUtil.ReadString(br);
			m_nNeedLevel = br.ReadInt32();
			m_strDecompose = DataUtil.ReadString(br);
			m_nGrade = br.ReadInt32();
			// These three strings sit next to each other with no ints between them, so swapping
			// any two corrupts only their contents and leaves the offsets of later fields
			// unchanged.
			m_strSmeltFragment = DataUtil.ReadString(br);
			m_strAddAttr = DataUtil.ReadString(br);
			m_strIntensifyAttr = DataUtil.ReadString(br);
			m_nJLLevelMax = br.ReadInt32();
			m_nQHLevelMax = br.ReadInt32();
			m_strJlAttr = DataUtil.ReadString(br);
			m_nFixedBaseAttrGroup = br.ReadInt32();
			m_nFixedRandBaseAttrGroup = br.ReadInt32();
			m_nDefaultBaseAttrRandGroup1st = br.ReadInt32();
			m_nDefaultBaseAttrRandGroup2nd = br.ReadInt32();
			m_nDefaultBaseAttrRandGroup3rd = br.ReadInt32();
			m_nDefaultBaseAttrRandGroup4th = br.ReadInt32();
			m_nRefreshBaseAttrRandGroup1st = br.ReadInt32();
			m_nRefreshBaseAttrRandGroup2nd = br.ReadInt32();
			m_nRefreshBaseAttrRandGroup3rd = br.ReadInt32();
			m_nRefreshBaseAttrRandGroup4th = br.ReadInt32();
			m_nCriticalBaseAttrRandGroup1st = br.ReadInt32();
			m_nCriticalBaseAttrRandGroup2nd = br.ReadInt32();
			m_nCriticalBaseAttrRandGroup3rd = br.ReadInt32();
			m_nCriticalBaseAttrRandGroup4th = br.ReadInt32();
			// This single int comes between the Critical block and the skill groups. Removing it
			// moves every later value up by four bytes.
			m_nRefreshCriticalCount = br.ReadInt32();
			m_nSkillAttrGroup1st = br.ReadInt32();
			m_nSkillAttrGroup2nd = br.ReadInt32();
			m_nRefreshSkillAttrRandGroup1st = br.ReadInt32();
			m_nRefreshSkillAttrRandGroup2nd = br.ReadInt32();
		}
		/// <summary>
		/// Mirrors Deserialize step for step. For example, a row with m_nItemID 5 writes the four
		/// bytes of 5 first, then m_strName in DataUtil's string format, then m_nPos.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nItemID);
			DataUtil.Write(bw, m_strName);
			bw.Write(m_nPos);
			bw.Write(m_nSuitID);
			DataUtil.Write(bw, m_strSuitName);
			bw.Write(m_nNeedLevel);
			DataUtil.Write(bw, m_strDecompose);
			bw.Write(m_nGrade);
			DataUtil.Write(bw, m_strSmeltFragment);
			DataUtil.Write(bw, m_strAddAttr);
			DataUtil.Write(bw, m_strIntensifyAttr);
			bw.Write(m_nJLLevelMax);
			bw.Write(m_nQHLevelMax);
			DataUtil.Write(bw, m_strJlAttr);
			bw.Write(m_nFixedBaseAttrGroup);
			bw.Write(m_nFixedRandBaseAttrGroup);
			bw.Write(m_nDefaultBaseAttrRandGroup1st);
			bw.Write(m_nDefaultBaseAttrRandGroup2nd);
			bw.Write(m_nDefaultBaseAttrRandGroup3rd);
			bw.Write(m_nDefaultBaseAttrRandGroup4th);
			bw.Write(m_nRefreshBaseAttrRandGroup1st);
			bw.Write(m_nRefreshBaseAttrRandGroup2nd);
			bw.Write(m_nRefreshBaseAttrRandGroup3rd);
			bw.Write(m_nRefreshBaseAttrRandGroup4th);
			bw.Write(m_nCriticalBaseAttrRandGroup1st);
			bw.Write(m_nCriticalBaseAttrRandGroup2nd);
			bw.Write(m_nCriticalBaseAttrRandGroup3rd);
			bw.Write(m_nCriticalBaseAttrRandGroup4th);
			bw.Write(m_nRefreshCriticalCount);
			bw.Write(m_nSkillAttrGroup1st);
			bw.Write(m_nSkillAttrGroup2nd);
			bw.Write(m_nRefreshSkillAttrRandGroup1st);
			// The last value in the record. A reader that stops here is positioned at the next
			// record's first byte.
			bw.Write(m_nRefreshSkillAttrRandGroup2nd);
		}
		#endregion
	}
}
