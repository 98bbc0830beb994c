/*
 * Stores one performance step as a type and a parameter string. The type is written as its int
 * value and cast back on reading, and the parameter string follows it.
 */
using System;
using System.IO;

namespace GameData
{
    /// <summary>
    /// 执行表现具体步骤
    /// </summary>
    public class PerformStepCell : DataStructure
    {
         /// <summary>
        /// 表现类型
        /// </summary>
         [PartialSection("Serialize")]
        public PerformType type;

        /// <summary>
        /// 表演传入的参数
        /// </summary>
         [PartialSection("Serialize")]
        public String Param = "";

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write((int)type);
            DataUtil.Write(bw, Param);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            // The cast accepts any int, including values outside PerformType.
            type = (PerformType)br.ReadInt32();
            Param = DataUtil.ReadString(br);
            Deserialize_End();
        }
    }
}
