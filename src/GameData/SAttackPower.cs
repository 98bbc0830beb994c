/*
 * Holds the serialized parameters of one attack: damage and heal weights, a buff ID list,
 * item-damage and magic-weapon attribute maps, nested DamageEx and BattleCopyItem objects, and a
 * set of int counters. Overwrite copies another instance's state into this one, reusing its own
 * containers and nested objects where present. VerifyOverwrite walks the same fields and reports
 * each difference under a dash-separated path. Serialize and Deserialize use a fixed binary layout
 * after the base DataStructure part, so the two must list fields in the same order and with the
 * same widths. Clear builds a fresh instance with default values and an empty buff list.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    /// <summary>
    /// 攻击力
    /// </summary>
    public class SAttackPower : DataStructure
    {
        /// <summary>
        /// 效果（例如：物怪，火怪）
        /// </summary>
        [PartialSection("Serialize")]
        public string strName = null;
        /// <summary>
        /// 伤害类型
        /// </summary>
        [PartialSection("Serialize")]
        public eSkillDamageType skillDamageType = eSkillDamageType.small;
        /// <summary>
        /// 伤害计算序号
        /// </summary>
        [PartialSection("Serialize")]
        public byte nDataCount = 0;

        /// <summary>
        /// 伤害权值/常数权值
        /// </summary>
        [PartialSection("Serialize")]
        public int nDamageWeight = 0;
        /// <summary>
        /// 治疗权值/百分比
        /// </summary>
        [PartialSection("Serialize")]
        public int nHealWeight = 0;
        /// <summary>
        /// SCopyWhileThink.buffIDList内容，格式示例：[16][10,10000,0,6000] 或 [-1]如果没有
        /// </summary>
        [PartialSection("Serialize")]
        public List<int> buffIDList = null;

        /// <summary>
        /// Item damage entries as int pairs; serialization keeps null distinct from empty by
        /// writing null as count -1.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, int> dictItemDamageData = null;
        //五行属性
        [PartialSection("Serialize")]
        public int copyItemFiveElement = 0;

        //引用伤害
        [PartialSection("Serialize")]
        public DamageEx refDamage = null;
        //法宝dup
        [PartialSection("Serialize")]
        public BattleCopyItem magicWeapon = null;
        //法宝属性
        [PartialSection("Serialize")]
        public Dictionary<AttrID, int> magicWeaponAttrDic = null;
        //连击势能
        [PartialSection("Serialize")]
        public int nComboGravValue = 0;
        //千分比伤害
        [PartialSection("Serialize")]
        public Int16 PercentDamage_MaxHp = 0;
        
        /// <summary>
        /// 增加的攻击方势
        /// </summary>
        [PartialSection("Serialize")]
        public int nAddHitEnergy = 0;
        /// <summary>
        /// 增加的攻击方势上限
        /// </summary>
        [PartialSection("Serialize")]
        public int nAddHitEnergyMax = 0;
        /// <summary>
        /// 增加的受击方势
        /// </summary>
        [PartialSection("Serialize")]
        public int nAddBeHitEnergy = 0;
        /// <summary>
        /// 增加的受击方势上限
        /// </summary>
        [PartialSection("Serialize")]
        public int nAddBeHitEnergyMax = 0;
        /// <summary>
        /// 增加的攻击方蓝势
        /// </summary>
        [PartialSection("Serialize")]
        public int nAddHitBlueEnergy = 0;
        /// <summary>
        /// 增加的攻击方蓝势上限
        /// </summary>
        [PartialSection("Serialize")]
        public int nAddHitBlueEnergyMax = 0;
        /// <summary>
        /// Copied, compared and serialized like the other int counters; Clear does not assign it,
        /// so there it keeps its initializer value 0.
        /// </summary>
        [PartialSection("Serialize")]
        public int nHurtBodyValue = 0;
        /// <summary>
        /// 击杀得分
        /// </summary>
        [PartialSection("Serialize")]
        public int nHitScore = 0;

        /// <summary>
        /// 接受当前技能对应某法宝道具的ID
        /// </summary>
        [PartialSection("Serialize")]
        public int nMagicItemId = 0;

        /// <summary>
        /// 血量保护点
        /// </summary>
        [PartialSection("Serialize")]
        public int nHurtProtectPoint = 0;

        public virtual void Overwrite(SAttackPower other)
        {
            // When HasOverwrite reports this instance, the whole copy is skipped, including
            // Overwrite_Custom.
            if (HasOverwrite(this)) { return; }
            strName = other.strName;
            skillDamageType = other.skillDamageType;
            nDataCount = other.nDataCount;
            nDamageWeight = other.nDamageWeight;
            nHealWeight = other.nHealWeight;
            // Reference fields follow one pattern. A null source sets this field to null.
            // Otherwise this side keeps its own container or object, creating one only when it was
            // null, and the source's content is written into it.
            if (other.buffIDList == null)
            {
                buffIDList = null;
            }
            else
            {
                if (buffIDList == null) { buffIDList = new List<int>(); }
                // GameDataExtension.Overwrite moves the content; this list object itself is not
                // replaced.
                GameDataExtension.Overwrite(buffIDList, other.buffIDList);
            }
            // dictItemDamageData and magicWeaponAttrDic follow the same null/reuse rule as
            // buffIDList.
            if (other.dictItemDamageData == null)
            {
                dictItemDamageData = null;
            }
            else
            {
                if (dictItemDamageData == null) { dictItemDamageData = new Dictionary<int, int>(); }
                GameDataExtension.Overwrite(dictItemDamageData, other.dictItemDamageData);
            }
            copyItemFiveElement = other.copyItemFiveElement;
            if (other.refDamage == null)
            {
                refDamage = null;
            }
            else
            {
                if (refDamage == null) { refDamage = new DamageEx(); }
                // Nested objects copy themselves through their own Overwrite.
                refDamage.Overwrite(other.refDamage);
            }
            if (other.magicWeapon == null)
            {
                magicWeapon = null;
            }
            else
            {
                if (magicWeapon == null) { magicWeapon = new BattleCopyItem(); }
                // magicWeapon is handled like refDamage: a new BattleCopyItem is created when
                // absent, then overwritten from the source.
                magicWeapon.Overwrite(other.magicWeapon);
            }
            if (other.magicWeaponAttrDic == null)
            {
                magicWeaponAttrDic = null;
            }
            else
            {
                if (magicWeaponAttrDic == null) { magicWeaponAttrDic = new Dictionary<AttrID, int>(); }
                GameDataExtension.Overwrite(magicWeaponAttrDic, other.magicWeaponAttrDic);
            }
            // The remaining scalars are plain value copies.
            nComboGravValue = other.nComboGravValue;
            PercentDamage_MaxHp = other.PercentDamage_MaxHp;
            nAddHitEnergy = other.nAddHitEnergy;
            nAddHitEnergyMax = other.nAddHitEnergyMax;
            nAddBeHitEnergy = other.nAddBeHitEnergy;
            nAddBeHitEnergyMax = other.nAddBeHitEnergyMax;
            nAddHitBlueEnergy = other.nAddHitBlueEnergy;
            nAddHitBlueEnergyMax = other.nAddHitBlueEnergyMax;
            nHurtBodyValue = other.nHurtBodyValue;
            nHitScore = other.nHitScore;
            nMagicItemId = other.nMagicItemId;
            nHurtProtectPoint = other.nHurtProtectPoint;
            // Called last, after every field above is set.
            Overwrite_Custom(other);
        }

        /// <summary>
        /// Reports each difference through OverwriteManager.PushErrorOverwrite, with the field name
        /// appended to path.
        /// </summary>
        public virtual void VerifyOverwrite(string path, SAttackPower other)
        {
            // A null name is shown as the text "null" so the message stays readable.
            if (strName != other.strName) { OverwriteManager.PushErrorOverwrite($"{path}-strName", strName ?? "null", other.strName ?? "null"); }
            if (nDataCount != other.nDataCount) { OverwriteManager.PushErrorOverwrite($"{path}-nDataCount", nDataCount.ToString(), other.nDataCount.ToString()); }
            if (skillDamageType != other.skillDamageType) { OverwriteManager.PushErrorOverwrite($"{path}-skillDamageType", skillDamageType.ToString(), other.skillDamageType.ToString()); }
            if (nDamageWeight != other.nDamageWeight) { OverwriteManager.PushErrorOverwrite($"{path}-nDamageWeight", nDamageWeight.ToString(), other.nDamageWeight.ToString()); }
            if (nHealWeight != other.nHealWeight) { OverwriteManager.PushErrorOverwrite($"{path}-nHealWeight", nHealWeight.ToString(), other.nHealWeight.ToString()); }
            // For nullable containers, a null on only one side is reported as "null"/"not null",
            // and contents are compared only when both sides exist.
            if (buffIDList == null)
            {
                if (other.buffIDList != null) { OverwriteManager.PushErrorOverwrite($"{path}-buffIDList", "null", "not null"); }
            }
            else
            {
                // The reverse case, where this side is non-null and the other is null, is reported
                // with the labels swapped.
                if (other.buffIDList == null) { OverwriteManager.PushErrorOverwrite($"{path}-buffIDList", "not null", "null"); }
                else { GameDataEx_Verify.VerifyOverwrite(buffIDList, $"{path}-buffIDList", other.buffIDList); }
            }
            if (dictItemDamageData == null)
            {
                if (other.dictItemDamageData != null) { OverwriteManager.PushErrorOverwrite($"{path}-dictItemDamageData", "null", "not null"); }
            }
            else
            {
                if (other.dictItemDamageData == null) { OverwriteManager.PushErrorOverwrite($"{path}-dictItemDamageData", "not null", "null"); }
                else { GameDataEx_Verify.VerifyOverwrite(dictItemDamageData, $"{path}-dictItemDamageData", other.dictItemDamageData); }
            }
            if (copyItemFiveElement != other.copyItemFiveElement) { OverwriteManager.PushErrorOverwrite($"{path}-copyItemFiveElement", copyItemFiveElement.ToString(), other.copyItemFiveElement.ToString()); }
            if (refDamage == null)
            {
                if (other.refDamage != null) { OverwriteManager.PushErrorOverwrite($"{path}-refDamage", "null", "not null"); }
            }
            else
            {
                // Nested objects are checked for null on either side, then for differing runtime
                // types, and only matching types recurse. The path grows by one segment, e.g.
                // "atk" becomes "atk-refDamage" before the nested object appends its own field
                // names.
                if (other.refDamage == null) { OverwriteManager.PushErrorOverwrite($"{path}-refDamage", "not null", "null"); }
                else if (refDamage.GetType() != other.refDamage.GetType()) { OverwriteManager.PushErrorOverwrite($"{path}-refDamage", "type:" + refDamage.GetType(), "type:" + other.refDamage.GetType()); }
                else { refDamage.VerifyOverwrite($"{path}-refDamage", other.refDamage); }
            }
            if (magicWeapon == null)
            {
                if (other.magicWeapon != null) { OverwriteManager.PushErrorOverwrite($"{path}-magicWeapon", "null", "not null"); }
            }
            else
            {
                // Same null, type and recursion checks as for refDamage.
                if (other.magicWeapon == null) { OverwriteManager.PushErrorOverwrite($"{path}-magicWeapon", "not null", "null"); }
                else if (magicWeapon.GetType() != other.magicWeapon.GetType()) { OverwriteManager.PushErrorOverwrite($"{path}-magicWeapon", "type:" + magicWeapon.GetType(), "type:" + other.magicWeapon.GetType()); }
                else { magicWeapon.VerifyOverwrite($"{path}-magicWeapon", other.magicWeapon); }
            }
            if (magicWeaponAttrDic == null)
            {
                if (other.magicWeaponAttrDic != null) { OverwriteManager.PushErrorOverwrite($"{path}-magicWeaponAttrDic", "null", "not null"); }
            }
            else
            {
                if (other.magicWeaponAttrDic == null) { OverwriteManager.PushErrorOverwrite($"{path}-magicWeaponAttrDic", "not null", "null"); }
                else { GameDataEx_Verify.VerifyOverwrite(magicWeaponAttrDic, $"{path}-magicWeaponAttrDic", other.magicWeaponAttrDic); }
            }
            if (nComboGravValue != other.nComboGravValue) { OverwriteManager.PushErrorOverwrite($"{path}-nComboGravValue", nComboGravValue.ToString(), other.nComboGravValue.ToString()); }
            if (PercentDamage_MaxHp != other.PercentDamage_MaxHp) { OverwriteManager.PushErrorOverwrite($"{path}-PercentDamage_MaxHp", PercentDamage_MaxHp.ToString(), other.PercentDamage_MaxHp.ToString()); }
            if (nAddHitEnergy != other.nAddHitEnergy) { OverwriteManager.PushErrorOverwrite($"{path}-nAddHitEnergy", nAddHitEnergy.ToString(), other.nAddHitEnergy.ToString()); }
            if (nAddHitEnergyMax != other.nAddHitEnergyMax) { OverwriteManager.PushErrorOverwrite($"{path}-nAddHitEnergyMax", nAddHitEnergyMax.ToString(), other.nAddHitEnergyMax.ToString()); }
            if (nAddBeHitEnergy != other.nAddBeHitEnergy) { OverwriteManager.PushErrorOverwrite($"{path}-nAddBeHitEnergy", nAddBeHitEnergy.ToString(), other.nAddBeHitEnergy.ToString()); }
            if (nAddBeHitEnergyMax != other.nAddBeHitEnergyMax) { OverwriteManager.PushErrorOverwrite($"{path}-nAddBeHitEnergyMax", nAddBeHitEnergyMax.ToString(), other.nAddBeHitEnergyMax.ToString()); }
            if (nAddHitBlueEnergy != other.nAddHitBlueEnergy) { OverwriteManager.PushErrorOverwrite($"{path}-nAddHitBlueEnergy", nAddHitBlueEnergy.ToString(), other.nAddHitBlueEnergy.ToString()); }
            if (nAddHitBlueEnergyMax != other.nAddHitBlueEnergyMax) { OverwriteManager.PushErrorOverwrite($"{path}-nAddHitBlueEnergyMax", nAddHitBlueEnergyMax.ToString(), other.nAddHitBlueEnergyMax.ToString()); }
            if (nHurtBodyValue != other.nHurtBodyValue) { OverwriteManager.PushErrorOverwrite($"{path}-nHurtBodyValue", nHurtBodyValue.ToString(), other.nHurtBodyValue.ToString()); }
            if (nHitScore != other.nHitScore) { OverwriteManager.PushErrorOverwrite($"{path}-nHitScore", nHitScore.ToString(), other.nHitScore.ToString()); }
            if (nMagicItemId != other.nMagicItemId) { OverwriteManager.PushErrorOverwrite($"{path}-nMagicItemId", nMagicItemId.ToString(), other.nMagicItemId.ToString()); }
            if (nHurtProtectPoint != other.nHurtProtectPoint) { OverwriteManager.PushErrorOverwrite($"{path}-nHurtProtectPoint", nHurtProtectPoint.ToString(), other.nHurtProtectPoint.ToString()); }
        }

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="bw"></param>
        public override void Serialize(BinaryWriter bw)
        {
            // The base DataStructure part goes first; Deserialize also reads it first.
            base.Serialize(bw);
            // The field order here is the wire format and differs from declaration order
            // (nDataCount comes before skillDamageType); Deserialize must read in exactly this
            // order.
            DataUtil.Write(bw, strName);
            // nDataCount is a byte, so this writes one byte, matched by ReadByte.
            bw.Write(nDataCount);
            // The enum is written as a 4-byte int and cast back after ReadInt32.
            bw.Write((int)skillDamageType);
            bw.Write(nDamageWeight);
            bw.Write(nHealWeight);
            if (buffIDList != null)
            {
                // Lists and maps are written as a count followed by the entries. Example: [16, 10]
                // writes 2, 16, 10; an empty list writes 0; null writes -1, so the reader can tell
                // empty from null.
                bw.Write(buffIDList.Count);
                for (int i = 0; i < buffIDList.Count; ++i)
                {
                    bw.Write(buffIDList[i]);
                }
            }
            else
            {
                // -1 marks a null list; Deserialize checks for exactly this value.
                bw.Write(-1);
            }
            if (dictItemDamageData != null)
            {
                bw.Write(dictItemDamageData.Count);
                // Pairs are written in the dictionary's enumeration order, key then value, each as
                // an int.
                foreach (var kv in dictItemDamageData)
                {
                    bw.Write(kv.Key);
                    bw.Write(kv.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            bw.Write(copyItemFiveElement);
            if (refDamage != null)
            {
                // Each nested object is preceded by a presence flag, one byte from
                // BinaryWriter.Write(bool); the object's own bytes follow only when the flag is
                // true.
                bw.Write(true);
                refDamage.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            
            if (magicWeapon != null)
            {
                bw.Write(true);
                // Written only behind a true flag; Deserialize creates a new BattleCopyItem before
                // reading it.
                magicWeapon.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            if (magicWeaponAttrDic != null)
            {
                bw.Write(magicWeaponAttrDic.Count);
                foreach(var kv in magicWeaponAttrDic)
                {
                    // AttrID keys are written as int and cast back on read.
                    bw.Write((int)kv.Key);
                    bw.Write(kv.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            bw.Write(nComboGravValue);
            // This field is Int16, so this is a 2-byte write, read back by ReadInt16; changing its
            // width would shift every later field.
            bw.Write(PercentDamage_MaxHp);
            // The trailing counters are written as 4-byte ints in this fixed order.
            bw.Write(nAddHitEnergy);
            bw.Write(nAddHitEnergyMax);
            bw.Write(nAddBeHitEnergy);
            bw.Write(nAddBeHitEnergyMax);
            bw.Write(nAddHitBlueEnergy);
            bw.Write(nAddHitBlueEnergyMax);
            bw.Write(nHurtBodyValue);
            bw.Write(nHitScore);
            bw.Write(nMagicItemId);
            bw.Write(nHurtProtectPoint);
        }

        public override void Deserialize(BinaryReader br)
        {
            // Must mirror Serialize step for step; one mismatched width or order misreads every
            // field after it.
            base.Deserialize(br);
            strName = DataUtil.ReadString(br);
            nDataCount = br.ReadByte();
            skillDamageType = (eSkillDamageType)br.ReadInt32();
            nDamageWeight = br.ReadInt32();
            nHealWeight = br.ReadInt32();
            Int32 buffCount = br.ReadInt32();
            // A count of -1 leaves the field unassigned, which is null on a new instance; any
            // other count builds a fresh list.
            if (buffCount != -1)
            {
                buffIDList = new List<int>();
                // Each element is read as one int and appended, so the written order is preserved.
                for (int i = 0; i < buffCount; ++i)
                {
                    int buffID = br.ReadInt32();
                    buffIDList.Add(buffID);
                }
            }
            Int32 damageCount = br.ReadInt32();
            if (damageCount != -1)
            {
                // The count is used as the initial capacity; Dictionary.Add throws if the stream
                // repeats a key.
                dictItemDamageData = new Dictionary<int, int>(damageCount);
                for (int i = 0; i < damageCount; ++i)
                {
                    var key = br.ReadInt32();
                    var value = br.ReadInt32();
                    dictItemDamageData.Add(key, value);
                }
            }
            copyItemFiveElement = br.ReadInt32();
            bool isRefDamage = br.ReadBoolean();
            // When the flag is false, nothing more is read for this object and the field is not
            // assigned.
            if (isRefDamage)
            {
                refDamage = new DamageEx();
                refDamage.Deserialize(br);
            }
            bool isMagicWeapon = br.ReadBoolean();
            if (isMagicWeapon)
            {
                magicWeapon = new BattleCopyItem();
                // The nested object reads its own bytes from the same reader, so it must consume
                // exactly what its Serialize wrote.
                magicWeapon.Deserialize(br);
            }
            Int32 kvCount = br.ReadInt32();
            if (kvCount != -1)
            {
                magicWeaponAttrDic = new Dictionary<AttrID, int>(kvCount);
                for(int i=0;i< kvCount; i++)
                {
                    // The int is cast to AttrID without a range check, so unknown IDs pass through
                    // as they are.
                    AttrID key = (AttrID)br.ReadInt32();
                    int value = br.ReadInt32();
                    magicWeaponAttrDic.Add(key, value);
                }
            }
            nComboGravValue = br.ReadInt32();
            PercentDamage_MaxHp = br.ReadInt16();
            nAddHitEnergy = br.ReadInt32();
            nAddHitEnergyMax = br.ReadInt32();
            nAddBeHitEnergy = br.ReadInt32();
            nAddBeHitEnergyMax = br.ReadInt32();
            nAddHitBlueEnergy = br.ReadInt32();
            nAddHitBlueEnergyMax = br.ReadInt32();
            nHurtBodyValue = br.ReadInt32();
            nHitScore = br.ReadInt32();
            nMagicItemId = br.ReadInt32();
            nHurtProtectPoint = br.ReadInt32();
            // Runs after every field has been read.
            Deserialize_End();
        }

        /// <summary>
        /// Each access builds a new instance, so callers can change the result without affecting
        /// later ones.
        /// </summary>
        public static SAttackPower Clear
        {
            get
            {
                SAttackPower clear = new SAttackPower();
                clear.strName = null;
                clear.skillDamageType = eSkillDamageType.small;
                clear.nDataCount = 0;
                clear.nDamageWeight = 0;
                clear.nHealWeight = 0;
                if (clear.buffIDList == null)
                {
                    // The buff list becomes an empty list rather than null, so a cleared instance
                    // serializes it as count 0, not -1.
                    clear.buffIDList = new List<int>();
                }
                else
                {
                    clear.buffIDList.Clear();
                }
                clear.copyItemFiveElement = 0;
                // Fields not assigned here keep their initializer values (null or 0), e.g.
                // dictItemDamageData, magicWeapon, magicWeaponAttrDic, nHurtBodyValue and
                // nHitScore.
                clear.refDamage = null;
                clear.nComboGravValue = 0;
                clear.PercentDamage_MaxHp = 0;
                
                clear.nAddHitEnergy = 0;
                clear.nAddHitEnergyMax = 0;
                clear.nAddBeHitEnergy = 0;
                clear.nAddBeHitEnergyMax = 0;
                clear.nMagicItemId = 0;
                clear.nHurtProtectPoint = 0;
                return clear;
            }
        }
    }
}
