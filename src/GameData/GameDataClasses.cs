/*
 * Holds plain data records for effects, AI behaviour, skills, drops, rage and armour levels, and
 * items. Most records can copy another instance of their own type through Overwrite, which skips
 * all copying when HasOverwrite reports true for the target and ends by calling Overwrite_Custom.
 * The DataStructure subclasses also write and read themselves with BinaryWriter and BinaryReader:
 * the base part goes first, then the fields in a fixed order, and Deserialize_End runs last.
 * Nested objects that may be null carry a leading bool presence flag, and a dictionary carries a
 * count where -1 stands for null. A few records also build themselves from delimited strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using GFramework;
using static GameData.XplCommon;
using System.Linq.Expressions;



namespace GameData
{
    /// <summary>
    /// Fade settings whose fields are all serialized; intervalTime is a nested FrameCast that may
    /// be null.
    /// </summary>
    public class FadeParam : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public FrameCast intervalTime = FrameCast.Empty;
        [PartialSectionAttribute("Serialize")]
        public int times;
        [PartialSectionAttribute("Serialize")]
        public bool m_bTime = false;
        [PartialSectionAttribute("Serialize")]
        public bool bRender = false;
        [PartialSectionAttribute("Serialize")]
        public int fLatTime = 0;
        [PartialSectionAttribute("Serialize")]
        public int nLastTimes = 0;

        /// <summary>
        /// Copies every field from other into this instance. intervalTime is copied into the
        /// existing FrameCast object when there is one, so other never ends up sharing its
        /// FrameCast with this instance. A null source sets the field to null.
        /// </summary>
        public virtual void Overwrite(GameData.FadeParam other)
        {
            if (DataStructure.HasOverwrite(this)) return;
            // Mirrors null from the source; otherwise a FrameCast is created only if this side is
            // null, then filled from the source.
            if (other.intervalTime == null)
            {
                intervalTime = null;
            }
            else
            {
                if (intervalTime == null) intervalTime = new FrameCast();
                intervalTime.Overwrite(other.intervalTime);
            }
            times = other.times;
            m_bTime = other.m_bTime;
            bRender = other.bRender;
            fLatTime = other.fLatTime;
            nLastTimes = other.nLastTimes;
            Overwrite_Custom(other);
        }
        /// <summary>
        /// Writes the fields in the same order that Deserialize reads them; changing one side
        /// without the other shifts every later field in the stream.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // A bool presence flag comes before the nested FrameCast so the reader knows whether
            // its bytes follow.
            if (intervalTime != null)
            {
                bw.Write(true);
                intervalTime.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            bw.Write(times);
            bw.Write(m_bTime);
            bw.Write(bRender);
            bw.Write(fLatTime);
            bw.Write(nLastTimes);
        }
        /// <summary>
        /// Reads back what Serialize wrote, starting with the base class part so the stream
        /// position lines up.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            // When the presence flag is false, intervalTime is not touched and keeps whatever
            // value it held before this call.
            if (br.ReadBoolean())
            {
                intervalTime = new FrameCast();
                intervalTime.Deserialize(br);
            }
            times = br.ReadInt32();
            m_bTime = br.ReadBoolean();
            bRender = br.ReadBoolean();
            fLatTime = br.ReadInt32();
            nLastTimes = br.ReadInt32();
            // Deserialize_End runs only after every field has been read.
            Deserialize_End();
        }

    }

    /// <summary>
    /// Camera shake settings. The X, Y and Z intensities are stored in private backing fields
    /// behind properties that cap them.
    /// </summary>
    public class CameraShake : DataStructure
    {
        public CameraShake()
        {
            return;
        }
        /// <summary>
        /// Copies the settings of an ActCameraShake. The intensities go straight into the backing
        /// fields, so the 0.5 cap in the property setters is not applied here.
        /// </summary>
        public CameraShake(ActCameraShake shake)
        {
            bShake = shake.m_bShake;
            fDelayShakeTime = shake.m_fDelayShakeTime;
            fDuration = shake.m_fDuration;
            fDebilityDuration = shake.m_fDebilityDuration;//处于减弱时间
            fFrequency = shake.m_fFrequency;
            _fIntensityX = shake.m_fIntensityX;
            _fIntensityY = shake.m_fIntensityY;
            _fIntensityZ = shake.m_fIntensityZ;
        }

        [PartialSectionAttribute("Serialize")]
        public bool bShake = false;
        [PartialSectionAttribute("Serialize")]
        public float fDuration = 0.0f;
        [PartialSectionAttribute("Serialize")]
        public float fDebilityDuration = 0.0f;//处于减弱时间
        [PartialSectionAttribute("Serialize")]
        public float fFrequency = 0.0f;
        [PartialSectionAttribute("Serialize")]
        private float _fIntensityX = 0.0f;
        [PartialSectionAttribute("Serialize")]
        private float _fIntensityY = 0.0f;
        [PartialSectionAttribute("Serialize")]
        private float _fIntensityZ = 0.0f;
        /// <summary>
        /// The setter caps only the upper end: 0.8 is stored as 0.5, while -2 is stored unchanged.
        /// The Y and Z properties below behave the same way.
        /// </summary>
        public float fIntensityX
        {
            get
            {
                return _fIntensityX;
            }
            set
            {
                _fIntensityX = value;
                if (_fIntensityX > 0.5f)
                    _fIntensityX = 0.5f;
            }
        }
        public float fIntensityY
        {
            get
            {
                return _fIntensityY;
            }
            set
            {
                _fIntensityY = value;

                if (_fIntensityY > 0.5f)
                    _fIntensityY = 0.5f;
            }
        }
        public float fIntensityZ
        {
            get
            {
                return _fIntensityZ;
            }
            set
            {
                _fIntensityZ = value;
                if (_fIntensityZ > 0.5f)
                    _fIntensityZ = 0.5f;
            }
        }

        [PartialSectionAttribute("Serialize")]
        public float fDelayShakeTime = 0.0f;

        /// <summary>
        /// Copies every setting, including the raw backing fields, so intensities above 0.5 in
        /// other are copied without being capped.
        /// </summary>
        public virtual void Overwrite(GameData.CameraShake other)
        {
            if (DataStructure.HasOverwrite(this)) return;
            bShake = other.bShake;
            fDuration = other.fDuration;
            fDebilityDuration = other.fDebilityDuration;
            fFrequency = other.fFrequency;
            _fIntensityX = other._fIntensityX;
            _fIntensityY = other._fIntensityY;
            _fIntensityZ = other._fIntensityZ;
            fDelayShakeTime = other.fDelayShakeTime;
            Overwrite_Custom(other);
        }
        /// <summary>
        /// Writes the fields in a fixed order: fDelayShakeTime comes last even though it is
        /// declared after the intensity properties. Deserialize must read in this same order.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(bShake);
            bw.Write(fDuration);
            bw.Write(fDebilityDuration);
            bw.Write(fFrequency);
            bw.Write(_fIntensityX);
            bw.Write(_fIntensityY);
            bw.Write(_fIntensityZ);
            bw.Write(fDelayShakeTime);
        }
        /// <summary>
        /// Reads the values back into the backing fields directly, bypassing the setter cap.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            bShake = br.ReadBoolean();
            fDuration = br.ReadSingle();
            fDebilityDuration = br.ReadSingle();
            fFrequency = br.ReadSingle();
            _fIntensityX = br.ReadSingle();
            _fIntensityY = br.ReadSingle();
            _fIntensityZ = br.ReadSingle();
            fDelayShakeTime = br.ReadSingle();
            Deserialize_End();
        }

    }

    /// <summary>
    /// Blur effect settings. A new instance starts with mType 1 and fBlurLevel 1.0; the other
    /// fields start at zero or false.
    /// </summary>
    public class BlurEffect : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public bool bHasEffect = false;
        [PartialSectionAttribute("Serialize")]
        public int mType = 1;
        [PartialSectionAttribute("Serialize")]
        public float fBlurLevel = 1.0f;
        [PartialSectionAttribute("Serialize")]
        public float fBufferRadius = 0.0f;
        [PartialSectionAttribute("Serialize")]
        public float fDuration = 0.0f;
        public BlurEffect()
        {
            return;
        }
        /// <summary>
        /// Copies the five matching m_ fields of an AttackBlurEffect.
        /// </summary>
        public BlurEffect(AttackBlurEffect attackBlurEffect)
        {
            bHasEffect = attackBlurEffect.m_bHasEffect;
            mType = attackBlurEffect.m_nType;
            fBlurLevel = attackBlurEffect.m_fBlurLevel;
            fBufferRadius = attackBlurEffect.m_fBufferRadius;
            fDuration = attackBlurEffect.m_fDuration;
        }

        public virtual void Overwrite(GameData.BlurEffect other)
        {
            if (DataStructure.HasOverwrite(this)) return;
            bHasEffect = other.bHasEffect;
            mType = other.mType;
            fBlurLevel = other.fBlurLevel;
            fBufferRadius = other.fBufferRadius;
            fDuration = other.fDuration;
            Overwrite_Custom(other);
        }
        /// <summary>
        /// The write order here (bool, int, then three floats) must match the read order in
        /// Deserialize.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(bHasEffect);
            bw.Write(mType);
            bw.Write(fBlurLevel);
            bw.Write(fBufferRadius);
            bw.Write(fDuration);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
		    bHasEffect = br.ReadBoolean();
		    mType = br.ReadInt32();
		    fBlurLevel = br.ReadSingle();
		    fBufferRadius = br.ReadSingle();
		    fDuration = br.ReadSingle();
            Deserialize_End();
        }

    }


    /// <summary>
    /// Pairs a skill id with a probability. It takes part only in Overwrite and Copy, not in binary
    /// serialization, and checks OverwriteManager instead of DataStructure.
    /// </summary>
    public class BehaviorActionData : GFramework.ISnapshotData
    {
        public int skillid;
        public int Probability;

        public virtual void Overwrite(GameData.BehaviorActionData other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            skillid = other.skillid;
            Probability = other.Probability;
            Overwrite_Custom(other);
        }
        /// <summary>
        /// MemberwiseClone makes a shallow copy. Both fields are ints, so the copy is fully
        /// independent of the original.
        /// </summary>
        public GameData.BehaviorActionData Copy()
        {
            return (GameData.BehaviorActionData)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// A special behaviour: a list of trigger data, a number, and a list of candidate actions. The
    /// constructor starts both lists empty rather than null.
    /// </summary>
    public class SpecialBehaviorData : GFramework.ISnapshotData
    {
        public System.Collections.Generic.List<GameData.ActionTriggerData> triggerDatas;
        public int fProp;
        public System.Collections.Generic.List<GameData.BehaviorActionData> actions;

        public SpecialBehaviorData()
        {
            triggerDatas = new List<GameData.ActionTriggerData>();
            actions = new List<GameData.BehaviorActionData>();
            fProp = 0;
        }

        /// <summary>
        /// The lists are filled through the Overwrite extension on an existing list, and a list is
        /// created only when this side has none. A null list in other makes the matching list here
        /// null.
        /// </summary>
        public virtual void Overwrite(GameData.SpecialBehaviorData other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            if (other.triggerDatas == null)
            {
                triggerDatas = null;
            }
            else
            {
                if (triggerDatas == null) triggerDatas = new List<ActionTriggerData>();
                triggerDatas.Overwrite(other.triggerDatas);
            }
            fProp = other.fProp;
            if (other.actions == null)
            {
                actions = null;
            }
            else
            {
                if (actions == null) actions = new List<GameData.BehaviorActionData>();
                actions.Overwrite(other.actions);
            }
            Overwrite_Custom(other);
        }
    }

    /// <summary>
    /// Trigger data made of an event id, an int enter flag, and a target position.
    /// </summary>
    public class EntityTriggerData : GFramework.ISnapshotData
    {
        public int EventId;
        public int isEnterTrigger;
        public LVector3 targetPosition;

        public virtual void Overwrite(GameData.EntityTriggerData other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            EventId = other.EventId;
            isEnterTrigger = other.isEnterTrigger;
            // The result of targetPosition.Overwrite is assigned back to the field, so the field
            // ends up holding whatever that call returns.
            targetPosition = targetPosition.Overwrite(other.targetPosition);
            Overwrite_Custom(other);
        }
    }

    /// <summary>
    /// Event id and skill sort for a skill-finished trigger; it supports Overwrite only.
    /// </summary>
    public class SkillFinishTriggerData : GFramework.ISnapshotData
    {
        public int nEventID;
        public int nSkillSort;

        public virtual void Overwrite(GameData.SkillFinishTriggerData other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            nEventID = other.nEventID;
            nSkillSort = other.nSkillSort;
            Overwrite_Custom(other);
        }
    }

    /// <summary>
    /// A battle action parameter that adds an ability define, a skill id, a damage name index, and
    /// two int parameters on top of BattleActionParam.
    /// </summary>
    public class SkillAbilityActionParam : BattleActionParam
    {
        [PartialSectionAttribute("Serialize")]
        public LSDamageAbilityDefine abilityDefine;

        [PartialSectionAttribute("Serialize")]
        public int skillId;

        /// <summary>
        ///伤害的名字索引，例如“士兵近战1” 
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public string damageIndex;
        //部队或战船突破之星
        [PartialSectionAttribute("Serialize")]
        public int param1;
        [PartialSectionAttribute("Serialize")]
        public int param2;

        /// <summary>
        /// The fields of this class are copied only when other really is a SkillAbilityActionParam.
        /// base.Overwrite runs in either case, so a plain BattleActionParam still updates the base
        /// fields.
        /// </summary>
        public override void Overwrite(BattleActionParam other)
        {
            if (DataStructure.HasOverwrite(this)) return;
            if (other is SkillAbilityActionParam)
            {
                GameData.SkillAbilityActionParam c = other as GameData.SkillAbilityActionParam;
                abilityDefine = c.abilityDefine;
                skillId = c.skillId;
                damageIndex = c.damageIndex;
                param1 = c.param1;
                param2 = c.param2;
            }
            base.Overwrite(other);
            Overwrite_Custom(other);
        }
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // The enum is written as its int value, and Deserialize casts the int back.
            bw.Write((int)abilityDefine);
            bw.Write(skillId);
            // damageIndex goes through DataUtil rather than BinaryWriter.Write, so it has to be
            // read back with DataUtil.ReadString.
            DataUtil.Write(bw, damageIndex);
            bw.Write(param1);
            bw.Write(param2);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            abilityDefine = (LSDamageAbilityDefine)br.ReadInt32();
            skillId = br.ReadInt32();
            damageIndex = DataUtil.ReadString(br);
            param1 = br.ReadInt32();
            param2 = br.ReadInt32();
            Deserialize_End();
        }

        //兵种/ 技能Id / 伤害名字/ 参数1 / 参数2
        public override void Parse(string str)
        {
            // Each comma field is optional, and fields beyond the end of the string are left
            // unchanged. For example, "3,2,1001,hitA,4" sets actionType 3, abilityDefine 2,
            // skillId 1001, damageIndex "hitA" and param1 4, and leaves param2 as it was.
            // int.Parse throws on text that is not a number, including the empty string that Split
            // returns for "".
            var splits = str.Split(',');
            if (splits.Length > 0)
            {
                actionType = (LSBattleActionDefine)int.Parse(splits[0]);
            }

            if (splits.Length > 1)
            {
                abilityDefine = (LSDamageAbilityDefine)int.Parse(splits[1]);
            }

            if (splits.Length > 2)
            {
                skillId = int.Parse(splits[2]);
            }

            if (splits.Length > 3)
            {
                damageIndex = splits[3];
            }

            if (splits.Length > 4)
            {
                param1 = int.Parse(splits[4]);
            }

            if (splits.Length > 5)
            {
                param2 = int.Parse(splits[5]);
            }
        }
    }

    /// <summary>
    /// Maps a skill id to the skill it jumps to; it supports Overwrite only.
    /// </summary>
    public class JumpToSkillDefine : GFramework.ISnapshotData
    {
        public int nSkill;
        public int nJumpSkill;

        public virtual void Overwrite(GameData.JumpToSkillDefine other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            nSkill = other.nSkill;
            nJumpSkill = other.nJumpSkill;
            Overwrite_Custom(other);
        }
    }

    /// <summary>
    /// A time point paired with a list of skill ids. The constructor starts with FrameCast.Empty
    /// and an empty list.
    /// </summary>
    public class BehaviorTimeSkillData : GFramework.ISnapshotData
    {
        public FrameCast fTimePoint;
        public List<int> probSkillList;

        public BehaviorTimeSkillData()
        {
            probSkillList = new List<int>();
            fTimePoint = FrameCast.Empty;
        }

        /// <summary>
        /// Uses the same null-mirroring copy as the other records: a null member in other becomes
        /// null here, and otherwise existing objects are reused and filled in.
        /// </summary>
        public virtual void Overwrite(GameData.BehaviorTimeSkillData other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            if (other.fTimePoint == null)
            {
                fTimePoint = null;
            }
            else
            {
                if (fTimePoint == null) fTimePoint = new FrameCast();
                fTimePoint.Overwrite(other.fTimePoint);
            }
            if (other.probSkillList == null)
            {
                probSkillList = null;
            }
            else
            {
                if (probSkillList == null) probSkillList = new List<int>();
                probSkillList.Overwrite(other.probSkillList);
            }
            Overwrite_Custom(other);
        }
    }

    /// <summary>
    /// Drop configuration for a unit: stage key and value, times, count range, a position range,
    /// how many have dropped so far, an id-to-count item dictionary, and a probability.
    /// </summary>
    public class BuddyDropUnit : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public int unitId;
        [PartialSectionAttribute("Serialize")]
        public int stageKey;
        [PartialSectionAttribute("Serialize")]
        public int stageValue;
        [PartialSectionAttribute("Serialize")]
        public int times;
        [PartialSectionAttribute("Serialize")]
        public int countMin;
        [PartialSectionAttribute("Serialize")]
        public int countMax;
        [PartialSectionAttribute("Serialize")]
        public LSVector rangeMin;
        [PartialSectionAttribute("Serialize")]
        public LSVector rangeMax;
        [PartialSectionAttribute("Serialize")]
        public int dropedCount;
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, int> dropItems;
        [PartialSectionAttribute("Serialize")]
        public int probability;

        public virtual void Overwrite(BuddyDropUnit other)
        {
            if (DataStructure.HasOverwrite(this)) return;
            unitId = other.unitId;
            stageKey = other.stageKey;
            stageValue = other.stageValue;
            times = other.times;
            countMin = other.countMin;
            countMax = other.countMax;
            // The LSVector results are assigned back because the field takes whatever
            // rangeMin.Overwrite returns.
            rangeMin = rangeMin.Overwrite(other.rangeMin);
            rangeMax = rangeMax.Overwrite(other.rangeMax);
            dropedCount = other.dropedCount;
            if (other.dropItems == null)
            {
                dropItems = null;
            }
            else
            {
                // The dictionary is filled through the Overwrite extension on an existing
                // dictionary, and a new one is created only when this side has none.
                if (dropItems == null) dropItems = new Dictionary<int, int>();
                dropItems.Overwrite(other.dropItems);
            }
            probability = other.probability;
            Overwrite_Custom(other);
        }
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(unitId);
            bw.Write(stageKey);
            bw.Write(stageValue);
            bw.Write(times);
            bw.Write(countMin);
            bw.Write(countMax);
            // The vectors are written through DataUtil and must be read back with
            // DataUtil.ReadLSVector, in the same position in the stream.
            DataUtil.Write(bw, rangeMin);
            DataUtil.Write(bw, rangeMax);
            bw.Write(dropedCount);
            // The dictionary is written as a count followed by key/value int pairs. A count of -1
            // marks null, so an empty dictionary (count 0) still reads back as empty rather than
            // null.
            if (dropItems != null)
            {
                bw.Write(dropItems.Count);
                foreach (var i in dropItems)
                {
                    bw.Write(i.Key);
                    bw.Write(i.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            bw.Write(probability);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            unitId = br.ReadInt32();
            stageKey = br.ReadInt32();
            stageValue = br.ReadInt32();
            times = br.ReadInt32();
            countMin = br.ReadInt32();
            countMax = br.ReadInt32();
            rangeMin = DataUtil.ReadLSVector(br);
            rangeMax = DataUtil.ReadLSVector(br);
            dropedCount = br.ReadInt32();
            // A count of -1 leaves dropItems untouched. Any other count is used as the capacity
            // and as the number of pairs to read.
            int count = br.ReadInt32();
            if (count != -1)
            {
                dropItems = new Dictionary<int, int>(count);
                for (int i=0;i<count;++i)
                {
                    int key = br.ReadInt32();
                    int value = br.ReadInt32();
                    // Dictionary.Add throws if the stream holds the same key twice.
                    dropItems.Add(key,value);
                }
            }
            probability = br.ReadInt32();
            Deserialize_End();
        }
    }

    /// <summary>
    /// Two int values, fPreValue and fAccValue; both are copied and serialized in declaration
    /// order.
    /// </summary>
    public class stAccSwopPro : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public int fPreValue;
        [PartialSectionAttribute("Serialize")]
        public int fAccValue;

        public virtual void Overwrite(stAccSwopPro other)
        {
            if (DataStructure.HasOverwrite(this)) return;
            fPreValue = other.fPreValue;
            fAccValue = other.fAccValue;
            Overwrite_Custom(other);
        }
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(fPreValue);
            bw.Write(fAccValue);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            fPreValue = br.ReadInt32();
            fAccValue = br.ReadInt32();
            Deserialize_End();
        }
    }

    /// <summary>
    /// A combo of skill ids with a probability and a cooldown. nCurIndex is a cursor that moves
    /// through comboList.
    /// </summary>
    public class BTBehaviorComboData : GFramework.ISnapshotData
    {
        public int Probability;
        public System.Collections.Generic.List<int> comboList;
        public int Cd;
        public int nCurIndex = 0;

        /// <summary>
        /// The combo list starts empty and the cursor starts at 0.
        /// </summary>
        public BTBehaviorComboData()
        {
            comboList = new List<int>();
            nCurIndex = 0;
        }

        public virtual void Overwrite(GameData.BTBehaviorComboData other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            Probability = other.Probability;
            if (other.comboList == null)
            {
                comboList = null;
            }
            else
            {
                if (comboList == null) comboList = new List<int>();
                comboList.Overwrite(other.comboList);
            }
            Cd = other.Cd;
            // The cursor is copied as well, so the copy continues the combo at the same point as
            // the source.
            nCurIndex = other.nCurIndex;
            Overwrite_Custom(other);
        }

        /// <summary>
        /// Moves the cursor back to 0 so the next GetCurComboSkillID call reads comboList[1].
        /// </summary>
        public void Reset()
        {
            nCurIndex = 0;
        }

        /// <summary>
        /// Advances the cursor first and then reads at the new position, so entry 0 is not returned
        /// after Reset. With comboList [10,20,30], successive calls return 20, 30, and then
        /// SKL_INVALID once the cursor reaches 3. The cursor keeps growing on later calls, and each
        /// of them also returns SKL_INVALID.
        /// </summary>
        public int GetCurComboSkillID()
        {
            int nComboID = GlobleDefine.SKL_INVALID;

            nCurIndex++;
            if (nCurIndex > 0 && nCurIndex < comboList.Count)
            {
                nComboID = comboList[nCurIndex];

            }

            return nComboID;

        }

    }

    /// <summary>
    /// A condition made of a trigger type, a threshold parameter, a comparison flag, and the list
    /// of events it fires.
    /// </summary>
    public class ConditionEventData : GFramework.ISnapshotData
    {
        public GameData.ActionTriggerType nTriType;
        public int fParam;
        public bool bIsMoreThen;
        public System.Collections.Generic.List<GameData.ConditionTriggerEvent> actions;

        public virtual void Overwrite(GameData.ConditionEventData other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            nTriType = other.nTriType;
            fParam = other.fParam;
            bIsMoreThen = other.bIsMoreThen;
            // A null action list in other makes the list here null; otherwise the existing list is
            // reused and filled.
            if (other.actions == null)
            {
                actions = null;
            }
            else
            {
                if (actions == null) actions = new List<GameData.ConditionTriggerEvent>();
                actions.Overwrite(other.actions);
            }
            Overwrite_Custom(other);
        }
    }

    /// <summary>
    /// A skill id paired with a time value for an AI timeline; it supports Overwrite only.
    /// </summary>
    public class AITimelineSkillData : GFramework.ISnapshotData
    {
        public int skillId;
        public int time;

        public virtual void Overwrite(GameData.AITimelineSkillData other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            skillId = other.skillId;
            time = other.time;
            Overwrite_Custom(other);
        }
    }

    /// <summary>
    /// Per-level rage settings: accumulation amounts from combos, hits, time and other sources, the
    /// cap, the two speed ratios (both start at 1000), and two FrameCast durations that may be
    /// null.
    /// </summary>
    public class BerserkLevelData : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public int UpdateCount = 0;//总更新次数
        [PartialSectionAttribute("Serialize")]
        public FrameCast KeepTime = FrameCast.Empty;//暴走时间
        [PartialSectionAttribute("Serialize")]
        public int ComboAccumulate = 0;//连击增加怒气
        [PartialSectionAttribute("Serialize")]
        public int HitAccumulate = 0;//受击增加怒气
        [PartialSectionAttribute("Serialize")]
        public int SpecialAccumulate = 0;
        [PartialSectionAttribute("Serialize")]
        public int TimeAccumulate = 0;//时间增加怒气
        [PartialSectionAttribute("Serialize")]
        public int MoveSpeedRatio = 1000;//移动速度系数
        [PartialSectionAttribute("Serialize")]
        public int ActionSpeedRatio = 1000;//动作速度系数
        [PartialSectionAttribute("Serialize")]
        public int UpperLimit = 0; //怒气上限
        [PartialSectionAttribute("Serialize")]
        public int AccumulateAfterComboCount = 0;//连击次数增加怒气
        [PartialSectionAttribute("Serialize")]
        public int AccumulateByHitExceed = 0; //累计受击次数超过n后增加怒气
        [PartialSectionAttribute("Serialize")]
        public FrameCast AccumulateByLastTime = FrameCast.Empty; //n秒内受击增加怒气
        [PartialSectionAttribute("Serialize")]
        public int AbilityID = 0;//途中增加AbilityID


        /// <summary>
        /// Both FrameCast members follow the null-mirroring rule: null in other becomes null here,
        /// and otherwise the existing object is reused and filled.
        /// </summary>
        public virtual void Overwrite(BerserkLevelData other)
        {
            if (DataStructure.HasOverwrite(this)) return;
            UpdateCount = other.UpdateCount;
            if (other.KeepTime == null)
            {
                KeepTime = null;
            }
            else
            {
                if (KeepTime == null) KeepTime = new FrameCast();
                KeepTime.Overwrite(other.KeepTime);
            }
            ComboAccumulate = other.ComboAccumulate;
            HitAccumulate = other.HitAccumulate;
            SpecialAccumulate = other.SpecialAccumulate;
            TimeAccumulate = other.TimeAccumulate;
            MoveSpeedRatio = other.MoveSpeedRatio;
            ActionSpeedRatio = other.ActionSpeedRatio;
            UpperLimit = other.UpperLimit;
            AccumulateAfterComboCount = other.AccumulateAfterComboCount;
            AccumulateByHitExceed = other.AccumulateByHitExceed;
            if (other.AccumulateByLastTime == null)
            {
                AccumulateByLastTime = null;
            }
            else
            {
                if (AccumulateByLastTime == null) AccumulateByLastTime = new FrameCast();
                AccumulateByLastTime.Overwrite(other.AccumulateByLastTime);
            }
            AbilityID = other.AbilityID;
            Overwrite_Custom(other);
        }
        /// <summary>
        /// Each FrameCast is written behind its own presence flag, so the stream holds two
        /// independent flags at fixed positions between the int fields.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(UpdateCount);
            if (KeepTime != null)
            {
                bw.Write(true);
                KeepTime.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            bw.Write(ComboAccumulate);
            bw.Write(HitAccumulate);
            bw.Write(SpecialAccumulate);
            bw.Write(TimeAccumulate);
            bw.Write(MoveSpeedRatio);
            bw.Write(ActionSpeedRatio);
            bw.Write(UpperLimit);
            bw.Write(AccumulateAfterComboCount);
            bw.Write(AccumulateByHitExceed);
            if (AccumulateByLastTime != null)
            {
                bw.Write(true);
                AccumulateByLastTime.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            bw.Write(AbilityID);
        }
        /// <summary>
        /// A false flag leaves the matching FrameCast unchanged; it is not set to null.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            UpdateCount = br.ReadInt32();
            if (br.ReadBoolean())
            {
                KeepTime = new FrameCast();
                KeepTime.Deserialize(br);
            }
            ComboAccumulate = br.ReadInt32();
            HitAccumulate = br.ReadInt32();
            SpecialAccumulate = br.ReadInt32();
            TimeAccumulate = br.ReadInt32();
            MoveSpeedRatio = br.ReadInt32();
            ActionSpeedRatio = br.ReadInt32();
            UpperLimit = br.ReadInt32();
            AccumulateAfterComboCount = br.ReadInt32();
            AccumulateByHitExceed = br.ReadInt32();
            if (br.ReadBoolean())
            {
                AccumulateByLastTime = new FrameCast();
                AccumulateByLastTime.Deserialize(br);
            }
            AbilityID = br.ReadInt32();
            Deserialize_End();
        }
    }

    /// <summary>
    /// Armour value paired with a FrameCast weak time that may be null.
    /// </summary>
    public class ArmorLevelData : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public int Armor = 0;
        [PartialSectionAttribute("Serialize")]
        public FrameCast WeakTime = FrameCast.Empty;
        
        public virtual void Overwrite(ArmorLevelData other)
        {
            if (DataStructure.HasOverwrite(this)) return;
            Armor = other.Armor;
            if (other.WeakTime == null)
            {
                WeakTime = null;
            }
            else
            {
                if (WeakTime == null) WeakTime = new FrameCast();
                WeakTime.Overwrite(other.WeakTime);
            }
            Overwrite_Custom(other);
        }
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(Armor);
            // The presence flag comes before the FrameCast bytes, so Deserialize knows whether to
            // read them.
            if (WeakTime != null)
            {
                bw.Write(true);
                WeakTime.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            Armor = br.ReadInt32();
            if (br.ReadBoolean())
            {
                WeakTime = new FrameCast();
                WeakTime.Deserialize(br);
            }
            Deserialize_End();
        }
    }

    /// <summary>
    /// An item id and count. isSpecial has no Serialize attribute and is not written to the stream;
    /// only Overwrite carries it.
    /// </summary>
    public class ItemDataClass : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public int id;
        [PartialSectionAttribute("Serialize")]
        public int count;
        public bool isSpecial = false;

        public ItemDataClass() { }
        public ItemDataClass(int _id, int _count)
        {
            this.id = _id;
            this.count = _count;
            isSpecial = false;
        }

        public void SetSpecial(bool spe)
        {
            isSpecial = spe;
        }

        /// <summary>
        /// Expects "id;count". For example, "1001;5" gives id 1001 and count 5. Any string that
        /// does not split into exactly two parts gives 0 and 0, and a part that fails TryParse is
        /// left at 0.
        /// </summary>
        public ItemDataClass(string str)
        {
            var id = 0;
            var cnt = 0;
            isSpecial = false;
            var parts = str.Split(';');
            if (parts.Length == 2)
            {
                int.TryParse(parts[0], out id);
                int.TryParse(parts[1], out cnt);
            }
            this.id = id;
            this.count = cnt;
        }

        /// <summary>
        /// Splits on '|' and parses each piece with the string constructor. For example,
        /// "1001;5|2002;1" gives two items, while an empty string gives one item with id 0 and
        /// count 0.
        /// </summary>
        public static List<ItemDataClass> ParseReward(string str)
        {
            List<ItemDataClass> itemList = new List<ItemDataClass>();
            var items = str.Split('|');
            for (int i = 0; i < items.Length; ++i)
            {
                itemList.Add(new ItemDataClass(items[i]));
            }
            return itemList;
        }
        public virtual void Overwrite(ItemDataClass other)
        {
            if (DataStructure.HasOverwrite(this)) return;
            id = other.id;
            count = other.count;
            isSpecial = other.isSpecial;
            Overwrite_Custom(other);
        }
        /// <summary>
        /// isSpecial is left out, so after a round trip it reads as false.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(id);
            bw.Write(count);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            id = br.ReadInt32();
            count = br.ReadInt32();
            Deserialize_End();
        }
    }

    /// <summary>
    /// A mid-action sound entry: a byte index, a sound id string, and an auto flag.
    /// </summary>
    public class SActMidSound : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public byte index;//索引
        [PartialSectionAttribute("Serialize")]
        public string soundId;//音效ID
        [PartialSectionAttribute("Serialize")]
        public bool bAuto;
        public virtual void Overwrite(SActMidSound other)
        {
            if (DataStructure.HasOverwrite(this)) return;
            index = other.index;
            soundId = other.soundId;
            bAuto = other.bAuto;
            Overwrite_Custom(other);
        }
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // index is written as a single byte, and soundId goes through DataUtil, matching the
            // ReadByte and DataUtil.ReadString calls in Deserialize.
            bw.Write(index);
            DataUtil.Write(bw, soundId);
            bw.Write(bAuto);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            index = br.ReadByte();
            soundId = DataUtil.ReadString(br);
            bAuto = br.ReadBoolean();
            Deserialize_End();
        }
        /// <summary>
        /// Builds a new instance on every access, with index 0, an empty soundId and bAuto false,
        /// so callers can change the result without affecting one another.
        /// </summary>
        public static SActMidSound Clear
        {
            get
            {
                SActMidSound clear = new SActMidSound();
                clear.index = 0;
                clear.soundId = "";
                clear.bAuto = false;
                return clear;
            }
        }
    }
}
