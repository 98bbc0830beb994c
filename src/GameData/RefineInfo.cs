/*
 * One refine step (attribute ID, attribute value and activation level), built from an
 * 'id;value;level' string or stored as three ints in binary.
 */
using System.IO;


namespace GameData
{
    /// <summary>
    /// 精炼信息
    /// </summary>
    public class RefineInfo : DataStructure
    {
        // 属性id
        [PartialSection("Serialize")]
        public int attrID;
        // 属性数值
        [PartialSection("Serialize")]
        public int attrValue;
        // 激活数值 这个跟次数挂钩
        [PartialSection("Serialize")]
        public int activeLevel;

        public static RefineInfo ParseRefineInfo(string str)
        {
            // null, an empty string and "0" all mean no refine step and yield null.
            if (str != null && str != string.Empty && str != "0")
            {
                var arr = str.Split(';');
                // Fewer than three parts also yields null, and extra parts are ignored. Example:
                // "3;120;5" gives attrID 3, attrValue 120 and activeLevel 5; int.Parse throws on a
                // non-numeric part.
                if (arr != null && arr.Length > 2)
                {
                    RefineInfo info = new RefineInfo();
                    info.attrID = int.Parse(arr[0]);
                    info.attrValue = int.Parse(arr[1]);
                    info.activeLevel = int.Parse(arr[2]);
                    return info;
                }
            }
            return null;
        }

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(attrID);
            bw.Write(attrValue);
            bw.Write(activeLevel);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            attrID = br.ReadInt32();
            attrValue = br.ReadInt32();
            activeLevel = br.ReadInt32();
            Deserialize_End();
        }
    }
}
