/*
 * Carries three integer shield settings and writes them after the base data as 4-byte ints. It
 * reads them back in the same order before Deserialize_End.
 */
using System.IO;
using static GameData.XplCommon;
namespace GameData
{
    public class SteadyShieldData : DataStructure
    {
        #region Serialize
        [PartialSection("Serialize")]
        public int nDamageDecreaseValue = 0;//减伤数值
        [PartialSection("Serialize")]
        public int nSteadyShieldValue = 0;//霸体值
        [PartialSection("Serialize")]
        public int nWeakTime = 0;//虚弱时间

        #endregion

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            // This order must match Deserialize. Because all three fields are ints, swapping two
            // lines would silently exchange their values.
            bw.Write(nDamageDecreaseValue);
            bw.Write(nSteadyShieldValue);
            bw.Write(nWeakTime);

        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nDamageDecreaseValue = br.ReadInt32();
            nSteadyShieldValue = br.ReadInt32();
            nWeakTime = br.ReadInt32();

            Deserialize_End();
        }
    }
}
