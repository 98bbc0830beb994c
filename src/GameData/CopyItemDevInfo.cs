/*
 * copy item config from table to struct for skill effect
 * 
 * 
 * */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GameData
{
    //因为没有写Serialize 因此不能修改
    public class CopyItemDevInfo : GFramework.ISnapshotData
    {
        public int itemID;
        public string description;
        public String itemDescription;
        public int lvLimit;
        public int starLvLimit;
        public int copyItemType;
        /// <summary>
        /// Model rotation, scale and offset, each read from "x;y;z" text by ParseVector3 in the
        /// table constructor.
        /// </summary>
        public LVector3 rotation;
        public LVector3 scale;
        public LVector3 offset;

        /// <summary>
        /// Values per attribute, read by parseAttr from "id;value|id;value" text and truncated to
        /// int.
        /// </summary>
        public Dictionary<AttrID,int> starBaseAttrDict;
        public Dictionary<AttrID,int> starAddAttrDict;
        /// <summary>
        /// Percentages indexed by star level; GetStarRatio divides them by 100.
        /// </summary>
        public List<int> starRatioList;
        /// <summary>
        /// Filled in the table constructor from "key;value" text; only this class can replace it.
        /// </summary>
        public DoubleIntClass decompose
        {
            get;
            private set;
        }
        /// <summary>
        /// Set only through SetLevelUpInfo.
        /// </summary>
        public CopyItemLvUpInfo lvUpInfo
        {
            get;
            private set;
        }
        /// <summary>
        /// Read from the same table column as lvLimit.
        /// </summary>
        private int lvUpLimit;
        public List<int> lvUpMaterials;
        /// <summary>
        /// Rows of the item's level template, keyed by each row's m_nLevel.
        /// </summary>
        public Dictionary<int, Tableload.StrucCTblGateItemLevel> lvUpInfoDic;
        public int partID;

        /// <summary>
        /// Ids taken from the ';'-separated skill effect list.
        /// </summary>
        public List<int> effectList;

        /// <summary>
        /// Left null when the table's attack-base text is empty.
        /// </summary>
        public AttrStruct attackBase;
        public bool bForbidPvpUse;

        /// <summary>
        /// After the HasOverwrite check, plain values are assigned and the vectors and attackBase
        /// take whatever GameDataExtension.Overwrite returns. Each collection follows one rule:
        /// null in other makes it null, and otherwise it is filled in place, being created first if
        /// null.
        /// </summary>
        public virtual void Overwrite(CopyItemDevInfo other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            itemID = other.itemID;
            description = other.description;
            itemDescription = other.itemDescription;
            lvLimit = other.lvLimit;
            starLvLimit = other.starLvLimit;
            copyItemType = other.copyItemType;
            rotation = GameDataExtension.Overwrite(rotation, other.rotation);
            scale = GameDataExtension.Overwrite(scale, other.scale);
            offset = GameDataExtension.Overwrite(offset, other.offset);
            if (other.starBaseAttrDict == null)
            {
                starBaseAttrDict = null;
            }
            else
            {
                if (starBaseAttrDict == null) starBaseAttrDict = new Dictionary<AttrID, int>();
                GameDataExtension.Overwrite(starBaseAttrDict, other.starBaseAttrDict);
            }
            if (other.starAddAttrDict == null)
            {
                starAddAttrDict = null;
            }
            else
            {
                if (starAddAttrDict == null) starAddAttrDict = new Dictionary<AttrID, int>();
                GameDataExtension.Overwrite(starAddAttrDict, other.starAddAttrDict);
            }
            if (other.starRatioList == null)
            {
                starRatioList = null;
            }
            else
            {
                if (starRatioList == null) starRatioList = new List<int>();
                GameDataExtension.Overwrite(starRatioList, other.starRatioList);
            }
            lvUpLimit = other.lvUpLimit;
            if (other.lvUpMaterials == null)
            {
                lvUpMaterials = null;
            }
            else
            {
                if (lvUpMaterials == null) lvUpMaterials = new List<int>();
                GameDataExtension.Overwrite(lvUpMaterials, other.lvUpMaterials);
            }
            if (other.lvUpInfoDic == null)
            {
                lvUpInfoDic = null;
            }
            else
            {
                if (lvUpInfoDic == null) lvUpInfoDic = new Dictionary<int, Tableload.StrucCTblGateItemLevel>();
                GameDataExtension.Overwrite(lvUpInfoDic, other.lvUpInfoDic);
            }
            partID = other.partID;
            if (other.effectList == null)
            {
                effectList = null;
            }
            else
            {
                if (effectList == null) effectList = new List<int>();
                GameDataExtension.Overwrite(effectList, other.effectList);
            }
            attackBase = GameDataExtension.Overwrite(attackBase, other.attackBase);
            bForbidPvpUse = other.bForbidPvpUse;
            Overwrite_Custom(other);
        }
        /// <summary>
        /// Pushes one error for each field that differs from other, keyed by path plus the field
        /// name. It keeps checking after a mismatch, so one call can report several fields.
        /// </summary>
        public virtual void VerifyOverwrite(string path, CopyItemDevInfo other)
        {
            if (!(itemID == other.itemID))
            {
                OverwriteManager.PushErrorOverwrite($"{path}-itemID", itemID.ToString(), other.itemID.ToString());
            }
            if (!(description == other.description))
            {
                OverwriteManager.PushErrorOverwrite($"{path}-description", description.ToString(), other.description.ToString());
            }
            if (!(itemDescription == other.itemDescription))
            {
                OverwriteManager.PushErrorOverwrite($"{path}-itemDescription", itemDescription.ToString(), other.itemDescription.ToString());
            }
            if (!(lvLimit == other.lvLimit))
            {
                OverwriteManager.PushErrorOverwrite($"{path}-lvLimit", lvLimit.ToString(), other.lvLimit.ToString());
            }
            if (!(starLvLimit == other.starLvLimit))
            {
                OverwriteManager.PushErrorOverwrite($"{path}-starLvLimit", starLvLimit.ToString(), other.starLvLimit.ToString());
            }
            if (!(copyItemType == other.copyItemType))
            {
                OverwriteManager.PushErrorOverwrite($"{path}-copyItemType", copyItemType.ToString(), other.copyItemType.ToString());
            }
            GameDataEx_Verify.VerifyOverwrite(rotation, $"{path}-rotation", other.rotation);
            GameDataEx_Verify.VerifyOverwrite(scale, $"{path}-scale", other.scale);
            GameDataEx_Verify.VerifyOverwrite(offset, $"{path}-offset", other.offset);
            if (starBaseAttrDict == null)
            {
                if(other.starBaseAttrDict != null) global::OverwriteManager.PushErrorOverwrite($"{path}-starBaseAttrDict", "null", "not null");
            }
            else
            {
                GameDataEx_Verify.VerifyOverwrite(starBaseAttrDict, $"{path}-starBaseAttrDict", other.starBaseAttrDict);
            }
            if (starAddAttrDict == null)
            {
                if(other.starAddAttrDict != null) global::OverwriteManager.PushErrorOverwrite($"{path}-starAddAttrDict", "null", "not null");
            }
            else
            {
                GameDataEx_Verify.VerifyOverwrite(starAddAttrDict, $"{path}-starAddAttrDict", other.starAddAttrDict);
            }
            if (starRatioList == null)
            {
                if(other.starRatioList != null) global::OverwriteManager.PushErrorOverwrite($"{path}-starRatioList", "null", "not null");
            }
            else
            {
                GameDataEx_Verify.VerifyOverwrite(starRatioList, $"{path}-starRatioList", other.starRatioList);
            }
            if (!(lvUpLimit == other.lvUpLimit))
            {
                OverwriteManager.PushErrorOverwrite($"{path}-lvUpLimit", lvUpLimit.ToString(), other.lvUpLimit.ToString());
            }
            if (lvUpMaterials == null)
            {
                if(other.lvUpMaterials != null) global::OverwriteManager.PushErrorOverwrite($"{path}-lvUpMaterials", "null", "not null");
            }
            else
            {
                GameDataEx_Verify.VerifyOverwrite(lvUpMaterials, $"{path}-lvUpMaterials", other.lvUpMaterials);
            }
            // Compares the entries by key, and the table rows they hold by equality.
            if (lvUpInfoDic == null)
            {
                if(other.lvUpInfoDic != null) global::OverwriteManager.PushErrorOverwrite($"{path}-lvUpInfoDic", "null", "not null");
            }
            else if (other.lvUpInfoDic == null)
            {
                // This dictionary is set but other's is null; reported with the values swapped
                // from the case above.
                global::OverwriteManager.PushErrorOverwrite($"{path}-lvUpInfoDic", "not null", "null");
            }
            else if (lvUpInfoDic.Count != other.lvUpInfoDic.Count)
            {
                // A count difference is reported alone, and the per-key check is skipped.
                global::OverwriteManager.PushErrorOverwrite($"{path}-lvUpInfoDic-Count", lvUpInfoDic.Count.ToString(), other.lvUpInfoDic.Count.ToString());
            }
            else
            {
                // With equal counts, checking each key of this dictionary against other is enough
                // to catch a key that is present in only one of them.
                foreach (var kv in lvUpInfoDic)
                {
                    Tableload.StrucCTblGateItemLevel otherRow;
                    if (!other.lvUpInfoDic.TryGetValue(kv.Key, out otherRow))
                    {
                        global::OverwriteManager.PushErrorOverwrite($"{path}-lvUpInfoDic-{kv.Key}", "present", "missing");
                    }
                    else if (!object.Equals(kv.Value, otherRow))
                    {
                        global::OverwriteManager.PushErrorOverwrite($"{path}-lvUpInfoDic-{kv.Key}", "value", "different");
                    }
                }
            }
            if (!(partID == other.partID))
            {
                OverwriteManager.PushErrorOverwrite($"{path}-partID", partID.ToString(), other.partID.ToString());
            }
            if (effectList == null)
            {
                if(other.effectList != null) global::OverwriteManager.PushErrorOverwrite($"{path}-effectList", "null", "not null");
            }
            else
            {
                GameDataEx_Verify.VerifyOverwrite(effectList, $"{path}-effectList", other.effectList);
            }
            GameDataEx_Verify.VerifyOverwrite(attackBase, $"{path}-attackBase", other.attackBase);
            if (!(bForbidPvpUse == other.bForbidPvpUse))
            {
                OverwriteManager.PushErrorOverwrite($"{path}-bForbidPvpUse", bForbidPvpUse.ToString(), other.bForbidPvpUse.ToString());
            }
        }

        /// <summary>
        /// Leaves every field at its default, so all collections are null.
        /// </summary>
        public CopyItemDevInfo()
        {

        }

        /// <summary>
        /// Builds the info from one table row. The collections are created empty first so the
        /// parsing steps below can add to them.
        /// </summary>
        public CopyItemDevInfo( Tableload.StrucCTblGateItemDev tbl)
        {
            this.starBaseAttrDict = new Dictionary<AttrID,int>();
            this.starAddAttrDict = new Dictionary<AttrID,int>();
            this.starRatioList = new List<int>();
            this.lvUpMaterials = new List<int>();
            this.lvUpInfoDic = new Dictionary<int, Tableload.StrucCTblGateItemLevel>();
            this.effectList = new List<int>();

            itemID = tbl.m_nCopyItemID;
            description = tbl.m_strDescription;
            itemDescription = tbl.m_strItem_Description;
            lvLimit = tbl.m_nLvLimit;
            starLvLimit = tbl.m_nStarLvLimit;
            copyItemType = tbl.m_nType;
            rotation = ParseVector3(tbl.m_strModelRotation);
            scale = ParseVector3(tbl.m_strModelScale);
            offset = ParseVector3(tbl.m_strModelOffset);
            // Only the exact text "1" forbids PvP use; any other value gives false.
            bForbidPvpUse = tbl.m_strForbidPvpUse == "1";
            parseAttr(tbl.m_strStarBaseAttr,this.starBaseAttrDict);
            parseAttr(tbl.m_strStarAddAttr, this.starAddAttrDict);
            // Every part is kept, empty ones included, and a part that does not parse becomes 0,
            // e.g. "100;120;" gives [100, 120, 0].
            string[] starRatioStrList = tbl.m_strStarParam.Split(new char[]{';'});
            for (int i = 0; i < starRatioStrList.Length; i++)
            {
                int ratio = 0;
                Int32.TryParse(starRatioStrList[i], out ratio);
                this.starRatioList.Add(ratio);
            }
            lvUpLimit = tbl.m_nLvLimit;
            // Same rule as the star ratios: "7;" gives [7, 0].
            string[] strLvMaterialArr = tbl.m_strLvMaterials.Split(new char[] { ';' });
            for (int i = 0; i < strLvMaterialArr.Length; i++)
            {
                int matID = 0;
                Int32.TryParse(strLvMaterialArr[i], out matID);
                this.lvUpMaterials.Add(matID);
            }
            // Replaces the empty dictionary created above with the template's level rows.
            lvUpInfoDic = ParseLvUpTemplateID(tbl.m_nLvTemplate);
            
            partID = tbl.m_nPartID;

            if(!string.IsNullOrEmpty(tbl.m_strSkillEffList))
            {
                string[] arr = tbl.m_strSkillEffList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    // Empty parts, such as after a trailing ';', are dropped; int.Parse throws on
                    // any other bad entry, unlike the TryParse loops above.
                    this.effectList.Add(int.Parse(arr[i]));
                }
            }
            

            if(!string.IsNullOrEmpty(tbl.m_strAttackBase))
            {
                attackBase = new AttrStruct(tbl.m_strAttackBase);
            }

            // Only text with exactly two parts sets decompose, e.g. "5;3" gives nKey 5 and nValue
            // 3. Any other part count leaves the new DoubleIntClass as constructed, and int.Parse
            // throws on a non-numeric part.
            string[] decomArr = tbl.m_strDecompose.Split(new char[] { ';'});
            this.decompose = new DoubleIntClass();
            if(decomArr.Length == 2)
            {
                this.decompose.nKey = int.Parse(decomArr[0]);
                this.decompose.nValue = int.Parse(decomArr[1]);
            }
        }

        /// <summary>
        /// The only way to set lvUpInfo.
        /// </summary>
        public void SetLevelUpInfo(CopyItemLvUpInfo info)
        {
            this.lvUpInfo = info;
        }

        /// <summary>
        /// Fetches every level row for the template id from tablemgr and keys each row by its
        /// level. Two rows with the same level make Dictionary.Add throw.
        /// </summary>
        private Dictionary<int, Tableload.StrucCTblGateItemLevel> ParseLvUpTemplateID(int id)
        {
            List<Tableload.StrucCTblGateItemLevel> lst = tablemgr.Instance.g_oTblGateItemLevel.Get(id);
            Dictionary<int, Tableload.StrucCTblGateItemLevel> dic = new Dictionary<int, Tableload.StrucCTblGateItemLevel>(lst.Count);
            foreach (var item in lst)
            {
                dic.Add(item.m_nLevel, item);
            }
            return dic;
        }
        /// <summary>
        /// Expects "x;y;z", for example "0;90;0". Any other part count gives zero. float.Parse uses
        /// the invariant culture.
        /// </summary>
        private LVector3 ParseVector3(string str)
        {
            string[] valStr = str.Split(new char[] { ';' });
            if (valStr.Length == 3)
            {
              return new LVector3(float.Parse(valStr[0], CultureInfo.InvariantCulture), float.Parse(valStr[1], CultureInfo.InvariantCulture), float.Parse(valStr[2], CultureInfo.InvariantCulture));
            }
            return LVector3.zero;
        }
        /// <summary>
        /// 获取当前人偶的百分比属性
        /// </summary>
        /// <param name="starLv"></param>
        /// <returns></returns>
        public float GetStarRatio(int starLv)
        {
            // With starRatioList [100, 120, 150], star level 1 gives 1.2, and any level from 3 up
            // gives 1.0.
            if (starLv >= starRatioList.Count)
            {
                return 1.0f;
            }
            else
            {
                return starRatioList[starLv] / 100.0f;
            }
        }
        /// <summary>
        /// Reads '|'-separated "id;value" pairs. The value is parsed as a float with the invariant
        /// culture and truncated toward zero, so "3;12.7|5;40" adds AttrID 3 with 12 and AttrID 5
        /// with 40. Pairs with fewer than two parts, such as the single empty part of an empty
        /// string, are skipped, and extra parts are ignored.
        /// </summary>
        private void parseAttr(string str ,Dictionary<AttrID,int> dict)
        {
            string[] attrPairArr = str.Split(new char[] { '|' });
            for (int i = 0; i < attrPairArr.Length; i++)
            {
                string[] kvArr = attrPairArr[i].Split(new char[] { ';' });
                if (kvArr.Length < 2)
                {
                    continue;
                }
                int attrEventType = int.Parse(kvArr[0]);
                int value = (int)float.Parse(kvArr[1], CultureInfo.InvariantCulture);
                // A repeated id throws, because Dictionary.Add rejects duplicate keys.
                dict.Add((AttrID)attrEventType,value);
            }

        }

        
    }
}
