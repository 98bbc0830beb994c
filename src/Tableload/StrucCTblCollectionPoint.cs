//=====================================================
// - FileName:      CTblCollectionPoint.cs
// - Description:   数据表类
//=====================================================

using System;

namespace Tableload
{  
    //数据结构
    [System.Serializable]
    public class StrucCTblCollectionPoint
    {  
        // Quality :作用
        // 源物品的点数
        public int m_nQuality;
        // FragNum :作用
        // 兑换物品所需碎片数量
        public int m_nFragNum;
        // Point :作用
        // 要兑换物品的总点数
        public int m_nPoint;
        // 属性描述 :作用
        // 用于显示属性增加的值
        public string m_strDesc;
        /// <summary>
        /// Sets every field to a default: the three counts to 0 and the description to an empty
        /// string.
        /// </summary>
        public StrucCTblCollectionPoint()
        {  
            m_nQuality = 0;

            m_nFragNum = 0;

            m_nPoint = 0;

            m_strDesc = "";
        }

        /// <summary>
        /// Reads Quality, FragNum and Point as 32-bit ints, then Desc in the GameData.DataUtil
        /// string format. This is the same order Serialize writes, so the two must change together.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {  

             
 
            m_nQuality = br.ReadInt32();        

 
            m_nFragNum = br.ReadInt32();        

 
            m_nPoint = br.ReadInt32();        

            m_strDesc = GameData.DataUtil.ReadString(br);        

        }
        
        /// <summary>
        /// Writes the fields in the order Deserialize reads them back.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
             
 
            bw.Write( m_nQuality);        

 
            bw.Write( m_nFragNum);        

 
            bw.Write( m_nPoint);        

            GameData.DataUtil.Write(bw, m_strDesc);        

        }
    }
}
