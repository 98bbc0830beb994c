using System.IO;
using System.Collections.Generic;

using System;

#if NeedDataMsg
using Data;
using Data.Msg;
#endif

using Tableload;

using static GameData.XplCommon;
using static GameData.XplSkillTemplateNew;

namespace GameData
{
    public class EntityTplData : DataStructure
    {
        #region 原始字段

        [PartialSectionAttribute("Serialize")] public int nTemplateID = 0;
        [PartialSectionAttribute("Serialize")] public string strKind = null;
        [PartialSectionAttribute("Serialize")] public bool bIsDevilBoss = false; //是否是魔王
        [PartialSectionAttribute("Serialize")] public LColor initBodyColor = LColor.white; //初始颜色
        [PartialSectionAttribute("Serialize")] public string strMainAssetID = null;
        [PartialSectionAttribute("Serialize")] public string strMainTexture = null;
        [PartialSectionAttribute("Serialize")] public string strShadowTexture = null;
        [PartialSectionAttribute("Serialize")] public string strILMTexture = null;
        [PartialSectionAttribute("Serialize")] public string strSpecularTexture = null;
        [PartialSectionAttribute("Serialize")] public string strFaceMainTexture = null;
        [PartialSectionAttribute("Serialize")] public string strFaceShadowTexture = null;
        [PartialSectionAttribute("Serialize")] public string strFaceILMTexture = null;
        [PartialSectionAttribute("Serialize")] public string strFaceSpecularTexture = null;
        [PartialSectionAttribute("Serialize")] public string strName = null;
        [PartialSectionAttribute("Serialize")] public string strActFile = null;
        [PartialSectionAttribute("Serialize")] public string strActSkillFile = null;
        [PartialSectionAttribute("Serialize")] public string strBeHitFile = null;
        [PartialSectionAttribute("Serialize")] public string strBeHitSkillActingFile = null;//被技能击中的动作
        [PartialSectionAttribute("Serialize")] public string strDescription = null;
        [PartialSectionAttribute("Serialize")] public string strShadow = null;
        [PartialSectionAttribute("Serialize")] public string strFootHaloAss = null;
        [PartialSectionAttribute("Serialize")] public string strFootHaloMate = null;
        [PartialSectionAttribute("Serialize")] public string strFootHaloPk = null;
        [PartialSectionAttribute("Serialize")] public string strHurtedSoundID = null;
        [PartialSectionAttribute("Serialize")] public string strDeathSoundID = null;
        [PartialSectionAttribute("Serialize")] public string strDeathAudioID = null;
        [PartialSectionAttribute("Serialize")] public string strDropOnGroundSoundID = null;
        [PartialSectionAttribute("Serialize")] public string strHurtEffectID = null; //特效ID
        [PartialSectionAttribute("Serialize")] public int nDeathEffectType = 0;
        [PartialSectionAttribute("Serialize")] public string strDeathEffID = null; //特效ID
        [PartialSectionAttribute("Serialize")] public LVector3 vecShadowScale = LVector3.one;
        [PartialSectionAttribute("Serialize")] public LVector3 vecShadowPosition = LVector3.zero;
        [PartialSectionAttribute("Serialize")] public LVector3 deathEffectDeltaPos = LVector3.zero;
        [PartialSectionAttribute("Serialize")] public float fHaloScale;
        [PartialSectionAttribute("Serialize")] public float fPkHaloScale = 1;
        [PartialSectionAttribute("Serialize")] public float fMateHaloScale = 1;
        [PartialSectionAttribute("Serialize")] public int nScale = 10000;
        [PartialSectionAttribute("Serialize")] public FrameCast nBaseWalkSpeedX = FrameCast.Empty;
        [PartialSectionAttribute("Serialize")] public FrameCast nBaseWalkSpeedZ = FrameCast.Empty;
        [PartialSectionAttribute("Serialize")] public FrameCast nWalkSpeedX = FrameCast.Empty;
        [PartialSectionAttribute("Serialize")] public FrameCast nWalkSpeedZ = FrameCast.Empty;
        [PartialSectionAttribute("Serialize")] public int nAvatarType = 1;                //avatartype
        [PartialSectionAttribute("Serialize")] public bool bReverseBone = false;
        [PartialSectionAttribute("Serialize")] public int nRoleMat = 0;
        [PartialSectionAttribute("Serialize")] public int nChestHeight = 0;
        [PartialSectionAttribute("Serialize")] public int nMaxHitCount = 0;
        [PartialSectionAttribute("Serialize")] public bool bNeedGhost = false;
        [PartialSectionAttribute("Serialize")] public bool bLayProtect = true;
        [PartialSectionAttribute("Serialize")] public bool bStandUpProtect = true;
        [PartialSectionAttribute("Serialize")] public bool bGroundProtect = true;
        [PartialSectionAttribute("Serialize")] public LVector3 vecGhostColor = new LVector3(255, 255, 255);
        [PartialSectionAttribute("Serialize")] public string strHudAssetID = null;
        [PartialSectionAttribute("Serialize")] public float fHudHigh = 1;
        [PartialSectionAttribute("Serialize")] public bool bUseName = false;
        [PartialSectionAttribute("Serialize")] public LColor NameColor = LColor.white;
        [PartialSectionAttribute("Serialize")] public bool bUseHp = false;
        [PartialSectionAttribute("Serialize")] public bool bUseTitle = false;
        [PartialSectionAttribute("Serialize")] public int nHPCount = 1;
        [PartialSectionAttribute("Serialize")] public bool bBeHitNeedChangeFace = true;
        [PartialSectionAttribute("Serialize")] public int nFiveElements = 0;
        [PartialSectionAttribute("Serialize")] public string strElementSupport = null;
        [PartialSectionAttribute("Serialize")] public SteadyShieldData cSteadyShieldData = null;
        [PartialSectionAttribute("Serialize")] public Dictionary<int, List<int>> dicListSkill;
        [PartialSectionAttribute("Serialize")] public Dictionary<AttrID, float> dictRecoverValue;
        [PartialSectionAttribute("Serialize")] public List<HeroSjData> m_listSjData;
        [PartialSectionAttribute("Serialize")] public int nBrokenAdsorb;
        [PartialSectionAttribute("Serialize")] public bool IgnoreEntranceGroundBlock = false;
        [PartialSectionAttribute("Serialize")] public CollectEnergyData m_CollectEnergyData = new CollectEnergyData(); //收集怪能量
        [PartialSectionAttribute("Serialize")] public int nCommonSkillVoiceId ;
        [PartialSectionAttribute("Serialize")] public int nKilledScore = 0;
        [PartialSectionAttribute("Serialize")] public int nMaxProtectPoint;
        [PartialSectionAttribute("Serialize")] public int m_nModelScaleLevel; //模型物理缩放级别，设定好的模型根据级别有缩放
        [PartialSectionAttribute("Serialize")] public int nSteadyShieldStartSkill;
        [PartialSectionAttribute("Serialize")] public int nSteadyShieldEndSkill;
        [PartialSectionAttribute("Serialize")] public int m_nMass;
        [PartialSectionAttribute("Serialize")] public int m_nIsSplitModel;
        [PartialSectionAttribute("Serialize")] public int m_nMassTriggerHpPercent;
        
