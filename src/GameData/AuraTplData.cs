/*
 * Adds a main effect id and a position offset to the entity template data. Both are appended after
 * the base fields in the binary stream, and the effect id is fed into preloading and effect
 * checks.
 */
using GameData;
using System.Collections.Generic;
using System.IO;
namespace GameData
{
	public class AuraTplData : EntityTplData
	{
		[Serialize]
		public string strMainEffID = null;   // 特效
		[Serialize]
		public LSVector deltaPos;    // 偏移
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			DataUtil.Write(bw, strMainEffID);
			DataUtil.Write(bw, deltaPos);
		}
		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			strMainEffID = DataUtil.ReadString(br);
			// deltaPos is read with ReadLSVector to match the DataUtil.Write overload used for it
			// in Serialize.
			deltaPos = DataUtil.ReadLSVector(br);
            Deserialize_End();
        }
		public override void PreLoad(IPreLoad preLoad, eUseEnvir envir = eUseEnvir.none, MatchType matchType = MatchType.MTP_None, bool IsWatchEntity = false, bool IsUIEntity = false, int colorSeq = 0)
        {
            // The base entity's assets are queued before the main effect asset.
            base.PreLoad(preLoad, envir, matchType, IsWatchEntity, false, 0);
            preLoad.AddPreLoadAsset(strMainEffID);
        }
        public override void CheckUseEffect(List<string> listEffect)
        {
            base.CheckUseEffect(listEffect);
            listEffect.Add(strMainEffID);
        }
    }
}
