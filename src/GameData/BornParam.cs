/*
 * Describes how a spawned unit enters and leaves: the born type, the born and leave actions with
 * their parameters (jump speed, skill ID, provoke count, sleep and wake-up acts), start and end
 * positions, a delay, facing, a vehicle and a leave effect. The text parsers fill these fields
 * from table cells, Overwrite copies another instance, and Serialize and Deserialize mirror one
 * fixed order. Nested objects carry a bool presence flag and lists carry a count, with -1 for
 * null. The parsers share fields: jumpSpeed is set by Jump and Drop born actions and by the Drop
 * leave action, and skillID by both Skill actions, so whichever parser runs last wins.
 */
using System;
using System.IO;
using System.Collections.Generic;
namespace GameData
{
    public class BornParam:DataStructure
    {
		[PartialSection("Serialize")]
		public BornType typeBorn;
		[PartialSection("Serialize")]
		public BornAction actBorn;
		[PartialSection("Serialize")]
		public LeaveAction actLeave;
		[PartialSection("Serialize")]
		public int skillID;
		[PartialSection("Serialize")]
		public LSVector jumpSpeed;
		[PartialSection("Serialize")]
		public int startPosType;
		/// <summary>
		/// Private, but still serialized; other code reaches it through VecStartPos, as it reaches
		/// vecEndPos through VecEndPos.
		/// </summary>
		[PartialSection("Serialize")]
		private LSVector vecStartPos;
		[PartialSection("Serialize")]
		public int endPosType;
		[PartialSection("Serialize")]
		private LSVector vecEndPos;
		[PartialSection("Serialize")]
		public FrameCast fDelayTime = FrameCast.Empty;
		[PartialSection("Serialize")]
		public bool bFaceRight = true;
		[PartialSection("Serialize")]
		public LSVector vecVelocity;
		[PartialSection("Serialize")]
		public string strSleepAct;
		[PartialSection("Serialize")]
		public string strWakeUpAct;
		[PartialSection("Serialize")]
		public int nProvokeTimes;
		[PartialSection("Serialize")]
		public List<LSVector> vecStartPosList = new List<LSVector>();
		[PartialSection("Serialize")]
		public List<LSVector> vecEndPosList = new List<LSVector>();
		[PartialSection("Serialize")]
		public int vehicleID;
		[PartialSection("Serialize")]
		public LeaveEffectParam leaveEffectParam;

