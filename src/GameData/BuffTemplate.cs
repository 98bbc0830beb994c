/*
 * Holds one buff definition, reads and writes it as binary data, and builds its attribute and
 * condition data from delimited text. Serialize writes the base class data first and then every
 * field in a fixed order. Deserialize must read the fields back in exactly that order, so adding,
 * removing or moving a field means changing both methods together. Lists are written as a count,
 * or -1 for null, followed by a presence flag for each element. Single nested objects get one
 * presence flag. The parse methods turn config strings into AttrCube lists and into the two
 * BattleConditionActionData fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using GFramework;

namespace GameData
{
	/// <summary>
	/// auto generated
	/// </summary>
    public class BuffTemplate : DataStructure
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
        public eBuffAttachMode buffAttachMode = eBuffAttachMode.attach_mode_none;
        [PartialSection("Serialize")]
        public int nBuffType;
        [PartialSection("Serialize")]
        public bool isBuffTypeUnique;
        [PartialSection("Serialize")]
        public int nMaxAdd;
        [PartialSection("Serialize")]
        public int nPriority;
        [PartialSection("Serialize")]
        public string strShowDescription;
        [PartialSection("Serialize")]
        public int nIsFloat;
        [PartialSection("Serialize")]
        public int nShowType;
        [PartialSection("Serialize")]
        public int nShowPriority;
        [PartialSection("Serialize")]
        public int nAuraID;
        [PartialSection("Serialize")]
        public int nAddLayerType;
        [PartialSection("Serialize")]
        public int nDefaultAdd;
        [PartialSection("Serialize")]
        public eBuffKind ebuffKind = eBuffKind.BuffKind_None;
        /// 英雄类型，非常放置使用
        [PartialSection("Serialize")]
        public eBuffLocation ebuffLocation = eBuffLocation.Location_None;
        [PartialSection("Serialize")]
        public int DurationTime;
        [PartialSection("Serialize")]
        public bool keepOnDead;
        [PartialSection("Serialize")]
        public bool keepOnSwitchHero = true;
        [PartialSection("Serialize")]
        public List<BuffEffect> listStartEff = null;
        [PartialSection("Serialize")]
        public List<BuffEffect> listAttachEff = null;
        [PartialSection("Serialize")]
        public List<BuffEffect> listEndEff = null;
        /// <summary>
        /// Starts as an empty list, not null like the three effect lists above, so it is written
        /// with a count of 0 when nothing has been added.
        /// </summary>
        [PartialSection("Serialize")]
        public List<AttrCube> listAttr = new List<AttrCube>();
        [PartialSection("Serialize")]
        public string startSound = null;
        [PartialSection("Serialize")]
        public string attachSound = null;
        [PartialSection("Serialize")]
        public string endSound = null;
        /// <summary>
        /// This field and bAutoEndWhileNoCount below have no PartialSection attribute, and neither
        /// Serialize nor Deserialize touches them. A deserialized instance keeps their initial
        /// false values unless other code sets them.
        /// </summary>
        public bool bIconBeReplace = false;
        /// 当BuffCount为0时，自动删除
        public bool bAutoEndWhileNoCount = false;

        [PartialSection("Serialize")]
        public BattleConditionActionData battleConditionActionData;
        
        [PartialSection("Serialize")]
        public BattleConditionActionData intervalChangeAttrData;

        public override void Serialize(BinaryWriter bw)
        {
            // Base class data comes first in the stream; Deserialize calls base.Deserialize first
            // to match.
            base.Serialize(bw);
        bw.Write(nBuffID);
        DataUtil.Write(bw, strBuffName);
        DataUtil.Write(bw, strDes);
        DataUtil.Write(bw, strLanguageName);
        DataUtil.Write(bw, strLanguageDescription);
        DataUtil.Write(bw, strIcon);
                    // Enums are stored as their int value and cast back on read, so a number with
                    // no named member still loads as that raw enum value.
                    bw.Write((int)buffAttachMode);
        bw.Write(nBuffType);
        bw.Write(isBuffTypeUnique);
        bw.Write(nMaxAdd);
        bw.Write(nPriority);
        DataUtil.Write(bw, strShowDescription);
        bw.Write(nIsFloat);
        bw.Write(nShowType);
        bw.Write(nShowPriority);
        bw.Write(nAuraID);
        bw.Write(nAddLayerType);
        bw.Write(nDefaultAdd);
                    bw.Write((int)ebuffKind);
                    bw.Write((int)ebuffLocation);
        bw.Write(DurationTime);
        bw.Write(keepOnDead);
        bw.Write(keepOnSwitchHero);
            // List layout: the Count, then for each element a bool presence flag followed by the
            // element's own data when true. A null list writes -1 instead of a count, so null and
            // empty (count 0) stay distinct. For example, [effA, null] writes 2, true, effA's
            // data, false.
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
        DataUtil.Write(bw, startSound);
        DataUtil.Write(bw, attachSound);
        DataUtil.Write(bw, endSound);
            // A single nested object gets only a presence flag: true followed by the object's
            // data, or false alone.
            if (battleConditionActionData != null)
        {
        bw.Write(true);
        battleConditionActionData.Serialize(bw);
        }
        else
        {
        bw.Write(false);
        }
            if (intervalChangeAttrData != null)
        {
        bw.Write(true);
        intervalChangeAttrData.Serialize(bw);
        }
        else
        {
        bw.Write(false);
        }
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
                // Each read must match the type and position used in Serialize (Int32, DataUtil
                // string, Boolean); one mismatch shifts every later field.
                nBuffID = br.ReadInt32();
                strBuffName = DataUtil.ReadString(br);
                strDes = DataUtil.ReadString(br);
                strLanguageName = DataUtil.ReadString(br);
                strLanguageDescription = DataUtil.ReadString(br);
                strIcon = DataUtil.ReadString(br);
                buffAttachMode = (eBuffAttachMode)br.ReadInt32();
                nBuffType = br.ReadInt32();
                isBuffTypeUnique = br.ReadBoolean();
                nMaxAdd = br.ReadInt32();
                nPriority = br.ReadInt32();
                strShowDescription = DataUtil.ReadString(br);
                nIsFloat = br.ReadInt32();
                nShowType = br.ReadInt32();
                nShowPriority = br.ReadInt32();
                nAuraID = br.ReadInt32();
                nAddLayerType = br.ReadInt32();
                nDefaultAdd = br.ReadInt32();
                ebuffKind = (eBuffKind)br.ReadInt32();
                ebuffLocation = (eBuffLocation)br.ReadInt32();
                DurationTime = br.ReadInt32();
                keepOnDead = br.ReadBoolean();
                keepOnSwitchHero = br.ReadBoolean();
            // A count of -1 means the list was null when written, and the field is left untouched.
            // On a new instance listStartEff then stays null, while listAttr keeps its empty
            // initializer list. Any other count builds a new list, and entries whose flag is false
            // are kept as null.
            var listStartEffLength = br.ReadInt32();
            if (listStartEffLength != -1)
                {
                    listStartEff = new List<BuffEffect>();
            for (int i = 0; i < listStartEffLength; i++)
		    {
            BuffEffect effect = null;
            if (br.ReadBoolean())
                    {
                        effect = new BuffEffect();
                        effect.Deserialize(br);
                    }
                    listStartEff.Add(effect);
		    }
            }
            var listAttachEffLength = br.ReadInt32();
            if (listAttachEffLength != -1)
                {
                    listAttachEff = new List<BuffEffect>();
            for (int i = 0; i < listAttachEffLength; i++)
		    {
            BuffEffect effect = null;
            if (br.ReadBoolean())
                    {
                        effect = new BuffEffect();
                        effect.Deserialize(br);
                    }
                    listAttachEff.Add(effect);
		    }
            }
            var listEndEffLength = br.ReadInt32();
            if (listEndEffLength != -1)
                {
                    listEndEff = new List<BuffEffect>();
            for (int i = 0; i < listEndEffLength; i++)
		    {
            BuffEffect effect = null;
            if (br.ReadBoolean())
                    {
                        effect = new BuffEffect();
                        effect.Deserialize(br);
                    }
                    listEndEff.Add(effect);
		    }
            }
            var listAttrLength = br.ReadInt32();
            if (listAttrLength != -1)
                {
                    listAttr = new List<AttrCube>();
            for (int i = 0; i < listAttrLength; i++)
		    {
            AttrCube attrCube = null;
            if (br.ReadBoolean())
                    {
                        attrCube = new AttrCube();
                        attrCube.Deserialize(br);
                    }
                    listAttr.Add(attrCube);
		    }
            }
                startSound = DataUtil.ReadString(br);
                attachSound = DataUtil.ReadString(br);
                endSound = DataUtil.ReadString(br);
            // A false flag leaves the field at its current value rather than setting it to null.
            if (br.ReadBoolean())
            {
                battleConditionActionData = new BattleConditionActionData();
                battleConditionActionData.Deserialize(br);
            }
            if (br.ReadBoolean())
            {
                intervalChangeAttrData = new BattleConditionActionData();
                intervalChangeAttrData.Deserialize(br);
            }

            // Called only after every field has been read.
            Deserialize_End();
        }

        /// <summary>
        /// Null, empty or "0" means no condition and leaves battleConditionActionData unchanged.
        /// Otherwise the field is replaced by a new object parsed from param with every double
        /// quote removed.
        /// </summary>
        public void ParseConditionParam(string param)
        {
            if (string.IsNullOrEmpty(param) || param.Equals("0")) return;
            battleConditionActionData = new BattleConditionActionData();
            battleConditionActionData.Parse(param.Replace("\"", ""));
        }
        
        /// <summary>
        /// Parses '|'-separated groups, each holding four ';'-separated integers: attribute id,
        /// interval, value and ratio. Each group becomes one cell whose action is
        /// ChangeBaseAttribute (intParam1 = id, intParam2 = value, intParam3 = ratio) with one
        /// IntervalTime condition holding the interval in intParam1. For example,
        /// "5;1000;20;0|7;500;-10;0" yields two cells. Null, empty or "0" leaves
        /// intervalChangeAttrData as it is; otherwise the field is replaced.
        /// </summary>
        public void ParseIntervalAddAttributeParam(string param)
        {
            if (string.IsNullOrEmpty(param) || param.Equals("0")) return;
            intervalChangeAttrData = new BattleConditionActionData();
            var group = param.Split('|');
            intervalChangeAttrData.BattleConditionActions = new List<BattleConditionActionCell>(group.Length);
            for (int i = 0; i < group.Length; i++)
            {
                var cell = new BattleConditionActionCell();
                intervalChangeAttrData.BattleConditionActions.Add(cell);
                cell.conditionsParam = new List<BattleConditionParam>();
                // A group with fewer than four fields throws IndexOutOfRangeException, and a
                // non-integer field throws FormatException from int.Parse. The current cell has
                // already been added to the list when either is thrown.
                var fields = group[i].Split(';');
                var attrId = int.Parse(fields[0]);
                var duration = int.Parse(fields[1]);
                var value = int.Parse(fields[2]);
                var ratio = int.Parse(fields[3]);
                var actionParam = new BattleActionParam();
                cell.actionParam = actionParam;
                actionParam.actionType = LSBattleActionDefine.ChangeBaseAttribute;
                actionParam.intParam1 = attrId;
                actionParam.intParam2 = value;
                actionParam.intParam3 = ratio;
                var conditionParam = new BattleConditionParam();
                cell.conditionsParam.Add(conditionParam);
                conditionParam.conditionEventType = LSBattleConditionDefine.IntervalTime;
                conditionParam.intParam1 = duration;
            }
        }

        #region 属性解析
        /// <summary>
        /// Appends one AttrCube to tempAttr for each '|'-separated group of "id;value" or
        /// "id;value;ratio" integers, with the ratio defaulting to 0. For example, "3;100|4;50;10"
        /// appends (3, 100, 0) and (4, 50, 10). Null, empty or "0" adds nothing.
        /// </summary>
        public void ParseAttr(List<AttrCube> tempAttr, string strSource)
        {
            if (string.IsNullOrEmpty(strSource) || strSource.Equals("0")) return;
            string[] strGroup = strSource.Split('|');
            if (strGroup == null)
            {
                LSLog.LogWarning("buff没有配置属性，BuffID:" + nBuffID);
            }
            else
            {
                if (tempAttr == null)
                    tempAttr = new List<AttrCube>();

                string[] strParam = null;
                int nListLen = strGroup.Length;
                for (int i = 0; i < nListLen; i++)
                {
                    // A group without a value field throws IndexOutOfRangeException; fields after
                    // the third are ignored.
                    strParam = strGroup[i].Split(';');
                    AttrCube attr = new AttrCube();
                    attr.nAttrID = (AttrID)int.Parse(strParam[0]);
                    attr.nAttrValue = int.Parse(strParam[1]);
                    if (strParam.Length >= 3)
                        attr.nRatio = int.Parse(strParam[2]);
                    else
                        attr.nRatio = 0;
                    tempAttr.Add(attr);
                }
            }
        }
        /// <summary>
        /// Maps each attribute id, as an int, to its value and ignores ratios. When an id repeats,
        /// the first entry wins: [(3,100), (3,40)] gives {3: 100}. The list must be non-null.
        /// </summary>
        public Dictionary<int, int> ParseAttr(List<AttrCube> listAttr)
        {
            Dictionary<int, int> dict = new Dictionary<int, int>();
            int nListLen = listAttr.Count;
            int attrValue;
            for (int i = 0; i < nListLen; ++i)
            {
                attrValue = listAttr[i].nAttrValue;
                if (!dict.ContainsKey((int)listAttr[i].nAttrID))
                {
                    dict.Add((int)listAttr[i].nAttrID, attrValue);
                }
            }
            return dict;
        }
        #endregion
    }
}
