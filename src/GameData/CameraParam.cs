/*
 * Holds camera placement settings (distance, height, damping, maximum speed, field of view, a cube
 * vector and DeltaX) and writes them to or reads them from a binary stream in one fixed order
 * after the base fields.
 */
using System.IO;
using System.Security.Cryptography;
using GFramework;

namespace GameData
{
	/// <summary>
	/// auto generated
	/// </summary>
    public class CameraParam : DataStructure
    {
        [PartialSection("Serialize")]
        public float fDistance;
        [PartialSection("Serialize")]
        public float fHeight;
        [PartialSection("Serialize")]
        public LVector3 fDamping;
        [PartialSection("Serialize")]
        public LVector3 fMaxSpeed;
        [PartialSection("Serialize")]
        public float fFeildOfView = 62f;
        [PartialSection("Serialize")]
        public LVector3 vecCube = LVector3.zero;
        [PartialSection("Serialize")]
        public float DeltaX = 0f;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
        bw.Write(fDistance);
        bw.Write(fHeight);
        // LVector3 values go through DataUtil rather than BinaryWriter, and Deserialize must read
        // them with DataUtil.ReadVector3 at the same position.
        DataUtil.Write(bw, fDamping);
        DataUtil.Write(bw, fMaxSpeed);
        bw.Write(fFeildOfView);
        DataUtil.Write(bw, vecCube);
        bw.Write(DeltaX);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
                fDistance = br.ReadSingle();
                fHeight = br.ReadSingle();
                fDamping = DataUtil.ReadVector3(br);
                fMaxSpeed = DataUtil.ReadVector3(br);
                // Overwrites the 62 default with the stored value, so the default only matters for
                // instances that are never deserialized.
                fFeildOfView = br.ReadSingle();
                vecCube = DataUtil.ReadVector3(br);
                DeltaX = br.ReadSingle();

            Deserialize_End();
        }
    }
}
