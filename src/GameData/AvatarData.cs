/*
 * Builds the avatar lookup tables from the avatar config table, and saves or restores them through
 * the shared DataLayer binary stream. LoadGameData runs ParseAvatarData, which turns every table
 * row into an AvatarTemplate and then drops the table from tablemgr. Rows with a fashion list go
 * into a separate suit dictionary; all other rows go into the main dictionary. Serialize and
 * Deserialize write and read both dictionaries in one fixed order, so the data can later be
 * restored without the table. GetAvatarInfoById and GetHeroAvatarList search only the non-suit
 * dictionary, and the hero lookup goes through the lazily cached entityTempData.
 */
namespace GameData
{
    using ProtoBuf;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using Tableload;

    public class AvatarData : StaticData
    {
        //所有角色化身数据 key------- avatarID
        [PartialSection("Serialize")]
        public Dictionary<int, AvatarTemplate> m_listAvatars = null;
        
        //角色服装
        [PartialSection("Serialize")]
        public Dictionary<int, AvatarTemplate> m_listSuitAvatars = null;
 
        /// <summary>
        /// Filled on the first read of entityTempData and reused after that.
        /// </summary>
        EntityTempData _EntityTempData;

        /// <summary>
        /// Both dictionaries start empty so that parsing can add to them, and so that a -1 count in
        /// Deserialize leaves an empty dictionary rather than null.
        /// </summary>
        public AvatarData()
        {
            m_listAvatars =new Dictionary<int,AvatarTemplate>();
            m_listSuitAvatars =new Dictionary<int,AvatarTemplate>();
        }

        public override bool Initialize()
        {
            // The result of the base call is ignored; this override reports success whatever the
            // base returns.
            base.Initialize();
            return true;
        }

         //根据模板ID获取模板数据--------------------------
        public AvatarTemplate GetAvatarInfoById(int _iAvatarID)
        {
            AvatarTemplate avatar = null;
            // TryGetValue leaves avatar null when the ID is missing, so callers get null both for
            // unknown IDs and for IDs that exist only as suits.
            m_listAvatars.TryGetValue(_iAvatarID, out avatar);
            return avatar;
        }
           
        public override void Serialize()
        {
            // Without a writer nothing is written for either dictionary.
            System.IO.BinaryWriter bwWriter = GameData.DataLayer.Instance.GetStreamWriter();
            if (bwWriter == null)
                return;
            if (m_listAvatars != null)
            {
                // Each dictionary is written as an Int32 count, then for each entry an Int32 key,
                // a Boolean presence flag and, when the flag is true, the template's own payload.
                // Deserialize reads the two dictionaries in this same order, so the two methods
                // must change together.
                bwWriter.Write(m_listAvatars.Count);
                foreach (var avatarEntry in m_listAvatars)
                {
                    bwWriter.Write(avatarEntry.Key);
                    if (avatarEntry.Value != null)
                    {
                        bwWriter.Write(true);
                        avatarEntry.Value.Serialize(bwWriter);
                    }
                    else
                        bwWriter.Write(false);
                }
            }
            else
            {
                // A count of -1 marks a null dictionary, which is distinct from an empty one
                // written as count 0.
                bwWriter.Write(-1);
            }

            if (m_listSuitAvatars != null)
            {
                bwWriter.Write(m_listSuitAvatars.Count);
                foreach (var suitEntry in m_listSuitAvatars)
                {
                    bwWriter.Write(suitEntry.Key);
                    if (suitEntry.Value != null)
                    {
                        bwWriter.Write(true);
                        suitEntry.Value.Serialize(bwWriter);
                    }
                    else
                        bwWriter.Write(false);
                }
            }
            else
            {
                bwWriter.Write(-1);
            }


        }


