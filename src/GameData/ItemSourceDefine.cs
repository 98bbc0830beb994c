/*
 * Holds a source type and an optional list of string parameters, with field copying, a mismatch
 * check, and binary serialization that writes the list as a count followed by its strings. Null
 * and empty lists stay distinct on the wire: null is written as -1, an empty list as a count of 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ProtoBuf;

namespace GameData
{
    public class ItemSourceDefine : DataStructure
    {
        [PartialSectionAttribute("Serialize")]public int SourceType;
        [PartialSectionAttribute("Serialize")]public List<string> SourceParam;

        #region Overwrite
        public virtual void Overwrite(ItemSourceDefine other)
        {
            if (HasOverwrite(this))
                return;
            SourceType = other.SourceType;

            // A null source list clears this one; otherwise the list here is reused and its
            // contents overwritten.
            if (other.SourceParam == null)
            {
                this.SourceParam = null;
            }
            else
            {
                if (this.SourceParam == null)
                    this.SourceParam = new List<string>();
                this.SourceParam.Overwrite(other.SourceParam);
            }


            Overwrite_Custom(other);
        }

        public virtual void VerifyOverwrite(string path, ItemSourceDefine other)
        {
            if(SourceType != other.SourceType)
            {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-SourceType", path),SourceType.ToString(), other.SourceType.ToString());
            }

            // When this list is null, a mismatch is reported only if other's is non-null, with
            // "null" and "not null" as the values; two null lists pass.
            if(SourceParam == null)
            {
                if(other.SourceParam != null)
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-SourceParam", path), "null", "not null");
            }
            else
            {
                // Comparing a non-null list, including against a null one in other, is left to
                // GameDataEx_Verify.
                GameDataEx_Verify.VerifyOverwrite(SourceParam, string.Format("{0}-SourceParam", path), other.SourceParam);
            }

        }
        #endregion


        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(SourceType);
            // Example: ["a", "b"] is written as 2 followed by both strings through DataUtil.Write.
            if(SourceParam != null)
            {
                bw.Write(SourceParam.Count);
                for(int i=0;i<SourceParam.Count;++i)
                {
                    DataUtil.Write(bw, SourceParam[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
        }

        public override  void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            SourceType = br.ReadInt32();
            // The count is read before the strings, matching the order Serialize writes them.
            int __SourceParam_Count = br.ReadInt32();
            // A count of -1 sets SourceParam to null, so a null written out clears a
            // list that is already there.
            if(__SourceParam_Count != -1)
            {
                // A new list is allocated on every read rather than reusing the existing one, so a
                // count of 0 gives an empty, non-null list.
                SourceParam = new List<string>();
                for(int i=0;i<__SourceParam_Count;++i)
                {
                    string __SourceParam_cell = DataUtil.ReadString(br);
                    SourceParam.Add(__SourceParam_cell);
                }
            }
            else
            {
                SourceParam = null;
            }
            // Runs only after all fields have been read.
            Deserialize_End();
        }
    }
}