		public virtual void Overwrite(BornParam other)
		{
            ///<summary>
            /// 已经是继承数据则不能往下继承， 程序返回
            ///</summary>  
            if(HasOverwrite(this))return;

			typeBorn = other.typeBorn;
			actBorn = other.actBorn;
			actLeave = other.actLeave;
			skillID = other.skillID;
			jumpSpeed = GameDataExtension.Overwrite(jumpSpeed, other.jumpSpeed);
			startPosType = other.startPosType;
			vecStartPos = GameDataExtension.Overwrite(vecStartPos, other.vecStartPos);
			endPosType = other.endPosType;
			vecEndPos = GameDataExtension.Overwrite(vecEndPos, other.vecEndPos);
			// A null source clears the field; otherwise the existing FrameCast is overwritten in
			// place rather than replaced.
			if(other.fDelayTime == null)
			{
				fDelayTime = null;
			}
			else
			{
			    if(fDelayTime == null) fDelayTime = new FrameCast();
				fDelayTime.Overwrite(other.fDelayTime);
			}

			bFaceRight = other.bFaceRight;
			vecVelocity = GameDataExtension.Overwrite(vecVelocity, other.vecVelocity);
			strSleepAct = other.strSleepAct;
			strWakeUpAct = other.strWakeUpAct;
			nProvokeTimes = other.nProvokeTimes;
			if(other.vecStartPosList == null)
			{
				vecStartPosList = null;
			}
			else
			{
			    if(vecStartPosList == null) vecStartPosList = new List<LSVector>();
				// The existing list is passed in and updated by GameDataExtension, not swapped for
				// the source list.
				GameDataExtension.Overwrite(vecStartPosList , other.vecStartPosList);
			}

			if(other.vecEndPosList == null)
			{
				vecEndPosList = null;
			}
			else
			{
			    if(vecEndPosList == null) vecEndPosList = new List<LSVector>();
				GameDataExtension.Overwrite(vecEndPosList , other.vecEndPosList);
			}

			vehicleID = other.vehicleID;
			if(other.leaveEffectParam == null)
			{
				leaveEffectParam = null;
			}
			else
			{
			    if(leaveEffectParam == null) leaveEffectParam = new LeaveEffectParam();
				leaveEffectParam.Overwrite(other.leaveEffectParam);
			}

			Overwrite_Custom(other);
		}public override void Serialize(BinaryWriter bw)
		{
            base.Serialize(bw);
 			bw.Write((int)typeBorn);
			bw.Write((int)actBorn);
			bw.Write((int)actLeave);
			bw.Write(skillID);
			DataUtil.Write(bw, jumpSpeed);
			bw.Write(startPosType);
			DataUtil.Write(bw, vecStartPos);
			bw.Write(endPosType);
			DataUtil.Write(bw, vecEndPos);
			// The flag tells Deserialize whether a FrameCast body follows.
			if(fDelayTime != null)
			{
				bw.Write(true);
				fDelayTime.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}

			bw.Write(bFaceRight);
			DataUtil.Write(bw, vecVelocity);
			DataUtil.Write(bw, strSleepAct);
			DataUtil.Write(bw, strWakeUpAct);
			bw.Write(nProvokeTimes);
			if(vecStartPosList != null)
			{
				// The count prefix lets Deserialize tell a null list (-1) from an empty one (0).
				bw.Write(vecStartPosList.Count);
				for(int i = 0; i < vecStartPosList.Count; i++)
				{
					DataUtil.Write(bw, vecStartPosList[i]);
				}
			}
			else
			{
				bw.Write(-1);
			}

			if(vecEndPosList != null)
			{
				bw.Write(vecEndPosList.Count);
				for(int i = 0; i < vecEndPosList.Count; i++)
				{
					DataUtil.Write(bw, vecEndPosList[i]);
				}
			}
			else
			{
				bw.Write(-1);
			}

			bw.Write(vehicleID);
			if(leaveEffectParam != null)
			{
				bw.Write(true);
				leaveEffectParam.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}

		}

		public override void Deserialize(BinaryReader br)
		{
            base.Deserialize(br);
 			typeBorn = (BornType)br.ReadInt32();
			actBorn = (BornAction)br.ReadInt32();
			actLeave = (LeaveAction)br.ReadInt32();
			skillID = br.ReadInt32();
			jumpSpeed = DataUtil.ReadLSVector(br);
			startPosType = br.ReadInt32();
			vecStartPos = DataUtil.ReadLSVector(br);
			endPosType = br.ReadInt32();
			vecEndPos = DataUtil.ReadLSVector(br);
			// On a false flag fDelayTime keeps its current value, which on a fresh instance is
			// FrameCast.Empty, not null.
			if(br.ReadBoolean())
			{
				fDelayTime = new FrameCast();
				fDelayTime.Deserialize(br);
			}

			bFaceRight = br.ReadBoolean();
			vecVelocity = DataUtil.ReadLSVector(br);
			strSleepAct = DataUtil.ReadString(br);
			strWakeUpAct = DataUtil.ReadString(br);
			nProvokeTimes = br.ReadInt32();
			{
				int vecStartPosListLength = br.ReadInt32();
				// On -1 the field keeps its initializer's empty list, so a list written as null
				// reads back as empty.
				if(vecStartPosListLength != -1)
				{
					vecStartPosList = new List<LSVector>();
					for(int i = 0; i < vecStartPosListLength; i++)
					{
						LSVector vecStartPosListTemp = DataUtil.ReadLSVector(br);
						vecStartPosList.Add(vecStartPosListTemp);
					}
				}
			}

			{
				int vecEndPosListLength = br.ReadInt32();
				if(vecEndPosListLength != -1)
				{
					vecEndPosList = new List<LSVector>();
					for(int i = 0; i < vecEndPosListLength; i++)
					{
						LSVector vecEndPosListTemp = DataUtil.ReadLSVector(br);
						vecEndPosList.Add(vecEndPosListTemp);
					}
				}
			}

			vehicleID = br.ReadInt32();
			// On a false flag leaveEffectParam stays as it was, which is null on a fresh instance.
			if(br.ReadBoolean())
			{
				leaveEffectParam = new LeaveEffectParam();
				leaveEffectParam.Deserialize(br);
			}

            Deserialize_End();
		}public LSVector VecStartPos
		{
			get
			{
				return vecStartPos;
			}
			set
			{
	            vecStartPos = value;
			}
		}
			
