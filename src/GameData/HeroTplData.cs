/*
 * Holds one template's configuration as public fields and writes and reads them as a fixed-order
 * binary record. It also picks animation names and queues assets through an IPreLoad. Serialize
 * and Deserialize must visit the same fields with the same encodings in the same order, each
 * starting with the base record. Optional objects carry a leading bool, and collections carry an
 * Int32 count in which -1 stands for null. PreLoad copies its environment argument into eEnvir,
 * which GetAniName later reads, so the animation chosen depends on the most recent PreLoad call.
 */
using System;
using System.Collections.Generic;
using Tableload;
using System.IO;

namespace GameData
{
    /// <summary>
    /// Extends EntityTplData. The fields Serialize writes are the ones carrying the Serialize
    /// section attribute, but byte order is set by Serialize, not by declaration order. For
    /// example, nBTParamId is declared first yet written after strBT.
    /// </summary>
    public class HeroTplData : EntityTplData
    {
        /// <summary>
        /// Defaults to 0. On the wire it sits between strBT and nbehaviorId, so moving it in
        /// Serialize needs the same move in Deserialize.
        /// </summary>
        [PartialSection("Serialize")] public int nBTParamId = 0;
        /// <summary>
        /// Persisted as an Int32 cast of the enum. PreLoad overwrites it with the environment it is
        /// given, and GetAniName branches on the current value.
        /// </summary>
        [PartialSection("Serialize")] public eUseEnvir eEnvir; // 标记当前的英雄模板专用于哪种环境
        /// <summary>
        /// Written as Int16 and read back with ReadInt16. It follows eEnvir directly in the record.
        /// </summary>
        [PartialSection("Serialize")] public short nJob;
        [PartialSection("Serialize")] public string strModelName; // 模型
        [PartialSection("Serialize")] public string strBoxName; // 碰撞盒
        [PartialSection("Serialize")] public string strNoBattleAni; // 非战斗 动画资源
        [PartialSection("Serialize")] public string strBattleAni; // 战斗动画资源（更新配表项需要调整模型默认动画changeState）

        [PartialSection("Serialize")] public string strRealModelID; // 显示的真实模型,非模型组件挂点得来的
        [PartialSection("Serialize")] public string strSwopSoundID; // 战斗出场音效SoudID
        [PartialSection("Serialize")] public string strSwopAudioID; // 战斗出场声音ID
        [PartialSection("Serialize")] public string strSwopEffectID; // 出场特效
        [PartialSection("Serialize")] public int nSwopSkillSort; // 战斗出场技能id

        [PartialSection("Serialize")] public string strSight; // 视野
        [PartialSection("Serialize")] public string strPVEAI; // 【可废弃】
        [PartialSection("Serialize")] public string strAIScript; // AIScript
        [PartialSection("Serialize")] public string strBT; // BT

        [PartialSection("Serialize")] public int nbehaviorId; // 行为树表ID
        [PartialSection("Serialize")] public string strCharactHead; // 角色头像资源资源
        [PartialSection("Serialize")]
        public string
            m_strCharactUniteSkillPic; // 组合技能角色头像资源资源  【可废弃】

        /// <summary>
        /// This and the other FrameCast fields start at FrameCast.Empty. Deserialize replaces one
        /// only when its presence flag is true, so a false flag leaves the initializer value in
        /// place.
        /// </summary>
        [PartialSection("Serialize")] public FrameCast nLiedownTime = FrameCast.Empty; // 倒地时间

        [PartialSection("Serialize")] public string stricon; // 图标
        [PartialSection("Serialize")] public string strIconAtlas; // 图集

        [PartialSection("Serialize")]
        public FrameCast fJumpStartingSpeed = FrameCast.Empty; // /**上升速度*/【可废弃】继用MoveSpeed字段初始数值

        [PartialSection("Serialize")] public FrameCast fJumpDownSpeed = FrameCast.Empty; // /**下落速度*/【可废弃】继用MoveSpeed字段初始数值

        [PartialSection("Serialize")] public float fPreJumpSpeedValue; // /**预压点速度*/（此字段弃用）用MoveSpeed值赋值

        [PartialSection("Serialize")]
        public float fPreJumpRunSpeedValue; // /**预压点跑的速度*/用MoveSpeed值赋值，MoveSpeed如果没有则用fpre做为基础跳跃速度

        [PartialSection("Serialize")] public FrameCast fJumpStayAirTime = FrameCast.Empty; // /**顶端滞空时间*/【可废弃】
        [PartialSection("Serialize")] public int nGravityScaleUp = 0; // /**上升速度计算比例*/【可废弃】intScaleUpValue 固定值0.37 还剩50%

        [PartialSection("Serialize")] public int nGravityScaleDown = 0; // /**下落速度计算比例 */【可废弃】 固定值0.08

        [PartialSection("Serialize")] public FrameCast nAddProtectTime = FrameCast.Empty; // /*角色保护时间*/【可废弃】 固定角色不吃保护时间或受到伤害

        /// <summary>
        /// Outside the battle environment, value 4 makes GetAniName and GetNoBattleAniName return
        /// strNoBattleAni instead of strBattleAni. PreLoad also branches on 4 to choose between the
        /// '_2p' texture variants and the colorSeq material.
        /// </summary>
        [PartialSection("Serialize")] public byte nNPCtype; // NPC类型(1-武将,2-假人,3-哨兵NPC,4-交互NPCs),5-新手

