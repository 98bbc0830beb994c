/*
 * Describes one menu entry offered by a city NPC: ids, sort order, button label and icon, function
 * type and parameter, open count, condition string and current count. It is serialized after the
 * base DataStructure fields, and Deserialize reads the same fields in the same order.
 */
using System.IO;
using System.Security.Cryptography;
using GFramework;

namespace GameData
{
	/// <summary>
	/// auto generated
	/// </summary>
    public class CityNpcMenuFunInfo : DataStructure
	{
        [PartialSection("Serialize")]
        public int nNpcId;
        [PartialSection("Serialize")]
        public int nMenuId;
        [PartialSection("Serialize")]
        public int nSortId;
        [PartialSection("Serialize")]
        public string strBtnName = "";
        [PartialSection("Serialize")]
        public string strBtnIcon = "";
        [PartialSection("Serialize")]
        public FunType eType;
        [PartialSection("Serialize")]
        public int nParam;
        [PartialSection("Serialize")]
        public int openTimes;
        [PartialSection("Serialize")]
        public string strCondition;
        [PartialSection("Serialize")]
        public int curTimes;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
        bw.Write(nNpcId);
        bw.Write(nMenuId);
        bw.Write(nSortId);
        DataUtil.Write(bw, strBtnName);
        DataUtil.Write(bw, strBtnIcon);
                    // FunType is stored as an int and cast back on read.
                    bw.Write((int)eType);
        bw.Write(nParam);
        bw.Write(openTimes);
        DataUtil.Write(bw, strCondition);
        bw.Write(curTimes);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
                nNpcId = br.ReadInt32();
                nMenuId = br.ReadInt32();
                nSortId = br.ReadInt32();
                // These string reads must line up with the DataUtil.Write calls in Serialize; the
                // "" initializers only hold until this overwrites them.
                strBtnName = DataUtil.ReadString(br);
                strBtnIcon = DataUtil.ReadString(br);
                eType = (FunType)br.ReadInt32();
                nParam = br.ReadInt32();
                openTimes = br.ReadInt32();
                strCondition = DataUtil.ReadString(br);
                curTimes = br.ReadInt32();

            // Runs after all fields are loaded.
            Deserialize_End();
        }
    }
}
