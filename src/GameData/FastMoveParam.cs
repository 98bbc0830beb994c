/*
 * Fast-move settings: an auto flag, a manual-mode move time and relative position, a list of
 * one-byte effect entries and a sound name. Serialize writes them after the base data in
 * declaration order, and Deserialize must read them back in exactly that order.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace GameData
{
    public class FastMoveParam : DataStructure
    {
        [PartialSection("Serialize")]
        public bool bAuto = true;       // 是否自动化
        [PartialSection("Serialize")]
        public float fMoveTime = 0.5f;      // 手动状态下移动时长
        [PartialSection("Serialize")]
        public LVector3 vecRelatPos = LVector3.zero;    // 手动状态下相对位置
        [PartialSection("Serialize")]
        public List<byte> listEff = new List<byte>();       // 特效
        [PartialSection("Serialize")]
        public string strMoveSound = null;      // 音效

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(bAuto);
            bw.Write(fMoveTime);
            DataUtil.Write(bw, vecRelatPos);
            // The effect list is written as a 4-byte count then one byte per entry, or as -1 for a
            // null list; for example, [2, 5] is written as 2, 2, 5.
            if (listEff != null)
            {
                bw.Write(listEff.Count);
                for (int i = 0; i < listEff.Count; i++)
                {
                    bw.Write(listEff[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            DataUtil.Write(bw, strMoveSound);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            bAuto = br.ReadBoolean();
            fMoveTime = br.ReadSingle();
            vecRelatPos = DataUtil.ReadVector3(br);
            int count = br.ReadInt32();
            // On -1 the list keeps its previous value, which on a new instance is the empty list
            // from the initializer.
            if (count != -1)
            {
                listEff = new List<byte>();
                for (int i = 0; i < count; i++)
                {
                    byte bTemp = br.ReadByte();
                    listEff.Add(bTemp);
                }
            }
            strMoveSound = DataUtil.ReadString(br);

            Deserialize_End();
        }
    }
}