        [PartialSection("Serialize")] public int nLevel; // 等级

        [PartialSection("Serialize")] public int nNormalAttack;



        [PartialSection("Serialize")] public int nNormalDefence;

        [PartialSection("Serialize")] public int nBaoji;
        [PartialSection("Serialize")] public int nRenxing;
        [PartialSection("Serialize")] public int nReduceDamage;


        [PartialSection("Serialize")] public int nReduceDamageIngore;

        [PartialSection("Serialize")] public int nBaojiHurt;
        [PartialSection("Serialize")] public int nBaojiHurtIgnore;
        [PartialSection("Serialize")] public int nDefinitelyHurt;
        [PartialSection("Serialize")] public int nDefinitelyHurtIgnore;
        [PartialSection("Serialize")] public int nElementDamage;
        [PartialSection("Serialize")] public int nMetalDefense;
        [PartialSection("Serialize")] public int nWoodDefense;
        [PartialSection("Serialize")] public int nWaterDefense;
        [PartialSection("Serialize")] public int nFireDefense;
        [PartialSection("Serialize")] public int nEarthDefense;
        [PartialSection("Serialize")] public int nBaojiLv;
        [PartialSection("Serialize")] public int nRenxingLv;
        [PartialSection("Serialize")] public int nReduceDamageLv;
        [PartialSection("Serialize")] public int nReduceDamageInt;
        [PartialSection("Serialize")] public int nBaojiHurtLV;
        [PartialSection("Serialize")] public int nBaojiHurtIgnoreLV;
        [PartialSection("Serialize")] public int nBaseSkillDamageLV;
        [PartialSection("Serialize")] public int nBaseSkillIgnoreLV;
        [PartialSection("Serialize")] public int nNormalSkillDamageLV;
        [PartialSection("Serialize")] public int nNormalSkillIgnoreLV;
        [PartialSection("Serialize")] public int nBigSkillDamageLV;
        [PartialSection("Serialize")] public int nBigSkillIgnoreLV;
        [PartialSection("Serialize")] public int nMagicIgnoreLV;
        [PartialSection("Serialize")] public int nDamageAddLV;
        [PartialSection("Serialize")] public int nDamageIgnoreLV;
        [PartialSection("Serialize")] public int nNullDamageLV;
        [PartialSection("Serialize")] public int nMetalDamageLV;
        [PartialSection("Serialize")] public int nWoodDamageLV;
        [PartialSection("Serialize")] public int nWaterDamageLV;
        [PartialSection("Serialize")] public int nFireDamageLV;
        [PartialSection("Serialize")] public int nEarthDamageLV;
        [PartialSection("Serialize")] public int nNullDefendLV;
        [PartialSection("Serialize")] public int nMetalDefendLV;
        [PartialSection("Serialize")] public int nWoodDefendLV;
        [PartialSection("Serialize")] public int nWaterDefendLV;
        [PartialSection("Serialize")] public int nFireDefendLV;
        [PartialSection("Serialize")] public int nEarthDefendLV;
        [PartialSection("Serialize")] public long lMaxLife; // 最大血量
        [PartialSection("Serialize")] public int nMaxMana; // 最大法力

        /// <summary>
        /// Written as UInt16, with nRagePoint as a single byte, and read back with ReadUInt16 and
        /// ReadByte. Changing either field's type shifts every later field in the record.
        /// </summary>
        [PartialSection("Serialize")] public ushort nRageMax; // 怒气上限
        [PartialSection("Serialize")] public byte nRagePoint; // 怒气点数

        [PartialSection("Serialize")] public int nBerserkSkillID; // 狂暴技能id
        [PartialSection("Serialize")] public bool bIsSteady; // 龙王 霸王绝影大招免疫打断 配置在怪物表；1免疫;0不免疫
        [PartialSection("Serialize")] public string strBerserkEffID; // 狂暴特效路径
        [PartialSection("Serialize")] public float fBerserkHeight; // 狂暴特效高度
        [PartialSection("Serialize")] public float fBerserkEffScale; // 狂暴特效大小缩放

        [PartialSection("Serialize")] public string strAssistPointName; // 点击点资源地址


        [PartialSection("Serialize")] public int nKillScore; // 击杀得分
        /// <summary>
        /// Encoded as a count followed by pairs of a DataUtil string key and an Int32 value. A null
        /// dictionary is written as just -1.
        /// </summary>
        [PartialSection("Serialize")] public Dictionary<string, int> dictItemSkillHand; // key 动作名字  value 技能模板

        [PartialSection("Serialize")] public List<int> listShockOrCounterID; // 震慑被反击配置表id

        [PartialSection("Serialize")] public int m_DefaultAvatar; //默认外观点
        [PartialSection("Serialize")] public bool bNotHitFly; // 不可击飞
        [PartialSection("Serialize")] public bool bNotCatch; // 不可抓摔
        [PartialSection("Serialize")] public bool bNotBeatOff; // 不可打掉道具
        /// <summary>
        /// The constructor replaces this null initializer with an empty dictionary. PreLoad reads
        /// strRes from every point in every list, so the lists and points it walks must be
        /// non-null.
        /// </summary>
        [PartialSection("Serialize")] public Dictionary<int, List<stModelPoint>> dicListModelPoint = null; // 身体所有挂点
        /// <summary>
        /// Indexes key 0 directly, so it throws KeyNotFoundException when the dictionary has no key
        /// 0, as with the empty dictionary the constructor creates.
        /// </summary>
        public List<stModelPoint> listModelPoint => dicListModelPoint[0];

