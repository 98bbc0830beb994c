/*
 * Describes one effect playback as serializable data: which effect to play, its delay, attachment
 * and follow settings, the animation or acting it is tied to, when it should be cleared, and an
 * optional camera swirl. Overwrite copies every field from another instance, Serialize and
 * Deserialize write and read them in one matching order, and Clear builds a fresh default instance
 * on each access.
 */
using System.IO;
		
namespace GameData
{
	public class SEffectPlay : DataStructure
	{
		[PartialSectionAttribute("Serialize")]
		public string strEffectID;
		[PartialSectionAttribute("Serialize")]
		public float fDelayEffectTime;
		[PartialSectionAttribute("Serialize")]
		public bool bAutoActive;
		[PartialSectionAttribute("Serialize")]
		public FlowType flowType;
		[PartialSectionAttribute("Serialize")]
		public string strFollowObj;
		[PartialSectionAttribute("Serialize")]
		public LVector3 RelatePos;
		[PartialSectionAttribute("Serialize")]
		public bool bAutoSwap;
		[PartialSectionAttribute("Serialize")]
		public bool bFollow;
		[PartialSectionAttribute("Serialize")]
		public bool bSlowByAni;
		[PartialSectionAttribute("Serialize")]
		public string strAniName;
		[PartialSectionAttribute("Serialize")]
        public string strActingName;
		[PartialSectionAttribute("Serialize")]
		public bool bNeedClearWhileAniEnd;
        [PartialSectionAttribute("Serialize")]
        public bool bNeedClearWhileStateEnd;
        [PartialSectionAttribute("Serialize")]
        public bool bNeedClearWhileActingEnd;
        [PartialSectionAttribute("Serialize")]
        public bool bNeedFaceRight;
        [PartialSectionAttribute("Serialize")]
        public CameraSwirl m_cameraSwirl;

		public virtual void Overwrite(SEffectPlay other)
		{
			if (HasOverwrite(this))
				return;
			strEffectID = other.strEffectID;
			fDelayEffectTime = other.fDelayEffectTime;
			bAutoActive = other.bAutoActive;
			flowType = other.flowType;
			strFollowObj = other.strFollowObj;
			// RelatePos is replaced by the value that LVector3.Overwrite returns.
			RelatePos = RelatePos.Overwrite(other.RelatePos);
			bAutoSwap = other.bAutoSwap;
			bFollow = other.bFollow;
			bSlowByAni = other.bSlowByAni;
			strAniName = other.strAniName;
            strActingName = other.strActingName;
            bNeedClearWhileAniEnd = other.bNeedClearWhileAniEnd;
            bNeedClearWhileStateEnd = other.bNeedClearWhileStateEnd;
            bNeedClearWhileActingEnd = other.bNeedClearWhileActingEnd;
            bNeedFaceRight = other.bNeedFaceRight;

            // The camera swirl mirrors the source: a null source clears it, otherwise an existing
            // instance is reused and one is created only when absent, then filled through
            // CameraSwirl.Overwrite.
            if (other.m_cameraSwirl == null)
            {
                m_cameraSwirl = null;
            }
            else
            {
                if (m_cameraSwirl == null)
                    m_cameraSwirl = new CameraSwirl();
                m_cameraSwirl.Overwrite(other.m_cameraSwirl);
            }

            Overwrite_Custom(other);
        }

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			
			// Strings and the vector go through DataUtil helpers while plain values use
			// BinaryWriter directly; any change to this order or to a field's type must be
			// repeated in Deserialize, or later fields are read from the wrong bytes.
			DataUtil.Write(bw, strEffectID);
			bw.Write(fDelayEffectTime);
			bw.Write(bAutoActive);
			bw.Write((int)flowType);
			DataUtil.Write(bw, strFollowObj);
			DataUtil.Write(bw, RelatePos);
			bw.Write(bAutoSwap);
			bw.Write(bFollow);
			bw.Write(bSlowByAni);
			DataUtil.Write(bw, strAniName);
            DataUtil.Write(bw, strActingName);
            bw.Write(bNeedClearWhileAniEnd);
            bw.Write(bNeedClearWhileStateEnd);
            bw.Write(bNeedClearWhileActingEnd);
            bw.Write(bNeedFaceRight);

            // A leading bool records whether a camera swirl follows, so a null swirl costs one
            // byte and Deserialize knows whether to read one.
            if (m_cameraSwirl != null)
            {
                bw.Write(true);
                m_cameraSwirl.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
        }

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			
			strEffectID = DataUtil.ReadString(br);
			fDelayEffectTime = br.ReadSingle();
			bAutoActive = br.ReadBoolean();
			flowType = (FlowType)br.ReadInt32();
			strFollowObj = DataUtil.ReadString(br);
			RelatePos = DataUtil.ReadVector3(br);
			bAutoSwap = br.ReadBoolean();
			bFollow = br.ReadBoolean();
			bSlowByAni = br.ReadBoolean();
			strAniName = DataUtil.ReadString(br);
            strActingName = DataUtil.ReadString(br);
            bNeedClearWhileAniEnd = br.ReadBoolean();
            bNeedClearWhileStateEnd = br.ReadBoolean();
            bNeedClearWhileActingEnd = br.ReadBoolean();
            bNeedFaceRight = br.ReadBoolean();
            // A new CameraSwirl is created only when the flag read back is true; the flag and the
            // swirl's own data come last in the stream.
            if(br.ReadBoolean())
            {
                m_cameraSwirl = new CameraSwirl();
                m_cameraSwirl.Deserialize(br);
            }

            Deserialize_End();
		}

		/// <summary>
		/// Each read of Clear returns a new instance, so callers can modify it without affecting
		/// other users.
		/// </summary>
		public static SEffectPlay Clear {
			get {
				var ep = new SEffectPlay ();
				ep.strEffectID = "";
				ep.fDelayEffectTime = 0;
				ep.bAutoActive = false;
				ep.flowType = FlowType.EFT_Body;
				ep.RelatePos = LVector3.zero;
				ep.bFollow = false;
                ep.strFollowObj = null;
				// Defaults are not all false or empty: bAutoSwap starts true, strFollowObj is null
				// rather than empty, and a non-null CameraSwirl is attached, so serializing this
				// default writes the swirl-present flag as true.
				ep.bAutoSwap = true;
				ep.bSlowByAni = false;
				ep.strAniName = "";
                ep.strActingName = "";
                ep.bNeedClearWhileAniEnd = false;
                ep.bNeedFaceRight = false;
                ep.bNeedClearWhileStateEnd = false;
                ep.bNeedClearWhileActingEnd = false;
                ep.m_cameraSwirl = new CameraSwirl();
				return ep;
			}
		}
	}
}
