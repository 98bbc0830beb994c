/*
 * Holds one row of a PvP skill-level data table and converts it to and from a binary stream. The
 * constructor gives every field 0 or an empty string, Deserialize overwrites all of them from a
 * BinaryReader, and Serialize writes them back with a BinaryWriter. Both methods walk the same 44
 * fields in the same order: 16 Int32 values, 3 doubles and 25 strings. The byte layout is defined
 * only by that shared order, and strings pass through DataUtil helpers in both directions.
 */
using System;
using System.IO;
using GameData;
namespace Tableload
{
/// <summary>
/// The attribute marks the type for serializers that honor it, which is separate from the
/// hand-written binary format below.
/// </summary>
[System.Serializable]
    public class StrucCTblSkillLevelPvp
    {
       /// <summary>
       /// These fields are declared in the same order they are read and written, but the method
       /// bodies, not this declaration order, fix the stream layout.
       /// </summary>
       public Int32      m_nskillid;                       // 技能id
       public String      m_strDescription;                 // 技能描述
       public Int32      m_nIsShow;                        // 主技能0，被动技能1
       public Int32      m_ntype;                          // 1技能2普通3高级
       public Int32      m_nskilltype;                     // 1 物理，2 魔法
       public String      m_strAtlas;                       // 图集
       public String      m_strIcon;                        // 技能图标
       public Int32      m_nDecreaseCD;                    // cd减少
       public Int32      m_nCD;                            // CD(编辑器中CD*10000)
       /// <summary>
       /// Stored as a double, so it takes 8 bytes in the stream rather than the 4 of the Int32
       /// fields around it.
       /// </summary>
       public double  m_dActionTime;                    // 执行时间
       public double  m_dSkillSize;                     // 技能半径
       public double  m_dAllPercent;                    // 总伤害比例
       public String      m_strshareCD;                     // 共享cd
       public Int32      m_nInitCD;                        // 初始cd持续时间
       public Int32      m_nJHlevel;                       // 解锁等级
       public Int32      m_nStage;                         // 对应技能解锁关卡
       public Int32      m_nTPlevel;                       // 天赋技能必要
       public Int32      m_nMaxlevel;                      // 初始最大等级
       public Int32      m_nSkillPoint;                    // 技能点消耗
       public String      m_strBringBuffID;                 // 技能携带的buff(格式msg）
       public Int32      m_nEleType;                       // 元素类型
       public String      m_strPassiveAttr;                 // 被动影响属性，欧拉快编辑用
       public String      m_strFloatValue;                  // 浮动伤害，欧拉快编辑用
       public Int32      m_nMaxHpPercentDamage;            // 是否按最大HP加成伤害
       public String      m_strHitAddEnergy;                // 技能命中额外增加能量
       public String      m_strBeHitAddEnergy;              // 技能被击中额外增加能量
       public String      m_strDamage;                      // 其他数据，奇奇怪怪的通用技能参数
       /// <summary>
       /// The fourteen numbered string fields sit next to each other in the stream, between
       /// m_strDamage and m_nCommanderId. Nothing in this class interprets their content.
       /// </summary>
       public String      m_strindex1;
       public String      m_strindex2;
       public String      m_strindex3;
       public String      m_strindex4;
       public String      m_strindex5;
       public String      m_strindex6;
       public String      m_strindex7;
       public String      m_strindex8;
       public String      m_strindex9;
       public String      m_strindex10;
       public String      m_strindex11;
       public String      m_strindex12;
       public String      m_strindex13;
       public String      m_strindex14;
       public Int32      m_nCommanderId;                   // 主置技能（0，小兵技能；其他：大本营技能）（（老的是超武技能ID）
       public Int32      m_nExplodeSkillID;                // 随机出招id
       public String      m_strSkillStorage;                // 技能仓库（1可以入仓库   0不可以）
        /// <summary>
        /// Every field starts with a non-null value, so a row built in code and then passed to
        /// Serialize hands DataUtil.Write empty strings rather than null references.
        /// </summary>
        public StrucCTblSkillLevelPvp()
        {
            m_nskillid =                          0;
            m_strDescription =                    "";
            m_nIsShow =                           0;
            m_ntype =                             0;
            m_nskilltype =                        0;
            m_strAtlas =                          "";
            m_strIcon =                           "";
            m_nDecreaseCD =                       0;
            m_nCD =                               0;
            m_dActionTime =                       0;
            m_dSkillSize =                        0;
            m_dAllPercent =                       0;
            m_strshareCD =                        "";
            m_nInitCD =                           0;
            m_nJHlevel =                          0;
            m_nStage =                            0;
            m_nTPlevel =                          0;
            m_nMaxlevel =                         0;
            m_nSkillPoint =                       0;
            m_strBringBuffID =                    "";
            m_nEleType =                          0;
            m_strPassiveAttr =                    "";
            m_strFloatValue =                     "";
            m_nMaxHpPercentDamage =               0;
            m_strHitAddEnergy =                   "";
            m_strBeHitAddEnergy =                 "";
            m_strDamage =                         "";
            m_strindex1 =                         "";
            m_strindex2 =                         "";
            m_strindex3 =                         "";
            m_strindex4 =                         "";
            m_strindex5 =                         "";
            m_strindex6 =                         "";
            m_strindex7 =                         "";
            m_strindex8 =                         "";
            m_strindex9 =                         "";
            m_strindex10 =                        "";
            m_strindex11 =                        "";
            m_strindex12 =                        "";
            m_strindex13 =                        "";
            m_strindex14 =                        "";
            m_nCommanderId =                      0;
            m_nExplodeSkillID =                   0;
            m_strSkillStorage =                   "";
        }
        /// <summary>
        /// Fills this instance from the reader's current position and consumes exactly one row,
        /// which leaves the reader at the start of whatever follows. Fields are assigned one after
        /// another. If a read throws midway, for example BinaryReader's EndOfStreamException,
        /// fields before the failure hold new values and the rest keep their old ones.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {        
            // Each ReadInt32 consumes 4 little-endian bytes. The fixed-size part of a row is 16×4
            // + 3×8 = 88 bytes, and the 25 strings add whatever DataUtil.ReadString consumes.
            m_nskillid =               br.ReadInt32();
            m_strDescription =         DataUtil.ReadString(br);
            m_nIsShow =                br.ReadInt32();
            m_ntype =                  br.ReadInt32();
            m_nskilltype =             br.ReadInt32();
            m_strAtlas =               DataUtil.ReadString(br);
            m_strIcon =                DataUtil.ReadString(br);
            m_nDecreaseCD =            br.ReadInt32();
            m_nCD =                    br.ReadInt32();
            // The three doubles are read back to back, 8 bytes each. Swapping any of them with an
            // Int32 field would shift every later field.
            m_dActionTime =            br.ReadDouble();
            m_dSkillSize =             br.ReadDouble();
            m_dAllPercent =            br.ReadDouble();
            m_strshareCD =             DataUtil.ReadString(br);
            m_nInitCD =                br.ReadInt32();
            m_nJHlevel =               br.ReadInt32();
            m_nStage =                 br.ReadInt32();
            m_nTPlevel =               br.ReadInt32();
            m_nMaxlevel =              br.ReadInt32();
            m_nSkillPoint =            br.ReadInt32();
            m_strBringBuffID =         DataUtil.ReadString(br);
            m_nEleType =               br.ReadInt32();
            m_strPassiveAttr =         DataUtil.ReadString(br);
            m_strFloatValue =          DataUtil.ReadString(br);
            m_nMaxHpPercentDamage =    br.ReadInt32();
            m_strHitAddEnergy =        DataUtil.ReadString(br);
            m_strBeHitAddEnergy =      DataUtil.ReadString(br);
            m_strDamage =              DataUtil.ReadString(br);
            // A field inserted here, or anywhere else, must be added at the same position in
            // Serialize, or every field after it is misread.
            m_strindex1 =              DataUtil.ReadString(br);
            m_strindex2 =              DataUtil.ReadString(br);
            m_strindex3 =              DataUtil.ReadString(br);
            m_strindex4 =              DataUtil.ReadString(br);
            m_strindex5 =              DataUtil.ReadString(br);
            m_strindex6 =              DataUtil.ReadString(br);
            m_strindex7 =              DataUtil.ReadString(br);
            m_strindex8 =              DataUtil.ReadString(br);
            m_strindex9 =              DataUtil.ReadString(br);
            m_strindex10 =             DataUtil.ReadString(br);
            m_strindex11 =             DataUtil.ReadString(br);
            m_strindex12 =             DataUtil.ReadString(br);
            m_strindex13 =             DataUtil.ReadString(br);
            m_strindex14 =             DataUtil.ReadString(br);
            // These two Int32 values follow 25 strings. Their bytes are located correctly only if
            // each earlier string was read back with the same length it was written with.
            m_nCommanderId =           br.ReadInt32();
            m_nExplodeSkillID =        br.ReadInt32();
            // This is the last field of the row, so afterwards the reader sits at the next row's
            // m_nskillid, if one follows.
            m_strSkillStorage =        DataUtil.ReadString(br);
        }
       /// <summary>
       /// Writes the fields in exactly the order Deserialize reads them, so numeric fields read
       /// back unchanged. No row length or count is written, so only the field order marks where a
       /// row ends.
       /// </summary>
       public void Serialize(BinaryWriter bw)
        {
            // BinaryWriter.Write picks its overload from the field's type. Changing a field's
            // declared type therefore changes the stream layout even though this line stays the
            // same.
            bw.Write(m_nskillid);
            DataUtil.Write(bw,m_strDescription);
            bw.Write(m_nIsShow);
            bw.Write(m_ntype);
            bw.Write(m_nskilltype);
            DataUtil.Write(bw,m_strAtlas);
            DataUtil.Write(bw,m_strIcon);
            bw.Write(m_nDecreaseCD);
            bw.Write(m_nCD);
            // The three doubles are written as 8-byte IEEE 754 values, matching the ReadDouble
            // calls in Deserialize.
            bw.Write(m_dActionTime);
            bw.Write(m_dSkillSize);
            bw.Write(m_dAllPercent);
            DataUtil.Write(bw,m_strshareCD);
            bw.Write(m_nInitCD);
            bw.Write(m_nJHlevel);
            bw.Write(m_nStage);
            bw.Write(m_nTPlevel);
            bw.Write(m_nMaxlevel);
            bw.Write(m_nSkillPoint);
            DataUtil.Write(bw,m_strBringBuffID);
            bw.Write(m_nEleType);
            DataUtil.Write(bw,m_strPassiveAttr);
            DataUtil.Write(bw,m_strFloatValue);
            bw.Write(m_nMaxHpPercentDamage);
            DataUtil.Write(bw,m_strHitAddEnergy);
            DataUtil.Write(bw,m_strBeHitAddEnergy);
            DataUtil.Write(bw,m_strDamage);
            DataUtil.Write(bw,m_strindex1);
            DataUtil.Write(bw,m_strindex2);
            DataUtil.Write(bw,m_strindex3);
            DataUtil.Write(bw,m_strindex4);
            DataUtil.Write(bw,m_strindex5);
            DataUtil.Write(bw,m_strindex6);
            DataUtil.Write(bw,m_strindex7);
            DataUtil.Write(bw,m_strindex8);
            DataUtil.Write(bw,m_strindex9);
            DataUtil.Write(bw,m_strindex10);
            DataUtil.Write(bw,m_strindex11);
            DataUtil.Write(bw,m_strindex12);
            DataUtil.Write(bw,m_strindex13);
            DataUtil.Write(bw,m_strindex14);
            bw.Write(m_nCommanderId);
            bw.Write(m_nExplodeSkillID);
            // This must stay the final write, to match the final read in Deserialize.
            DataUtil.Write(bw,m_strSkillStorage);
        }
    };
}
