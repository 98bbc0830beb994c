/*
 * Serializable skill record with a fixed binary form of three 32-bit integers.
 */
namespace GameData
{
    using System;
    using System.IO;

    [Serializable]
    public struct LSSkillSeed
    {
        public int id;
        public int level;
        public int cd;
        /// <summary>
        /// Reads id, level and cd in that order, matching WriteBinary. It changes this struct, so
        /// call it on a variable rather than on a copy.
        /// </summary>
        public void ReadBinary(BinaryReader br)
        {
            this.id = br.ReadInt32();
            this.level = br.ReadInt32();
            this.cd = br.ReadInt32();
        }

        public void WriteBinary(BinaryWriter bw)
        {
            bw.Write(this.id);
            bw.Write(this.level);
            bw.Write(this.cd);
        }
    }
}
