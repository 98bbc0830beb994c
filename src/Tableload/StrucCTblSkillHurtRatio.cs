/*
 * Row record for the hurt-ratio table. Serialize writes an Int32 level then an 8-byte double, 12
 * bytes per record, and Deserialize reads them in that order.
 */
namespace Tableload
{
    [System.Serializable]
	public class StrucCTblSkillHurtRatio
	{
		public StrucCTblSkillHurtRatio()
		{
            m_nLevel = 0;
            m_dRatio = 0;
		}

        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nLevel = br.ReadInt32();
            m_dRatio = br.ReadDouble();
        }

        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nLevel);
            bw.Write(m_dRatio);
        }

        public int m_nLevel;
        public double m_dRatio;
	};
}
