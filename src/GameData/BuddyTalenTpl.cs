/*
 * Holds one talent row of ints, strings and one bool, and copies it to and from a binary stream
 * after the base class's fields. Serialize and Deserialize handle the same fifteen fields in the
 * same order: ints take 4 bytes each, the bool takes one byte through BinaryWriter, and strings go
 * through DataUtil.
 */
using System.IO;

namespace GameData
{
public class BuddyTalenTpl : DataStructure
	{//class_data_template_1v1v_模板
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nTalenID;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public string strName;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public string strDesc;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public string strAtlas;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public string strIcon;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nActiveStarNumber;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public string strActiveCondition;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public string strActiveCondition_2;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nOldSkillID;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nNewSkillID;
/// <summary>
/// This initializer, like the one on strAttr, matters only for instances not filled by Deserialize,
/// which reads both fields from the stream.
/// </summary>
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public bool bSkillBuffy = false;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nTriggerSKill;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nActiveBuffyID;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nAutoBuffID;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public string strAttr = "";
public override void Serialize(System.IO.BinaryWriter bw)
{
      base.Serialize(bw);
	bw.Write(nTalenID);
	DataUtil.Write(bw,strName);
	DataUtil.Write(bw,strDesc);
	DataUtil.Write(bw,strAtlas);
	DataUtil.Write(bw,strIcon);
	bw.Write(nActiveStarNumber);
	DataUtil.Write(bw,strActiveCondition);
	DataUtil.Write(bw,strActiveCondition_2);
	bw.Write(nOldSkillID);
	bw.Write(nNewSkillID);
	// Written as a single byte, so the matching read must use ReadBoolean and not ReadInt32, or
	// every field after it shifts.
	bw.Write(bSkillBuffy);
	bw.Write(nTriggerSKill);
	bw.Write(nActiveBuffyID);
	bw.Write(nAutoBuffID);
	DataUtil.Write(bw,strAttr);
	
	


}
public override void Deserialize(BinaryReader br)
{
      base.Deserialize(br);
	nTalenID = br.ReadInt32();
	strName = DataUtil.ReadString(br);
	strDesc = DataUtil.ReadString(br);
	strAtlas = DataUtil.ReadString(br);
	strIcon = DataUtil.ReadString(br);
	nActiveStarNumber = br.ReadInt32();
	strActiveCondition = DataUtil.ReadString(br);
	strActiveCondition_2 = DataUtil.ReadString(br);
	nOldSkillID = br.ReadInt32();
	nNewSkillID = br.ReadInt32();
	bSkillBuffy = br.ReadBoolean();
	nTriggerSKill = br.ReadInt32();
	nActiveBuffyID = br.ReadInt32();
	nAutoBuffID = br.ReadInt32();
	strAttr = DataUtil.ReadString(br);
	
	// Called after the last field, strAttr, has been read.
	Deserialize_End();
}
}
}
