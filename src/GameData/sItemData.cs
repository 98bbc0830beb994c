/*
 * Holds an item's id, names, several float timing and size values and two colors, with a binary
 * round trip and a Clear property that gives defaults. Deserialize must read the fields in exactly
 * the order Serialize writes them, because the stream holds no field names or lengths.
 */
using System;

namespace GameData
{
    [Serializable]
    public class sItemData : DataStructure
    {
        [PartialSection("Serialize")]
        public uint uiItemID; // 物品ID
        [PartialSection("Serialize")]
        public string strName; // 物品名字
        [PartialSection("Serialize")]
        public string strDummy;
        [PartialSection("Serialize")]
        public float fTrailHeight; // 刀光的高度
        [PartialSection("Serialize")]
        public float fTrailTime; // 刀光的持续时间
        [PartialSection("Serialize")]
        public float fTrailMinDis; // 刀光的最小夹角
        [PartialSection("Serialize")]
        public float fTimeTS; // 飞行类武器延长时间
        [PartialSection("Serialize")]
        public float fDesiredTime; // 期望时间
        [PartialSection("Serialize")]
        public LColor colStart; // 开始颜色
        [PartialSection("Serialize")]
        public LColor colEnd; // 结束颜色

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            // uiItemID is written as an unsigned 4-byte value and must be read back with
            // ReadUInt32.
            bw.Write(uiItemID);
            DataUtil.Write(bw, strName);
            DataUtil.Write(bw, strDummy);
            bw.Write(fTrailHeight);
            bw.Write(fTrailTime);
            bw.Write(fTrailMinDis);
            bw.Write(fTimeTS);
            bw.Write(fDesiredTime);
            DataUtil.Write(bw, colStart);
            DataUtil.Write(bw, colEnd);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            uiItemID = br.ReadUInt32();
            strName = DataUtil.ReadString(br);
            strDummy = DataUtil.ReadString(br);
            fTrailHeight = br.ReadSingle();
            fTrailTime = br.ReadSingle();
            fTrailMinDis = br.ReadSingle();
            fTimeTS = br.ReadSingle();
            fDesiredTime = br.ReadSingle();
            // Colors use DataUtil's paired color writer and reader, so both sides must change
            // together.
            colStart = DataUtil.ReadColor(br);
            colEnd = DataUtil.ReadColor(br);
            this.Deserialize_End();
        }

        /// <summary>
        /// Each access returns a new instance with fixed defaults, for example trail time 3,
        /// desired time 2 and both colors white, so changing one result does not affect the next.
        /// </summary>
        public static sItemData Clear
        {
            get
            {
                sItemData data = new sItemData();
                data.uiItemID = 0;
                data.strName = "";
                data.strDummy = "";
                data.fTrailHeight = 1.0f;
                data.fTrailTime = 3f;
                data.fTrailMinDis = 0.1f;
                data.fTimeTS = 1f;
                data.fDesiredTime = 2f;
                data.colStart = UseColor.white;
                data.colEnd = UseColor.white;
                return data;
            }
        }
    }
}
