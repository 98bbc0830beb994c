/*
 * Collects battle-side helpers: element and five-element relation checks, camp relation rules, and
 * a converter from small integers to text built from two prompt character tables. It also holds
 * invite records filled from two server notifications, key/value records that serialize through
 * the DataStructure base, and plain holders for HP bars, summons and soldiers. The relation
 * helpers are static and stateless, while WatchBattleData keeps spectating settings in static
 * fields shared by all callers. The five-element code maps each element to one partner per cycle
 * and tests the target against those partners in a fixed order.
 */
using protocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GameData
{
    public class ElementRelative
    {
        /// <summary>
        /// True only when the two values are equal; no other pairing of weakness and gift counts as
        /// related.
        /// </summary>
        public static bool IsElementRelative(ElementType srcWeak, ElementType desGift)
        {
            if (srcWeak == desGift)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    public class HPChangeParam
    {
        public long nNetID;
        public long nCurHp;
        public long nDamage;
        public long nRecover;
        public bool bMiss;
        public bool bCritical;
        public int nCurSteadyShield;
        public FiveEleRelation relation;
    }
    public class HPProParam
    {
        public long nNetID;
        public int nTemlateID;
        public string strBossName;
        public string strAtlasName;
        public string strHeadName;
        public int nHPMaxCount;
        public int nHPCurCount;
        public long nHPEachCount;

        public int nBossLevel;
        public long lBossTargetHP;
        public long lBossCurHP;
        public long lBossMaxHP;

        public int monsterType;
        public int ele;

        public int nCurSteadyShield;
        public int nMaxSteadyShield;
        public float curSteadyShieldWeekTime;
        public float m_SteadyShieldWeekTime;
        public bool m_isInWeak;

        /// <summary>
        /// Created empty with each instance, so callers can enqueue HP changes without a null
        /// check, and entries come out in the order they were added.
        /// </summary>
        public Queue<HPChangeParam> damageList = new Queue<HPChangeParam>();
        public List<ElementType> listGift = new List<ElementType>();
        public List<ElementType> listWeak = new List<ElementType>();
    }
    public class AwakeSightTri
    {
    }
    public struct StoreType
    {
        public static readonly int ShenMi = 1;
    }
    public class DigitToChnText
    {
        /// <summary>
        /// Static initializers run in textual order, so both prompt strings are fetched before
        /// chnGenText and chnGenDigit split them into characters; moving these two lines below
        /// those would call ToCharArray on null.
        /// </summary>
        private static string stringArray = PromptData.GetPrompt("stringNumberArray");
        private static string stringArray2 = PromptData.GetPrompt("stringNumberArray2");
        /// <summary>
        /// Indexed by digit value, so it needs at least ten characters, while chnGenDigit is
        /// indexed only at 0 or 1, for the place characters of a three-digit number.
        /// </summary>
        private static char[] chnGenText = stringArray.ToCharArray();
        private static char[] chnGenDigit = stringArray2.ToCharArray();

        public static string ConvertDigitToChn(int nDigit)
        {
            // Any value whose decimal string has four or more characters, such as 1000 or -100,
            // returns null, so for non-negative input only 0 to 999 reach the conversion.
            string strTemp = nDigit.ToString();

            if (strTemp.Length >= 4)
            {
                return null;
            }

            // For an int, parsing and reprinting gives the same digits as strTemp; nCharDigitCount
            // is the place of the current digit, counting down from the leading one.
            char[] chars = (long.Parse(strTemp)).ToString().ToCharArray();
            StringBuilder sb = new StringBuilder();
            int nCharDigitCount = chars.Length - 1;

            int i = 0;
            // Handles every digit except the last. A nonzero digit adds its character and a place
            // character; a zero adds its own character only when the last digit is nonzero.
            // Tracing 105: '1' adds chnGenText[1] and chnGenDigit[1], and '0' adds chnGenText[0]
            // because '5' is nonzero. For 100 the middle zero adds nothing.
            for (; i < chars.Length - 1; i++)
            {
                if (chars[i] != '0')
                {
                    sb.Append(chnGenText[chars[i] - 48]);
                    // Reads index 1 for place 2 (hundreds) and index 0 for place 1 (tens); the
                    // loop never reaches place 0, so the index stays in range for up to three
                    // digits.
                    sb.Append(chnGenDigit[(nCharDigitCount % 4) - 1]);
                }
                else if (chars[chars.Length - 1] != '0')
                {
                    sb.Append(chnGenText[chars[i] - 48]);
                }
                --nCharDigitCount;
            }

            // Writes the last digit unless it is zero, but the number 0 itself still yields
            // chnGenText[0]. Example: 110 gives chnGenText[1], chnGenDigit[1], chnGenText[1],
            // chnGenDigit[0], with no trailing character.
            if (chars[chars.Length - 1] != '0' || chars.Length == 1)
            {
                sb.Append(chnGenText[chars[i] - 48]);
            }

            string strMinusPlus = "";
            PromptData.MakePormpt("MinusPlus", out strMinusPlus);
            // When the first two characters match the MinusPlus prompt text, only the first is
            // removed. For example, if that text were chnGenText[1] followed by chnGenDigit[0], 15
            // would shorten to chnGenDigit[0], chnGenText[5].
            if (sb.Length > 1 && strMinusPlus == sb.ToString().Substring(0, 2))
            {
                sb = sb.Remove(0, 1);
            }

            return sb.ToString();
        }
    }
    public class InviteInstance
    {
        public long userID;
        public float systime;
        public string nickname;
        public int userLevel;
        public int headIcon;
        public int userVip;
        public int matchmakingID;//邀请id
        public int cur_entity;
        public int fight_score;//战力
        public long room_id; // 房间编号

        /// <summary>
        /// Fills the record from a matchmaking invite; room_id stays 0, and neither constructor
        /// sets systime.
        /// </summary>
        public InviteInstance(S2CMatchmakingInvitedNtf ntf)
        {
            userID = ntf.inviter_user_id;
            nickname = ntf.inviter_nickname;
            userLevel = ntf.inviter_level;
            headIcon = ntf.head_icon;
            userVip = ntf.inviter_vip_level;
            matchmakingID = ntf.matchmaking_id;
            cur_entity = ntf.inviter_cur_entity;
            fight_score = ntf.inviter_fight_score;
        }
        /// <summary>
        /// Fills the record from a lobby invite; headIcon stays 0 when inviter_show_info is null,
        /// and this is the only constructor that sets room_id.
        /// </summary>
        public InviteInstance(S2CLobbyInvitedNtf ntf)
        {
            userID = ntf.inviter_user_id;
            nickname = ntf.inviter_nickname;
            userLevel = ntf.inviter_level;
            userVip = ntf.inviter_vip_level;
            matchmakingID = ntf.matchmaking_id;
            cur_entity = ntf.inviter_cur_entity;
            fight_score = ntf.inviter_fight_score;
            if (null != ntf.inviter_show_info)
                headIcon = ntf.inviter_show_info.image;
            room_id = ntf.room_id;
        }
    }
    public class HeroDevelopParam
    {
        public HeroDevelopType type;
        public int tempId;
    }

    public class FiveEleData
    {
        /// <summary>
        /// Returns None when either side is 0 or FIVE_ELEMENTS_COMMON, Equal for the same element,
        /// Born when tar is the element att generates, and BeRestrained when tar overcomes att.
        /// Example: Wood against Fire is Born, Wood against Metal is BeRestrained, and Wood against
        /// Earth is None here, though GetFiveEleRelation calls it Restrain.
        /// </summary>
        public static FiveEleBornRelation GetFiveEleBornRelation(FiveElements att, FiveElements tar)
        {
            if (att == 0 || att == FiveElements.FIVE_ELEMENTS_COMMON)
            {
                return FiveEleBornRelation.None;
            }
            else if (tar == 0 || tar == FiveElements.FIVE_ELEMENTS_COMMON)
            {
                return FiveEleBornRelation.None;
            }
            else if (att == tar)
            {
                return FiveEleBornRelation.Equal;
            }
            else if (GetBornEle(att) == tar)
            {
                return FiveEleBornRelation.Born;
            }
            else if (GetBornBeRestrainedEle(att) == tar)
            {
                return FiveEleBornRelation.BeRestrained;
            }
            return FiveEleBornRelation.None;
        }
        /// <summary>
        /// Follows the cycle Metal to Water to Wood to Fire to Earth and back to Metal; any other
        /// value, including COMMON, gives FIVE_ELEMENTS_NULL.
        /// </summary>
        public static FiveElements GetBornEle(FiveElements ele)
        {
            switch (ele)
            {
                case FiveElements.FIVE_ELEMENTS_METAL:
                    return FiveElements.FIVE_ELEMENTS_WATER;
                case FiveElements.FIVE_ELEMENTS_WOOD:
                    return FiveElements.FIVE_ELEMENTS_FIRE;
                case FiveElements.FIVE_ELEMENTS_EARTH:
                    return FiveElements.FIVE_ELEMENTS_METAL;
                case FiveElements.FIVE_ELEMENTS_WATER:
                    return FiveElements.FIVE_ELEMENTS_WOOD;
                case FiveElements.FIVE_ELEMENTS_FIRE:
                    return FiveElements.FIVE_ELEMENTS_EARTH;
                default:
                    return FiveElements.FIVE_ELEMENTS_NULL;
            }

        }

        /// <summary>
        /// This map is the same as GetBeRestrainedEle, so it returns the element that overcomes ele.
        /// Here it feeds the BeRestrained result of the born-relation check.
        /// </summary>
        private static FiveElements GetBornBeRestrainedEle(FiveElements ele)
        {
            switch (ele)
            {
                case FiveElements.FIVE_ELEMENTS_METAL:
                    return FiveElements.FIVE_ELEMENTS_FIRE;
                case FiveElements.FIVE_ELEMENTS_WOOD:
                    return FiveElements.FIVE_ELEMENTS_METAL;
                case FiveElements.FIVE_ELEMENTS_EARTH:
                    return FiveElements.FIVE_ELEMENTS_WOOD;
                case FiveElements.FIVE_ELEMENTS_WATER:
                    return FiveElements.FIVE_ELEMENTS_EARTH;
                case FiveElements.FIVE_ELEMENTS_FIRE:
                    return FiveElements.FIVE_ELEMENTS_WATER;
                default:
                    return FiveElements.FIVE_ELEMENTS_NULL;
            }
        }

        /// <summary>
        /// Uses the same guards and Equal case as GetFiveEleBornRelation but tests the overcoming
        /// cycle: Restrain when att overcomes tar, BeRestrained when tar overcomes att. Example:
        /// Water against Fire is Restrain, Water against Earth is BeRestrained, and Water against
        /// Wood is None.
        /// </summary>
        public static FiveEleRelation GetFiveEleRelation(FiveElements att, FiveElements tar)
        {
            if (att == 0 || att == FiveElements.FIVE_ELEMENTS_COMMON)
            {
                return FiveEleRelation.None;
            }
            else if (tar == 0 || tar == FiveElements.FIVE_ELEMENTS_COMMON)
            {
                return FiveEleRelation.None;
            }
            else if (att == tar)
            {
                return FiveEleRelation.Equal;
            }
            else if (GetRestrainEle(att) == tar)
            {
                return FiveEleRelation.Restrain;
            }
            else if (GetBeRestrainedEle(att) == tar)
            {
                return FiveEleRelation.BeRestrained;
            }
            return FiveEleRelation.None;
        }


        /// <summary>
        /// Maps each element to the one it overcomes: Metal over Wood, Wood over Earth, Earth over
        /// Water, Water over Fire, Fire over Metal.
        /// </summary>
        public static FiveElements GetRestrainEle(FiveElements ele)
        {
            switch (ele)
            {
                case FiveElements.FIVE_ELEMENTS_METAL:
                    return FiveElements.FIVE_ELEMENTS_WOOD;
                case FiveElements.FIVE_ELEMENTS_WOOD:
                    return FiveElements.FIVE_ELEMENTS_EARTH;
                case FiveElements.FIVE_ELEMENTS_EARTH:
                    return FiveElements.FIVE_ELEMENTS_WATER;
                case FiveElements.FIVE_ELEMENTS_WATER:
                    return FiveElements.FIVE_ELEMENTS_FIRE;
                case FiveElements.FIVE_ELEMENTS_FIRE:
                    return FiveElements.FIVE_ELEMENTS_METAL;
                default:
                    return FiveElements.FIVE_ELEMENTS_NULL;
            }
        }

        /// <summary>
        /// The exact inverse of GetRestrainEle, returning the element that overcomes ele; for each
        /// of the five elements, GetRestrainEle(GetBeRestrainedEle(x)) equals x.
        /// </summary>
        public static FiveElements GetBeRestrainedEle(FiveElements ele)
        {
            switch (ele)
            {

                case FiveElements.FIVE_ELEMENTS_METAL:
                    return FiveElements.FIVE_ELEMENTS_FIRE;
                case FiveElements.FIVE_ELEMENTS_WOOD:
                    return FiveElements.FIVE_ELEMENTS_METAL;
                case FiveElements.FIVE_ELEMENTS_EARTH:
                    return FiveElements.FIVE_ELEMENTS_WOOD;
                case FiveElements.FIVE_ELEMENTS_WATER:
                    return FiveElements.FIVE_ELEMENTS_EARTH;
                case FiveElements.FIVE_ELEMENTS_FIRE:
                    return FiveElements.FIVE_ELEMENTS_WATER;
                default:
                    return FiveElements.FIVE_ELEMENTS_NULL;
            }
        }
    }
    //////////////////////////////////////////////////////////////////////////
    public class DoubleIntClass : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public int nKey;
        [PartialSectionAttribute("Serialize")]
        public int nValue;
        /// <summary>
        /// Writes the base fields first, then nKey and nValue as two 4-byte integers; Deserialize
        /// must read in this same order, so the two methods have to change together.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(nKey);
            bw.Write(nValue);
        }
        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nKey = br.ReadInt32();
            nValue = br.ReadInt32();

            Deserialize_End();
        }
    }
    public class AttrName
    {
        public static readonly string TempID = "TemplateID";
        public static readonly string AssetID = "MainAssetID";
        public static readonly string ModelName = "ModelName";
        public static readonly string BoxName = "BoxName";
        public static readonly string HeadHPAssetID = "HeadHPAssetID";
        public static readonly string Rotation = "Rotation";
    }
    //////////////////////////////////////////////////////////////////////////
    public class HeroSjExtraAttr
    {
        public int nAddLife;
        public int nAddFight;
        public int nAddDefence;

        public void Clear()
        {
            nAddLife = 0;
            nAddFight = 0;
            nAddDefence = 0;
        }
    }
    //////////////////////////////////////////////////////////////////////////
    public class SCreatureInfo
    {
        public LSVector vecPos;
        public int nTplID;
        public Int64 nNetID;
        public int lifeTime;
        public bool isLockPath = false;
        public bool bMonsterFollowMaster;
        public bool bMonsterFollowMasterFace;
        public string strSummonName;
        public int nMaxCount;
        public List<BornParam> listbornParam;
        public List<BornParam> listleaveParam;
        public bool bIsNeedKill;
        public int nAttrExtendRatio;
        public string strDeadEventType;
        public int intRemoveBuffID;

        public int triggerSkillID = 0;
        public int lockPathSpeed = 0;
        public int colorSeq;
        public bool IsAdsorb = false;
    }
    //////////////////////////////////////////////////////////////////////////
    public class SSummonEntityParam
    {
        public const int MAX_SUMMON_COUNT = 10;
        public CommanderType type;
        public Int64 OwnerID;
        public int OwnerTplID;
        public uint skillID;
        public int skillLevel;
        public int creatureCount;
        public List<SCreatureInfo> listCreatureInfo;

        /// <summary>
        /// Starts with sentinel owner and skill values from GlobleDefine, zero counts and an empty
        /// creature list, so a new instance never holds a null list.
        /// </summary>
        public SSummonEntityParam()
        {
            OwnerID = GlobleDefine.InValid_Net_ID;
            OwnerTplID = GlobleDefine.InValid_Net_ID;
            skillID = (uint)GlobleDefine.SKL_INVALID;
            skillLevel = 0;
            creatureCount = 0;
            listCreatureInfo = new List<SCreatureInfo>();
        }
    }
    public class SSoliderArrayInfo
    {
        public LSVector vecBornPos;
        public int nTplID;
        public Int64 nNetID;
        public bool bIsNeedKill;
        public List<BornParam> bornParamList;
    }
    public class SSoliderArrayEntityParam
    {
        public const int MAX_SOLIDER_COUNT = 10;
        public Int64 OwnerID;
        public CommanderType type;
        public List<SSoliderArrayInfo> listInfo;
    }
    //////////////////////////////////////////////////////////////////////////
    public class LittleAnimalExtraData
    {
        public int nTemplateID;
        public Dictionary<AttrID, float> dictRecoverValue;
        public List<BornParam> listAction;

        public LittleAnimalExtraData()
        {
            dictRecoverValue = new Dictionary<AttrID, float>();
            listAction = new List<BornParam>();
        }
    }
    //////////////////////////////////////////////////////////////////////////
    public class IntDoubleClass : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public int nKey;
        [PartialSectionAttribute("Serialize")]
        public double nValue;
        /// <summary>
        /// Writes nKey as 4 bytes and nValue as an 8-byte double after the base fields, and the
        /// reader below mirrors this order.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(nKey);
            bw.Write(nValue);
        }
        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nKey = br.ReadInt32();
            nValue = br.ReadDouble();

            Deserialize_End();
        }
    }
    //////////////////////////////////////////////////////////////////////////
    public class IntStringClass : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public int nKey;
        [PartialSectionAttribute("Serialize")]
        public string strValue;
        /// <summary>
        /// The string goes through DataUtil on both sides, so its encoding is whatever
        /// DataUtil.Write and ReadString agree on; nKey comes first in both.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(nKey);
            DataUtil.Write(bw, strValue);
        }
        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nKey = br.ReadInt32();
            strValue = DataUtil.ReadString(br);

            Deserialize_End();
        }
    }
    public class BattleInfoDefine
    {
        /// <summary>
        /// Relies on CAMP_PVP_1 to CAMP_PVP_8 being contiguous in eCampKind, since any value
        /// between them counts as a PVP camp.
        /// </summary>
        public static bool IsPvpCamp(eCampKind camp)
        {
            return camp >= eCampKind.CAMP_PVP_1 && camp <= eCampKind.CAMP_PVP_8;
        }

        public static bool IsValidCamp(eCampKind camp)
        {
            return camp != eCampKind.CAMP_UNKNOWN && camp != eCampKind.CAMP_MIN;
        }

        // 阵营1 对于 阵营2的阵营关系
        public static eCampRelationship GetCampRelationShip(eCampKind srcCamp, eCampKind destCamp)
        {
            // Checks run in a fixed order and the first match wins: same camp, then a neutral or
            // watching target, then PVP camps, invalid camps and BC_ABS_EVIL (all ENEMY), and only
            // then the switch. Equal camps are the only path to ALLY, even for two identical PVP
            // camps.
            if (srcCamp == destCamp)
            {
                return eCampRelationship.CAMP_REL_ALLY;
            }
            // PVE观战玩家
            if (destCamp == eCampKind.BC_NATURE || destCamp == eCampKind.CAMP_Watch)
            {
                // 中立阵营
                return eCampRelationship.CAMP_REL_NEUTRALITY;
            }

            // Because this runs after the neutral-target test above, the relation is not
            // symmetric: BC_EVIL against BC_NATURE is NEUTRALITY, while BC_NATURE against BC_EVIL
            // falls through to the switch and is ENEMY.
            if (IsPvpCamp(srcCamp) || IsPvpCamp(destCamp))
            {
                return eCampRelationship.CAMP_REL_ENEMY;
            }
            if (!IsValidCamp(srcCamp) || !IsValidCamp(destCamp))
            {
                return eCampRelationship.CAMP_REL_ENEMY;
            }
            else if (srcCamp == eCampKind.BC_ABS_EVIL ||
                     destCamp == eCampKind.BC_ABS_EVIL)
            {
                return eCampRelationship.CAMP_REL_ENEMY;
            }
            else
            {
                switch (srcCamp)
                {
                    case eCampKind.BC_JUSTICE:
                        {
                            // 正义阵营,因为BC_ABS_EVIL在前面已经判断过了,所以这里不用再判断了
                            if (destCamp == eCampKind.BC_EVIL)
                            {
                                return eCampRelationship.CAMP_REL_ENEMY;
                            }
                            else if (destCamp == eCampKind.BC_NATURE)
                            {
                                return eCampRelationship.CAMP_REL_NEUTRALITY;
                            }
                        }
                        break;

                    case eCampKind.BC_EVIL:
                        {
                            // 邪恶阵营
                            if (destCamp == eCampKind.BC_JUSTICE)
                            {
                                return eCampRelationship.CAMP_REL_ENEMY;
                            }
                            else if (destCamp == eCampKind.BC_NATURE)
                            {
                                return eCampRelationship.CAMP_REL_NEUTRALITY;
                            }
                        }
                        break;

                    case eCampKind.BC_NATURE:
                        {
                            // 中立阵营,除BC_ABS_EVIL外不会殊死搏斗
                            if (destCamp == eCampKind.BC_JUSTICE)
                            {
                                return eCampRelationship.CAMP_REL_NEUTRALITY;
                            }
                            else if (destCamp == eCampKind.BC_EVIL)
                            {
                                return eCampRelationship.CAMP_REL_ENEMY;
                            }
                        }
                        break;
                }
            }
            // Any pair the switch leaves open, including source camps without a case, ends here as
            // ENEMY, so CanHitByCamp returns true for it.
            return eCampRelationship.CAMP_REL_ENEMY;
        }

        // 阵营1 能否击中 阵营2
        public static bool CanHitByCamp(eCampKind srcCamp, eCampKind destCamp)
        {
            // 只有阵营1敌对阵营2,才是true
            return GetCampRelationShip(srcCamp, destCamp) == eCampRelationship.CAMP_REL_ENEMY;
        }

        /// <summary>
        /// GetCampRelationShip returns ALLY only for identical camps, so this is true exactly when
        /// srcCamp equals destCamp.
        /// </summary>
        public static bool IsAllyCamp(eCampKind srcCamp, eCampKind destCamp)
        {
            // 只有阵营1与阵营2同盟,才是true
            return GetCampRelationShip(srcCamp, destCamp) == eCampRelationship.CAMP_REL_ALLY;
        }

    }

    // 观战的时候保存观战数据
    public class WatchBattleData
    {
        /// <summary>
        /// These fields are static, so one set of spectating values is shared across the process
        /// and stays until something assigns it again.
        /// </summary>
        public static GameStateType stateType;      //房间类型 （1 为pvp 2 为pve）
        public static MatchType matchType;          //房间归属
        public static long watchBattleRoomId;      //房间id
        public static RoomAngleOfView watchView = RoomAngleOfView.RV_Video; // 观战视角，默认为航拍
        public static int battleTotalTime;      //战斗统计的总时间
        public static BattleSeedData watchBattleSeed;   //种子数据
    }
}