        public override void Deserialize()
        {
            // The reader is not null-checked; this method expects the stream to hold data written
            // by Serialize.
            System.IO.BinaryReader brReader = GameData.DataLayer.Instance.GetStreamReader();
            int avatarCount = brReader.ReadInt32();
            // On -1 the field keeps its current value, which is the empty dictionary created by
            // the constructor.
            if (avatarCount != -1)
            {
                // A new dictionary replaces the existing one, so any entries added by parsing
                // before this call are discarded.
                m_listAvatars = new Dictionary<int, AvatarTemplate>(avatarCount);
                for(int i = 0; i < avatarCount; i++)
                {
                    int key = brReader.ReadInt32();
                    AvatarTemplate value = null;
                    if (brReader.ReadBoolean())
                    {
                        value = new AvatarTemplate();
                        value.Deserialize(brReader);
                    }
                    // A false presence flag stores null under the key rather than skipping the
                    // key.
                    m_listAvatars.Add(key, value);
                }
            }

            int suitCount = brReader.ReadInt32();
            if (suitCount != -1)
            {
                m_listSuitAvatars = new Dictionary<int, AvatarTemplate>(suitCount);
                for (int i = 0; i < suitCount; i++)
                {
                    int key = brReader.ReadInt32();
                    AvatarTemplate value = null;
                    if (brReader.ReadBoolean())
                    {
                        value = new AvatarTemplate();
                        value.Deserialize(brReader);
                    }
                    m_listSuitAvatars.Add(key, value);
                }
            }
            // Runs only after both dictionaries have been read.
            Deserialize_End();
        }

