using System.IO;

namespace GameData
{
    /// <summary>
    /// The base of the records the tables hold: each writes its fields after its base's in Serialize
    /// and reads them back in the same order in Deserialize, calling Deserialize_End last.
    /// </summary>
    public class DataStructure : GFramework.ISnapshotData
    {
        public virtual void Serialize(BinaryWriter bw)
        {
        }

        public virtual void Deserialize(BinaryReader br)
        {
        }

        public virtual void Deserialize_End()
        {
        }

        public static bool HasOverwrite(GFramework.ISnapshotData obj)
        {
            return OverwriteManager.HasOverwrite(obj);
        }
    }
}
