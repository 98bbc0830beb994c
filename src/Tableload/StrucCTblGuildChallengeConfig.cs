/*
 * Holds one row of a challenge stage config: stage, profession and level values, a target HP,
 * reward, drop and AI strings, and combat stats, many of them in units of one ten-thousandth.
 * Serialize writes every field to a BinaryWriter in declaration order, and Deserialize reads them
 * back in exactly that order, so the two methods and the field list must change together. Numbers
 * go through BinaryWriter and BinaryReader directly, while the three strings go through
 * GameData.DataUtil.
 */
using System;
using System.IO;
namespace Tableload
{
	/////////////////////////////////////////////////////
	///策划配置表 TblBuild.
    [Serializable]
    public class StrucCTblGuildChallengeConfig
		{
		/// <summary>
		/// First value in the binary layout; both Serialize and Deserialize start here.
		/// </summary>
		public int m_nStageId;                    //挑战副本的关卡id
		                                              //和公会挑战副本表中的挑战副本Id对应

		public int m_nPId;                    //职业
		                                              //无、骑士、精灵、术士、暗影

		public int m_nLevel;                    //等级

		/// <summary>
		/// The only 64-bit field: Serialize writes 8 bytes for it, so Deserialize must read it with
		/// ReadInt64, between Level and the reward string.
		/// </summary>
		public long m_lTargetHp;                    //指定怪物的Hp值

		/// <summary>
		/// The strings default to "" in the constructor rather than null, so a new instance
		/// serializes empty text.
		/// </summary>
		public string m_strReward;                 //奖励

		public string m_strDrop;                 //掉落

		public string m_strAI;                 //ai

		public int m_nBehavior;                   //初始行为状态

		public int m_nAttack;                   //攻击

		public int m_nDefense;                   //防御

		public int m_nBaojiLevel;                   //暴击

		public int m_nRenxingLevel;                   //忍性

		public int m_nMingzhongLevel;                   //命中

		public int m_nShanbiLevel;                   //闪避

		/// <summary>
		/// A worked example for these ten-thousandth values: 2500 means 25% and 15000 means 150%.
		/// </summary>
		public int m_nBaojiHurt;                   //暴击伤害加成（是万分之一，也就是10000就是100%暴击伤害）

		public int m_nBaojiHurtIgnore;                   //暴击忽略防御（是万分之一，也就是10000就是100%暴击忽略防御）

		public int m_nDefinitelyHurt;                   //必杀伤害（是万分之一，也就是10000就是100%必杀伤害）

		public int m_nDefinitelyHurtIgnor;                   //必杀忽略防御（是万分之一，也就是10000就是100%必杀忽略防御）

		public int m_nBaojiLevelRate;                   //暴击率（是万分之一，也就是10000就是100%暴击率）

		public int m_nRenxingLevelRate;                   //忍性率（是万分之一，也就是10000就是100%忍性率）

		public int m_nMingzhongLevelRate;                   //命中率（是万分之一，也就是10000就是100%命中率）

		public int m_nShanbiLevelRate;                   //闪避率（是万分之一，也就是10000就是100%闪避率）

		public int m_nBaojiHurtRate;                   //暴击伤害变动值（是万分之一，也就是10000就是100%的暴击伤害变动值）

		public int m_nBaojiHurtIgnoreRate;                   //暴击忽略伤害变动值（是万分之一，也就是10000就是100%的暴击忽略伤害变动值）

		/// <summary>
		/// The six elemental hurt and defense fields and their rate fields keep the same Jin, Mu,
		/// Shui, Huo, Tu, Quan order in the declarations, in both binary methods and in the
		/// constructor.
		/// </summary>
		public int m_nJinHurt;                   //进伤

		public int m_nMuHurt;                   //木伤

		public int m_nShuiHurt;                   //水伤

		public int m_nHuoHurt;                   //火伤

		public int m_nTuHurt;                   //土伤

		public int m_nQuanHurt;                   //全伤

		public int m_nJinDefense;                   //防金

		public int m_nMuDefense;                   //防木

		public int m_nShuiDefense;                   //防水

		public int m_nHuoDefense;                   //防火

		public int m_nTuDefense;                   //防土

		public int m_nQuanDefense;                   //全防

		public int m_nJinHurtRate;                   //进伤变动
		                                              //（是万分之一，也就是10000就是100%的进伤变动值）

		public int m_nMuHurtRate;                   //木伤变动
		                                              //（是万分之一，也就是10000就是100%的木伤变动值）

		public int m_nShuiHurtRate;                   //水伤变动
		                                              //（是万分之一，也就是10000就是100%的水伤变动值）

