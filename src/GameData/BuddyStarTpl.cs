/*
 * Holds the eight int fields of one star-level row. Serialize writes them after the base class's
 * fields as eight consecutive 4-byte ints, and Deserialize reads them back in the same order. No
 * field has a count or null marker, so this class always adds exactly 32 bytes after the base
 * data, and moving one write without its matching read shifts every later value.
 */
using System.IO;

namespace GameData
{
public class BuddyStarTpl : DataStructure
	{//class_data_template_1v1v_模板
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nQualityLevel;//对应表格变量:(*int)QualityLevel
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nStar;//对应表格变量:(*int)Star
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nConsumeSmall;//对应表格变量:(*int)ConsumeSmall
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nConsumeBig;//对应表格变量:(*int)ConsumeBig
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nGrow;//对应表格变量:(*int)Grow
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nGrowBig;//对应表格变量:(*int)GrowBig
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nAssistanceValue;//对应表格变量:(*int)AssistanceValue
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int nCampExp;//对应表格变量:(*int)CampExp
		
public override void Serialize(System.IO.BinaryWriter bw)
{
      base.Serialize(bw);
	bw.Write(nQualityLevel);
	bw.Write(nStar);
	bw.Write(nConsumeSmall);
	bw.Write(nConsumeBig);
	bw.Write(nGrow);
	bw.Write(nGrowBig);
	bw.Write(nAssistanceValue);
	bw.Write(nCampExp);
	


}
public override void Deserialize(BinaryReader br)
{
      base.Deserialize(br);
	nQualityLevel = br.ReadInt32();
	nStar = br.ReadInt32();
	nConsumeSmall = br.ReadInt32();
	nConsumeBig = br.ReadInt32();
	nGrow = br.ReadInt32();
	nGrowBig = br.ReadInt32();
	nAssistanceValue = br.ReadInt32();
	nCampExp = br.ReadInt32();
	
	
	// Runs only after all eight ints have been read.
	Deserialize_End();
}
}
}
