/*
 * Holds one aura table row and converts it to and from a flat binary stream. Serialize writes the
 * base class's data first and then every field in one fixed order. Deserialize reads them back in
 * that same order and finishes with Deserialize_End. The stream carries no field names or lengths,
 * so adding, removing or reordering a field in one method but not the other shifts every later
 * read.
 */
using System.IO;
namespace GameData
{
	public class AuraTblTemplate : DataStructure
	{
        [Serialize]
		public int nAuraID = 0;
        [Serialize]
        public string strDes = null;
        [Serialize]
		public string strLanguageName = null;
		[Serialize]
		public string strLanguageDescription = null;
		[Serialize]
		public eBuffKind ebuffKind = eBuffKind.BuffKind_None;
        [Serialize]
		public eAuraRange auraRange;   // 场景效果作用范围类型
        [Serialize]
		public eBuffAttachMode buffAttachMode = eBuffAttachMode.attach_mode_none;
        [Serialize]
		public string strShowDescription;
        [Serialize]
		public int nAuraRadius;   // 场景效果作用半径
        [Serialize]
		public int nAuraBuffID;   // 场景效果给人加的BUFF
        [Serialize]
		public bool bAuraFollow;  // true跟随,false固定  角色 跟随且固定
        [Serialize]
		public int nFollowOffsetX;   // 场景效果X偏移
        [Serialize]
		public int nFollowOffsetY;   // 场景效果Y偏移
        [Serialize]
		public int nFollowOffsetZ;   // 场景效果Z偏移
        [Serialize]
		public bool bAuraAutoEnd;  // 是否需要通知结束
        [Serialize]
		public int DuraTime;  // 场景效果持续
        [Serialize]
		public int IntervalTime;  // 场景检测间隔
		/// <summary>
		/// Enums are written as 32-bit ints and bools as single bytes, so the field types here must
		/// keep matching the ReadInt32 and ReadBoolean calls in Deserialize.
		/// </summary>
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write(nAuraID);
			DataUtil.Write(bw, strDes);
			DataUtil.Write(bw, strLanguageName);
			DataUtil.Write(bw, strLanguageDescription);
			bw.Write((int)ebuffKind);
			bw.Write((int)auraRange);
			bw.Write((int)buffAttachMode);
			DataUtil.Write(bw, strShowDescription);
			bw.Write(nAuraRadius);
			bw.Write(nAuraBuffID);
			bw.Write(bAuraFollow);
			bw.Write(nFollowOffsetX);
			bw.Write(nFollowOffsetY);
			bw.Write(nFollowOffsetZ);
			bw.Write(bAuraAutoEnd);
			bw.Write(DuraTime);
			bw.Write(IntervalTime);
		}
		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			nAuraID = br.ReadInt32();
			strDes = DataUtil.ReadString(br);
			strLanguageName = DataUtil.ReadString(br);
			strLanguageDescription = DataUtil.ReadString(br);
			ebuffKind = (eBuffKind)br.ReadInt32();
			auraRange = (eAuraRange)br.ReadInt32();
			buffAttachMode = (eBuffAttachMode)br.ReadInt32();
			strShowDescription = DataUtil.ReadString(br);
			nAuraRadius = br.ReadInt32();
			nAuraBuffID = br.ReadInt32();
			bAuraFollow = br.ReadBoolean();
			nFollowOffsetX = br.ReadInt32();
			nFollowOffsetY = br.ReadInt32();
			nFollowOffsetZ = br.ReadInt32();
			bAuraAutoEnd = br.ReadBoolean();
			DuraTime = br.ReadInt32();
			IntervalTime = br.ReadInt32();
			// Called only after the last field is read, so it sees every field already loaded.
			Deserialize_End();
		}
	}
}
