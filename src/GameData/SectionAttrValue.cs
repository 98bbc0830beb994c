/*
 * Pairs a value with a section number, with copying, mismatch reporting, binary serialization and
 * field-by-field addition of two instances.
 */
using System.IO;
using ProtoBuf;

namespace GameData
{
    public class SectionAttrValue : DataStructure
    {
        [PartialSectionAttribute("Serialize")]public int nValue;
        [PartialSectionAttribute("Serialize")]public int nSection;

        #region Overwrite
        public virtual void Overwrite(SectionAttrValue other)
        {
            if (HasOverwrite(this))
                return;
            nValue = other.nValue;

            nSection = other.nSection;


            Overwrite_Custom(other);
        }

        /// <summary>
        /// Both fields are compared independently, each mismatch reported with the path plus field
        /// name.
        /// </summary>
        public virtual void VerifyOverwrite(string path, SectionAttrValue other)
        {
            if(nValue != other.nValue)
            {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-nValue", path),nValue.ToString(), other.nValue.ToString());
            }

            if(nSection != other.nSection)
            {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-nSection", path),nSection.ToString(), other.nSection.ToString());
            }

        }
        #endregion


        /// <summary>
        /// Written after base data as nValue then nSection; Deserialize reads in the same order.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nValue);
            bw.Write(nSection);
        }

        public override  void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nValue = br.ReadInt32();
            nSection = br.ReadInt32();
            Deserialize_End();
        }



        /// <summary>
        /// Each read builds a new instance, so changing the result does not affect later reads.
        /// </summary>
        public  static SectionAttrValue Zero
        {
            get
            {
                SectionAttrValue ret = new SectionAttrValue();
                ret.nValue = 0;
                ret.nSection = 0;
                return ret;
            }
        }

        /// <summary>
        /// Returns a new object and leaves both operands unchanged; a null operand throws
        /// NullReferenceException. Example: (nValue 3, nSection 1) + (5, 2) gives (8, 3). Sums wrap
        /// on overflow in the default unchecked context.
        /// </summary>
        public static SectionAttrValue operator +(SectionAttrValue s1,SectionAttrValue s2 )
        {
            SectionAttrValue ret = new SectionAttrValue();
            ret.nSection = s1.nSection + s2.nSection;
            ret.nValue = s1.nValue + s2.nValue;

            return ret;
        }
    }
}
