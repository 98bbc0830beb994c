/*
 * Holds one buddy level row: a level number, an int-to-int dictionary and an int. Both stream
 * methods handle these after the base class's fields and in that same order, with the dictionary
 * written as a count (or -1 for null) followed by key and value pairs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;

namespace GameData
{
public class BuddyLevel : DataStructure
	{//class_data_template_1v1v_模板
[GeneratorCSClass,PartialSectionAttribute("Serialize")]
public int nLevel;//对应表格变量:(*int)Level
[GeneratorCSClass,PartialSectionAttribute("Serialize")]
public Dictionary<int, int> dictAttr = new Dictionary<int, int>();//对应表格变量:(Dict)AddType|AddValue
[GeneratorCSClass,PartialSectionAttribute("Serialize")]
public int nextNeedExp;//对应表格变量:(*int)NeedExp
		
public override void Serialize(System.IO.BinaryWriter bw)
{
      base.Serialize(bw);
	bw.Write(nLevel);
	if (dictAttr != null)
	{
		bw.Write(dictAttr.Count); //dict
		foreach (var kv in dictAttr)
		{
			bw.Write(kv.Key);
			bw.Write(kv.Value);

		}
	}
	else
	{
		bw.Write(-1);
	}
	bw.Write(nextNeedExp);
	


}
public override void Deserialize(BinaryReader br)
{
      base.Deserialize(br);
	nLevel = br.ReadInt32();
	// A -1 count keeps the field as it was, which on a fresh instance is the initializer's empty
	// dictionary. Any other count creates a new dictionary sized by that count.
	int dictAttrCount =  br.ReadInt32();
	if(dictAttrCount != -1)
	{
		dictAttr = new Dictionary<int, int>(dictAttrCount);
		int __key_dictAttr__;
		int __value_dictAttr__;
		for(int i_dictAttr=0; i_dictAttr < dictAttrCount; i_dictAttr++)
		{
	__key_dictAttr__ = br.ReadInt32();
	__value_dictAttr__ = br.ReadInt32();
			dictAttr.Add(__key_dictAttr__, __value_dictAttr__);
		}
	}
	

	nextNeedExp = br.ReadInt32();
	
	
	Deserialize_End();
}
}
}
