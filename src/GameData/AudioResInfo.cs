/*
 * Holds one region's asset ID and volume for an audio entry. The parameterless constructor leaves
 * the asset ID null and the volume 0, which is the state of entries GetAudioResInfo creates and of
 * instances about to be filled by Deserialize.
 */
using System.IO;

namespace GameData
{
    /// <summary>
    /// 多语言资源组
    /// </summary>
    public class AudioResInfo : DataStructure
    {
        public AudioResInfo() 
        { }
        public AudioResInfo(string assetID, float volume)
        {
            strAssetID = assetID;
            fVolume = volume;
        }

        public void SetAssetID(string assetID)
        {
            strAssetID = assetID;
        }

        public void SetVolume(float volume)
        {
            fVolume = volume;
        }

        #region 序列化

        [PartialSectionAttribute("Serialize")]
        public string strAssetID;                      //资源名ID(.unity3d的名字)
        [PartialSectionAttribute("Serialize")]
        public float fVolume;

        /// <summary>
        /// Writes the asset ID, then the volume, after the base data. Deserialize reads them back
        /// in the same order.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, strAssetID);
            bw.Write(fVolume);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            strAssetID = DataUtil.ReadString(br);
            fVolume = br.ReadSingle();

            Deserialize_End();
        }
        #endregion

    }
}
