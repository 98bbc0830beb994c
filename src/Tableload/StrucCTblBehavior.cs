/*
 * Holds one behavior table row and converts it to and from a binary stream. Deserialize reads the
 * fields in the same order Serialize writes them, each as an int, a string or a double. The two
 * methods must change together, because a stream written with one field order cannot be read with
 * another. Strings go through DataUtil in both directions, while ints and doubles use BinaryReader
 * and BinaryWriter directly.
 */
using System.IO;
using GameData;

namespace Tableload
{
    [System.Serializable]
    public class StrucCTblBehavior
    {
        /// <summary>
        /// Read and written first, as a 4-byte integer.
        /// </summary>
        public int m_nTemplateID;
        public string m_strDescription;
        public int m_nWeaponIndex;
        public string m_strBehavior;
        public string m_strPrimeActions;
        public string m_strOpportunityActions;
        public string m_strComboActions;
        public string m_strCondition;
        public string m_strProp;
        public string m_strParam;
        public string m_strConActions;
        /// <summary>
        /// The two double fields take 8 bytes each in the stream, through ReadDouble and the double
        /// overload of Write.
        /// </summary>
        public double m_dParryProp;
        public double m_dParryCounterProp;
        public string m_strTimeActions;
        public int m_nTimeActionCycle;
        public string m_strStateCondition1;
        public string m_strLogicalOperation;
        public string m_strStateCondition2;
        public string m_strStateTimeAction;
        public string m_strStateActionCycleTime;
        public string m_strBeAttackLaySkillData; //被攻击时释放技能
        /// <summary>
        /// Sets every string to empty text and every number to 0, so a new row has no null fields
        /// before Deserialize fills it.
        /// </summary>
        public StrucCTblBehavior()
        {
            m_nTemplateID = 0;
            m_strDescription = "";
            m_nWeaponIndex = 0;
            m_strBehavior = "";
            m_strPrimeActions = "";
            m_strOpportunityActions = "";
            m_strComboActions = "";
            m_strCondition = "";
            m_strProp = "";
            m_strParam = "";
            m_strConActions = "";
            m_dParryProp = 0.0;
            m_dParryCounterProp = 0.0;
            m_strTimeActions = "";
            m_nTimeActionCycle = 0;
            m_strStateCondition1 = "";
            m_strLogicalOperation = "";
            m_strStateCondition2 = "";
            m_strStateTimeAction = "";
            m_strStateActionCycleTime = "";
            m_strBeAttackLaySkillData = "";
        }
        /// <summary>
        /// Overwrites each field in stream order. A stream that ends early makes the reader throw
        /// partway through, and the fields read before that point are already replaced.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nTemplateID = br.ReadInt32();
            m_strDescription = DataUtil.ReadString(br);
            m_nWeaponIndex = br.ReadInt32();
            m_strBehavior = DataUtil.ReadString(br);
            m_strPrimeActions = DataUtil.ReadString(br);
            m_strOpportunityActions = DataUtil.ReadString(br);
            m_strComboActions = DataUtil.ReadString(br);
            m_strCondition = DataUtil.ReadString(br);
            m_strProp = DataUtil.ReadString(br);
            m_strParam = DataUtil.ReadString(br);
            m_strConActions = DataUtil.ReadString(br);
            m_dParryProp = br.ReadDouble();
            m_dParryCounterProp = br.ReadDouble();
            m_strTimeActions = DataUtil.ReadString(br);
            m_nTimeActionCycle = br.ReadInt32();
            m_strStateCondition1 = DataUtil.ReadString(br);
            m_strLogicalOperation = DataUtil.ReadString(br);
            m_strStateCondition2 = DataUtil.ReadString(br);
            m_strStateTimeAction = DataUtil.ReadString(br);
            m_strStateActionCycleTime = DataUtil.ReadString(br);
            m_strBeAttackLaySkillData = DataUtil.ReadString(br);
        }
        /// <summary>
        /// Writes the fields in the order Deserialize reads them; a new field has to go at the same
        /// position in both methods.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nTemplateID);
            DataUtil.Write(bw, m_strDescription);
            bw.Write(m_nWeaponIndex);
            DataUtil.Write(bw, m_strBehavior);
            DataUtil.Write(bw, m_strPrimeActions);
            DataUtil.Write(bw, m_strOpportunityActions);
            DataUtil.Write(bw, m_strComboActions);
            DataUtil.Write(bw, m_strCondition);
            DataUtil.Write(bw, m_strProp);
            DataUtil.Write(bw, m_strParam);
            DataUtil.Write(bw, m_strConActions);
            bw.Write(m_dParryProp);
            bw.Write(m_dParryCounterProp);
            DataUtil.Write(bw, m_strTimeActions);
            bw.Write(m_nTimeActionCycle);
            DataUtil.Write(bw, m_strStateCondition1);
            DataUtil.Write(bw, m_strLogicalOperation);
            DataUtil.Write(bw, m_strStateCondition2);
            DataUtil.Write(bw, m_strStateTimeAction);
            DataUtil.Write(bw, m_strStateActionCycleTime);
            DataUtil.Write(bw, m_strBeAttackLaySkillData);
        }
    };
}
