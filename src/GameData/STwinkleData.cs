/*
 * Describes one multi-hit entry: an ID, delay and duration values held as FrameCast objects, and
 * two flags. Overwrite copies another instance into this one, reusing or creating the FrameCast
 * objects. VerifyOverwrite reports each difference under a dash-separated path. Serialize writes
 * the ID, then a presence flag plus payload for each FrameCast, then the two bools; Deserialize
 * reads them back in the same order. Clear returns a new instance with bAuto set to true, unlike
 * the field default of false.
 */
using System.IO;

namespace GameData
{
    /// <summary>
    /// 多连信息结构
    /// </summary>
    public class STwinkleData : DataStructure
    {
        [PartialSection("Serialize")]
        public int nID = 0;//多连Id
        /// <summary>
        /// Starts as FrameCast.Empty rather than null; Serialize still handles null through its
        /// presence flag.
        /// </summary>
        [PartialSection("Serialize")]
        public FrameCast nDelayTime = FrameCast.Empty; //多连延时时间
        [PartialSection("Serialize")]
        public FrameCast nDurationTime = FrameCast.Empty; //持续时间
        [PartialSection("Serialize")]
        public bool bAuto = false; //是否手动连击
        [PartialSection("Serialize")]
        public bool bStopOnStateEnd = false; //状态结束,则停止连击

        public virtual void Overwrite(STwinkleData other)
        {
            // Skips the whole copy, including Overwrite_Custom, when HasOverwrite reports this
            // instance.
            if (HasOverwrite(this)) { return; }
            nID = other.nID;
            // A null source sets the field to null. Otherwise the existing FrameCast receives the
            // source's values through its Overwrite, and a new one is made only if this side was
            // null.
            if (other.nDelayTime == null)
            {
                nDelayTime = null;
            }
            else
            {
                if (nDelayTime == null) { nDelayTime = new FrameCast(); }
                nDelayTime.Overwrite(other.nDelayTime);
            }
            if (other.nDurationTime == null)
            {
                nDurationTime = null;
            }
            else
            {
                if (nDurationTime == null) { nDurationTime = new FrameCast(); }
                nDurationTime.Overwrite(other.nDurationTime);
            }
            bAuto = other.bAuto;
            bStopOnStateEnd = other.bStopOnStateEnd;
            Overwrite_Custom(other);
        }

        public virtual void VerifyOverwrite(string path, STwinkleData other)
        {
            if (nID != other.nID) { OverwriteManager.PushErrorOverwrite($"{path}-nID", nID.ToString(), other.nID.ToString()); }
            // A null on only one side is reported as "null"/"not null". Differing runtime types
            // are reported before any recursion, and matching ones are compared under path plus
            // "-nDelayTime".
            if (nDelayTime == null)
            {
                if (other.nDelayTime != null) { OverwriteManager.PushErrorOverwrite($"{path}-nDelayTime", "null", "not null"); }
            }
            else
            {
                if (other.nDelayTime == null) { OverwriteManager.PushErrorOverwrite($"{path}-nDelayTime", "not null", "null"); }
                else if (nDelayTime.GetType() != other.nDelayTime.GetType()) { OverwriteManager.PushErrorOverwrite($"{path}-nDelayTime", "type:" + nDelayTime.GetType(), "type:" + other.nDelayTime.GetType()); }
                else { nDelayTime.VerifyOverwrite($"{path}-nDelayTime", other.nDelayTime); }
            }
            if (nDurationTime == null)
            {
                if (other.nDurationTime != null) { OverwriteManager.PushErrorOverwrite($"{path}-nDurationTime", "null", "not null"); }
            }
            else
            {
                if (other.nDurationTime == null) { OverwriteManager.PushErrorOverwrite($"{path}-nDurationTime", "not null", "null"); }
                else if (nDurationTime.GetType() != other.nDurationTime.GetType()) { OverwriteManager.PushErrorOverwrite($"{path}-nDurationTime", "type:" + nDurationTime.GetType(), "type:" + other.nDurationTime.GetType()); }
                else { nDurationTime.VerifyOverwrite($"{path}-nDurationTime", other.nDurationTime); }
            }
            if (bAuto != other.bAuto) { OverwriteManager.PushErrorOverwrite($"{path}-bAuto", bAuto.ToString(), other.bAuto.ToString()); }
            if (bStopOnStateEnd != other.bStopOnStateEnd) { OverwriteManager.PushErrorOverwrite($"{path}-bStopOnStateEnd", bStopOnStateEnd.ToString(), other.bStopOnStateEnd.ToString()); }
        }
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="bw"></param>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nID);
            // Each FrameCast is preceded by a one-byte presence flag so that null can be written;
            // Deserialize reads the flag before deciding whether to read the object.
            if (nDelayTime!=null)
            {
                bw.Write(true);
                nDelayTime.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            if (nDurationTime != null)
            {
                bw.Write(true);
                nDurationTime.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            // The two flags come last, one byte each.
            bw.Write(bAuto);
            bw.Write(bStopOnStateEnd);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nID = br.ReadInt32();
            // When the flag is false the field is not assigned, so on a new instance it keeps
            // FrameCast.Empty.
            bool isDelayTime = br.ReadBoolean();
            if (isDelayTime)
            {
                nDelayTime = new FrameCast();
                nDelayTime.Deserialize(br);
            }
            bool isDuration = br.ReadBoolean();
            if (isDuration)
            {
                nDurationTime = new FrameCast();
                nDurationTime.Deserialize(br);
            }            
            bAuto = br.ReadBoolean();
            bStopOnStateEnd = br.ReadBoolean();
            // Runs after all fields are read.
            Deserialize_End();
        }

        public static STwinkleData Clear
        {
            get
            {
                // A new object is built on each access, so callers may change it freely.
                STwinkleData clear = new STwinkleData();
                clear.nID = 0;
                clear.nDelayTime = FrameCast.Empty;
                clear.nDurationTime = FrameCast.Empty;
                clear.bAuto = true;
                clear.bStopOnStateEnd = false;
                return clear;
            }
        }
    }
}
