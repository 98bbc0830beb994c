/*
 * Holds a show type, a position vector and four flags, and offers a default instance through
 * Clear. It writes and reads these fields in a binary stream after the base class data, in one
 * fixed order.
 */
using System.IO;
using Tableload;

namespace GameData
{
    public class stShowLooseData : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public ShowLooseType showType;
        [PartialSectionAttribute("Serialize")]
        public LSVector vecPos;

        [PartialSectionAttribute("Serialize")]
        public bool bBanOffset;
        [PartialSectionAttribute("Serialize")]
        public bool bFaceLeft;
        /// <summary>
        /// 无敌
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public bool bGod;
        /// <summary>
        /// 不受伤害
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public bool bNotHurt;     

        /// <summary>
        /// Each get builds a new instance, so a caller may change the result without affecting
        /// other callers. The defaults are SLT_Invalid, LSVector.Zero and all flags false.
        /// </summary>
        public static stShowLooseData Clear
        {
            get
            {
                stShowLooseData out_stShowLooseData = new stShowLooseData();
                out_stShowLooseData.showType = ShowLooseType.SLT_Invalid;
                out_stShowLooseData.vecPos = LSVector.Zero;
                out_stShowLooseData.bBanOffset = false;
                out_stShowLooseData.bFaceLeft = false;
                out_stShowLooseData.bGod = false;
                out_stShowLooseData.bNotHurt = false;
				return out_stShowLooseData;
            }
        }      
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // The enum goes out as its Int32 value, and Deserialize casts it back without a range
            // check, so any stored integer is accepted.
            bw.Write((int)showType);
            DataUtil.Write(bw, vecPos);
            bw.Write(bBanOffset);
            bw.Write(bFaceLeft);
            bw.Write(bGod);
            bw.Write(bNotHurt);

        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            // The order must match Serialize: an Int32, the vector, then bBanOffset, bFaceLeft,
            // bGod and bNotHurt as one byte each.
            showType = (ShowLooseType)br.ReadInt32();
            vecPos = DataUtil.ReadLSVector(br);
            bBanOffset = br.ReadBoolean();
            bFaceLeft = br.ReadBoolean();
            bGod = br.ReadBoolean();
            bNotHurt = br.ReadBoolean();
            Deserialize_End();
        }
    }
}
