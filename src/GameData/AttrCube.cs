/*
 * Stores an attribute id with a value and a ratio, copies them from another instance, and writes
 * or reads them as three Int32 values in field order after the base class's data.
 */
using System;
using System.IO;

namespace GameData
{
	public partial class AttrCube : DataStructure
	{
		[PartialSection("Serialize")]
		public AttrID nAttrID;
		[PartialSection("Serialize")]
		public Int32 nAttrValue;	// 属性立方
		[PartialSection("Serialize")]
		public Int32 nRatio;		// 属性立方


		public virtual void Overwrite(AttrCube other)
		{
			if (HasOverwrite(this))
				return;
			nAttrID                        = other.nAttrID                        ;
			nAttrValue                     = other.nAttrValue                     ;
			nRatio                         = other.nRatio                         ;
			Overwrite_Custom(other);
		}
		
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			// The enum is written as an Int32, and Deserialize reads in this same order, so any
			// new field must be added at the same position in both.
			bw.Write((System.Int32)nAttrID);

			bw.Write(this.nAttrValue);

			bw.Write(this.nRatio);
		}
		
		public override void Deserialize(BinaryReader br)
		{
		    base.Deserialize(br);
			
			nAttrID = (AttrID)(br.ReadInt32());
			
			this.nAttrValue = br.ReadInt32();
			
			this.nRatio = br.ReadInt32();

		    Deserialize_End();
		}


        //------------------------------- Static

        public static AttrCube Zero()
        {
            // Builds a new instance on each call, so callers can change the result without
            // affecting anyone else's copy.
            AttrCube attr = new AttrCube();
            attr.nAttrID = AttrID.Attr_Invalid;
            attr.nAttrValue = 0;
            attr.nRatio = 0;
            return attr;
        }
	}
}
