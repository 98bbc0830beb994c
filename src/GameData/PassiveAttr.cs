/*
 * Maps attribute ids to optional attribute values and moves the map through a binary stream. The
 * layout is a count (-1 for a null map), then for each entry the id as an int, a presence flag
 * and, if present, the value's own body. Deserialize reads the same layout and replaces the map
 * only when the count is not -1.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace GameData
{
    public class PassiveAttr : DataStructure
    { 
        [PartialSection("Serialize")]
        public Dictionary<AttrID, SectionAttrValue> dictAttr = null;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            if( dictAttr != null )
            {
                bw.Write(dictAttr.Count);
                foreach( KeyValuePair<AttrID, SectionAttrValue> p in dictAttr )
                {
                    bw.Write((int)p.Key);
                    if( p.Value != null )
                    {
                        bw.Write(true);
                        p.Value.Serialize(bw);
                    }
                    else
                        bw.Write(false);
                }
            }
            else
                bw.Write(-1);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            {
                int nCount = br.ReadInt32();
                if( nCount != -1 )
                {
                    dictAttr = new Dictionary<AttrID, SectionAttrValue>(nCount);
                    for (int i = 0; i < nCount; ++i)
                    {
                        // Keys are stored as plain ints and cast back, so int values that match no
                        // AttrID member still round-trip.
                        AttrID nKey = (AttrID)br.ReadInt32();
                        SectionAttrValue value = null;
                        if( br.ReadBoolean())
                        {
                            value = new SectionAttrValue();
                            value.Deserialize(br);
                        }
                        // Add throws on a key that appears twice in the stream.
                        dictAttr.Add(nKey, value);
                    }
                }
            }
            Deserialize_End();
        }

        public PassiveAttr()
        {
            dictAttr = new Dictionary<AttrID, SectionAttrValue>();
        }

        /// <summary>
        /// nCount only sets the initial capacity; the map still starts empty.
        /// </summary>
        public PassiveAttr(int nCount)
        {
            dictAttr = new Dictionary<AttrID, SectionAttrValue>(nCount);
        }
	}
}