        [PartialSectionAttribute("Serialize")] public int nComboAimId; //多段技能索敌参数
        [PartialSectionAttribute("Serialize")] public List<ActCameraShake> listFallShakeCamera; //掉落地面镜头

        [PartialSectionAttribute("Serialize")] public int m_nAddEnergyTimeValue;   //怪物持续回充能量值 例如：2500表示每秒回复2500能量点，其中100能量点表示1性能量
        [PartialSectionAttribute("Serialize")] public int m_nTimeAddEnergyValue; //怪物获得能量后停止尤其时间后回能量给怪物 单位毫秒
        [PartialSectionAttribute("Serialize")] public FiveEleShieldData m_FiveEleShieldData = null; //五行护盾配置表
        [PartialSectionAttribute("Serialize")] public string strFootHaloCity = "REH_halo_zhujue_01_city";
        #endregion

        #region 其他字段

        //动作数据
        public Dictionary<string, XplActTemplate.StructActTemplate> dictBeHitActing;
        public Dictionary<string, XplActTemplate.StructActTemplate> dictBeHitSkillActing;
        public Dictionary<string, XplActTemplate.StructActTemplate> dictActing;
        public Dictionary<string, string> dictAirHitMap;
        public Dictionary<string, string> dictGroundHitMap;
        public Dictionary<string, string> dictLayHitMap;
        public Dictionary<string, string> dictBounceHitMap;
        public Dictionary<string, string> dictElementHitMap;

        #endregion

