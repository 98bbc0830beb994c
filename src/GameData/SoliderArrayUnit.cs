/*
 * Adds to CommanderUnit a min/max birth position pair, a position type and vector, a template ID,
 * a kill flag and a list of BornParam objects of mixed subtypes. Serialize and Deserialize must
 * keep the same field order. Each list element is written with its runtime type name so that
 * Deserialize can recreate the right subtype by reflection.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public class SoliderArrayUnit : CommanderUnit
    {
		[PartialSectionAttribute("Serialize")]
		public int minRandBornPos = -1;
		[PartialSectionAttribute("Serialize")]
		public int maxRandBornPos = -1;
		[PartialSectionAttribute("Serialize")]
		public int bornPosType;
		[PartialSectionAttribute("Serialize")]
		public LSVector BornPos;
		[PartialSectionAttribute("Serialize")]
		public int TemplateID;
		[PartialSectionAttribute("Serialize")]
		public bool bIsNeedKill;
		[PartialSectionAttribute("Serialize")]
		public List<GameData.BornParam> listAction;

		public override void Serialize(BinaryWriter bw)
        {
			base.Serialize(bw);
			bw.Write(minRandBornPos);
			bw.Write(maxRandBornPos);
			bw.Write(bornPosType);
			DataUtil.Write(bw, BornPos);
			bw.Write(TemplateID);
			bw.Write(bIsNeedKill);
			// -1 marks a null list. Each element then gets a presence flag, and present elements
			// are followed by their full type name and then their own data.
			if (listAction != null)
			{
				bw.Write(listAction.Count);
				for (int i = 0; i < listAction.Count; ++i)
				{
					if (listAction[i] != null)
					{
						bw.Write(true);
						DataUtil.Write(bw, listAction[i].GetType().FullName);
						listAction[i].Serialize(bw);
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
			minRandBornPos = br.ReadInt32();
			maxRandBornPos = br.ReadInt32();
			bornPosType = br.ReadInt32();
			BornPos = DataUtil.ReadLSVector(br);
			TemplateID = br.ReadInt32();
			bIsNeedKill = br.ReadBoolean();
			int listActionLength = br.ReadInt32();
			// A -1 length leaves listAction unchanged. For a new instance that is the empty list
			// from the constructor, not null.
			if (listActionLength != -1)
			{
				listAction = new List<GameData.BornParam>();
				for (int i = 0; i < listActionLength; ++i)
				{
					// A false flag adds a null entry, so the indices match the written list.
					BornParam bornParam = null;
					if (br.ReadBoolean())
					{
						string name = DataUtil.ReadString(br);
						// Type.GetType finds only types in the calling assembly or mscorlib unless
						// the name is assembly-qualified. The element's bytes carry no length, so
						// a name whose lookup fails cannot be skipped.
						System.Type t = System.Type.GetType(name);
						if (t != null)
						{
							bornParam = System.Activator.CreateInstance(t) as BornParam;
							bornParam.Deserialize(br);
						}
						else
						{
							throw new InvalidDataException("Unknown born param type: " + name);
						}
					}
					listAction.Add(bornParam);
				}
			}
			Deserialize_End();
        }

        public SoliderArrayUnit() : base()
		{
			listAction = new List<BornParam>();
		}
	}
}