        /// <summary>
        /// Starts as an empty list. A -1 count in the stream leaves that list in place rather than
        /// setting it to null.
        /// </summary>
        [PartialSection("Serialize")] public List<int> m_AvatarList = new List<int>();
        [PartialSection("Serialize")] public Dictionary<int, List<stModelPoint>> dicListModelPoint_High = null;
        /// <summary>
        /// Starts at -1. It is the last value in the record, written after strNoBattleAni_High.
        /// </summary>
        [PartialSection("Serialize")] public int m_DefaultAvatar_High = -1;
        [PartialSection("Serialize")] public string strNoBattleAni_High;
        /// <summary>
        /// Not part of the serialized record, so Deserialize never sets it. While it is empty,
        /// GetHighModelName falls back to strModelName.
        /// </summary>
        public string strModelName_High;



        [PartialSection("Serialize")] public string modelBasicWeaponPoint; // 挂点名字，如：umbrella   >>>1)	身形模型中的预存法术点，根据ID可反向查询到对应模型资源。（引导、法术）
        [PartialSection("Serialize")] public string strBeHitDropItem; // 受击诱导道具；6030型那个断

        [PartialSection("Serialize")] public LSVector vecBoxSize; // 碰撞盒size，还是LSVector结构体合理点
        [PartialSection("Serialize")] public LSVector vecBoxOffset; // 碰撞盒位置偏移，还是LSVector结构体合理点
        /// <summary>
        /// Encoded as a count followed by Int32 key and value pairs, with -1 for null.
        /// </summary>
        [PartialSection("Serialize")] public Dictionary<int, int> stageActionDict; // 各阶段技能aciton name key是阶段数，value是action的表里key

