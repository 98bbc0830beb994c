/*
 * Holds an int ID and a map of drop units keyed by int. Serialize writes the base data, the ID,
 * then the map count (-1 for a null map) and, for each entry, its key, a presence flag and the
 * unit's own data. Deserialize reads in that same order, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ProtoBuf;

namespace GameData {
	public class BuddyDropInfo : DataStructure {
		[PartialSectionAttribute("Serialize")]
		public int BuddyID;
		[PartialSectionAttribute("Serialize")]
		public Dictionary<int, BuddyDropUnit> BuddyDropUnitDict = new Dictionary<int, BuddyDropUnit>();

		public virtual void Overwrite(BuddyDropInfo other)
		{
			if (HasOverwrite(this)) return;
			this.BuddyID=other.BuddyID;
			// A null source map nulls this map; otherwise this map is created if needed and filled
			// through the Overwrite extension.
			if (other.BuddyDropUnitDict == null)
			{
				this.BuddyDropUnitDict = null;
			}
			else
			{
				if (this.BuddyDropUnitDict == null) this.BuddyDropUnitDict = new Dictionary<int, BuddyDropUnit>();
				this.BuddyDropUnitDict.Overwrite(other.BuddyDropUnitDict);
			}
			Overwrite_Custom(other);
		}

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw); //调用扩展自定义Begin
			bw.Write(BuddyID);
			if (BuddyDropUnitDict != null)
			{
				 bw.Write(BuddyDropUnitDict.Count);
				 foreach (var v in BuddyDropUnitDict)
				 {
					 bw.Write(v.Key);
					 if (v.Value != null)
					 {
						 bw.Write(true);
						 ((DataStructure)v.Value).Serialize(bw);
					 }
					 else
					 {
						  bw.Write(false);
					 }
				 }
			}
			else
			{
				 bw.Write(-1);
			}
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			BuddyID = br.ReadInt32();
			// A count of -1 marks a null map and leaves the field as it was; any other negative
			// count is rejected as corrupt.
			int BuddyDropUnitHas = br.ReadInt32();
			if (BuddyDropUnitHas != -1)
			{
				  if (BuddyDropUnitHas < 0)
				  {
					    throw new InvalidDataException("Invalid BuddyDropUnitDict count: " + BuddyDropUnitHas);
				  }
				  BuddyDropUnitDict = new Dictionary <int, BuddyDropUnit>();
				  for (int j = 0; j < BuddyDropUnitHas; j++)
				  {
					    var Key = br.ReadInt32(); 
					    BuddyDropUnit Value = null;
					    // A false flag stores null under the key, matching entries that Serialize
					    // wrote as false with no body.
					    if(br.ReadBoolean()) { Value = new BuddyDropUnit();  Value.Deserialize(br); }
					    BuddyDropUnitDict.Add(Key, Value);
				  }
			}
			Deserialize_End();
		}
     }

	

}
