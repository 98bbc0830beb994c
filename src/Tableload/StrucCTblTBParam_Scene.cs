/*
 * StrucCTblTBParam_Scene holds one table row of an id, one string and three integers. It converts
 * this row to and from a binary stream in a fixed field order. Deserialize reads the int, the
 * string through DataUtil and three ints in exactly the order Serialize writes them, so both
 * methods must change together. getIntValue and getStringValue look fields up by key names without
 * the m_n or m_str prefix. getIntValue returns 0 and getStringValue returns "" for a key they do
 * not handle.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
    [Serializable]
    public class StrucCTblTBParam_Scene
    {
        public int m_nBTParamId;
        public string m_strparamA;
        public int m_nparamB;
        public int m_nparamC;
        public int m_nparamD;
        public StrucCTblTBParam_Scene()
        {
            m_nBTParamId = 0;
            m_strparamA = "";
            m_nparamB = 0;
            m_nparamC = 0;
            m_nparamD = 0;
        }
        public void Deserialize(BinaryReader br)
        {
            m_nBTParamId = br.ReadInt32();
            m_strparamA = DataUtil.ReadString(br);
            m_nparamB = br.ReadInt32();
            m_nparamC = br.ReadInt32();
            m_nparamD = br.ReadInt32();
        }
		
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nBTParamId);
            DataUtil.Write(bw, m_strparamA);
            bw.Write(m_nparamB);
            bw.Write(m_nparamC);
            bw.Write(m_nparamD);
        }
        /// <summary>
        /// Only integer fields are handled, so "paramA" and unknown keys return 0.
        /// </summary>
        public int getIntValue(string paramKey)
        {
            int value = 0;
            switch (paramKey)
            {
case "BTParamId":
                        value = m_nBTParamId;
                        break; 
                    case "paramB":
                        value = m_nparamB;
                        break; 
                    case "paramC":
                        value = m_nparamC;
                        break; 
                    case "paramD":
                        value = m_nparamD;
                        break; 
            }
            return value;
        }
        /// <summary>
        /// "paramA" is the only key handled; any other key returns "".
        /// </summary>
        public string getStringValue(string paramKey)
        {
            string value = "";
            switch (paramKey)
            {
case "paramA":
                        value = (String)m_strparamA;
                        break; 
            }
            return value;
        }
    }
}
