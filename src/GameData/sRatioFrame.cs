/*
 * Holds a base value and a per-level ratio as FrameCast objects. ParseValue builds them from a
 * "value;ratio" string, GetValue computes value plus level times ratio, Overwrite copies them
 * without sharing instances, and Serialize writes a presence flag before each one.
 */
using System;
using System.IO;

namespace GameData
{
	public partial class sRatioFrame : DataStructure
	{
		[PartialSection("Serialize")]
		public FrameCast nValue;
		[PartialSection("Serialize")]
		public FrameCast nRatio;
		
		public virtual void Overwrite(sRatioFrame other)
		{
			if (HasOverwrite(this))
				return;
			#region nValue
			if(other.nValue == null)
            {
                nValue = null;
            }
            else
            {
                // Reuses an existing FrameCast and overwrites it in place; a null source clears
                // the field.
                if(nValue == null) nValue = new FrameCast();
                nValue.Overwrite(other.nValue);
            }
			#endregion

			#region nRatio
			if(other.nRatio == null)
            {
                nRatio = null;
            }
            else
            {
                if(nRatio == null) nRatio = new FrameCast();
                nRatio.Overwrite(other.nRatio);
            }
			#endregion

			Overwrite_Custom(other);
		}
		
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			// A bool comes before each FrameCast, so a null field is recorded as false with no
			// body after it.
			if (nValue != null)
            {
                bw.Write(true);
                nValue.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            if (nRatio != null)
            {
                bw.Write(true);
                nRatio.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
		}
		
		public override void Deserialize(BinaryReader br)
		{
		    base.Deserialize(br);
			
			#region nValue
            var nValue_have = br.ReadBoolean();
            // When the flag is false, the field keeps whatever it held before; it is not set to
            // null.
            if (nValue_have)
            {
                nValue = new FrameCast();
                nValue.Deserialize(br);
            }
			#endregion
            
			#region nRatio
            var nRatio_have = br.ReadBoolean();
            if (nRatio_have)
            {
                nRatio = new FrameCast();
                nRatio.Deserialize(br);
            }
			#endregion
            
		    Deserialize_End();
		}
		
		public void ParseValue(string strValue, int nScale = 1)
		{
			var strParams = strValue.Split(';');
			Int32 nSetValue = 0;
			nSetValue = Int32.Parse(strParams[0]);
			nValue = new FrameCast(nSetValue, nScale);
			// With "10;2" both values use the given nScale; with "10" the ratio becomes
			// FrameCast.Empty. A non-numeric first piece makes Int32.Parse throw.
			if (strParams.Length >= 2)
				nRatio = new FrameCast(Int32.Parse(strParams[1]), nScale);
			else
				nRatio = GameData.FrameCast.Empty;
		}
		
		public Int32 GetValue(Int32 nLevel)
		{
			// If nValue.Value is 10 and nRatio.Value is 2, level 3 gives 10 + 3 * 2 = 16.
			return nValue.Value + nLevel * nRatio.Value;
		}
	}
}