        //初始化----------------------------
        public override  void LoadGameData()
        {
            ParseAvatarData();
        }
        //解析化身数据
        void ParseAvatarData()
        {
            // The map key itself is never used; each avatar is filed under its row's m_nTemplateID
            // instead.
            Dictionary<int, Tableload.StrucCTblAvatar> pAvatarMap = tablemgr.Instance.g_oTblAvatar.m_hTblAvatar;

            Dictionary<int, Tableload.StrucCTblAvatar>.Enumerator iter = pAvatarMap.GetEnumerator();
            while (iter.MoveNext())
            {
                AvatarTemplate avatar = new AvatarTemplate();
                avatar.nTemplateID = iter.Current.Value.m_nTemplateID;
                avatar.strName = iter.Current.Value.m_strName;
                avatar.strDescription = iter.Current.Value.m_strDescription;
                avatar.strMainTexture = iter.Current.Value.m_strTextureAssetID;
                avatar.strShadowTexture = iter.Current.Value.m_strShadowTextureAssetID;
                avatar.strILMTexture = iter.Current.Value.m_strIMLTextureAssetID;
                avatar.strSpecularTexture = iter.Current.Value.m_strSpecularTextureAssetID;
                avatar.strRealModelID = iter.Current.Value.m_strRealModelID;
                avatar.strAnimatorID = iter.Current.Value.m_strAnimatorID;
                avatar.strMainAssetID = iter.Current.Value.m_strMainAssetID;
                // float.Parse uses the invariant culture, so the decimal separator in the scale
                // column does not depend on the machine's locale.
                avatar.fScale = float.Parse(iter.Current.Value.m_strScale, System.Globalization.CultureInfo.InvariantCulture);
                avatar.nAvatarType = iter.Current.Value.m_nAvatarType;
                avatar.nMoney = iter.Current.Value.m_nmoney;
                avatar.strIdleAct = iter.Current.Value.m_stract;
                avatar.HeroTplId = iter.Current.Value.m_nBuddy; //伙伴ID
                avatar.nQuality = iter.Current.Value.m_nQuality;
                avatar.strGain = iter.Current.Value.m_strGain;
                // The icon column is read as "atlas;icon": for "Common;icon_01" the atlas is
                // "Common" and the icon is "icon_01", and any further parts are ignored. Without a
                // ';' the atlas is empty and the whole value becomes the icon.
                string[] texts = iter.Current.Value.m_stricon.Split(';');
                if (texts.Length >= 2)
                {
                    avatar.strIconAtlas = texts[0];
                    avatar.stricon = texts[1];
                }
                else
                {
                    avatar.strIconAtlas = "";
                    avatar.stricon = iter.Current.Value.m_stricon;
                }
                avatar.nCharactHead = iter.Current.Value.m_strCharactHead;
                // The half-length head icon column uses the same "atlas;icon" split, keeping only
                // the first two parts.
                texts = iter.Current.Value.m_strHalfHeadIcon.Split(';');
                if (texts.Length >= 2)
                {
                    avatar.headIconAtlas = texts[0];
                    avatar.headIcon = texts[1];
                }
                else
                {
                    avatar.headIconAtlas = "";
                    avatar.headIcon = iter.Current.Value.m_stricon;
                }
                // "0" means the avatar has no attribute bonuses. Otherwise the column is
                // "id;value|id;value", so "1;50|3;0.5" adds attribute 1 with 50 and attribute 3
                // with 0.5. Entries that do not split into exactly two parts are skipped with no
                // warning.
                if (iter.Current.Value.m_strattr != "0")
                {
                    string[] strArr = iter.Current.Value.m_strattr.Split('|');
                    for (int i = 0; i < strArr.Length; ++i)
                    {
                        string[] strArrAttr = strArr[i].Split(';');
                        if (strArrAttr.Length == 2)
                        {
                            int nAttrID = Int32.Parse(strArrAttr[0]);
                            double nAttrValue = Double.Parse(strArrAttr[1]);
                            avatar.dicAttr.Add((AttrID)nAttrID, nAttrValue);
                        }
                    }
                }
                // "0" yields an empty list, so slot 0 of dicListModelPoint is set for every
                // avatar. Otherwise each "key;res" pair becomes one stModelPoint; a malformed pair
                // is logged and dropped, so "1;a|2" keeps only key 1.
                if (iter.Current.Value.m_strModelPoint != "0")
                {
                    string[] modelPoints = iter.Current.Value.m_strModelPoint.Split('|');
                    List<stModelPoint> listMP = new List<stModelPoint>();
                    for (int i = 0; i < modelPoints.Length; i++)
                    {
                        string[] pointParts = modelPoints[i].Split(';');
                        if (pointParts.Length == 2)
                        {
                            stModelPoint mp = new stModelPoint();
                            mp.nKey = int.Parse(pointParts[0]);
                            mp.strRes = pointParts[1];
                            listMP.Add(mp);
                        }
                        else
                        {
                            LSLog.LogWarning("ParseAvatarData modelPoint.Length != 2");
                        }
                    }
                    avatar.dicListModelPoint[0] = listMP;
                }
                else
                {
                    avatar.dicListModelPoint[0] = new List<stModelPoint>();
                }

                //新增捕捉框
                if (!string.IsNullOrEmpty(iter.Current.Value.m_strSecondModelPoint) && iter.Current.Value.m_strSecondModelPoint != "0")
                {
                    string[] modelPoints = iter.Current.Value.m_strSecondModelPoint.Split('|');
                    List<stModelPoint> listMP = new List<stModelPoint>();
                    for (int i = 0; i < modelPoints.Length; i++)
                    {
                        string[] pointParts = modelPoints[i].Split(';');
                        if (pointParts.Length == 2)
                        {
                            stModelPoint mp = new stModelPoint();
                            mp.nKey = int.Parse(pointParts[0]);
                            mp.strRes = pointParts[1];
                            listMP.Add(mp);
                        }
                        else
                        {
                            LSLog.LogWarning("ParseAvatarData modelPoint.Length != 2");
                        }
                    }
                    avatar.dicListModelPoint[1] = listMP;
                }
                else
                {
                    avatar.dicListModelPoint[1] = new List<stModelPoint>();
                }
                avatar.nCharm = iter.Current.Value.m_nCharm;
                avatar.strCardEffect = iter.Current.Value.m_strCardEffect;
                avatar.bLicense = iter.Current.Value.m_nLicense;
                // Each ';'-separated flag is true only when it is exactly "1", so "1;0;1" gives
                // true, false, true. When the column is "0", fashionTags is left as it was.
                if (iter.Current.Value.m_strFashionTag != "0")

                {
                    string[] tagTexts = iter.Current.Value.m_strFashionTag.Split(';');
                    List<bool> tags = new List<bool>();
                    for (int i = 0; i < tagTexts.Length; ++i)
                    {
                        tags.Add(tagTexts[i] == "1");
                    }
                    avatar.fashionTags = tags;
                }
                // Both "0" and "" mean no effect points. Pairs are appended straight to
                // listEffectPoint; malformed pairs are logged and skipped.
                if (iter.Current.Value.m_strEffectPoint != "0" && iter.Current.Value.m_strEffectPoint != "")
                {
                    string[] effectPoints = iter.Current.Value.m_strEffectPoint.Split('|');

                    for (int i = 0; i < effectPoints.Length; i++)
                    {
                        string[] pointParts = effectPoints[i].Split(';');
                        if (pointParts.Length == 2)
                        {
                            stModelPoint mp = new stModelPoint();
                            mp.nKey = int.Parse(pointParts[0]);
                            mp.strRes = pointParts[1];
                            avatar.listEffectPoint.Add(mp);
                        }
                        else
                        {
                            LSLog.LogWarning("ParseAvatarData m_strEffectPoint.Length != 2");
                        }
                    }
                }

                


                //服装相关-------------------
                avatar.nfashionSuit = iter.Current.Value.m_nFashionSuit;
                // A fashion list other than empty or "0", such as "2001|2002", is parsed into
                // fashionSuitList and sends the avatar to m_listSuitAvatars. Every other avatar
                // goes to m_listAvatars. Dictionary.Add throws if two rows carry the same template
                // ID within one dictionary.
                if (iter.Current.Value.m_strFashionList != "0" && !string.IsNullOrEmpty(iter.Current.Value.m_strFashionList))
                {
                    string[] strhero = iter.Current.Value.m_strFashionList.Split('|');
                    for (int i = 0; i < strhero.Length; ++i)
                    {
                        avatar.fashionSuitList.Add(int.Parse(strhero[i]));
                    }
                    m_listSuitAvatars.Add(avatar.nTemplateID, avatar);
                }
                else
                {
                    m_listAvatars.Add(avatar.nTemplateID, avatar);
                }       

            }
            // The table is released here, so from now on this data lives only in the two
            // dictionaries.
            tablemgr.Instance.g_oTblAvatar = null;
        }

