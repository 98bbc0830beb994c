/*
 * Pairs a weapon model table key with a weapon icon name and streams both after the base data, an
 * int then a string. Deserialize reads them back in that order before Deserialize_End.
 */
using System.IO;
using static GameData.XplCommon;

namespace GameData
{
    public class stBasicWeapon : DataStructure
    {
        #region serializable
        [PartialSection("Serialize")]
        public int nKey;//武器模型表key
        [PartialSection("Serialize")]
        public string srrWeaponIcon;//武器图标
        #endregion
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(nKey);
            DataUtil.Write(bw, srrWeaponIcon);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            nKey = br.ReadInt32();
            srrWeaponIcon = DataUtil.ReadString(br);
            Deserialize_End();
        }
    }
}
