/*
 * Row record for the skill-develop table. Serialize and Deserialize walk the six fields in the
 * same order, with SConsume going through GameData.DataUtil, so both must change together. The
 * class overrides neither Equals nor GetHashCode, so the loaders' dictionaries match these objects
 * by reference.
 */
namespace Tableload
{
    [System.Serializable]
	public class StrucCTblSkillDevelop
	{
		public StrucCTblSkillDevelop()
		{
            m_nDevelopId = 0;
            m_nLevel = 0;
            m_nSPercent = 0;
            m_nSValue = 0;
            m_strSConsume = "";
            m_nSFightScore = 0;
		}

        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nDevelopId = br.ReadInt32();
            m_nLevel = br.ReadInt32();
            m_nSPercent = br.ReadInt32();
            m_nSValue = br.ReadInt32();
            m_strSConsume = GameData.DataUtil.ReadString(br);
            m_nSFightScore = br.ReadInt32();
        }

        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nDevelopId);
            bw.Write(m_nLevel);
            bw.Write(m_nSPercent);
            bw.Write(m_nSValue);
            GameData.DataUtil.Write(bw, m_strSConsume);
            bw.Write(m_nSFightScore);
        }

        public int m_nDevelopId;
        public int m_nLevel;
        public int m_nSPercent;
        public int m_nSValue;
        public string m_strSConsume;
        public int m_nSFightScore;
	};
}
