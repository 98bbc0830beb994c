/*
 * Describes a pit or trap entity template: model and collision names, jump speeds, a trigger key,
 * value and area, reset and attack timing, camp, grid footprint, a long block of level-based
 * combat stats, shield values, three optional frame timings and a collision box. Serialize and
 * Deserialize extend the EntityTplData stream by calling the base first and then handling each
 * field in one fixed order, which both methods must share. The overrides at the end hand the model
 * name, box name and collision box to code working through the base type, and queue this
 * template's assets for preloading.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    /// <summary>
    /// Every field marked Serialize is stored in the stream, but the stream order is set by
    /// Serialize and Deserialize, not by declaration order; for example, nBornIdleTime is declared
    /// before nLevel yet is written after nThrowhand.
    /// </summary>
    public class PitTplData : EntityTplData
    {
        /// <summary>
        /// 模型名称
        /// </summary>
        [PartialSection("Serialize")]
        public string strModelName;
        /// <summary>
        /// 部件名称
        /// </summary>
        [PartialSection("Serialize")]
        public string strBoxName;
        /// <summary>
        /// 视野
        /// </summary>
        [PartialSection("Serialize")]
        public int nSight;

        /// <summary>
        /// 贴图
        /// </summary>
        [PartialSection("Serialize")]
        public string strTextrueColor;
        /// <summary>
        /// SpotLight灯光对应的LightRing
        /// </summary>
        [PartialSection("Serialize")]
        public string strLightRing;
        /// <summary>
        /// 起跳速度
        /// </summary>
        [PartialSection("Serialize")]
        public double dJumpStartingSpeed;
        /// <summary>
        /// 下落速度
        /// </summary>
        [PartialSection("Serialize")]
        public double dJumpDownSpeed;
        /// <summary>
        /// 机关动作类型
        /// </summary>
        [PartialSection("Serialize")]
        public string strPitActionKind;
        /// <summary>
        /// 主控键
        /// </summary>
        [PartialSection("Serialize")]
        public int nActiveKey;
        /// <summary>
        /// 主控值
        /// </summary>
        [PartialSection("Serialize")]
        public int nActiveValue;
        /// <summary>
        /// 主控区域
        /// </summary>
        [PartialSection("Serialize")]
        public LSVector2 vecActiveSize;
        /// <summary>
        /// 重置时间
        /// </summary>
        [PartialSection("Serialize")]
        public int nAutoResetTime;
        /// <summary>
        /// 变化状态
        /// </summary>
        [PartialSection("Serialize")]
        public string strChangeStates;
        /// <summary>
        /// 被击最大次数，超过此次数就停止出现
        /// </summary>
        [PartialSection("Serialize")]
        public int nBeHitMaxCount;
        /// <summary>
        /// 是否不能被攻击
        /// </summary>
        [PartialSection("Serialize")]
        public bool bCanNotbeAttack;
        /// <summary>
        /// 攻击时长
        /// </summary>
        [PartialSection("Serialize")]
        public double dAttackDelay;
        /// <summary>
        /// 警告技能ID
        /// </summary>
        [PartialSection("Serialize")]
        public int nAttackWarningSkillID;
        /// <summary>
        /// 机关所属阵营
        /// </summary>
        [PartialSection("Serialize")]
        public int nCamp;
        /// <summary>
        /// 被击效果
        /// </summary>
        [PartialSection("Serialize")]
        public int nHitResult;
        /// <summary>
        /// 占领总格数x
        /// </summary>
        [PartialSection("Serialize")]
        public int nBlockNumX;
        /// <summary>
        /// 占领总格数y
        /// </summary>
        [PartialSection("Serialize")]
        public int nBlockNumY;
        /// <summary>
        /// 碰撞类型
        /// </summary>
        [PartialSection("Serialize")]
        public int nBody;
        
        /// <summary>
        /// Starts as FrameCast.Empty; Deserialize replaces it only when the stream's presence flag
        /// is true, and otherwise this initial value stays.
        /// </summary>
        [PartialSection("Serialize")]
        public FrameCast nBornIdleTime = FrameCast.Empty;
        
        [PartialSection("Serialize")]
        // 小怪: 等级变化后 属性变化：等级 经验 ,品质 ，战力
        // 通用属性：根据玩法数值表
        public int nLevel;
        [PartialSection("Serialize")]
        public int nExp;
        [PartialSection("Serialize")]
        public int nQuality;
        [PartialSection("Serialize")]
        public int nFight;
        [PartialSection("Serialize")]
        public int nNormalAttack;
        [PartialSection("Serialize")]
        public int nNormalDefence;
        [PartialSection("Serialize")]
        public int nBaojiLv;
        [PartialSection("Serialize")]
        public int nRenxingLv;
        [PartialSection("Serialize")]
        public int nReduceDamageLv;
        [PartialSection("Serialize")]
        public int nReduceDamageInt;
        [PartialSection("Serialize")]
        public int nBaojiHurtLV;
        [PartialSection("Serialize")]
        public int nBaojiHurtIgnoreLV;
        [PartialSection("Serialize")]
        public int nBaseSkillDamageLV;
        [PartialSection("Serialize")]
        public int nBaseSkillIgnoreLV;
        [PartialSection("Serialize")]
        public int nNormalSkillDamageLV;
        [PartialSection("Serialize")]
        public int nNormalSkillIgnoreLV;
        [PartialSection("Serialize")]
        public int nBigSkillDamageLV;
        [PartialSection("Serialize")]
        public int nBigSkillIgnoreLV;
        [PartialSection("Serialize")]
        public int nMagicIgnoreLV;
        [PartialSection("Serialize")]
        public int nDamageAddLV;
        [PartialSection("Serialize")]
        public int nDamageIgnoreLV;
        [PartialSection("Serialize")]
        public int nNullDamageLV;
        [PartialSection("Serialize")]
        public int nMetalDamageLV;
        [PartialSection("Serialize")]
        public int nWoodDamageLV;
        [PartialSection("Serialize")]
        public int nWaterDamageLV;
        [PartialSection("Serialize")]
        public int nFireDamageLV;
        [PartialSection("Serialize")]
        public int nEarthDamageLV;
        [PartialSection("Serialize")]
        public int nNullDefendLV;
        [PartialSection("Serialize")]
        public int nMetalDefendLV;
        [PartialSection("Serialize")]
        public int nWoodDefendLV;
        [PartialSection("Serialize")]
        public int nWaterDefendLV;
        [PartialSection("Serialize")]
        public int nFireDefendLV;
        [PartialSection("Serialize")]
        public int nEarthDefendLV;
        
		[PartialSection("Serialize")]
        public long lMaxLife;  //基础属性 生命值
        
        [PartialSection("Serialize")]
        public int ninitSwopcd;  //变身等待帧数
        [PartialSection("Serialize")]
        public int nSwopcd;  //变身操作cd
        [PartialSection("Serialize")]
        public int nThrowhand;
        [PartialSection("Serialize")]
        public FrameCast nDelayFrame = FrameCast.Empty;
        
		[PartialSection("Serialize")]
        public int nDeadForCommanderID;  //云端补给后面接指挥官ID
		[PartialSection("Serialize")]
        public int nRuderHitAdd;        //击破护盾值
		[PartialSection("Serialize")]
        public int nRuderNoHitRecover;  //护盾恢复时间
		[PartialSection("Serialize")]
        public FrameCast nDurationFrame = FrameCast.Empty;
		[PartialSection("Serialize")]
        public int nTwinkleID;        //受击附加技能(ID)
        /// <summary>
        /// 碰撞盒(大小)
        /// </summary>
        [PartialSection("Serialize")]
        public LSVector vecBoxSize;
        /// <summary>
        /// 碰撞盒(信号体偏移量)
        /// </summary>
        [PartialSection("Serialize")]
        public LSVector vecBoxOffset;

        /// <summary>
        /// Sets the inherited dicListSkill to an empty dictionary before any data is read into the
        /// instance.
        /// </summary>
        public PitTplData()
        {
            dicListSkill = new Dictionary<int, List<int>>();
        }

        /// <summary>
        /// Writes the base fields first, then this class's fields. A new field must be added at the
        /// same position here and in Deserialize, or every later value is read from the wrong
        /// bytes.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            DataUtil.Write(bw, strModelName);
            DataUtil.Write(bw, strBoxName);
            bw.Write(nSight);
            DataUtil.Write(bw, strTextrueColor);
            DataUtil.Write(bw, strLightRing);
            // The jump speeds, like dAttackDelay below, are doubles of eight bytes each, read back
            // with ReadDouble.
            bw.Write(dJumpStartingSpeed);
            bw.Write(dJumpDownSpeed);
            DataUtil.Write(bw, strPitActionKind);
            bw.Write(nActiveKey);
            bw.Write(nActiveValue);
            // vecActiveSize goes through a DataUtil helper and is matched by ReadLSVector2 on the
            // reading side, while the box vectors at the end use the three-component ReadLSVector.
            DataUtil.Write(bw, vecActiveSize);
            bw.Write(nAutoResetTime);
            DataUtil.Write(bw, strChangeStates);
            bw.Write(nBeHitMaxCount);
            // bCanNotbeAttack takes a single byte in the stream and is read back with ReadBoolean.
            bw.Write(bCanNotbeAttack);
            bw.Write(dAttackDelay);
            bw.Write(nAttackWarningSkillID);
            bw.Write(nCamp);
            bw.Write(nHitResult);
            bw.Write(nBlockNumX);
            bw.Write(nBlockNumY);
            bw.Write(nBody);
            // From here through nEarthDefendLV every stat is a 32-bit int written and read in the
            // same sequence; swapping two of them would raise no error but would silently exchange
            // their values.
            bw.Write(nLevel);
            bw.Write(nExp);
            bw.Write(nQuality);
            bw.Write(nFight);
            bw.Write(nNormalAttack);
            bw.Write(nNormalDefence);
            bw.Write(nBaojiLv);
            bw.Write(nRenxingLv);
            bw.Write(nReduceDamageLv);
            bw.Write(nReduceDamageInt);
            bw.Write(nBaojiHurtLV);
            bw.Write(nBaojiHurtIgnoreLV);
            bw.Write(nBaseSkillDamageLV);
            bw.Write(nBaseSkillIgnoreLV);
            bw.Write(nNormalSkillDamageLV);
            bw.Write(nNormalSkillIgnoreLV);
            bw.Write(nBigSkillDamageLV);
            bw.Write(nBigSkillIgnoreLV);
            bw.Write(nMagicIgnoreLV);
            bw.Write(nDamageAddLV);
            bw.Write(nDamageIgnoreLV);
            bw.Write(nNullDamageLV);
            bw.Write(nMetalDamageLV);
            bw.Write(nWoodDamageLV);
            bw.Write(nWaterDamageLV);
            bw.Write(nFireDamageLV);
            bw.Write(nEarthDamageLV);
            bw.Write(nNullDefendLV);
            bw.Write(nMetalDefendLV);
            bw.Write(nWoodDefendLV);
            bw.Write(nWaterDefendLV);
            bw.Write(nFireDefendLV);
            bw.Write(nEarthDefendLV);
            // lMaxLife is the only 64-bit integer here and is read back with ReadInt64; writing it
            // with any other width would shift every later field.
            bw.Write(lMaxLife);            
            bw.Write(ninitSwopcd);
            bw.Write(nSwopcd);
            bw.Write(nThrowhand);
            // Each FrameCast is preceded by a one-byte presence flag: true followed by its own
            // serialized data, or false alone when the field is null.
            if (nBornIdleTime != null)
            {
                bw.Write(true);
                nBornIdleTime.Serialize(bw);
            }
            else{
                bw.Write(false);
            }
            bw.Write(nDeadForCommanderID);
            bw.Write(nRuderHitAdd);
            bw.Write(nRuderNoHitRecover);
            // nTwinkleID is written before the delay and duration frames even though it is
            // declared after them, and Deserialize reads it at the same point.
            bw.Write(nTwinkleID);
           if (nDelayFrame != null)
            {
                bw.Write(true);
                nDelayFrame.Serialize(bw);
            }
            else{
                bw.Write(false);
            }

            if (nDurationFrame != null)
            {
                bw.Write(true);
                nDurationFrame.Serialize(bw);
            }
            else{
                bw.Write(false);
            }
            DataUtil.Write(bw, vecBoxSize);
            DataUtil.Write(bw, vecBoxOffset);
        }

        /// <summary>
        /// Mirrors Serialize field for field and type for type: strings through
        /// DataUtil.ReadString, ints with ReadInt32, doubles with ReadDouble and the bool with
        /// ReadBoolean.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            strModelName = DataUtil.ReadString(br);
            strBoxName = DataUtil.ReadString(br);
            nSight = br.ReadInt32();
            strTextrueColor = DataUtil.ReadString(br);
            strLightRing = DataUtil.ReadString(br);
            dJumpStartingSpeed = br.ReadDouble();
            dJumpDownSpeed = br.ReadDouble();
            strPitActionKind = DataUtil.ReadString(br);
            nActiveKey = br.ReadInt32();
            nActiveValue = br.ReadInt32();
            vecActiveSize = DataUtil.ReadLSVector2(br);
            nAutoResetTime = br.ReadInt32();
            strChangeStates = DataUtil.ReadString(br);
            nBeHitMaxCount = br.ReadInt32();
            bCanNotbeAttack = br.ReadBoolean();
            dAttackDelay = br.ReadDouble();
            nAttackWarningSkillID = br.ReadInt32();
            nCamp = br.ReadInt32();
            nHitResult = br.ReadInt32();
            nBlockNumX = br.ReadInt32();
            nBlockNumY = br.ReadInt32();
            nBody = br.ReadInt32();
            nLevel = br.ReadInt32();
            nExp = br.ReadInt32();
            nQuality = br.ReadInt32();
            nFight = br.ReadInt32();
            nNormalAttack = br.ReadInt32();
            nNormalDefence = br.ReadInt32();
            nBaojiLv = br.ReadInt32();
            nRenxingLv = br.ReadInt32();
            nReduceDamageLv = br.ReadInt32();
            nReduceDamageInt = br.ReadInt32();
            nBaojiHurtLV = br.ReadInt32();
            nBaojiHurtIgnoreLV = br.ReadInt32();
            nBaseSkillDamageLV = br.ReadInt32();
            nBaseSkillIgnoreLV = br.ReadInt32();
            nNormalSkillDamageLV = br.ReadInt32();
            nNormalSkillIgnoreLV = br.ReadInt32();
            nBigSkillDamageLV = br.ReadInt32();
            nBigSkillIgnoreLV = br.ReadInt32();
            nMagicIgnoreLV = br.ReadInt32();
            nDamageAddLV = br.ReadInt32();
            nDamageIgnoreLV = br.ReadInt32();
            nNullDamageLV = br.ReadInt32();
            nMetalDamageLV = br.ReadInt32();
            nWoodDamageLV = br.ReadInt32();
            nWaterDamageLV = br.ReadInt32();
            nFireDamageLV = br.ReadInt32();
            nEarthDamageLV = br.ReadInt32();
            nNullDefendLV = br.ReadInt32();
            nMetalDefendLV = br.ReadInt32();
            nWoodDefendLV = br.ReadInt32();
            nWaterDefendLV = br.ReadInt32();
            nFireDefendLV = br.ReadInt32();
            nEarthDefendLV = br.ReadInt32();
            lMaxLife = br.ReadInt64();            
            ninitSwopcd = br.ReadInt32();
            nSwopcd = br.ReadInt32();
            nThrowhand = br.ReadInt32();
            // When the flag is false, nBornIdleTime is not touched, so it keeps FrameCast.Empty on
            // a new instance or whatever it held before on a reused one.
            if (br.ReadBoolean())
            {
               nBornIdleTime = new FrameCast();
               nBornIdleTime.Deserialize(br);
            }
            nDeadForCommanderID = br.ReadInt32();
            nRuderHitAdd = br.ReadInt32();
            nRuderNoHitRecover = br.ReadInt32();
            nTwinkleID = br.ReadInt32();

            // nDelayFrame and then nDurationFrame follow the same flag pattern, and a fresh
            // FrameCast is created for each present value rather than reading into the existing
            // one.
            if (br.ReadBoolean())
            {
                nDelayFrame = new FrameCast();
                nDelayFrame.Deserialize(br);
            }

            if (br.ReadBoolean())
            {
                nDurationFrame = new FrameCast();
                nDurationFrame.Deserialize(br);
            }
            
            // The collision box size and offset are the last values in this record's stream.
            vecBoxSize = DataUtil.ReadLSVector(br);
            vecBoxOffset = DataUtil.ReadLSVector(br);

            // Runs after the last field has been read.
            Deserialize_End();
        }

        /// <summary>
        /// Returns this template's own model name, and the next override its collision part name,
        /// to code working through the base type.
        /// </summary>
        public override string GetModelName()
        {
            return strModelName;
        }

        public override string GetBoxName()
        {
            return strBoxName;
        }

        /// <summary>
        /// Queues this pit's hurt and death sounds and effects after the base preload. The base
        /// always receives false for IsUIEntity and 0 for colorSeq, whatever the caller passes,
        /// while envir, matchType and IsWatchEntity are forwarded.
        /// </summary>
        public override void PreLoad(IPreLoad preLoad, eUseEnvir envir = eUseEnvir.none, MatchType matchType = MatchType.MTP_None, bool IsWatchEntity = false, bool IsUIEntity = false, int colorSeq = 0)
        {
            base.PreLoad(preLoad, envir, matchType, IsWatchEntity, false, 0);
            preLoad.AddPreLoadAudio(this.strHurtedSoundID);
            preLoad.AddPreLoadAudio(this.strDeathSoundID);
            preLoad.AddPreLoadEffect(this.strHurtEffectID);
            preLoad.AddPreLoadEffect(this.strDeathEffID);
            // Only in the battle environment is the main model queued as well: strMainAssetID is
            // first mapped to an asset name through the resource list held by DataLayer, and that
            // name is what gets preloaded.
            if (envir == eUseEnvir.battle)
            {
                string assetName = DataLayer.Instance.resListdata.GetAssetName(this.strMainAssetID);
                preLoad.AddProLoadLSModel(assetName);
            }
        }

        /// <summary>
        /// Adds the hurt and death effect IDs after whatever the base class adds; the list is
        /// appended to, not cleared.
        /// </summary>
        public override void CheckUseEffect(List<string> listEffect)
        {
            base.CheckUseEffect(listEffect);
            listEffect.Add(strHurtEffectID);
            listEffect.Add(strDeathEffID);
        }


        /// <summary>
        /// Returns the collision box size, and the next override its offset, as stored in this
        /// template's data.
        /// </summary>
        public override LSVector GetBoxSize()
        {
            return vecBoxSize;
        }
        public override LSVector GetBoxOffSet()
        {
            return vecBoxOffset;
        }
    }
}
