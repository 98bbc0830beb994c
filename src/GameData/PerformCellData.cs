/*
 * Describes one performance entry (id, title, icon name, show count, skip flag and an optional
 * trigger) and writes it to or reads it from a binary stream. The trigger is stored
 * polymorphically as a presence flag, the trigger's full type name and then the trigger's own
 * fields. This lets Deserialize rebuild the right subclass through reflection.
 */
using GameData;
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{    
    /// <summary>
    /// 执行表现的箱格数据
    /// </summary>
    public class PerformCellData : DataStructure
    {
        /// <summary>
        /// 表现ID，唯一
        /// </summary>
        [PartialSection("Serialize")]
        public int nPerformId = 0;
        /// <summary>
        /// 表现名称
        /// </summary>
        [PartialSection("Serialize")]
        public string strTitle = "";
        /// <summary>
        /// 图标
        /// </summary>
        [PartialSection("Serialize")]
        public string strbtnIcon = "";
        /// <summary>
        /// 显示次数
        /// </summary>
        [PartialSection("Serialize")]
        public int nShowTimes = 0;
        /// <summary>
        /// 是否可以跳过
        /// </summary>
        [PartialSection("Serialize")]
        public bool bSkip = false;

        /// <summary>
        /// dictCondition and stepList are not part of the stream; Serialize and Deserialize leave
        /// them untouched.
        /// </summary>
        public Dictionary<int,string> dictCondition= new Dictionary<int, string>();
        public List<PerformStepCell> stepList = new List<PerformStepCell>();
        

        [PartialSection("Serialize")]
        public PerformTriggerBase trigger = null;
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(nPerformId);
            DataUtil.Write(bw, strTitle);
            DataUtil.Write(bw, strbtnIcon);
            bw.Write(nShowTimes);
            bw.Write(bSkip);
            if (trigger!=null)
            {
                bw.Write(true);
                // Deserialize passes this full type name to Type.GetType, so renaming or moving a
                // trigger class makes earlier streams unreadable.
                DataUtil.Write(bw, trigger.GetType().FullName);
                trigger.Serialize(bw);
            }
            else 
                bw.Write(false);
            
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nPerformId = br.ReadInt32();
            strTitle = DataUtil.ReadString(br);
            strbtnIcon = DataUtil.ReadString(br);
            nShowTimes = br.ReadInt32();
            bSkip = br.ReadBoolean();
            // A false flag means no trigger was written, and trigger keeps its current value.
            if (br.ReadBoolean())
            {
                String str = DataUtil.ReadString(br);
                // Without an assembly qualifier, Type.GetType finds only types in the calling
                // assembly or the core library.
                Type type = Type.GetType(str);
                // Its fields carry no length, so a type that is not found cannot be skipped.
                if( type != null )
                {
                    trigger = Activator.CreateInstance(type)as PerformTriggerBase;
                    trigger.Deserialize(br);
                }
                else
                {
                    throw new InvalidDataException("Unknown trigger type: " + str);
                }
            }
            Deserialize_End();
        }
    }
}
