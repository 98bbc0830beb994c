/*
 * Describes where a jump point leads and how it opens: city group, scene type, copy, stage and PvM
 * group IDs, the hero's destination, the opening animation, time and type, scale, a secret-door
 * flag, a direction and position to go to, and a vehicle. Overwrite copies every field, passing
 * vector fields through GameDataExtension.Overwrite and assigning its return value. Serialize and
 * Deserialize use one fixed order, with vectors and strings going through DataUtil.
 */
using System.IO;
namespace GameData
{
    public class JumpPointParam:DataStructure
    {
		[PartialSection("Serialize")]
		public int nCityGroup;
		[PartialSection("Serialize")]
		public int nSceneType;
		[PartialSection("Serialize")]
		public int nCopyID;
		[PartialSection("Serialize")]
		public int nStageID;
		[PartialSection("Serialize")]
		public int nPvmGroupID;
		[PartialSection("Serialize")]
		public LVector3 HeroDestPos;
		[PartialSection("Serialize")]
		public string sOpenAni;
		[PartialSection("Serialize")]
		public int iOpenTime;
		[PartialSection("Serialize")]
		public int iOpenType;
		[PartialSection("Serialize")]
		public LVector3 vScale;
		[PartialSection("Serialize")]
		public bool bIsSecretDoor;
		[PartialSection("Serialize")]
		public string goDir;
		[PartialSection("Serialize")]
		public LVector3 goPos;
		[PartialSection("Serialize")]
		public int vehicleID;

		public virtual void Overwrite(JumpPointParam other)
		{
            ///<summary>
            /// 已经是继承数据则不能往下继承， 程序返回
            ///</summary>  
            if(HasOverwrite(this))return;

			nCityGroup = other.nCityGroup;
			nSceneType = other.nSceneType;
			nCopyID = other.nCopyID;
			nStageID = other.nStageID;
			nPvmGroupID = other.nPvmGroupID;
			// The vector field takes whatever GameDataExtension.Overwrite returns for the current
			// value and the source value.
			HeroDestPos = GameDataExtension.Overwrite(HeroDestPos, other.HeroDestPos);
			sOpenAni = other.sOpenAni;
			iOpenTime = other.iOpenTime;
			iOpenType = other.iOpenType;
			vScale = GameDataExtension.Overwrite(vScale, other.vScale);
			bIsSecretDoor = other.bIsSecretDoor;
			goDir = other.goDir;
			goPos = GameDataExtension.Overwrite(goPos, other.goPos);
			vehicleID = other.vehicleID;
			Overwrite_Custom(other);
		}public override void Serialize(BinaryWriter bw)
		{
            base.Serialize(bw);
 			bw.Write(nCityGroup);
			bw.Write(nSceneType);
			bw.Write(nCopyID);
			bw.Write(nStageID);
			bw.Write(nPvmGroupID);
			// Vectors and strings go through DataUtil so that Deserialize can read them back with
			// ReadVector3 and ReadString at the same positions.
			DataUtil.Write(bw, HeroDestPos);
			DataUtil.Write(bw, sOpenAni);
			bw.Write(iOpenTime);
			bw.Write(iOpenType);
			DataUtil.Write(bw, vScale);
			bw.Write(bIsSecretDoor);
			DataUtil.Write(bw, goDir);
			DataUtil.Write(bw, goPos);
			bw.Write(vehicleID);
		}

		public override void Deserialize(BinaryReader br)
		{
            base.Deserialize(br);
 			nCityGroup = br.ReadInt32();
			nSceneType = br.ReadInt32();
			nCopyID = br.ReadInt32();
			nStageID = br.ReadInt32();
			nPvmGroupID = br.ReadInt32();
			// Read order mirrors Serialize field for field; inserting a field in only one of the
			// two would misalign every later read.
			HeroDestPos = DataUtil.ReadVector3(br);
			sOpenAni = DataUtil.ReadString(br);
			iOpenTime = br.ReadInt32();
			iOpenType = br.ReadInt32();
			vScale = DataUtil.ReadVector3(br);
			bIsSecretDoor = br.ReadBoolean();
			goDir = DataUtil.ReadString(br);
			goPos = DataUtil.ReadVector3(br);
			vehicleID = br.ReadInt32();
            Deserialize_End();
		} 

		public JumpPointParam()
		{
			
		}
    }
}