		public LSVector VecEndPos
		{
			get
			{
				return vecEndPos;
			}
			set
			{
	            vecEndPos = value;
			}
		}
			
        public BornParam Copy()
        {
            // MemberwiseClone is shallow: the lists and the nested FrameCast and LeaveEffectParam
            // objects are shared with the copy, so changing them through one object changes the
            // other.
            return (BornParam)MemberwiseClone();
        }

        //两种解析类型
        public static BornType ParseType(string strType)
        {
            // Quotes are stripped before parsing. A parse failure is logged and leaves 0. Any
            // value outside 0 to 2 maps to Normal, so "\"2\"" gives 2 and "5" gives Normal.
            int type = 0;
            try{
                strType = strType.Replace("\"", "");
                type = int.Parse(strType);
            }catch(Exception e){
                LSLog.LogError(e.Message);
            }
            if(type < 0 || type >= 3){
                return BornType.Normal;
            }
            return (BornType)type;
        }

        public static BornType ParseType(int nType)
        {
            // Same range rule as the string overload: anything outside 0 to 2 becomes Normal.
            if(nType < 0 || nType >= 3)
            {
                return BornType.Normal;
            }
            return (BornType)nType;
        }

        //解析出生动作
        public BornAction ParseAction(string strType)
        {
            string[] strParam = null;
            string[] strTemp = null;
            int nType = 0;

            if(!string.IsNullOrEmpty(strType))
            {
                // The cell is "<action>|<param>", split on '|'. The Jump, Skill, Drop, Provoke and
                // Sleep branches read strParam[1], so for them the text must contain a '|'. If the
                // action number fails to parse, it stays 0 and 0 is returned.
                strParam = strType.Split('|');

                if (strParam != null && strParam.Length > 0)
                {
                    try
                    {
                        strParam[0] = strParam[0].Replace("\"", "");
                        nType = int.Parse(strParam[0]);
                    }catch(Exception e){
                        LSLog.LogError(e.Message);
                    }

                    if (nType == (int)BornAction.Jump)
                    {
                        jumpSpeed = LSDataHelper.ParseVec(strParam[1], ',');
                    }
                    else if (nType == (int)BornAction.Skill)
                    {
                        strParam[1] = strParam[1].Replace("\"", "");
                        skillID = int.Parse(strParam[1]);
                    }
                    else if (nType == (int)BornAction.Drop)
                    {
                        jumpSpeed = LSDataHelper.ParseVec(strParam[1], ',');
                    }
                    else if (nType == (int)BornAction.Provoke)
                    {
                        strParam[1] = strParam[1].Replace("\"", "");
                        nProvokeTimes = int.Parse(strParam[1]);
                    }
                    else if (nType == (int)BornAction.Sleep)
                    {
                        // Sleep takes "sleepAct,wakeUpAct" and needs exactly two names. Unlike
                        // ParseCommonAction, quotes are not removed from the names here.
                        strTemp = strParam[1].Split(',');
                        if (strTemp != null && strTemp.Length == 2)
                        {
                            strSleepAct = strTemp[0];
                            strWakeUpAct = strTemp[1];
                        }
                        else
                        {
                            LSLog.LogError("BornAction.Sleep error");
                        }
                    }
                }
            }
            return ((BornAction)nType);
        }

        public LeaveAction ParseLeaveAction(string strType)
        {
            string[] strParam = null;
            int nType = 0;

            if (!string.IsNullOrEmpty(strType))
            {
                // Uses ';' rather than '|' as the separator. Jump and Run store their vector as
                // the end position through VecEndPos, while Drop stores its vector in jumpSpeed.
                strParam = strType.Split(';');

                if (strParam != null && strParam.Length > 0)
                {
                    try{
                    strParam[0] = strParam[0].Replace("\"", "");
                    nType = int.Parse(strParam[0]);
                    }catch(Exception e){
                        LSLog.LogError(e.Message);
                    }
                    if (nType == (int)LeaveAction.Drop)
                    {
                        jumpSpeed = LSDataHelper.ParseVec(strParam[1], ',');
                    }
                    else if (nType == (int)LeaveAction.Skill)
                    {
                        strParam[1] = strParam[1].Replace("\"", "");
                        skillID = int.Parse(strParam[1]);
                    }
                    else if (nType == (int)LeaveAction.Jump || nType == (int)LeaveAction.Run)
                    {
                        VecEndPos = LSDataHelper.ParseVec(strParam[1], ',');
                    }
                }
            }
            return ((LeaveAction)nType);
        }

