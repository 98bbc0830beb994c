/*
 * Holds one row of a boss parameter table, made of an int ID, one string and two ints, and
 * converts it to and from a binary stream. Deserialize reads the fields in the same order
 * Serialize writes them, so the two must change together.
 */
using System;

namespace Tableload
{
    /// <summary>
    /// 表格结构定义类
    /// </summary>
    [System.Serializable]
    public class StrucCTblTBParam_Boss
    {
        public int m_nBTParamId;
        public string m_strparamD;
        public int m_nparamE;
        public int m_nparamF;

        public StrucCTblTBParam_Boss()
        {
        m_nBTParamId= 0;
        m_strparamD= "";
        m_nparamE= 0;
        m_nparamF= 0;
        }

        public void Deserialize(System.IO.BinaryReader br)
        {
        m_nBTParamId = br.ReadInt32();
        m_strparamD = GameData.DataUtil.ReadString(br);
        m_nparamE = br.ReadInt32();
        m_nparamF = br.ReadInt32();
        }
        public void Serialize(System.IO.BinaryWriter bw)
        {
        bw.Write(m_nBTParamId);
        GameData.DataUtil.Write(bw, m_strparamD);
        bw.Write(m_nparamE);
        bw.Write(m_nparamF);
        }

        /// <summary>
        /// Looks up an int field by its column name without the prefix; unknown names, paramD among
        /// them, return 0.
        /// </summary>
        public int getIntValue(string paramKey)
        {
            int nResult = 0;
            switch(paramKey)
            {
            case "BTParamId":
            nResult = m_nBTParamId;
            break;
            case "paramE":
            nResult = m_nparamE;
            break;
            case "paramF":
            nResult = m_nparamF;
            break;
            }
            return nResult;
        }

        /// <summary>
        /// paramD is the only string column; any other name returns empty text.
        /// </summary>
        public string getStringValue(string paramKey)
        {
            string strResult = "";
            switch(paramKey)
            {
            case "paramD":
            strResult = m_strparamD;
            break;
            }
            return strResult;
        }

    }

}
