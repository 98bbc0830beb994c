/*
 * Defines performance triggers: a base class holding a type tag and an active flag, and four
 * subclasses that add an id (plus areas in one case) and override CheckIsTrigger to test call
 * arguments. GetTriggerByType maps a tag to a fresh instance of the matching subclass, whose
 * constructor sets eType. Each subclass serializes the base fields first and then its own, and
 * reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameData;

namespace GameData
{
	public class PerformTriggerBase : DataStructure
	{
		/// <summary>
		/// The base never fires: any arguments return false unless a subclass overrides this.
		/// </summary>
		public virtual Boolean CheckIsTrigger(object[] arg)
		{
			return false;
		}

		/// <summary>
		/// Any tag not listed here, including Type_Invaild, gets a plain base instance whose
		/// CheckIsTrigger always returns false.
		/// </summary>
		public static PerformTriggerBase GetTriggerByType(PerformTriggerType _type)
		{
			switch (_type)
			{
				case PerformTriggerType.Type_Npc_Menu: return new PerformTrigger_Npc_Menu();
				case PerformTriggerType.Type_Town_Fixed_Area: return new PerformTrigger_Town_Fixed_Area();
				case PerformTriggerType.Type_Enter_Town: return new PerformTrigger_Enter_Town();
				case PerformTriggerType.Type_Finish_Task: return new PerformTrigger_Finish_Task();
				default: return new PerformTriggerBase();
			}
		}
        [PartialSection("Serialize")]    
		public PerformTriggerType	eType = PerformTriggerType.Type_Invaild;
        [PartialSection("Serialize")]    
        public Boolean				bIsActive = false;  //是否已激活

   

        /// <summary>
        /// The tag is written as an int. On reading, the stored tag replaces whatever the subclass
        /// constructor set.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write((int)eType);
            bw.Write(bIsActive);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            eType = (PerformTriggerType)br.ReadInt32();
            bIsActive = br.ReadBoolean();
            Deserialize_End();
        }
	}

	//--------------------------------------------------
	public class PerformTrigger_Npc_Menu : PerformTriggerBase
	{
        [PartialSection("Serialize")]    
		public int nNpcId;

		public PerformTrigger_Npc_Menu()
			: base()
		{
			eType = PerformTriggerType.Type_Npc_Menu;
		}

		/// <summary>
		/// Always returns false, whatever the arguments.
		/// </summary>
		public override bool CheckIsTrigger(object[] arg)
		{
			return false;
		}

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nNpcId);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nNpcId = br.ReadInt32();
            Deserialize_End();
        }
	}

	//--------------------------------------------------
    
	public class PerformTrigger_Town_Fixed_Area : PerformTriggerBase
	{
        //主城ID
        [PartialSection("Serialize")]
		public int nTownID;
        //如果出现则代表不仅判断城镇区域，还要进一步判断当前区域是否在该区域内
        [PartialSection("Serialize")]
        public List<Matrix2x2> areaList = new List<Matrix2x2>();

		public PerformTrigger_Town_Fixed_Area()
			: base()
		{
			eType = PerformTriggerType.Type_Town_Fixed_Area;
		}

		/// <summary>
		/// Expects exactly three arguments: the town id as a boxed int, then x and y as boxed
		/// longs. The unboxing casts throw InvalidCastException if the boxed types differ. Example:
		/// with one area MinX 0, MaxX 10, MinY 0, MaxY 5, the args (nTownID, 4L, 5L) fall inside
		/// and return true, while (nTownID, 11L, 5L) fall outside every area and return false.
		/// </summary>
		public override bool CheckIsTrigger(object[] arg)
		{
			if( arg.Length != 3 )
				return false ;

			int nTownId = (int)arg[0];
			if (nTownId != nTownID)
				return false;
            long x = (long)arg[1];
            long y = (long)arg[2];
            // With an empty area list only the town is checked.
            if (areaList.Count == 0)
                return true;
            foreach(var it in areaList)
            {
                // Edges count as inside, so x equal to MinX or MaxX still passes.
                if (x < it.MinX || x > it.MaxX || y < it.MinY || y > it.MaxY)
                    continue;
                return true;
            }
			return false;
		}

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nTownID);
            // Uses the same layout as the other lists: a count or -1, then a presence flag and
            // body per element.
            if (areaList != null)
            {
                bw.Write(areaList.Count);
                for (int i = 0; i < areaList.Count; ++i)
                {
                    if (areaList[i] != null)
                    {
                        bw.Write(true);
                        areaList[i].Serialize(bw);
                    }
                    else
                        bw.Write(false);
                }
            }
            else
                bw.Write(-1);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nTownID = br.ReadInt32();
            {
                int nAreaCount = br.ReadInt32();
                // On -1 the list built by the field initializer stays in place.
                if (nAreaCount != -1)
                {
                    areaList = new List<Matrix2x2>();
                    for (int i = 0; i < nAreaCount; ++i)
                    {
                        Matrix2x2 value = null;
                        if (br.ReadBoolean())
                        {
                            value = new Matrix2x2();
                            value.Deserialize(br);
                        }
                        areaList.Add(value);
                    }
                }
            }
            Deserialize_End();
        }
	}


	//--------------------------------------------------
    // 选择进入副本
	public class PerformTrigger_Enter_Town : PerformTriggerBase
	{
        [PartialSection("Serialize")]
		public int nTownId;

		public PerformTrigger_Enter_Town()
			: base()
		{
			eType = PerformTriggerType.Type_Enter_Town;
		}

		/// <summary>
		/// Matches on the town id alone. Any argument count other than one returns false.
		/// </summary>
		public override bool CheckIsTrigger(object[] arg)
		{
			if( arg.Length != 1 )
				return false;
			int nTownID = (int)arg[0];
			return nTownId == nTownID;
		}

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nTownId);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nTownId = br.ReadInt32();
            Deserialize_End();
        }
	}

	//--------------------------------------------------
    // 任务完成
	public class PerformTrigger_Finish_Task : PerformTriggerBase
	{
        [PartialSection("Serialize")]
		public int nTaskId;

		public PerformTrigger_Finish_Task()
			: base()
		{
			eType = PerformTriggerType.Type_Finish_Task;
		}

		/// <summary>
		/// Fires only when the single argument equals nTaskId.
		/// </summary>
		public override bool CheckIsTrigger(object[] arg)
		{
			if( arg.Length != 1 )
				return false;
			int nTaskID = (int)arg[0];
			return nTaskId == nTaskID;
		}

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nTaskId);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nTaskId = br.ReadInt32();
            Deserialize_End();
        }
	}
}