        /// <summary>
        /// Writes the base record first, then this class's fields in the order Deserialize replays.
        /// Scalars use BinaryWriter's native widths, and strings and LSVectors go through DataUtil.
        /// Optional objects get a bool presence flag before their payload, and collections get an
        /// Int32 count with -1 for null. For example, a listShockOrCounterID of {7, 9} is written
        /// as 2, 7, 9, and a null one as just -1.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write((int)eEnvir);
            bw.Write(nJob);
            DataUtil.Write(bw, strModelName);
            DataUtil.Write(bw, strBoxName);
            DataUtil.Write(bw, strNoBattleAni);
            DataUtil.Write(bw, strBattleAni);
            DataUtil.Write(bw, strRealModelID);
            DataUtil.Write(bw, strSwopSoundID);
            DataUtil.Write(bw, strSwopAudioID);
            DataUtil.Write(bw, strSwopEffectID);
            bw.Write(nSwopSkillSort);
            DataUtil.Write(bw, strSight);
            DataUtil.Write(bw, strPVEAI);
            DataUtil.Write(bw, strAIScript);
            DataUtil.Write(bw, strBT);
            bw.Write(nBTParamId);
            bw.Write(nbehaviorId);
            DataUtil.Write(bw, strCharactHead);
            DataUtil.Write(bw, m_strCharactUniteSkillPic);
            // True means a FrameCast payload follows and false means nothing follows, matching the
            // ReadBoolean check in Deserialize.
            if (nLiedownTime != null) { 
                bw.Write(true);
                nLiedownTime.Serialize(bw);
            } else { 
                bw.Write(false);
            }
            DataUtil.Write(bw, stricon);
            DataUtil.Write(bw, strIconAtlas);
            if (fJumpStartingSpeed != null) { 
                bw.Write(true);
                fJumpStartingSpeed.Serialize(bw);
            } else { 
                bw.Write(false);
            }
            if (fJumpDownSpeed != null) { 
                bw.Write(true);
                fJumpDownSpeed.Serialize(bw);
            } else { 
                bw.Write(false);
            }
            // The two pre-jump values are plain floats with no presence flag, unlike the FrameCast
            // fields around them.
            bw.Write(fPreJumpSpeedValue);
            bw.Write(fPreJumpRunSpeedValue);
            if (fJumpStayAirTime != null) { 
                bw.Write(true);
                fJumpStayAirTime.Serialize(bw);
            } else { 
                bw.Write(false);
            }
            bw.Write(nGravityScaleUp);
            bw.Write(nGravityScaleDown);
            if (nAddProtectTime != null) { 
                bw.Write(true);
                nAddProtectTime.Serialize(bw);
            } else { 
                bw.Write(false);
            }
            bw.Write(nNPCtype);
            bw.Write(nLevel);
            bw.Write(nNormalAttack);
            bw.Write(nNormalDefence);
            bw.Write(nBaoji);
            bw.Write(nRenxing);
            bw.Write(nReduceDamage);
            bw.Write(nReduceDamageIngore);
            bw.Write(nBaojiHurt);
            bw.Write(nBaojiHurtIgnore);
            bw.Write(nDefinitelyHurt);
            bw.Write(nDefinitelyHurtIgnore);
            bw.Write(nElementDamage);
            bw.Write(nMetalDefense);
            bw.Write(nWoodDefense);
            bw.Write(nWaterDefense);
            bw.Write(nFireDefense);
            bw.Write(nEarthDefense);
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
            bw.Write(lMaxLife);
            bw.Write(nMaxMana);
            bw.Write(nRageMax);
            bw.Write(nRagePoint);
            bw.Write(nBerserkSkillID);
            bw.Write(bIsSteady);
            DataUtil.Write(bw, strBerserkEffID);
            bw.Write(fBerserkHeight);
            bw.Write(fBerserkEffScale);
            DataUtil.Write(bw, strAssistPointName);
            bw.Write(nKillScore);
            // Writing -1 separates a null dictionary from an empty one, which is written as count
            // 0 with no pairs.
            if (dictItemSkillHand == null) { 
                bw.Write(-1);
            } else { 
                bw.Write(dictItemSkillHand.Count);
                foreach (KeyValuePair<string, int> kvp in dictItemSkillHand)
                { 
                    DataUtil.Write(bw, kvp.Key);
                    bw.Write(kvp.Value);
                }
            }
            if (listShockOrCounterID == null) { 
                bw.Write(-1);
            } else { 
                bw.Write(listShockOrCounterID.Count);
                for (int i = 0; i < listShockOrCounterID.Count; i++)
                { 
                    bw.Write(listShockOrCounterID[i]);
                }
            }
            // Two-level encoding: the dictionary count, then for each entry its key and its list
            // count (-1 for a null list). Each point then gets a presence flag followed by the
            // point's own record. For example, {0: [p, null]} becomes 1, 0, 2, true, p's bytes,
            // false.
            if (dicListModelPoint == null) { 
                bw.Write(-1);
            } else { 
                bw.Write(dicListModelPoint.Count);
                foreach (KeyValuePair<int, List<stModelPoint>> kvp in dicListModelPoint)
                { 
                    bw.Write(kvp.Key);
                    if (kvp.Value == null) { 
                        bw.Write(-1);
                    } else { 
                        bw.Write(kvp.Value.Count);
                        for (int i = 0; i < kvp.Value.Count; i++)
                        { 
                            if (kvp.Value[i] != null) { 
                                bw.Write(true);
                                kvp.Value[i].Serialize(bw);
                            } else { 
                                bw.Write(false);
                            }
                        }
                    }
                }
            }
            if (m_AvatarList == null) { 
                bw.Write(-1);
            } else { 
                bw.Write(m_AvatarList.Count);
                for (int i = 0; i < m_AvatarList.Count; i++)
                { 
                    bw.Write(m_AvatarList[i]);
                }
            }
            // m_DefaultAvatar follows the avatar list on the wire even though it is declared
            // before it.
            bw.Write(m_DefaultAvatar);
            bw.Write(bNotHitFly);
            bw.Write(bNotCatch);
            bw.Write(bNotBeatOff);
            DataUtil.Write(bw, modelBasicWeaponPoint);
            DataUtil.Write(bw, strBeHitDropItem);
            DataUtil.Write(bw, vecBoxSize);
            DataUtil.Write(bw, vecBoxOffset);
            // Uses the same two-level layout as dicListModelPoint above, so both Deserialize loops
            // stay identical.
            if (dicListModelPoint_High == null) { 
                bw.Write(-1);
            } else { 
                bw.Write(dicListModelPoint_High.Count);
                foreach (KeyValuePair<int, List<stModelPoint>> kvp in dicListModelPoint_High)
                { 
                    bw.Write(kvp.Key);
                    if (kvp.Value == null) { 
                        bw.Write(-1);
                    } else { 
                        bw.Write(kvp.Value.Count);
                        for (int i = 0; i < kvp.Value.Count; i++)
                        { 
                            if (kvp.Value[i] != null) { 
                                bw.Write(true);
                                kvp.Value[i].Serialize(bw);
                            } else { 
                                bw.Write(false);
                            }
                        }
                    }
                }
            }
            if (stageActionDict == null) { 
                bw.Write(-1);
            } else { 
                bw.Write(stageActionDict.Count);
                foreach (KeyValuePair<int, int> kvp in stageActionDict)
                { 
                    bw.Write(kvp.Key);
                    bw.Write(kvp.Value);
                }
            }
            // These two values close the record, and Deserialize reads them just before
            // Deserialize_End.
            DataUtil.Write(bw, strNoBattleAni_High);
            bw.Write(m_DefaultAvatar_High);
        }
        /// <summary>
        /// Mirrors Serialize field for field: each read must match its write in type and position,
        /// or every later value is misread. A field whose presence flag is false or whose count is
        /// -1 is not assigned. It keeps its constructor or initializer value instead of becoming
        /// null.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            eEnvir = (eUseEnvir)br.ReadInt32();
            nJob = br.ReadInt16();
            strModelName = DataUtil.ReadString(br);
            strBoxName = DataUtil.ReadString(br);
            strNoBattleAni = DataUtil.ReadString(br);
            strBattleAni = DataUtil.ReadString(br);
            strRealModelID = DataUtil.ReadString(br);
            strSwopSoundID = DataUtil.ReadString(br);
            strSwopAudioID = DataUtil.ReadString(br);
            strSwopEffectID = DataUtil.ReadString(br);
            nSwopSkillSort = br.ReadInt32();
            strSight = DataUtil.ReadString(br);
            strPVEAI = DataUtil.ReadString(br);
            strAIScript = DataUtil.ReadString(br);
            strBT = DataUtil.ReadString(br);
            nBTParamId = br.ReadInt32();
            nbehaviorId = br.ReadInt32();
            strCharactHead = DataUtil.ReadString(br);
            m_strCharactUniteSkillPic = DataUtil.ReadString(br);
            // A true flag creates a fresh FrameCast and lets it read its own payload from the
            // stream.
            if (br.ReadBoolean()) { 
                nLiedownTime = new FrameCast();
                nLiedownTime.Deserialize(br);
            }
            stricon = DataUtil.ReadString(br);
            strIconAtlas = DataUtil.ReadString(br);
            if (br.ReadBoolean()) { 
                fJumpStartingSpeed = new FrameCast();
                fJumpStartingSpeed.Deserialize(br);
            }
            if (br.ReadBoolean()) { 
                fJumpDownSpeed = new FrameCast();
                fJumpDownSpeed.Deserialize(br);
            }
            fPreJumpSpeedValue = br.ReadSingle();
            fPreJumpRunSpeedValue = br.ReadSingle();
            if (br.ReadBoolean()) { 
                fJumpStayAirTime = new FrameCast();
                fJumpStayAirTime.Deserialize(br);
            }
            nGravityScaleUp = br.ReadInt32();
            nGravityScaleDown = br.ReadInt32();
            if (br.ReadBoolean()) { 
                nAddProtectTime = new FrameCast();
                nAddProtectTime.Deserialize(br);
            }
            nNPCtype = br.ReadByte();
            nLevel = br.ReadInt32();
            nNormalAttack = br.ReadInt32();
            nNormalDefence = br.ReadInt32();
            nBaoji = br.ReadInt32();
            nRenxing = br.ReadInt32();
            nReduceDamage = br.ReadInt32();
            nReduceDamageIngore = br.ReadInt32();
            nBaojiHurt = br.ReadInt32();
            nBaojiHurtIgnore = br.ReadInt32();
            nDefinitelyHurt = br.ReadInt32();
            nDefinitelyHurtIgnore = br.ReadInt32();
            nElementDamage = br.ReadInt32();
            nMetalDefense = br.ReadInt32();
            nWoodDefense = br.ReadInt32();
            nWaterDefense = br.ReadInt32();
            nFireDefense = br.ReadInt32();
            nEarthDefense = br.ReadInt32();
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
            nMaxMana = br.ReadInt32();
            nRageMax = br.ReadUInt16();
            nRagePoint = br.ReadByte();
            nBerserkSkillID = br.ReadInt32();
            bIsSteady = br.ReadBoolean();
            strBerserkEffID = DataUtil.ReadString(br);
            fBerserkHeight = br.ReadSingle();
            fBerserkEffScale = br.ReadSingle();
            strAssistPointName = DataUtil.ReadString(br);
            nKillScore = br.ReadInt32();
            // A count of -1 leaves dictItemSkillHand untouched, and any other count presizes the
            // dictionary and reads that many pairs. Add throws on a repeated key, which a stream
            // written from a Dictionary does not contain.
            int skillHandCount = br.ReadInt32();
            if (skillHandCount != -1) { 
                dictItemSkillHand = new Dictionary<string, int>(skillHandCount);
                for (int i = 0; i < skillHandCount; i++)
                { 
                    string key = DataUtil.ReadString(br);
                    int value = br.ReadInt32();
                    dictItemSkillHand.Add(key, value);
                }
            }
            // Unlike the dictionaries, the list is not presized; it grows as ids are appended in
            // stream order.
            int shockCount = br.ReadInt32();
            if (shockCount != -1) { 
                listShockOrCounterID = new List<int>();
                for (int i = 0; i < shockCount; i++)
                { 
                    int id = br.ReadInt32();
                    listShockOrCounterID.Add(id);
                }
            }
            // A null inner list is restored as a null value under its key. A false flag adds a
            // null point, so each list keeps its original length and positions.
            int modelPointCount = br.ReadInt32();
            if (modelPointCount != -1) { 
                dicListModelPoint = new Dictionary<int, List<stModelPoint>>(modelPointCount);
                for (int i = 0; i < modelPointCount; i++)
                { 
                    int key = br.ReadInt32();
                    List<stModelPoint> points = null;
                    int count = br.ReadInt32();
                    if (count != -1) { 
                        points = new List<stModelPoint>();
                        for (int j = 0; j < count; j++)
                        { 
                            stModelPoint point = null;
                            if (br.ReadBoolean()) { 
                                point = new stModelPoint();
                                point.Deserialize(br);
                            }
                            points.Add(point);
                        }
                    }
                    dicListModelPoint.Add(key, points);
                }
            }
            // With -1 the empty list from the field initializer remains.
            int avatarCount = br.ReadInt32();
            if (avatarCount != -1) { 
                m_AvatarList = new List<int>();
                for (int i = 0; i < avatarCount; i++)
                { 
                    int avatar = br.ReadInt32();
                    m_AvatarList.Add(avatar);
                }
            }
            m_DefaultAvatar = br.ReadInt32();
            bNotHitFly = br.ReadBoolean();
            bNotCatch = br.ReadBoolean();
            bNotBeatOff = br.ReadBoolean();
            modelBasicWeaponPoint = DataUtil.ReadString(br);
            strBeHitDropItem = DataUtil.ReadString(br);
            vecBoxSize = DataUtil.ReadLSVector(br);
            vecBoxOffset = DataUtil.ReadLSVector(br);
            int highModelPointCount = br.ReadInt32();
            if (highModelPointCount != -1) { 
                dicListModelPoint_High = new Dictionary<int, List<stModelPoint>>(highModelPointCount);
                for (int i = 0; i < highModelPointCount; i++)
                { 
                    int key = br.ReadInt32();
                    List<stModelPoint> points = null;
                    int count = br.ReadInt32();
                    if (count != -1) { 
                        points = new List<stModelPoint>();
                        for (int j = 0; j < count; j++)
                        { 
                            stModelPoint point = null;
                            if (br.ReadBoolean()) { 
                                point = new stModelPoint();
                                point.Deserialize(br);
                            }
                            points.Add(point);
                        }
                    }
                    dicListModelPoint_High.Add(key, points);
                }
            }
            // Read with the same count-then-pairs scheme Serialize used for stageActionDict.
            int stageActionCount = br.ReadInt32();
            if (stageActionCount != -1) { 
                stageActionDict = new Dictionary<int, int>(stageActionCount);
                for (int i = 0; i < stageActionCount; i++)
                { 
                    int key = br.ReadInt32();
                    int value = br.ReadInt32();
                    stageActionDict.Add(key, value);
                }
            }
            strNoBattleAni_High = DataUtil.ReadString(br);
            m_DefaultAvatar_High = br.ReadInt32();
            // Called only after every field of this class is read, so its work sees the complete
            // record.
            Deserialize_End();
        }

        /// <summary>
        /// Returns the high list under key 0 when it exists and is non-empty, otherwise key 0 of
        /// dicListModelPoint. With the high dictionary empty, as after construction, it returns
        /// dicListModelPoint[0], which throws if that key is missing too. Both dictionaries must be
        /// non-null, and a high list stored under key 0 must be non-null for its Count check.
        /// </summary>
        public List<stModelPoint> listHighModelPoint {
            get {
                if (dicListModelPoint_High.ContainsKey(0)
                 && dicListModelPoint_High[0].Count > 0)
                { 
                    return dicListModelPoint_High[0];
                } else { 
                    return dicListModelPoint[0];
                }
            }
        }
        /// <summary>
        /// Initialises the inherited collections and this class's point and stage dictionaries to
        /// empty containers, except dictActing, which is set to null. fBerserkEffScale starts at 1
        /// and fBerserkHeight at 0 until Deserialize reads both.
        /// </summary>
        public HeroTplData()
        {
            this.dicListSkill = new Dictionary<int, List<int>>();
            this.m_listSjData = new List<HeroSjData>();

            this.dictBeHitActing = new Dictionary<string, XplActTemplate.StructActTemplate>();


            dictActing = null;

            dicListModelPoint = new Dictionary<int, List<stModelPoint>>();
            dicListModelPoint_High = new Dictionary<int, List<stModelPoint>>();
            stageActionDict = new Dictionary<int, int>();

            fBerserkHeight = 0f;
            fBerserkEffScale = 1f;
        }



        public override LSVector GetBoxSize()
        {
            return vecBoxSize;
        }

        public override LSVector GetBoxOffSet()
        {
            return vecBoxOffset;
        }

        public override string GetModelName()
        {
            return strModelName;
        }

        /// <summary>
        /// Example: with strModelName_High null or empty and strModelName "m", it returns "m". Any
        /// non-empty high name is returned as is.
        /// </summary>
        public override string GetHighModelName()
        {
            if (string.IsNullOrEmpty(strModelName_High))
            {
                return strModelName;
            }
            return strModelName_High;
        }

        public override string GetBoxName()
        {
            return strBoxName;
        }

        /// <summary>
        /// In the battle environment the battle animation is returned regardless of isuientity.
        /// Otherwise strNoBattleAni_High is used only when the inherited m_nIsSplitModel is 1, that
        /// name is non-empty and isuientity is true. Failing any of these, type 4 gets
        /// strNoBattleAni and other types get strBattleAni. Example: eEnvir city, m_nIsSplitModel 0
        /// and nNPCtype 2 return strBattleAni.
        /// </summary>
        public override string GetAniName(bool isuientity = false)
        {
            if (this.eEnvir == eUseEnvir.battle)
            {
                return this.strBattleAni;
            }
            else
            {
                if (m_nIsSplitModel == 1 && !string.IsNullOrEmpty(strNoBattleAni_High) && isuientity)
                {
                    return strNoBattleAni_High;
                }
                return this.nNPCtype != 4 ? this.strBattleAni : this.strNoBattleAni;
            }
        }

        /// <summary>
        /// Only type 4 gets strNoBattleAni; every other type gets strBattleAni, matching the
        /// non-split fallback in GetAniName.
        /// </summary>
        public override string GetNoBattleAniName()
        {
            return this.nNPCtype != 4 ? this.strBattleAni : this.strNoBattleAni;
        }

        public override string GetBattleAniName()
        {
            return this.strBattleAni;
        }
        
        /// <summary>
        /// Queues the template's assets for one environment. It looks up the buddy row by
        /// nTemplateID and, through it, the model row. Several choices below need both rows to be
        /// found. eEnvir is updated from envir only after the attachment resources are collected,
        /// and AddToGlobalTplAssetId runs last, after every asset is queued.
        /// </summary>
        public override void PreLoad(IPreLoad preLoad, eUseEnvir envir = eUseEnvir.none, MatchType matchType = MatchType.MTP_None, bool IsWatchEntity = false, bool IsUIEntity = false, int colorSeq = 0)
        {
            base.PreLoad(preLoad, envir, matchType, IsWatchEntity, IsUIEntity, 0);

            StrucCTblBuddy data = tablemgr.Instance.g_oTblBuddy.Get(this.nTemplateID);

            StrucCTblModel modelTableData = null;

            if (data != null)
            {
                // Looked up only when the buddy row exists. Otherwise modelTableData stays null,
                // which turns off every high-resolution branch below.
                modelTableData = tablemgr.Instance.g_oTblModel.Get(data.m_nModelID);   
            }
            List<string> effIDs = new List<string>();
            // High attachment points are used only for a UI entity in the city with both table
            // rows and a non-empty high dictionary. Otherwise the normal dictionary is walked.
            if (IsUIEntity && envir == eUseEnvir.city && data != null && modelTableData != null && this.dicListModelPoint_High != null && this.dicListModelPoint_High.Count > 0)
            {
                foreach (var item in this.dicListModelPoint_High.Values)
                {
                    for (int i = 0; i < item.Count; i++)
                    { 
                        effIDs.Add(item[i].strRes);
                    }
                }
            }else
            {
                foreach (var item in this.dicListModelPoint.Values)
                {
                    for (int i = 0; i < item.Count; i++)
                    {
                        effIDs.Add(item[i].strRes);
                    }
                }
            }
            // If the chosen dictionary yielded no resources, for example because it held only
            // empty lists, the normal points are walked. When the normal dictionary was already
            // the one used, this adds nothing.
            if (effIDs.Count <= 0 )
            {
                foreach (var item in this.dicListModelPoint.Values)
                {
                    for (int i = 0; i < item.Count; i++)
                    {
                        effIDs.Add(item[i].strRes);
                    }
                }
            }
            #region 主机
            #region 挂点资源

            // 将配置表挂点中的所有特效资源加入预加载中
            foreach (string effID in effIDs)
            {
                preLoad.AddPreLoadAsset(effID);
            }

            #endregion
            #endregion

         

            // Later GetAniName calls branch on this stored value. For example, a PreLoad left at
            // the default envir of none sets eEnvir to none, so GetAniName takes its non-battle
            // path.
            this.eEnvir = envir;
            // 如果是在战斗环境中，加载战斗特殊资源， 非战斗使用
            if (envir == eUseEnvir.battle)
            {
              
                // 加载战斗资源
                preLoad.AddPreLoadBehaviorTree(this.strBT);
             
                // Battle-only sounds and effects. The hurt and death IDs are inherited members,
                // not fields of this class.
                preLoad.AddPreLoadAudio(this.strSwopSoundID);
                preLoad.AddPreLoadAudio(this.strHurtedSoundID);
                preLoad.AddPreLoadAudio(this.strDeathSoundID);
                preLoad.AddPreLoadEffect(this.strSwopEffectID);
                preLoad.AddPreLoadEffect(this.strHurtEffectID);
                preLoad.AddPreLoadEffect(this.strDeathEffID);
                preLoad.AddProLoadLSModel(this.strModelName);
            }

            // 根据 IsWatchEntity 加载不同规格的动画，战斗环境下观战和开始时使用nobattleani 后期这两个资源内存要优化
            if (!(envir == eUseEnvir.battle) || IsWatchEntity)
            {
                // For non-battle or watched entities, a split-model UI entity queues only
                // strNoBattleAni_High, and nothing when that name is empty, with no fallback to
                // the normal animation. Other entities queue the name GetNoBattleAniName would
                // return, skipping empty names.
                if (IsUIEntity && modelTableData != null && modelTableData.m_nIsSplitModel == 1)
                {
                    if (!string.IsNullOrEmpty(this.strNoBattleAni_High))
                    {
                        preLoad.AddPreLoadAsset(this.strNoBattleAni_High);
                    }
                } else { 
                    if (this.nNPCtype == 4)
                    {
                        if (!string.IsNullOrEmpty(this.strNoBattleAni))
                        {
                            preLoad.AddPreLoadAsset(this.strNoBattleAni);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(this.strBattleAni))
                        {
                            preLoad.AddPreLoadAsset(this.strBattleAni);
                        }
                    }
                }
            }
            else
            {
                // A non-watched battle entity queues strBattleAni with no emptiness check.
                preLoad.AddPreLoadAsset(this.strBattleAni);
            }
           
            // A type 4 entity in the city with both table rows queues none of these textures.
            // Otherwise each texture that is non-empty and not "0" is queued with "_2p" appended,
            // so "skin" becomes "skin_2p".
            if (this.nNPCtype == 4)
            {
                if (!(envir == eUseEnvir.city && data != null && modelTableData != null))
                {
                    if (!string.IsNullOrEmpty(this.strMainTexture)
                        && this.strMainTexture != "0")
                    {
                        preLoad.AddPreLoadAsset(this.strMainTexture + "_2p");
                    }
                    if (!string.IsNullOrEmpty(this.strShadowTexture)
                        && this.strShadowTexture != "0")
                    {
                        preLoad.AddPreLoadAsset(this.strShadowTexture + "_2p");
                    }
                    if (!string.IsNullOrEmpty(this.strSpecularTexture)
                        && this.strSpecularTexture != "0")
                    {
                        preLoad.AddPreLoadAsset(this.strSpecularTexture + "_2p");
                    }
                   
                    // Only an empty main texture triggers this material; "0" does not, unlike the
                    // non-type-4 branch below. With model name "m" this queues "m_material_01_1p",
                    // and the next block queues "m_material_01_2p" whenever the model row exists.
                    if (string.IsNullOrEmpty(this.strMainTexture) && modelTableData != null)
                    {
                        string materialName = string.Format(
                            modelTableData.m_strModelName + "_material_01_{0}p", (1));
                        preLoad.AddPreLoadAsset(materialName);
                    }

                    if (modelTableData != null)
                    {
                        string materialName = string.Format(
                            modelTableData.m_strModelName + "_material_01_{0}p", (2));
                        preLoad.AddPreLoadAsset(materialName);
                    }
                }
            }
            else
            {
                // colorSeq 0 is treated as 1, so model "m" gets "m_material_1p", while colorSeq 3
                // gives "m_material_3p". The material is queued only when the main texture is
                // empty or "0" and the model row exists.
                if (colorSeq == 0)
                {
                    colorSeq = 1;
                }

                if ((string.IsNullOrEmpty(this.strMainTexture) ||
                    (this.strMainTexture == "0")) && modelTableData != null)
                {
                    string materialName = string.Format(
                        modelTableData.m_strModelName + "_material_{0}p", (colorSeq));
                    preLoad.AddPreLoadAsset(materialName);
                }
            }

            // Each base texture below is queued unless this is a UI entity in the city with both
            // rows and the model row has the matching high asset ID. These calls do not filter
            // empty or "0" names.
            if (!(IsUIEntity && envir == eUseEnvir.city && data != null && modelTableData != null &&
                !string.IsNullOrEmpty(modelTableData.m_strShadowTextureAssetID_High)))
            {
                preLoad.AddPreLoadAsset(this.strShadowTexture);
            }

            if (!(IsUIEntity && envir == eUseEnvir.city
                           && data != null && modelTableData != null &&
                           !string.IsNullOrEmpty(modelTableData.m_strIMLTextureAssetID_High)))
            {
                preLoad.AddPreLoadAsset(this.strILMTexture);
            }

            if (!(IsUIEntity && envir == eUseEnvir.city &&
                data != null && modelTableData != null && !string.IsNullOrEmpty(modelTableData.m_strSpecularTextureAssetID_High)))
            {
                preLoad.AddPreLoadAsset(this.strSpecularTexture);
            }

            if (!(IsUIEntity && envir == eUseEnvir.city &&
                data != null && modelTableData != null && !string.IsNullOrEmpty(modelTableData.m_strFaceTextureAssetID_High)))
            {
                preLoad.AddPreLoadAsset(this.strFaceMainTexture);
            }

            if (!(IsUIEntity && envir == eUseEnvir.city &&
                data != null && modelTableData != null && !string.IsNullOrEmpty(modelTableData.m_strFaceShadowTextureAssetID_High)))
            {
                preLoad.AddPreLoadAsset(this.strFaceShadowTexture);
            }

            if (!(IsUIEntity && envir == eUseEnvir.city &&
                data != null && modelTableData != null && !string.IsNullOrEmpty(modelTableData.m_strFaceIMLTextureAssetID_High)))
            {
                preLoad.AddPreLoadAsset(this.strFaceILMTexture);
            }

            if (!(IsUIEntity && envir == eUseEnvir.city &&
                data != null && modelTableData != null && !string.IsNullOrEmpty(modelTableData.m_strFaceSpecularTextureAssetID_High)))
            {
                preLoad.AddPreLoadAsset(this.strFaceSpecularTexture);
            }

            // Uses the same UI-city condition: the high real model ID replaces strRealModelID when
            // the model row supplies a non-empty one.
            if (IsUIEntity && envir == eUseEnvir.city && data != null && modelTableData != null && !string.IsNullOrEmpty(modelTableData.m_strRealModelID_High))
            {
                preLoad.AddPreLoadAsset(modelTableData.m_strRealModelID_High);
            }
            else
            {
                preLoad.AddPreLoadAsset(this.strRealModelID);
            }

            // Registers the template under its id, environment, match type and watch flag once all
            // the assets above are queued.
            preLoad.AddToGlobalTplAssetId(this.nTemplateID, (int) envir, (int) matchType, IsWatchEntity);
        }
        


        /// <summary>
        /// After the base entries, appends the three effect IDs that PreLoad queues in battle, with
        /// no filtering of empty or duplicate values.
        /// </summary>
        public override void CheckUseEffect(List<string> listEffect)
        {
            base.CheckUseEffect(listEffect);

            #region 拥有攻防特效的技能单独记录

            listEffect.Add(this.strSwopEffectID);
            listEffect.Add(this.strHurtEffectID);
            listEffect.Add(this.strDeathEffID);
            #endregion
        }
    }
}
