/*
 * Holds an adsorb effect's timing as three FrameCast values, plus three affect radii and a
 * target-type byte, and writes them to a binary stream and reads them back in the same order.
 */
using System.IO;


namespace GameData
{
		#region  method

		public class AdsorbEffect : DataStructure
		{
				[PartialSection("Serialize")]
				public FrameCast nDelayFrameActive = FrameCast.Empty;
				[PartialSection("Serialize")]
				public FrameCast nPeriodFrame = FrameCast.Empty;
				[PartialSection("Serialize")]
				public FrameCast nForceField = FrameCast.Empty;
				[PartialSection("Serialize")]
				public int nAffectRadius;
				[PartialSection("Serialize")]
				public int nAffectRadiusX;
				[PartialSection("Serialize")]
				public int nAffectRadiusZ;
				[PartialSection("Serialize")]
				public byte targetType;

				public override void Serialize(System.IO.BinaryWriter bw)
				{
						base.Serialize(bw);
						// Each FrameCast is preceded by a presence flag; because all three start
						// as FrameCast.Empty, the flag is true unless a field has been set to
						// null.
						if (nDelayFrameActive != null)
						{
								bw.Write(true);
								nDelayFrameActive.Serialize(bw);
						}
						else
						{
								bw.Write(false);
						}
						if (nPeriodFrame != null)
						{
								bw.Write(true);
								nPeriodFrame.Serialize(bw);
						}
						else
						{
								bw.Write(false);
						}
						if (nForceField != null)
						{
								bw.Write(true);
								nForceField.Serialize(bw);
						}
						else
						{
								bw.Write(false);
						}
						bw.Write(nAffectRadius);
						bw.Write(nAffectRadiusX);
						bw.Write(nAffectRadiusZ);
						bw.Write(targetType);

				}

				public override void Deserialize(System.IO.BinaryReader br)
				{
						base.Deserialize(br);

						// A false flag leaves the field at its current value, which on a new
						// object is FrameCast.Empty, so a null that was written out reads back as
						// Empty.
						if (br.ReadBoolean())
						{
								nDelayFrameActive = new FrameCast();
								nDelayFrameActive.Deserialize(br);
						}
						if (br.ReadBoolean())
						{
								nPeriodFrame = new FrameCast();
								nPeriodFrame.Deserialize(br);
						}
						if (br.ReadBoolean())
						{
								nForceField = new FrameCast();
								nForceField.Deserialize(br);
						}
						nAffectRadius = br.ReadInt32();
						nAffectRadiusX = br.ReadInt32();
						nAffectRadiusZ = br.ReadInt32();
						targetType = br.ReadByte();

						Deserialize_End();
				}
		}

		#endregion
}
