/*
 * Holds a minimum and maximum LSVector pair, stored in the stream as vecMin and then vecMax after
 * the base data.
 */
using System.IO;

namespace GameData
{
    public class RandomVector3 : DataStructure
    {
        [PartialSection("Serialize")] 
        public LSVector vecMin;
        [PartialSection("Serialize")] 
        public LSVector vecMax;
        
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw,vecMin);
            DataUtil.Write(bw,vecMax);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            vecMin = DataUtil.ReadLSVector(br);
            vecMax = DataUtil.ReadLSVector(br);
            Deserialize_End();
        }

        /// <summary>
        /// Builds a new instance on each get with both bounds at LSVector.Zero, so reassigning one
        /// caller's bounds does not affect another's.
        /// </summary>
        public static RandomVector3 zero
        {
            get
            {
                RandomVector3 ret = new RandomVector3();
                ret.vecMin = LSVector.Zero;
                ret.vecMax = LSVector.Zero;
                return ret;
            }
        }
    }
}
