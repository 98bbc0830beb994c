/*
 * Holds one row keyed by nRouseId with two int-to-int dictionaries, written after the base class's
 * fields as count-prefixed key and value pairs with -1 for null. Besides the stream methods,
 * GetOneItem turns the first consumeDict entry into an ItemData, and two small helpers supply a
 * formatted prompt text and a fixed color.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;

namespace GameData
{
public class BuddyRouse : DataStructure
	{//class_data_template_1v1v_模板
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nRouseId;//对应表格变量:(*int)StarLevel
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public Dictionary<int, int> consumeDict = new Dictionary<int, int>();//对应表格变量:(Dict)ConsumeItemID|ConsumeValue
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public Dictionary<int, int> realAttr = new Dictionary<int, int>();//对应表格变量:(Dict)RealAttrType|RealAttrValue

public override void Serialize(System.IO.BinaryWriter bw)
{
      base.Serialize(bw);
	bw.Write(nRouseId);
	if (consumeDict != null)
	{
		bw.Write(consumeDict.Count); //dict
		foreach (var kv in consumeDict)
		{
			bw.Write(kv.Key);
			bw.Write(kv.Value);

		}
	}
	else
	{
		bw.Write(-1);
	}
	if (realAttr != null)
	{
		bw.Write(realAttr.Count); //dict
		foreach (var kv in realAttr)
		{
			bw.Write(kv.Key);
			bw.Write(kv.Value);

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
	nRouseId = br.ReadInt32();
	// A -1 count leaves the dictionary as it was; on a fresh instance that is the initializer's
	// empty dictionary, not null.
	int consumeDictCount =  br.ReadInt32();
	if(consumeDictCount != -1)
	{
		consumeDict = new Dictionary<int, int>(consumeDictCount);
		int __key_consumeDict__;
		int __value_consumeDict__;
		for(int i_consumeDict=0; i_consumeDict < consumeDictCount; i_consumeDict++)
		{
	__key_consumeDict__ = br.ReadInt32();
	__value_consumeDict__ = br.ReadInt32();
			consumeDict.Add(__key_consumeDict__, __value_consumeDict__);
		}
	}
	int realAttrCount =  br.ReadInt32();
	if(realAttrCount != -1)
	{
		realAttr = new Dictionary<int, int>(realAttrCount);
		int __key_realAttr__;
		int __value_realAttr__;
		for(int i_realAttr=0; i_realAttr < realAttrCount; i_realAttr++)
		{
	__key_realAttr__ = br.ReadInt32();
	__value_realAttr__ = br.ReadInt32();
			realAttr.Add(__key_realAttr__, __value_realAttr__);
		}
	}
	

	
	Deserialize_End();
}
	/// <summary>
	/// Builds an ItemData from the first pair that consumeDict's enumeration yields, using the key
	/// as item id and the value as count, and ignores any further pairs. An empty dictionary gives
	/// null, and consumeDict itself must not be null because Count is read first.
	/// </summary>
	public ItemData GetOneItem()
	{
		if(consumeDict.Count > 0)
			{
				foreach (var item in consumeDict)
				{
					ItemData c_upStarConsumeItem = new ItemData();
					c_upStarConsumeItem.m_nItemID = item.Key;
					c_upStarConsumeItem.count = item.Value;
					c_upStarConsumeItem.UpdateItemData(false);
					return c_upStarConsumeItem;
				}
			}
			return null;
	}
		public string GetStageDesc()
		{
			// The prompt text is used as a format string, with nRouseId as argument {0}.
			return string.Format(PromptData.GetPrompt("BuddyRouse_SatgeDesc2"), nRouseId);
		}

		public LColor GetStageColor()
		{
			return UseColor.IconColors[1];
		}
	}
}
