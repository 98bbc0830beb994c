/*
 * Holds one row of the level table (Level, Exp and Attr) and converts it to and from a binary
 * stream in that fixed field order.
 */
namespace Tableload
{
    using System;
    using System.IO;
    using System.Security.Cryptography;

    using GameData;


        /// <summary>
        /// The class defines no equality of its own, so each instance is a separate key in the
        /// loader's spaceList and cellList.
        /// </summary>
        [System.Serializable]
        public class StrucCTblDesignationPandect
        {
            /// <summary>
            ///段位
            /// </summary>
            public System.Int32 m_nLevel;
            /// <summary>
            ///升级修为
            /// </summary>
            public System.Int32 m_nExp;
            /// <summary>
            ///属性
            /// </summary>
            public System.String m_strAttr;

            public StrucCTblDesignationPandect()
            {
                m_nLevel = new System.Int32();
                m_nExp = new System.Int32();
                m_strAttr = "";
            }
            public void Deserialize(BinaryReader br)
            {
                // Reads four bytes for Level, four for Exp, then the string, matching the order in
                // Serialize.
                m_nLevel = br.ReadInt32();
                m_nExp = br.ReadInt32();
                m_strAttr = DataUtil.ReadString(br);

            }
            public void Serialize(BinaryWriter bw)
            {
                bw.Write(m_nLevel);
                bw.Write(m_nExp);
                DataUtil.Write(bw, m_strAttr);

            }

        }
}
