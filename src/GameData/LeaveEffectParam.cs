/*
 * Two serializable parameter holders: LeaveEffectParam, with an effect id, a delay and a position,
 * and AwakePosParam, with three ints. Each writes its fields after the base data and reads them
 * back in the same order before calling Deserialize_End. Each Overwrite copies another instance's
 * fields unless HasOverwrite(this) is true.
 */
using System.IO;

namespace GameData
{
    /// <summary>
    /// 脱离表现参数
    /// </summary>
    public class LeaveEffectParam : DataStructure
    {
        [PartialSection("Serialize")]
        public string effectId;
        [PartialSection("Serialize")]
        public int delayTime;
        [PartialSection("Serialize")]
        public LVector3 effectPos;
        
        public virtual void Overwrite(LeaveEffectParam other)
        {
            if (HasOverwrite(this)) return;
            effectId = other.effectId;
            delayTime = other.delayTime;
            // The vector takes whatever GameDataExtension.Overwrite returns rather than being
            // assigned directly.
            effectPos = GameDataExtension.Overwrite(effectPos, other.effectPos);
            Overwrite_Custom(other);
        }
        /// <summary>
        /// effectId and effectPos go through DataUtil, so Deserialize must read them with the
        /// matching DataUtil readers in the same order.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, effectId);
            bw.Write(delayTime);
            DataUtil.Write(bw, effectPos);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            effectId = DataUtil.ReadString(br);
            delayTime = br.ReadInt32();
            effectPos = DataUtil.ReadVector3(br);
            Deserialize_End();
        }
    }

    /// <summary>
    /// 奇门阵参数
    /// </summary>
    public class AwakePosParam : DataStructure
    {
        [PartialSection("Serialize")]
        public int fPosX;
        [PartialSection("Serialize")]
        public int fPosZ;
        [PartialSection("Serialize")]
        public int fRadiusRange;
        public virtual void Overwrite(AwakePosParam other)
        {
            if (HasOverwrite(this)) return;
            fPosX = other.fPosX;
            fPosZ = other.fPosZ;
            fRadiusRange = other.fRadiusRange;
            Overwrite_Custom(other);
        }
        /// <summary>
        /// Three ints in field order; any change must be mirrored in Deserialize.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(fPosX);
            bw.Write(fPosZ);
            bw.Write(fRadiusRange);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            fPosX = br.ReadInt32();
            fPosZ = br.ReadInt32();
            fRadiusRange = br.ReadInt32();
            Deserialize_End();
        }
    }
}
