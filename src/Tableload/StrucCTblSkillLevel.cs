/*
 * Holds one row of a skill-level table as 74 public fields: 34 ints and 40 strings. The row can be
 * copied to and from a binary stream. The constructor sets every int to 0 and every string to "",
 * so a new row can be serialized before it is ever filled. Deserialize and Serialize walk the
 * fields in the same fixed order, mixing BinaryReader/BinaryWriter for ints with DataUtil for
 * strings. That shared order is the whole file format: there are no field tags, lengths or version
 * markers, so both methods must change together.
 */
using System;
using System.IO;
using GameData;
using Tableload;

 namespace Tableload
{ 

	/// <summary>
	/// The Serializable attribute only affects .NET runtime serialization; the hand-written
	/// Serialize and Deserialize methods below do not depend on it.
	/// </summary>
	[Serializable]
	public class StrucCTblSkillLevel
	{

	    /// <summary>
	    /// Assigns all 74 fields so none is left null. Strings start as "" rather than null, so a
	    /// default row passes empty strings to DataUtil.Write instead of nulls.
	    /// </summary>
	    public StrucCTblSkillLevel()        
	    {
	        // The assignment order here mirrors the stream order, which makes it easy to check
	        // that a newly added field also appears in Deserialize and Serialize.
	        m_nskillid = 0;
	        m_strDescription = "";
	        m_strNote = "";
	        m_strBaseDescription = "";
	        m_strLanguageName = "";
	        m_strLanguageDescription = "";
	        m_strBtnDesc = "";
	        m_nIsShow = 0;
	        m_ntype = 0;
	        m_nskilltype = 0;
	        m_nskillHitType = 0;
	        m_nFightCalc = 0;
	        m_nSFightScore = 0;
	        m_strAtlas = "";
	        m_strIcon = "";
	        m_ncollectEnergy = 0;
	        m_ncostCollectEnergyStage = 0;
	        m_ncollectEnergyStage = 0;
	        m_nCostHp = 0;
	        m_nCostMp = 0;
	        m_strDecreaseCD = "";
	        m_nCD = 0;
	        m_nChargeTimes = 0;
	        m_nCDInterval = 0;
	        m_strshareCD = "";
	        m_nInitCD = 0;
	        m_nJHlevel = 0;
	        m_nStage = 0;
	        m_nTPlevel = 0;
	        m_nDevelopID = 0;
	        m_nMaxlevel = 0;
	        m_strBringBuffID = "";
	        m_nEleType = 0;
	        m_strPassiveAttr = "";
	        m_nMassValue = 0;
	        m_strMassWeight = "";
	        m_nMaxHpPercentDamage = 0;
	        m_strHitAddEnergy = "";
	        m_strBeHitAddEnergy = "";
	        m_nHitAddBlueEnergy = 0;
	        m_nHitAddBlueEnergyMax = 0;
	        m_strHurtSteadyShieldValue = "";
	        m_strDamageAbility = "";
	        m_strDamage = "";
	        m_strPVPDamage = "";
	        m_strindex1 = "";
	        m_strindex2 = "";
	        m_strindex3 = "";
	        m_strindex4 = "";
	        m_strindex5 = "";
	        m_strindex6 = "";
	        m_strindex7 = "";
	        m_strindex8 = "";
	        m_strindex9 = "";
	        m_strindex10 = "";
	        m_strindex11 = "";
	        m_strindex12 = "";
	        m_strindex13 = "";
	        m_strindex14 = "";
	        m_nindexScore = 0;
	        m_nindexProtectPoint = 0;
	        m_nCommanderId = 0;
	        m_nContinueOnSwitchHero = 0;
	        m_nExplorSkillId = 0;
	        m_nChargeId = 0;
	        m_strObjType = "";
	        m_strObjFindCondition = "";
	        m_strTriggerEventType = "";
	        m_strTriggerEventName = "";
	        m_strTriggerEventParam = "";
	        m_strOnceAgainSkill = "";
	        m_nRelationSkillID = 0;
	        m_strChangeAction = "";
	        m_nTeamVisible = 0;
	    }
	    /// <summary>
	    /// Overwrites every field from the reader's current position and leaves the stream just
	    /// past this row, so the caller can read several rows back to back from one stream. Nothing
	    /// is range-checked: any int or string in the stream is stored as-is.
	    /// </summary>
	    public void Deserialize(BinaryReader br)
        {
            // ReadInt32 consumes exactly 4 little-endian bytes. Across the 34 int fields that is
            // 136 bytes per row, plus whatever DataUtil uses for the 40 strings.
            m_nskillid = br.ReadInt32();
            // Strings are read only through DataUtil, so they must have been written with
            // DataUtil.Write. Reading them with BinaryReader.ReadString would only line up if both
            // use the same encoding.
            m_strDescription = DataUtil.ReadString(br);
            m_strNote = DataUtil.ReadString(br);
            m_strBaseDescription = DataUtil.ReadString(br);
            m_strLanguageName = DataUtil.ReadString(br);
            m_strLanguageDescription = DataUtil.ReadString(br);
            m_strBtnDesc = DataUtil.ReadString(br);
            m_nIsShow = br.ReadInt32();
            m_ntype = br.ReadInt32();
            m_nskilltype = br.ReadInt32();
            m_nskillHitType = br.ReadInt32();
            m_nFightCalc = br.ReadInt32();
            m_nSFightScore = br.ReadInt32();
            m_strAtlas = DataUtil.ReadString(br);
            m_strIcon = DataUtil.ReadString(br);
            m_ncollectEnergy = br.ReadInt32();
            m_ncostCollectEnergyStage = br.ReadInt32();
            m_ncollectEnergyStage = br.ReadInt32();
            m_nCostHp = br.ReadInt32();
            m_nCostMp = br.ReadInt32();
            m_strDecreaseCD = DataUtil.ReadString(br);
            m_nCD = br.ReadInt32();
            m_nChargeTimes = br.ReadInt32();
            m_nCDInterval = br.ReadInt32();
            m_strshareCD = DataUtil.ReadString(br);
            m_nInitCD = br.ReadInt32();
            m_nJHlevel = br.ReadInt32();
            m_nStage = br.ReadInt32();
            m_nTPlevel = br.ReadInt32();
            m_nDevelopID = br.ReadInt32();
            m_nMaxlevel = br.ReadInt32();
            m_strBringBuffID = DataUtil.ReadString(br);
            m_nEleType = br.ReadInt32();
            m_strPassiveAttr = DataUtil.ReadString(br);
            m_nMassValue = br.ReadInt32();
            m_strMassWeight = DataUtil.ReadString(br);
            m_nMaxHpPercentDamage = br.ReadInt32();
            m_strHitAddEnergy = DataUtil.ReadString(br);
            m_strBeHitAddEnergy = DataUtil.ReadString(br);
            m_nHitAddBlueEnergy = br.ReadInt32();
            m_nHitAddBlueEnergyMax = br.ReadInt32();
            m_strHurtSteadyShieldValue = DataUtil.ReadString(br);
            m_strDamageAbility = DataUtil.ReadString(br);
            m_strDamage = DataUtil.ReadString(br);
            m_strPVPDamage = DataUtil.ReadString(br);
            // The fourteen index strings are read in ascending order, index1 through index14.
            // Swapping any two would silently exchange their contents, because all fourteen have
            // the same type.
            m_strindex1 = DataUtil.ReadString(br);
            m_strindex2 = DataUtil.ReadString(br);
            m_strindex3 = DataUtil.ReadString(br);
            m_strindex4 = DataUtil.ReadString(br);
            m_strindex5 = DataUtil.ReadString(br);
            m_strindex6 = DataUtil.ReadString(br);
            m_strindex7 = DataUtil.ReadString(br);
            m_strindex8 = DataUtil.ReadString(br);
            m_strindex9 = DataUtil.ReadString(br);
            m_strindex10 = DataUtil.ReadString(br);
            m_strindex11 = DataUtil.ReadString(br);
            m_strindex12 = DataUtil.ReadString(br);
            m_strindex13 = DataUtil.ReadString(br);
            m_strindex14 = DataUtil.ReadString(br);
            m_nindexScore = br.ReadInt32();
            m_nindexProtectPoint = br.ReadInt32();
            m_nCommanderId = br.ReadInt32();
            m_nContinueOnSwitchHero = br.ReadInt32();
            m_nExplorSkillId = br.ReadInt32();
            m_nChargeId = br.ReadInt32();
            m_strObjType = DataUtil.ReadString(br);
            m_strObjFindCondition = DataUtil.ReadString(br);
            m_strTriggerEventType = DataUtil.ReadString(br);
            m_strTriggerEventName = DataUtil.ReadString(br);
            m_strTriggerEventParam = DataUtil.ReadString(br);
            m_strOnceAgainSkill = DataUtil.ReadString(br);
            m_nRelationSkillID = br.ReadInt32();
            m_strChangeAction = DataUtil.ReadString(br);
            // If the stream ends early, ReadInt32 throws EndOfStreamException. Fields already
            // assigned keep their new values and later ones keep their old values, so a failed
            // read can leave the row half-updated.
            m_nTeamVisible = br.ReadInt32();
        }
        /// <summary>
        /// Writes the same 74 fields in exactly the order Deserialize reads them. A row written
        /// here and read back by Deserialize restores every field, as long as DataUtil's write and
        /// read agree. The writer is not flushed or closed here; that is left to the caller.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            // bw.Write with an int picks the 4-byte Int32 overload. Changing a field's type to
            // long or short would change the byte count and shift every field after it.
            bw.Write(m_nskillid);
            // Strings go through DataUtil.Write so that their layout matches DataUtil.ReadString
            // in Deserialize.
            DataUtil.Write(bw, m_strDescription);
            DataUtil.Write(bw, m_strNote);
            DataUtil.Write(bw, m_strBaseDescription);
            DataUtil.Write(bw, m_strLanguageName);
            DataUtil.Write(bw, m_strLanguageDescription);
            DataUtil.Write(bw, m_strBtnDesc);
            bw.Write(m_nIsShow);
            bw.Write(m_ntype);
            bw.Write(m_nskilltype);
            bw.Write(m_nskillHitType);
            bw.Write(m_nFightCalc);
            bw.Write(m_nSFightScore);
            DataUtil.Write(bw, m_strAtlas);
            DataUtil.Write(bw, m_strIcon);
            bw.Write(m_ncollectEnergy);
            bw.Write(m_ncostCollectEnergyStage);
            bw.Write(m_ncollectEnergyStage);
            bw.Write(m_nCostHp);
            bw.Write(m_nCostMp);
            DataUtil.Write(bw, m_strDecreaseCD);
            bw.Write(m_nCD);
            bw.Write(m_nChargeTimes);
            bw.Write(m_nCDInterval);
            DataUtil.Write(bw, m_strshareCD);
            bw.Write(m_nInitCD);
            bw.Write(m_nJHlevel);
            bw.Write(m_nStage);
            bw.Write(m_nTPlevel);
            bw.Write(m_nDevelopID);
            bw.Write(m_nMaxlevel);
            DataUtil.Write(bw, m_strBringBuffID);
            bw.Write(m_nEleType);
            DataUtil.Write(bw, m_strPassiveAttr);
            bw.Write(m_nMassValue);
            DataUtil.Write(bw, m_strMassWeight);
            bw.Write(m_nMaxHpPercentDamage);
            DataUtil.Write(bw, m_strHitAddEnergy);
            DataUtil.Write(bw, m_strBeHitAddEnergy);
            bw.Write(m_nHitAddBlueEnergy);
            bw.Write(m_nHitAddBlueEnergyMax);
            DataUtil.Write(bw, m_strHurtSteadyShieldValue);
            DataUtil.Write(bw, m_strDamageAbility);
            DataUtil.Write(bw, m_strDamage);
            DataUtil.Write(bw, m_strPVPDamage);
            // index1 to index14 are written between m_strPVPDamage and m_nindexScore, matching the
            // read side.
            DataUtil.Write(bw, m_strindex1);
            DataUtil.Write(bw, m_strindex2);
            DataUtil.Write(bw, m_strindex3);
            DataUtil.Write(bw, m_strindex4);
            DataUtil.Write(bw, m_strindex5);
            DataUtil.Write(bw, m_strindex6);
            DataUtil.Write(bw, m_strindex7);
            DataUtil.Write(bw, m_strindex8);
            DataUtil.Write(bw, m_strindex9);
            DataUtil.Write(bw, m_strindex10);
            DataUtil.Write(bw, m_strindex11);
            DataUtil.Write(bw, m_strindex12);
            DataUtil.Write(bw, m_strindex13);
            DataUtil.Write(bw, m_strindex14);
            bw.Write(m_nindexScore);
            bw.Write(m_nindexProtectPoint);
            bw.Write(m_nCommanderId);
            bw.Write(m_nContinueOnSwitchHero);
            bw.Write(m_nExplorSkillId);
            bw.Write(m_nChargeId);
            DataUtil.Write(bw, m_strObjType);
            DataUtil.Write(bw, m_strObjFindCondition);
            DataUtil.Write(bw, m_strTriggerEventType);
            DataUtil.Write(bw, m_strTriggerEventName);
            DataUtil.Write(bw, m_strTriggerEventParam);
            DataUtil.Write(bw, m_strOnceAgainSkill);
            bw.Write(m_nRelationSkillID);
            DataUtil.Write(bw, m_strChangeAction);
            // m_nTeamVisible is the last value in a row, so a new field appended after it must
            // also be appended at the end of Deserialize.
            bw.Write(m_nTeamVisible);
        }

