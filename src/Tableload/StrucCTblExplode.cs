/*
 * Holds one row of the explode table and moves it to and from a binary stream. Deserialize reads
 * the fields in exactly the order Serialize writes them, so the two must change together. The
 * constructor gives every number 0 and the description an empty string.
 */
namespace Tableload{
    #region 数据模型类
    [System.Serializable]
    public class StrucCTblExplode{

        public	int		m_nIndex;
        public	string		m_strDesc;
        public	int		m_nBuffID;
        public	double		m_dWalkSpeedRatio;
        public	double		m_dJumpSpeedRatio;
        public	int		m_nKeepTime;
        public	int		m_nCommonAckAddRatio;
        public	int		m_nSkillAckAddRation;
        public	double		m_dSlowDownTime;
        public	double		m_dSlowDownTime_Target;


        public StrucCTblExplode()
        {

            m_nIndex = 0	;
            m_strDesc = "";
            m_nBuffID = 0	;
            m_dWalkSpeedRatio = 0	;
            m_dJumpSpeedRatio = 0	;
            m_nKeepTime = 0	;
            m_nCommonAckAddRatio = 0	;
            m_nSkillAckAddRation = 0	;
            m_dSlowDownTime = 0	;
            m_dSlowDownTime_Target = 0	;

        }

        /// <summary>
        /// Ints take four bytes and doubles eight; the description is read through
        /// GameData.DataUtil.ReadString, the partner of GameData.DataUtil.Write in Serialize.
        /// </summary>
        public void     Deserialize(System.IO.BinaryReader br)
        {

            m_nIndex = br.ReadInt32();
            m_strDesc = GameData.DataUtil.ReadString(br);
            m_nBuffID = br.ReadInt32();
            m_dWalkSpeedRatio = br.ReadDouble();
            m_dJumpSpeedRatio = br.ReadDouble();
            m_nKeepTime = br.ReadInt32();
            m_nCommonAckAddRatio = br.ReadInt32();
            m_nSkillAckAddRation = br.ReadInt32();
            m_dSlowDownTime = br.ReadDouble();
            m_dSlowDownTime_Target = br.ReadDouble();

        }

        public void     Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nIndex);
            GameData.DataUtil.Write(bw, m_strDesc);
            bw.Write(m_nBuffID);
            bw.Write(m_dWalkSpeedRatio);
            bw.Write(m_dJumpSpeedRatio);
            bw.Write(m_nKeepTime);
            bw.Write(m_nCommonAckAddRatio);
            bw.Write(m_nSkillAckAddRation);
            bw.Write(m_dSlowDownTime);
            bw.Write(m_dSlowDownTime_Target);

        }

        

    }
	#endregion
}