		public int m_nHuoHurtRate;                   //火伤变动
		                                              //（是万分之一，也就是10000就是100%的火伤变动值）

		public int m_nTuHurtRate;                   //土伤变动
		                                              //（是万分之一，也就是10000就是100%的土伤变动值）

		public int m_nQuanHurtRate;                   //全伤变动
		                                              //（是万分之一，也就是10000就是100%的全伤变动值）

		public int m_nJinDefenseRate;                   //防金变动
		                                              //（是万分之一，也就是10000就是100%的防金变动值）

		public int m_nMuDefenseRate;                   //防木变动
		                                              //（是万分之一，也就是10000就是100%的防木变动值）

		public int m_nShuiDefenseRate;                   //防水变动
		                                              //（是万分之一，也就是10000就是100%的防水变动值）

		public int m_nHuoDefenseRate;                   //防火变动
		                                              //（是万分之一，也就是10000就是100%的防火变动值）

		public int m_nTuDefenseRate;                   //防土变动
		                                              //（是万分之一，也就是10000就是100%的防土变动值）

		public int m_nQuanDefenseRate;                   //全防变动
		                                              //（是万分之一，也就是10000就是100%的全防变动值）

		//策划配置表构造函数
		public StrucCTblGuildChallengeConfig()
		{
			// Each field is set explicitly; the ints and the long would be 0 anyway, but the
			// strings would otherwise start as null.
			m_nStageId = 0;
			m_nPId = 0;
			m_nLevel = 0;
			m_lTargetHp = 0;
			m_strReward ="";
			m_strDrop ="";
			m_strAI ="";
			m_nBehavior = 0;
			m_nAttack = 0;
			m_nDefense = 0;
			m_nBaojiLevel = 0;
			m_nRenxingLevel = 0;
			m_nMingzhongLevel = 0;
			m_nShanbiLevel = 0;
			m_nBaojiHurt = 0;
			m_nBaojiHurtIgnore = 0;
			m_nDefinitelyHurt = 0;
			m_nDefinitelyHurtIgnor = 0;
			m_nBaojiLevelRate = 0;
			m_nRenxingLevelRate = 0;
			m_nMingzhongLevelRate = 0;
			m_nShanbiLevelRate = 0;
			m_nBaojiHurtRate = 0;
			m_nBaojiHurtIgnoreRate = 0;
			m_nJinHurt = 0;
			m_nMuHurt = 0;
			m_nShuiHurt = 0;
			m_nHuoHurt = 0;
			m_nTuHurt = 0;
			m_nQuanHurt = 0;
			m_nJinDefense = 0;
			m_nMuDefense = 0;
			m_nShuiDefense = 0;
			m_nHuoDefense = 0;
			m_nTuDefense = 0;
			m_nQuanDefense = 0;
			m_nJinHurtRate = 0;
			m_nMuHurtRate = 0;
			m_nShuiHurtRate = 0;
			m_nHuoHurtRate = 0;
			m_nTuHurtRate = 0;
			m_nQuanHurtRate = 0;
			m_nJinDefenseRate = 0;
			m_nMuDefenseRate = 0;
			m_nShuiDefenseRate = 0;
			m_nHuoDefenseRate = 0;
			m_nTuDefenseRate = 0;
			m_nQuanDefenseRate = 0;

		}