		/// <summary>
		/// The fields below are public and read and written directly, with no properties or
		/// validation; their declaration order does not affect the stream, only the order in the
		/// two methods does.
		/// </summary>
		public int m_nskillid; // 技能id
		public string m_strDescription; // 技能描述 
		public string m_strNote; // 描述 
		public string m_strBaseDescription; // 技能描述（底层） 文字描述（编辑器使用）
		public string m_strLanguageName; // 国际化技能名称
		public string m_strLanguageDescription; // 国际化技能描述 技能描述段落的国际化，使用图片方式做国际化
		public string m_strBtnDesc; // 按钮描述
		public int m_nIsShow; // 是否显示
		public int m_ntype; // 技能大类
		public int m_nskilltype; // 技能职业类型
		public int m_nskillHitType; // 技能击中判定
		public int m_nFightCalc; // 是否参与战力评测[0:否 1:是]
		public int m_nSFightScore; // 增加系统战斗力
		public string m_strAtlas; // 图集路径
		public string m_strIcon; // 技能icon路径
		/// <summary>
		/// The value is stored as a plain int; nothing in this class restricts it to the codes
		/// listed in the comment.
		/// </summary>
		public int m_ncollectEnergy; // 收集的能量类型 0.白1.蓝2.红3.黑
		public int m_ncostCollectEnergyStage; // 消耗需求段位
		public int m_ncollectEnergyStage; // 产生段位
		public int m_nCostHp; // 释放需要消耗的Hp
		public int m_nCostMp; // 释放需要消耗的Mp
		/// <summary>
		/// Like the other string fields, this value is kept as raw text and is never parsed within
		/// this class.
		/// </summary>
		public string m_strDecreaseCD; // 瞬降CD
		public int m_nCD; // CD时间
		public int m_nChargeTimes; // 加载时间
		public int m_nCDInterval; // CD读条长短限制
		public string m_strshareCD; // 公用CD组
		public int m_nInitCD; // 初始CD时间
		public int m_nJHlevel; // 觉醒等级
		public int m_nStage; // 栈数
		public int m_nTPlevel; // 被动技能需要的天赋等级
		/// <summary>
		/// Negative values are stored unchanged, because the field is a signed Int32 read straight
		/// from the stream.
		/// </summary>
		public int m_nDevelopID; // 技能继承类型[0:无继承  -1：在其他系统中使用  >0:继承类型id]
		public int m_nMaxlevel; // 最大等级
		public string m_strBringBuffID; // buff效果 └ 指此技能释放后能带给目标某BUFF效果
		public int m_nEleType; // 技能属性类型
		public string m_strPassiveAttr; // 属性加成
		public int m_nMassValue; // 目标受击效果优先级
		public string m_strMassWeight; // 受击霸体权重
		public int m_nMaxHpPercentDamage; // 此技能造成伤害的最大HP限制
		public string m_strHitAddEnergy; // 攻击时增加的能量值,按照段位
		public string m_strBeHitAddEnergy; // 受击时增加蓝色能量值,按照段位
		public int m_nHitAddBlueEnergy; // 释放时增加的蓝色能量值
		public int m_nHitAddBlueEnergyMax; // 释放时增加的蓝色能量值上限
		public string m_strHurtSteadyShieldValue; // 金盾减伤加成,按照段位
		/// <summary>
		/// This formula text is only carried as an opaque string here; any parsing of the
		/// conditions and comparison codes happens outside this class.
		/// </summary>
		public string m_strDamageAbility; // 段位对伤害加成,按照段位，技能对战斗力影响系数参数功能,技能-敌方判定策略参数集合，【判定类型 索引 比较方式 值】定义见公式：比较方式0:等于 1:大于 2:小于 3:不等于 4:大于等于 5:小于等于规则为：A1条件类型与索引 A2比较方式 A3值 与B1条件类型与索引 B2比较方式 B3值 为战斗力影响系数，无条件且为1,条件类型为0-段位 1-蓝能量值达到 2-红能量值达到 3-战斗力影响系数 4-盾消耗
		public string m_strDamage; // 伤害倍率
		public string m_strPVPDamage; // PVP伤害加成
		/// <summary>
		/// Like m_strDamageAbility, this rule set is stored as an unparsed string. Its length is
		/// limited only by what DataUtil can encode.
		/// </summary>
		public string m_strindex1; // 技能-策略1参数集合可配18类条件及索引规则：表格格式为：类型,索引,执行条件,执行设置,生效概率【条件类型 索引 执行条件 执行设置 生效概率】条件类型:0-BUFF,公式:[BUFF,BUFFID,判断条件,BUFF判断参数,叠加层数];1-能量段段位,公式:[段位,段位ID,判断条件,段位值];2-CD组,公式:[CD组,CD组ID,判断条件,时间];3-蓝量,公式:[蓝量,消耗蓝量值,判断条件,数值];4-红量,公式:[红量,消耗红量值,判断条件,数值];5-是否在城镇,公式:[是否在城镇,,判断条件,数值];6-玩家比赛,公式:[玩家比赛,,判断条件,数值];7-NPC比赛,公式:[NPC比赛,,判断条件,数值];8-曾学技能库,公式:[曾学技能库,技能ID,判断条件,等级];9-学过技能库中指定数量技能,公式:[学过中指定数量技能,个数,判断条件,等级];10-技能列表中技能有学习,公式:[技能列表中是否有学习/未学过,技能ID,判断条件,等级];11-技能列表中指定数量的技能有学或没学,公式:[技能列表中指定数量的技能是否有学习,[学习/未学习],个数,判断条件,等级];12-技能列表中都有学习或者都没学习,公式:[技能列表中是否有学习/未学过,[学习/未学习],判断条件,等级];13-自身BUFF叠加层数,公式:[自身BUFF叠加层数,BUFFID,判断条件,层数];14-生成物存在,公式:[生成物存在,,生成物ID,被动技能ID,等级和生成物存在数量];15-目标基础条件,公式:[目标基础条件,目标类型,目标身上BUFFID,判断条件,BUFF层数];16-连击数,公式:[连击数,判断条件,层数OR时间];17-经验,公式:[经验,判断条件,经验值OR表达式];规则为：被动 A1条件类型与索引 A2比较方式 A3值 触发特效类型_1 触发特效名称_1 触发特效参数_1 生效概率_1 触发特效类型_2 触发特效名称_2 触发特效参数_2 生效概率_2 ……若值为1则索引无效。
		/// <summary>
		/// index2 through index14 have no comments of their own but are handled exactly like
		/// index1: each is a separate DataUtil string in the stream, in numeric order.
		/// </summary>
		public string m_strindex2;
		public string m_strindex3;
		public string m_strindex4;
		public string m_strindex5;
		public string m_strindex6;
		public string m_strindex7;
		public string m_strindex8;
		public string m_strindex9;
		public string m_strindex10;
		public string m_strindex11;
		public string m_strindex12;
		public string m_strindex13;
		public string m_strindex14;
		/// <summary>
		/// These int fields, m_nindexScore through m_nChargeId, follow the fourteen index strings
		/// in the stream and are read as a block of six Int32 values.
		/// </summary>
		public int m_nindexScore; // 评论加成
		public int m_nindexProtectPoint; // 护体值
		public int m_nCommanderId; // 指挥单位ID[0：无 >0 ：指挥单位ID]
		public int m_nContinueOnSwitchHero; // 指挥单位换人技能
		public int m_nExplorSkillId; // 探索技能ID
		public int m_nChargeId; // 充能技能ID
		public string m_strObjType; // 音效类型ID
		public string m_strObjFindCondition; // 音效范围
		/// <summary>
		/// This field and the next two are consecutive strings in the stream; the class keeps them
		/// as separate raw values and does not check that they fit together.
		/// </summary>
		public string m_strTriggerEventType; // 触发事件类型 └ 技能触发事件分类↑_0：获得经验↓_1_：触发特效类型
		public string m_strTriggerEventName; // 触发事件的targetkey参数 └触发事件对应的targetkey↑经验的获得类型，0：战斗开始即触发，1：战斗结束即触发
		public string m_strTriggerEventParam; // 触发事件的参数 └ 事件参数：↑经验值计算表达式，快慢递增概念↑0由慢至快，1由快到慢
		public string m_strOnceAgainSkill; // 再触发技能
		/// <summary>
		/// This is the only int that sits between two strings near the end of the row. Moving it
		/// would break the alignment of m_strChangeAction and m_nTeamVisible.
		/// </summary>
		public int m_nRelationSkillID; // 前后置技能
		public string m_strChangeAction; // 技能动作替换
		/// <summary>
		/// The last field declared and the last value in the stream.
		/// </summary>
		public int m_nTeamVisible; // 上阵界面是否显示

	}

	// end of class
}



// end of namespace
