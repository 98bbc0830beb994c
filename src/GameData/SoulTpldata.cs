/*
 * Adds two effect IDs and two sound IDs to an entity template. They are serialized in a fixed
 * order after the base fields and registered for preloading and effect checks.
 */
using System.Collections.Generic;
using Tableload;
using System.IO;

namespace GameData
{
	public class SoulTpldata : EntityTplData
	{
        [PartialSectionAttribute("Serialize")]
        public string strMainEffID = null;
		[PartialSectionAttribute("Serialize")]
		public string strFlySoundID = null;
		[PartialSectionAttribute("Serialize")]
		public string strFadeEffID = null;
		[PartialSectionAttribute("Serialize")]
		public string strFadeSoundID = null;

		public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
			GameData.DataUtil.Write(bw, strMainEffID);
			GameData.DataUtil.Write(bw, strFlySoundID);
			GameData.DataUtil.Write(bw, strFadeEffID);
			GameData.DataUtil.Write(bw, strFadeSoundID);
		}

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            strMainEffID = GameData.DataUtil.ReadString(br);
			strFlySoundID = GameData.DataUtil.ReadString(br);
			strFadeEffID = GameData.DataUtil.ReadString(br);
			strFadeSoundID = GameData.DataUtil.ReadString(br);
			Deserialize_End();
        }

		public override void PreLoad(IPreLoad preLoad, eUseEnvir envir = eUseEnvir.none, MatchType matchType = MatchType.MTP_None, bool IsWatchEntity = false, bool IsUIEntity = false, int colorSeq = 0)
		{
			// Forwards envir, matchType and IsWatchEntity, but passes false and 0 for IsUIEntity
			// and colorSeq whatever the caller gave. Effect IDs go to the asset list and sound IDs
			// to the audio list.
			base.PreLoad(preLoad, envir, matchType, IsWatchEntity, false, 0);
			preLoad.AddPreLoadAsset(strMainEffID);
			preLoad.AddPreLoadAudio(strFlySoundID);
			preLoad.AddPreLoadAsset(strFadeEffID);
			preLoad.AddPreLoadAudio(strFadeSoundID);
		}

		public override void CheckUseEffect(List<string> listEffect)
		{
			base.CheckUseEffect(listEffect);
			// Only the two effect IDs are added, not the sounds, and they are added even when
			// null.
			listEffect.Add(strMainEffID);
			listEffect.Add(strFadeEffID);
		}
	}
}
