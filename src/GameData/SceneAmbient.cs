/*
 * Holds a sound event name, a 3D flag and a position, serialized after the base data as a DataUtil
 * string, a bool and a DataUtil LSVector.
 */
using System.IO;

namespace GameData
{
	public partial class SceneAmbient : DataStructure
	{
		[PartialSection("Serialize")]
		public string name;   // fmod 事件完整Name
		[PartialSection("Serialize")]
		public bool is3D;     // 默认2D, 地点相关的音效/环境音等是3D的
		[PartialSection("Serialize")]
		public LSVector position;

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);

			DataUtil.Write(bw, this.name);

			bw.Write(this.is3D);

			// The position is written even when is3D is false, so the stream layout stays fixed.
			DataUtil.Write(bw, this.position);
		}
		
		public override void Deserialize(BinaryReader br)
		{
		    base.Deserialize(br);
			
			this.name = DataUtil.ReadString(br);
			
			this.is3D = br.ReadBoolean();

			this.position = DataUtil.ReadLSVector(br);

		    Deserialize_End();
		}
	}
}
