/*
 * Describes an element and stores it in a binary stream in this order after the base fields: id,
 * icon, description, mutual-exclusion pairs and an attribute id.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace GameData {
	public class ElementDataInfo : DataStructure {
		[PartialSection("Serialize")]
		public int nElementID;
		[PartialSection("Serialize")]
		public string strIcon;
		[PartialSection("Serialize")]
		public string strDesc;
		//二维数组表示，元素互斥的id和对应的互斥效果
		[PartialSection("Serialize")]
		public List<DoubleIntClass> mutexList = new List<DoubleIntClass>();
		[PartialSection("Serialize")]
		public int nElementAttrID;
		
		public override void Serialize(BinaryWriter bw) {
			base.Serialize(bw);
			bw.Write(nElementID);
			DataUtil.Write(bw, strIcon);
			DataUtil.Write(bw, strDesc);
			// The pair list is count-prefixed with -1 for null, and each entry carries a presence
			// flag so a null pair keeps its slot.
			if (mutexList != null)
			{
				bw.Write(mutexList.Count);
				for (int i = 0; i < mutexList.Count; i++)
				{
					if (mutexList[i] != null)
					{
						bw.Write(true);
						mutexList[i].Serialize(bw);
					}
					else
					{
						bw.Write(false);
					}
				}
			}else
			{
				bw.Write(-1);
			}
			bw.Write(nElementAttrID);
		}

		public override void Deserialize(BinaryReader br) {
			base.Deserialize(br);
			nElementID = br.ReadInt32();
			strIcon = DataUtil.ReadString(br);
			strDesc = DataUtil.ReadString(br);
			int count_mutexList = br.ReadInt32();
			// When the count is -1 the field keeps its current value, which on a new object is the
			// initializer's empty list, so a written null list does not read back as null.
			if (count_mutexList != -1)
			{
				mutexList = new List<DoubleIntClass>();
				for (int i = 0; i < count_mutexList; i++)
				{
					DoubleIntClass temp_mutexList = null;
					if (br.ReadBoolean())
					{
						temp_mutexList = new DoubleIntClass();
						temp_mutexList.Deserialize(br);
					}
					mutexList.Add(temp_mutexList);
				}
			}
			nElementAttrID = br.ReadInt32();
			this.Deserialize_End();
		}
	}
}
