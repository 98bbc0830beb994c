/*
 * Holds camera swirl settings: a type, radius, time and position. It supports copy-in-place and
 * binary read and write. The position goes through the DataUtil and GameDataExtension helpers,
 * while the other three fields are plain values.
 */
using System.IO;

namespace GameData
{
public class CameraSwirl : DataStructure
{
	[PartialSectionAttribute("Serialize")]
    public int nCameraSwirlType;
    [PartialSectionAttribute("Serialize")]
    public float fCameraSwirlRadius;
    [PartialSectionAttribute("Serialize")]
    public float fCameraSwirlTime;
    [PartialSectionAttribute("Serialize")]
    public LVector3 vec3CameraSwirlPos;

    public virtual void Overwrite(CameraSwirl other)
    {
        if (DataStructure.HasOverwrite(this)) return;
        nCameraSwirlType = other.nCameraSwirlType;
        fCameraSwirlRadius = other.fCameraSwirlRadius;
        fCameraSwirlTime = other.fCameraSwirlTime;
        vec3CameraSwirlPos = GameDataExtension.Overwrite(vec3CameraSwirlPos, other.vec3CameraSwirlPos);
        Overwrite_Custom(other);
    }

    /// <summary>
    /// The write order is type, radius, time, then position, and Deserialize reads them back in the
    /// same order.
    /// </summary>
    public override void Serialize(BinaryWriter bw)
    {
        base.Serialize(bw);
        bw.Write(nCameraSwirlType);
        bw.Write(fCameraSwirlRadius);
        bw.Write(fCameraSwirlTime);
        DataUtil.Write(bw, vec3CameraSwirlPos);
    }

    public override void Deserialize(BinaryReader br)
    {
        base.Deserialize(br);
        nCameraSwirlType = br.ReadInt32();
        fCameraSwirlRadius = br.ReadSingle();
        fCameraSwirlTime = br.ReadSingle();
        vec3CameraSwirlPos = DataUtil.ReadVector3(br);
        Deserialize_End();
    }
}
}
