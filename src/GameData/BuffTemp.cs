/*
 * Holds one buff template's configuration and moves it between three forms: a deep copy from
 * another template, a binary stream, and the text strings of a config table. Overwrite copies
 * every field from a source, reusing nested objects already present and creating them when absent.
 * Serialize and Deserialize write and read the serialized fields in one fixed order, marking
 * absent objects with a false flag and absent lists with a count of -1. The parse methods turn
 * semicolon- and bar-separated strings into attribute cubes, reduce parameters, a trigger list and
 * a condition. Two small action-parameter classes follow the same overwrite and stream pattern,
 * calling their base class first.
 */
using System.Collections.Generic;
using System;
using System.IO;

namespace GameData
{
    /// <summary>
    /// Fields marked with the Serialize section are the ones Serialize and Deserialize handle; the
    /// five unmarked fields declared after the sound names are copied by Overwrite but never
    /// written to or read from the stream.
    /// </summary>
    public class BuffTemp : DataStructure
    {
        [PartialSection("Serialize")]
        public int nBuffID = 0;
        [PartialSection("Serialize")]
        public string strBuffName = null;
        [PartialSection("Serialize")]
        public string strDes = null;
        [PartialSection("Serialize")]
        public string strLanguageName = null;
        [PartialSection("Serialize")]
        public string strLanguageDescription = null;
        [PartialSection("Serialize")]
        public string strIcon = null;
        [PartialSection("Serialize")]
        public eBuffBigType buffBigType;
        [PartialSection("Serialize")]
        public eAuraRange auraRange;

        [PartialSection("Serialize")]
        public eBuffAttachMode buffAttachMode = eBuffAttachMode.attach_mode_none;

        [PartialSection("Serialize")]
        public int nBuffType;
        [PartialSection("Serialize")]
        public int nMaxAdd;
        [PartialSection("Serialize")]
        public int nPriority;
        /// <summary>
        /// Raw trigger text read by AddBuffTriggerList: entries split by '|', each entry a type
        /// number optionally followed by ';' and one parameter.
        /// </summary>
        [PartialSection("Serialize")]
        public string strTriggerType;
        /// <summary>
        /// Raw condition text read by AddBuffCondition as 'type;param'; empty or "0" yields a plain
        /// condition.
        /// </summary>
        [PartialSection("Serialize")]
        public string strBuffCondition;
        [PartialSection("Serialize")]
        public string strShowDescription;
        [PartialSection("Serialize")]
        public int nIsFloat;
        [PartialSection("Serialize")]
        public int nShowType;
        [PartialSection("Serialize")]
        public int nShowPriority;
        /// <summary>
        /// Chance used by TestRand: 100 or more always passes, 0 or less never does, and anything
        /// between is compared against the roll the caller supplies.
        /// </summary>
        [PartialSection("Serialize")]
        public int nProbability;
        [PartialSection("Serialize")]
        public int nAuraRadius;
        [PartialSection("Serialize")]
        public int nAuraID;
        [PartialSection("Serialize")]
        public int nAuraBuffID;
        [PartialSection("Serialize")]
        public bool bAuraFollow;
        [PartialSection("Serialize")]
        public int nFollowOffsetX;
        [PartialSection("Serialize")]
        public int nFollowOffsetY;
        [PartialSection("Serialize")]
        public int nFollowOffsetZ;
        [PartialSection("Serialize")]
        public bool bAuraAutoEnd;
        [PartialSection("Serialize")]
        public int nDefaultAdd;
        [PartialSection("Serialize")]
        public int nMissileID;
        [PartialSection("Serialize")]
        public bool bActiveImmediately;
        /// <summary>
        /// The four frame values are nullable objects; each is flagged in the stream and copied
        /// through its own Overwrite rather than by reference.
        /// </summary>
        [PartialSection("Serialize")]
        public sRatioFrame rvInterCD;
        [PartialSection("Serialize")]
        public sRatioFrame rvDuration;
        [PartialSection("Serialize")]
        public sRatioFrame rvDurationAdd;
        [PartialSection("Serialize")]
        public sRatioFrame rvInterval;
        [PartialSection("Serialize")]
        public eBuffRemoveTrigger eRemoveBuffTrigger = eBuffRemoveTrigger.BuffRemoveTrriger_None;
        [PartialSection("Serialize")]
        public bool keepOnDead;
        [PartialSection("Serialize")]
        public eBuffKind ebuffKind = eBuffKind.BuffKind_None;
        [PartialSection("Serialize")]
        public eBuffLocation ebuffLocation = eBuffLocation.Location_None;
        [PartialSection("Serialize")]
        public eUseType eTypeUse = eUseType.UseInBattle;
        [PartialSection("Serialize")]
        public bool keepOnSwitchHero = true;
        [PartialSection("Serialize")]
        public System.Collections.Generic.List<BuffTrigger> listBuffTri;
        [PartialSection("Serialize")]
        public BuffReduceAddParam buffReduceAddParam = null;
        [PartialSection("Serialize")]
        public System.Collections.Generic.List<BuffEffect> listStartEff = null;
        [PartialSection("Serialize")]
        public System.Collections.Generic.List<BuffEffect> listAttachEff = null;
        [PartialSection("Serialize")]
        public System.Collections.Generic.List<BuffEffect> listBeforeEndEff = null;
        [PartialSection("Serialize")]
        public System.Collections.Generic.List<BuffEffect> listEndEff = null;
        
