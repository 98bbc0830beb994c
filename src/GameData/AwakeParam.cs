/*
 * Holds the condition that wakes a unit: a condition type plus the data that type needs, which is
 * a position and radius, a watched ID for a kill or a hit, or a sight value. ParseParam fills it
 * from a type number and a text cell, and Overwrite copies another instance into it. Serialize and
 * Deserialize must keep the same field order: the type as an int, a presence flag with posParam,
 * then three ints.
 */
using System;
using System.IO;
namespace GameData
{
    public class AwakeParam:DataStructure
    {
		[PartialSection("Serialize")]
		public AwarkCondType type;
		[PartialSection("Serialize")]
		public AwakePosParam posParam;
		[PartialSection("Serialize")]
		public int nKillPID = 0;
		[PartialSection("Serialize")]
		public int nBeHitPID = 0;
		[PartialSection("Serialize")]
		public int fSight = 0;

		public virtual void Overwrite(AwakeParam other)
		{
            ///<summary>
            /// 已经是继承数据则不能往下继承， 程序返回
            ///</summary>  
            if(HasOverwrite(this))return;

			type = other.type;
			// A null source clears posParam; otherwise the existing instance is reused and filled
			// in place.
			if(other.posParam == null)
			{
				posParam = null;
			}
			else
			{
			    if(posParam == null) posParam = new AwakePosParam();
				posParam.Overwrite(other.posParam);
			}

			nKillPID = other.nKillPID;
			nBeHitPID = other.nBeHitPID;
			fSight = other.fSight;
			Overwrite_Custom(other);
		}public override void Serialize(BinaryWriter bw)
		{
            base.Serialize(bw);
 			bw.Write((int)type);
			if(posParam != null)
			{
				bw.Write(true);
				posParam.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}

			bw.Write(nKillPID);
			bw.Write(nBeHitPID);
			bw.Write(fSight);
		}

		public override void Deserialize(BinaryReader br)
		{
            base.Deserialize(br);
 			type = (AwarkCondType)br.ReadInt32();
			// On a false flag posParam is not set to null, so on a fresh instance it stays the
			// constructor's default object.
			if(br.ReadBoolean())
			{
				posParam = new AwakePosParam();
				posParam.Deserialize(br);
			}

			nKillPID = br.ReadInt32();
			nBeHitPID = br.ReadInt32();
			fSight = br.ReadInt32();
            Deserialize_End();
		} 

		public AwakeParam()
		{
			
            // ParseParam writes into posParam's fields without creating it, so it must exist from
            // construction.
            if(posParam == null) posParam = new AwakePosParam();
		}

        public void ParseParam(int nType, string strParam)
        {
            type = (AwarkCondType)nType;
            if(type == AwarkCondType.ACT_Normal)
            {
                // No parameter
            }
            else if(type == AwarkCondType.ACT_Pos)
            {               
                // Expects "x,z,radius". With fewer than three parts, posParam is left untouched.
                // Each value is scaled by 10000 and truncated, so "1.5,2,0.25" gives 15000, 20000
                // and 2500.
                strParam = strParam.Replace("\"", "");
                string[] strParams = strParam.Split(',');
                if(strParams.Length < 3)
                {
                    return;
                }
                posParam.fPosX = (int)(float.Parse(strParams[0]) * 10000);
                posParam.fPosZ = (int)(float.Parse(strParams[1]) * 10000);
                posParam.fRadiusRange = (int)(float.Parse(strParams[2]) * 10000);
            }
            else if(type == AwarkCondType.ACT_SomeoneBeHit)
            {
				nBeHitPID = int.Parse(strParam);
            }
            else if(type == AwarkCondType.ACT_SomeoneDie)
            {
				nKillPID = int.Parse(strParam);
            }
            else if(type == AwarkCondType.ACT_Sight)
            {
                // Scaled the same way: "3.5" becomes 35000.
                fSight = (int)(float.Parse(strParam) * 10000);
            }


        }

    }
}
