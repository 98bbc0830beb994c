/*
 * Hero data row that mixes ushort and int fields, icon and model names, an attribute string
 * together with a BaseItem object, and a list of stSjNeedFrag entries. Serialize writes the fields
 * after the base data in declaration order and Deserialize reads them in that order, so both
 * methods must change together.
 */
using System.IO;
using System.Collections.Generic;

namespace GameData
{
	public class HeroSjData : DataStructure
	{
		[PartialSection("Serialize")]
		public ushort m_nPinJie;
		[PartialSection("Serialize")]
		public ushort m_nQuality;
		[PartialSection("Serialize")]
		public int m_nStage;
		[PartialSection("Serialize")]
		public string m_strPinJieAttr;
		[PartialSection("Serialize")]
		public BaseItem m_PinJieAttr;
		[PartialSection("Serialize")]
		public int m_nAddSkill;
		[PartialSection("Serialize")]
		public string m_strIcon;
		[PartialSection("Serialize")]
		public string m_strModel;
		[PartialSection("Serialize")]
		public ushort m_nFrag;
		[PartialSection("Serialize")]
		public ushort m_nFragCount;
		[PartialSection("Serialize")]
		public List<stSjNeedFrag> m_listFrag;
		[PartialSection("Serialize")]
		public ushort m_nAddLife;
		[PartialSection("Serialize")]
		public ushort m_nAddFight;
		[PartialSection("Serialize")]
		public ushort m_nAddDefence;
		[PartialSection("Serialize")]
		public ushort m_nNeedBuddyLevel;
		[PartialSection("Serialize")]
		public ushort m_nMaxBuddyLevel;

		//------------------------------------------------------------------------
		public HeroSjData()
		{
			m_listFrag = new List<stSjNeedFrag>();
		}

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);

			// Field widths are part of the format: ushort fields take 2 bytes and are read with
			// ReadUInt16, while m_nStage takes 4. Changing a field's type shifts every later read.
			bw.Write(m_nPinJie);
			bw.Write(m_nQuality);
			bw.Write(m_nStage);
			DataUtil.Write(bw, m_strPinJieAttr);
			// The attribute object is written as a presence flag, its concrete type name and its
			// own data, so a BaseItem subclass can be recreated by reflection on read.
			if (m_PinJieAttr != null)
			{
				bw.Write(true);
				DataUtil.Write(bw, m_PinJieAttr.GetType().FullName);
				m_PinJieAttr.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			bw.Write(m_nAddSkill);
			DataUtil.Write(bw, m_strIcon);
			DataUtil.Write(bw, m_strModel);
			bw.Write(m_nFrag);
			bw.Write(m_nFragCount);

			if (m_listFrag != null)
			{
				bw.Write(m_listFrag.Count);
				for (int i = 0; i < m_listFrag.Count; i++)
				{
					// Each fragment entry has its own presence flag, and null entries come back as
					// null at the same index.
					if (m_listFrag[i] != null)
					{
						bw.Write(true);
						m_listFrag[i].Serialize(bw);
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

			bw.Write(m_nAddLife);
			bw.Write(m_nAddFight);
			bw.Write(m_nAddDefence);
			bw.Write(m_nNeedBuddyLevel);
			bw.Write(m_nMaxBuddyLevel);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);

			m_nPinJie = br.ReadUInt16();
			m_nQuality = br.ReadUInt16();
			m_nStage = br.ReadInt32();
			m_strPinJieAttr = DataUtil.ReadString(br);
			if (br.ReadBoolean())
			{
				string str = DataUtil.ReadString(br);
				// A type name without assembly qualification must resolve in the calling assembly
				// or the core library.
				System.Type t = System.Type.GetType(str);
				// The body carries no length, so an unknown type name cannot be skipped.
				if (t != null)
				{
					m_PinJieAttr = System.Activator.CreateInstance(t) as BaseItem;
					m_PinJieAttr.Deserialize(br);
				}
				else
				{
					throw new InvalidDataException("Unknown attribute type: " + str);
				}
			}
			m_nAddSkill = br.ReadInt32();
			m_strIcon = DataUtil.ReadString(br);
			m_strModel = DataUtil.ReadString(br);
			m_nFrag = br.ReadUInt16();
			m_nFragCount = br.ReadUInt16();
			int count = br.ReadInt32();
			// On -1 the list stays as it was, which on a new instance is the constructor's empty
			// list.
			if (count != -1)
			{
				m_listFrag = new List<stSjNeedFrag>();
				for (int i = 0; i < count; i++)
				{
					stSjNeedFrag temp = null;
					if (br.ReadBoolean())
					{
						temp = new stSjNeedFrag();
						temp.Deserialize(br);
					}
					m_listFrag.Add(temp);
				}
			}

			m_nAddLife = br.ReadUInt16();
			m_nAddFight = br.ReadUInt16();
			m_nAddDefence = br.ReadUInt16();
			m_nNeedBuddyLevel = br.ReadUInt16();
			m_nMaxBuddyLevel = br.ReadUInt16();

			Deserialize_End();
		}
	}
}
