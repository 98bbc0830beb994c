/*
 * Holds one record with an id, two strings and three LVector3 values, and writes and reads them
 * through DataUtil in the same order after the base class's fields. The field initializers set
 * scale, offset and rotation on a new instance until Deserialize replaces them.
 */
using System.IO;

namespace GameData
{
public class BuddyRevise : DataStructure
	{//class_data_template_1v1v_模板
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public int id = 0;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public string name="";
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public string act="";
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public LVector3 scale = new LVector3(1000f, 1000f, 1000f);
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public LVector3 offset = LVector3.zero;
[GeneratorCSClass, PartialSectionAttribute("Serialize")]
public LVector3 rotation = new LVector3(0f, 155f, 0f);
public override void Serialize(System.IO.BinaryWriter bw)
{
      base.Serialize(bw);
	bw.Write(id);
	DataUtil.Write(bw,name);
	DataUtil.Write(bw,act);
	DataUtil.Write(bw,scale);
	DataUtil.Write(bw,offset);
	DataUtil.Write(bw,rotation);
	
	


}
public override void Deserialize(BinaryReader br)
{
      base.Deserialize(br);
	id = br.ReadInt32();
	name = DataUtil.ReadString(br);
	act = DataUtil.ReadString(br);
	scale = DataUtil.ReadVector3(br);
	offset = DataUtil.ReadVector3(br);
	rotation = DataUtil.ReadVector3(br);
	
	
	Deserialize_End();
}
}
}
