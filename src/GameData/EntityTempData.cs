/*
 * Builds and serves the entity templates used in battle: hero and monster templates (the buddy
 * table), models, breakable objects, drops, jump points, pits, missiles, commanders, souls, auras
 * and vehicles, plus buddy progression tables (level, tier, rouse, breakthrough, stars), element
 * restraint and HUD blood data. There are two ways to fill it. In the first, Initialize creates
 * empty containers and LoadGameData parses the table manager's rows and the acting/behit XML
 * files. In the second, Deserialize reads a binary stream that Serialize wrote, and
 * Deserialize_End rebuilds the id index and the acting links. Acting templates and behit maps are
 * loaded once into shared caches, and each template holds references into them. Monster templates
 * that are not characters are written to separate binaries by SerializeSingle and come back on
 * demand through ParseMonsterData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Tableload;
using static GameData.XplCommon;

namespace GameData
{
    /// <summary>
    /// Every field tagged with the "Serialize" section attribute below is written by Serialize and
    /// read back by Deserialize in the same fixed order. The private fields declared later, such as
    /// the all-template index, the per-model skill acting cache and the default acting template,
    /// are never written and must be rebuilt after loading.
    /// </summary>
    public class EntityTempData : StaticData
    {
        #region 序列化反序列化

        /// <summary>
        /// Behit acting templates keyed by the behit file name taken from the model table.
        /// LoadBeHitActingFile fills this cache lazily and LinkActDataByName reads it after a
        /// stream load. An entry is registered before its file is read, so a file that loads
        /// nothing still leaves a key holding an empty template.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<string, XplActTemplate> m_dictAllBehitAct;
        /// <summary>
        /// Skill behit acting templates keyed by the skill behit file name. They are filled by
        /// LoadBeHitSkillActingFile in the same register-then-load way as the behit cache above,
        /// and read by LinkActDataByName when templates come from the stream.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<string, XplActTemplate> m_dictSkillBehitAct;
        /// <summary>
        /// Active acting templates keyed by act file name. The default acting set lives here under
        /// XmlFile.ActingDef, and character and vehicle act files are added lazily by
        /// LoadActingFile. LoadActingDefFile clears the whole cache before reloading the default,
        /// which drops every other cached act file as well.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<string, XplActTemplate> m_dictAllActiveAct;
        /// <summary>
        /// Skill acting files keyed by the path constant they were loaded from: common, item and
        /// pit skill acting. LoadActingSkillFile fills this cache. The pit branch of
        /// LoadActingFile, GetSkillAct, GetSkillActDic and GetCommonSkillActDic read from it.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<string, XplActTemplate> m_dictOtherSkillAct;
        /// <summary>
        /// The five hit maps (ground, air, lay, bounce, element) are string-to-string tables parsed
        /// from BeHitMap XML files. Every hero template is given these same dictionary instances by
        /// reference, not copies, so a later ParseBeHitMap run on them is seen by all templates at
        /// once.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<string, string> m_dictHitMapGround;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<string, string> m_dictHitMapAir;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<string, string> m_dictHitMapLay;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<string, string> m_dictHitMapBounce;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<string, string> m_dictHitMapElement;
        /// <summary>
        /// Model templates keyed by model id. ParseModelData fills this dictionary and does not
        /// register its entries in the all-template index. LoadBuddySkill and SerializeSingle look
        /// up or iterate models by model name.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, ModelTplData> m_dictModelData;
        /// <summary>
        /// Hero and monster templates keyed by the buddy table key. Characters are loaded up front.
        /// Monsters can be removed by ClearMonsterData and loaded back one at a time by
        /// ParseMonsterData.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, HeroTplData> m_dictBuddyData;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, BrokenTplData> m_dictBrokenData;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, DropedTplData> m_dictDropedData;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, JumpPointTplData> m_dictJumpPointData;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, PitTplData> m_dictPitData;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, MissileTplData> m_dictMissileData;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, CommanderTplData> m_dictCommanderData;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, SoulTpldata> m_dictSoulData;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, AuraTplData> m_dictAuraData;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, VehicleTplData> m_vehicleDict;
        /// <summary>
        /// Buddy display data keyed by buddy template id. ParseBuddyJHData puts the same BuddyJH
        /// object into this dictionary and into the display-id one below. After Deserialize the two
        /// dictionaries hold separate copies, because each one is written and read on its own.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, BuddyJH> m_dictBuddyJH;
        /// <summary>
        /// The same BuddyJH records keyed by display id instead of template id. Two records that
        /// share a display id make the Add in ParseBuddyJHData throw.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, BuddyJH> m_dictDisplayidBuddyJH;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, BuddyAct> m_dictBuddyAct;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, HeroBreakthrough> m_dictAllBreakthrough;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, BuddyRouse> m_dictBuddyRouse;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, BuddyLevel> m_dictBuddyLevel;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, BuddyTier> m_dictBuddyTier;
        /// <summary>
        /// Hero star data nested twice: the outer key selects a group and the inner key a star
        /// within it. Serialize writes -1 in place of the inner count for a null inner dictionary,
        /// and Deserialize restores that entry as null.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, Dictionary<int, HeroStar>> m_dictHeroStar;
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, Dictionary<int, HeroStarNormal>> m_dictHeroStarNormal;
        /// <summary>
        /// HUD blood entries keyed by the blood table key. ParseBloodTable fills this dictionary
        /// and GetBloodDataInfo reads it.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, BloodDataInfo> m_bloodDict;
        /// <summary>
        /// Element entries keyed by the element table key. Each entry carries an ordered mutex
        /// list, and GetRestraint reads that list by position.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, ElementDataInfo> m_elementDict;

        /// <summary>
        /// Writes every serialized dictionary in a fixed order. Each section starts with an Int32
        /// count, or -1 when the dictionary is null. Each entry is then a key, string or Int32,
        /// followed by a Boolean presence flag and, only when the flag is true, the value's own
        /// Serialize output. Deserialize reads the sections back in exactly this order, so a
        /// section added, removed or moved here must be changed there too.
        /// </summary>
        public override void Serialize()
        {
            // With no writer this returns before writing anything at all. Nothing in this method
            // reports that case to its caller.
            BinaryWriter bw = DataLayer.Instance.GetStreamWriter();
            if (bw == null)
                return;
            // Null and empty dictionaries are kept apart on the wire: null writes -1, and an empty
            // dictionary writes a count of 0 with no entries after it.
            if (m_dictAllBehitAct != null)
            {
                bw.Write(m_dictAllBehitAct.Count);
                foreach (var kv in m_dictAllBehitAct)
                {
                    // String keys go through DataUtil.Write, and the matching read in Deserialize
                    // is DataUtil.ReadString. The hit-map sections use the same pair for both key
                    // and value.
                    DataUtil.Write(bw, kv.Key);
                    // A null value is written as a single false flag with no payload, so the
                    // reader can rebuild the entry with a null value and still stay aligned with
                    // the stream.
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictSkillBehitAct != null)
            {
                bw.Write(m_dictSkillBehitAct.Count);
                foreach (var kv in m_dictSkillBehitAct)
                {
                    DataUtil.Write(bw, kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictAllActiveAct != null)
            {
                bw.Write(m_dictAllActiveAct.Count);
                foreach (var kv in m_dictAllActiveAct)
                {
                    DataUtil.Write(bw, kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictOtherSkillAct != null)
            {
                bw.Write(m_dictOtherSkillAct.Count);
                foreach (var kv in m_dictOtherSkillAct)
                {
                    DataUtil.Write(bw, kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictHitMapGround != null)
            {
                bw.Write(m_dictHitMapGround.Count);
                foreach (var kv in m_dictHitMapGround)
                {
                    DataUtil.Write(bw, kv.Key);
                    DataUtil.Write(bw, kv.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_dictHitMapAir != null)
            {
                bw.Write(m_dictHitMapAir.Count);
                foreach (var kv in m_dictHitMapAir)
                {
                    DataUtil.Write(bw, kv.Key);
                    DataUtil.Write(bw, kv.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_dictHitMapLay != null)
            {
                bw.Write(m_dictHitMapLay.Count);
                foreach (var kv in m_dictHitMapLay)
                {
                    DataUtil.Write(bw, kv.Key);
                    DataUtil.Write(bw, kv.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_dictHitMapBounce != null)
            {
                bw.Write(m_dictHitMapBounce.Count);
                foreach (var kv in m_dictHitMapBounce)
                {
                    DataUtil.Write(bw, kv.Key);
                    DataUtil.Write(bw, kv.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_dictHitMapElement != null)
            {
                bw.Write(m_dictHitMapElement.Count);
                foreach (var kv in m_dictHitMapElement)
                {
                    DataUtil.Write(bw, kv.Key);
                    DataUtil.Write(bw, kv.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            // Integer keys are written with BinaryWriter.Write(int), which is four bytes
            // little-endian. Deserialize reads them back with ReadInt32.
            if (m_dictModelData != null)
            {
                bw.Write(m_dictModelData.Count);
                foreach (var kv in m_dictModelData)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictBuddyData != null)
            {
                bw.Write(m_dictBuddyData.Count);
                foreach (var kv in m_dictBuddyData)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictBrokenData != null)
            {
                bw.Write(m_dictBrokenData.Count);
                foreach (var kv in m_dictBrokenData)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictDropedData != null)
            {
                bw.Write(m_dictDropedData.Count);
                foreach (var kv in m_dictDropedData)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictJumpPointData != null)
            {
                bw.Write(m_dictJumpPointData.Count);
                foreach (var kv in m_dictJumpPointData)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictPitData != null)
            {
                bw.Write(m_dictPitData.Count);
                foreach (var kv in m_dictPitData)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictMissileData != null)
            {
                bw.Write(m_dictMissileData.Count);
                foreach (var kv in m_dictMissileData)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictCommanderData != null)
            {
                bw.Write(m_dictCommanderData.Count);
                foreach (var kv in m_dictCommanderData)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictSoulData != null)
            {
                bw.Write(m_dictSoulData.Count);
                foreach (var kv in m_dictSoulData)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictAuraData != null)
            {
                bw.Write(m_dictAuraData.Count);
                foreach (var kv in m_dictAuraData)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_vehicleDict != null)
            {
                bw.Write(m_vehicleDict.Count);
                foreach (var kv in m_vehicleDict)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictBuddyJH != null)
            {
                bw.Write(m_dictBuddyJH.Count);
                foreach (var kv in m_dictBuddyJH)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictDisplayidBuddyJH != null)
            {
                bw.Write(m_dictDisplayidBuddyJH.Count);
                foreach (var kv in m_dictDisplayidBuddyJH)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictBuddyAct != null)
            {
                bw.Write(m_dictBuddyAct.Count);
                foreach (var kv in m_dictBuddyAct)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictAllBreakthrough != null)
            {
                bw.Write(m_dictAllBreakthrough.Count);
                foreach (var kv in m_dictAllBreakthrough)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictBuddyRouse != null)
            {
                bw.Write(m_dictBuddyRouse.Count);
                foreach (var kv in m_dictBuddyRouse)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictBuddyLevel != null)
            {
                bw.Write(m_dictBuddyLevel.Count);
                foreach (var kv in m_dictBuddyLevel)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_dictBuddyTier != null)
            {
                bw.Write(m_dictBuddyTier.Count);
                foreach (var kv in m_dictBuddyTier)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            // The nested star sections write the outer key, then the inner count (or -1), then for
            // each inner entry an Int32 star key, a presence flag and the star's data.
            if (m_dictHeroStar != null)
            {
                bw.Write(m_dictHeroStar.Count);
                foreach (var kv in m_dictHeroStar)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(kv.Value.Count);
                        foreach (var kk in kv.Value)
                        {
                            bw.Write(kk.Key);
                            if (kk.Value != null)
                            {
                                bw.Write(true);
                                kk.Value.Serialize(bw);
                            }
                            else
                            {
                                bw.Write(false);
                            }
                        }
                    }
                    else
                    {
                        // A null inner star dictionary is written as -1 where its count would go.
                        // The outer entry is still written, so it comes back from the stream with
                        // a null value.
                        bw.Write(-1);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_dictHeroStarNormal != null)
            {
                bw.Write(m_dictHeroStarNormal.Count);
                foreach (var kv in m_dictHeroStarNormal)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(kv.Value.Count);
                        foreach (var kk in kv.Value)
                        {
                            bw.Write(kk.Key);
                            if (kk.Value != null)
                            {
                                bw.Write(true);
                                kk.Value.Serialize(bw);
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
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_bloodDict != null)
            {
                bw.Write(m_bloodDict.Count);
                foreach (var kv in m_bloodDict)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
            if (m_elementDict != null)
            {
                bw.Write(m_elementDict.Count);
                foreach (var kv in m_elementDict)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
        }

        /// <summary>
        /// Mirrors Serialize section by section, and each dictionary is created with its stored
        /// count as capacity. A section whose count is -1 leaves its field untouched, so it keeps
        /// whatever Initialize or an earlier load put there instead of becoming null. The reader is
        /// read from the first byte with no null check, and the method finishes by calling
        /// Deserialize_End to rebuild the links that were not stored.
        /// </summary>
        public override void Deserialize()
        {
            BinaryReader br = DataLayer.Instance.GetStreamReader();
            int count = br.ReadInt32();
            if (count != -1)
            {
                m_dictAllBehitAct = new Dictionary<string, XplActTemplate>(count);
                for (int i = 0; i < count; ++i)
                {
                    string key = DataUtil.ReadString(br);
                    XplActTemplate value = null;
                    if (br.ReadBoolean())
                    {
                        value = new XplActTemplate();
                        value.Deserialize(br);
                    }
                    // Dictionary.Add throws on a repeated key. A stream written by Serialize comes
                    // from a dictionary, so its keys are already unique.
                    m_dictAllBehitAct.Add(key, value);
                }
            }
            int skillBehitActCount = br.ReadInt32();
            if (skillBehitActCount != -1)
            {
                m_dictSkillBehitAct = new Dictionary<string, XplActTemplate>(skillBehitActCount);
                for (int i = 0; i < skillBehitActCount; ++i)
                {
                    string key = DataUtil.ReadString(br);
                    XplActTemplate value = null;
                    if (br.ReadBoolean())
                    {
                        value = new XplActTemplate();
                        value.Deserialize(br);
                    }
                    m_dictSkillBehitAct.Add(key, value);
                }
            }
            int allActiveActCount = br.ReadInt32();
            if (allActiveActCount != -1)
            {
                m_dictAllActiveAct = new Dictionary<string, XplActTemplate>(allActiveActCount);
                for (int i = 0; i < allActiveActCount; ++i)
                {
                    string key = DataUtil.ReadString(br);
                    XplActTemplate value = null;
                    if (br.ReadBoolean())
                    {
                        value = new XplActTemplate();
                        value.Deserialize(br);
                    }
                    m_dictAllActiveAct.Add(key, value);
                }
            }
            int otherSkillActCount = br.ReadInt32();
            if (otherSkillActCount != -1)
            {
                m_dictOtherSkillAct = new Dictionary<string, XplActTemplate>(otherSkillActCount);
                for (int i = 0; i < otherSkillActCount; ++i)
                {
                    string key = DataUtil.ReadString(br);
                    XplActTemplate value = null;
                    if (br.ReadBoolean())
                    {
                        value = new XplActTemplate();
                        value.Deserialize(br);
                    }
                    m_dictOtherSkillAct.Add(key, value);
                }
            }
            int hitMapGroundCount = br.ReadInt32();
            if (hitMapGroundCount != -1)
            {
                m_dictHitMapGround = new Dictionary<string, string>(hitMapGroundCount);
                for (int i = 0; i < hitMapGroundCount; ++i)
                {
                    string key = DataUtil.ReadString(br);
                    string value = DataUtil.ReadString(br);
                    m_dictHitMapGround.Add(key, value);
                }
            }
            int hitMapAirCount = br.ReadInt32();
            if (hitMapAirCount != -1)
            {
                m_dictHitMapAir = new Dictionary<string, string>(hitMapAirCount);
                for (int i = 0; i < hitMapAirCount; ++i)
                {
                    string key = DataUtil.ReadString(br);
                    string value = DataUtil.ReadString(br);
                    m_dictHitMapAir.Add(key, value);
                }
            }
            int hitMapLayCount = br.ReadInt32();
            if (hitMapLayCount != -1)
            {
                m_dictHitMapLay = new Dictionary<string, string>(hitMapLayCount);
                for (int i = 0; i < hitMapLayCount; ++i)
                {
                    string key = DataUtil.ReadString(br);
                    string value = DataUtil.ReadString(br);
                    m_dictHitMapLay.Add(key, value);
                }
            }
            int hitMapBounceCount = br.ReadInt32();
            if (hitMapBounceCount != -1)
            {
                m_dictHitMapBounce = new Dictionary<string, string>(hitMapBounceCount);
                for (int i = 0; i < hitMapBounceCount; ++i)
                {
                    string key = DataUtil.ReadString(br);
                    string value = DataUtil.ReadString(br);
                    m_dictHitMapBounce.Add(key, value);
                }
            }
            int hitMapElementCount = br.ReadInt32();
            if (hitMapElementCount != -1)
            {
                m_dictHitMapElement = new Dictionary<string, string>(hitMapElementCount);
                for (int i = 0; i < hitMapElementCount; ++i)
                {
                    string key = DataUtil.ReadString(br);
                    string value = DataUtil.ReadString(br);
                    m_dictHitMapElement.Add(key, value);
                }
            }
            int modelDataCount = br.ReadInt32();
            if (modelDataCount != -1)
            {
                m_dictModelData = new Dictionary<int, ModelTplData>(modelDataCount);
                for (int i = 0; i < modelDataCount; ++i)
                {
                    int key = br.ReadInt32();
                    ModelTplData value = null;
                    if (br.ReadBoolean())
                    {
                        value = new ModelTplData();
                        value.Deserialize(br);
                    }
                    m_dictModelData.Add(key, value);
                }
            }
            int buddyDataCount = br.ReadInt32();
            if (buddyDataCount != -1)
            {
                m_dictBuddyData = new Dictionary<int, HeroTplData>(buddyDataCount);
                for (int i = 0; i < buddyDataCount; ++i)
                {
                    int key = br.ReadInt32();
                    HeroTplData value = null;
                    if (br.ReadBoolean())
                    {
                        value = new HeroTplData();
                        value.Deserialize(br);
                    }
                    m_dictBuddyData.Add(key, value);
                }
            }
            int brokenDataCount = br.ReadInt32();
            if (brokenDataCount != -1)
            {
                m_dictBrokenData = new Dictionary<int, BrokenTplData>(brokenDataCount);
                for (int i = 0; i < brokenDataCount; ++i)
                {
                    int key = br.ReadInt32();
                    BrokenTplData value = null;
                    if (br.ReadBoolean())
                    {
                        value = new BrokenTplData();
                        value.Deserialize(br);
                    }
                    m_dictBrokenData.Add(key, value);
                }
            }
            int dropedDataCount = br.ReadInt32();
            if (dropedDataCount != -1)
            {
                m_dictDropedData = new Dictionary<int, DropedTplData>(dropedDataCount);
                for (int i = 0; i < dropedDataCount; ++i)
                {
                    int key = br.ReadInt32();
                    DropedTplData value = null;
                    if (br.ReadBoolean())
                    {
                        value = new DropedTplData();
                        value.Deserialize(br);
                    }
                    m_dictDropedData.Add(key, value);
                }
            }
            int jumpPointDataCount = br.ReadInt32();
            if (jumpPointDataCount != -1)
            {
                m_dictJumpPointData = new Dictionary<int, JumpPointTplData>(jumpPointDataCount);
                for (int i = 0; i < jumpPointDataCount; ++i)
                {
                    int key = br.ReadInt32();
                    JumpPointTplData value = null;
                    if (br.ReadBoolean())
                    {
                        value = new JumpPointTplData();
                        value.Deserialize(br);
                    }
                    m_dictJumpPointData.Add(key, value);
                }
            }
            int pitDataCount = br.ReadInt32();
            if (pitDataCount != -1)
            {
                m_dictPitData = new Dictionary<int, PitTplData>(pitDataCount);
                for (int i = 0; i < pitDataCount; ++i)
                {
                    int key = br.ReadInt32();
                    PitTplData value = null;
                    if (br.ReadBoolean())
                    {
                        value = new PitTplData();
                        value.Deserialize(br);
                    }
                    m_dictPitData.Add(key, value);
                }
            }
            int missileDataCount = br.ReadInt32();
            if (missileDataCount != -1)
            {
                m_dictMissileData = new Dictionary<int, MissileTplData>(missileDataCount);
                for (int i = 0; i < missileDataCount; ++i)
                {
                    int key = br.ReadInt32();
                    MissileTplData value = null;
                    if (br.ReadBoolean())
                    {
                        value = new MissileTplData();
                        value.Deserialize(br);
                    }
                    m_dictMissileData.Add(key, value);
                }
            }
            int commanderDataCount = br.ReadInt32();
            if (commanderDataCount != -1)
            {
                m_dictCommanderData = new Dictionary<int, CommanderTplData>(commanderDataCount);
                for (int i = 0; i < commanderDataCount; ++i)
                {
                    int key = br.ReadInt32();
                    CommanderTplData value = null;
                    if (br.ReadBoolean())
                    {
                        value = new CommanderTplData();
                        value.Deserialize(br);
                    }
                    m_dictCommanderData.Add(key, value);
                }
            }
            int soulDataCount = br.ReadInt32();
            if (soulDataCount != -1)
            {
                m_dictSoulData = new Dictionary<int, SoulTpldata>(soulDataCount);
                for (int i = 0; i < soulDataCount; ++i)
                {
                    int key = br.ReadInt32();
                    SoulTpldata value = null;
                    if (br.ReadBoolean())
                    {
                        value = new SoulTpldata();
                        value.Deserialize(br);
                    }
                    m_dictSoulData.Add(key, value);
                }
            }
            int auraDataCount = br.ReadInt32();
            if (auraDataCount != -1)
            {
                m_dictAuraData = new Dictionary<int, AuraTplData>(auraDataCount);
                for (int i = 0; i < auraDataCount; ++i)
                {
                    int key = br.ReadInt32();
                    AuraTplData value = null;
                    if (br.ReadBoolean())
                    {
                        value = new AuraTplData();
                        value.Deserialize(br);
                    }
                    m_dictAuraData.Add(key, value);
                }
            }
            int vehicleCount = br.ReadInt32();
            if (vehicleCount != -1)
            {
                m_vehicleDict = new Dictionary<int, VehicleTplData>(vehicleCount);
                for (int i = 0; i < vehicleCount; ++i)
                {
                    int key = br.ReadInt32();
                    VehicleTplData value = null;
                    if (br.ReadBoolean())
                    {
                        value = new VehicleTplData();
                        value.Deserialize(br);
                    }
                    m_vehicleDict.Add(key, value);
                }
            }
            int buddyJHCount = br.ReadInt32();
            if (buddyJHCount != -1)
            {
                m_dictBuddyJH = new Dictionary<int, BuddyJH>(buddyJHCount);
                for (int i = 0; i < buddyJHCount; ++i)
                {
                    int key = br.ReadInt32();
                    BuddyJH value = null;
                    if (br.ReadBoolean())
                    {
                        value = new BuddyJH();
                        value.Deserialize(br);
                    }
                    m_dictBuddyJH.Add(key, value);
                }
            }
            int displayidBuddyJHCount = br.ReadInt32();
            if (displayidBuddyJHCount != -1)
            {
                m_dictDisplayidBuddyJH = new Dictionary<int, BuddyJH>(displayidBuddyJHCount);
                for (int i = 0; i < displayidBuddyJHCount; ++i)
                {
                    int key = br.ReadInt32();
                    BuddyJH value = null;
                    if (br.ReadBoolean())
                    {
                        value = new BuddyJH();
                        value.Deserialize(br);
                    }
                    m_dictDisplayidBuddyJH.Add(key, value);
                }
            }
            int buddyActCount = br.ReadInt32();
            if (buddyActCount != -1)
            {
                m_dictBuddyAct = new Dictionary<int, BuddyAct>(buddyActCount);
                for (int i = 0; i < buddyActCount; ++i)
                {
                    int key = br.ReadInt32();
                    BuddyAct value = null;
                    if (br.ReadBoolean())
                    {
                        value = new BuddyAct();
                        value.Deserialize(br);
                    }
                    m_dictBuddyAct.Add(key, value);
                }
            }
            int allBreakthroughCount = br.ReadInt32();
            if (allBreakthroughCount != -1)
            {
                m_dictAllBreakthrough = new Dictionary<int, HeroBreakthrough>(allBreakthroughCount);
                for (int i = 0; i < allBreakthroughCount; ++i)
                {
                    int key = br.ReadInt32();
                    HeroBreakthrough value = null;
                    if (br.ReadBoolean())
                    {
                        value = new HeroBreakthrough();
                        value.Deserialize(br);
                    }
                    m_dictAllBreakthrough.Add(key, value);
                }
            }
            int buddyRouseCount = br.ReadInt32();
            if (buddyRouseCount != -1)
            {
                m_dictBuddyRouse = new Dictionary<int, BuddyRouse>(buddyRouseCount);
                for (int i = 0; i < buddyRouseCount; ++i)
                {
                    int key = br.ReadInt32();
                    BuddyRouse value = null;
                    if (br.ReadBoolean())
                    {
                        value = new BuddyRouse();
                        value.Deserialize(br);
                    }
                    m_dictBuddyRouse.Add(key, value);
                }
            }
            int buddyLevelCount = br.ReadInt32();
            if (buddyLevelCount != -1)
            {
                m_dictBuddyLevel = new Dictionary<int, BuddyLevel>(buddyLevelCount);
                for (int i = 0; i < buddyLevelCount; ++i)
                {
                    int key = br.ReadInt32();
                    BuddyLevel value = null;
                    if (br.ReadBoolean())
                    {
                        value = new BuddyLevel();
                        value.Deserialize(br);
                    }
                    m_dictBuddyLevel.Add(key, value);
                }
            }
            int buddyTierCount = br.ReadInt32();
            if (buddyTierCount != -1)
            {
                m_dictBuddyTier = new Dictionary<int, BuddyTier>(buddyTierCount);
                for (int i = 0; i < buddyTierCount; ++i)
                {
                    int key = br.ReadInt32();
                    BuddyTier value = null;
                    if (br.ReadBoolean())
                    {
                        value = new BuddyTier();
                        value.Deserialize(br);
                    }
                    m_dictBuddyTier.Add(key, value);
                }
            }
            // The nested star read is the inverse of the writer: outer key, inner count, and then,
            // unless that count is -1, that many inner entries of key, flag and optional value.
            int heroStarCount = br.ReadInt32();
            if (heroStarCount != -1)
            {
                m_dictHeroStar = new Dictionary<int, Dictionary<int, HeroStar>>(heroStarCount);
                for (int i = 0; i < heroStarCount; ++i)
                {
                    int key = br.ReadInt32();
                    Dictionary<int, HeroStar> stars = null;
                    int starCount = br.ReadInt32();
                    if (starCount != -1)
                    {
                        stars = new Dictionary<int, HeroStar>(starCount);
                        for (int j = 0; j < starCount; ++j)
                        {
                            int starKey = br.ReadInt32();
                            HeroStar star = null;
                            if (br.ReadBoolean())
                            {
                                star = new HeroStar();
                                star.Deserialize(br);
                            }
                            stars.Add(starKey, star);
                        }
                    }
                    m_dictHeroStar.Add(key, stars);
                }
            }
            int heroStarNormalCount = br.ReadInt32();
            if (heroStarNormalCount != -1)
            {
                m_dictHeroStarNormal = new Dictionary<int, Dictionary<int, HeroStarNormal>>(heroStarNormalCount);
                for (int i = 0; i < heroStarNormalCount; ++i)
                {
                    int key = br.ReadInt32();
                    Dictionary<int, HeroStarNormal> stars = null;
                    int starNormalCount = br.ReadInt32();
                    if (starNormalCount != -1)
                    {
                        stars = new Dictionary<int, HeroStarNormal>(starNormalCount);
                        for (int j = 0; j < starNormalCount; ++j)
                        {
                            int starKey = br.ReadInt32();
                            HeroStarNormal star = null;
                            if (br.ReadBoolean())
                            {
                                star = new HeroStarNormal();
                                star.Deserialize(br);
                            }
                            stars.Add(starKey, star);
                        }
                    }
                    m_dictHeroStarNormal.Add(key, stars);
                }
            }
            int bloodCount = br.ReadInt32();
            if (bloodCount != -1)
            {
                m_bloodDict = new Dictionary<int, BloodDataInfo>(bloodCount);
                for (int i = 0; i < bloodCount; ++i)
                {
                    int key = br.ReadInt32();
                    BloodDataInfo value = null;
                    if (br.ReadBoolean())
                    {
                        value = new BloodDataInfo();
                        value.Deserialize(br);
                    }
                    m_bloodDict.Add(key, value);
                }
            }
            int elementCount = br.ReadInt32();
            if (elementCount != -1)
            {
                m_elementDict = new Dictionary<int, ElementDataInfo>(elementCount);
                for (int i = 0; i < elementCount; ++i)
                {
                    int key = br.ReadInt32();
                    ElementDataInfo value = null;
                    if (br.ReadBoolean())
                    {
                        value = new ElementDataInfo();
                        value.Deserialize(br);
                    }
                    m_elementDict.Add(key, value);
                }
            }
            // Runs after every section has been read, because it links templates to the acting and
            // hit-map dictionaries that were restored above.
            Deserialize_End();
        }
        #endregion

        #region Load用

        /// <summary>
        /// An index from template id to any template type, filled by AddToAllDict during parsing or
        /// by Deserialize_End after a stream load. Initialize creates it, and it is not serialized.
        /// </summary>
        private Dictionary<int, EntityTplData> m_dictAllTemplate;
        /// <summary>
        /// Per-model skill acting data keyed by model name. LoadSkillActingSkill fills it, and
        /// ClearSkillActingData empties it.
        /// </summary>
        private Dictionary<string, EntitySkillActingData> m_dictEntitySkillActing;
        /// <summary>
        /// The default acting set. LoadActingFile and LinkActDataByName use it when a template
        /// names no act file. Initialize gives it an empty template, so that fallback has a
        /// dictionary even before the default file is found.
        /// </summary>
        private XplActTemplate m_dictActing;
        /// <summary>
        /// Set to true by Deserialize_End. LoadSkillActingSkill then loads per-model skill acting
        /// from its binary instead of parsing tables.
        /// </summary>
        bool formStream = false;
        public static StreamWriter bwData;

        private class SamInfo
        {
            public int nCount = 0;
            public List<string> listAll = new List<string>();

            public void Increase(EntityTplData entitydata)
            {
                if (entitydata != null)
                    listAll.Add(entitydata.strName + "|" + entitydata.nTemplateID);
                nCount++;
            }

            public void Increase(string strName)
            {
                if (!string.IsNullOrEmpty(strName))
                    listAll.Add(strName);
                nCount++;
            }
        }

        /// <summary>
        /// Returns the live buddy dictionary. Assigning a new one does not touch the all-template
        /// index, so GetEntityTempByID can still return templates that are no longer in this
        /// dictionary.
        /// </summary>
        public Dictionary<int, HeroTplData> dictBuddyData
        {
            get { return m_dictBuddyData; }
            set { m_dictBuddyData = value; }
        }
        /// <summary>
        /// Creates every container that the parse and link methods add to. It must run before
        /// LoadGameData, and before Deserialize_End, which adds to the all-template and per-model
        /// caches it creates. The loaded-skill marker dictionary is not reset here.
        /// </summary>
        public override bool Initialize()
        {
            m_dictAllTemplate = new Dictionary<int, EntityTplData>();

            m_dictModelData = new Dictionary<int, ModelTplData>();
            m_dictBuddyData = new Dictionary<int, HeroTplData>();
            m_dictBrokenData = new Dictionary<int, BrokenTplData>();
            m_dictDropedData = new Dictionary<int, DropedTplData>();
            m_dictSoulData = new Dictionary<int, SoulTpldata>();
            m_dictAuraData = new Dictionary<int, AuraTplData>();
            m_dictJumpPointData = new Dictionary<int, JumpPointTplData>();
            m_dictPitData = new Dictionary<int, PitTplData>();
            m_dictMissileData = new Dictionary<int, MissileTplData>();
            m_dictCommanderData = new Dictionary<int, CommanderTplData>();
            m_vehicleDict = new Dictionary<int, VehicleTplData>();

            m_dictHitMapGround = new Dictionary<string, string>();
            m_dictHitMapAir = new Dictionary<string, string>();
            m_dictHitMapLay = new Dictionary<string, string>();
            m_dictHitMapBounce = new Dictionary<string, string>();
            m_dictHitMapElement = new Dictionary<string, string>();
            m_dictActing = new XplActTemplate();
            m_dictBuddyJH = new Dictionary<int, BuddyJH>();
            m_dictDisplayidBuddyJH = new Dictionary<int, BuddyJH>();
            m_dictBuddyAct = new Dictionary<int, BuddyAct>();

            m_dictAllBehitAct = new Dictionary<string, XplActTemplate>();
            m_dictAllActiveAct = new Dictionary<string, XplActTemplate>();
            m_dictOtherSkillAct = new Dictionary<string, XplActTemplate>();
            m_dictSkillBehitAct = new Dictionary<string, XplActTemplate>();

            m_dictAllBreakthrough = new Dictionary<int, HeroBreakthrough>();
            m_dictBuddyRouse = new Dictionary<int, BuddyRouse>();
            m_dictBuddyLevel = new Dictionary<int, BuddyLevel>();
            m_dictBuddyTier = new Dictionary<int, BuddyTier>();
            m_bloodDict = new Dictionary<int, BloodDataInfo>();
            m_elementDict = new Dictionary<int, ElementDataInfo>();
            m_dictEntitySkillActing = new Dictionary<string, EntitySkillActingData>();
            m_dictHeroStar = new Dictionary<int, Dictionary<int, HeroStar>>();
            m_dictHeroStarNormal = new Dictionary<int, Dictionary<int, HeroStarNormal>>();

            return true;
        }

        /// <summary>
        /// The call order matters. The default acting set and the behit maps are loaded first,
        /// because the hero and pit parsers link to them. The pit skill acting file must be in the
        /// skill acting cache before ParsePitData runs. Templates go through AddToAllDict in this
        /// order, so when two types share an id, the type parsed later replaces the earlier one in
        /// the index.
        /// </summary>
        public override void LoadGameData()
        {
            // Sets the default acting set that templates with no act file of their own fall back
            // to.
            LoadActingDefFile();
            LoadBeHitMapDefFile();

            // The three skill acting files are loaded in turn. Each one is read only the first
            // time its path is seen.
            LoadActingSkillFile(XmlFile.CommonSkillActingPath);
            LoadActingSkillFile(XmlFile.ItemSkillActingPath);
            LoadActingSkillFile(XmlFile.PitSkillActingPath);

            // The model dictionary is built before the hero data. LoadBuddySkill later looks
            // models up in it by model name.
            ParseModelData();
            // The hero parse also loads each hero's acting and behit files and links the hit maps.
            // It must run before ParseBuddyJHData, which copies hero icons into the BuddyJH
            // records.
            ParseHeroData();
            ParseDropedData();
            ParseBrokenData();
            ParseSoulData();
            ParseAuraData();
            ParseMissileData();
            ParseCommanderData();
            ParseJumpPointData();
            // Each pit's acting is built here from the pit skill acting file loaded above and from
            // the skill table's pit skill data.
            ParsePitData();
            ParseVehicle();
            ParseBuddyJHData();
            ParseBuddyActData();
            ParseBreakthroughData();
            ParseBuddyRouseData();
            ParseBuddyLevelData();
            ParseBuddyTierData();
            ParseHeroStarNormalData();
            ParseBloodTable();
            ParseElementTable();
        }

        /// <summary>
        /// Writes one binary per non-character buddy template, through MonsterBuddyData, and one
        /// binary per model, through EntitySkillActingData, all under the given directory.
        /// ParseMonsterData and LoadSkillActingSkill later load these files back. The buddy and
        /// model dictionaries must already be filled.
        /// </summary>
        public override void SerializeSingle(string bineryDir)
        {
            foreach (var kv in m_dictBuddyData)
            {
                HeroTplData tplData = kv.Value;
                // Templates whose kind is exactly "CharacterEntity" are skipped here. They stay in
                // the main entity stream written by Serialize.
                if (tplData.strKind != "CharacterEntity")
                {
                    // The steps run in this fixed order: create the output file, initialize, load,
                    // serialize, then save the stream to disk.
                    MonsterBuddyData buddy = new MonsterBuddyData(tplData.nTemplateID);
                    buddy.TplData = tplData;
                    buddy.CreateBinery(bineryDir);
                    buddy.Initialize();
                    buddy.LoadGameData();
                    buddy.Serialize();
                    buddy.SaveStreamData();
                }
            }
            // Each model gets its own skill acting binary. The exporter is given this instance so
            // it can read the shared acting data held here.
            foreach (var kv in m_dictModelData)
            {
                ModelTplData model = kv.Value;
                EntitySkillActingData entitySkillAct = new EntitySkillActingData(model, this);
                entitySkillAct.CreateBinery(bineryDir);
                entitySkillAct.Initialize();
                entitySkillAct.LoadGameData();
                entitySkillAct.Serialize();
                entitySkillAct.SaveStreamData();
            }
        }

        /// <summary>
        /// Rebuilds the state that Serialize does not store. It fills the all-template index from
        /// each restored type dictionary and points every template's acting dictionaries back into
        /// the restored acting caches. The base class runs first.
        /// </summary>
        public override void Deserialize_End()
        {
            base.Deserialize_End();
            // From here on, LoadSkillActingSkill reads per-model binaries instead of parsing
            // tables.
            formStream = true;
            // Throws KeyNotFoundException if the cached stream has no default acting entry.
            // Every template with an empty act file name is pointed at this acting set, so it has
            // to be resolved before the loops below run.
            m_dictActing = m_dictAllActiveAct[XmlFile.ActingDef];
            // Unlike AddToAllDict, this uses Add, so a template id that appears in two of the type
            // dictionaries throws ArgumentException instead of replacing the first entry.
            foreach (var kv in m_dictBuddyData)
            {
                HeroTplData data = kv.Value;
                m_dictAllTemplate.Add(kv.Key, data);
                LinkActDataByName(data.strActFile, data.strBeHitSkillActingFile, data.strBeHitFile, ref data.dictActing, ref data.dictBeHitActing, ref data.dictBeHitSkillActing);
                // Only buddy templates get the shared hit maps here. The other types only get
                // their acting links.
                LinkBeHitMap(ref data);
            }
            foreach (var kv in m_dictBrokenData)
            {
                BrokenTplData data = kv.Value;
                m_dictAllTemplate.Add(kv.Key, data);
                LinkActDataByName(data.strActFile, data.strBeHitSkillActingFile, data.strBeHitFile, ref data.dictActing, ref data.dictBeHitActing, ref data.dictBeHitSkillActing);
            }
            foreach (var kv in m_dictDropedData)
            {
                DropedTplData data = kv.Value;
                m_dictAllTemplate.Add(kv.Key, data);
                LinkActDataByName(data.strActFile, data.strBeHitSkillActingFile, data.strBeHitFile, ref data.dictActing, ref data.dictBeHitActing, ref data.dictBeHitSkillActing);
            }
            foreach (var kv in m_dictJumpPointData)
            {
                JumpPointTplData data = kv.Value;
                m_dictAllTemplate.Add(kv.Key, data);
                LinkActDataByName(data.strActFile, data.strBeHitSkillActingFile, data.strBeHitFile, ref data.dictActing, ref data.dictBeHitActing, ref data.dictBeHitSkillActing);
            }

            foreach (var kv in m_dictPitData)
            {
                PitTplData data = kv.Value;
                m_dictAllTemplate.Add(kv.Key, data);
                LinkActDataByName(data.strActFile, data.strBeHitSkillActingFile, data.strBeHitFile, ref data.dictActing, ref data.dictBeHitActing, ref data.dictBeHitSkillActing);
            }
            foreach (var kv in m_dictMissileData)
            {
                MissileTplData data = kv.Value;
                m_dictAllTemplate.Add(kv.Key, data);
                LinkActDataByName(data.strActFile, data.strBeHitSkillActingFile, data.strBeHitFile, ref data.dictActing, ref data.dictBeHitActing, ref data.dictBeHitSkillActing);
            }
            foreach (var kv in m_dictCommanderData)
            {
                CommanderTplData data = kv.Value;
                m_dictAllTemplate.Add(kv.Key, data);
                LinkActDataByName(data.strActFile, data.strBeHitSkillActingFile, data.strBeHitFile, ref data.dictActing, ref data.dictBeHitActing, ref data.dictBeHitSkillActing);
            }
            foreach (var kv in m_dictSoulData)
            {
                SoulTpldata data = kv.Value;
                m_dictAllTemplate.Add(kv.Key, data);
                LinkActDataByName(data.strActFile, data.strBeHitSkillActingFile, data.strBeHitFile, ref data.dictActing, ref data.dictBeHitActing, ref data.dictBeHitSkillActing);
            }
            foreach (var kv in m_dictAuraData)
            {
                AuraTplData data = kv.Value;
                m_dictAllTemplate.Add(kv.Key, data);
                LinkActDataByName(data.strActFile, data.strBeHitSkillActingFile, data.strBeHitFile, ref data.dictActing, ref data.dictBeHitActing, ref data.dictBeHitSkillActing);
            }
            foreach (var kv in m_vehicleDict)
            {
                VehicleTplData data = kv.Value;
                m_dictAllTemplate.Add(kv.Key, data);
                LinkActDataByName(data.strActFile, data.strBeHitSkillActingFile, data.strBeHitFile, ref data.dictActing, ref data.dictBeHitActing, ref data.dictBeHitSkillActing);
            }
        }
        #endregion

        #region 属性相关

        public string GetBloodSpriteName(int nTemplateID)
        {
            return "";
        }

        /// <summary>
        /// Returns the icon of the blood entry stored under this key, or null when no entry exists.
        /// </summary>
        public string GetBloodSpriteNameByBloodID(int nBloodID)
        {
            BloodDataInfo tempEntity = GetBloodDataInfo(nBloodID);
            if (tempEntity != null)
            {
                return tempEntity.strIcon;
            }
            else
                return null;
        }

        /// <summary>
        /// Lookup by the blood table key, which is what ParseBloodTable uses as the dictionary key.
        /// Returns null when the key is absent.
        /// </summary>
        public BloodDataInfo GetBloodDataInfo(int nBloodID)
        {
            BloodDataInfo tempEntity = null;
            if (m_bloodDict.TryGetValue(nBloodID, out tempEntity))
            {
                return tempEntity;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the element entry for this key, or null when it is absent. GetElementAttrID,
        /// GetRestraint and IsMutex all build on this lookup.
        /// </summary>
        public ElementDataInfo GetElementDataInfo(int nElementID)
        {
            ElementDataInfo tempEntity = null;
            if (m_elementDict.TryGetValue(nElementID, out tempEntity))
            {
                return tempEntity;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns 0 when the element is unknown. Otherwise returns the attribute id copied from
        /// the element table.
        /// </summary>
        public int GetElementAttrID(int nElementID)
        {
            int nAttrID = 0;
            ElementDataInfo tempEntity = GetElementDataInfo(nElementID);
            if (tempEntity != null)
            {
                nAttrID = tempEntity.nElementAttrID;
            }
            return nAttrID;
        }

        /// <summary>
        /// Only the first two mutex entries of the attacking element matter here. The first gives 1
        /// and the second gives 2, and any other target or an unknown element gives 0. For example,
        /// with a mutex string "3;150|5;80", target 3 gives 1, target 5 gives 2, and target 4 gives
        /// 0.
        /// </summary>
        public int GetRestraint(int nAttackElementID, int nTargetElementID)
        {
            int nRestraint = 0;
            ElementDataInfo tempEntity = GetElementDataInfo(nAttackElementID);
            if (tempEntity != null && tempEntity.mutexList != null)
            {
                if (tempEntity.mutexList.Count > 0 && tempEntity.mutexList[0].nKey == nTargetElementID)
                {
                    //克制
                    nRestraint = 1;
                }
                else if (tempEntity.mutexList.Count > 1 && tempEntity.mutexList[1].nKey == nTargetElementID)
                {
                    //被克制
                    nRestraint = 2;
                }
            }

            return nRestraint;
        }

        /// <summary>
        /// Scans the whole mutex list, not only the first two entries. The stored integer is read
        /// as a percentage: an entry "5;80" gives true with 0.8. When no entry matches, the out
        /// value is 0 and the method returns false.
        /// </summary>
        public bool IsMutex(int nElementID, int nTargetElementID, out double mutexDoubleValue)
        {
            ElementDataInfo tempEntity = GetElementDataInfo(nElementID);
            if (tempEntity != null)
            {
                for (int i = 0; i < tempEntity.mutexList.Count; i++)
                {
                    if (tempEntity.mutexList[i].nKey == nTargetElementID)
                    {
                        mutexDoubleValue = tempEntity.mutexList[i].nValue * 0.01;
                        return true;
                    }
                }
            }
            mutexDoubleValue = 0;
            return false;
        }

        /// <summary>
        /// 解析血条
        /// </summary>
        private void ParseBloodTable()
        {
            // Copies each blood row's id and icon. The key is the table key, and a key that is
            // already present keeps its first entry.
            var it = tablemgr.Instance.g_oTblBlood.m_hTblBlood.GetEnumerator();
            while (it.MoveNext())
            {
                BloodDataInfo data = new BloodDataInfo();
                data.nBloodID = it.Current.Value.m_nBloodId;
                data.strIcon = it.Current.Value.m_strIcon;
                if (!m_bloodDict.ContainsKey(it.Current.Key))
                {
                    m_bloodDict.Add(it.Current.Key, data);
                }
            }
        }

        /// <summary>
        /// 解析属性元素
        /// </summary>
        private void ParseElementTable()
        {
            // Builds each element entry from its row, keeps the mutex pairs in table order, and
            // keys the entry by the table key. A duplicate key keeps the first entry.
            var it = tablemgr.Instance.g_oTblElement.m_hTblElement.GetEnumerator();
            while (it.MoveNext())
            {
                ElementDataInfo data = new ElementDataInfo();
                data.nElementID = it.Current.Value.m_nElementId;
                data.strIcon = it.Current.Value.m_strIcon;
                data.strDesc = it.Current.Value.m_strDesc;
                // The mutex field has the form "targetId;percent|targetId;percent". Empty pieces
                // from doubled or trailing separators are dropped before parsing.
                string[] mutexList = it.Current.Value.m_strMutex.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < mutexList.Length; ++i)
                {
                    string[] mutex = mutexList[i].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                    // A piece with no ';' is skipped. A piece with two or more parts must start
                    // with two integers, otherwise int.Parse throws and the whole element parse
                    // stops.
                    if (mutex.Length > 1)
                    {
                        DoubleIntClass mutexData = new DoubleIntClass();
                        mutexData.nKey = int.Parse(mutex[0]);
                        mutexData.nValue = int.Parse(mutex[1]);
                        data.mutexList.Add(mutexData);
                    }
                }
                data.nElementAttrID = it.Current.Value.m_nAttrID;
                if (!m_elementDict.ContainsKey(it.Current.Key))
                {
                    m_elementDict.Add(it.Current.Key, data);
                }
            }
        }
        #endregion

        #region 属性计算

        public int GetEntityBaseAttr(int templateID, AttrID attrID)
        {
            return 0;
        }


        #region 英雄突破相关属性

        /// <summary>
        /// Returns the live dictionary, not a copy, so any change made by the caller changes the
        /// stored data.
        /// </summary>
        public Dictionary<int, HeroBreakthrough> GetBreakthroughDict()
        {
            return m_dictAllBreakthrough;
        }

        /// <summary>
        /// Returns 1 when the breakthrough level is not in the table.
        /// </summary>
        public int GetBuddyQuality(int breakthroughLevel)
        {
            HeroBreakthrough data;
            if (m_dictAllBreakthrough.TryGetValue(breakthroughLevel, out data))
            {
                return data.nQuality;
            }
            return 1;
        }

        /// <summary>
        /// Maps a level onto a cycle of 1 to 18, with 0 kept as 0. For example, 18 gives 18, 19
        /// gives 1 and 37 gives 1. A negative level keeps C#'s sign-preserving remainder, so -5
        /// gives -5.
        /// </summary>
        public int GetBreakthroughStage(int breakthroughLevel)
        {
            if (breakthroughLevel == 0)
            {
                return 0;
            }
            else if (breakthroughLevel % 18 == 0)
            {
                return 18;
            }
            else
                return breakthroughLevel % 18;
        }

        /// <summary>
        /// Returns null for a level that is not in the table.
        /// </summary>
        public HeroBreakthrough GetBreakthroughInfo(int breakthroughLevel)
        {
            HeroBreakthrough data = null;
            m_dictAllBreakthrough.TryGetValue(breakthroughLevel, out data);
            return data;
        }

        /// <summary>
        /// Walks the breakthroughs in enumeration order and stops at the first one above the given
        /// level. The result is only correct when the dictionary yields levels in ascending order,
        /// because any entries after the first larger level are dropped.
        /// </summary>
        public List<HeroBreakthrough> GetActiveBreakthrough(int breakthroughLevel)
        {
            List<HeroBreakthrough> list = new List<HeroBreakthrough>();
            foreach (HeroBreakthrough item in m_dictAllBreakthrough.Values)
            {
                if (item.nBreakthroughLevel > breakthroughLevel)
                {
                    break;
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Collects the breakthroughs at or below the level that share the quality of that level,
        /// in blocks of nine. The first nine go to firstNine and the rest to laterOnes, and
        /// laterOnes wins when it is non-empty. For example, 12 matches return only the last 3, and
        /// 9 matches return all 9.
        /// </summary>
        public List<HeroBreakthrough> GetBreakthroughs(int breakthroughLevel)
        {
            List<HeroBreakthrough> firstNine = new List<HeroBreakthrough>();
            List<HeroBreakthrough> laterOnes = new List<HeroBreakthrough>();
            // When the next level exists, the query moves up to it. For example, level 5 is
            // treated as 6 whenever 6 is a key, while the highest level stays as it is. The
            // quality used to filter the results is read after this step.
            if (BeBreakthroughLevel(breakthroughLevel + 1))
            {
                breakthroughLevel++;
            }
            // The quality of the possibly raised level decides which breakthroughs match. A level
            // that is not in the table falls back to quality 1.
            int nQuality = GetBuddyQuality(breakthroughLevel);
            foreach (HeroBreakthrough item in m_dictAllBreakthrough.Values)
            {
                if (item.nBreakthroughLevel > breakthroughLevel)
                {
                    break;
                }
                if (nQuality == item.nQuality)
                {
                    if (firstNine.Count < 9)
                    {
                        firstNine.Add(item);
                    }
                    else
                    {
                        laterOnes.Add(item);
                    }
                }
            }
            if (laterOnes.Count == 0)
            {
                return firstNine;
            }
            else
            {
                return laterOnes;
            }
        }

        /// <summary>
        /// Returns true only when the level is a key in the breakthrough table.
        /// </summary>
        public bool BeBreakthroughLevel(int breakthroughLevel)
        {
            HeroBreakthrough data;
            return m_dictAllBreakthrough.TryGetValue(breakthroughLevel, out data);
        }

        /// <summary>
        /// Returns true while the team level is below the level limit of this breakthrough, and
        /// also when the breakthrough level is unknown. It returns false only when the entry exists
        /// and the team level has reached its limit.
        /// </summary>
        public bool IsBreakthroughLevelLimit(int breakthroughLevel, int teamLevel)
        {
            HeroBreakthrough data = GetBreakthroughInfo(breakthroughLevel);
            if (data != null)
            {
                return teamLevel >= data.nLevelLimit ? false : true;
            }
            return true;
        }

        #endregion
        #endregion

        #region

        /// <summary>
        /// Hands the buddy template the five shared hit-map dictionaries by reference. It is used
        /// after a stream load, and LoadBeHitMapFile does the same while parsing. The ref parameter
        /// is never reassigned.
        /// </summary>
        private void LinkBeHitMap(ref HeroTplData data)
        {
            data.dictAirHitMap = m_dictHitMapAir;
            data.dictGroundHitMap = m_dictHitMapGround;
            data.dictLayHitMap = m_dictHitMapLay;
            data.dictBounceHitMap = m_dictHitMapBounce;
            data.dictElementHitMap = m_dictHitMapElement;
        }

        /// <summary>
        /// Called after a stream load to point a template's three acting dictionaries at the
        /// restored caches. Each ref target is overwritten only when its cache lookup succeeds. An
        /// empty or unknown behit or skill behit name leaves that target as it was.
        /// </summary>
        private void LinkActDataByName(string strActName, string strSkillBehitActName, string strBeHitActName, ref Dictionary<string, XplActTemplate.StructActTemplate> dictAct,
    ref Dictionary<string, XplActTemplate.StructActTemplate> dictBehitAct, ref Dictionary<string, XplActTemplate.StructActTemplate> dictBehitSkillAct)
        {
            if (!string.IsNullOrEmpty(strBeHitActName))
            {
                XplActTemplate oActData;
                if (m_dictAllBehitAct.TryGetValue(strBeHitActName, out oActData))
                {
                    dictBehitAct = oActData.m_hXplActTemplate;
                }
            }

            // An empty act name falls back to the default acting set. A non-empty name that is
            // missing from the cache leaves the act dictionary unchanged instead of using the
            // default.
            if (string.IsNullOrEmpty(strActName))
            {
                dictAct = m_dictActing.m_hXplActTemplate;
            }
            else
            {
                XplActTemplate oActData;
                if (m_dictAllActiveAct.TryGetValue(strActName, out oActData))
                {
                    dictAct = oActData.m_hXplActTemplate;
                }
            }

            if (!string.IsNullOrEmpty(strSkillBehitActName))
            {
                XplActTemplate oActData;
                if (m_dictSkillBehitAct.TryGetValue(strSkillBehitActName, out oActData))
                {
                    dictBehitSkillAct = oActData.m_hXplActTemplate;
                }
            }
        }

        /// <summary>
        /// Rebuilds the missile templates. ParseMissileData reuses the missile XML already held by
        /// XmlMgr and reads the file again only when that data is null or empty. Entries go back
        /// into the all-template index through AddToAllDict, which replaces the earlier ones.
        /// </summary>
        public void OnReloadMissile()
        {
            m_dictMissileData.Clear();
            ParseMissileData();
        }

        /// <summary>
        /// Reloads acting for buddies and pits after acting files change. Both behit caches are
        /// cleared, and LoadActingDefFile clears the active cache, so every file is read again on
        /// first use. The skill acting cache is kept. Vehicles are not revisited and keep
        /// references to the templates that were loaded before.
        /// </summary>
        public void OnReloadAct()
        {
            m_dictAllBehitAct.Clear();
            m_dictSkillBehitAct.Clear();
            // The default acting set must be reloaded before the buddy loop, because buddies with
            // no act file fall back to it.
            LoadActingDefFile();
            // The new behit map contents are merged into the existing dictionaries. Keys from the
            // files replace old values, and keys no longer in the files remain.
            LoadBeHitMapDefFile();

            // Each buddy's act, hit maps, behit acting and skill behit acting are linked again.
            // Behit and skill behit files are read once per distinct file name.
            foreach (var kv in m_dictBuddyData)
            {
                LoadActingFile(kv.Value);
                LoadBeHitMapFile(kv.Value);
                LoadBeHitActingFile(kv.Value.strBeHitFile, kv.Value);
                LoadBeHitSkillActingFile(kv.Value.strBeHitSkillActingFile, kv.Value);
            }

            // Pits only rebuild their acting, which comes from the pit skill acting file.
            foreach (var kv in m_dictPitData)
            {
                LoadActingFile(kv.Value);
            }
        }
        /// <summary>
        /// Returns the buddy's display record through the out parameter, or null when the template
        /// id is unknown.
        /// </summary>
        public void GetBuddyLanguage(int id, out BuddyJH buddyJHData)
        {
            buddyJHData = GetBuddyJhByTplID(id);
        }
        /// <summary>
        /// Returns the live dictionary, keyed by buddy template id.
        /// </summary>
        public Dictionary<int, BuddyJH> GetBuddyJhList()
        {
            return m_dictBuddyJH;
        }
        /// <summary>
        /// Returns the live dictionary, keyed by display id.
        /// </summary>
        public Dictionary<int, BuddyJH> GetBuddyDisplayIdList()
        {
            return m_dictDisplayidBuddyJH;
        }
        /// <summary>
        /// Returns null when the template has no act record.
        /// </summary>
        public BuddyAct GetBuddyAct(int nTemplateID)
        {
            BuddyAct data = null;
            m_dictBuddyAct.TryGetValue(nTemplateID, out data);
            return data;
        }
        public BuddyJH GetBuddyJhByTplID(int nTemplateID)
        {
            BuddyJH data = null;
            m_dictBuddyJH.TryGetValue(nTemplateID, out data);
            return data;
        }

        /// <summary>
        /// An empty file name logs an error and leaves the template's behit acting as it was. A
        /// known name reuses the cached template. A new name is registered first and then loaded
        /// from the common entity acting folder, so later callers get the same instance.
        /// </summary>
        private void LoadBeHitActingFile(string strFileName, EntityTplData data)
        {
            if (string.IsNullOrEmpty(strFileName))
            {
                LSLog.LogErrorFormat("{0} has no behitActingFile", data.nTemplateID);
                return;
            }

            XplActTemplate temp;
            if (m_dictAllBehitAct.TryGetValue(strFileName, out temp))
            {
                data.dictBeHitActing = temp.m_hXplActTemplate;
                return;
            }
            else
            {
                XplActTemplate oActTempData = new XplActTemplate();
                m_dictAllBehitAct.Add(strFileName, oActTempData);
                string strActingDir = ManagerLayer.Instance.dataLoader.GetActingDataPath();
                // For example, the name "behit_a" resolves to "{acting
                // dir}/Battle/Entity/common/behit_a.xml".
                string strPath = string.Format("{0}/Battle/Entity/common/{1}.xml", strActingDir, strFileName);
                oActTempData.LoadFromFile(strPath);
                data.dictBeHitActing = oActTempData.m_hXplActTemplate;
            }
        }

        /// <summary>
        /// Same pattern as LoadBeHitActingFile: the same common folder and path format, but with
        /// the skill behit cache and the template's skill behit acting dictionary.
        /// </summary>
        private void LoadBeHitSkillActingFile(string strFileName, EntityTplData data)
        {
            if (string.IsNullOrEmpty(strFileName))
            {
                LSLog.LogErrorFormat("{0} has no behitActingFile", data.nTemplateID);
                return;
            }

            XplActTemplate temp;
            if (m_dictSkillBehitAct.TryGetValue(strFileName, out temp))
            {
                data.dictBeHitSkillActing = temp.m_hXplActTemplate;
                return;
            }
            else
            {
                XplActTemplate oActTempData = new XplActTemplate();
                m_dictSkillBehitAct.Add(strFileName, oActTempData);
                string strActingDir = ManagerLayer.Instance.dataLoader.GetActingDataPath();
                string strPath = string.Format("{0}/Battle/Entity/common/{1}.xml", strActingDir, strFileName);
                oActTempData.LoadFromFile(strPath);
                data.dictBeHitSkillActing = oActTempData.m_hXplActTemplate;
            }
        }

        /// <summary>
        /// Reads an act file from the root of the acting data folder only when its name is not
        /// cached yet. The template is added to the cache after its file is loaded, not before. An
        /// empty name does nothing.
        /// </summary>
        private void LoadActiveActingFile(string actingFile)
        {
            if (!string.IsNullOrEmpty(actingFile))
            {
                if (!m_dictAllActiveAct.ContainsKey(actingFile))
                {
                    XplActTemplate oTempAct = new XplActTemplate();

                    string strActingDir = ManagerLayer.Instance.dataLoader.GetActingDataPath();

                    string strFileName = string.Format("{0}/{1}.xml", strActingDir, actingFile);

                    oTempAct.LoadFromFile(strFileName);

                    m_dictAllActiveAct.Add(actingFile, oTempAct);
                }
            }
        }

        /// <summary>
        /// Branches on the exact runtime type, so a subclass of PitTplData or VehicleTplData takes
        /// the final branch. Pits get a dictionary filtered from the pit skill acting file.
        /// Vehicles and all other types load their act file under a type-specific folder. An empty
        /// act file name falls back to the default acting set.
        /// </summary>
        private void LoadActingFile(EntityTplData data)
        {
            if (data.GetType() == typeof(PitTplData))
            {
                XplActTemplate oTempAct;
                // If the pit skill acting file was never loaded, or the skill table has no pit
                // skill data yet, the pit's acting is left unchanged.
                if (!string.IsNullOrEmpty(XmlFile.PitSkillActingPath) && m_dictOtherSkillAct.TryGetValue(XmlFile.PitSkillActingPath, out oTempAct))
                {
                    if (DataLayer.Instance.skillTplata.PitSkillData != null)
                    {
                        // A new dictionary is built for each pit. It holds only the acts named by
                        // this pit's skills and present in the pit skill acting file. For example,
                        // skill lists {0:[101]}, where skill 101 names acts "a" and "b", and a
                        // file that holds only "a", give {"a"}.
                        data.dictActing = new Dictionary<string, XplActTemplate.StructActTemplate>();
                        Dictionary<uint, XplSkillTemplateNew.StructSkillTemplateNew> temp = DataLayer.Instance.skillTplata.PitSkillData.dictSkill;
                        Dictionary<int, List<int>> skillLists = data.dicListSkill;

                        foreach (var vList in skillLists.Values)
                        {
                            for (int i = 0; i < vList.Count; ++i)
                            {
                                XplSkillTemplateNew.StructSkillTemplateNew TempData;
                                // Skill ids are stored as int in the skill lists but looked up as
                                // uint in the skill dictionary. Ids that are not in the pit skill
                                // data are skipped.
                                if (temp.TryGetValue((uint)vList[i], out TempData))
                                {
                                    foreach (XplSkillTemplateNew.StructSkillTemplateNew.SkillActing skillActing in TempData.m_oSkillActings)
                                    {
                                        // An act named by more than one skill is added only once.
                                        // The value is the shared template from the pit skill
                                        // acting file, not a copy.
                                        if (oTempAct.m_hXplActTemplate.ContainsKey(skillActing.m_strActID))
                                            if (!data.dictActing.ContainsKey(skillActing.m_strActID))
                                                data.dictActing.Add(skillActing.m_strActID, oTempAct.m_hXplActTemplate[skillActing.m_strActID]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (data.GetType() == typeof(VehicleTplData))
            {
                // Vehicle act files are cached in the active acting cache by act file name alone.
                // Two vehicles whose models differ but whose act file names match both get the
                // first file that was loaded.
                if (!string.IsNullOrEmpty(data.strActFile))
                {
                    XplActTemplate oActTempData;
                    if (m_dictAllActiveAct.TryGetValue(data.strActFile, out oActTempData))
                    {
                        data.dictActing = oActTempData.m_hXplActTemplate;
                    }
                    else
                    {
                        oActTempData = new XplActTemplate();
                        m_dictAllActiveAct.Add(data.strActFile, oActTempData);
                        // The relative path comes from formatting XmlFile.VehicleActingDir with
                        // the model name and the act file name. ".xml" is then added under the
                        // acting data folder.
                        string strPath = string.Format(XmlFile.VehicleActingDir, data.GetModelName(), data.strActFile);
                        string strActingDir = ManagerLayer.Instance.dataLoader.GetActingDataPath() + "/";
                        string strFileName = string.Format("{0}/{1}.xml", strActingDir, strPath);
                        oActTempData.LoadFromFile(strFileName);
                        data.dictActing = oActTempData.m_hXplActTemplate;
                    }
                }
                else
                {
                    // A vehicle with no act file uses the default acting set.
                    data.dictActing = m_dictActing.m_hXplActTemplate;
                }
            }
            else
            {
                // Characters and the other types follow the same cache-by-name rule as vehicles,
                // but use the character acting folder format.
                if (!string.IsNullOrEmpty(data.strActFile))
                {
                    XplActTemplate oActTempData;
                    if (m_dictAllActiveAct.TryGetValue(data.strActFile, out oActTempData))
                    {
                        data.dictActing = oActTempData.m_hXplActTemplate;
                    }
                    else
                    {
                        oActTempData = new XplActTemplate();
                        m_dictAllActiveAct.Add(data.strActFile, oActTempData);
                        // XmlFile.CharacterActingDir is formatted with the model name and the act
                        // file name, in that order.
                        string strPath = string.Format(XmlFile.CharacterActingDir, data.GetModelName(), data.strActFile);
                        string strActingDir = ManagerLayer.Instance.dataLoader.GetActingDataPath() + "/";
                        string strFileName = string.Format("{0}/{1}.xml", strActingDir, strPath);
                        oActTempData.m_hXplActTemplate.Clear();
                        oActTempData.LoadFromFile(strFileName);
                        data.dictActing = oActTempData.m_hXplActTemplate;
                    }
                }
                else
                {
                    data.dictActing = m_dictActing.m_hXplActTemplate;
                }
            }
        }

        /// <summary>
        /// Loads a skill acting file from the skill template folder the first time its path is
        /// seen. It is registered before loading, so a failed load still leaves an empty entry
        /// under that key. An empty path does nothing.
        /// </summary>
        private void LoadActingSkillFile(string skillActingFile)
        {
            if (!string.IsNullOrEmpty(skillActingFile))
            {
                if (!m_dictOtherSkillAct.ContainsKey(skillActingFile))
                {
                    XplActTemplate oTempAct = new XplActTemplate();
                    m_dictOtherSkillAct.Add(skillActingFile, oTempAct);
                    // The file resolves to "{acting dir}/{XmlFile.SkillTempDir}/{name}.xml".
                    string strActingDir = ManagerLayer.Instance.dataLoader.GetActingDataPath() + "/" + XmlFile.SkillTempDir;
                    string strFileName = string.Format("{0}/{1}.xml", strActingDir, skillActingFile);
                    oTempAct.m_hXplActTemplate.Clear();
                    oTempAct.LoadFromFile(strFileName);
                }
            }
        }

        /// <summary>
        /// Loads into the caller's template whatever file sits at the acting folder plus the given
        /// relative name. No extension is added. An empty name does nothing, and the template
        /// reference is not replaced.
        /// </summary>
        public void LoadModelActingFile(string strFileName, ref XplActTemplate Act)
        {
            if (!string.IsNullOrEmpty(strFileName))
            {
                string strActingDir = ManagerLayer.Instance.dataLoader.GetActingDataPath() + "/" + strFileName;
                Act.LoadFromFile(strActingDir);
            }
        }

        /// <summary>
        /// Loads skill acting for a model once per model name and caches it. After a stream load it
        /// reads that model's binary written by SerializeSingle. Otherwise it initializes the data
        /// and parses it from tables.
        /// </summary>
        public void LoadSkillActingSkill(ModelTplData modelTplData)
        {
            string fileName = modelTplData.strSkillFile;
            // A model name that is already cached returns at once, even if the earlier load
            // produced no usable data.
            if (m_dictEntitySkillActing.ContainsKey(modelTplData.strModelName))
                return;
            EntitySkillActingData entitySkillActingData = new EntitySkillActingData(modelTplData, this);
            if (formStream)
            {
                entitySkillActingData.LoadBinery(true);
            }
            else
            {
                entitySkillActingData.Initialize();
                entitySkillActingData.LoadGameData();
            }
            m_dictEntitySkillActing.Add(modelTplData.strModelName, entitySkillActingData);
        }

        /// <summary>
        /// Clears the active acting cache, then loads the default acting file and makes it the
        /// fallback set. If the default cannot be found in the cache afterwards, the previous
        /// fallback set stays.
        /// </summary>
        private void LoadActingDefFile()
        {
            m_dictAllActiveAct.Clear();
            LoadActiveActingFile(XmlFile.ActingDef);
            XplActTemplate oDefAct;
            if (!string.IsNullOrEmpty(XmlFile.ActingDef) && m_dictAllActiveAct.TryGetValue(XmlFile.ActingDef, out oDefAct))
            {
                m_dictActing = oDefAct;
            }
        }

        /// <summary>
        /// Parses the five BeHitMap files into their matching dictionaries. A file that returns
        /// empty or null text is skipped, so its dictionary keeps its earlier contents.
        /// </summary>
        private void LoadBeHitMapDefFile()
        {
            string strData = ManagerLayer.Instance.dataLoader.LoadXmlFile(XmlFile.BeHitMapGroundDef);
            if (!string.IsNullOrEmpty(strData))
            {
                ParseBeHitMap(ref strData, m_dictHitMapGround);
            }
            strData = ManagerLayer.Instance.dataLoader.LoadXmlFile(XmlFile.BeHitMapAirDef);
            if (!string.IsNullOrEmpty(strData))
            {
                ParseBeHitMap(ref strData, m_dictHitMapAir);
            }
            strData = ManagerLayer.Instance.dataLoader.LoadXmlFile(XmlFile.BeHitMapLayDef);
            if (!string.IsNullOrEmpty(strData))
            {
                ParseBeHitMap(ref strData, m_dictHitMapLay);
            }
            strData = ManagerLayer.Instance.dataLoader.LoadXmlFile(XmlFile.BeHitMapBounceDef);
            if (!string.IsNullOrEmpty(strData))
            {
                ParseBeHitMap(ref strData, m_dictHitMapBounce);
            }
            strData = ManagerLayer.Instance.dataLoader.LoadXmlFile(XmlFile.BeHitMapElementDef);
            if (!string.IsNullOrEmpty(strData))
            {
                ParseBeHitMap(ref strData, m_dictHitMapElement);
            }
        }

        /// <summary>
        /// Gives the template the five shared hit-map dictionaries by reference. Later changes to
        /// those dictionaries show through on every template.
        /// </summary>
        private void LoadBeHitMapFile(EntityTplData data)
        {
            data.dictGroundHitMap = m_dictHitMapGround;
            data.dictAirHitMap = m_dictHitMapAir;
            data.dictLayHitMap = m_dictHitMapLay;
            data.dictBounceHitMap = m_dictHitMapBounce;
            data.dictElementHitMap = m_dictHitMapElement;
        }
        /// <summary>
        /// The root must be &lt;BeHitMap&gt;. Each element child contributes key/value attributes,
        /// and a later duplicate key overwrites an earlier one. Children that are not elements,
        /// such as comments or whitespace nodes, are skipped.
        /// </summary>
        private void ParseBeHitMap(ref string strXmlData, Dictionary<string, string> dict)
        {
            // A missing "key" or "value" attribute reads as an empty string, so such a child is
            // still stored under the empty key. Malformed XML makes LoadXml throw. The ref string
            // is read and never changed.
            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.LoadXml(strXmlData);

            // SelectSingleNode with a bare name matches only a document element named BeHitMap.
            // Any other root adds nothing.
            XmlNode node = xmlDoc.SelectSingleNode("BeHitMap");

            if (node != null)
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    XmlElement child = childNode as XmlElement;
                    if (child == null)
                        continue;
                    if (dict.ContainsKey(child.GetAttribute("key")))
                    {
                        dict[child.GetAttribute("key")] = child.GetAttribute("value");
                    }
                    else
                    {
                        dict.Add(child.GetAttribute("key"), child.GetAttribute("value"));

                    }
                }
            }
        }

        /// <summary>
        /// Finds any template type by id through the unified index. Returns null when the id was
        /// never registered or was removed by ClearMonsterData.
        /// </summary>
        public EntityTplData GetEntityTempByID(int nTemplateID)
        {
            EntityTplData data = null;
            m_dictAllTemplate.TryGetValue(nTemplateID, out data);
            return data;
        }

        /// <summary>
        /// Returns null when either the skill acting file or the act inside it is missing. The file
        /// must have been loaded through LoadActingSkillFile under exactly this key.
        /// </summary>
        public XplActTemplate.StructActTemplate GetSkillAct(string skillActingFileName, string actingName)
        {
            XplActTemplate data = null;

            if (m_dictOtherSkillAct.TryGetValue(skillActingFileName, out data))
            {
                XplActTemplate.StructActTemplate temp = null;
                if (data.m_hXplActTemplate.TryGetValue(actingName, out temp))
                {
                    return temp;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the live act dictionary of a loaded skill acting file, or null when the file is
        /// not loaded.
        /// </summary>
        public Dictionary<string, XplActTemplate.StructActTemplate> GetSkillActDic(string skillActingFileName)
        {
            XplActTemplate data = null;

            if (m_dictOtherSkillAct.TryGetValue(skillActingFileName, out data))
            {
                return data.m_hXplActTemplate;
            }

            return null;
        }

        /// <summary>
        /// Returns an act dictionary only for models already passed to LoadSkillActingSkill, and
        /// null otherwise.
        /// </summary>
        public Dictionary<string, XplActTemplate.StructActTemplate> GetModelSkillActDic(string modelName)
        {
            EntitySkillActingData EntitySkillActing = null;
            if (m_dictEntitySkillActing.TryGetValue(modelName, out EntitySkillActing))
            {
                return EntitySkillActing.Act.m_hXplActTemplate;
            }

            return null;
        }


        /// <summary>
        /// Shortcut for the common skill acting file that LoadGameData loads first.
        /// </summary>
        public Dictionary<string, XplActTemplate.StructActTemplate> GetCommonSkillActDic()
        {
            XplActTemplate data = null;

            if (m_dictOtherSkillAct.TryGetValue(XmlFile.CommonSkillActingPath, out data))
            {
                return data.m_hXplActTemplate;
            }

            return null;
        }
        #endregion

        #region Model数据

        /// <summary>
        /// The string "0" leaves both ref values unchanged. Otherwise quotes are stripped and the
        /// text is split as "flag|x,y,z". The first part sets the flag and the second part is read
        /// as a vector. A value with no '|' throws on the second index.
        /// </summary>
        private void ParseGhostParam(string strParam, ref bool bNeed, ref LVector3 vecColor)
        {
            if (strParam.Equals("0"))
                return;

            strParam = strParam.Replace("\"", "");

            string[] datasParam = strParam.Split(new char[] { '|' });

            bNeed = IntToBool(datasParam[0]);

            vecColor = ParseVec(datasParam[1], ',');
        }

        /// <summary>
        /// Builds model templates from the model table and skips ids already present. Box data has
        /// the form "sx,sy,sz|ox,oy,oz" with quotes removed. For example, "0.5,0.5,1.8|0,0.9,0"
        /// gives size (0.5,0.5,1.8) and offset (0,0.9,0).
        /// </summary>
        public void ParseModelData()
        {
            Dictionary<int, StrucCTblModel> m_hTblAttr = tablemgr.Instance.g_oTblModel.m_hTblModel;

            foreach (var vModel in m_hTblAttr)
            {
                if (m_dictModelData.ContainsKey(vModel.Key))
                {
                    continue;
                }
                else
                {
                    StrucCTblModel temp = vModel.Value;
                    ModelTplData newModelTpdata = new ModelTplData();
                    newModelTpdata.nTemplateID = temp.m_nModelID;
                    newModelTpdata.strName = temp.m_strName;
                    newModelTpdata.strDescription = temp.m_strDescription;
                    newModelTpdata.strModelName = temp.m_strModelName;
                    string[] strboxSize = temp.m_strBoxSize.Replace("\"", "").Split(new char[] { '|' });

                    // The offset is set only when a '|' part exists. An offset part without
                    // exactly three numbers keeps (0,0,0).
                    if (strboxSize.Length > 1)
                    {
                        string[] datasOffset = strboxSize[1].Split(new char[] { ',' });

                        LSVector vecOffset = new LSVector(0, 0, 0);
                        if (datasOffset.Length == 3)
                        {
                            float[] vec = new float[3];
                            // Numbers are parsed with the invariant culture, so '.' is always the
                            // decimal separator whatever the machine's locale.
                            vec[0] = float.Parse(datasOffset[0], CultureInfo.InvariantCulture);
                            vec[1] = float.Parse(datasOffset[1], CultureInfo.InvariantCulture);
                            vec[2] = float.Parse(datasOffset[2], CultureInfo.InvariantCulture);
                            vecOffset.Parse(vec);
                        }
                        else
                        {
                            vecOffset.Parse(new float[] { vecOffset.x, vecOffset.y, vecOffset.z });
                        }
                        newModelTpdata.vecBoxOffset = vecOffset;
                    }

                    string[] datasBoxSize = strboxSize[0].Split(new char[] { ',' });

                    // A size part without exactly three components keeps the default box (1,1,2).
                    LSVector vecBoxSize = new LSVector(1, 1, 2);
                    if (datasBoxSize.Length == 3)
                    {
                        float[] vec = new float[3];
                        vec[0] = float.Parse(datasBoxSize[0], CultureInfo.InvariantCulture);
                        vec[1] = float.Parse(datasBoxSize[1], CultureInfo.InvariantCulture);
                        vec[2] = float.Parse(datasBoxSize[2], CultureInfo.InvariantCulture);
                        vecBoxSize.Parse(vec);
                    }
                    else
                    {
                        vecBoxSize.Parse(new float[] { vecBoxSize.x, vecBoxSize.y, vecBoxSize.z });
                    }
                    newModelTpdata.vecBoxSize = vecBoxSize;

                    newModelTpdata.strSkillFile = temp.m_strSkillFile;
                    newModelTpdata.strActFile = temp.m_strActFile;
                    newModelTpdata.strActSkillFile = temp.m_strSkillActingFile;
                    newModelTpdata.strBeHitFile = temp.m_strBeHitFile;
                    newModelTpdata.strBeHitSkillActingFile = temp.m_strSkillBehitActingFile;
                    m_dictModelData.Add(temp.m_nModelID, newModelTpdata);
                }
            }
        }

        /// <summary>
        /// Copies the combat stats of the figure row whose key equals the hero's template id. A
        /// hero with no figure row keeps its default stats.
        /// </summary>
        public void ParseHeroFigure(HeroTplData Tpldata)
        {
            int templateID = Tpldata.nTemplateID;
            Dictionary<int, StrucCTblFigure> hTblFigure = tablemgr.Instance.g_oTblFigure.m_hTblFigure;
            StrucCTblFigure tem;
            if (hTblFigure.TryGetValue(templateID, out tem))
            {
                Tpldata.nLevel = tem.m_nLevel;
                Tpldata.lMaxLife = tem.m_lMaxLife;
                Tpldata.nNormalAttack = tem.m_nNormalAttack;
                Tpldata.nNormalDefence = tem.m_nNormalDefence;
                Tpldata.nBaoji = tem.m_nBaoji;
                Tpldata.nRenxing = tem.m_nRenxing;
                Tpldata.nReduceDamage = tem.m_nReduceDamage;
                Tpldata.nReduceDamageIngore = tem.m_nReduceDamgeIgnore;
                Tpldata.nBaojiHurt = tem.m_nBaojiHurt;
                Tpldata.nBaojiHurtIgnore = tem.m_nBaojiHurtIgnore;
                Tpldata.nDefinitelyHurt = tem.m_nDefinitelyHurt;
                Tpldata.nDefinitelyHurtIgnore = tem.m_nDefinitelyHurtIgnore;
                Tpldata.nElementDamage = tem.m_nElementDamage;
                Tpldata.nMetalDefense = tem.m_nMetalDefense;
                Tpldata.nWoodDefense = tem.m_nWoodDefense;
                Tpldata.nWaterDefense = tem.m_nWaterDefense;
                Tpldata.nFireDefense = tem.m_nFireDefense;
                Tpldata.nEarthDefense = tem.m_nEarthDefense;
                Tpldata.nBaojiLv = tem.m_nBaojiLv;
                Tpldata.nRenxingLv = tem.m_nRenxinglv;
                Tpldata.nReduceDamageLv = tem.m_nReduceDamageLv;
                Tpldata.nReduceDamageInt = tem.m_nReduceDamageInt;
                Tpldata.nBaojiHurtIgnoreLV = tem.m_nBaojiHurtIgnoreLV;
                Tpldata.nBaseSkillDamageLV = tem.m_nBaseSkillDamageLV;
                Tpldata.nBaseSkillIgnoreLV = tem.m_nBaseSkillIgnoreLV;
                Tpldata.nNormalSkillDamageLV = tem.m_nNormalSkillDamageLV;
                Tpldata.nNormalSkillIgnoreLV = tem.m_nNormalSkillIgnoreLV;
                Tpldata.nBigSkillDamageLV = tem.m_nBigSkillDamageLV;
                Tpldata.nBigSkillIgnoreLV = tem.m_nBigSkillIgnoreLV;
                Tpldata.nMagicIgnoreLV = tem.m_nMagicIgnoreLV;
                Tpldata.nDamageAddLV = tem.m_nDamageAddLV;
                Tpldata.nDamageIgnoreLV = tem.m_nDamageIgnoreLV;
                Tpldata.nNullDamageLV = tem.m_nNullDamageLV;
                Tpldata.nMetalDamageLV = tem.m_nMetalDamageLV;
                Tpldata.nWoodDamageLV = tem.m_nWoodDamageLV;
                Tpldata.nWaterDamageLV = tem.m_nWaterDamageLV;
                Tpldata.nFireDamageLV = tem.m_nFireDamageLV;
                Tpldata.nEarthDamageLV = tem.m_nEarthDamageLV;

                Tpldata.nNullDefendLV = tem.m_nNullDefendLV;
                Tpldata.nMetalDefendLV = tem.m_nMetalDefendLV;
                Tpldata.nWoodDefendLV = tem.m_nWoodDefendLV;
                Tpldata.nWaterDefendLV = tem.m_nWaterDefendLV;
                Tpldata.nFireDefendLV = tem.m_nFireDefendLV;
                Tpldata.nEarthDefendLV = tem.m_nEarthDefendLV;
            }
        }

        /// <summary>
        /// Scans the whole energy table without stopping. When several rows share this template id,
        /// the last one enumerated sets the energy values. No match leaves them unchanged.
        /// </summary>
        public void ParseHeroEnergyModel(HeroTplData Tpldata)
        {
            Dictionary<int, StrucCTblBuddyEnergy> hTblEnergy = tablemgr.Instance.g_oTblBuddyEnergy.m_hTblBuddyEnergy;
            foreach (var vModel in hTblEnergy)
            {
                StrucCTblBuddyEnergy temp = vModel.Value;
                if (temp.m_nTemplateId == Tpldata.nTemplateID)
                {
                    Tpldata.m_CollectEnergyData.nEnergyStageMax = temp.m_nStageMax;
                    Tpldata.m_CollectEnergyData.nCollectEnergyPerSecond = temp.m_nCollectEnergyPerSecond;
                    Tpldata.m_CollectEnergyData.UpEnergyRemainNum = temp.m_nUpEnergyRemainNum;
                    Tpldata.m_CollectEnergyData.nNotFullEnergyDropPerSecond = temp.m_nNotFullEnergyDropPerSecond;
                }
            }
        }

        /// <summary>
        /// Finds the first model row with this model id and copies its presentation, movement,
        /// sound, icon and acting file data into the hero. It also loads the hero's behit and skill
        /// behit acting. It reads nNPCtype, so ParseHeroData must set that field before calling it.
        /// An unknown model id changes nothing.
        /// </summary>
        public void ParseHeroModel(int ModelID, HeroTplData Tpldata)
        {
            Dictionary<int, StrucCTblModel> hTblModel = tablemgr.Instance.g_oTblModel.m_hTblModel;
            foreach (var vModel in hTblModel)
            {
                StrucCTblModel temp = vModel.Value;
                if (temp.m_nModelID == ModelID)
                {
                    Tpldata.strModelName = temp.m_strModelName;
                    Tpldata.strActFile = temp.m_strActFile;
                    Tpldata.strActSkillFile = temp.m_strSkillActingFile;
                    Tpldata.strBeHitFile = temp.m_strBeHitFile;
                    Tpldata.strBeHitSkillActingFile = temp.m_strSkillBehitActingFile;

                    string strAni;
                    // NPC type 4 uses the model animation column, and every other type uses the
                    // boss animation column.
                    if (Tpldata.nNPCtype == 4)
                        strAni = temp.m_strModelAni.Replace("\"", "");
                    else
                        strAni = temp.m_strBossAni.Replace("\"", "");

                    if (!string.IsNullOrEmpty(strAni))
                    {
                        // For example, the animation name "hero_a" gives the controllers
                        // "hero_a_controller_nobattle" and "hero_a_controller_battle". An empty
                        // name leaves both fields as they were.
                        Tpldata.strNoBattleAni = string.Format("{0}_controller_nobattle", strAni);
                        Tpldata.strBattleAni = string.Format("{0}_controller_battle", strAni);
                    }

                    Tpldata.strBoxName = temp.m_strBoxName;

                    // Box size and offset follow the same "size|offset" rules as ParseModelData.
                    string[] strboxSize = temp.m_strBoxSize.Replace("\"", "").Split(new char[] { '|' });

                    if (strboxSize.Length > 1)
                    {
                        string[] datasOffset = strboxSize[1].Split(new char[] { ',' });

                        LSVector vecOffset = new LSVector(0, 0, 0);
                        if (datasOffset.Length == 3)
                        {
                            float[] vec = new float[3];
                            vec[0] = float.Parse(datasOffset[0], CultureInfo.InvariantCulture);
                            vec[1] = float.Parse(datasOffset[1], CultureInfo.InvariantCulture);
                            vec[2] = float.Parse(datasOffset[2], CultureInfo.InvariantCulture);
                            vecOffset.Parse(vec);
                        }
                        else
                        {
                            vecOffset.Parse(new float[] { vecOffset.x, vecOffset.y, vecOffset.z });
                        }
                        Tpldata.vecBoxOffset = vecOffset;
                    }

                    string[] datasBoxSize = strboxSize[0].Split(new char[] { ',' });

                    LSVector vecBoxSize = new LSVector(1, 1, 2);
                    if (datasBoxSize.Length == 3)
                    {
                        float[] vec = new float[3];
                        vec[0] = float.Parse(datasBoxSize[0], CultureInfo.InvariantCulture);
                        vec[1] = float.Parse(datasBoxSize[1], CultureInfo.InvariantCulture);
                        vec[2] = float.Parse(datasBoxSize[2], CultureInfo.InvariantCulture);
                        vecBoxSize.Parse(vec);
                    }
                    else
                    {
                        vecBoxSize.Parse(new float[] { vecBoxSize.x, vecBoxSize.y, vecBoxSize.z });
                    }
                    Tpldata.vecBoxSize = vecBoxSize;
                    Tpldata.strShadow = temp.m_strShadow;

                    // The shadow field has the form "sx,sy,sz|px,py,pz". "0" skips both parts, and
                    // an empty part skips only its own vector.
                    if (!temp.m_strShadowScale.Equals("0"))
                    {
                        string[] stringScaleOffset = temp.m_strShadowScale.Split(new char[] { '|' });

                        if (!string.IsNullOrEmpty(stringScaleOffset[0]))
                        {
                            Tpldata.vecShadowScale = ParseVec(stringScaleOffset[0], ',');
                        }
                        if (stringScaleOffset.Length > 1 && !string.IsNullOrEmpty(stringScaleOffset[1]))
                        {
                            Tpldata.vecShadowPosition = ParseVec(stringScaleOffset[1], ',');
                        }
                    }
                    Tpldata.nAvatarType = temp.m_nAvatarType;
                    Tpldata.bReverseBone = IntToBool(temp.m_strReverseBone);
                    Tpldata.bLayProtect = IntToBool(temp.m_strLayProtect);
                    Tpldata.bGroundProtect = IntToBool(temp.m_strGroundProtect);
                    Tpldata.bStandUpProtect = IntToBool(temp.m_strStandUpProtect);

                    Tpldata.strMainAssetID = temp.m_strMainAssetID;
                    Tpldata.strMainTexture = temp.m_strTextureAssetID;
                    Tpldata.strShadowTexture = temp.m_strShadowTextureAssetID;
                    Tpldata.strILMTexture = temp.m_strIMLTextureAssetID;
                    Tpldata.strSpecularTexture = temp.m_strSpecularTextureAssetID;
                    Tpldata.strFaceMainTexture = temp.m_strFaceTextureAssetID;
                    Tpldata.strFaceShadowTexture = temp.m_strFaceShadowTextureAssetID;
                    Tpldata.strFaceILMTexture = temp.m_strFaceIMLTextureAssetID;
                    Tpldata.strFaceSpecularTexture = temp.m_strFaceSpecularTextureAssetID;
                    Tpldata.strRealModelID = temp.m_strRealModelID;
                    Tpldata.modelBasicWeaponPoint = temp.m_strBasicWeaponPoint;
                    // Model points have the form "key;resource|key;resource". A piece that does
                    // not split into exactly two parts is logged and skipped. Empty or "0" stores
                    // an empty list, so the slot always exists afterwards.
                    if (!string.IsNullOrEmpty(temp.m_strModelPoint) && temp.m_strModelPoint != "0")
                    {
                        List<stModelPoint> point = new List<stModelPoint>();
                        string[] strDatas = temp.m_strModelPoint.Split(new char[] { '|' });
                        for (int i = 0; i < strDatas.Length; i++)
                        {
                            string[] modelPoint = strDatas[i].Split(new char[] { ';' });
                            if (modelPoint.Length == 2)
                            {
                                stModelPoint data = new stModelPoint();
                                data.nKey = int.Parse(modelPoint[0]);
                                data.strRes = modelPoint[1];
                                point.Add(data);
                            }
                            else
                            {
                                LSLog.LogWarning("ParseHeroData modelPoint.Length != 2");
                            }
                        }
                        // Slot 0 holds the first model point list and slot 1 holds the second.
                        // ParseHighHeroModel fills slot 1 of the high-detail lists.
                        Tpldata.dicListModelPoint[0] = point;
                    }
                    else
                    {
                        Tpldata.dicListModelPoint[0] = new List<stModelPoint>();
                    }

                    if (!string.IsNullOrEmpty(temp.m_strSecondModelPoint) && temp.m_strSecondModelPoint != "0")
                    {
                        List<stModelPoint> point = new List<stModelPoint>();
                        string[] strDatas = temp.m_strSecondModelPoint.Split(new char[] { '|' });
                        for (int i = 0; i < strDatas.Length; i++)
                        {
                            string[] modelPoint = strDatas[i].Split(new char[] { ';' });
                            if (modelPoint.Length == 2)
                            {
                                stModelPoint data = new stModelPoint();
                                data.nKey = int.Parse(modelPoint[0]);
                                data.strRes = modelPoint[1];
                                point.Add(data);
                            }
                            else
                            {
                                LSLog.LogWarning("ParseHeroData modelPoint.Length != 2");
                            }
                        }
                        Tpldata.dicListModelPoint[1] = point;
                    }
                    else
                    {
                        Tpldata.dicListModelPoint[1] = new List<stModelPoint>();
                    }

                    if (!string.IsNullOrEmpty(temp.m_strModelPoint_High) && temp.m_strModelPoint_High != "0")
                    {
                        List<stModelPoint> point = new List<stModelPoint>();
                        string[] strDatas = temp.m_strModelPoint_High.Split(new char[] { '|' });
                        for (int i = 0; i < strDatas.Length; i++)
                        {
                            string[] modelPoint = strDatas[i].Split(new char[] { ';' });
                            if (modelPoint.Length == 2)
                            {
                                stModelPoint data = new stModelPoint();
                                data.nKey = int.Parse(modelPoint[0]);
                                data.strRes = modelPoint[1];
                                point.Add(data);
                            }
                            else
                            {
                                LSLog.LogWarning("ParseHeroData modelPoint.Length != 2");
                            }
                        }
                        Tpldata.dicListModelPoint_High[0] = point;
                    }
                    else
                    {
                        Tpldata.dicListModelPoint_High[0] = new List<stModelPoint>();
                    }
                    // "0" means no assist point, and the existing value is kept.
                    if (temp.m_strAssistPointName != "0")
                    {
                        Tpldata.strAssistPointName = temp.m_strAssistPointName;
                    }

                    Tpldata.strSwopAudioID = temp.m_strSwopAudioID;
                    Tpldata.strSwopSoundID = temp.m_strSwopSoundID;
                    Tpldata.strHurtedSoundID = temp.m_strHurtedSoundID;
                    Tpldata.strDeathSoundID = temp.m_strDeathSoundID;
                    Tpldata.strDeathAudioID = temp.m_strDeathAudioID;
                    Tpldata.strDropOnGroundSoundID = temp.m_strDropOnGroundSoundID;
                    Tpldata.nRoleMat = DataLayer.Instance.commonData.ParseRoleMat(temp.m_strRoleMat);
                    Tpldata.nChestHeight = temp.m_nChestHeight;
                    Tpldata.strSwopEffectID = temp.m_strSwopEffectID;
                    Tpldata.nSwopSkillSort = temp.m_nSwopSkillID;
                    Tpldata.strDeathEffID = temp.m_strDeathEffID;
                    Tpldata.nDeathEffectType = temp.m_nDeathEffectType;
                    Tpldata.strCharactHead = temp.m_strCharactHead;

                    Tpldata.m_strCharactUniteSkillPic = temp.m_strCharactUniteSkillPic;

                    // Millisecond table values are turned into seconds before being passed to
                    // FrameCast together with the frame rate. Liedown, jump stay-air and
                    // add-protect times are all converted this way.
                    Tpldata.nLiedownTime = new FrameCast(temp.m_nLiedownTime / 1000f, LSDefine.LS_FRAME_RATE);
                    // Speeds are scaled by 10000 and truncated to int. For example, 1.25 becomes
                    // 12500 and 0.33335 becomes 3333.
                    Tpldata.nBaseWalkSpeedX = new FrameCast((int)(temp.m_dBaseWalkSpeedX * 10000), 0);
                    Tpldata.nBaseWalkSpeedZ = new FrameCast((int)(temp.m_dBaseWalkSpeedZ * 10000), 0);
                    Tpldata.nWalkSpeedX = new FrameCast((int)(temp.m_dWalkSpeedX * 10000), 0);
                    Tpldata.nWalkSpeedZ = new FrameCast((int)(temp.m_dWalkSpeedZ * 10000), 0);
                    Tpldata.fJumpStartingSpeed = new FrameCast((int)(temp.m_dJumpStartingSpeed * 10000), 0);
                    Tpldata.fJumpDownSpeed = new FrameCast((int)(temp.m_dJumpDownSpeed * 10000), 0);
                    Tpldata.fPreJumpSpeedValue = (float)temp.m_dPreJumpSpeedValue;
                    Tpldata.fPreJumpRunSpeedValue = (float)temp.m_dPreJumpRunSpeedValue;
                    Tpldata.fJumpStayAirTime = new FrameCast(temp.m_dJumpStayAir / 1000, LSDefine.LS_FRAME_RATE);
                    // Gravity scales use the same 10000 scaling and are stored as plain ints
                    // rather than FrameCast values.
                    Tpldata.nGravityScaleUp = (int)(temp.m_dGravityScaleUp * 10000);
                    Tpldata.nGravityScaleDown = (int)(temp.m_dGravityScaleDown * 10000);
                    Tpldata.nAddProtectTime = new FrameCast(temp.m_nAddProtectTime / 1000f, LSDefine.LS_FRAME_RATE);
                    // The icon field has the form "atlas;sprite". Without a ';' the whole text
                    // becomes the sprite name and the atlas name is empty.
                    string[] iconName = temp.m_stricon.Split(new char[] { ';' });
                    if (iconName.Length >= 2)
                    {
                        Tpldata.strIconAtlas = iconName[0];
                        Tpldata.stricon = iconName[1];
                    }
                    else
                    {
                        Tpldata.strIconAtlas = string.Empty;
                        Tpldata.stricon = temp.m_stricon;
                    }
                    ParseGhostParam(temp.m_strNeedGhost, ref Tpldata.bNeedGhost, ref Tpldata.vecGhostColor);
                    Tpldata.nMaxMana = temp.m_nMaxMana;
                    Tpldata.dictItemSkillHand = new Dictionary<string, int>();
                    // Throw hands have the form "name;hand|name;hand". A piece without ';' is
                    // stored under the key "0". A repeated name makes Add throw. The dictionary is
                    // recreated on every call, so earlier entries are not kept.
                    if (!temp.m_strThrowhand.Equals("0"))
                    {
                        string[] handParm = temp.m_strThrowhand.Split(new char[] { '|' });
                        for (int i = 0; i < handParm.Length; ++i)
                        {
                            string[] handInfo = handParm[i].Split(new char[] { ';' });
                            if (handInfo.Length >= 2)
                            {
                                Tpldata.dictItemSkillHand.Add(handInfo[0], int.Parse(handInfo[1]));
                            }
                            else
                            {
                                Tpldata.dictItemSkillHand.Add("0", int.Parse(handInfo[0]));
                            }
                        }
                    }

                    // Fashion ids are split on ';' and each piece must parse as an integer, so an
                    // empty field throws FormatException. Zero ids are skipped. The ids are
                    // appended to the avatar list, which is not cleared first.
                    string[] strAvatarID = temp.m_strFashion.Split(new char[] { ';' });
                    for (int i = 0; i < strAvatarID.Length; i++)
                    {
                        int nId = int.Parse(strAvatarID[i]);
                        if (nId == 0) continue;
                        Tpldata.m_AvatarList.Add(nId);
                    }
                    Tpldata.m_DefaultAvatar = temp.m_nDefaultFashion;
                    Tpldata.m_DefaultAvatar_High = temp.m_nDefaultFashion_High;
                    Tpldata.bBeHitNeedChangeFace = IntToBool(temp.m_strBeHitNeedChangeFace);

                    // A hero with no behit file logs an error and keeps no behit acting. The skill
                    // behit file is optional and is loaded only when named.
                    if (!string.IsNullOrEmpty(Tpldata.strBeHitFile))
                    {
                        LoadBeHitActingFile(Tpldata.strBeHitFile, Tpldata);
                    }
                    else
                    {
                        LSLog.LogError(Tpldata.strName + "没有配置受击表演表！");
                    }

                    if (!string.IsNullOrEmpty(Tpldata.strBeHitSkillActingFile))
                    {
                        LoadBeHitSkillActingFile(Tpldata.strBeHitSkillActingFile, Tpldata);
                    }
                    Tpldata.m_nIsSplitModel = temp.m_nIsSplitModel;

                    // Only the first row with this model id is used.
                    break;
                }
            }
        }

        /// <summary>
        /// Fills the high-detail model fields from the first row with the given model id.
        /// ParseHeroData calls it with the normal model id when no high model is set. It runs after
        /// ParseHeroModel, so any field both methods write ends with this method's value.
        /// </summary>
        public void ParseHighHeroModel(int ModelID, HeroTplData Tpldata)
        {
            Dictionary<int, StrucCTblModel> hTblModel = tablemgr.Instance.g_oTblModel.m_hTblModel;
            foreach (var vModel in hTblModel)
            {
                StrucCTblModel temp = vModel.Value;
                if (temp.m_nModelID == ModelID)
                {

                    // The high model name is taken from the row's normal model name column.
                    Tpldata.strModelName_High = temp.m_strModelName;

                    string strAni;
                    if (Tpldata.nNPCtype == 4)
                    {
                        strAni = temp.m_strModelAni.Replace("\"", "");
                    }
                    else
                    {
                        strAni = temp.m_strBossAni.Replace("\"", "");
                    }

                    // The controller name is built from the row's high model name column and not
                    // from the animation string. The animation string only decides whether the
                    // field is set at all.
                    if (!string.IsNullOrEmpty(strAni))
                    {
                        Tpldata.strNoBattleAni_High = string.Format("{0}_controller_nobattle", temp.m_strModelName_High);
                    }

                    string[] strboxSize = temp.m_strBoxSize.Replace("\"", "").Split(new char[] { ',' });

                    LSVector vecBoxSize = new LSVector(1, 1, 2);
                    if (strboxSize.Length == 3)
                    {
                        float[] vec = new float[3];
                        vec[0] = float.Parse(strboxSize[0], CultureInfo.InvariantCulture);
                        vec[1] = float.Parse(strboxSize[1], CultureInfo.InvariantCulture);
                        vec[2] = float.Parse(strboxSize[2], CultureInfo.InvariantCulture);
                        vecBoxSize.Parse(vec);
                    }
                    else
                    {
                        vecBoxSize.Parse(new float[] { vecBoxSize.x, vecBoxSize.y, vecBoxSize.z });
                    }

                    if (!temp.m_strShadowScale.Equals("0"))
                    {
                        string[] stringScaleOffset = temp.m_strShadowScale.Split(new char[] { '|' });

                        if (!string.IsNullOrEmpty(stringScaleOffset[0]))
                        {
                        }
                        if (stringScaleOffset.Length > 1 && !string.IsNullOrEmpty(stringScaleOffset[1]))
                        {
                        }
                    }

                    // The second model point list goes into slot 1 of the high-detail point lists,
                    // with the same parsing and logging as ParseHeroModel.
                    if (!string.IsNullOrEmpty(temp.m_strSecondModelPoint) && temp.m_strSecondModelPoint != "0")
                    {
                        List<stModelPoint> point = new List<stModelPoint>();
                        string[] strDatas = temp.m_strSecondModelPoint.Split(new char[] { '|' });
                        for (int i = 0; i < strDatas.Length; i++)
                        {
                            string[] modelPoint = strDatas[i].Split(new char[] { ';' });
                            if (modelPoint.Length == 2)
                            {
                                stModelPoint data = new stModelPoint();
                                data.nKey = int.Parse(modelPoint[0]);
                                data.strRes = modelPoint[1];
                                point.Add(data);
                            }
                            else
                            {
                                LSLog.LogWarning("ParseHeroData modelPoint.Length != 2");
                            }
                        }
                        Tpldata.dicListModelPoint_High[1] = point;
                    }
                    else
                    {
                        Tpldata.dicListModelPoint_High[1] = new List<stModelPoint>();
                    }

                    if (temp.m_strAssistPointName != "0")
                    {
                    }

                    string[] iconStr = temp.m_stricon.Split(new char[] { ';' });
                    // This overwrites the high default fashion that ParseHeroModel set from the
                    // high fashion column. The value used is the normal default fashion column of
                    // the row found here.
                    Tpldata.m_DefaultAvatar_High = temp.m_nDefaultFashion;
                    break;
                }
            }
        }

        /// <summary>
        /// Builds one hero template per buddy row that is not loaded yet. It parses the packed
        /// string columns, fills stats and model data through the helper parsers, and loads the
        /// acting files. It then registers the template in the buddy dictionary and the
        /// all-template index. Most packed fields use int.Parse or float.Parse, so a malformed
        /// value throws and stops the whole parse.
        /// </summary>
        public void ParseHeroData()
        {
            Dictionary<int, StrucCTblBuddy> hTblAttr = tablemgr.Instance.g_oTblBuddy.m_hTblBuddy;
            foreach (var vModel in hTblAttr)
            {
                // Rows already present, for example from an earlier load, are not parsed again.
                if (m_dictBuddyData.ContainsKey(vModel.Key))
                {
                    continue;
                }
                else
                {
                    StrucCTblBuddy tblData = vModel.Value;
                    HeroTplData data = new HeroTplData();
                    data.nTemplateID = tblData.m_nTemplateID;
                    data.strName = tblData.m_strName;
                    data.strDescription = tblData.m_strDescription;
                    data.strKind = tblData.m_strKind;
                    data.nFiveElements = tblData.m_nFiveElements;
                    data.strElementSupport = tblData.m_strElementSupport;
                    #region Devil
                    {
                        // The devil boss field has the form "flag;color", with quotes removed. The
                        // color part goes through ParseColor255 only when present.
                        string strboss = tblData.m_strDevilBoss.Replace("\"", "");
                        string[] datas = strboss.Split(new char[] { ';' });
                        if (datas.Length >= 1)
                        {
                            data.bIsDevilBoss = IntToBool(datas[0]);
                        }
                        if (datas.Length >= 2)
                        {
                            data.initBodyColor = ParseColor255(datas[1]);
                        }
                    }
                    #endregion

                    data.nJob = (short)tblData.m_nJob;
                    #region 定位光圈
                    // Foot halos have the form "asset;scale|pkAsset;pkScale|mateAsset;mateScale".
                    // "0" as the first part skips all three, and "0" as an asset skips only that
                    // halo.
                    string[] strFootHalo = tblData.m_strFootHalo.Split(new char[] { '|' });
                    if (!strFootHalo[0].Equals("0"))
                    {
                        string[] haloParm = null;
                        haloParm = strFootHalo[0].Split(new char[] { ';' });
                        // A halo whose asset is not "0" must also have a scale after the ';',
                        // otherwise the index throws.
                        if (!haloParm[0].Equals("0"))
                        {
                            data.strFootHaloAss = haloParm[0];
                            data.fHaloScale = float.Parse(haloParm[1], CultureInfo.InvariantCulture);
                        }

                        if (strFootHalo.Length >= 2)
                        {
                            haloParm = strFootHalo[1].Split(new char[] { ';' });
                            if (!haloParm[0].Equals("0"))
                            {
                                data.strFootHaloPk = haloParm[0];
                                data.fPkHaloScale = float.Parse(haloParm[1], CultureInfo.InvariantCulture);
                            }
                        }
                        if (strFootHalo.Length >= 3)
                        {
                            haloParm = strFootHalo[2].Split(new char[] { ';' });
                            if (!haloParm[0].Equals("0"))
                            {
                                data.strFootHaloMate = haloParm[0];
                                data.fMateHaloScale = float.Parse(haloParm[1], CultureInfo.InvariantCulture);
                            }
                        }

                    }
                    #endregion
                    // The head HP field has the form
                    // "hud;height;nameFlag|nameColor;useHp;useTitle;hpCount". For example,
                    // "hud_a;2.5;1|255,255,255;1;0;3" sets all six values.
                    string strHPAssetID = tblData.m_strHeadHPAssetID.Replace("\"", "");
                    string[] strDatas = strHPAssetID.Split(new char[] { ';' });
                    if (strDatas.Length >= 1)
                    {
                        data.strHudAssetID = strDatas[0];
                    }
                    if (strDatas.Length >= 2)
                    {
                        data.fHudHigh = float.Parse(strDatas[1], CultureInfo.InvariantCulture);
                    }

                    // The name part is parsed when there are exactly three pieces or five or more.
                    // With exactly four pieces it is skipped.
                    if (strDatas.Length == 3)
                    {
                        string[] NameParm = strDatas[2].Split(new char[] { '|' });
                        if (NameParm.Length >= 1)
                            data.bUseName = IntToBool(NameParm[0]);
                        if (NameParm.Length == 2)
                            data.NameColor = ParseColor255(NameParm[1]);
                    }
                    if (strDatas.Length >= 5)
                    {
                        string[] NameParm = strDatas[2].Split(new char[] { '|' });
                        if (NameParm.Length >= 1)
                            data.bUseName = IntToBool(NameParm[0]);
                        if (NameParm.Length == 2)
                            data.NameColor = ParseColor255(NameParm[1]);
                        data.bUseHp = IntToBool(strDatas[3]);
                        data.bUseTitle = IntToBool(strDatas[4]);
                    }
                    if (strDatas.Length >= 6)
                    {
                        data.nHPCount = int.Parse(strDatas[5]);
                    }

                    // The scale is the table value multiplied by the integer ratio of the
                    // ten-thousand and thousand rate constants.
                    data.nScale = tblData.m_nScale * (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);

                    // The berserk field has the form "effect;height;scale". One, two or three
                    // pieces set that many fields, and any other count sets none.
                    string[] strBerserkEffID = tblData.m_strBerserkEffID.Split(new char[] { ';' });
                    if (strBerserkEffID.Length == 1)
                    {
                        data.strBerserkEffID = strBerserkEffID[0];
                    }
                    else if (strBerserkEffID.Length == 2)
                    {
                        data.strBerserkEffID = strBerserkEffID[0];
                        data.fBerserkHeight = float.Parse(strBerserkEffID[1], CultureInfo.InvariantCulture);
                    }
                    else if (strBerserkEffID.Length == 3)
                    {
                        data.strBerserkEffID = strBerserkEffID[0];
                        data.fBerserkHeight = float.Parse(strBerserkEffID[1], CultureInfo.InvariantCulture);
                        data.fBerserkEffScale = float.Parse(strBerserkEffID[2], CultureInfo.InvariantCulture);
                    }

                    data.nMaxHitCount = tblData.m_nMaxHitCount;
                    data.strSight = tblData.m_strSight;
                    data.strPVEAI = tblData.m_strPVEAI;
                    data.strBT = tblData.m_strBehaviorTree;
                    data.nBTParamId = tblData.m_nBTParamId;
                    data.strAIScript = tblData.m_strAIScript;
                    // The AI behavior column must hold an integer, or the hero parse throws.
                    data.nbehaviorId = int.Parse(tblData.m_strAIbehavior);
                    data.nNPCtype = (byte)tblData.m_nNPCtype;
                    data.nBerserkSkillID = tblData.m_nBerserkSkillID;
                    data.bIsSteady = IntToBool(tblData.m_strSteady);
                    data.nKillScore = tblData.m_nScore;
                    // Slots 0 and 1 always exist after this, even when the skill map columns are
                    // empty or "0".
                    data.dicListSkill = new Dictionary<int, List<int>>();
                    data.dicListSkill[0] = new List<int>();
                    if (!string.IsNullOrEmpty(tblData.m_strSkillMap) && tblData.m_strSkillMap != "0")
                    {
                        // The skill map is unwrapped by dropping its first character and its last
                        // two, then split on ','. For example, "{7,8}x" gives the skills 7 and 8.
                        string temp2 = tblData.m_strSkillMap.Substring(0, tblData.m_strSkillMap.Length - 2);
                        temp2 = temp2.Substring(1, temp2.Length - 1);
                        strDatas = temp2.Split(new char[] { ',' });
                        for (int i = 0; i < strDatas.Length; ++i)
                        {
                            data.dicListSkill[0].Add(int.Parse(strDatas[i]));
                        }
                    }

                    data.dicListSkill[1] = new List<int>();
                    if (!string.IsNullOrEmpty(tblData.m_strSecondSkillMap) && tblData.m_strSecondSkillMap != "0")
                    {
                        string temp2 = tblData.m_strSecondSkillMap.Substring(0, tblData.m_strSecondSkillMap.Length - 2);
                        temp2 = temp2.Substring(1, temp2.Length - 1);
                        strDatas = temp2.Split(new char[] { ',' });
                        for (int i = 0; i < strDatas.Length; ++i)
                        {
                            data.dicListSkill[1].Add(int.Parse(strDatas[i]));
                        }
                    }

                    // Shock or counter ids form a ';' list. When the first piece is empty or "0",
                    // the list stays null instead of becoming an empty list.
                    strDatas = tblData.m_strShockOrCounterID.Split(new char[] { ';' });
                    if (strDatas != null)
                    {
                        if (string.IsNullOrEmpty(strDatas[0]) || strDatas[0].Equals("0"))
                        {

                        }
                        else
                        {
                            data.listShockOrCounterID = new List<int>();
                            for (int i = 0; i < strDatas.Length; ++i)
                                data.listShockOrCounterID.Add(int.Parse(strDatas[i]));
                        }
                    }

                    // Recover values stay null when the column is empty or "0".
                    if (!string.IsNullOrEmpty(tblData.m_strRecoverValue) && !tblData.m_strRecoverValue.Equals("0"))
                    {
                        strDatas = tblData.m_strRecoverValue.Split(new char[] { '|' });
                        if (strDatas != null && strDatas.Length != 0)
                        {
                            data.dictRecoverValue = new Dictionary<AttrID, float>();
                            for (int i = 0; i < strDatas.Length; ++i)
                            {
                                string[] recoverPair = strDatas[i].Split(new char[] { ';' });
                                // Format "attrId;value|attrId;value". A piece without ';' throws
                                // on recoverPair[1], because Split never returns an empty array.
                                if (recoverPair == null || recoverPair.Length == 0) continue;
                                data.dictRecoverValue.Add((AttrID)int.Parse(recoverPair[0]), float.Parse(recoverPair[1], CultureInfo.InvariantCulture));
                            }
                        }
                    }

                    // The figure stats are copied first. The model data is then read after
                    // nNPCtype has been set above, which ParseHeroModel depends on.
                    ParseHeroFigure(data);
                    ParseHeroModel(tblData.m_nModelID, data);
                    // A high model id of 0 or less reuses the normal model for the high-detail
                    // fields.
                    if (tblData.m_nHightModelID > 0)
                    {
                        ParseHighHeroModel(tblData.m_nHightModelID, data);
                    }
                    else
                    {
                        ParseHighHeroModel(tblData.m_nModelID, data);
                    }
                    // LoadActingFile needs the model's act file name, which ParseHeroModel has
                    // just copied in.
                    LoadActingFile(data);
                    LoadBeHitMapFile(data);
                    data.strBeHitDropItem = tblData.m_strBeHitDropItem;
                    data.bNotHitFly = tblData.m_nNotHitFly == 1;
                    data.bNotCatch = tblData.m_nNotCatch == 1;
                    data.bNotBeatOff = tblData.m_nNotBeatOff == 1;

                    // Stage actions have the form "key,value|key,value". Pairs that fail TryParse
                    // are skipped, and a later repeated key replaces the earlier value. The
                    // dictionary is always created, because Split never returns null.
                    string[] stageActionStr = tblData.m_strStageAction.Replace("\"", "").Split(new char[] { '|' });
                    if (stageActionStr != null)
                    {
                        data.stageActionDict = new Dictionary<int, int>();
                        for (int i = 0; i < stageActionStr.Length; ++i)
                        {
                            string[] stageActionStr2 = stageActionStr[i].Split(new char[] { ',' });
                            if (stageActionStr2.Length == 2)
                            {
                                int key = 0;
                                int value = 0;
                                if (int.TryParse(stageActionStr2[0], out key) && int.TryParse(stageActionStr2[1], out value))
                                {
                                    data.stageActionDict[key] = value;
                                }
                            }
                        }
                    }

                    // The steady shield is created only for exactly three '|' parts: shield value,
                    // damage decrease and weak time.
                    string[] shieldPara = tblData.m_strSteadyShieldData.Split(new char[] { '|' });
                    if (shieldPara.Length == 3)
                    {
                        data.cSteadyShieldData = new SteadyShieldData();
                        data.cSteadyShieldData.nSteadyShieldValue = int.Parse(shieldPara[0]);
                        data.cSteadyShieldData.nDamageDecreaseValue = int.Parse(shieldPara[1]);
                        data.cSteadyShieldData.nWeakTime = int.Parse(shieldPara[2]);
                    }

                    data.nKilledScore = tblData.m_nKillScore;
                    data.nBrokenAdsorb = tblData.m_nBrokenAdsorb;
                    data.IgnoreEntranceGroundBlock = tblData.m_strIgnoreGroundBlock == "1";

                    data.nCommonSkillVoiceId = tblData.m_nCommonSkillVoiceId;

                    data.nMaxProtectPoint = tblData.m_nMaxProtectPoint;

                    data.m_nModelScaleLevel = tblData.m_nModelSizeLevel;

                    // Mass is stored scaled by 10000. An empty value gives 10000, and "1.5" gives
                    // 15000.
                    if (string.IsNullOrEmpty(tblData.m_strMass))
                    {
                        data.m_nMass = 1000 * 10;
                    }
                    else
                    {
                        data.m_nMass = (int)(1000 * 10 * (float.Parse(tblData.m_strMass, CultureInfo.InvariantCulture)));
                    }

                    data.m_nMassTriggerHpPercent = tblData.m_nMassTriggerHpPercent;

                    data.nComboAimId = tblData.m_nComboAim;

                    if (!string.IsNullOrEmpty(tblData.m_strSteadyShieldSkill))
                    {
                        string[] steadyShieldSkill = tblData.m_strSteadyShieldSkill.Split(new char[] { '|' });
                        if (steadyShieldSkill.Length >= 1)
                        {
                            data.nSteadyShieldStartSkill = int.Parse(steadyShieldSkill[0]);
                        }
                        if (steadyShieldSkill.Length >= 2)
                        {
                            data.nSteadyShieldEndSkill = int.Parse(steadyShieldSkill[1]);
                        }
                    }

                    // Fall camera shakes have the form
                    // "duration;intensityX;intensityY;frequency;debility|...". Only pieces with
                    // exactly five parts are kept.
                    if (!string.IsNullOrEmpty(tblData.m_strFallShakeCamera))
                    {
                        data.listFallShakeCamera = new List<XplCommon.ActCameraShake>();

                        string[] strTimes = tblData.m_strFallShakeCamera.Split(new char[] { '|' });
                        for (int i = 0; i < strTimes.Length; ++i)
                        {
                            string[] temp = strTimes[i].Split(new char[] { ';' });
                            if (temp.Length == 5)
                            {
                                XplCommon.ActCameraShake shakeData = new XplCommon.ActCameraShake();
                                shakeData.m_fDuration = float.Parse(temp[0], CultureInfo.InvariantCulture);
                                shakeData.m_fIntensityX = float.Parse(temp[1], CultureInfo.InvariantCulture);
                                shakeData.m_fIntensityY = float.Parse(temp[2], CultureInfo.InvariantCulture);
                                shakeData.m_fFrequency = float.Parse(temp[3], CultureInfo.InvariantCulture);
                                shakeData.m_fDebilityDuration = float.Parse(temp[4], CultureInfo.InvariantCulture);
                                shakeData.m_bShake = true;
                                data.listFallShakeCamera.Add(shakeData);
                            }
                        }
                    }

                    ParseHeroEnergyModel(data);
                    // Add is used here, but the key was checked as absent at the top of the loop,
                    // so it cannot collide.
                    m_dictBuddyData.Add(vModel.Key, data);

                    // The template is registered under its own template id, which can differ from
                    // the table key used just above.
                    AddToAllDict(data.nTemplateID, data);
                    if (!string.IsNullOrEmpty(tblData.m_strTimeAddEnergyValue))
                    {
                        // The time energy value drops the first and last characters and expects
                        // two integers. For example, "(3,5)" gives time 3 and value 5. Values that
                        // fail TryParse leave both fields unset.
                        string strParam = tblData.m_strTimeAddEnergyValue.Substring(1, tblData.m_strTimeAddEnergyValue.Length - 2);
                        string[] Params = strParam.Split(new char[] { ',' });
                        if (Params.Length == 2)
                        {
                            int nTimevalue = 0;
                            int nValue = 0;
                            if (int.TryParse(Params[0], out nTimevalue) && int.TryParse(Params[1], out nValue))
                            {
                                data.m_nAddEnergyTimeValue = nTimevalue;
                                data.m_nTimeAddEnergyValue = nValue;
                            }
                        }
                    }
                    // The five-element shield has the form "element|value". It is created only
                    // when both parts exist.
                    if (!string.IsNullOrEmpty(tblData.m_strFiveEleShieldData))
                    {
                        string[] FiveEleshieldPara = tblData.m_strFiveEleShieldData.Split(new char[] { '|' });
                        if (FiveEleshieldPara.Length > 1)
                        {
                            data.m_FiveEleShieldData = new FiveEleShieldData();
                            data.m_FiveEleShieldData.nFiveElements = int.Parse(FiveEleshieldPara[0]);
                            data.m_FiveEleShieldData.nFiveEleShieldValue = int.Parse(FiveEleshieldPara[1]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the raw buddy table rather than the parsed templates. It returns every row whose
        /// kind is exactly "CharacterEntity" and whose template id is below 1000.
        /// </summary>
        public List<int> GetCharacters()
        {
            List<int> listChars = new List<int>();
            Dictionary<int, StrucCTblBuddy> hTblAttr = tablemgr.Instance.g_oTblBuddy.m_hTblBuddy;
            foreach (var vModel in hTblAttr)
            {
                StrucCTblBuddy tblData = vModel.Value;
                string strKind = tblData.m_strKind;
                int nTemplateID = tblData.m_nTemplateID;
                if (strKind == "CharacterEntity" && nTemplateID < 1000)
                {
                    listChars.Add(nTemplateID);
                }
            }

            return listChars;
        }

        /// <summary>
        /// Removes every non-character template from the buddy dictionary and the all-template
        /// index so that monsters can be loaded again on demand. Loaded-skill markers, BuddyJH
        /// records and acting caches are not touched.
        /// </summary>
        public void ClearMonsterData()
        {
            // The keys are collected first, because removing entries while enumerating the
            // dictionary would make the enumerator throw InvalidOperationException.
            List<int> list = new List<int>();
            foreach(var pair in m_dictBuddyData)
            {
                if (pair.Value.strKind != "CharacterEntity")
                {
                    list.Add(pair.Key);
                }
            }

            foreach(var key in list)
            {
                m_dictBuddyData.Remove(key);
                m_dictAllTemplate.Remove(key);
            }
        }

        /// <summary>
        /// Loads each listed template through ParseMonsterData. Ids that are already loaded are
        /// only topped up, as ParseMonsterData describes.
        /// </summary>
        public void LoadMonsterData(List<int> list)
        {
            foreach(var temp in list)
            {
                ParseMonsterData(temp);
            }
        }

        public void ClearSkillActingData()
        {
            m_dictEntitySkillActing.Clear();
        }

        /// <summary>
        /// Finds, for every loaded hero, the commander templates that its skills name at this match
        /// type, and expands each one's units. The matches are collected first and expanded only
        /// after the scan. Expanding can add monsters to the buddy dictionary, which would break
        /// the enumeration still running over it.
        /// </summary>
        public void LoadSkillExtandEntity(MatchType matchType)
        {
            List<CommanderTplData> arrExtandEntity = new List<CommanderTplData>();
            SkillTemplateData skillData = DataLayer.Instance.skillTplata;
            SkillLevelTempData skillLevelData = DataLayer.Instance.skillLevelTplata;
            foreach (var tpl in m_dictBuddyData)
            {
                HeroTplData hero = tpl.Value;
                foreach (var weaponSkill in hero.dicListSkill)
                {
                    int count = weaponSkill.Value.Count;
                    for (int i = 0; i < count; ++i)
                    {
                        // Each listed skill id is mapped through GetUiSkillID with 1 as the second
                        // argument before its level data is looked up.
                        int skillId = skillData.GetUiSkillID(weaponSkill.Value[i], 1);
                        SkillLevelBaseData skillLevelBaseData = skillLevelData.GetSkillLevelBaseData(skillId, matchType);
                        if (skillLevelBaseData != null)
                        {
                            int entityId = skillLevelBaseData.configData.m_nCommanderId;
                            if (entityId > 0)
                            {
                                //出现的召唤物,死亡的复制实体,召唤实体
                                EntityTplData tempEntity = GetEntityTempByID(entityId);
                                // Only templates whose exact type is CommanderTplData are
                                // expanded. A commander id of 0 or below, or one that is not in
                                // the index, is ignored.
                                if (tempEntity != null && tempEntity.GetType() == typeof(CommanderTplData))
                                {
                                    arrExtandEntity.Add((CommanderTplData)tempEntity);
                                }
                            }
                        }
                    }
                }
            }
            foreach(var entity in arrExtandEntity)
            {
                ParseCommandertplData(entity);
            }
        }

        /// <summary>
        /// Ensures that a template and everything it refers to is loaded, then returns it as a
        /// hero, or null when it is not a HeroTplData. An unknown id is loaded from its per-monster
        /// binary. A commander expands the units it spawns, a hero loads its skills, and a pit
        /// rebuilds its acting.
        /// </summary>
        public HeroTplData ParseMonsterData(int templateID)
        {
            EntityTplData tplData = GetEntityTempByID(templateID);
            if(tplData == null)
            {
                if (!m_dictBuddyData.ContainsKey(templateID))
                {
                    MonsterBuddyData monsterBuddyData = new MonsterBuddyData(templateID);
                    // The binary loaded here is the one SerializeSingle writes for each
                    // non-character buddy.
                    monsterBuddyData.LoadBinery(true);
                    HeroTplData data = monsterBuddyData.TplData;
                    if (data != null)
                    {
                        // The loaded template is registered in both the buddy dictionary and the
                        // all-template index before its acting and skills are linked.
                        m_dictBuddyData.Add(templateID, data);
                        m_dictAllTemplate.Add(templateID, data);
                        LoadActingFile(data);
                        LoadBeHitMapFile(data);
                        LoadBeHitActingFile(data.strBeHitFile, data);
                        LoadBeHitSkillActingFile(data.strBeHitSkillActingFile, data);
                        // Loading skills last ensures the model data and acting needed for the
                        // lookup are in place.
                        LoadBuddySkill(data);
                        return data;
                    }
                    else
                    {
                        LSLog.LogErrorFormat("解析怪物:{0}数据失败,未找到该怪物,请尝试检查摆怪、NPC、兵阵、技能召唤兵阵等配置", templateID);
                    }
                }
            }
            else if(tplData.GetType() == typeof(CommanderTplData))
            {
                // Every unit id of the commander goes back through this method, so nested
                // commanders are expanded recursively.
                CommanderTplData commander = (CommanderTplData)tplData;
                ParseCommandertplData(commander);
            }
            else if(tplData.GetType() == typeof(HeroTplData))
            {
                // Loads the hero's skills again even when they were loaded before.
                // CheckFinishBuddySkillLoad is the variant that skips templates already marked.
                LoadBuddySkill((HeroTplData)tplData);
            }
            else if (tplData.GetType() == typeof(PitTplData))
            {
                // Rebuilds the pit's acting, which depends on skill data that may not have been
                // ready when the pit was first parsed.
                LoadActingFile(tplData);
            }
            // Commanders, pits and other types return null here, as does an id that could not be
            // loaded.
            return tplData as HeroTplData;
        }

        /// <summary>
        /// Returns true when the copy item table has a row for this id.
        /// </summary>
        private bool IsCopyItem(int templateId)
        {
            return tablemgr.Instance.g_oTblCopyItem.Get(templateId) != null;
        }

        /// <summary>
        /// Loads a hero's skills only if they are not already recorded as loaded. Ids of 0 or
        /// below, unknown ids and any template that is not exactly a HeroTplData are ignored.
        /// </summary>
        public void CheckFinishBuddySkillLoad(int templateID)
        {
            if (templateID <= 0)
                return;
            EntityTplData entity = GetEntityTempByID(templateID);
            if (entity == null)
            {
                return;
            }
            if (entity.GetType() != typeof(HeroTplData))
            {
                return;
            }
            // The check uses the hero's template id. LoadBuddySkill records the matched model's
            // template id, so a skip happens only when those two ids are equal.
            if (!IsFinishBuddySkillLoad.ContainsKey(templateID))
            {
                LoadBuddySkill(entity as HeroTplData);
            }
        }

        /// <summary>
        /// Finds the first model whose name matches the hero's model name, loads that model's skill
        /// acting and part skills, and records the model's template id as loaded. A hero with no
        /// model name, or with no matching model, changes nothing.
        /// </summary>
        public void LoadBuddySkill(HeroTplData tpldata)
        {
            Dictionary<int, ModelTplData> m_dictModelData = GetModelDatas();
            foreach (var m_Model in m_dictModelData)
            {
                ModelTplData Tpldata = m_Model.Value;
                if (tpldata.strModelName != null && tpldata.strModelName.Equals(Tpldata.strModelName))
                {
                    // The calls go through the DataLayer singletons, not through this instance
                    // directly.
                    DataLayer.Instance.entityTempData.LoadSkillActingSkill(Tpldata);
                    DataLayer.Instance.skillTplata.OnLoadPartSkill(Tpldata);
                    if (IsFinishBuddySkillLoad == null)
                    {
                        IsFinishBuddySkillLoad = new Dictionary<int, bool>();
                    }
                    // The marker is set to true whether or not it already existed.
                    if (IsFinishBuddySkillLoad.ContainsKey(Tpldata.nTemplateID))
                    {
                        IsFinishBuddySkillLoad[Tpldata.nTemplateID] = true;
                    }
                    else
                    {
                        IsFinishBuddySkillLoad.Add(Tpldata.nTemplateID, true);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Loads the monsters a commander spawns: single units, summons and dead-monster units, in
        /// that order. Ids that have a copy item row are skipped.
        /// </summary>
        public void ParseCommandertplData(CommanderTplData entity)
        {
            CommanderTplData data = entity;
            int nCount = data.listSingleUnit.Count;
            for (int i = 0; i < nCount; ++i)
            {
                int nTemplateID = data.listSingleUnit[i].TemplateID;
                if (!IsCopyItem(nTemplateID)) ParseMonsterData(nTemplateID);
            }

            nCount = data.listSummonInfo.Count;
            for (int i = 0; i < nCount; ++i)
            {
                int nSummonTemplateID = data.listSummonInfo[i].nSummonTemplateID;
                if (!IsCopyItem(nSummonTemplateID)) ParseMonsterData(nSummonTemplateID);
            }

            nCount = data.listDeadMonsInfo.Count;
            for (int i = 0; i < nCount; ++i)
            {
                int nTemplateID = data.listDeadMonsInfo[i].TemplateID;
                if (!IsCopyItem(nTemplateID)) ParseMonsterData(nTemplateID);
            }
        }
        /// <summary>
        /// Same as ParseMonsterData, which may load the template on demand.
        /// </summary>
        public HeroTplData GetMonsterBuddyData(int nTemplateID)
        {
            return ParseMonsterData(nTemplateID);
        }
        #endregion

        #region 属性相关方法
        private void ParseAttrs(string strAttr, ref BaseItem refData)
        {
            if (strAttr == "" || strAttr == "0")
                return;
            refData = new BaseItem();
            int nAttrID = 0;
            int nAttrValue = 0;
            string[] strAttrDoubles;
            string[] strAttrData = strAttr.Split(new char[] { '|' });
            for (int i = 0; i < strAttrData.Length; i++)
            {
                strAttrDoubles = strAttrData[i].Split(new char[] { ';' });
                nAttrID = int.Parse(strAttrDoubles[0]);
                nAttrValue = int.Parse(strAttrDoubles[1]);
                refData.SetAttrDouble((AttrID)nAttrID, nAttrValue);
            }
        }
        #endregion

        #region 破物体

        /// <summary>
        /// Returns -1 when the broken template is unknown.
        /// </summary>
        public int GetBrokenAttackedTwinkleID(int tempID)
        {
            if (m_dictBrokenData.ContainsKey(tempID))
            {
                BrokenTplData data;
                m_dictBrokenData.TryGetValue(tempID, out data);
                return data.nTwinkleID;
            }
            else
                return -1;
        }

        /// <summary>
        /// Returns 0 for an unknown template. Otherwise returns the value of the delay stored from
        /// the third column group.
        /// </summary>
        public int GetBrokenAttackedTwinkleDelay(int tempID)
        {
            if (m_dictBrokenData.ContainsKey(tempID))
            {
                BrokenTplData data;
                m_dictBrokenData.TryGetValue(tempID, out data);
                return data.nDelayFrame.Value;
            }
            else
                return 0;
        }

        public int GetBrokenAttackedTwinkleDuration(int tempID)
        {
            if (m_dictBrokenData.ContainsKey(tempID))
            {
                BrokenTplData data;
                m_dictBrokenData.TryGetValue(tempID, out data);
                return data.nDurationFrame.Value;
            }
            else
                return 0;
        }

        /// <summary>
        /// Builds breakable object templates from their table. Afterwards it clears the table and
        /// drops the table manager's reference to it, so the table must be reloaded before this
        /// method can run again.
        /// </summary>
        public void ParseBrokenData()
        {
            Dictionary<int, StrucCTblTempBroken> hTblData = tablemgr.Instance.g_oTblTempBroken.m_hTblTempBroken;
            foreach (var vModel in hTblData)
            {
                // A repeated key logs a warning and keeps the first template.
                if (m_dictBrokenData.ContainsKey(vModel.Key))
                {
                    LSLog.LogWarning("the broken entity template is already exist:" + vModel.Key);
                    continue;
                }
                else
                {
                    BrokenTplData data = new BrokenTplData();
                    StrucCTblTempBroken temp = vModel.Value;
                    data.nTemplateID = temp.m_nTemplateID;
                    data.strKind = temp.m_strKind;
                    data.strMainAssetID = temp.m_strMainAssetID;
                    data.strMainAssetID = temp.m_strMainAssetID;
                    data.strName = temp.m_strName;
                    data.strDescription = temp.m_strDescription;

                    data.nRoleMat = DataLayer.Instance.commonData.ParseRoleMat(temp.m_strRoleMat);

                    data.strBrokenSound = temp.m_strBrokenSoundID;
                    data.strBrokenEffID = temp.m_strBrokenEffectID;
                    data.strHurtedSound = temp.m_strHurtedSoundID;
                    data.strHurtedEffID = temp.m_strHurtedEffectID;
                    data.nBrokenCount = temp.m_nbrokenstep;

                    // Block and trigger areas have the form "x,y". A single value is used for both
                    // axes, so "3" gives 3 by 3.
                    string strBlockarea = temp.m_strBlockNum.Replace("\"", "");
                    string[] strDatasBlock = strBlockarea.Split(new char[] { ',' });
                    if (strDatasBlock != null)
                    {
                        if (strDatasBlock.Length >= 2)
                        {
                            data.nBlockAreaX = int.Parse(strDatasBlock[0]);
                            data.nBlockAreaY = int.Parse(strDatasBlock[1]);
                        }
                        else if (strDatasBlock.Length >= 1)
                        {
                            data.nBlockAreaX = int.Parse(strDatasBlock[0]);
                            data.nBlockAreaY = int.Parse(strDatasBlock[0]);
                        }
                    }

                    string strTriggerArea = temp.m_strTriggerNum.Replace("\"", "");
                    string[] strDatasTrigger = strTriggerArea.Split(new char[] { ',' });
                    if (strDatasTrigger != null)
                    {
                        if (strDatasTrigger.Length >= 2)
                        {
                            data.nTriggerAreaX = int.Parse(strDatasTrigger[0]);
                            data.nTriggerAreaY = int.Parse(strDatasTrigger[1]);
                        }
                        else if (strDatasTrigger.Length >= 1)
                        {
                            data.nTriggerAreaX = int.Parse(strDatasTrigger[0]);
                            data.nTriggerAreaY = int.Parse(strDatasTrigger[0]);
                        }
                    }

                    data.bBrokenDeadFlashing = temp.m_nBrokenDeadFlashing > 0;

                    // The attacked-color config has the form "twinkleId;delay;duration". All three
                    // parts are required, otherwise indexing or parsing throws.
                    string[] strBeAttackPara = temp.m_strBeAttaColConfig.Split(new char[] { ';' });
                    data.nTwinkleID = int.Parse(strBeAttackPara[0]);
                    // The delay and duration are passed to FrameCast unchanged, together with the
                    // frame rate. Unlike the hero times, they are not divided by 1000 first.
                    data.nDelayFrame = new FrameCast(float.Parse(strBeAttackPara[1], CultureInfo.InvariantCulture), LSDefine.LS_FRAME_RATE);
                    data.nDurationFrame = new FrameCast(float.Parse(strBeAttackPara[2], CultureInfo.InvariantCulture), LSDefine.LS_FRAME_RATE);

                    data.nHurtedSkillId = temp.m_nHurtedSkillID;
                    data.strShadow = temp.m_strShadow;

                    data.bWhiteBlink = temp.m_nWhiteBlink == 1;
                    data.bCanBeHit = temp.m_nCanBeHit == 1;

                    // "0" means no shadow scale. Any other value is read as a ','-separated
                    // vector.
                    if (!temp.m_strShadowScale.Equals("0"))
                    {
                        data.vecShadowScale = ParseVec(temp.m_strShadowScale, ',');
                    }
                    data.nScale = temp.m_nScale * (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
                    // Rotation is parsed only when the column is not empty.
                    if (temp.m_strRotation != "")
                        data.vecRotat = LSDataHelper.ParseVec(temp.m_strRotation, ',');

                    string[] strboxSize = temp.m_strBoxSize.Replace("\"", "").Split(new char[] { '|' });

                    if (strboxSize.Length > 1)
                    {
                        string[] datasOffset = strboxSize[1].Split(new char[] { ',' });

                        LSVector vecOffset = new LSVector(0, 0, 0);
                        if (datasOffset.Length == 3)
                        {
                            float[] vec = new float[3];
                            vec[0] = float.Parse(datasOffset[0], CultureInfo.InvariantCulture);
                            vec[1] = float.Parse(datasOffset[1], CultureInfo.InvariantCulture);
                            vec[2] = float.Parse(datasOffset[2], CultureInfo.InvariantCulture);
                            vecOffset.Parse(vec);
                        }
                        else
                        {
                            vecOffset.Parse(new float[] { vecOffset.x, vecOffset.y, vecOffset.z });
                        }
                        data.vecBoxOffset = vecOffset;
                    }

                    string[] datasBoxSize = strboxSize[0].Split(new char[] { ',' });

                    LSVector vecBoxSize = new LSVector(1, 1, 2);
                    if (datasBoxSize.Length == 3)
                    {
                        float[] vec = new float[3];
                        vec[0] = float.Parse(datasBoxSize[0], CultureInfo.InvariantCulture);
                        vec[1] = float.Parse(datasBoxSize[1], CultureInfo.InvariantCulture);
                        vec[2] = float.Parse(datasBoxSize[2], CultureInfo.InvariantCulture);
                        vecBoxSize.Parse(vec);
                    }
                    else
                    {
                        vecBoxSize.Parse(new float[] { vecBoxSize.x, vecBoxSize.y, vecBoxSize.z });
                    }
                    data.vecBoxSize = vecBoxSize;
                    // The template is keyed by its own template id, while the duplicate check
                    // above uses the table key.
                    m_dictBrokenData.Add(data.nTemplateID, data);

                    AddToAllDict(data.nTemplateID, data);
                }
            }
            hTblData.Clear();
            tablemgr.Instance.g_oTblTempBroken = null;
        }
        #endregion

        #region 光环

        /// <summary>
        /// Builds aura templates from the aura table with the same skip-duplicates, register and
        /// release pattern as the other template parsers.
        /// </summary>
        public void ParseAuraData()
        {
            Dictionary<int, StrucCTblAura> hTblData = tablemgr.Instance.g_oTblAura.m_hTblAura;
            foreach (var vModel in hTblData)
            {
                if (m_dictAuraData.ContainsKey(vModel.Key))
                {
                    LSLog.LogWarning("the soul entity template is already exist:" + vModel.Key);
                    continue;
                }
                else
                {
                    AuraTplData data = new AuraTplData();
                    StrucCTblAura temp = vModel.Value;
                    data.nTemplateID = temp.m_nAuraID;
                    data.strKind = temp.m_strKind;
                    data.strMainEffID = temp.m_strAttachEff;

                    m_dictAuraData.Add(data.nTemplateID, data);

                    AddToAllDict(data.nTemplateID, data);
                }
            }
            hTblData.Clear();
            tablemgr.Instance.g_oTblAura = null;
        }
        #endregion

        #region 灵气相关

        /// <summary>
        /// Builds soul effect templates, then clears the source table and drops the table manager's
        /// reference to it.
        /// </summary>
        public void ParseSoulData()
        {
            Dictionary<int, StrucCTblSoulEffect> hTblData = tablemgr.Instance.g_oTblSoulEffect.m_hTblSoulEffect;
            foreach (var vModel in hTblData)
            {
                if (m_dictSoulData.ContainsKey(vModel.Key))
                {
                    LSLog.LogWarning("the soul entity template is already exist:" + vModel.Key);
                    continue;
                }
                else
                {
                    SoulTpldata data = new SoulTpldata();
                    StrucCTblSoulEffect temp = vModel.Value;
                    data.nTemplateID = temp.m_nTemplateID;
                    data.strKind = temp.m_strKind;
                    data.strMainAssetID = temp.m_strMainAssetID;
                    data.strName = temp.m_strName;
                    data.strDescription = temp.m_strDescription;
                    data.strMainEffID = temp.m_strEffectID;
                    data.strFlySoundID = temp.m_strFlySoundID;
                    data.strFadeEffID = temp.m_strFadeEffectID;
                    data.strFadeSoundID = temp.m_strFadeSoundID;

                    m_dictSoulData.Add(data.nTemplateID, data);

                    AddToAllDict(data.nTemplateID, data);
                }
            }
            hTblData.Clear();
            tablemgr.Instance.g_oTblSoulEffect = null;
        }
        #endregion

        #region 掉落物

        /// <summary>
        /// Builds drop templates from their table, then clears the table and drops the reference to
        /// it.
        /// </summary>
        public void ParseDropedData()
        {
            Dictionary<int, StrucCTblTempDroped> hTblData = tablemgr.Instance.g_oTblTempDroped.m_hTblTempDroped;
            foreach (var vModel in hTblData)
            {
                if (m_dictDropedData.ContainsKey(vModel.Key))
                {
                    LSLog.LogWarning("the broken entity template is already exist:" + vModel.Key);
                    continue;
                }
                else
                {
                    DropedTplData data = new DropedTplData();
                    StrucCTblTempDroped temp = vModel.Value;
                    data.nTemplateID = temp.m_nTemplateID;
                    data.strKind = temp.m_strKind;
                    data.strMainAssetID = temp.m_strMainAssetID;
                    data.strName = temp.m_strName;
                    data.strDescription = temp.m_strDescription;

                    data.strMainEffID = temp.m_strMainEffect;
                    // Pick-up sounds have the form "pick|drop". Both names are set only when there
                    // are exactly two parts.
                    string[] soundArr = temp.m_strPickUpSound.Split(new char[] { '|' });
                    if (soundArr.Length == 2)
                    {
                        data.strPickSoundID = soundArr[0];
                        data.strDropSoundID = soundArr[1];
                    }
                    data.strPickEffID = temp.m_strPickUpEffect;
                    data.strUseEffID = temp.m_strUseEffect;
                    data.strDropEffID = temp.m_strDropEffect;
                    data.showPickUpTip = temp.m_nPickUpTip == 1;

                    // The HUD field has the form "hud;height;nameFlag". The name is shown by
                    // default and is changed only when a third part exists.
                    string[] strHpDatas = temp.m_strHeadHPAssetID.Split(new char[] { ';' });
                    if (strHpDatas.Length >= 1)
                    {
                        data.strHudAssetID = strHpDatas[0];
                    }
                    if (strHpDatas.Length >= 2)
                    {
                        data.fHudHigh = float.Parse(strHpDatas[1], CultureInfo.InvariantCulture);
                    }

                    data.bUseName = true;
                    if (strHpDatas.Length == 3)
                    {
                        data.bUseName = IntToBool(strHpDatas[2]);
                    }

                    data.strShadow = temp.m_strShadow;


                    if (!temp.m_strShadowScale.Equals("0"))
                    {
                        data.vecShadowScale = ParseVec(temp.m_strShadowScale, ',');
                    }

                    // The area has the form "x,z". A single value is used for both axes.
                    string strarea = temp.m_strArea.Replace("\"", "");
                    string[] strDatasArea = strarea.Split(new char[] { ',' });
                    if (strDatasArea != null)
                    {
                        if (strDatasArea.Length >= 2)
                        {
                            data.nAreaX = int.Parse(strDatasArea[0]);
                            data.nAreaZ = int.Parse(strDatasArea[1]);
                        }
                        else if (strDatasArea.Length >= 1)
                        {
                            data.nAreaX = int.Parse(strDatasArea[0]);
                            data.nAreaZ = int.Parse(strDatasArea[0]);
                        }
                    }

                    data.nPickUpArea = temp.m_nPickUpArea;
                    data.nExistTime = temp.m_nExist;
                    // The soul id column must hold an integer.
                    data.nSoulID = int.Parse(temp.m_strSoulID);
                    data.nUpspringCount = temp.m_nUpspringCount;

                    data.flyToSelf = temp.m_nFlyToSelf != 0;
                    data.toGroundDissolve = temp.m_nToGroundDissolve != 0;
                    data.bDirectUse = IntToBool(temp.m_nDirectUse.ToString());
                    data.vecScale = LSDataHelper.ParseVec(temp.m_strScale, ',');
                    data.vecRotat = LSDataHelper.ParseVec(temp.m_strRotation, ',');
                    data.nGravity = temp.m_nGravity;
                    // Down speed has the form "min,max", with quotes removed. Anything other than
                    // two parts leaves both unset.
                    if (!string.IsNullOrEmpty(temp.m_strDownSpeed))
                    {
                        string[] datas = temp.m_strDownSpeed.Replace("\"", "").Split(new char[] { ',' });
                        if (datas.Length == 2)
                        {
                            data.downSpeedMin = int.Parse(datas[0]);
                            data.downSpeedMax = int.Parse(datas[1]);
                        }
                    }
                    data.flyDistance = temp.m_nFlyDistance;
                    data.flySpeed = temp.m_nFlySpeed;
                    // Drop rotation has the form "circles|milliseconds|x,y,z". With two parts the
                    // rotation vector is zero. Any other non-empty value turns rotation off, and
                    // an empty value leaves the flag at its default.
                    string strRotate = temp.m_strRotateInfo.Replace("\"", "");
                    if (!string.IsNullOrEmpty(strRotate))
                    {
                        string[] strRotateDatas = strRotate.Split(new char[] { '|' });
                        if (strRotateDatas.Length == 3)
                        {
                            data.bHasDropRotate = true;
                            data.dropRotateCircleTimes = int.Parse(strRotateDatas[0]);
                            // Milliseconds become frames through integer arithmetic: ms × frame
                            // rate / 1000. So 1000 ms gives exactly LS_FRAME_RATE frames, and any
                            // remainder is truncated.
                            data.dropRotateFrame = int.Parse(strRotateDatas[1]) * LSDefine.LS_FRAME_RATE / 1000;
                            data.dropRotateVec = ParseVec(strRotateDatas[2], ',');
                        }
                        else if (strRotateDatas.Length == 2)
                        {
                            data.bHasDropRotate = true;
                            data.dropRotateCircleTimes = int.Parse(strRotateDatas[0]);
                            data.dropRotateFrame = int.Parse(strRotateDatas[1]) * LSDefine.LS_FRAME_RATE / 1000;
                            data.dropRotateVec = LVector3.zero;
                        }
                        else
                        {
                            data.bHasDropRotate = false;
                        }
                    }

                    // GetDropTemplateByPrize searches on this prize id.
                    data.prizeId = temp.m_nPrizeId;
                    m_dictDropedData.Add(data.nTemplateID, data);

                    AddToAllDict(data.nTemplateID, data);
                }
            }
            hTblData.Clear();
            tablemgr.Instance.g_oTblTempDroped = null;
        }
        #endregion

        #region 兵阵

        /// <summary>
        /// Each commander id maps to a list of rows, and all of them are merged into one
        /// CommanderTplData. Scalar fields and the AI summon data are overwritten by each row, so
        /// the last row's values win. Single, summon and dead-monster rows each append a unit to
        /// their own list. The table is released afterwards.
        /// </summary>
        public void ParseCommanderData()
        {
            Dictionary<int, List<StrucCTblCommander>> hTblData = tablemgr.Instance.g_oTblCommander.m_hTblCommander;
            foreach (var vModel in hTblData)
            {
                //兵阵模板在项目中使用的就一份就错误了
                if (m_dictCommanderData.ContainsKey(vModel.Key))
                {
                    // A repeated commander id is logged as an error and the first one is kept.
                    LSLog.LogError("the commander entity template is already exist:" + vModel.Key);
                    continue;
                }
                else
                {
                    CommanderTplData data = new CommanderTplData();
                    List<StrucCTblCommander> temps = vModel.Value;
                    // Rows are merged in list order, so reordering the rows changes which row's
                    // scalar values are kept.
                    for (int i = 0; i < temps.Count; ++i)
                    {
                        StrucCTblCommander temp = temps[i];
                        data.nTemplateID = temp.m_nCommanderTplID;
                        data.strKind = temp.m_strKind;
                        data.strMainAssetID = temp.m_strMainAssetID;
                        data.strDescription = temp.m_strDescription;
                        data.commanderType = (CommanderType)temp.m_nSummonType;
                        #region 单位类型兵阵
                        // A Single row adds one unit. Its action list has one entry per
                        // '|'-separated ActParam, paired by position with EndPos, DelayTime and
                        // Velocity.
                        if (temp.m_nSummonType == (byte)CommanderType.Single)
                        {
                            //解析行动数据
                            string[] strParams = temp.m_strActParam.Split(new char[] { '|' });
                            string[] strEndPosS = temp.m_strEndPos.Split(new char[] { '|' });
                            string[] strDelayTimes = temp.m_strDelayTime.Split(new char[] { '|' });
                            string[] strVelocity = temp.m_strVelocity.Split(new char[] { '|' });

                            // A mismatch is only logged. The loop below indexes strEndPosS and
                            // strDelayTimes by ActParam position, so shorter lists throw
                            // IndexOutOfRangeException. A missing velocity entry means no velocity.
                            if (strParams.Length != strEndPosS.Length || strParams.Length != strDelayTimes.Length)
                            {
                                LSLog.LogError("Commander id：" + vModel.Key + "配置参数个数不统一ActParam :" + strParams.Length + "EndPos" + strEndPosS.Length + "DelayTime" + strDelayTimes.Length);
                            }
                            // Each unit also parses its own command data directly from the row.
                            SoliderArrayUnit unit = new SoliderArrayUnit();
                            unit.ParseCommandData(temp);
                            unit.TemplateID = temp.m_nTemplateID;
                            unit.bornPosType = temp.m_nBornPosType;
                            unit.BornPos = LSDataHelper.ParseVec(temp.m_strBornPos, ',');
                            string strBornRandom = temp.m_strBornRandPos.Replace("\"", "");
                            string[] strBornRandoms = strBornRandom.Split(new char[] { ',' });
                            if (strBornRandoms != null)
                            {
                                if (strBornRandoms.Length >= 2)
                                {
                                    unit.minRandBornPos = int.Parse(strBornRandoms[0]);
                                    unit.maxRandBornPos = int.Parse(strBornRandoms[1]);
                                }
                            }
                            unit.bIsNeedKill = IntToBool(temp.m_strNeedKill);

                            // The loop count comes from ActParam alone. The matching positions in
                            // the other lists are read by the same index.
                            int nPara = strParams.Length;
                            for (int j = 0; j < nPara; ++j)
                            {
                                string strAct = strParams[j];
                                BornParam item = new BornParam();
                                item.actBorn = item.ParseCommonAction(strAct);
                                strAct = strEndPosS[j];
                                item.endPosType = temp.m_nEndPosType;
                                item.VecEndPos = LSDataHelper.ParseVec(strAct, ',');
                                strAct = strDelayTimes[j];
                                // Delays are stored in milliseconds and divided by 1000 before
                                // going to FrameCast, so "500" means half a second.
                                item.fDelayTime = new FrameCast(float.Parse(strAct, CultureInfo.InvariantCulture) / 1000f, LSDefine.LS_FRAME_RATE);
                                item.bFaceRight = IntToBool(temp.m_nDirection.ToString());

                                // A missing, empty or "0" velocity leaves the action's velocity
                                // unset.
                                strAct = j < strVelocity.Length ? strVelocity[j] : string.Empty;
                                if (!string.IsNullOrEmpty(strAct) && !strAct.Equals("0"))
                                {
                                    item.vecVelocity = LSDataHelper.ParseVec(strAct, ',');
                                }
                                unit.listAction.Add(item);
                            }
                            data.listSingleUnit.Add(unit);
                        }
                        #endregion

                        #region AI单位类型
                        // A new AI summon object is created for every row, so only the last row's
                        // AI data remains on the commander.
                        data.summonAIData = new SummonAIData();
                        data.summonAIData.ParseCommandData(temp);
                        data.summonAIData.TemplateID = temp.m_nTemplateID;
                        data.summonAIData.kind = (SummonAIKind)temp.m_nSummonPointKind;
                        data.summonAIData.param = temp.m_nKindParam;
                        data.summonAIData.nSummonCount = temp.m_nSummonCount;
                        data.summonAIData.fSummonTime = (float)temp.m_dSummonTime;
                        data.summonAIData.bFirstSummon = IntToBool(temp.m_nFirstSummon.ToString());
                        #endregion

                        #region 召唤类型
                        // Summon and SkillMonster rows share this branch. Each adds a summon entry
                        // with spawn limits, lifetime, follow flags, born actions and leave
                        // actions.
                        if (temp.m_nSummonType == (byte)CommanderType.Summon || temp.m_nSummonType == (byte)CommanderType.SkillMonster)
                        {
                            SSummonInfo item = new SSummonInfo();
                            item.ParseCommandData(temp);
                            item.nSummonTemplateID = temp.m_nTemplateID;
                            item.summonWeight = temp.m_nSummonWeight;
                            item.nSummonMaxCount = temp.m_nMonsterMaxCount;
                            item.nSummonMaxTime = (int)temp.m_dMonsterLifeTime;
                            item.nSummonAttrExtendRatio = temp.m_nSummonAttrExtendRatio;
                            item.bMonsterFollowMaster = IntToBool(temp.m_strMonsterFollowMaster);
                            item.bMonsterFollowMasterFace = IntToBool(temp.m_strMonsterFollowMasterFace);

                            item.bornPosType = temp.m_nBornPosType;
                            item.bornOutBound = temp.m_nBornOutBound > 0;
                            item.vecBornPos = LSDataHelper.ParseVec(temp.m_strBornPos, ',');
                            string strBornRandom = temp.m_strBornRandPos.Replace("\"", "");
                            string[] strBornRandoms = strBornRandom.Split(new char[] { ',' });
                            if (strBornRandoms != null)
                            {
                                if (strBornRandoms.Length >= 2)
                                {
                                    item.minRandBornPos = int.Parse(strBornRandoms[0]);
                                    item.maxRandBornPos = int.Parse(strBornRandoms[1]);
                                }
                            }
                            item.strEffectID = temp.m_strBornEffect;
                            item.bIsNeedKill = IntToBool(temp.m_strNeedKill);
                            item.strDeadEventType = temp.m_strDeadEventType;

                            item.nRemoveBuffID = temp.m_nRemoveBuffID;

                            item.colorSeq = temp.m_nColorSeq;

                            //解析行动数据
                            string[] strParams = temp.m_strActParam.Split(new char[] { '|' });
                            string[] strEndPosS = temp.m_strEndPos.Split(new char[] { '|' });
                            string[] strDelayTimes = temp.m_strDelayTime.Split(new char[] { '|' });
                            string[] strVelocity = temp.m_strVelocity.Split(new char[] { '|' });
                            if (strParams.Length != strEndPosS.Length || strParams.Length != strDelayTimes.Length)
                            {
                                LSLog.LogError("Commander id：" + vModel.Key + "配置参数个数不统一ActParam :" + strParams.Length + "EndPos" + strEndPosS.Length + "DelayTime" + strDelayTimes.Length);
                            }
                            int nPara = strParams.Length;
                            for (int j = 0; j < nPara; ++j)
                            {
                                string strAct = strParams[j];
                                BornParam bornParam = new BornParam();
                                bornParam.actBorn = bornParam.ParseCommonAction(strAct);
                                bornParam.typeBorn = BornParam.ParseType(temp.m_nActType);
                                strAct = strEndPosS[j];
                                bornParam.endPosType = temp.m_nEndPosType;
                                bornParam.VecEndPos = LSDataHelper.ParseVec(strAct, ',');
                                strAct = strDelayTimes[j];
                                bornParam.fDelayTime = new FrameCast(float.Parse(strAct, CultureInfo.InvariantCulture) / 1000f, LSDefine.LS_FRAME_RATE);
                                bornParam.bFaceRight = IntToBool(temp.m_nDirection.ToString());

                                strAct = j < strVelocity.Length ? strVelocity[j] : string.Empty;
                                if (!string.IsNullOrEmpty(strAct) && !strAct.Equals("0"))
                                {
                                    bornParam.vecVelocity = LSDataHelper.ParseVec(strAct, ',');

                                }
                                item.listbornParam.Add(bornParam);
                            }

                            //解析行动数据
                            strParams = temp.m_strLeaveAction.Split(new char[] { '|' });
                            // Leave actions come only from the leave column. Each '|' piece
                            // becomes a separate parameter with only its leave action set.
                            nPara = strParams.Length;
                            for (int j = 0; j < nPara; ++j)
                            {
                                string strAct = strParams[j];
                                BornParam leaveParam = new BornParam();
                                leaveParam.actLeave = leaveParam.ParseLeaveAction(strAct);
                                item.listleaveParam.Add(leaveParam);
                            }
                            data.listSummonInfo.Add(item);
                        }
                        #endregion
                        #region
                        // A DeadMonster row adds a dead-monster unit with the same positional
                        // action parsing as a Single unit.
                        if (temp.m_nSummonType == (byte)CommanderType.DeadMonster)
                        {
                            //解析行动数据
                            string[] strParams = temp.m_strActParam.Split(new char[] { '|' });
                            string[] strEndPosS = temp.m_strEndPos.Split(new char[] { '|' });
                            string[] strDelayTimes = temp.m_strDelayTime.Split(new char[] { '|' });
                            string[] strVelocity = temp.m_strVelocity.Split(new char[] { '|' });
                            // Here the velocity count is also checked, but the message shows only
                            // the other three counts, and a short velocity list is handled as in
                            // the Single branch.
                            if (strParams.Length != strEndPosS.Length || strParams.Length != strDelayTimes.Length || strParams.Length != strVelocity.Length)
                            {
                                LSLog.LogError("Commander id：" + vModel.Key + "配置参数个数不统一ActParam :" + strParams.Length + "EndPos" + strEndPosS.Length + "DelayTime" + strDelayTimes.Length);
                            }
                            DeadMonsUnit unit = new DeadMonsUnit();
                            unit.ParseCommandData(temp);
                            unit.TemplateID = temp.m_nTemplateID;
                            unit.bornPosType = temp.m_nBornPosType;
                            unit.BornPos = LSDataHelper.ParseVec(temp.m_strBornPos, ',');
                            string strBornRandom = temp.m_strBornRandPos.Replace("\"", "");
                            string[] strBornRandoms = strBornRandom.Split(new char[] { ',' });
                            if (strBornRandoms != null)
                            {
                                if (strBornRandoms.Length >= 2)
                                {
                                    unit.minRandBornPos = int.Parse(strBornRandoms[0]);
                                    unit.maxRandBornPos = int.Parse(strBornRandoms[1]);
                                }
                            }
                            int nPara = strParams.Length;
                            for (int j = 0; j < nPara; ++j)
                            {
                                string strAct = strParams[j];
                                BornParam item = new BornParam();
                                item.actBorn = item.ParseCommonAction(strAct);
                                strAct = strEndPosS[j];
                                item.endPosType = temp.m_nEndPosType;
                                item.VecEndPos = LSDataHelper.ParseVec(strAct, ',');
                                strAct = strDelayTimes[j];
                                item.fDelayTime = new FrameCast(float.Parse(strAct, CultureInfo.InvariantCulture) / 1000f, LSDefine.LS_FRAME_RATE);
                                item.bFaceRight = IntToBool(temp.m_nDirection.ToString());

                                strAct = j < strVelocity.Length ? strVelocity[j] : string.Empty;
                                if (!string.IsNullOrEmpty(strAct) && !strAct.Equals("0"))
                                {
                                    item.vecVelocity = LSDataHelper.ParseVec(strAct, ',');

                                }

                                unit.listAction.Add(item);
                            }
                            data.listDeadMonsInfo.Add(unit);
                        }
                        #endregion
                    }
                    // The commander is keyed by the template id from its last row, while the
                    // duplicate check above uses the table key.
                    m_dictCommanderData.Add(data.nTemplateID, data);
                    AddToAllDict(data.nTemplateID, data);
                }
            }
            hTblData.Clear();
            tablemgr.Instance.g_oTblCommander = null;
        }
        #endregion

        #region 跳台

        /// <summary>
        /// Builds jump point templates, then clears the table and drops the reference to it.
        /// </summary>
        public void ParseJumpPointData()
        {
            string[] strDatas = null;
            Dictionary<int, StrucCTblTempJumpPoint> hTblData = tablemgr.Instance.g_oTblTempJumpPoint.m_hTblTempJumpPoint;
            foreach (var vModel in hTblData)
            {
                if (m_dictJumpPointData.ContainsKey(vModel.Key))
                {
                    LSLog.LogWarning("the broken entity template is already exist:" + vModel.Key);
                    continue;
                }
                else
                {
                    JumpPointTplData data = new JumpPointTplData();
                    StrucCTblTempJumpPoint temp = vModel.Value;
                    data.nTemplateID = temp.m_nTemplateID;
                    data.strKind = temp.m_strKind;
                    data.strMainAssetID = temp.m_strMainAssetID;
                    data.strName = temp.m_strName;
                    data.strDescription = temp.m_strDescription;
                    data.strModelName = temp.m_strModelName;
                    data.strBoxName = temp.m_strBoxName;

                    if (!string.IsNullOrEmpty(temp.m_strScale))
                    {
                        data.fJumpScale = float.Parse(temp.m_strScale, CultureInfo.InvariantCulture);
                    }

                    if (!string.IsNullOrEmpty(temp.m_strOffsetPos))
                    {
                        string strOffsetPos = temp.m_strOffsetPos.Replace("\"", "");
                        string[] strOffsetPosSplit = strOffsetPos.Split(new char[] { ',' });
                        // The offset is set only with exactly three ','-separated numbers, after
                        // quotes are removed.
                        if (strOffsetPosSplit.Length == 3)
                        {

                            data.vecOffsetPos.x = float.Parse(strOffsetPosSplit[0], CultureInfo.InvariantCulture);
                            data.vecOffsetPos.y = float.Parse(strOffsetPosSplit[1], CultureInfo.InvariantCulture);
                            data.vecOffsetPos.z = float.Parse(strOffsetPosSplit[2], CultureInfo.InvariantCulture);
                        }
                    }

                    // For each effect column, "0" means none, and the field keeps its default
                    // value.
                    if (!temp.m_strOpenEffect.Equals("0")) data.strOpenEffID = temp.m_strOpenEffect;
                    if (!temp.m_strOpenEffectDiscontent.Equals("0")) data.strOpenEffIDDiscontent = temp.m_strOpenEffectDiscontent;
                    if (!temp.m_strCloseEffect.Equals("0")) data.strCloseEffID = temp.m_strCloseEffect;
                    if (!temp.m_strRemindEffect.Equals("0")) data.strRemindEffID = temp.m_strRemindEffect;

                    // The go effect has the form "left;up" and is set only with exactly two parts.
                    if (!string.IsNullOrEmpty(temp.m_strGoGoEffect))
                    {
                        strDatas = temp.m_strGoGoEffect.Split(new char[] { ';' });
                        if (strDatas.Length == 2)
                        {
                            data.strGoEffID_Left = strDatas[0];
                            data.strGoEffID_Up = strDatas[1];
                        }
                    }

                    // The area here is separated by ';', not ','. A single value is used for both
                    // axes.
                    strDatas = temp.m_strArea.Split(new char[] { ';' });
                    if (strDatas.Length == 1)
                    {
                        data.nAreaY = data.nAreaX = int.Parse(strDatas[0]);
                    }
                    else if (strDatas.Length == 2)
                    {
                        data.nAreaX = int.Parse(strDatas[0]);
                        data.nAreaY = int.Parse(strDatas[1]);
                    }

                    m_dictJumpPointData.Add(data.nTemplateID, data);

                    AddToAllDict(data.nTemplateID, data);
                }
            }
            hTblData.Clear();
            tablemgr.Instance.g_oTblTempJumpPoint = null;
        }

        #endregion

        #region 机关
        /// <summary>
        /// Returns the live pit dictionary.
        /// </summary>
        public Dictionary<int, PitTplData> GetPitData()
        {
            return m_dictPitData;
        }

        /// <summary>
        /// Returns -1 for an unknown pit, like the broken-object version.
        /// </summary>
        public int GetPitAttackedTwinkleID(int tempID)
        {
            if (m_dictPitData.ContainsKey(tempID))
            {
                PitTplData data;
                m_dictPitData.TryGetValue(tempID, out data);
                return data.nTwinkleID;
            }
            else
                return -1;
        }

        public int GetPitAttackedTwinkleDelay(int tempID)
        {
            if (m_dictPitData.ContainsKey(tempID))
            {
                PitTplData data;
                m_dictPitData.TryGetValue(tempID, out data);
                return data.nDelayFrame.Value;
            }
            else
                return 0;
        }

        public int GetPitAttackedTwinkleDuration(int tempID)
        {
            if (m_dictPitData.ContainsKey(tempID))
            {
                PitTplData data;
                m_dictPitData.TryGetValue(tempID, out data);
                return data.nDurationFrame.Value;
            }
            else
                return 0;
        }

        /// <summary>
        /// Builds pit templates, including HUD, collision, attack, activation and stats data, then
        /// builds each pit's acting. Afterwards it releases the pit table. The pit skill acting
        /// file must already be cached for the acting to be filled.
        /// </summary>
        public void ParsePitData()
        {
            Dictionary<int, StrucCTblTempPit> hTblData = tablemgr.Instance.g_oTblTempPit.m_hTblTempPit;

            foreach (var vModel in hTblData)
            {
                if (m_dictPitData.ContainsKey(vModel.Key))
                {
                    LSLog.LogWarning("the broken entity template is already exist:" + vModel.Key);
                    continue;
                }
                else
                {
                    PitTplData data = new PitTplData();
                    StrucCTblTempPit temp = vModel.Value;
                    data.nTemplateID = temp.m_nTemplateID;
                    data.strKind = temp.m_strKind;
                    data.strMainAssetID = temp.m_strMainAssetID;
                    data.strName = temp.m_strName;
                    data.strDescription = temp.m_strDescription;
                    data.strModelName = temp.m_strModelName;
                    data.strBoxName = temp.m_strBoxName;
                    data.strShadow = temp.m_strShadow;
                    data.nChestHeight = temp.m_nChestHeight;
                    // Shadow scale and shadow position are both skipped when they are "0", and
                    // position is also skipped when it is empty.
                    if (!temp.m_strShadowScale.Equals("0"))
                    {
                        data.vecShadowScale = ParseVec(temp.m_strShadowScale, ',');
                    }

                    if (!temp.m_strShadowPosition.Equals("0") && !string.IsNullOrEmpty(temp.m_strShadowPosition))
                    {
                        data.vecShadowPosition = ParseVec(temp.m_strShadowPosition, ',');
                    }

                    // The HUD field follows the hero layout
                    // "hud;height;nameFlag;useHp;useTitle;hpCount", but here the name flag goes
                    // straight through IntToBool with no color part.
                    string[] strHpDatas = temp.m_strHeadHPAssetID.Split(new char[] { ';' });
                    if (strHpDatas.Length >= 1)
                    {
                        data.strHudAssetID = strHpDatas[0];
                    }
                    if (strHpDatas.Length >= 2)
                    {
                        data.fHudHigh = float.Parse(strHpDatas[1], CultureInfo.InvariantCulture);
                    }

                    if (strHpDatas.Length == 3)
                    {
                        data.bUseName = IntToBool(strHpDatas[2]);
                    }

                    if (strHpDatas.Length >= 5)
                    {
                        data.bUseName = IntToBool(strHpDatas[2]);
                        data.bUseHp = IntToBool(strHpDatas[3]);
                        data.bUseTitle = IntToBool(strHpDatas[4]);
                    }

                    if (strHpDatas.Length >= 6)
                    {
                        data.nHPCount = int.Parse(strHpDatas[5]);
                    }

                    // A conversion failure is logged together with the template key, and parsing
                    // goes on with the remaining fields. Convert.ToInt32 on a null string returns
                    // 0, while non-numeric text throws and is caught here.
                    try
                    {
                        data.nRuderHitAdd = Convert.ToInt32(temp.m_strRuderHitAddLife);
                        data.nRuderNoHitRecover = Convert.ToInt32(temp.m_strRuderNoHitRecover);
                    }
                    catch (Exception exp)
                    {
                        LSLog.LogError("the entity template is error:" + vModel.Key);
                        LSLog.LogException(exp);
                    }

                    data.nScale = temp.m_nScale * (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
                    data.strMainAssetID = temp.m_strMainAssetID;
                    data.nRoleMat = DataLayer.Instance.commonData.ParseRoleMat(temp.m_strRoleMat);
                    data.strHurtedSoundID = temp.m_strHurtedSoundID;
                    data.strDeathSoundID = temp.m_strDeathSoundID;
                    data.strHurtEffectID = temp.m_strHurtEffectID;
                    // The death effect has the form "effect|dx;dy;dz", with ';' used inside the
                    // offset vector. "0" as the offset leaves it unset.
                    string[] strDeathEffIDs = temp.m_strDeathEffID.Split(new char[] { '|' });
                    if (strDeathEffIDs.Length >= 1)
                    {
                        data.strDeathEffID = strDeathEffIDs[0];
                        if (strDeathEffIDs.Length == 2 && !strDeathEffIDs[1].Equals("0"))
                        {
                            data.deathEffectDeltaPos = ParseVec(strDeathEffIDs[1], ';');
                        }
                    }

                    // Sight is scaled by 10000 to match the other integer-scaled distances.
                    data.nSight = temp.m_nSight * 10000;
                    data.strTextrueColor = temp.m_strTextrueColor;
                    data.strLightRing = temp.m_strLightRing;

                    data.nBaseWalkSpeedX = new FrameCast((int)((float)temp.m_dBaseWalkSpeedX * 10000f), 0);
                    data.nBaseWalkSpeedZ = new FrameCast((int)((float)temp.m_dBaseWalkSpeedZ * 10000f), 0);

                    data.strPitActionKind = temp.m_strPitActionKind;
                    data.nBeHitMaxCount = temp.m_nBeHitMaxCount;

                    // Any positive value means the pit cannot be attacked.
                    data.bCanNotbeAttack = (temp.m_nCanNotBeAttack > 0 ? true : false);
                    data.dAttackDelay = temp.m_dAttackDelay;
                    // The attack warning column must hold an integer skill id.
                    data.nAttackWarningSkillID = int.Parse(temp.m_strAttackWarning);
                    data.nCamp = temp.m_nCamp;
                    data.nHitResult = temp.m_nHitRes;

                    data.strChangeStates = temp.m_strChangeStates;
                    data.nAutoResetTime = temp.m_nAutoResetTime;

                    // The activation condition has the form "key,value" and is set only with
                    // exactly two parts.
                    string[] ActiveCond = temp.m_strActiveCond.Replace("\"", "").Split(new char[] { ',' });
                    if (ActiveCond != null)
                    {
                        if (ActiveCond.Length == 2)
                        {
                            data.nActiveKey = int.Parse(ActiveCond[0]);
                            data.nActiveValue = int.Parse(ActiveCond[1]);
                        }
                    }
                    if (!string.IsNullOrEmpty(temp.m_strActiveSize))
                    {
                        data.vecActiveSize = LSDataHelper.ParseLSVector2(temp.m_strActiveSize, ',');
                    }

                    string blockNum = temp.m_strBlockNum.Replace("\"", "");
                    string[] datasBlockNum = blockNum.Split(new char[] { ',' });
                    if (datasBlockNum != null)
                    {
                        if (datasBlockNum.Length >= 2)
                        {
                            data.nBlockNumX = int.Parse(datasBlockNum[0]);
                            data.nBlockNumY = int.Parse(datasBlockNum[1]);
                        }
                        else if (datasBlockNum.Length >= 1)
                        {
                            data.nBlockNumX = int.Parse(datasBlockNum[0]);
                            data.nBlockNumY = int.Parse(datasBlockNum[0]);
                        }
                    }

                    //属性
                    data.nBody = temp.m_nBody;
                    data.nLevel = temp.m_nLevel;
                    data.nExp = temp.m_nExp;
                    data.nQuality = temp.m_nQuality;
                    data.nFight = temp.m_nFight;

                    // Max life defaults to 1 when the figure table has no row for this pit.
                    data.lMaxLife = 1;
                    Dictionary<int, StrucCTblFigure> hTblFigure = tablemgr.Instance.g_oTblFigure.m_hTblFigure;
                    StrucCTblFigure tem;
                    if (hTblFigure.TryGetValue(data.nTemplateID, out tem))
                    {
                        data.nLevel = tem.m_nLevel;
                        data.lMaxLife = tem.m_lMaxLife;
                        data.nNormalAttack = tem.m_nNormalAttack;
                        data.nNormalDefence = tem.m_nNormalDefence;
                        data.nBaojiLv = tem.m_nBaojiLv;
                        data.nRenxingLv = tem.m_nRenxinglv;
                        data.nReduceDamageLv = tem.m_nReduceDamageLv;
                        data.nReduceDamageInt = tem.m_nReduceDamageInt;
                        data.nBaojiHurtIgnoreLV = tem.m_nBaojiHurtIgnoreLV;
                        data.nBaseSkillDamageLV = tem.m_nBaseSkillDamageLV;
                        data.nBaseSkillIgnoreLV = tem.m_nBaseSkillIgnoreLV;
                        data.nNormalSkillDamageLV = tem.m_nNormalSkillDamageLV;
                        data.nNormalSkillIgnoreLV = tem.m_nNormalSkillIgnoreLV;
                        data.nBigSkillDamageLV = tem.m_nBigSkillDamageLV;
                        data.nBigSkillIgnoreLV = tem.m_nBigSkillIgnoreLV;
                        data.nMagicIgnoreLV = tem.m_nMagicIgnoreLV;
                        data.nDamageAddLV = tem.m_nDamageAddLV;
                        data.nDamageIgnoreLV = tem.m_nDamageIgnoreLV;
                        data.nNullDamageLV = tem.m_nNullDamageLV;
                        data.nMetalDamageLV = tem.m_nMetalDamageLV;
                        data.nWoodDamageLV = tem.m_nWoodDamageLV;
                        data.nWaterDamageLV = tem.m_nWaterDamageLV;
                        data.nFireDamageLV = tem.m_nFireDamageLV;
                        data.nEarthDamageLV = tem.m_nEarthDamageLV;
                        data.nNullDefendLV = tem.m_nNullDefendLV;
                        data.nMetalDefendLV = tem.m_nMetalDefendLV;
                        data.nWoodDefendLV = tem.m_nWoodDefendLV;
                        data.nWaterDefendLV = tem.m_nWaterDefendLV;
                        data.nFireDefendLV = tem.m_nFireDefendLV;
                        data.nEarthDefendLV = tem.m_nEarthDefendLV;
                    }
                    // The born idle time is passed to FrameCast unchanged, with no division by
                    // 1000.
                    data.nBornIdleTime = new FrameCast(temp.m_dBornIdleTime, LSDefine.LS_FRAME_RATE);
                    data.nDeadForCommanderID = temp.m_nDeadForCommanderID;
                    // The attacked-color config needs all three ';' parts, as for broken objects.
                    string[] strBeAttackPara = temp.m_strBeAttaColConfig.Split(new char[] { ';' });
                    data.nTwinkleID = int.Parse(strBeAttackPara[0]);
                    data.nDelayFrame = new FrameCast(float.Parse(strBeAttackPara[1], CultureInfo.InvariantCulture), LSDefine.LS_FRAME_RATE);
                    data.nDurationFrame = new FrameCast(float.Parse(strBeAttackPara[2], CultureInfo.InvariantCulture), LSDefine.LS_FRAME_RATE);

                    // The skill lists must be filled before LoadActingFile runs below, because the
                    // pit acting is filtered by these skill ids.
                    data.dicListSkill = new Dictionary<int, List<int>>();
                    data.dicListSkill[0] = new List<int>();
                    // As in ParseHeroData, an empty or "0" skill map is skipped. The skill map must
                    // be wrapped the same way: "(101,102);" gives "101,102".
                    if (!string.IsNullOrEmpty(temp.m_strSkillMap) && temp.m_strSkillMap != "0")
                    {
                        string temp2 = temp.m_strSkillMap.Substring(0, temp.m_strSkillMap.Length - 2);
                        temp2 = temp2.Substring(1, temp2.Length - 1);
                        string[] strDatas = temp2.Split(new char[] { ',' });
                        for (int i = 0; i < strDatas.Length; ++i)
                        {
                            data.dicListSkill[0].Add(int.Parse(strDatas[i]));
                        }
                    }

                    string[] strboxSize = temp.m_strBoxSize.Replace("\"", "").Split(new char[] { '|' });

                    if (strboxSize.Length > 1)
                    {
                        string[] datasOffset = strboxSize[1].Split(new char[] { ',' });

                        LSVector vecOffset = new LSVector(0, 0, 0);
                        if (datasOffset.Length == 3)
                        {
                            float[] vec = new float[3];
                            vec[0] = float.Parse(datasOffset[0], CultureInfo.InvariantCulture);
                            vec[1] = float.Parse(datasOffset[1], CultureInfo.InvariantCulture);
                            vec[2] = float.Parse(datasOffset[2], CultureInfo.InvariantCulture);
                            vecOffset.Parse(vec);
                        }
                        else
                        {
                            vecOffset.Parse(new float[] { vecOffset.x, vecOffset.y, vecOffset.z });
                        }
                        data.vecBoxOffset = vecOffset;
                    }

                    string[] datasBoxSize = strboxSize[0].Split(new char[] { ',' });

                    LSVector vecBoxSize = new LSVector(1, 1, 2);
                    if (datasBoxSize.Length == 3)
                    {
                        float[] vec = new float[3];
                        vec[0] = float.Parse(datasBoxSize[0], CultureInfo.InvariantCulture);
                        vec[1] = float.Parse(datasBoxSize[1], CultureInfo.InvariantCulture);
                        vec[2] = float.Parse(datasBoxSize[2], CultureInfo.InvariantCulture);
                        vecBoxSize.Parse(vec);
                    }
                    else
                    {
                        vecBoxSize.Parse(new float[] { vecBoxSize.x, vecBoxSize.y, vecBoxSize.z });
                    }
                    data.vecBoxSize = vecBoxSize;
                    // The acting is built before the pit is added to the dictionaries. If the
                    // skill data is missing now, ParseMonsterData or OnReloadAct can build it
                    // later.
                    LoadActingFile(data);

                    m_dictPitData.Add(data.nTemplateID, data);

                    AddToAllDict(data.nTemplateID, data);
                }
            }
            // The pit table is released only after every row has been processed.
            hTblData.Clear();
            tablemgr.Instance.g_oTblTempPit = null;
        }
        #endregion

        #region Vehicle

        /// <summary>
        /// Builds vehicle templates from their rows and loads each one's act file. Unlike the other
        /// parsers there is no duplicate check, so a repeated template id makes Add throw.
        /// </summary>
        public void ParseVehicle()
        {
            var pair = tablemgr.Instance.g_oTblTemplateVehicle.m_hTblTemplateVehicle;
            var it = pair.GetEnumerator();
            while (it.MoveNext())
            {
                VehicleTplData data = new VehicleTplData();
                data.Set(it.Current.Value);
                LoadActingFile(data);
                m_vehicleDict.Add(data.nTemplateID, data);
                AddToAllDict(data.nTemplateID, data);
            }
            // The enumerator is disposed explicitly, because it is driven by hand rather than by
            // foreach.
            it.Dispose();
        }
        #endregion

        #region 导弹塔

        /// <summary>
        /// Builds missile templates from the missile launch XML. The file is loaded only when the
        /// cached data is null or empty. Nothing happens when the XML manager has no missile
        /// object.
        /// </summary>
        private void ParseMissileData()
        {
            if (XmlMgr.Instance.g_oXplMissileLaunch != null)
            {
                Dictionary<string, XplMissileLaunch.StructMissileLaunch> hMissileData;
                if (XmlMgr.Instance.g_oXplMissileLaunch.m_hXplMissileLaunch == null || XmlMgr.Instance.g_oXplMissileLaunch.m_hXplMissileLaunch.Count == 0)
                {
                    string strActingDir = ManagerLayer.Instance.dataLoader.GetActingDataPath();

                    XmlMgr.Instance.g_oXplMissileLaunch.init(strActingDir);

                    XmlMgr.Instance.g_oXplMissileLaunch.LoadFromFile();

                    hMissileData = XmlMgr.Instance.g_oXplMissileLaunch.m_hXplMissileLaunch;
                }
                else
                {
                    hMissileData = XmlMgr.Instance.g_oXplMissileLaunch.m_hXplMissileLaunch;
                }

                foreach (var vMissile in hMissileData)
                {
                    MissileTplData data = new MissileTplData();

                    data.SetXplMissileData(vMissile.Value);

                    // Missile keys are strings in the XML and must parse as integers. A repeated
                    // key makes Add throw.
                    m_dictMissileData.Add(int.Parse(vMissile.Key), data);

                    AddToAllDict(int.Parse(vMissile.Key), data);
                }
            }
        }
        #endregion

        #region 英雄表

        /// <summary>
        /// Builds BuddyJH display records and stores each one under both its template id and its
        /// display id. Hero icons are copied from the parsed hero templates, so ParseHeroData must
        /// run first. The table reference is dropped afterwards, but the table itself is not
        /// cleared.
        /// </summary>
        private void ParseBuddyJHData()
        {
            Dictionary<int, StrucCTblBuddyJh> m = tablemgr.Instance.g_oTblBuddyJh.m_hTblBuddyJh;
            foreach (var record in m)
            {
                if (m_dictBuddyJH.ContainsKey(record.Key))
                {
                    LSLog.LogWarning("the BuddyJHData is already exist:" + record.Key);
                    continue;
                }
                else
                {
                    BuddyJH data = new BuddyJH();
                    StrucCTblBuddyJh temp = record.Value;
                    data.templateid = temp.m_nBuddyTemplateID;
                    data.displayid = temp.m_nDisplayID;
                    data.strName = temp.m_strName;
                    data.strBuddyZi = temp.m_strBuddyZi;
                    data.strBuddyDesc = temp.m_strBuddyDesc;
                    data.strHalfIcon = temp.m_strBuddyHalfBodyIcon;
                    data.list_jhConditon = JiHuoCondition.InitData(temp.m_strJiHuoCondition);
                    data.nJumpToList = new List<int>();
                    data.skillShowList = new List<int>();
                    data.nStar = temp.m_nInitStar;
                    data.nCardId = temp.m_nCardID;
                    data.nSortID = temp.m_nSortID;
                    data.nbuddyFrag = temp.m_nBuddyFrag;
                    data.nbuddyGrade = temp.m_nBuddyGradeVal;
                    data.nSex = temp.m_nSex;
                    data.strCardQualitySpr = temp.m_strCardQuality;
                    data.strHeadQualitySpr = temp.m_strHeadQuality;
                    data.grade = (EntityGrade)temp.m_nBuddyQuality;
                    data.uiSceneId = temp.m_nUISceneId;
                    data.buddyBrief = temp.m_strBuddyBrief;
                    data.shieldBreaker = temp.m_strShieldBreaker;
                    // The grade field has the form "atlas|sprite" or "atlas|sprite|uguiSprite".
                    // Any other count is logged as an error.
                    string[] gradeStr = temp.m_strBuddyGrade.Split(new char[] { '|' });
                    if (gradeStr.Length == 2)
                    {
                        data.strGradeAtlasName = gradeStr[0];
                        data.strGradeSpriteName = gradeStr[1];
                    }
                    else if (gradeStr.Length == 3)
                    {
                        data.strGradeAtlasName = gradeStr[0];
                        data.strGradeSpriteName = gradeStr[1];
                        data.strUguiGradeSpriteName = gradeStr[2];
                    }
                    else
                    {
                        LSLog.LogError("Error :  tblData.m_strBuddyGrade  Length Error !");
                    }
                    #region 魂器使敌人受到的伤害比例
                    // Magic item damage ratios have the form "id;ratio|id;ratio". Every piece
                    // needs both parts, and a repeated id makes Add throw.
                    if (!string.IsNullOrEmpty(temp.m_strMagicItemRatio) && temp.m_strMagicItemRatio != "0")
                    {
                        string[] strMagicItemRatio = temp.m_strMagicItemRatio.Split(new char[] { '|' });
                        for (int i = 0; i < strMagicItemRatio.Length; i++)
                        {
                            string[] strKeyValue = strMagicItemRatio[i].Split(new char[] { ';' });
                            data.magicItemDamageRatioDict.Add(int.Parse(strKeyValue[0]), int.Parse(strKeyValue[1]));
                        }
                    }
                    #endregion
                    data.baseAttrList = DataUtil.GetDoubleIntList(temp.m_strBaseAttr);
                    data.addAttrList = DataUtil.GetDoubleIntList(temp.m_strAddAttr);
                    data.campID = temp.m_nCampID;
                    data.talenIDList = new List<int>();
                    data.talentIDNewList = new List<int>();
                    data.talentIDNewList.AddRange(DataUtil.GetIntList(temp.m_strTalentSkill1st));
                    data.passiveIDs = new List<string>();
                    // Passive ids are kept as strings with no filtering. An empty column gives one
                    // empty entry.
                    string[] passiveids = temp.m_strPassiveIDs.Split(new char[] { '|' });
                    for (int i = 0; i < passiveids.Length; i++)
                    {
                        data.passiveIDs.Add(passiveids[i]);
                    }
                    // Jump targets drop empty pieces before parsing as integers.
                    string[] jhDatas = temp.m_strJumpCondition.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < jhDatas.Length; i++)
                    {
                        data.nJumpToList.Add(int.Parse(jhDatas[i]));
                    }
                    // The skill show list skips empty pieces. The skill need show list built below
                    // from the same column does not skip them.
                    string[] skillSHow = temp.m_strSkillNeedShow.Split(new char[] { ';' });
                    for (int i = 0; i < skillSHow.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(skillSHow[i]))
                        {
                            data.skillShowList.Add(int.Parse(skillSHow[i]));
                        }
                    }
                    data.strTagDescList = new List<string>();
                    if (!string.IsNullOrEmpty(temp.m_strTagDesc))
                    {
                        string[] splits = temp.m_strTagDesc.Split(new char[] { ';' });
                        for (int i = 0; i < splits.Length; i++)
                        {
                            data.strTagDescList.Add(splits[i]);
                        }
                    }
                    // The icon stays unset when the buddy has no hero template.
                    HeroTplData buddyData = GetheroTempData(data.templateid);
                    if (buddyData != null)
                    {
                        data.strIcon = buddyData.stricon;
                        data.strAtalas = buddyData.strIconAtlas;
                    }
                    m_dictBuddyJH.Add(data.templateid, data);
                    // The same object is stored under its display id, so a change made through one
                    // dictionary is visible through the other.
                    m_dictDisplayidBuddyJH.Add(data.displayid, data);

                    string[] itemInfo = temp.m_strExchangeItem.Split(new char[] { ';' });
                    if (itemInfo != null && itemInfo.Length == 2)
                    {
                        data.nItemId = int.Parse(itemInfo[0]);
                        data.nCount = int.Parse(itemInfo[1]);
                    }

                    // The enemy break icon has the form "atlas;icon". Without a ';' the whole text
                    // becomes the icon in "halfbody_atlas".
                    string[] str = record.Value.m_strEnemyBreakHalfBodyIcon.Split(new char[] { ';' });
                    if (str.Length >= 2)
                    {
                        data.strEnemyBreakAtalas = str[0];
                        data.strEnemyBreakHalfIcon = str[1];
                    }
                    else
                    {
                        data.strEnemyBreakAtalas = "halfbody_atlas";
                        data.strEnemyBreakHalfIcon = record.Value.m_strEnemyBreakHalfBodyIcon;
                    }

                    // Every ';' piece must parse as an integer when the column is not empty.
                    data.skillNeedShow = new List<int>();
                    if (!string.IsNullOrEmpty(record.Value.m_strSkillNeedShow))
                    {
                        string[] strIdOrder = record.Value.m_strSkillNeedShow.Split(new char[] { ';' });
                        if (strIdOrder.Length != 0)
                        {
                            for (int i = 0; i < strIdOrder.Length; i++)
                            {
                                data.skillNeedShow.Add(int.Parse(strIdOrder[i]));
                            }
                        }
                    }
                }
            }
            tablemgr.Instance.g_oTblBuddyJh = null;
        }

        /// <summary>
        /// Builds rouse stages with their consume items and attribute bonuses, then drops the table
        /// reference.
        /// </summary>
        private void ParseBuddyRouseData()
        {
            var it = tablemgr.Instance.g_oTblBuddyRouse.m_hTblBuddyRouse.GetEnumerator();
            while (it.MoveNext())
            {
                if (m_dictBuddyRouse.ContainsKey(it.Current.Key))
                {
                    LSLog.LogWarning("the TblBuddyRouse key is already exist:" + it.Current.Key);
                    continue;
                }
                else
                {
                    BuddyRouse data = new BuddyRouse();
                    StrucCTblBuddyRouse temp = it.Current.Value;
                    data.nRouseId = temp.m_nRouseId;
                    #region 突破消耗
                    // Consumes have the form "item;count|item;count". Pieces without exactly two
                    // parts are skipped, and a repeated item makes Add throw.
                    if (!string.IsNullOrEmpty(temp.m_strRouseConsume) && temp.m_strRouseConsume != "0")
                    {
                        string[] consumeStr = temp.m_strRouseConsume.Split(new char[] { '|' });
                        for (int i = 0, iMax = consumeStr.Length; i < iMax; ++i)
                        {
                            string[] consume = consumeStr[i].Split(new char[] { ';' });
                            if (consume != null && consume.Length == 2)
                            {
                                data.consumeDict.Add(int.Parse(consume[0]), int.Parse(consume[1]));
                            }
                        }
                    }
                    #endregion
                    #region 数值加成
                    // Attribute bonuses use the same layout. Here a repeated attribute replaces
                    // the earlier value instead of throwing, and malformed pieces are logged.
                    if (!string.IsNullOrEmpty(temp.m_strRealAttr) && temp.m_strRealAttr != "0")
                    {
                        string[] strRealAttr = temp.m_strRealAttr.Split(new char[] { '|' });
                        if (strRealAttr != null && strRealAttr.Length != 0)
                        {
                            data.realAttr = new Dictionary<int, int>();
                            for (int i = 0, iMax = strRealAttr.Length; i < iMax; ++i)
                            {
                                string[] realattr = strRealAttr[i].Split(new char[] { ';' });
                                if (realattr != null && realattr.Length == 2)
                                {
                                    data.realAttr[int.Parse(realattr[0])] = int.Parse(realattr[1]);
                                }
                                else
                                {
                                    LSLog.LogError("tblbuddyrouse realAttr type Length error");
                                }
                            }
                        }
                        else
                            LSLog.LogError("tblbuddyrouse realAttr type Length error");
                    }
                    #endregion
                    m_dictBuddyRouse.Add(data.nRouseId, data);
                }
            }
            tablemgr.Instance.g_oTblBuddyRouse = null;
        }

        /// <summary>
        /// Builds level entries keyed by level, each with its attribute rates in the form
        /// "attr;rate|attr;rate". Repeated keys are logged as errors.
        /// </summary>
        private void ParseBuddyLevelData()
        {
            var it = tablemgr.Instance.g_oTblBuddyLevel.m_hTblBuddyLevel.GetEnumerator();
            while (it.MoveNext())
            {
                if (m_dictBuddyLevel.ContainsKey(it.Current.Key))
                {
                    LSLog.LogError("the TblBuddyLevel key is already exist:" + it.Current.Key);
                    continue;
                }
                else
                {
                    BuddyLevel data = new BuddyLevel();
                    StrucCTblBuddyLevel temp = it.Current.Value;
                    data.nLevel = temp.m_nLevel;
                    data.nextNeedExp = temp.m_nNeedExp;
                    #region 数值加成
                    // Attribute rates are in ten-thousandths, and GetAttrDictByLevelTier divides
                    // by 10000.
                    if (!string.IsNullOrEmpty(temp.m_strAttrRatio) && temp.m_strAttrRatio != "0")
                    {
                        string[] strRealAttr = temp.m_strAttrRatio.Split(new char[] { '|' });
                        for (int i = 0, iMax = strRealAttr.Length; i < iMax; ++i)
                        {
                            string[] realattr = strRealAttr[i].Split(new char[] { ';' });
                            if (realattr != null && realattr.Length == 2)
                            {
                                data.dictAttr.Add(int.Parse(realattr[0]), int.Parse(realattr[1]));
                            }
                        }
                    }
                    #endregion
                    m_dictBuddyLevel.Add(data.nLevel, data);
                }
            }
            tablemgr.Instance.g_oTblBuddyLevel = null;
        }

        /// <summary>
        /// Builds tier entries with max level, cost, player level requirement, attribute rates and
        /// one required item list per element.
        /// </summary>
        private void ParseBuddyTierData()
        {
            var it = tablemgr.Instance.g_oTblBuddyTier.m_hTblBuddyTier.GetEnumerator();
            while (it.MoveNext())
            {
                if (m_dictBuddyTier.ContainsKey(it.Current.Key))
                {
                    LSLog.LogError("the TblBuddyTier key is already exist:" + it.Current.Key);
                    continue;
                }
                else
                {
                    BuddyTier data = new BuddyTier();
                    StrucCTblBuddyTier temp = it.Current.Value;
                    data.nTierId = temp.m_nTierID;
                    data.nMaxLevel = temp.m_nMaxLevel;
                    data.nNeedMoney = temp.m_nNeedMoney;
                    data.nNeedLevel = temp.m_nPlayerLevelLimit;
                    #region 数值加成
                    if (!string.IsNullOrEmpty(temp.m_strAttrRatio) && temp.m_strAttrRatio != "0")
                    {
                        // The attribute rates are parsed by the string extension into an
                        // int-to-int dictionary. GetAttrDictByLevelTier adds these rates to the
                        // level rates.
                        data.dictAttr = temp.m_strAttrRatio.ParseIntIntDict();
                    }
                    #endregion
                    #region 所需要的道具
                    // A required item list is added only for elements whose column is neither
                    // empty nor "0", so the dictionary can lack some elements.
                    if (!string.IsNullOrEmpty(temp.m_strNeedItemMetal) && temp.m_strNeedItemMetal != "0")
                    {
                        data.dictNeedItem.Add(FiveElements.FIVE_ELEMENTS_METAL, temp.m_strNeedItemMetal.ParseItemDataClassList());
                    }
                    if (!string.IsNullOrEmpty(temp.m_strNeedItemWood) && temp.m_strNeedItemWood != "0")
                    {
                        data.dictNeedItem.Add(FiveElements.FIVE_ELEMENTS_WOOD, temp.m_strNeedItemWood.ParseItemDataClassList());
                    }
                    if (!string.IsNullOrEmpty(temp.m_strNeedItemWater) && temp.m_strNeedItemWater != "0")
                    {
                        data.dictNeedItem.Add(FiveElements.FIVE_ELEMENTS_WATER, temp.m_strNeedItemWater.ParseItemDataClassList());
                    }
                    if (!string.IsNullOrEmpty(temp.m_strNeedItemFire) && temp.m_strNeedItemFire != "0")
                    {
                        data.dictNeedItem.Add(FiveElements.FIVE_ELEMENTS_FIRE, temp.m_strNeedItemFire.ParseItemDataClassList());
                    }
                    if (!string.IsNullOrEmpty(temp.m_strNeedItemEarth) && temp.m_strNeedItemEarth != "0")
                    {
                        data.dictNeedItem.Add(FiveElements.FIVE_ELEMENTS_EARTH, temp.m_strNeedItemEarth.ParseItemDataClassList());
                    }
                    #endregion
                    m_dictBuddyTier.Add(data.nTierId, data);
                }
            }
            tablemgr.Instance.g_oTblBuddyTier = null;
        }


        private void ParseHeroStarData()
        {

        }
        private void ParseHeroStarNormalData()
        {
        }

        private void ParseBreakthroughData()
        {

        }

        /// <summary>
        /// Builds per-template buddy actions. Random acts and random audios are ';' lists kept as
        /// strings, including empty pieces.
        /// </summary>
        private void ParseBuddyActData()
        {
            Dictionary<int, StrucCTblBuddyAct> m = tablemgr.Instance.g_oTblBuddyAct.m_hTblBuddyAct;
            foreach (var record in m)
            {
                if (m_dictBuddyAct.ContainsKey(record.Key))
                {
                    LSLog.LogWarning("the BuddyActData is already exist:" + record.Key);
                    continue;
                }
                else
                {
                    BuddyAct data = new BuddyAct();
                    StrucCTblBuddyAct temp = record.Value;
                    data.templateid = temp.m_nTemplateID;
                    data.strName = temp.m_strName;

                    data.list_randomAct = new List<string>();
                    string[] actStr = temp.m_strClickRandomAct.Split(new char[] { ';' });
                    for (int i = 0; i < actStr.Length; i++)
                        data.list_randomAct.Add(actStr[i]);
                    data.strUpLevelAct = temp.m_strUplevelAct;
                    data.strSwopAct = temp.m_strSwopAct;
                    data.strTupoAct = temp.m_strTupoAct;
                    data.strSwopAudio = temp.m_strSwopAudio;
                    data.strFashionAct = temp.m_strFashionAct;
                    data.strRecruitAct = temp.m_strRecruitAct;
                    data.list_randomAudio = new List<string>();
                    string[] audioStr = temp.m_strClickRandomAudio.Split(new char[] { ';' });
                    for (int i = 0; i < audioStr.Length; i++)
                        data.list_randomAudio.Add(audioStr[i]);
                    m_dictBuddyAct.Add(data.templateid, data);
                }
            }
            tablemgr.Instance.g_oTblBuddyAct = null;
        }

        #endregion

        /// <summary>
        /// Registers a template in the unified index. When the id is already there, a warning is
        /// logged and the newer template replaces the older one, so the parse order in LoadGameData
        /// decides which type keeps a shared id.
        /// </summary>
        private void AddToAllDict(int nTemplateID, EntityTplData data)
        {
            if (m_dictAllTemplate.ContainsKey(nTemplateID))
            {
                LSLog.LogWarning("the same templateID in entity's all templateID:" + nTemplateID);
                m_dictAllTemplate[nTemplateID] = data;
            }
            else
                m_dictAllTemplate.Add(nTemplateID, data);
        }

        /// <summary>
        /// Returns the live buddy dictionary.
        /// </summary>
        public Dictionary<int, HeroTplData> GetHeroList()
        {
            return m_dictBuddyData;
        }

        /// <summary>
        /// Returns the template's description field, not its name field. An unknown id returns the
        /// fixed text "Get Name error".
        /// </summary>
        public string GetHeroName(int buddyID)
        {
            HeroTplData data;
            if (m_dictBuddyData.TryGetValue(buddyID, out data))
            {
                return data.strDescription;
            }

            return "Get Name error";
        }

        /// <summary>
        /// Returns 0 for an unknown buddy.
        /// </summary>
        public long GetHeroMaxLife(int buddyID)
        {
            HeroTplData data;
            if (m_dictBuddyData.TryGetValue(buddyID, out data))
            {
                return data.lMaxLife;
            }

            return 0;
        }

        /// <summary>
        /// Returns 0 for an unknown buddy. Type 4 is the value that makes ParseHeroModel choose the
        /// model animation column.
        /// </summary>
        public int GetHeroNpcType(int buddyID)
        {
            HeroTplData data;
            if (m_dictBuddyData.TryGetValue(buddyID, out data))
            {
                return data.nNPCtype;
            }

            return 0;
        }

        /// <summary>
        /// Returns null for an unknown id. GetHeroIconSpriteName and GetHeroIconAtlas call it
        /// without a null check, so they need a known hero id.
        /// </summary>
        public HeroTplData GetheroTempData(int nTplID)
        {
            HeroTplData data;
            if (m_dictBuddyData.TryGetValue(nTplID, out data))
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// Returns null for an unknown missile template.
        /// </summary>
        public MissileTplData GetMissileTplData(int nTplID)
        {
            MissileTplData data;
            if (m_dictMissileData.TryGetValue(nTplID, out data))
            {
                return data;
            }
            return null;
        }

        public string GetHeroIconSpriteName(int nTplID)
        {
            return GetheroTempData(nTplID).stricon;
        }

        public string GetHeroIconAtlas(int nTplID)
        {
            return GetheroTempData(nTplID).strIconAtlas;
        }

        /// <summary>
        /// Returns the template's own list, not a copy, or null when the hero or the weapon slot is
        /// unknown.
        /// </summary>
        public List<int> GetSkillMap(int nTplID, int weaponIndex)
        {
            if (m_dictBuddyData.ContainsKey(nTplID) && m_dictBuddyData[nTplID].dicListSkill.ContainsKey(weaponIndex))
            {
                return m_dictBuddyData[nTplID].dicListSkill[weaponIndex];
            }
            return null;
        }
        /// <summary>
        /// Returns the live model dictionary.
        /// </summary>
        public Dictionary<int, ModelTplData> GetModelDatas()
        {
            return m_dictModelData;
        }

        /// <summary>
        /// Returns the visible skills of a weapon slot, and in the out list their level data at the
        /// same positions. Skills with no level data for this match type, not marked as shown, or
        /// of type 0 or 1 are left out of both lists.
        /// </summary>
        public List<int> GetSkills(int nTplID, out List<SkillLevelBaseData> skillLevels, int weaponIndex, MatchType matchType)
        {
            List<int> list = new List<int>();
            skillLevels = new List<SkillLevelBaseData>();
            if (m_dictBuddyData.ContainsKey(nTplID) && m_dictBuddyData[nTplID].dicListSkill.ContainsKey(weaponIndex))
            {
                for (int i = 0; i < m_dictBuddyData[nTplID].dicListSkill[weaponIndex].Count; ++i)
                {
                    int skillId = m_dictBuddyData[nTplID].dicListSkill[weaponIndex][i];
                    SkillLevelTempData skillLevelData = DataLayer.Instance.skillLevelTplata;
                    SkillLevelBaseData skillLevelBaseData = skillLevelData.GetSkillLevelBaseData(skillId, matchType);
                    if (skillLevelBaseData == null || skillLevelBaseData.configData.m_nIsShow == 0 || skillLevelBaseData.configData.m_ntype == 0 || skillLevelBaseData.configData.m_ntype == 1)
                    {
                        continue;
                    }
                    else
                    {
                        skillLevels.Add(skillLevelBaseData);
                        list.Add(skillId);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Checks the skill's level-1 template. Only the four unite skill kinds count, and an
        /// unknown skill returns false.
        /// </summary>
        public bool IsHetiSkill(int skillId)
        {
            SkillTemplateData skillData = DataLayer.Instance.skillTplata;
            XplSkillTemplateNew.StructSkillTemplateNew skillTemplate = null;
            if (skillData.GetSkillData(skillId, 1, ref skillTemplate))
            {
                return skillTemplate.m_emType == eSkillKind.ESK_UniteSkill
                    || skillTemplate.m_emType == eSkillKind.ESK_UniteSkillSub
                    || skillTemplate.m_emType == eSkillKind.ESK_UniteSkillCommon
                    || skillTemplate.m_emType == eSkillKind.ESK_UniteSkillCommonSub;
            }
            return false;
        }

        /// <summary>
        /// Picks the hero's element, or earth when the support string is non-empty and does not
        /// contain the element's digits. The check is a substring test: element 2 with support
        /// "1;3" falls back to earth, and element 1 with support "12" keeps element 1. The hero id
        /// must be known.
        /// </summary>
        public int GetHetiSkillId(int nTplID)
        {
            HeroTplData data = DataLayer.Instance.entityTempData.GetheroTempData(nTplID);
            int buddyEle = data.nFiveElements;
            string elementStr = data.strElementSupport;
            if (!string.IsNullOrEmpty(elementStr))
            {
                if (!elementStr.Contains(buddyEle.ToString()))
                {
                    buddyEle = (int)FiveElements.FIVE_ELEMENTS_EARTH;
                }
            }
            return DataLayer.Instance.skillTplata.GetHetiSkillId((FiveElements)buddyEle);
        }

        /// <summary>
        /// Resolves an NPC id to its hero template through the NPC table. Returns null for an
        /// unknown NPC.
        /// </summary>
        public HeroTplData GetTplDataByNpcID(int nNpcID)
        {
            StrucCTblNpc npc = tablemgr.Instance.g_oTblNpc.Get(nNpcID);
            if (npc != null)
            {
                return GetheroTempData(npc.m_nTemplateID);
            }
            else
                return null;
        }
        /// <summary>
        /// Returns null for an unknown commander id.
        /// </summary>
        public CommanderTplData GetCommanderTplData(int nTemplateID)
        {
            CommanderTplData data;
            if (m_dictCommanderData.TryGetValue(nTemplateID, out data))
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// Looks for the upgrade entry whose grade is one above nPinJie and returns its required
        /// buddy level. For example, nPinJie 2 searches for grade 3. When no entry matches, the
        /// last entry's value is returned. An unknown template or an empty list gives 0.
        /// </summary>
        public int GetCurPinjieMaxLevel(int nTemplateID, int nPinJie)
        {
            HeroTplData herotempdata = null;
            m_dictBuddyData.TryGetValue(nTemplateID, out herotempdata);
            if (herotempdata == null)
            {
                LSLog.LogError("找不到英雄模板表 id:" + nTemplateID);
                return 0;
            }
            else
            {
                int curpinjie = nPinJie + 1;
                int sjCount = herotempdata.m_listSjData.Count;
                if (sjCount == 0)
                    return 0;
                for (int i = 0; i < sjCount; i++)
                {
                    if (curpinjie == herotempdata.m_listSjData[i].m_nPinJie)
                    {
                        return herotempdata.m_listSjData[i].m_nNeedBuddyLevel;
                    }
                }
                return herotempdata.m_listSjData[sjCount - 1].m_nNeedBuddyLevel;
            }
        }

        /// <summary>
        /// Same search as GetCurPinjieMaxLevel, but returns the maximum buddy level of the matching
        /// entry, or of the last entry.
        /// </summary>
        public int GetPinjieLimitMaxBuddyLevel(int nTemplateID, int nPinJie)
        {
            HeroTplData herotempdata = null;
            m_dictBuddyData.TryGetValue(nTemplateID, out herotempdata);
            if (herotempdata == null)
            {
                LSLog.LogError("找不到英雄模板表 id:" + nTemplateID);
                return 0;
            }
            else
            {
                int curpinjie = nPinJie + 1;
                int sjCount = herotempdata.m_listSjData.Count;
                if (sjCount == 0)
                    return 0;
                for (int i = 0; i < sjCount; i++)
                {
                    if (curpinjie == herotempdata.m_listSjData[i].m_nPinJie)
                    {
                        return herotempdata.m_listSjData[i].m_nMaxBuddyLevel;
                    }
                }
                return herotempdata.m_listSjData[sjCount - 1].m_nMaxBuddyLevel;
            }
        }

        /// <summary>
        /// Returns true when any entry with a higher grade than nPinJie requires exactly nLevel as
        /// the buddy level. An unknown template returns false.
        /// </summary>
        public bool IsBreakThrough(int nTemplateID, int nPinJie, int nLevel)
        {
            bool btureLevel = false;
            HeroTplData herotempdata = null;
            m_dictBuddyData.TryGetValue(nTemplateID, out herotempdata);
            if (herotempdata == null)
                return btureLevel;

            for (int i = 0; i < herotempdata.m_listSjData.Count; i++)
            {
                if (nPinJie < herotempdata.m_listSjData[i].m_nPinJie)
                {
                    if (nLevel == herotempdata.m_listSjData[i].m_nNeedBuddyLevel)
                    {
                        btureLevel = true;
                        break;
                    }
                }
            }

            return btureLevel;
        }

        /// <summary>
        /// Returns null for an unknown rouse id.
        /// </summary>
        public BuddyRouse GetBuddyRouseById(int nRouseId)
        {
            BuddyRouse data = null;
            m_dictBuddyRouse.TryGetValue(nRouseId, out data);
            return data;
        }

        /// <summary>
        /// Stops at the first rouse id above the argument. Like GetActiveBreakthrough, it relies on
        /// the dictionary yielding ids in ascending order.
        /// </summary>
        public List<BuddyRouse> GetActiveBuddyRouse(int nRouseId)
        {
            List<BuddyRouse> list = new List<BuddyRouse>();
            foreach (BuddyRouse item in m_dictBuddyRouse.Values)
            {
                if (item.nRouseId > nRouseId)
                {
                    break;
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// For each attribute in the level's rates, adds the tier rate for the same attribute and
        /// applies the sum to the buddy's base value in ten-thousandths. Attributes that only the
        /// tier lists are ignored. Both the level and the tier must exist. For example, base 2000
        /// with level rate 5000 and tier rate 1000 gives 2000 × 6000 / 10000 = 1200.
        /// </summary>
        public Dictionary<int, int> GetAttrDictByLevelTier(int tempID, int level, int tier)
        {
            Dictionary<int, int> attrDict = new Dictionary<int, int>();
            BuddyLevel lvData = GetBuddyLevelById(level);
            Dictionary<int, int> attrLevelDict = lvData.dictAttr;
            BuddyTier tierData = GetBuddyTierById(tier);
            Dictionary<int, int> attrTierDict = tierData.dictAttr;
            foreach (var item in attrLevelDict)
            {
                int baseValue = FindBaseAttrValue(tempID, item.Key);
                int rate = item.Value;
                if (attrTierDict.ContainsKey(item.Key))
                {
                    rate += attrTierDict[item.Key];
                }
                // This is int arithmetic, so the quotient is truncated, and a base times rate
                // above int.MaxValue overflows before the division.
                int attrValue = baseValue * rate / 10000;
                attrDict.Add(item.Key, attrValue);
            }
            return attrDict;
        }

        /// <summary>
        /// Same calculation as GetAttrDictByLevelTier, returned as key/value pairs in the level
        /// dictionary's order.
        /// </summary>
        public List<DoubleIntClass> GetAttrListByLevelTier(int tempID, int level, int tier)
        {
            List<DoubleIntClass> attrList = new List<DoubleIntClass>();
            BuddyLevel lvData = GetBuddyLevelById(level);
            Dictionary<int, int> attrLevelDict = lvData.dictAttr;
            BuddyTier tierData = GetBuddyTierById(tier);
            Dictionary<int, int> attrTierDict = tierData.dictAttr;
            foreach (var item in attrLevelDict)
            {
                int baseValue = FindBaseAttrValue(tempID, item.Key);
                int rate = item.Value;
                if (attrTierDict.ContainsKey(item.Key))
                {
                    rate += attrTierDict[item.Key];
                }
                int attrValue = baseValue * rate / 10000;
                DoubleIntClass data = new DoubleIntClass();
                data.nKey = item.Key;
                data.nValue = attrValue;
                attrList.Add(data);
            }
            return attrList;
        }

        /// <summary>
        /// Returns the first base value listed for the attribute in the buddy's display record, or
        /// 0 when it is absent. The record must exist for this template id.
        /// </summary>
        private int FindBaseAttrValue(int tempID, int attrID)
        {
            BuddyJH buddyData = GetBuddyJhByTplID(tempID);
            for (int i = 0; i < buddyData.baseAttrList.Count; i++)
            {
                if (buddyData.baseAttrList[i].nKey == attrID)
                {
                    return buddyData.baseAttrList[i].nValue;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns null for an unknown level.
        /// </summary>
        public BuddyLevel GetBuddyLevelById(int nLevelId)
        {
            BuddyLevel data = null;
            m_dictBuddyLevel.TryGetValue(nLevelId, out data);
            return data;
        }

        /// <summary>
        /// Returns null for an unknown tier.
        /// </summary>
        public BuddyTier GetBuddyTierById(int nTierID)
        {
            BuddyTier data = null;
            m_dictBuddyTier.TryGetValue(nTierID, out data);
            return data;
        }

        public Dictionary<int, HeroStar> GetHeroStarById(int id)
        {
            Dictionary<int, HeroStar> dict = new Dictionary<int, HeroStar>();
            // TryGetValue sets the out variable to null on a miss, so an unknown id returns null
            // and not the dictionary created just above.
            m_dictHeroStar.TryGetValue(id, out dict);
            return dict;
        }

        /// <summary>
        /// Returns null for an unknown big star, for the same TryGetValue reason.
        /// </summary>
        public Dictionary<int, HeroStarNormal> GetHeroStarNormalById(int bigStar)
        {
            Dictionary<int, HeroStarNormal> dict = new Dictionary<int, HeroStarNormal>();
            m_dictHeroStarNormal.TryGetValue(bigStar, out dict);
            return dict;
        }

        /// <summary>
        /// Returns the number of big-star groups as the maximum star.
        /// </summary>
        public int GetHeroMaxStar()
        {
            return m_dictHeroStarNormal.Count;
        }

        /// <summary>
        /// A stage counts as the last one when the next id is missing, so the ids must be
        /// consecutive. With ids 1, 2 and 3, id 3 is the maximum. With ids 1 and 3, id 1 already
        /// counts as the maximum.
        /// </summary>
        public bool IsCurBuddyRouseStageMax(int nRouseId)
        {
            if (m_dictBuddyRouse.ContainsKey(nRouseId + 1))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Uses the same next-key test as the rouse stage check, applied to the level table.
        /// </summary>
        public bool IsLevelMax(int level)
        {
            if (m_dictBuddyLevel.ContainsKey(level + 1))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Uses the same next-key test, applied to the tier table.
        /// </summary>
        public bool IsTierMax(int level)
        {
            if (m_dictBuddyTier.ContainsKey(level + 1))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        private void LoadXmlFile(string strFileName)
        {
            string strData = ManagerLayer.Instance.dataLoader.LoadXmlFile(strFileName);
            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.LoadXml(strData);
            string[] classNames = strFileName.Split(new char[] { '/' });

            XmlNode node;

            // The root element is named after the file name without its folder or extension. For
            // example, "cfg/Entity.xml" selects a root named "Entity". A file whose root has
            // another name returns without any further processing.
            node = xmlDoc.SelectSingleNode(classNames[classNames.Length - 1].Split(new char[] { '.' })[0]);

            if (node == null)
                return;

            FetchAttrFromElement(node);
        }

        public void FetchAttrFromElement(XmlNode node)
        {
        }

        public override void Finalized()
        {

        }

        /// <summary>
        /// Returns the template id of the first drop whose prize id matches, in enumeration order.
        /// A prize id of 0, or no match, returns 0.
        /// </summary>
        public int GetDropTemplateByPrize(int prizeId)
        {
            if (prizeId == 0)
                return 0;

            var it = m_dictDropedData.GetEnumerator();
            while(it.MoveNext())
            {
                if(prizeId == it.Current.Value.prizeId)
                {
                    return it.Current.Value.nTemplateID;
                }
            }
            return 0;
        }

        /// <summary>
        /// Template ids recorded by LoadBuddySkill, which stores the matched model's template id.
        /// CheckFinishBuddySkillLoad reads it to skip work that is already done. Neither
        /// ClearMonsterData nor Initialize resets it.
        /// </summary>
        private Dictionary<int, bool> IsFinishBuddySkillLoad = new Dictionary<int, bool>();
    }
}
