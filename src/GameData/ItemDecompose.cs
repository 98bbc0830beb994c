/*
 * Holds an item id and a decompose count, with field copying, a mismatch check that reports each
 * differing field, and binary serialization in a fixed order.
 */
using System.IO;
using ProtoBuf;

namespace GameData
{
    public class ItemDecompose : DataStructure
    {
        [PartialSectionAttribute("Serialize")]public int nItemID;
        [PartialSectionAttribute("Serialize")]public int nDecomposeNum;

        #region Overwrite
        public virtual void Overwrite(ItemDecompose other)
        {
            if (HasOverwrite(this))
                return;
            nItemID = other.nItemID;

            nDecomposeNum = other.nDecomposeNum;


            Overwrite_Custom(other);
        }

        /// <summary>
        /// The fields are compared independently, so two mismatches give two reports.
        /// </summary>
        public virtual void VerifyOverwrite(string path, ItemDecompose other)
        {
            if(nItemID != other.nItemID)
            {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-nItemID", path),nItemID.ToString(), other.nItemID.ToString());
            }

            if(nDecomposeNum != other.nDecomposeNum)
            {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-nDecomposeNum", path),nDecomposeNum.ToString(), other.nDecomposeNum.ToString());
            }

        }
        #endregion


        /// <summary>
        /// Order must match Deserialize: base data, nItemID, then nDecomposeNum, each as a 4-byte
        /// int.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nItemID);
            bw.Write(nDecomposeNum);
        }

        public override  void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nItemID = br.ReadInt32();
            nDecomposeNum = br.ReadInt32();
            // Runs only after both fields have been read.
            Deserialize_End();
        }
    }
}
