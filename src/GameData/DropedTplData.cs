/*
 * Template data for a dropped item entity, extending EntityTplData with effect and sound ids,
 * pick-up area, lifetime, scale and rotation, bounce, fall, fly-to and drop-rotation settings, and
 * a prize id. Serialize and Deserialize extend the base stream with these fields in one fixed
 * order. The template also reports its effects for preloading and for a use-effect check.
 */
using System.IO;
using System.Collections.Generic;
using GFramework;

namespace GameData {
	public class DropedTplData : EntityTplData {
		[PartialSection("Serialize")]
		public string strMainEffID = null;
		
		[PartialSection("Serialize")]
		public string strPickSoundID = null;
		
		[PartialSection("Serialize")]
		public string strDropSoundID = null;
		
		[PartialSection("Serialize")]
		public string strPickEffID = null;
		
		[PartialSection("Serialize")]
		public string strUseEffID = null;
		
		[PartialSection("Serialize")]
		public string strDropEffID = null;
		
		[PartialSection("Serialize")]
		public int nAreaX = 1;
		
		[PartialSection("Serialize")]
		public int nAreaZ = 1;
		
		[PartialSection("Serialize")]
		public int nPickUpArea = 3;
		
		[PartialSection("Serialize")]
		public int nExistTime = 6;
		
		[PartialSection("Serialize")]
		public bool bDirectUse = true;
		
		[PartialSection("Serialize")]
		public bool showPickUpTip;
		
		[PartialSection("Serialize")]
		public LSVector vecScale = LSVector.One;
		
		[PartialSection("Serialize")]
		public LSVector vecRotat = LSVector.Zero;
		
		[PartialSection("Serialize")]
		public int nSoulID;
		
		[PartialSection("Serialize")]
		public int nUpspringCount;
		
		[PartialSection("Serialize")]
		public int nGravity;
		
		[PartialSection("Serialize")]
		public int downSpeedMin;
		
		[PartialSection("Serialize")]
		public int downSpeedMax;
		
		[PartialSection("Serialize")]
		public bool flyToSelf;
		
		[PartialSection("Serialize")]
		public int flyDistance;
		
		[PartialSection("Serialize")]
		public int flySpeed;
		
		[PartialSection("Serialize")]
		public bool toGroundDissolve;
		
		[PartialSection("Serialize")]
		public LVector3 dropRotateVec = LVector3.zero;
		
		[PartialSection("Serialize")]
		public int dropRotateCircleTimes;
		
		[PartialSection("Serialize")]
		public int dropRotateFrame;
		
		[PartialSection("Serialize")]
		public bool bHasDropRotate;
		
		[PartialSection("Serialize")]
		public int prizeId;
		
		public override void Serialize(BinaryWriter bw) {
			base.Serialize(bw);
			DataUtil.Write(bw, strMainEffID);
			DataUtil.Write(bw, strPickSoundID);
			DataUtil.Write(bw, strDropSoundID);
			DataUtil.Write(bw, strPickEffID);
			DataUtil.Write(bw, strUseEffID);
			DataUtil.Write(bw, strDropEffID);
			// showPickUpTip is written here, after the strings and before nAreaX, though it is
			// declared later; the stream follows this write order, not the order of declaration.
			bw.Write(showPickUpTip);
			bw.Write(nAreaX);
			bw.Write(nAreaZ);
			bw.Write(nPickUpArea);
			bw.Write(nExistTime);
			bw.Write(bDirectUse);
			DataUtil.Write(bw, vecScale);
			DataUtil.Write(bw, vecRotat);
			bw.Write(nSoulID);
			bw.Write(nUpspringCount);
			bw.Write(nGravity);
			bw.Write(downSpeedMin);
			bw.Write(downSpeedMax);
			bw.Write(flyToSelf);
			bw.Write(flyDistance);
			bw.Write(flySpeed);
			bw.Write(toGroundDissolve);
			// dropRotateVec is an LVector3, not an LSVector, so it is read back with ReadVector3
			// rather than ReadLSVector.
			DataUtil.Write(bw, dropRotateVec);
			bw.Write(dropRotateCircleTimes);
			bw.Write(dropRotateFrame);
			bw.Write(bHasDropRotate);
			bw.Write(prizeId);
		}
		
		public override void Deserialize(BinaryReader br) {
			base.Deserialize(br);
			strMainEffID = DataUtil.ReadString(br);
			strPickSoundID = DataUtil.ReadString(br);
			strDropSoundID = DataUtil.ReadString(br);
			strPickEffID = DataUtil.ReadString(br);
			strUseEffID = DataUtil.ReadString(br);
			strDropEffID = DataUtil.ReadString(br);
			showPickUpTip = br.ReadBoolean();
			nAreaX = br.ReadInt32();
			nAreaZ = br.ReadInt32();
			nPickUpArea = br.ReadInt32();
			nExistTime = br.ReadInt32();
			bDirectUse = br.ReadBoolean();
			// The defaults of One for scale and Zero for rotation apply only until Deserialize
			// overwrites them with stream values.
			vecScale = DataUtil.ReadLSVector(br);
			vecRotat = DataUtil.ReadLSVector(br);
			nSoulID = br.ReadInt32();
			nUpspringCount = br.ReadInt32();
			nGravity = br.ReadInt32();
			downSpeedMin = br.ReadInt32();
			downSpeedMax = br.ReadInt32();
			flyToSelf = br.ReadBoolean();
			flyDistance = br.ReadInt32();
			flySpeed = br.ReadInt32();
			toGroundDissolve = br.ReadBoolean();
			dropRotateVec = DataUtil.ReadVector3(br);
			dropRotateCircleTimes = br.ReadInt32();
			dropRotateFrame = br.ReadInt32();
			bHasDropRotate = br.ReadBoolean();
			prizeId = br.ReadInt32();
			this.Deserialize_End();
		}
		
		/// <summary>
		/// Reports a fixed 1 by 1 block footprint for every drop template.
		/// </summary>
		public override void GetArea(out int blockX, out int blockZ)
		{
			blockX = 1;
			blockZ = 1;
		}
		
		/// <summary>
		/// The base template queues its own assets with the caller's environment, match type and
		/// watch flag. The UI flag and color sequence are always passed as false and 0, whatever
		/// the caller gave. The main, pick and drop effects are then queued.
		/// </summary>
		public override void PreLoad(IPreLoad preLoad, eUseEnvir envir = eUseEnvir.none, MatchType matchType = MatchType.MTP_None, bool IsWatchEntity = false, bool IsUIEntity = false, int colorSeq = 0)
		{
			base.PreLoad(preLoad, envir, matchType, IsWatchEntity, false, 0);
			preLoad.AddPreLoadEffect(strMainEffID);
			preLoad.AddPreLoadEffect(strPickEffID);
			preLoad.AddPreLoadEffect(strDropEffID);
		}

		public override void CheckUseEffect(List<string> listEffect)
		{
			base.CheckUseEffect(listEffect);
			listEffect.Add(strMainEffID);
			listEffect.Add(strPickEffID);
			// The main and pick effect ids are added without a check, while the drop effect id is
			// added only when it is non-empty.
			if (!string.IsNullOrEmpty(strDropEffID))
				listEffect.Add(strDropEffID);
		}

		
	}
}