        #region 序列化与反序列化

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nTemplateID);
            DataUtil.Write(bw, strKind);
            bw.Write(bIsDevilBoss);
            DataUtil.Write(bw, initBodyColor);
            DataUtil.Write(bw, strMainAssetID);
            DataUtil.Write(bw, strMainTexture);
            DataUtil.Write(bw, strShadowTexture);
            DataUtil.Write(bw, strILMTexture);
            DataUtil.Write(bw, strSpecularTexture);
            DataUtil.Write(bw, strFaceMainTexture);
            DataUtil.Write(bw, strFaceShadowTexture);
            DataUtil.Write(bw, strFaceILMTexture);
            DataUtil.Write(bw, strFaceSpecularTexture);
            DataUtil.Write(bw, strName);
            DataUtil.Write(bw, strActFile);
            DataUtil.Write(bw, strActSkillFile);
            DataUtil.Write(bw, strBeHitFile);
            DataUtil.Write(bw, strBeHitSkillActingFile);
            DataUtil.Write(bw, strDescription);
            DataUtil.Write(bw, strShadow);
            DataUtil.Write(bw, strFootHaloAss);
            DataUtil.Write(bw, strFootHaloMate);
            DataUtil.Write(bw, strFootHaloPk);
            DataUtil.Write(bw, strHurtedSoundID);
            DataUtil.Write(bw, strDeathSoundID);
            DataUtil.Write(bw, strDeathAudioID);
            DataUtil.Write(bw, strDropOnGroundSoundID);
            DataUtil.Write(bw, strHurtEffectID);
            bw.Write(nDeathEffectType);
            DataUtil.Write(bw, strDeathEffID);
            DataUtil.Write(bw, vecShadowScale);
            DataUtil.Write(bw, vecShadowPosition);
            DataUtil.Write(bw, deathEffectDeltaPos);
            bw.Write(fHaloScale);
            bw.Write(fPkHaloScale);
            bw.Write(fMateHaloScale);
            bw.Write(nScale);
            if (nBaseWalkSpeedX != null)
            {
                bw.Write(true);
                nBaseWalkSpeedX.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            if (nBaseWalkSpeedZ != null)
            {
                bw.Write(true);
                nBaseWalkSpeedZ.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            if (nWalkSpeedX != null)
            {
                bw.Write(true);
                nWalkSpeedX.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            if (nWalkSpeedZ != null)
            {
                bw.Write(true);
                nWalkSpeedZ.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            bw.Write(nAvatarType);
            bw.Write(bReverseBone);
            bw.Write(nRoleMat);
            bw.Write(nChestHeight);
            bw.Write(nMaxHitCount);
            bw.Write(bNeedGhost);
            bw.Write(bLayProtect);
            bw.Write(bStandUpProtect);
            bw.Write(bGroundProtect);
            DataUtil.Write(bw, vecGhostColor);
            DataUtil.Write(bw, strHudAssetID);
            bw.Write(fHudHigh);
            bw.Write(bUseName);
            DataUtil.Write(bw, NameColor);
            bw.Write(bUseHp);
            bw.Write(bUseTitle);
            bw.Write(nHPCount);
            bw.Write(bBeHitNeedChangeFace);
            bw.Write(nFiveElements);
            DataUtil.Write(bw, strElementSupport);
            if (cSteadyShieldData != null)
            {
                bw.Write(true);
                cSteadyShieldData.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            if (dicListSkill != null)
            {
                bw.Write(dicListSkill.Count);
                foreach (KeyValuePair<int, List<int>> kv in dicListSkill)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(kv.Value.Count);
                        for (int i = 0; i < kv.Value.Count; i++)
                        {
                            bw.Write(kv.Value[i]);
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

            if (dictRecoverValue != null)
            {
                bw.Write(dictRecoverValue.Count);
                foreach (KeyValuePair<AttrID, float> kv in dictRecoverValue)
                {
                    bw.Write((int)kv.Key);
                    bw.Write(kv.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (m_listSjData != null)
            {
                bw.Write(m_listSjData.Count);
                for (int i = 0; i < m_listSjData.Count; i++)
                {
                    if (m_listSjData[i] != null)
                    {
                        bw.Write(true);
                        m_listSjData[i].Serialize(bw);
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

            bw.Write(nBrokenAdsorb);
            bw.Write(IgnoreEntranceGroundBlock);
            if (m_CollectEnergyData != null)
            {
                bw.Write(true);
                m_CollectEnergyData.Serialize(bw);
            }
            else
                bw.Write(false);
            bw.Write(nKilledScore);
            bw.Write(nCommonSkillVoiceId);
            bw.Write(nMaxProtectPoint);
            bw.Write(m_nModelScaleLevel);
            bw.Write(nSteadyShieldStartSkill);
            bw.Write(nSteadyShieldEndSkill);
            bw.Write(m_nMass);
            bw.Write(m_nIsSplitModel);
            bw.Write(m_nMassTriggerHpPercent);
            bw.Write(nComboAimId);
            if (listFallShakeCamera != null)
            {
                bw.Write(listFallShakeCamera.Count);
                for (int i = 0; i < listFallShakeCamera.Count; i++)
                {
                    if (listFallShakeCamera[i] != null)
                    {
                        bw.Write(true);
                        listFallShakeCamera[i].Serialize(bw);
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
            bw.Write(m_nAddEnergyTimeValue);
            bw.Write(m_nTimeAddEnergyValue);

            if(m_FiveEleShieldData != null)
            {
                bw.Write(true);
                m_FiveEleShieldData.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            DataUtil.Write(bw, strFootHaloCity);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            nTemplateID = br.ReadInt32();
            strKind = DataUtil.ReadString(br);
            bIsDevilBoss = br.ReadBoolean();
            initBodyColor = DataUtil.ReadColor(br);
            strMainAssetID = DataUtil.ReadString(br);
            strMainTexture = DataUtil.ReadString(br);
            strShadowTexture = DataUtil.ReadString(br);
            strILMTexture = DataUtil.ReadString(br);
            strSpecularTexture = DataUtil.ReadString(br);
            strFaceMainTexture = DataUtil.ReadString(br);
            strFaceShadowTexture = DataUtil.ReadString(br);
            strFaceILMTexture = DataUtil.ReadString(br);
            strFaceSpecularTexture = DataUtil.ReadString(br);
            strName = DataUtil.ReadString(br);
            strActFile = DataUtil.ReadString(br);
            strActSkillFile = DataUtil.ReadString(br);
            strBeHitFile = DataUtil.ReadString(br);
            strBeHitSkillActingFile = DataUtil.ReadString(br);
            strDescription = DataUtil.ReadString(br);
            strShadow = DataUtil.ReadString(br);
            strFootHaloAss = DataUtil.ReadString(br);
            strFootHaloMate = DataUtil.ReadString(br);
            strFootHaloPk = DataUtil.ReadString(br);
            strHurtedSoundID = DataUtil.ReadString(br);
            strDeathSoundID = DataUtil.ReadString(br);
            strDeathAudioID = DataUtil.ReadString(br);
            strDropOnGroundSoundID = DataUtil.ReadString(br);
            strHurtEffectID = DataUtil.ReadString(br);
            nDeathEffectType = br.ReadInt32();
            strDeathEffID = DataUtil.ReadString(br);
            vecShadowScale = DataUtil.ReadVector3(br);
            vecShadowPosition = DataUtil.ReadVector3(br);
            deathEffectDeltaPos = DataUtil.ReadVector3(br);
            fHaloScale = br.ReadSingle();
            fPkHaloScale = br.ReadSingle();
            fMateHaloScale = br.ReadSingle();
            nScale = br.ReadInt32();
            if (br.ReadBoolean())
            {
                nBaseWalkSpeedX = new FrameCast();
                nBaseWalkSpeedX.Deserialize(br);
            }

            if (br.ReadBoolean())
            {
                nBaseWalkSpeedZ = new FrameCast();
                nBaseWalkSpeedZ.Deserialize(br);
            }

            if (br.ReadBoolean())
            {
                nWalkSpeedX = new FrameCast();
                nWalkSpeedX.Deserialize(br);
            }

            if (br.ReadBoolean())
            {
                nWalkSpeedZ = new FrameCast();
                nWalkSpeedZ.Deserialize(br);
            }

            nAvatarType = br.ReadInt32();
            bReverseBone = br.ReadBoolean();
            nRoleMat = br.ReadInt32();
            nChestHeight = br.ReadInt32();
            nMaxHitCount = br.ReadInt32();
            bNeedGhost = br.ReadBoolean();
            bLayProtect = br.ReadBoolean();
            bStandUpProtect = br.ReadBoolean();
            bGroundProtect = br.ReadBoolean();
            vecGhostColor = DataUtil.ReadVector3(br);
            strHudAssetID = DataUtil.ReadString(br);
            fHudHigh = br.ReadSingle();
            bUseName = br.ReadBoolean();
            NameColor = DataUtil.ReadColor(br);
            bUseHp = br.ReadBoolean();
            bUseTitle = br.ReadBoolean();
            nHPCount = br.ReadInt32();
            bBeHitNeedChangeFace = br.ReadBoolean();
            nFiveElements = br.ReadInt32();
            strElementSupport = DataUtil.ReadString(br);
            if (br.ReadBoolean())
            {
                cSteadyShieldData = new SteadyShieldData();
                cSteadyShieldData.Deserialize(br);
            }

            int count = br.ReadInt32();
            if (count != -1)
            {
                dicListSkill = new Dictionary<int, List<int>>(count);
                for (int i = 0; i < count; i++)
                {
                    int key = br.ReadInt32();
                    List<int> data = null;
                    int countData = br.ReadInt32();
                    if (countData != -1)
                    {
                        data = new List<int>();
                        for (int j = 0; j < countData; j++)
                        {
                            int value = br.ReadInt32();
                            data.Add(value);
                        }
                    }

                    dicListSkill.Add(key, data);
                }
            }

            count = br.ReadInt32();
            if (count != -1)
            {
                dictRecoverValue = new Dictionary<AttrID, float>(count);
                for (int i = 0; i < count; i++)
                {
                    AttrID key = (AttrID)br.ReadInt32();
                    float value = br.ReadSingle();
                    dictRecoverValue.Add(key, value);
                }
            }

            count = br.ReadInt32();
            if (count != -1)
            {
                m_listSjData = new List<HeroSjData>();
                for (int i = 0; i < count; i++)
                {
                    HeroSjData kv = null;
                    if (br.ReadBoolean())
                    {
                        kv = new HeroSjData();
                        kv.Deserialize(br);
                    }

                    m_listSjData.Add(kv);
                }
            }

            nBrokenAdsorb = br.ReadInt32();
            IgnoreEntranceGroundBlock = br.ReadBoolean();
            if (br.ReadBoolean())
            {
                m_CollectEnergyData = new CollectEnergyData();
                m_CollectEnergyData.Deserialize(br);
            }

            nKilledScore = br.ReadInt32();
            nCommonSkillVoiceId = br.ReadInt32();
            nMaxProtectPoint = br.ReadInt32();
            m_nModelScaleLevel = br.ReadInt32();
            nSteadyShieldStartSkill = br.ReadInt32();
            nSteadyShieldEndSkill = br.ReadInt32();
            m_nMass = br.ReadInt32();
            m_nIsSplitModel = br.ReadInt32();
            m_nMassTriggerHpPercent = br.ReadInt32();
            nComboAimId = br.ReadInt32();
            count = br.ReadInt32();
            if (count != -1)
            {
                listFallShakeCamera = new List<ActCameraShake>();
                for (int i = 0; i < count; i++)
                {
                    ActCameraShake kv = null;
                    if (br.ReadBoolean())
                    {
                        kv = new ActCameraShake();
                        kv.Deserialize(br);
                    }
                    listFallShakeCamera.Add(kv);
                }
            }
            m_nAddEnergyTimeValue = br.ReadInt32();
            m_nTimeAddEnergyValue = br.ReadInt32();
            if(br.ReadBoolean())
            {
                m_FiveEleShieldData = new FiveEleShieldData();
                m_FiveEleShieldData.Deserialize(br);
            }
            strFootHaloCity = DataUtil.ReadString(br);
            Deserialize_End();
        }
        #endregion
        
        /// <summary>
        /// 获得模型Name
        /// </summary>
        /// <returns></returns>
        public virtual string GetModelName()
        {
            return null;
        }
        
        public virtual string GetHighModelName()
        {
            return null;
        }
        
        /// <summary>
        /// 获得BoxName
        /// </summary>
        /// <returns></returns>
        public virtual string GetBoxName()
        {
            return null;
        }

        public virtual string GetAniName(bool isuientity = false)
        {
            return null;
        }
        
        /// <summary>
        /// 获得战斗Name
        /// </summary>
        /// <returns></returns>
        public virtual string GetBattleAniName()
        {
            return null;
        }
        
        /// <summary>
        /// 获得非战斗Name
        /// </summary>
        /// <returns></returns>
        public virtual string GetNoBattleAniName()
        {
            return null;
        }
        
        public virtual LSVector GetBoxSize()
        {
            return LSVector.Zero;
        }
        
        public virtual LSVector GetBoxOffSet()
        {
            return LSVector.Zero;
        }

        public virtual void GetArea(out int blockX, out int blockY)
        {
            blockX = 1;
            blockY = 1;
        }
        
        public virtual void PreLoad(IPreLoad preLoad, eUseEnvir envir = eUseEnvir.none, MatchType matchType = MatchType.MTP_None,bool IsWatchEntity = false,bool IsUIEntity=false,int colorSeq=0)
        {
            Tableload.StrucCTblBuddy oBuddy = tablemgr.Instance.g_oTblBuddy.Get(nTemplateID);
            Tableload.StrucCTblModel oModel = null;
            if (oBuddy != null)
            {
                oModel = tablemgr.Instance.g_oTblModel.Get(oBuddy.m_nModelID);
            }
            string type = preLoad.GetType().Name;
            if (type.Contains("StageLoad") || type.Contains("LSScenePreLoad"))
            {
                preLoad.AddPreLoadAsset(strMainAssetID, strKind);
            }
            else if (IsUIEntity&&envir == eUseEnvir.city && oBuddy != null && oModel != null && !string.IsNullOrEmpty(oModel.m_strMainAssetID_High) && strMainAssetID != oModel.m_strMainAssetID_High)
                preLoad.AddPreLoadAsset(oModel.m_strMainAssetID_High);
            else
                preLoad.AddPreLoadAsset(strMainAssetID);


            preLoad.AddPreLoadAsset(strShadow);
            preLoad.AddPreLoadAsset(strFootHaloMate);
            if(envir == eUseEnvir.city)
                preLoad.AddPreLoadAsset(strFootHaloCity);
            else
            {
                preLoad.AddPreLoadAsset(strFootHaloPk);
                preLoad.AddPreLoadAsset(strFootHaloAss);
            }

            if (envir == eUseEnvir.battle)
            {
                PreloadStructTemplateData(dictActing,preLoad,envir,matchType);
                //预加载长按技能受击动作库
                PreloadSkill(preLoad, envir, matchType);
                
                PreloadStructTemplateData(dictBeHitActing, preLoad, envir, matchType);
                PreloadStructTemplateData(dictBeHitSkillActing, preLoad, envir, matchType);

                if (dicListSkill != null)
                {
                    foreach (List<int> lstSkillid in dicListSkill.Values)
                    {
                        int listLen = lstSkillid.Count;
                        for (int j = 0; j < listLen; j++)
                        {
                            StructSkillTemplateNew pSkillTemp = null;
                            DataLayer.Instance.skillTplata.GetSkillData(lstSkillid[j], 1, ref pSkillTemp);
                            if (pSkillTemp != null && pSkillTemp.m_oVideoData != null)
                            {
                                if (!string.IsNullOrEmpty(pSkillTemp.m_oVideoData.m_strstrVideoAsset))
                                    preLoad.AddPreLoadAsset(pSkillTemp.m_oVideoData.m_strstrVideoAsset);
                                if (!string.IsNullOrEmpty(pSkillTemp.m_oVideoData.m_strSkillNameAtlas))
                                    preLoad.AddPreLoadAsset(pSkillTemp.m_oVideoData.m_strSkillNameAtlas);
                                if (!string.IsNullOrEmpty(pSkillTemp.m_oVideoData.m_strHetiUISound))
                                    preLoad.AddPreLoadAsset(pSkillTemp.m_oVideoData.m_strHetiUISound);
                            }
                            if (pSkillTemp!=null)
                                PreLoadCommanderBySkillID(preLoad, (int)pSkillTemp.m_nSkillID, matchType);
                        }
                    }
                }
            }

            preLoad.AddToGlobalTplAssetId(nTemplateID, (int)envir, (int)matchType, IsWatchEntity);
        }  
        
        protected void PreloadSkill(IPreLoad preLoad, eUseEnvir envir = eUseEnvir.none, MatchType matchType = MatchType.MTP_None)
        {
            if (!(this is HeroTplData))
                return;
            SkillTemplateData skillTplData = DataLayer.Instance.skillTplata;
            List<int> skillList = dicListSkill[0];
            List<StructSkillTemplateNew> skillsData = new List<StructSkillTemplateNew>();
            StructSkillTemplateNew pSkillTemp = null;
            foreach (int skillId in skillList)
            {
                if (skillTplData.GetSkillData(skillId, 1, ref pSkillTemp))
                {
                    skillsData.Add(pSkillTemp);
                }
            }
            //需要加载的技能的动作动作库
            //优先加载模型动作
            Dictionary<string, XplActTemplate.StructActTemplate> modelActs = DataLayer.Instance.entityTempData.GetModelSkillActDic(GetModelName());
            
            Dictionary<string, XplActTemplate.StructActTemplate> commonActs = DataLayer.Instance.entityTempData.GetCommonSkillActDic();
            if (modelActs == null)
                return;

            //将需要预加载的技能动作存放在此
            Dictionary<string, XplActTemplate.StructActTemplate> waitLoadSkillActs = new Dictionary<string, XplActTemplate.StructActTemplate>();
            foreach (var skill in skillsData)
            {
                foreach (var act in skill.m_oSkillActings)
                {
                    var isNotContains = !waitLoadSkillActs.ContainsKey(act.m_strActID);
                    if( modelActs.ContainsKey(act.m_strActID) && isNotContains)
                        waitLoadSkillActs[act.m_strActID] = modelActs[act.m_strActID];
                    else if(commonActs.ContainsKey(act.m_strActID) && isNotContains)
                        waitLoadSkillActs[act.m_strActID] = commonActs[act.m_strActID];
                }
            }
            PreloadStructTemplateData(waitLoadSkillActs,preLoad,envir,matchType);  
        }

        public void PreloadStructTemplateData(Dictionary<string, XplActTemplate.StructActTemplate> StructActTemplateDic, IPreLoad preLoad, eUseEnvir envir = eUseEnvir.none, MatchType matchType = MatchType.MTP_None)
        {
            if (StructActTemplateDic == null)
                return;
            var temp = DataLayer.Instance.entityTempData;
            foreach (KeyValuePair<string, XplActTemplate.StructActTemplate> kv in StructActTemplateDic)
            {
                if (kv.Value == null || kv.Value.m_oFrameDatas == null)
                {
                    continue;
                }
                for (int i = 0; i < kv.Value.m_oFrameDatas.Count; i++)
                {
                    if (kv.Value.m_oFrameDatas[i].m_oActEffects != null)
                    {
                        List<ActEffect> values = kv.Value.m_oFrameDatas[i].m_oActEffects;
                        for (int j = 0; j < values.Count; j++)
                        {
                            preLoad.AddPreLoadEffect(values[j].m_strEffectID);
                        }
                    }

                    if (kv.Value.m_oFrameDatas[i].m_oActSounds != null)
                    {
                        List<ActSound> values = kv.Value.m_oFrameDatas[i].m_oActSounds;
                        for (int j = 0; j < values.Count; j++)
                        {
                            preLoad.AddPreLoadAudio(values[j].m_strSoundID);
                        }
                    }

                    if (kv.Value.m_oFrameDatas[i].m_oFlashParamData != null)
                    {
                        if (kv.Value.m_oFrameDatas[i].m_oFlashParamData.m_oStartEffects != null)
                        {
                            List<ActEffect> values = kv.Value.m_oFrameDatas[i].m_oFlashParamData.m_oStartEffects;
                            for (int j = 0; j < values.Count; j++)
                            {
                                preLoad.AddPreLoadEffect(values[j].m_strEffectID);
                            }
                        }
                        if (kv.Value.m_oFrameDatas[i].m_oFlashParamData.m_oEndEffects != null)
                        {
                            List<ActEffect> values = kv.Value.m_oFrameDatas[i].m_oFlashParamData.m_oEndEffects;
                            for (int j = 0; j < values.Count; j++)
                            {
                                preLoad.AddPreLoadEffect(values[j].m_strEffectID);
                            }
                        }
                    }

                    if (kv.Value.m_oFrameDatas[i].m_oDischargeMissile != null)
                    {
                        MissileTplData missle =
                            (MissileTplData)temp.GetEntityTempByID(kv.Value.m_oFrameDatas[i].m_oDischargeMissile
                                .m_nMissileIndex);
                        if (missle != null)
                        {
                            missle.PreLoad(preLoad, eUseEnvir.none, matchType, false, false, 0);
                            if (missle.XplMissileData != null && missle.XplMissileData.m_oMissileParamDatas != null)
                            {
                                for (int j = 0; j < missle.XplMissileData.m_oMissileParamDatas.Count; j++)
                                {
                                    if (missle.XplMissileData.m_oMissileParamDatas[j].m_strMissileParamType == "disc")
                                    {
                                        EntityTplData discTplData =
                                            temp.GetEntityTempByID(missle.XplMissileData.m_oMissileParamDatas[j]
                                                .m_nMissileTplID);
                                        if (discTplData != null)
                                            discTplData.PreLoad(preLoad, eUseEnvir.none, matchType, false, false, 0);
                                    }
                                }
                            }
                        }
                    }
                    if ((kv.Value.m_oFrameDatas[i].m_oEvent != null))
                    {
                        if (kv.Value.m_oFrameDatas[i].m_oEvent.m_oActingBuff != null)
                            PreLoadBuff(preLoad, kv.Value.m_oFrameDatas[i].m_oEvent.m_oActingBuff.m_nBuffID);
                        if (kv.Value.m_oFrameDatas[i].m_oEvent.m_oStartTimeLine != null)
                        { 
                            preLoad.AddPreLoadAsset(kv.Value.m_oFrameDatas[i].m_oEvent.m_oStartTimeLine.m_strTimeLineAssetId, "EffectPlayer");
                        }
                    }
                }
            }
        }

        public virtual void CheckUseEffect(List<string> listAllEffect)
        {
            if (dicListSkill != null)
            {
                foreach (KeyValuePair<int, List<int>> kv in dicListSkill)
                {
                    for (int j = 0, max = kv.Value.Count; j < max; j++)
                    {
                        StructSkillTemplateNew temp = null;
                        DataLayer.Instance.skillTplata.GetSkillData(kv.Value[j], 1, ref temp);
                    }
                }
            }
        }

        public void PreLoadCommanderBySkillID(IPreLoad load, int nSkillID, MatchType matchType)
        {
            SkillLevelTempData skillLevelTemp = DataLayer.Instance.skillLevelTplata;
            SkillLevelBaseData skillBaseData =
                skillLevelTemp.GetSkillLevelBaseData(nSkillID, matchType);
            if (skillBaseData != null)
            {
                int cID = skillBaseData.configData.m_nCommanderId;
                if (cID > 0)
                {
                    load.AddPreLoadCommander(cID);
                }

                List<int> BuffIdList = new List<int>();
                if (skillBaseData.m_dictAttr != null)
                {
                    if (skillBaseData.m_dictAttr.ContainsKey("index1"))
                    {
                        SAttackPower common = skillBaseData.m_dictAttr["index1"];
                        if (common.buffIDList != null)
                        {
                            BuffIdList = (common.buffIDList);
                        }
                    }
                }
                if (BuffIdList != null && BuffIdList.Count > 0)
                {
                    for (int i = 0; i < BuffIdList.Count; i++)
                    {
                        PreLoadBuff(load, BuffIdList[i]);
                    }
                }
            }
        }

        private void PreLoadBuff(IPreLoad load, int buffid)
        {
            BuffTemplate pBuff = DataLayer.Instance.buffTemplateData.GetBuffTemp(buffid);
            if (pBuff != null)
            {
                if (pBuff.listStartEff != null)
                {
                    for (int j = 0; j < pBuff.listStartEff.Count; j++)
                    {
                        if (pBuff.listStartEff[j].strEffectID != "")
                        {
                            load.AddPreLoadEffect(pBuff.listStartEff[j].strEffectID);
                        }
                    }
                }

                if (pBuff.listAttachEff != null)
                {
                    for (int j = 0; j < pBuff.listAttachEff.Count; j++)
                    {
                        if (pBuff.listAttachEff[j].strEffectID != "")
                        {
                            load.AddPreLoadEffect(pBuff.listAttachEff[j].strEffectID);
                        }
                    }
                }

                if (pBuff.listEndEff != null)
                {
                    for (int j = 0; j < pBuff.listEndEff.Count; j++)
                    {
                        if (pBuff.listEndEff[j].strEffectID != "")
                        {
                            load.AddPreLoadEffect(pBuff.listEndEff[j].strEffectID);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(pBuff.startSound))
                {
                    load.AddPreLoadEffect(pBuff.startSound);
                }

                if (!string.IsNullOrEmpty(pBuff.attachSound))
                {
                    load.AddPreLoadEffect(pBuff.attachSound);
                }

                if (!string.IsNullOrEmpty(pBuff.endSound))
                {
                    load.AddPreLoadEffect(pBuff.endSound);
                }
            }
        }
    }
}
