/*
 * Holds one row of a skill-charge table. Its constructor sets every int to 0 and every string to
 * empty. Deserialize reads the binary form in exactly the order Serialize writes it.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
  // struct def
  [Serializable]
  public class StrucCTblSkillCharge
  {
        /// <summary>
        /// No string field is left null, so code reading one before Deserialize gets an empty
        /// string.
        /// </summary>
        public StrucCTblSkillCharge()
        {
            m_nChargeId = 0;
            m_nStage = 0;
            m_strDesc = "";
            m_nChargeTime = 0;
            m_strStageActing = "";
            m_nStageUpSuccessSkill = 0;
            m_strStageStartAddBuff = "";
            m_strStageStartRemoveBuff = "";
            m_strStageFailAddBuff = "";
            m_strStageFailRemoveBuff = "";
            m_strStageSuccessAddBuff = "";
            m_strStageSuccessRemoveBuff = "";
            m_nChargeSuccessUseSkillType = 0;
            m_nChargeFailUseSkillType = 0;
            m_nNoStageUpSkill = 0;
            m_nMoveType = 0;
            m_strBreakConditions = "";
            m_nHideChargeUI = 0;
        }

        /// <summary>
        /// Ints are read with ReadInt32 as four little-endian bytes, and strings through
        /// DataUtil.ReadString. The stream must hold all 18 fields in this order, so any field
        /// added, removed or moved needs the same change in Serialize.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nChargeId = br.ReadInt32();
            m_nStage = br.ReadInt32();
            m_strDesc = DataUtil.ReadString(br);
            m_nChargeTime = br.ReadInt32();
            m_strStageActing = DataUtil.ReadString(br);
            m_nStageUpSuccessSkill = br.ReadInt32();
            m_strStageStartAddBuff = DataUtil.ReadString(br);
            m_strStageStartRemoveBuff = DataUtil.ReadString(br);
            m_strStageFailAddBuff = DataUtil.ReadString(br);
            m_strStageFailRemoveBuff = DataUtil.ReadString(br);
            m_strStageSuccessAddBuff = DataUtil.ReadString(br);
            m_strStageSuccessRemoveBuff = DataUtil.ReadString(br);
            m_nChargeSuccessUseSkillType = br.ReadInt32();
            m_nChargeFailUseSkillType = br.ReadInt32();
            m_nNoStageUpSkill = br.ReadInt32();
            m_nMoveType = br.ReadInt32();
            m_strBreakConditions = DataUtil.ReadString(br);
            m_nHideChargeUI = br.ReadInt32();
        }

        /// <summary>
        /// Writes the same 18 fields in the same order. The nine int fields take 36 bytes in all,
        /// and the nine strings follow whatever layout DataUtil.Write uses.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nChargeId);
            bw.Write(m_nStage);
            DataUtil.Write(bw,m_strDesc);
            bw.Write(m_nChargeTime);
            DataUtil.Write(bw,m_strStageActing);
            bw.Write(m_nStageUpSuccessSkill);
            DataUtil.Write(bw,m_strStageStartAddBuff);
            DataUtil.Write(bw,m_strStageStartRemoveBuff);
            DataUtil.Write(bw,m_strStageFailAddBuff);
            DataUtil.Write(bw,m_strStageFailRemoveBuff);
            DataUtil.Write(bw,m_strStageSuccessAddBuff);
            DataUtil.Write(bw,m_strStageSuccessRemoveBuff);
            bw.Write(m_nChargeSuccessUseSkillType);
            bw.Write(m_nChargeFailUseSkillType);
            bw.Write(m_nNoStageUpSkill);
            bw.Write(m_nMoveType);
            DataUtil.Write(bw,m_strBreakConditions);
            bw.Write(m_nHideChargeUI);
        }
      /// <summary>
      /// The order of these declarations does not affect the binary layout; only the order of calls
      /// in Serialize and Deserialize does.
      /// </summary>
      public int m_nChargeId;
      public int m_nStage;
      public string m_strDesc;
      public int m_nChargeTime;
      public string m_strStageActing;
      public int m_nStageUpSuccessSkill;
      public string m_strStageStartAddBuff;
      public string m_strStageStartRemoveBuff;
      public string m_strStageFailAddBuff;
      public string m_strStageFailRemoveBuff;
      public string m_strStageSuccessAddBuff;
      public string m_strStageSuccessRemoveBuff;
      public int m_nChargeSuccessUseSkillType;
      public int m_nChargeFailUseSkillType;
      public int m_nNoStageUpSkill;
      public int m_nMoveType;
      public string m_strBreakConditions;
      public int m_nHideChargeUI;
  }
}
