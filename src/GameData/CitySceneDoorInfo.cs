/*
 * Describes a door or jump point in a city scene: its ids, name, position, target scene and door,
 * jump type, trigger area size and a nested EnterBornPos. These are serialized after the base
 * fields in a fixed order.
 */
using System.IO;
using System.Security.Cryptography;
using GFramework;

namespace GameData
{
	/// <summary>
	/// auto generated
	/// </summary>
    public class CitySceneDoorInfo : DataStructure
	{
        [PartialSection("Serialize")]
        public int nId;
        [PartialSection("Serialize")]
        public int nTemplateId;
        [PartialSection("Serialize")]
        public string strName;
        [PartialSection("Serialize")]
        public LSVector jumpPointPosition;
        [PartialSection("Serialize")]
        public int nDestinationId;
        [PartialSection("Serialize")]
        public int nDestinationDoorId;
        [PartialSection("Serialize")]
        public int nJumpType;
        [PartialSection("Serialize")]
        public int nTriggerAreaX;
        [PartialSection("Serialize")]
        public int nTriggerAreaY;
        [PartialSection("Serialize")]
        public EnterBornPos enterBornPos = new EnterBornPos();

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
        bw.Write(nId);
        bw.Write(nTemplateId);
        DataUtil.Write(bw, strName);
        // LSVector is written through DataUtil and read back with DataUtil.ReadLSVector at the
        // same position.
        DataUtil.Write(bw, jumpPointPosition);
        bw.Write(nDestinationId);
        bw.Write(nDestinationDoorId);
        bw.Write(nJumpType);
        bw.Write(nTriggerAreaX);
        bw.Write(nTriggerAreaY);
        // A single presence flag comes before the nested object's data.
        if (enterBornPos != null)
        {
        bw.Write(true);
        enterBornPos.Serialize(bw);
        }
        else
        {
        bw.Write(false);
        }
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
                nId = br.ReadInt32();
                nTemplateId = br.ReadInt32();
                strName = DataUtil.ReadString(br);
                jumpPointPosition = DataUtil.ReadLSVector(br);
                nDestinationId = br.ReadInt32();
                nDestinationDoorId = br.ReadInt32();
                nJumpType = br.ReadInt32();
                nTriggerAreaX = br.ReadInt32();
                nTriggerAreaY = br.ReadInt32();
            // A false flag does not reset the field, so a new instance keeps the EnterBornPos
            // created by its initializer. A door written with a null enterBornPos therefore reads
            // back with a default one.
            if (br.ReadBoolean())
            {
                enterBornPos = new EnterBornPos();
                enterBornPos.Deserialize(br);
            }

            Deserialize_End();
        }
    }
}