        /// <summary>
        /// Reads the fields in the order Serialize wrote them. The fixed part is 44 ints and one
        /// long, 184 bytes in all, plus whatever DataUtil stores for the three strings. If the
        /// stream ends early, BinaryReader throws EndOfStreamException.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
			m_nStageId = br.ReadInt32();
			m_nPId = br.ReadInt32();
			m_nLevel = br.ReadInt32();
			m_lTargetHp = br.ReadInt64();
			// The strings sit between TargetHp and Behavior in the stream; their encoding belongs
			// to DataUtil, so both methods must use its matching read and write pair.
			m_strReward = GameData.DataUtil.ReadString(br);
			m_strDrop = GameData.DataUtil.ReadString(br);
			m_strAI = GameData.DataUtil.ReadString(br);
			m_nBehavior = br.ReadInt32();
			m_nAttack = br.ReadInt32();
			m_nDefense = br.ReadInt32();
			m_nBaojiLevel = br.ReadInt32();
			m_nRenxingLevel = br.ReadInt32();
			m_nMingzhongLevel = br.ReadInt32();
			m_nShanbiLevel = br.ReadInt32();
			m_nBaojiHurt = br.ReadInt32();
			m_nBaojiHurtIgnore = br.ReadInt32();
			m_nDefinitelyHurt = br.ReadInt32();
			m_nDefinitelyHurtIgnor = br.ReadInt32();
			m_nBaojiLevelRate = br.ReadInt32();
			m_nRenxingLevelRate = br.ReadInt32();
			m_nMingzhongLevelRate = br.ReadInt32();
			m_nShanbiLevelRate = br.ReadInt32();
			m_nBaojiHurtRate = br.ReadInt32();
			m_nBaojiHurtIgnoreRate = br.ReadInt32();
			m_nJinHurt = br.ReadInt32();
			m_nMuHurt = br.ReadInt32();
			m_nShuiHurt = br.ReadInt32();
			m_nHuoHurt = br.ReadInt32();
			m_nTuHurt = br.ReadInt32();
			m_nQuanHurt = br.ReadInt32();
			m_nJinDefense = br.ReadInt32();
			m_nMuDefense = br.ReadInt32();
			m_nShuiDefense = br.ReadInt32();
			m_nHuoDefense = br.ReadInt32();
			m_nTuDefense = br.ReadInt32();
			m_nQuanDefense = br.ReadInt32();
			m_nJinHurtRate = br.ReadInt32();
			m_nMuHurtRate = br.ReadInt32();
			m_nShuiHurtRate = br.ReadInt32();
			m_nHuoHurtRate = br.ReadInt32();
			m_nTuHurtRate = br.ReadInt32();
			m_nQuanHurtRate = br.ReadInt32();
			m_nJinDefenseRate = br.ReadInt32();
			m_nMuDefenseRate = br.ReadInt32();
			m_nShuiDefenseRate = br.ReadInt32();
			m_nHuoDefenseRate = br.ReadInt32();
			m_nTuDefenseRate = br.ReadInt32();
			m_nQuanDefenseRate = br.ReadInt32();

        }

        /// <summary>
        /// Writes every field little-endian through BinaryWriter in declaration order. A new field
        /// must be added at the same position in Deserialize, or every later value is read from the
        /// wrong offset.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
			bw.Write(m_nStageId);
			bw.Write(m_nPId);
			bw.Write(m_nLevel);
			// Write picks the long overload here, so this field takes 8 bytes where the ints
			// around it take 4.
			bw.Write(m_lTargetHp);
			GameData.DataUtil.Write(bw, m_strReward);
			GameData.DataUtil.Write(bw, m_strDrop);
			GameData.DataUtil.Write(bw, m_strAI);
			bw.Write(m_nBehavior);
			bw.Write(m_nAttack);
			bw.Write(m_nDefense);
			bw.Write(m_nBaojiLevel);
			bw.Write(m_nRenxingLevel);
			bw.Write(m_nMingzhongLevel);
			bw.Write(m_nShanbiLevel);
			bw.Write(m_nBaojiHurt);
			bw.Write(m_nBaojiHurtIgnore);
			bw.Write(m_nDefinitelyHurt);
			bw.Write(m_nDefinitelyHurtIgnor);
			bw.Write(m_nBaojiLevelRate);
			bw.Write(m_nRenxingLevelRate);
			bw.Write(m_nMingzhongLevelRate);
			bw.Write(m_nShanbiLevelRate);
			bw.Write(m_nBaojiHurtRate);
			bw.Write(m_nBaojiHurtIgnoreRate);
			bw.Write(m_nJinHurt);
			bw.Write(m_nMuHurt);
			bw.Write(m_nShuiHurt);
			bw.Write(m_nHuoHurt);
			bw.Write(m_nTuHurt);
			bw.Write(m_nQuanHurt);
			bw.Write(m_nJinDefense);
			bw.Write(m_nMuDefense);
			bw.Write(m_nShuiDefense);
			bw.Write(m_nHuoDefense);
			bw.Write(m_nTuDefense);
			bw.Write(m_nQuanDefense);
			bw.Write(m_nJinHurtRate);
			bw.Write(m_nMuHurtRate);
			bw.Write(m_nShuiHurtRate);
			bw.Write(m_nHuoHurtRate);
			bw.Write(m_nTuHurtRate);
			bw.Write(m_nQuanHurtRate);
			bw.Write(m_nJinDefenseRate);
			bw.Write(m_nMuDefenseRate);
			bw.Write(m_nShuiDefenseRate);
			bw.Write(m_nHuoDefenseRate);
			bw.Write(m_nTuDefenseRate);
			bw.Write(m_nQuanDefenseRate);

        }
	}

} //end namespace Tableload
