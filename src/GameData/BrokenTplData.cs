/*
 * Template data for a breakable entity, extending EntityTplData with sound and effect ids, block
 * and trigger area sizes, scale and rotation, delay and duration frames, and a collision box.
 * Serialize and Deserialize append these fields after the base template's in one fixed order, with
 * the two FrameCasts behind presence flags. PreLoad and CheckUseEffect first let the base add its
 * own entries, then add this template's sounds and effects. GetArea, GetBoxSize and GetBoxOffSet
 * return the stored values to code that holds the base type.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
	public class BrokenTplData : EntityTplData
	{
		[PartialSection("Serialize")]
		public string strBrokenSound = null;

		[PartialSection("Serialize")]
		public string strBrokenEffID = null;
		
		[PartialSection("Serialize")]
		public string strHurtedSound = null;

		[PartialSection("Serialize")]
		public string strHurtedEffID = null;

		[PartialSection("Serialize")]
		public int nBrokenCount = 1;

		[PartialSection("Serialize")]
		public int nBlockAreaX = 3;

		[PartialSection("Serialize")]
		public int nBlockAreaY = 3;

		[PartialSection("Serialize")]
		public int nTriggerAreaX = 0;

		[PartialSection("Serialize")]
		public int nTriggerAreaY = 0;

		[PartialSection("Serialize")]
		public bool bBrokenDeadFlashing = false;

		[PartialSection("Serialize")]
		public LSVector vecScale = LSVector.One;

		[PartialSection("Serialize")]
		public LSVector vecRotat = LSVector.Zero;

		[PartialSection("Serialize")]
		public int nTwinkleID = 0;

		[PartialSection("Serialize")]
		public FrameCast nDelayFrame = FrameCast.Empty;

		[PartialSection("Serialize")]
		public FrameCast nDurationFrame = FrameCast.Empty;

		[PartialSection("Serialize")]
		public int nHurtedSkillId = 0;

		[PartialSection("Serialize")]
		public bool bWhiteBlink = false;
	
		[PartialSection("Serialize")]
		public bool bCanBeHit = true;

		[PartialSection("Serialize")]
		public LSVector vecBoxSize;

		[PartialSection("Serialize")]
		public LSVector vecBoxOffset;
	
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			DataUtil.Write(bw, strBrokenSound);
			DataUtil.Write(bw, strBrokenEffID);
			DataUtil.Write(bw, strHurtedSound);
			DataUtil.Write(bw, strHurtedEffID);
			bw.Write(nBrokenCount);
			bw.Write(nBlockAreaX);
			bw.Write(nBlockAreaY);
			bw.Write(nTriggerAreaX);
			bw.Write(nTriggerAreaY);
			bw.Write(bBrokenDeadFlashing);
			DataUtil.Write(bw, vecScale);
			DataUtil.Write(bw, vecRotat);
			bw.Write(nTwinkleID);
			// A true flag is followed by the FrameCast body. With false, Deserialize leaves the
			// field at its FrameCast.Empty initializer.
			if(nDelayFrame != null)
			{
				bw.Write(true);
				nDelayFrame.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			if(nDurationFrame != null)
			{
				bw.Write(true);
				nDurationFrame.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			bw.Write(nHurtedSkillId);
			bw.Write(bWhiteBlink);
			bw.Write(bCanBeHit);
			// The box vectors have no initializer, so they carry the LSVector default unless a
			// stream or caller sets them.
			DataUtil.Write(bw, vecBoxSize);
			DataUtil.Write(bw, vecBoxOffset);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			strBrokenSound = DataUtil.ReadString(br);
			strBrokenEffID = DataUtil.ReadString(br);
			strHurtedSound = DataUtil.ReadString(br);
			strHurtedEffID = DataUtil.ReadString(br);
			nBrokenCount = br.ReadInt32();
			nBlockAreaX = br.ReadInt32();
			nBlockAreaY = br.ReadInt32();
			nTriggerAreaX = br.ReadInt32();
			nTriggerAreaY = br.ReadInt32();
			bBrokenDeadFlashing = br.ReadBoolean();
			vecScale = DataUtil.ReadLSVector(br);
			vecRotat = DataUtil.ReadLSVector(br);
			nTwinkleID = br.ReadInt32();
			if(br.ReadBoolean())
			{
				nDelayFrame = new FrameCast();
				nDelayFrame.Deserialize(br);
			}
			if(br.ReadBoolean())
			{
				nDurationFrame = new FrameCast();
				nDurationFrame.Deserialize(br);
			}
			nHurtedSkillId = br.ReadInt32();
			bWhiteBlink = br.ReadBoolean();
			bCanBeHit = br.ReadBoolean();
			vecBoxSize = DataUtil.ReadLSVector(br);
			vecBoxOffset = DataUtil.ReadLSVector(br);

			Deserialize_End();
		}

		/// <summary>
		/// Reports the block area, not the trigger area; unless overwritten, this is 3 by 3.
		/// </summary>
		public override void GetArea(out int blockX, out int blockY)
		{
			blockX = nBlockAreaX;
			blockY = nBlockAreaY;
		}

		/// <summary>
		/// The base call always receives false and 0 for its last two parameters, whatever was
		/// passed in here.
		/// </summary>
		public override void PreLoad(IPreLoad preLoad, eUseEnvir envir = eUseEnvir.none, MatchType matchType = MatchType.MTP_None, bool IsWatchEntity = false, bool IsUIEntity = false, int colorSeq = 0)
		{
			base.PreLoad(preLoad, envir, matchType, IsWatchEntity, false, 0);

			preLoad.AddPreLoadAudio(strBrokenSound);
			preLoad.AddPreLoadAudio(strHurtedSound);
			preLoad.AddPreLoadEffect(strBrokenEffID);
			preLoad.AddPreLoadEffect(strHurtedEffID);

			// The model prefab is queued only for the battle environment; its asset name is looked
			// up from strMainAssetID through the shared resource list.
			if (envir == eUseEnvir.battle)
			{
				string prefabname = DataLayer.Instance.resListdata.GetAssetName(strMainAssetID);
				preLoad.AddProLoadLSModel(prefabname);
			}
		}

		/// <summary>
		/// Appends the broken effect id and then the hurt effect id after whatever the base added.
		/// </summary>
		public override void CheckUseEffect(List<string> listEffect)
		{
			base.CheckUseEffect(listEffect);
			listEffect.Add(strBrokenEffID);
			listEffect.Add(strHurtedEffID);
		}

		public override LSVector GetBoxSize()
		{
			return vecBoxSize;
		}

		public override LSVector GetBoxOffSet()
		{
			return vecBoxOffset;
		}
	}
}
