/*
 * Holds a trigger frame, a gravity scale and an initial speed vector, built from an XplCommon
 * throw-slow record, from getValues, or from a stream. frameTrigger carries a presence flag, and
 * the vector goes through DataUtil in both directions.
 */
using System.IO;

namespace GameData
{
	public class BeHit_ThrowSlow : DataStructure
	{
		[PartialSection("Serialize")]
		public FrameCast frameTrigger = FrameCast.Empty;

		[PartialSection("Serialize")]
		public int gravityScale;

		[PartialSection("Serialize")]
		public LSVector initialSpeed;

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			if (frameTrigger != null)
			{
				bw.Write(true);
				frameTrigger.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			bw.Write(gravityScale);
			DataUtil.Write(bw, initialSpeed);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			if (br.ReadBoolean())
			{
				frameTrigger = new FrameCast();
				frameTrigger.Deserialize(br);
			}
			gravityScale = br.ReadInt32();
			initialSpeed = DataUtil.ReadLSVector(br);
			Deserialize_End();
		}

		public BeHit_ThrowSlow(XplCommon.BeHitData.BeHitThrowSlow beHitThrowSlow)
		{
			frameTrigger = new FrameCast(beHitThrowSlow.m_nframeTrigger, LSDefine.LS_FRAME_RATE);
			gravityScale = beHitThrowSlow.m_ngravityScale;
			initialSpeed = beHitThrowSlow.m_vecinitialSpeed;
		}

		public BeHit_ThrowSlow()
		{
		}

		/// <summary>
		/// f and g are stored as given. s must hold three semicolon-separated integers, each scaled
		/// by 10000; for example "1;2;3" gives x=10000, y=20000, z=30000. Any other part count
		/// leaves initialSpeed unchanged, and a non-numeric part throws from long.Parse.
		/// </summary>
		public void getValues(FrameCast f, int g, string s)
		{
            frameTrigger = f;
            gravityScale = g;
			string[] a = s.Split(';');
			if (a.Length == 3)
			{
				initialSpeed.x = long.Parse(a[0]) * 10000L;
				initialSpeed.y = long.Parse(a[1]) * 10000L;
				initialSpeed.z = long.Parse(a[2]) * 10000L;
			}
		}
	}
}
