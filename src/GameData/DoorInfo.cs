/*
 * Describes a door in a stage and round-trips it through a binary stream: id, destination stage,
 * positions, open conditions, enter and exit spawn parameters, open animation and timing, and an
 * entry angle range. Serialize and Deserialize walk the fields in one fixed order after the base
 * fields, so a new field must go at the same place in both. Optional objects carry a bool presence
 * flag, and the condition list carries a count with -1 for null. The two BornParam members also
 * carry their concrete type name, so a subclass instance is rebuilt as that subclass.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace GameData
{
	public class DoorInfo : DataStructure
	{
		[PartialSection("Serialize")]
		public int nDoorId;
		
		[PartialSection("Serialize")]
		public int nDestStageId;
		
		[PartialSection("Serialize")]
		public LSVector vecDoorPos;
		
		[PartialSection("Serialize")]
		public int nMode;
		
		[PartialSection("Serialize")]
		public List<DoorOpenCondition> ListDoorOpenCondition;
		
		[PartialSection("Serialize")]
		public DoorOpenConditionDesc doorOpenConditionDesc;
		
		[PartialSection("Serialize")]
		public bool bIsAIDoor;
		
		[PartialSection("Serialize")]
		public bool bIsSecretDoor;
		
		[PartialSection("Serialize")]
		public bool bIsPositionDoor;
		
		[PartialSection("Serialize")]
		public LSVector vecDestPosition;
		
		[PartialSection("Serialize")]
		public LSVector vecGogoPos;
		
		[PartialSection("Serialize")]
		public string strGogoDir;
		
		[PartialSection("Serialize")]
		public BornParam enter;
		
		[PartialSection("Serialize")]
		public BornParam exit;
		
		[PartialSection("Serialize")]
		public DoorCheckOpen cDoorCheckOpen;
		
		[PartialSection("Serialize")]
		public string sOpenAni;
		
		[PartialSection("Serialize")]
		public int iOpenTime;
		
		[PartialSection("Serialize")]
		public int iOpenType;
		
		[PartialSection("Serialize")]
		public LSVector vScale;
		
		[PartialSection("Serialize")]
		public float withinDisShowRemindEffect;
		
		[PartialSection("Serialize")]
		public int openSceneAnimID;
		
		[PartialSection("Serialize")]
		public int enterDoorScenarioID;
		
		[PartialSection("Serialize")]
		public string enterDoorAnimProcess;
		
		[PartialSection("Serialize")]
		public int WaitOpenFrame;
		
		[PartialSection("Serialize")]
		public int enterNextCopyMinAngle;
		
		[PartialSection("Serialize")]
		public int enterNextCopyMaxAngle;
		
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write(nDoorId);
			bw.Write(nDestStageId);
			// Vectors and strings go through DataUtil helpers, and the matching ReadLSVector and
			// ReadString calls must sit at the same position in Deserialize.
			DataUtil.Write(bw, vecDoorPos);
			bw.Write(nMode);
			// A null condition list is written as -1; a null entry inside it gets a false flag and
			// no body.
			if (ListDoorOpenCondition != null)
			{
				bw.Write(ListDoorOpenCondition.Count);
				for (int i = 0; i < ListDoorOpenCondition.Count; i++)
				{
					if (ListDoorOpenCondition[i] != null)
					{
						bw.Write(true);
						ListDoorOpenCondition[i].Serialize(bw);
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
			if (doorOpenConditionDesc != null)
			{
				bw.Write(true);
				doorOpenConditionDesc.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			bw.Write(bIsAIDoor);
			bw.Write(bIsSecretDoor);
			bw.Write(bIsPositionDoor);
			DataUtil.Write(bw, vecDestPosition);
			DataUtil.Write(bw, vecGogoPos);
			DataUtil.Write(bw, strGogoDir);
			// The runtime type's full name is written before the body, so a BornParam subclass is
			// stored with its own fields and can be recreated as that type on read.
			if (enter != null)
			{
				bw.Write(true);
				DataUtil.Write(bw, enter.GetType().FullName);
				enter.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			if (exit != null)
			{
				bw.Write(true);
				DataUtil.Write(bw, exit.GetType().FullName);
				exit.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			if (cDoorCheckOpen != null)
			{
				bw.Write(true);
				cDoorCheckOpen.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			DataUtil.Write(bw, sOpenAni);
			bw.Write(iOpenTime);
			bw.Write(iOpenType);
			DataUtil.Write(bw, vScale);
			bw.Write(withinDisShowRemindEffect);
			bw.Write(openSceneAnimID);
			bw.Write(enterDoorScenarioID);
			DataUtil.Write(bw, enterDoorAnimProcess);
			bw.Write(WaitOpenFrame);
			bw.Write(enterNextCopyMinAngle);
			bw.Write(enterNextCopyMaxAngle);
		}
		
		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			nDoorId = br.ReadInt32();
			nDestStageId = br.ReadInt32();
			vecDoorPos = DataUtil.ReadLSVector(br);
			nMode = br.ReadInt32();
			// Any count other than -1 builds a list of that many entries, each null or
			// deserialized according to its own flag.
			int count_ListDoorOpenCondition = br.ReadInt32();
			if (count_ListDoorOpenCondition != -1)
			{
				ListDoorOpenCondition = new List<DoorOpenCondition>();
				for (int i = 0; i < count_ListDoorOpenCondition; i++)
				{
					DoorOpenCondition temp_ListDoorOpenCondition = null;
					if (br.ReadBoolean())
					{
						temp_ListDoorOpenCondition = new DoorOpenCondition();
						temp_ListDoorOpenCondition.Deserialize(br);
					}
					ListDoorOpenCondition.Add(temp_ListDoorOpenCondition);
				}
			}
			// When a presence flag is false the field is left as it was, which on a new object is
			// null.
			if (br.ReadBoolean())
			{
				doorOpenConditionDesc= new DoorOpenConditionDesc();
				doorOpenConditionDesc.Deserialize(br);
			}
			bIsAIDoor = br.ReadBoolean();
			bIsSecretDoor = br.ReadBoolean();
			bIsPositionDoor = br.ReadBoolean();
			vecDestPosition = DataUtil.ReadLSVector(br);
			vecGogoPos = DataUtil.ReadLSVector(br);
			strGogoDir = DataUtil.ReadString(br);
			// The body carries no length, so a named type that cannot be resolved cannot be
			// skipped.
			if (br.ReadBoolean())
			{
				// Type.GetType with a name that has no assembly qualifier finds types only in the
				// calling assembly or the core library; the instance is built through its
				// parameterless constructor and then fills itself from the stream.
				string enter_type = DataUtil.ReadString(br);
				Type t = Type.GetType(enter_type);
				if (t != null)
				{
					enter = Activator.CreateInstance(t) as BornParam;
					enter.Deserialize(br);
				}
				else
				{
					throw new InvalidDataException("Unknown born param type: " + enter_type);
				}
			}
			if (br.ReadBoolean())
			{
				string exit_type = DataUtil.ReadString(br);
				Type t = Type.GetType(exit_type);
				if (t != null)
				{
					exit = Activator.CreateInstance(t) as BornParam;
					exit.Deserialize(br);
				}
				else
				{
					throw new InvalidDataException("Unknown born param type: " + exit_type);
				}
			}
			if (br.ReadBoolean())
			{
				cDoorCheckOpen= new DoorCheckOpen();
				cDoorCheckOpen.Deserialize(br);
			}
			// Everything after the check-open block is fixed-size or string data with no flags, so
			// reordering any of it against Serialize silently misreads every field that follows.
			sOpenAni = DataUtil.ReadString(br);
			iOpenTime = br.ReadInt32();
			iOpenType = br.ReadInt32();
			vScale = DataUtil.ReadLSVector(br);
			withinDisShowRemindEffect = br.ReadSingle();
			openSceneAnimID = br.ReadInt32();
			enterDoorScenarioID = br.ReadInt32();
			enterDoorAnimProcess = DataUtil.ReadString(br);
			WaitOpenFrame = br.ReadInt32();
			enterNextCopyMinAngle = br.ReadInt32();
			enterNextCopyMaxAngle = br.ReadInt32();
			this.Deserialize_End();
		}
	}
}