        public BornAction ParseCommonAction(string strType)
        {
            string[] strParam = null;
            string[] strTemp = null;
            int nType = 0;

            if (!string.IsNullOrEmpty(strType))
            {
                // Same actions as ParseAction but split on ';'. Provoke falls back to 0 when its
                // count does not parse instead of throwing, and Sleep strips quotes from both act
                // names.
                strParam = strType.Split(';');
                if (strParam != null && strParam.Length > 0)
                {
                    try{
                        strParam[0] = strParam[0].Replace("\"", "");
                        nType = int.Parse(strParam[0]);
                    }catch(Exception e){
                        LSLog.LogError(e.Message);
                    }

                    if (nType == (int)BornAction.Jump)
                    {
                        jumpSpeed = LSDataHelper.ParseVec(strParam[1], ',');
                    }
                    else if (nType == (int)BornAction.Skill)
                    {
                        strParam[1] = strParam[1].Replace("\"", "");
                        skillID = int.Parse(strParam[1]);
                    }
                    else if (nType == (int)BornAction.Drop)
                    {
                        jumpSpeed = LSDataHelper.ParseVec(strParam[1], ',');
                    }
                    else if (nType == (int)BornAction.Provoke)
                    {
                        int nResult = 0;
                        strParam[1] = strParam[1].Replace("\"", "");
                        if(int.TryParse(strParam[1], out nResult))
                        {
                            nProvokeTimes = nResult;
                        }
                        else
                        {
                            nProvokeTimes = 0;
                        }

                    }
                    else if (nType == (int)BornAction.Sleep)
                    {
                        strTemp = strParam[1].Split(',');
                        if (strTemp != null && strTemp.Length == 2)
                        {
                            strTemp[0] = strTemp[0].Replace("\"", "");
                            strSleepAct = strTemp[0];
                            strTemp[1] = strTemp[1].Replace("\"", "");
                            strWakeUpAct = strTemp[1];
                        }
                        else
                        {
                            LSLog.LogError("BornAction.Sleep error");
                        }
                    }


                }
            }
            return ((BornAction)nType);
        }

        public static BornAction ParseAction(int nType)
        {
            // Any number outside 0 to 13 maps to Walk.
            if(nType < 0 || nType >= 14)
            {
                return BornAction.Walk;
            }
            return (BornAction)nType;
        }

        public static LeaveEffectParam ParseLeaveEffect(string leaveEffect)
        {
           if (string.IsNullOrEmpty(leaveEffect))
            {
                return null;
            }
            // After quotes are removed, the text is "delay;effectId;x,y,z". Empty text or fewer
            // than three parts returns null. For example, "30;fx_a;1,0,2" gives delayTime 30,
            // effectId "fx_a" and position (1,0,2).
            LeaveEffectParam cpuBrain = new LeaveEffectParam();
            leaveEffect = leaveEffect.Replace("\"", "");
            string[] strData = leaveEffect.Split(';');
            if (strData.Length < 3)
            {
                return null;
            }
            cpuBrain.delayTime = int.Parse(strData[0]);
            cpuBrain.effectId = strData[1];
            cpuBrain.effectPos = ParseVec(strData[2]);
            return cpuBrain;
        }

        public static LVector3 ParseVec(string strVec)
        {
            // Returns plain float components without scaling. Fewer than three parts returns the
            // zero vector, and extra parts are ignored.
            LVector3 vecTemp = LVector3.zero;
            strVec = strVec.Replace("\"", "");
            string[] strTemp = strVec.Split(',');
            if (strTemp.Length < 3)
                return vecTemp;

            vecTemp.x = float.Parse(strTemp[0]);
            vecTemp.y = float.Parse(strTemp[1]);
            vecTemp.z = float.Parse(strTemp[2]);
            return vecTemp;
        }
    }
}