        /// <summary>
        /// Starts as an empty list rather than null, so a fresh template serializes a count of 0
        /// here, while the effect lists above serialize -1 until they are assigned.
        /// </summary>
        [PartialSection("Serialize")]
        public System.Collections.Generic.List<AttrCube> listAttr = new System.Collections.Generic.List<AttrCube>();

        /// <summary>
        /// Per-level increments matched to listAttr by attribute ID in the three-argument
        /// ParseAttr.
        /// </summary>
        [PartialSection("Serialize")]
        public System.Collections.Generic.List<AttrCube> listAttrAdd = new System.Collections.Generic.List<AttrCube>();

        [PartialSection("Serialize")]
        public int nBuffDamagePercentFromSkill;
        [PartialSection("Serialize")]
        public string m_strAttributeEff;
        [PartialSection("Serialize")]
        public OverLayTriggerBuff OverlayBuff;
        /// <summary>
        /// Stored polymorphically like the triggers: its runtime type name is written before its
        /// data.
        /// </summary>
        [PartialSection("Serialize")]
        public BuffCondition buffCondition;

        [PartialSection("Serialize")]
        public string startSound = null;
        [PartialSection("Serialize")]
        public string attachSound = null;
        [PartialSection("Serialize")]
        public string endSound = null;
        /// <summary>
        /// This field and the four below lack the Serialize section, so Overwrite copies them but
        /// loading from a stream does not touch them.
        /// </summary>
        public bool bAddCountInCycleTime = false;
        public bool bIconBeReplace = false;
        //Buff结束时要触发的Buff
        public int[] buffEndTriggerBuffIDArr = new int[]{};
        /// <summary>
        /// Set from the optional third part of the string given to ParseReduceAddParam.
        /// </summary>
        public bool bAutoEndWhileNoCount = false;
        public bool bAttribute = true;
        //--------------------------------------------------------------------------------
        public virtual void Overwrite(BuffTemp other)
        {
            // HasOverwrite is given this instance; when it reports true the method returns before
            // any field changes.
            if (HasOverwrite(this)) return;
            // Value fields, strings and enums are assigned directly; strings are immutable, so
            // sharing them with the source needs no copy.
            nBuffID = other.nBuffID;
            strBuffName = other.strBuffName;
            strDes = other.strDes;
            strLanguageName = other.strLanguageName;
            strLanguageDescription = other.strLanguageDescription;
            strIcon = other.strIcon;
            buffBigType = other.buffBigType;
            auraRange = other.auraRange;
            buffAttachMode = other.buffAttachMode;
            nBuffType = other.nBuffType;
            nMaxAdd = other.nMaxAdd;
            nPriority = other.nPriority;
            strTriggerType = other.strTriggerType;
            strBuffCondition = other.strBuffCondition;
            strShowDescription = other.strShowDescription;
            nIsFloat = other.nIsFloat;
            nShowType = other.nShowType;
            nShowPriority = other.nShowPriority;
            nProbability = other.nProbability;
            nAuraRadius = other.nAuraRadius;
            nAuraID = other.nAuraID;
            nAuraBuffID = other.nAuraBuffID;
            bAuraFollow = other.bAuraFollow;
            nFollowOffsetX = other.nFollowOffsetX;
            nFollowOffsetY = other.nFollowOffsetY;
            nFollowOffsetZ = other.nFollowOffsetZ;
            bAuraAutoEnd = other.bAuraAutoEnd;
            nDefaultAdd = other.nDefaultAdd;
            nMissileID = other.nMissileID;
            bActiveImmediately = other.bActiveImmediately;
            eRemoveBuffTrigger = other.eRemoveBuffTrigger;
            ebuffKind = other.ebuffKind;
            ebuffLocation = other.ebuffLocation;
            eTypeUse = other.eTypeUse;
            // Each nested object follows one rule: a null source clears the field, otherwise this
            // template's own instance is kept (or created if absent) and filled by that object's
            // Overwrite.
            if (other.rvInterCD == null)
            {
                rvInterCD = null;
            }
            else
            {
                if (rvInterCD == null) rvInterCD = new sRatioFrame();
                rvInterCD.Overwrite(other.rvInterCD);
            }

            if (other.rvDuration == null)
            {
                rvDuration = null;
            }
            else
            {
                if (rvDuration == null) rvDuration = new sRatioFrame();
                rvDuration.Overwrite(other.rvDuration);
            }

            if (other.rvDurationAdd == null)
            {
                rvDurationAdd = null;
            }
            else
            {
                if (rvDurationAdd == null) rvDurationAdd = new sRatioFrame();
                rvDurationAdd.Overwrite(other.rvDurationAdd);
            }

            if (other.rvInterval == null)
            {
                rvInterval = null;
            }
            else
            {
                if (rvInterval == null) rvInterval = new sRatioFrame();
                rvInterval.Overwrite(other.rvInterval);
            }

            keepOnDead = other.keepOnDead;
            keepOnSwitchHero = other.keepOnSwitchHero;
            if (other.buffReduceAddParam == null)
            {
                buffReduceAddParam = null;
            }
            else
            {
                if (buffReduceAddParam == null) buffReduceAddParam = new BuffReduceAddParam();
                buffReduceAddParam.Overwrite(other.buffReduceAddParam);
            }

            if (other.listBuffTri == null)
            {
                listBuffTri = null;
            }
            else
            {
                // The list Overwrite used here is an extension on List; the list instance itself
                // stays the one this template already had or just created.
                if (listBuffTri == null) listBuffTri = new List<BuffTrigger>();
                listBuffTri.Overwrite(other.listBuffTri);
            }

            if (other.listStartEff == null)
            {
                listStartEff = null;
            }
            else
            {
                if (listStartEff == null) listStartEff = new List<BuffEffect>();
                listStartEff.Overwrite(other.listStartEff);
            }

            if (other.listAttachEff == null)
            {
                listAttachEff = null;
            }
            else
            {
                if (listAttachEff == null) listAttachEff = new List<BuffEffect>();
                listAttachEff.Overwrite(other.listAttachEff);
            }

            if (other.listBeforeEndEff == null)
            {
                listBeforeEndEff = null;
            }
            else
            {
                if (listBeforeEndEff == null) listBeforeEndEff = new List<BuffEffect>();
                listBeforeEndEff.Overwrite(other.listBeforeEndEff);
            }

            if (other.listEndEff == null)
            {
                listEndEff = null;
            }
            else
            {
                if (listEndEff == null) listEndEff = new List<BuffEffect>();
                listEndEff.Overwrite(other.listEndEff);
            }

            if (other.listAttr == null)
            {
                listAttr = null;
            }
            else
            {
                if (listAttr == null) listAttr = new List<AttrCube>();
                listAttr.Overwrite(other.listAttr);
            }

            if (other.listAttrAdd == null)
            {
                listAttrAdd = null;
            }
            else
            {
                if (listAttrAdd == null) listAttrAdd = new List<AttrCube>();
                listAttrAdd.Overwrite(other.listAttrAdd);
            }

            nBuffDamagePercentFromSkill = other.nBuffDamagePercentFromSkill;
            m_strAttributeEff = other.m_strAttributeEff;
            if (other.OverlayBuff == null)
            {
                OverlayBuff = null;
            }
            else
            {
                if (OverlayBuff == null) OverlayBuff = new OverLayTriggerBuff();
                OverlayBuff.Overwrite(other.OverlayBuff);
            }

            if (other.buffCondition == null)
            {
                buffCondition = null;
            }
            else
            {
                // The condition is created with the source's runtime type, so a subclass such as
                // BuffCondition_PreBuff is rebuilt as that subclass when this template had none.
                if (buffCondition == null) buffCondition =
                                               Activator.CreateInstance(other.buffCondition.GetType()) as BuffCondition;
                buffCondition.Overwrite(other.buffCondition);
            }
            startSound = other.startSound;
            attachSound = other.attachSound;
            endSound = other.endSound;
            bAddCountInCycleTime = other.bAddCountInCycleTime;
            bIconBeReplace = other.bIconBeReplace;
            if (other.buffEndTriggerBuffIDArr == null)
            {
                buffEndTriggerBuffIDArr = null;
            }
            else
            {
                // The target array is reallocated only when missing or of a different length; a
                // 3-element source copied into a 2-element target first gets a new 3-element
                // array.
                if (buffEndTriggerBuffIDArr == null ||
                    buffEndTriggerBuffIDArr.Length != other.buffEndTriggerBuffIDArr.Length)
                    buffEndTriggerBuffIDArr = new int[other.buffEndTriggerBuffIDArr.Length];
                buffEndTriggerBuffIDArr.Overwrite(other.buffEndTriggerBuffIDArr);
            }
            bAutoEndWhileNoCount = other.bAutoEndWhileNoCount;
            bAttribute = other.bAttribute;
            // Called last, after every field is copied, so the custom hook sees the finished
            // state.
            Overwrite_Custom(other);
        }
    #region Deserialize

