/*
 * Extends the entity template with vehicle-specific settings. Set fills them from a vehicle table
 * row, unpacking the position offset and the packed acting-parameter string. Serialize and
 * Deserialize stream them after the base data in one fixed order that both methods must keep.
 * PreLoad adds the model to the preload set only for battle use.
 */
using System.IO;
using static GameData.XplCommon;
using System.Collections.Generic;
namespace GameData
{
    public enum eVehicleType
    {
        /// <summary>
        /// Stored as its int value, so Boar is written as 0. Inserting members before it would
        /// change the meaning of existing data.
        /// </summary>
        Boar,//野猪
    }

    public class VehicleTplData : EntityTplData
    {
        #region serializable
        [PartialSection("Serialize")]
        public string strFollowPointNode; //载具跟随节点
        [PartialSection("Serialize")]
        public eVehicleType vehicleType; //载具类型
        [PartialSection("Serialize")]
        public LSVector vecPosOffset; //相对跟随位置偏移
        [PartialSection("Serialize")]
        public string VehicleEnterToCarryEntityEnterAct;
        [PartialSection("Serialize")]
        public string VehicleLeaveAfterCarryEntityEnterAct;
        [PartialSection("Serialize")]
        public string VehicleEnterBeforeCarryEntityLeaveAct;
        [PartialSection("Serialize")]
        public string VehicleLeaveToCarryEntityLeaveAct;
        [PartialSection("Serialize")]
        public string driverJumpInActing;
        [PartialSection("Serialize")]
        public int actingParamsSpeed;
        [PartialSection("Serialize")]
        public List<LSVector> actingParamsPos;     //盘旋曲线系数
        [PartialSection("Serialize")]
        public string modelName;
        [PartialSection("Serialize")]
        public string driverAnim;
        [PartialSection("Serialize")]
        public string driverOutActing;
        #endregion
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            DataUtil.Write(bw, strFollowPointNode);
            // The enum goes out as an int and is cast back on reading without any range check.
            bw.Write((int)vehicleType);
            DataUtil.Write(bw, vecPosOffset);
            DataUtil.Write(bw, VehicleEnterToCarryEntityEnterAct);
            DataUtil.Write(bw, VehicleLeaveAfterCarryEntityEnterAct);
            DataUtil.Write(bw, VehicleEnterBeforeCarryEntityLeaveAct);
            DataUtil.Write(bw, VehicleLeaveToCarryEntityLeaveAct);
            DataUtil.Write(bw, driverJumpInActing);
            bw.Write(actingParamsSpeed);
            // On a fresh instance, a null point list is written as count -1 and read back as null,
            // while an empty list is written as 0 and read back as empty.
            if (actingParamsPos != null)
            {
                bw.Write(actingParamsPos.Count);
                for (int i = 0; i < actingParamsPos.Count; ++i)
                {
                    DataUtil.Write(bw, actingParamsPos[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            DataUtil.Write(bw, modelName);
            DataUtil.Write(bw, driverAnim);
            DataUtil.Write(bw, driverOutActing);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
           
            strFollowPointNode = DataUtil.ReadString(br);
            vehicleType = (eVehicleType)br.ReadInt32();
            vecPosOffset = DataUtil.ReadLSVector(br);
            VehicleEnterToCarryEntityEnterAct = DataUtil.ReadString(br);
            VehicleLeaveAfterCarryEntityEnterAct = DataUtil.ReadString(br);
            VehicleEnterBeforeCarryEntityLeaveAct = DataUtil.ReadString(br);
            VehicleLeaveToCarryEntityLeaveAct = DataUtil.ReadString(br);
            driverJumpInActing = DataUtil.ReadString(br);
            actingParamsSpeed = br.ReadInt32();
            int nCount = br.ReadInt32();
            if (nCount != -1)
            {
                actingParamsPos = new List<LSVector>();
                for (int i = 0; i < nCount; ++i)
                {
                    LSVector v = DataUtil.ReadLSVector(br);
                    actingParamsPos.Add(v);
                }
            }
            modelName = DataUtil.ReadString(br);
            driverAnim = DataUtil.ReadString(br);
            driverOutActing = DataUtil.ReadString(br);
            Deserialize_End();
        }

        public void Set(Tableload.StrucCTblTemplateVehicle tbl)
        {
            nTemplateID = tbl.m_nTemplateID;
            vehicleType = (eVehicleType)tbl.m_nVehicleType;
            strMainAssetID = tbl.m_strAssetID;
            strActFile = tbl.m_strActingFile;
            strFollowPointNode = tbl.m_strFollowPointNode;
            modelName = tbl.m_strModelName;
            vecPosOffset = LSDataHelper.ParseLSVector(tbl.m_strPosOffset, ',');
            VehicleEnterToCarryEntityEnterAct = tbl.m_strVehicleEnterToCarryEntityEnterAct;
            VehicleLeaveAfterCarryEntityEnterAct = tbl.m_strVehicleLeaveAfterCarryEntityEnterAct;
            VehicleEnterBeforeCarryEntityLeaveAct = tbl.m_strVehicleEnterBeforeCarryEntityLeaveAct;
            VehicleLeaveToCarryEntityLeaveAct = tbl.m_strVehicleLeaveToCarryEntityLeaveAct;
            driverJumpInActing = tbl.m_strDriverJumpInActing;
            driverOutActing = tbl.m_strDriverOutActing;
            // Expected form: a speed, then '|'-separated points, each written as 'x;y;z'. Example:
            // "90|10;0;-5|20;0;5" gives the two points (10,0,-5) and (20,0,5).
            string strActingParams = tbl.m_strActingParams;
            // A null or empty string leaves actingParamsPos and actingParamsSpeed as they were.
            if(!string.IsNullOrEmpty(strActingParams))
            {
                actingParamsPos = new List<LSVector>();
                var strsActingParams = strActingParams.Split('|');

                // Integer division by the frame rate truncates, so a first segment smaller than
                // LS_FRAME_RATE yields a speed of 0.
                actingParamsSpeed = int.Parse(strsActingParams[0]) / LSDefine.LS_FRAME_RATE;
                for (int i = 1; i < strsActingParams.Length; ++i)
                {
                    var strPosElements = strsActingParams[i].Split(';');
                    // Each part goes through int.Parse, so a non-numeric part throws
                    // FormatException. A point with fewer than three parts throws
                    // IndexOutOfRangeException. The values are then widened to long.
                    long x = int.Parse(strPosElements[0]);
                    long y = int.Parse(strPosElements[1]);
                    long z = int.Parse(strPosElements[2]);
                    actingParamsPos.Add(new LSVector(x,y,z));
                }
            }
            driverAnim = tbl.m_strDriverAnim;
        }


        public override void PreLoad(IPreLoad preLoad, eUseEnvir envir = eUseEnvir.none, MatchType matchType = MatchType.MTP_None, bool IsWatchEntity = false, bool IsUIEntity = false, int colorSeq = 0)
        {
            // The base call always receives false and 0 for the UI flag and the color sequence,
            // whatever the caller passes.
            base.PreLoad(preLoad, envir, matchType, IsWatchEntity, false, 0);
            // Only the battle environment adds the vehicle model, named by GetModelName, to the
            // preload set.
            if (envir == eUseEnvir.battle)
            {
                preLoad.AddProLoadLSModel(GetModelName());
            }
        }

        /// <summary>
        /// Returns modelName as filled by Set or Deserialize, which is null if neither has run.
        /// </summary>
        public override string GetModelName()
        {
            return modelName;
        }
    }
}
