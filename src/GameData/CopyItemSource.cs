/*
 * Holds a group id, copy id and difficulty, with field copying, a field-by-field comparison that
 * reports each mismatch, and binary serialization in a fixed order.
 */
using GFramework;
using System.IO;
using ProtoBuf;

namespace GameData
{
    public class CopyItemSource : DataStructure
    {
        [PartialSectionAttribute("Serialize")]public int nGroupID;
        [PartialSectionAttribute("Serialize")]public int nCopyID;
        [PartialSectionAttribute("Serialize")]public int nDifficult;

        #region Overwrite
        public virtual void Overwrite(CopyItemSource other)
        {
            if (HasOverwrite(this))
                return;
            nGroupID = other.nGroupID;

            nCopyID = other.nCopyID;

            nDifficult = other.nDifficult;


            Overwrite_Custom(other);
        }

        /// <summary>
        /// Every field is checked without stopping at the first mismatch; each difference is
        /// reported with the path plus field name, this value and the other value. Example: path
        /// "root" with differing nGroupID reports "root-nGroupID".
        /// </summary>
        public virtual void VerifyOverwrite(string path, CopyItemSource other)
        {
            if(nGroupID != other.nGroupID)
            {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-nGroupID", path),nGroupID.ToString(), other.nGroupID.ToString());
            }

            if(nCopyID != other.nCopyID)
            {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-nCopyID", path),nCopyID.ToString(), other.nCopyID.ToString());
            }

            if(nDifficult != other.nDifficult)
            {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-nDifficult", path),nDifficult.ToString(), other.nDifficult.ToString());
            }

        }
        #endregion


        /// <summary>
        /// Base data is written first, then the three ints in this order; Deserialize must read in
        /// exactly the same order.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nGroupID);
            bw.Write(nCopyID);
            bw.Write(nDifficult);
        }

        public override  void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nGroupID = br.ReadInt32();
            nCopyID = br.ReadInt32();
            nDifficult = br.ReadInt32();
            // Runs only after every field has been read.
            Deserialize_End();
        }
    }
}