        //通过英雄的模板ID获取该英雄所拥有的所有化身(包括默认站肩之) ，从策划配置读取---
        public List<AvatarTemplate> GetHeroAvatarList(int templateID, int dressId)
        {
            HeroTplData pHeroTpl = null;
            List<AvatarTemplate> listAvatar = new List<AvatarTemplate>();

            // When the hero template is unknown, the method returns an empty list.
            pHeroTpl = entityTempData.GetheroTempData(templateID);
            if (pHeroTpl != null)
            {
                // A dressId of 0 means the hero is wearing its default avatar.
                if (dressId == 0)
                {
                    dressId = pHeroTpl.m_DefaultAvatar;
                }
                // Results follow the order of the hero's m_AvatarList; any ID with no template in
                // m_listAvatars is skipped.
                for (int i = 0; i < pHeroTpl.m_AvatarList.Count; i++)
                {
                    AvatarTemplate pAvatar = GetAvatarInfoById(pHeroTpl.m_AvatarList[i]);
                    if (pAvatar != null)
                    {
                        // The flags are written onto the shared templates held in m_listAvatars,
                        // so they reflect the most recent call. Example: with default 101, list
                        // [101, 102] and dressId 0, template 101 is flagged both default and
                        // dressed, and 102 is flagged as neither.
                        pAvatar.bIsDefautl = false;
                        pAvatar.bIsDress = false;
                        if (pAvatar.nTemplateID == pHeroTpl.m_DefaultAvatar)
                        {
                            pAvatar.bIsDefautl = true;
                        }

                        if (pAvatar.nTemplateID == dressId)
                        {
                            pAvatar.bIsDress = true;
                        }
                        listAvatar.Add(pAvatar);

                    }
                }

            }
            return listAvatar;

        }

        public GameData.EntityTempData entityTempData
        {
            get
            {
                // A null result from DataLayer is not cached, so the lookup runs again on the next
                // read.
                if (null == _EntityTempData)
                {
                    _EntityTempData = GameData.DataLayer.Instance.entityTempData;
                }
                return _EntityTempData;
            }
        }


    }
}
