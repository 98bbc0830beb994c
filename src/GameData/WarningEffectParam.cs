/*
 * Holds the shape, size, duration, colour and offset settings of a warning area and streams them
 * after the base data in a fixed order. Ints and 4-byte floats are written directly, colour and
 * offset go through DataUtil, and the two flags follow.
 */
using System.IO;
using static GameData.XplCommon;

namespace GameData
{
    public class WarningEffectParam : DataStructure
    {
        #region Serialize
        /// <summary>
        /// Any int is stored here, and the shape numbers in the trailing notes are not checked by
        /// this class.
        /// </summary>
        [PartialSection("Serialize")]
        public int nShape;                      //形状：1 圆形 2长条 3自定义（根据子弹表相反数，4圆环预警范围内显示一个小圆，根据目标状态显示不同颜色，绿色是队友，黄色中立，红色是敌人）
        [PartialSection("Serialize")]               //5目标的范围，4作用范围内显示另外形状
        public float radius;	                //半径or长度
        [PartialSection("Serialize")]
        public float width;	                    //宽度
        [PartialSection("Serialize")]
        public float length;	                //长度
        [PartialSection("Serialize")]
        public int nShowType;	                //预警属性类别
        [PartialSection("Serialize")]
        public int time;	                    //预警持续时间
        [PartialSection("Serialize")]
        public LColor color;                    //预警颜色
        [PartialSection("Serialize")]
        public bool isDefaultColor;	            //false使用Color True使用双方控制的颜色
        [PartialSection("Serialize")]
        public LVector3 relatePos;	            //相对某些技能的偏移
        [PartialSection("Serialize")]
        public bool warningHideEffect = false;  //影响预警隐隐

        #endregion

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // The read side mirrors this order exactly. Radius, width and length are adjacent
            // floats, so reordering them would swap their values without any error.
            bw.Write(nShape);
            bw.Write(radius);
            bw.Write(width);
            bw.Write(length);
            bw.Write(nShowType);
            bw.Write(time);
            DataUtil.Write(bw, color);
            bw.Write(isDefaultColor);
            DataUtil.Write(bw, relatePos);
            bw.Write(warningHideEffect);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nShape = br.ReadInt32();
            radius = br.ReadSingle();
            width = br.ReadSingle();
            length = br.ReadSingle();
            nShowType = br.ReadInt32();
            time = br.ReadInt32();
            // The colour and offset readers must consume the same bytes the DataUtil writers
            // produced, or the two flags after them are misread.
            color = DataUtil.ReadColor(br);
            isDefaultColor = br.ReadBoolean();
            relatePos = DataUtil.ReadVector3(br);
            warningHideEffect = br.ReadBoolean();
            Deserialize_End();
        }

    }
}
