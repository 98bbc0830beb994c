/*
 * Stores a time as an integer fraction, value over mask, and converts it to frame counts using
 * LSDefine.LS_FRAME_RATE. Both fields are serialized in order after the base data, Overwrite
 * copies them, and VerifyOverwrite reports each one that differs.
 */
using System;
using System.IO;

namespace GameData
{
    // 因为有mask项Serialize不能删掉
	public sealed class FrameCast : DataStructure
	{
		[PartialSection("Serialize")]
		public int value;
		[PartialSection("Serialize")]
		public int mask;

        public void Overwrite(FrameCast other)
        {
            if (HasOverwrite(this)) return;
            value = other.value;
            mask = other.mask;
            Overwrite_Custom(other);
        }
        public void VerifyOverwrite(string path, FrameCast other)
        {
            if (!(value == other.value))
            {
                global::OverwriteManager.PushErrorOverwrite($"{path}-value", value.ToString(), other.value.ToString());
            }
            if (!(mask == other.mask))
            {
                global::OverwriteManager.PushErrorOverwrite($"{path}-mask", mask.ToString(), other.mask.ToString());
            }
        }
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write(value);
			bw.Write(mask);
		}
		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			value = br.ReadInt32();
			mask = br.ReadInt32();
			Deserialize_End();
		}

        /// <summary>
        /// Each read builds a new instance, so a caller may change the result without affecting
        /// other callers.
        /// </summary>
        public static FrameCast Empty
        {
            get
            {
                return new FrameCast(0, 0);
            }
        }
        public FrameCast()
        {
            value = 0;
            mask = 0;
        }
        public FrameCast(int value, int mask = 0)
        {
            this.value = value;
            this.mask = mask;
        }
        /// <summary>
        /// Scales the fraction to an int, truncating toward zero, e.g. 0.5 with mask 30 stores
        /// value 15. A zero mask throws.
        /// </summary>
        public FrameCast(float value, int mask)
        {
            if (mask == 0)
            {
                throw new Exception("mask cannot be zero");
            }
            this.value = (int)(value * mask);
            this.mask = mask;
        }
        public FrameCast(double value, int mask)
        {
            if (mask == 0)
            {
                throw new Exception("mask cannot be zero");
            }
            this.value = (int)(value * mask);
            this.mask = mask;
        }

        /// <summary>
        /// Raw stored numerator, with no conversion.
        /// </summary>
        public int SRC_Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Value times LS_FRAME_RATE divided by mask with integer division, so value 15 with mask
        /// 30 gives half the frame rate, rounded down. A mask of 0 or less multiplies by the frame
        /// rate only.
        /// </summary>
        public int Value
        {
            get
            {
                if (mask > 0) return value * LSDefine.LS_FRAME_RATE / mask;
                else return value * LSDefine.LS_FRAME_RATE;
            }
        }

        /// <summary>
        /// Applies mask and frame rate the other way round, value times mask over LS_FRAME_RATE,
        /// also truncated. A mask of 0 or less divides value by the frame rate only.
        /// </summary>
        public int Divided
        {
            get
            {
                if (mask > 0) return value * mask / LSDefine.LS_FRAME_RATE;
                else return value / LSDefine.LS_FRAME_RATE;
            }
        }
	}
}
