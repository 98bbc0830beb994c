/*
 * Hero spawn info: facing, position, scale and a born parameter object that may be a subclass of
 * BornParam. Serialize records the concrete type name before the object's data, so Deserialize can
 * recreate the same subclass by reflection.
 */
using System;
using System.IO;

namespace GameData
{
	public class HeroBornInfo : DataStructure
	{
		[PartialSection("Serialize")]
		public bool bFaceRight = true;
		[PartialSection("Serialize")]
		public LVector3 vecPos = LVector3.zero;
		[PartialSection("Serialize")]
		public LVector3 vecScale = LVector3.one;

		[PartialSection("Serialize")]
		public BornParam bornParam;

		//------------------------------------------------------
		public HeroBornInfo()
		{
			bornParam = new BornParam();
		}

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);

			bw.Write(bFaceRight);
			DataUtil.Write(bw, vecPos);
			DataUtil.Write(bw, vecScale);
			if (bornParam != null)
			{
				bw.Write(true);
				DataUtil.Write(bw, bornParam.GetType().FullName);
				bornParam.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);

			bFaceRight = br.ReadBoolean();
			vecPos = DataUtil.ReadVector3(br);
			vecScale = DataUtil.ReadVector3(br);
			// A false flag leaves bornParam as it was, which on a new instance is the
			// constructor's plain BornParam.
			if (br.ReadBoolean())
			{
				string strType = DataUtil.ReadString(br);
				// Without assembly qualification, Type.GetType searches only the calling assembly
				// and the core library, so the concrete type must be found there.
				Type t = Type.GetType(strType);
				// The data carries no length, so a type name that does not resolve cannot be
				// skipped.
				if (t != null)
				{
					bornParam = Activator.CreateInstance(t) as BornParam;
					bornParam.Deserialize(br);
				}
				else
				{
					throw new InvalidDataException("Unknown born param type: " + strType);
				}
			}

			Deserialize_End();
		}
	}
}