        /// <summary>
        /// Writes the base data first, then every Serialize-section field in declaration order;
        /// Deserialize reads the same sequence, so adding, removing or reordering a field must be
        /// done identically in both or every later field is misread.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nBuffID);
            DataUtil.Write(bw, strBuffName);
            DataUtil.Write(bw, strDes);
            DataUtil.Write(bw, strLanguageName);
            DataUtil.Write(bw, strLanguageDescription);
            DataUtil.Write(bw, strIcon);
            // Enums are written as 32-bit ints and cast back on read, so the stream depends on
            // their numeric values, not their names.
            bw.Write((int)buffBigType);
            bw.Write((int)auraRange);
            bw.Write((int)buffAttachMode);
            bw.Write(nBuffType);
            bw.Write(nMaxAdd);
            bw.Write(nPriority);
            DataUtil.Write(bw, strTriggerType);
            DataUtil.Write(bw, strBuffCondition);
            DataUtil.Write(bw, strShowDescription);
            bw.Write(nIsFloat);
            bw.Write(nShowType);
            bw.Write(nShowPriority);
            bw.Write(nProbability);
            bw.Write(nAuraRadius);
            bw.Write(nAuraID);
            bw.Write(nAuraBuffID);
            bw.Write(bAuraFollow);
            bw.Write(nFollowOffsetX);
            bw.Write(nFollowOffsetY);
            bw.Write(nFollowOffsetZ);
            bw.Write(bAuraAutoEnd);
            bw.Write(nDefaultAdd);
            bw.Write(nMissileID);
            bw.Write(bActiveImmediately);
            bw.Write((int)eRemoveBuffTrigger);
            bw.Write((int)ebuffKind);
            bw.Write((int)ebuffLocation);
            bw.Write((int)eTypeUse);
            // Nullable objects are preceded by a bool flag: true followed by the object's own
            // data, or false alone.
            if (rvInterCD != null)
            {
                bw.Write(true);
                rvInterCD.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            if (rvDuration != null)
            {
                bw.Write(true);
                rvDuration.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            if (rvDurationAdd != null)
            {
                bw.Write(true);
                rvDurationAdd.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            if (rvInterval != null)
            {
                bw.Write(true);
                rvInterval.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            bw.Write(keepOnDead);
            bw.Write(keepOnSwitchHero);
            if (buffReduceAddParam != null)
            {
                bw.Write(true);
                buffReduceAddParam.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            // Lists are written as a count, or -1 for a null list, then one presence flag per
            // element; a list [a, null] writes 2, true, a's data, false.
            if (listBuffTri != null)
            {
                bw.Write(listBuffTri.Count);
                for (int i = 0; i < listBuffTri.Count; i++)
                {
                    if (listBuffTri[i] != null)
                    {
                        bw.Write(true);
                        // The element's full type name goes before its data so Deserialize can
                        // create the matching BuffTrigger subclass.
                        DataUtil.Write(bw, listBuffTri[i].GetType().FullName);
                        listBuffTri[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }

            // Effect and attribute lists store no type name, so each element is read back as the
            // declared class itself.
            if (listStartEff != null)
            {
                bw.Write(listStartEff.Count);
                for (int i = 0; i < listStartEff.Count; i++)
                {
                    if (listStartEff[i] != null)
                    {
                        bw.Write(true);
                        listStartEff[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (listAttachEff != null)
            {
                bw.Write(listAttachEff.Count);
                for (int i = 0; i < listAttachEff.Count; i++)
                {
                    if (listAttachEff[i] != null)
                    {
                        bw.Write(true);
                        listAttachEff[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (listBeforeEndEff != null)
            {
                bw.Write(listBeforeEndEff.Count);
                for (int i = 0; i < listBeforeEndEff.Count; i++)
                {
                    if (listBeforeEndEff[i] != null)
                    {
                        bw.Write(true);
                        listBeforeEndEff[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (listEndEff != null)
            {
                bw.Write(listEndEff.Count);
                for (int i = 0; i < listEndEff.Count; i++)
                {
                    if (listEndEff[i] != null)
                    {
                        bw.Write(true);
                        listEndEff[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (listAttr != null)
            {
                bw.Write(listAttr.Count);
                for (int i = 0; i < listAttr.Count; i++)
                {
                    if (listAttr[i] != null)
                    {
                        bw.Write(true);
                        listAttr[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (listAttrAdd != null)
            {
                bw.Write(listAttrAdd.Count);
                for (int i = 0; i < listAttrAdd.Count; i++)
                {
                    if (listAttrAdd[i] != null)
                    {
                        bw.Write(true);
                        listAttrAdd[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }

            bw.Write(nBuffDamagePercentFromSkill);
            DataUtil.Write(bw, m_strAttributeEff);
            if (OverlayBuff != null)
            {
                bw.Write(true);
                OverlayBuff.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            if (buffCondition != null)
            {
                bw.Write(true);
                // Type name first, as for triggers; the reader resolves it through ResolveType.
                DataUtil.Write(bw, buffCondition.GetType().FullName);
                buffCondition.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            // The sound names are the last serialized fields; nothing declared after them is
            // written.
            DataUtil.Write(bw, startSound);
            DataUtil.Write(bw, attachSound);
            DataUtil.Write(bw, endSound);
        }

        /// <summary>
        /// Reads exactly what Serialize wrote, in the same order, consuming the stream as it goes;
        /// a mismatch anywhere shifts all following reads.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nBuffID = br.ReadInt32();
            strBuffName = DataUtil.ReadString(br);
            strDes = DataUtil.ReadString(br);
            strLanguageName = DataUtil.ReadString(br);
            strLanguageDescription = DataUtil.ReadString(br);
            strIcon = DataUtil.ReadString(br);
            buffBigType = (eBuffBigType)br.ReadInt32();
            auraRange = (eAuraRange)br.ReadInt32();
            buffAttachMode = (eBuffAttachMode)br.ReadInt32();
            nBuffType = br.ReadInt32();
            nMaxAdd = br.ReadInt32();
            nPriority = br.ReadInt32();
            strTriggerType = DataUtil.ReadString(br);
            strBuffCondition = DataUtil.ReadString(br);
            strShowDescription = DataUtil.ReadString(br);
            nIsFloat = br.ReadInt32();
            nShowType = br.ReadInt32();
            nShowPriority = br.ReadInt32();
            nProbability = br.ReadInt32();
            nAuraRadius = br.ReadInt32();
            nAuraID = br.ReadInt32();
            nAuraBuffID = br.ReadInt32();
            bAuraFollow = br.ReadBoolean();
            nFollowOffsetX = br.ReadInt32();
            nFollowOffsetY = br.ReadInt32();
            nFollowOffsetZ = br.ReadInt32();
            bAuraAutoEnd = br.ReadBoolean();
            nDefaultAdd = br.ReadInt32();
            nMissileID = br.ReadInt32();
            bActiveImmediately = br.ReadBoolean();
            eRemoveBuffTrigger = (eBuffRemoveTrigger)br.ReadInt32();
            ebuffKind = (eBuffKind)br.ReadInt32();
            ebuffLocation = (eBuffLocation)br.ReadInt32();
            eTypeUse = (eUseType)br.ReadInt32();
            // A true flag builds a fresh object and lets it read its own data; a false flag reads
            // nothing further for this field.
            bool hasValue_rvInterCD = br.ReadBoolean();
            if (hasValue_rvInterCD)
            {
                rvInterCD = new sRatioFrame();
                rvInterCD.Deserialize(br);
            }

            bool hasValue_rvDuration = br.ReadBoolean();
            if (hasValue_rvDuration)
            {
                rvDuration = new sRatioFrame();
                rvDuration.Deserialize(br);
            }

            bool hasValue_rvDurationAdd = br.ReadBoolean();
            if (hasValue_rvDurationAdd)
            {
                rvDurationAdd = new sRatioFrame();
                rvDurationAdd.Deserialize(br);
            }

            bool hasValue_rvInterval = br.ReadBoolean();
            if (hasValue_rvInterval)
            {
                rvInterval = new sRatioFrame();
                rvInterval.Deserialize(br);
            }

            keepOnDead = br.ReadBoolean();
            keepOnSwitchHero = br.ReadBoolean();
            bool hasValue_buffReduceAddParam = br.ReadBoolean();
            if (hasValue_buffReduceAddParam)
            {
                buffReduceAddParam = new BuffReduceAddParam();
                buffReduceAddParam.Deserialize(br);
            }

            int count_listBuffTri = br.ReadInt32();
            // -1 marks a null list; 0 gives an empty list, and a positive count reads that many
            // flag-prefixed elements, adding null for a false flag so positions match the written
            // list.
            if (count_listBuffTri != -1)
            {
                listBuffTri = new List<BuffTrigger>();
                for (int i = 0; i < count_listBuffTri; i++)
                {
                    BuffTrigger value_listBuffTri = null;
                    bool hasValue_listBuffTri = br.ReadBoolean();
                    if (hasValue_listBuffTri)
                    {
                        string fullName = DataUtil.ReadString(br);
                        // The name has no assembly part, so every loaded assembly is searched.
                        // The payload carries no length, so an unresolved name cannot be skipped.
                        Type typeFromName = ResolveType(fullName);
                        if (typeFromName != null)
                        {
                            // The resolved type is instantiated through its parameterless
                            // constructor and cast to BuffTrigger before reading its data.
                            value_listBuffTri = Activator.CreateInstance(typeFromName) as BuffTrigger;
                            value_listBuffTri.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown trigger type: " + fullName);
                        }
                    }

                    listBuffTri.Add(value_listBuffTri);
                }
            }

            int count_listStartEff = br.ReadInt32();
            if (count_listStartEff != -1)
            {
                listStartEff = new List<BuffEffect>();
                for (int i = 0; i < count_listStartEff; i++)
                {
                    BuffEffect value_listStartEff = null;
                    bool hasValue_listStartEff = br.ReadBoolean();
                    if (hasValue_listStartEff)
                    {
                        // Effects are always created as BuffEffect, matching the type-name-free
                        // format Serialize uses for this list.
                        value_listStartEff = new BuffEffect();
                        value_listStartEff.Deserialize(br);
                    }

                    listStartEff.Add(value_listStartEff);
                }
            }

            int count_listAttachEff = br.ReadInt32();
            if (count_listAttachEff != -1)
            {
                listAttachEff = new List<BuffEffect>();
                for (int i = 0; i < count_listAttachEff; i++)
                {
                    BuffEffect value_listAttachEff = null;
                    bool hasValue_listAttachEff = br.ReadBoolean();
                    if (hasValue_listAttachEff)
                    {
                        value_listAttachEff = new BuffEffect();
                        value_listAttachEff.Deserialize(br);
                    }

                    listAttachEff.Add(value_listAttachEff);
                }
            }

            int count_listBeforeEndEff = br.ReadInt32();
            if (count_listBeforeEndEff != -1)
            {
                listBeforeEndEff = new List<BuffEffect>();
                for (int i = 0; i < count_listBeforeEndEff; i++)
                {
                    BuffEffect value_listBeforeEndEff = null;
                    bool hasValue_listBeforeEndEff = br.ReadBoolean();
                    if (hasValue_listBeforeEndEff)
                    {
                        value_listBeforeEndEff = new BuffEffect();
                        value_listBeforeEndEff.Deserialize(br);
                    }

                    listBeforeEndEff.Add(value_listBeforeEndEff);
                }
            }

            int count_listEndEff = br.ReadInt32();
            if (count_listEndEff != -1)
            {
                listEndEff = new List<BuffEffect>();
                for (int i = 0; i < count_listEndEff; i++)
                {
                    BuffEffect value_listEndEff = null;
                    bool hasValue_listEndEff = br.ReadBoolean();
                    if (hasValue_listEndEff)
                    {
                        value_listEndEff = new BuffEffect();
                        value_listEndEff.Deserialize(br);
                    }

                    listEndEff.Add(value_listEndEff);
                }
            }

            int count_listAttr = br.ReadInt32();
            if (count_listAttr != -1)
            {
                listAttr = new List<AttrCube>();
                for (int i = 0; i < count_listAttr; i++)
                {
                    AttrCube value_listAttr = null;
                    bool hasValue_listAttr = br.ReadBoolean();
                    if (hasValue_listAttr)
                    {
                        value_listAttr = new AttrCube();
                        value_listAttr.Deserialize(br);
                    }

                    listAttr.Add(value_listAttr);
                }
            }

            int count_listAttrAdd = br.ReadInt32();
            if (count_listAttrAdd != -1)
            {
                listAttrAdd = new List<AttrCube>();
                for (int i = 0; i < count_listAttrAdd; i++)
                {
                    AttrCube value_listAttrAdd = null;
                    bool hasValue_listAttrAdd = br.ReadBoolean();
                    if (hasValue_listAttrAdd)
                    {
                        value_listAttrAdd = new AttrCube();
                        value_listAttrAdd.Deserialize(br);
                    }

                    listAttrAdd.Add(value_listAttrAdd);
                }
            }

            nBuffDamagePercentFromSkill = br.ReadInt32();
            m_strAttributeEff = DataUtil.ReadString(br);
            bool hasValue_OverlayBuff = br.ReadBoolean();
            if (hasValue_OverlayBuff)
            {
                OverlayBuff = new OverLayTriggerBuff();
                OverlayBuff.Deserialize(br);
            }

            bool hasValue_buffCondition = br.ReadBoolean();
            if (hasValue_buffCondition)
            {
                string fullName = DataUtil.ReadString(br);
                // The lookup rules are the same as for triggers. A name that does not resolve
                // cannot be skipped.
                Type typeFromName = ResolveType(fullName);
                if (typeFromName != null)
                {
                    buffCondition = Activator.CreateInstance(typeFromName) as BuffCondition;
                    buffCondition.Deserialize(br);
                }
                else
                {
                    throw new InvalidDataException("Unknown condition type: " + fullName);
                }
            }

            startSound = DataUtil.ReadString(br);
            attachSound = DataUtil.ReadString(br);
            endSound = DataUtil.ReadString(br);

            // Called once, after the last field has been read.
            Deserialize_End();
        }

        #endregion

        /// <summary>
        /// Tries Type.GetType first, which finds a name without assembly part only in the calling
        /// assembly and the core library, then asks each loaded assembly in turn; returns null if
        /// none knows the name, and both callers turn null into an InvalidDataException.
        /// </summary>
        private static Type ResolveType(string fullName)
        {
            Type type = Type.GetType(fullName);
            if (type != null) return type;
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName);
                if (type != null) return type;
            }
            return null;
        }

        /// <summary>
        /// Source of the roll that TestRand compares with nProbability; the range it returns is set
        /// by the caller.
        /// </summary>
        public delegate int RandomDelegate();

        /// <summary>
        /// Parses 'type;count' or 'type;count;flag'; "2;3;1" sets the reduce type to 2, the count
        /// to 3 and bAutoEndWhileNoCount to true, while a third part of 0 or less sets it false.
        /// </summary>
        public void ParseReduceAddParam(string param)
        {
            // Empty or "0" means nothing configured, so buffReduceAddParam is left as it was.
            if (string.IsNullOrEmpty(param) || param.Equals("0")) return;
            string[] strs = param.Split(';');
            if (strs == null)
            {
                LSLog.LogWarning("buff.txt ReduceAddType字段配置错误 buffid:" + nBuffID);
            }
            else
            {
                // A single part is ignored; four or more parts still set type and count but skip
                // the flag, which is read only when there are exactly three.
                if (strs.Length >= 2)
                {
                    if (buffReduceAddParam == null) buffReduceAddParam = new BuffReduceAddParam();
                    buffReduceAddParam.buffReduceAddType = (BuffReduceAddType)int.Parse(strs[0]);
                    // byte.Parse throws for non-numeric text or counts outside 0 to 255, as
                    // int.Parse above does for a bad type.
                    buffReduceAddParam.byteBuffReduceAddCount = byte.Parse(strs[1]);
                    if (strs.Length == 3) bAutoEndWhileNoCount = int.Parse(strs[2]) > 0 ? true : false;
                }
            }
        }

        /// <summary>
        /// Parses '|'-separated cubes, each 'id;value' or 'id;value;ratio', and appends them to
        /// tempAttr; "5;100|7;20;3" adds a cube (5, 100, ratio 0) and a cube (7, 20, ratio 3).
        /// </summary>
        public void ParseAttr(List<AttrCube> tempAttr, string strSource)
        {
            // Empty or "0" adds nothing.
            if (string.IsNullOrEmpty(strSource) || strSource.Equals("0")) return;
            string[] strs = strSource.Split('|');
            if (strs == null)
            {
                LSLog.LogWarning("buff没有配置属性，BuffID:" + nBuffID);
            }
            else
            {
                if (tempAttr == null) tempAttr = new List<AttrCube>();
                string[] strSub = null;
                int len = strs.Length;
                for (int i = 0; i < len; i++)
                {
                    // Each item needs at least two parts: one without ';' makes strSub[1] throw,
                    // and a trailing '|' yields an empty item that fails int.Parse.
                    strSub = strs[i].Split(';');
                    AttrCube cube = new AttrCube();
                    cube.nAttrID = (AttrID)int.Parse(strSub[0]);
                    cube.nAttrValue = int.Parse(strSub[1]);
                    // A missing ratio is set to 0 explicitly rather than left to the cube's
                    // default.
                    if (strSub.Length >= 3) cube.nRatio = int.Parse(strSub[2]);
                    else cube.nRatio = 0;
                    tempAttr.Add(cube);
                }
            }
        }

        /// <summary>
        /// Builds attribute ID to value for a given level: each base cube's value plus, for every
        /// add cube with the same ID, that cube's value times attrLV; with base (5, 100), add (5,
        /// 20) and attrLV 3, the entry is 5 -&gt; 160.
        /// </summary>
        public Dictionary<int, int> ParseAttr(List<AttrCube> listAttr, List<AttrCube> listAttrAdd, int attrLV)
        {
            Dictionary<int, int> dict = new Dictionary<int, int>();
            // listAttr must not be null; listAttrAdd may be null, which yields the base values
            // only.
            int len = listAttr.Count;
            int attrValue;
            for (int i = 0; i < len; i++)
            {
                attrValue = listAttr[i].nAttrValue;
                if (listAttrAdd != null)
                {
                    for (int j = 0; j < listAttrAdd.Count; j++)
                    {
                        if (listAttr[i].nAttrID == listAttrAdd[j].nAttrID)
                        {
                            attrValue += listAttrAdd[j].nAttrValue * attrLV;
                        }
                    }
                }

                // Dictionary.Add throws if listAttr holds two cubes with the same ID; several add
                // cubes sharing one ID are all summed in the loop above.
                dict.Add((int)listAttr[i].nAttrID, attrValue);
            }

            return dict;
        }

        /// <summary>
        /// With nProbability 30, a roll of 30 passes and 31 fails, since the comparison is &lt;=;
        /// the delegate is called only when the probability lies strictly between 0 and 100.
        /// </summary>
        public bool TestRand(RandomDelegate action)
        {
            if (nProbability >= 100)
            {
                return true;
            }
            else if (nProbability <= 0)
            {
                return false;
            }
            else
            {
                int nRand = action();
                if (nRand <= nProbability)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads strBuffCondition as 'type;param'; only the PreBuff type gets its own class with
        /// type and parameter set, and every other case, including empty, "0", a single part or
        /// another type number, returns a plain BuffCondition initialized with this buff's ID.
        /// </summary>
        public BuffCondition AddBuffCondition()
        {
            if (!string.IsNullOrEmpty(strBuffCondition))
            {
                if (!strBuffCondition.Equals("0"))
                {
                    string[] formatString = strBuffCondition.Split(';');
                    if (formatString.Length >= 2)
                    {
                        // int.Parse throws if the first part is not a number, so a malformed
                        // condition string stops here rather than falling back to the plain
                        // condition.
                        eBuffConditionType conditonType = (eBuffConditionType)int.Parse(formatString[0]);
                        string conditionParam = formatString[1];
                        if (conditonType == eBuffConditionType.PreBuff)
                        {
                            BuffCondition_PreBuff buffCondition = new BuffCondition_PreBuff();
                            buffCondition.InitData(nBuffID);
                            buffCondition.buffConditionType = conditonType;
                            buffCondition.conditionParam = conditionParam;
                            return buffCondition;
                        }
                    }
                }
            }

            BuffCondition buffCondition_None = new BuffCondition();
            buffCondition_None.InitData(nBuffID);
            return buffCondition_None;
        }

        /// <summary>
        /// Always returns a list, empty when strTriggerType is null or empty; "3|5;500" yields one
        /// trigger of type 3 with no parameter and one of type 5 with parameter "500", and entries
        /// with two or more ';' are skipped.
        /// </summary>
        public List<BuffTrigger> AddBuffTriggerList()
        {
            List<BuffTrigger> buffTriList = new List<BuffTrigger>();
            if (!string.IsNullOrEmpty(strTriggerType))
            {
                string[] strList = strTriggerType.Split('|');
                int nlen = strList.Length;
                for (int i = 0; i < nlen; i++)
                {
                    string[] formatString = strList[i].Split(';');
                    if (formatString.Length == 1)
                    {
                        buffTriList.Add(AddBuffTrigger(formatString[0]));
                    }
                    else if (formatString.Length == 2)
                    {
                        buffTriList.Add(AddBuffTrigger(formatString[0], formatString[1]));
                    }
                }
            }

            return buffTriList;
        }

        /// <summary>
        /// Parses the type number and picks the trigger class; only hp_change and timeline read
        /// param, so for those two a missing param makes int.Parse throw.
        /// </summary>
        public BuffTrigger AddBuffTrigger(string type, string param = null)
        {
            BuffTrigger ret = null;
            eBuffTriggerType buffTriType = (eBuffTriggerType)int.Parse(type);
            if (buffTriType == eBuffTriggerType.hp_change)
            {
                ret = new BuffTrigger_hp();
                // Integer division by 10: a param of "505" stores 50.
                ret.contiditon_param = int.Parse(param) / 10;
            }
            else if (buffTriType == eBuffTriggerType.timeline)
            {
                ret = new BuffTrigger_TimeLine();
                // The value is divided by 1000 with integer division before frame conversion, so
                // "2500" passes 2 to TimeToFrame and the remainder is lost.
                ret.contiditon_param = LockStepImporter.TimeToFrame(int.Parse(param) / 1000);
            }
            else
            {
                ret = new BuffTrigger();
            }

            // Every trigger, whatever its class, gets the parsed type and this template's buff ID.
            ret.buffTriType = buffTriType;
            ret.buffId = nBuffID;

            return ret;
        }
    }

    /// <summary>
    /// Adds one 64-bit field to BattleActionParam, handled by the same overwrite and stream pattern
    /// as the template above.
    /// </summary>
    public class BattleActionParam_ChangeAttribute : BattleActionParam
    {
        [PartialSection("Serialize")]
        public long triggerSourceId;

        public override void Overwrite(BattleActionParam other)
        {
            if (HasOverwrite(this)) return;
            // The field is copied only when the source is also this class; any other
            // BattleActionParam still has its base fields copied below.
            if (other as BattleActionParam_ChangeAttribute != null)
            {
                var p = other as BattleActionParam_ChangeAttribute;
                triggerSourceId = p.triggerSourceId;
            }

            base.Overwrite(other);

            Overwrite_Custom(other);
        }

        public override void Serialize(BinaryWriter bw)
        {
            // Base data comes first in the stream and Deserialize reads it first, followed by the
            // 8-byte triggerSourceId.
            base.Serialize(bw);
            bw.Write(triggerSourceId);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            triggerSourceId = br.ReadInt64();
            Deserialize_End();
        }
    }

    /// <summary>
    /// Carries one string and one int after the base action data; Parse fills them from a
    /// comma-separated line.
    /// </summary>
    public class StringActionParam : BattleActionParam
    {
        /// <summary>
        /// 参数1
        /// </summary>
        [PartialSection("Serialize")]
        public string strParam1;

        [PartialSection("Serialize")]
        public int param1;

        public override void Overwrite(BattleActionParam other)
        {
            if (HasOverwrite(this)) return;
            if (other as StringActionParam != null)
            {
                var p = other as StringActionParam;
                strParam1 = p.strParam1;
                param1 = p.param1;
            }

            // The base copy runs after the subclass fields and before Overwrite_Custom, the same
            // order as in the class above.
            base.Overwrite(other);

            Overwrite_Custom(other);
        }

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, strParam1);
            bw.Write(param1);
        }

        /// <summary>
        /// Mirrors Serialize: base data, then the string, then the int.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            strParam1 = DataUtil.ReadString(br);
            param1 = br.ReadInt32();
            Deserialize_End();
        }

        /// <summary>
        /// Expects 'action,string,int'; "12,abc,7" sets actionType 12, strParam1 "abc" and param1
        /// 7, and missing later parts leave their fields unchanged.
        /// </summary>
        public override void Parse(string str)
        {
            string[] args = str.Split(',');
            // Split always returns at least one element, so the first part is always parsed, and
            // an empty line makes int.Parse throw.
            if (args.Length != 0)
            {
                actionType = (LSBattleActionDefine)int.Parse(args[0]);
            }

            if (args.Length > 1)
            {
                strParam1 = args[1];
            }

            if (args.Length > 2)
            {
                param1 = int.Parse(args[2]);
            }
        }
    }
}
