/*
 * Holds one buddy template row and copies it to and from a binary stream. Serialize writes the
 * base class's fields first, then every field of this class in a fixed order. Deserialize reads
 * them back in exactly that order, so the two methods must change together: adding, dropping or
 * moving one field on only one side shifts every later read. Lists and dictionaries carry a
 * leading int count, with -1 standing for null. Lists of class objects also put a bool presence
 * flag before each element, and Deserialize calls Deserialize_End once the last field is read.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;

namespace GameData
{
public class BuddyJH : DataStructure
{//class_data_template_1v1v_模板
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int templateid;//对应表格变量:(*int)TmplateID
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int displayid;//对应表格变量:(*int)DisplayID
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string strName;//对应表格变量:(*string)Name
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string strBuddyZi;//对应表格变量:(*string)BuddyZi
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string strBuddyDesc;//对应表格变量:(*string)BuddyDesc
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public List<string> strTagDescList;//对应表格变量:(List*string)TagDesc
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string strIcon;//对应表格变量:(*string)Icon
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string strHalfIcon;//对应表格变量:(*string)HalfIcon
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string strAtalas;//对应表格变量:(*string)AtalasName
    /// <summary>
    /// Elements may be null; both stream methods keep a null element in its position by writing and
    /// reading a per-element flag.
    /// </summary>
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public List<JiHuoCondition> list_jhConditon; //对应表格变量:(Class)ConditionType|ConditionID|BeginTime|EndTime|ClosedDays|PreLimitIDs
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public List<int> nJumpToList;//对应表格变量:(List*int)JumpTo
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int nItemId;//对应表格变量:(*int)InitItemID
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int nCount;//对应表格变量:(*int)InitItemCount
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int nStar;//对应表格变量:(*int)InitStar
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int nCardId;//对应表格变量:(*int)DestinyStar
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int nSortID;//对应表格变量:(*int)SortID
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int nbuddyFrag;//对应表格变量:(*int)BuddyFrag
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int nbuddyGrade;
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int nSex;//对应表格变量:(*int)Sex
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public Dictionary<int, int> magicItemDamageRatioDict = new Dictionary<int, int>();//对应表格变量:(Dict)MagicItemDamageRatio|MagicBodyDamageRatio
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string strCardQualitySpr;//对应表格变量:(*string)CardQualitySpr
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string strHeadQualitySpr;//对应表格变量:(*string)HeadQualitySpr
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string strGradeSpriteName;//对应表格变量:(*string)gradeSpriteName
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string strGradeAtlasName;//对应表格变量:(*string)gradeAtalasName
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string strUguiGradeSpriteName;//对应表格变量:(*string)uguiGradeSpriteName

    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public List<DoubleIntClass> baseAttrList;//对应表格变量:(Class)BaseAttrAttrIDAndAttrValue
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public List<DoubleIntClass> addAttrList;//对应表格变量:(Class)AddAttrAttrIDAndAttrValue
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public List<int> talenIDList;//对应表格变量:(List*int)TalenID
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public List<int> talentIDNewList;//对应表格变量:(List*int)TalenNewID//FindBuddyTalenTpl
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public List<string> passiveIDs;//对应表格变量:(List*string)PassiveIDs//被动技能id合集
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int campID;//对应表格变量:(*int)campID
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string strEnemyBreakHalfIcon = "";//对应表格变量:(*string)EnemyBreakHalfIcon
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string strEnemyBreakAtalas = "";//对应表格变量:(*string)EnemyBreakAtalas
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public EntityGrade grade = EntityGrade.None;//对应表格变量:(Enum)Grade //1小怪//2小boss//3boss//4大boss
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int uiSceneId = 0;//对应表格变量:(*int)UISceneId
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string buddyBrief;//对应表格变量:(*string)BuddyBrief
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public string shieldBreaker;//对应表格变量:(*string)ShieldBreaker
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public List<int> skillShowList;//对应表格变量:(List*int)SkillShowList
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public List<int> skillNeedShow;//对应表格变量:(List*int)SkillNeedShow

    /// <summary>
    /// Ints and the count markers are 4 bytes each through BinaryWriter, bool flags are one byte,
    /// and strings go through DataUtil.Write; the field order here is the layout Deserialize
    /// expects.
    /// </summary>
    public override void Serialize(System.IO.BinaryWriter bw)
    {
        // Base class data must come first, because Deserialize calls base.Deserialize before
        // reading anything of this class.
        base.Serialize(bw);
        bw.Write(templateid);
        bw.Write(displayid);
        DataUtil.Write(bw, strName);
        DataUtil.Write(bw, strBuddyZi);
        DataUtil.Write(bw, strBuddyDesc);
        // A null list writes only the count -1, while an empty list writes 0, so the reader can
        // tell them apart. For example, null writes -1 alone, and ["a", "b"] writes 2 followed by
        // the two strings.
        if (strTagDescList != null)
        {
            bw.Write(strTagDescList.Count);
            for (int strTagDescListIdx = 0; strTagDescListIdx < strTagDescList.Count; strTagDescListIdx++)
            {


                DataUtil.Write(bw, strTagDescList[strTagDescListIdx]);
            }

        }
        else
        {
            bw.Write(-1);
        }
        DataUtil.Write(bw, strIcon);
        DataUtil.Write(bw, strHalfIcon);
        DataUtil.Write(bw, strAtalas);
        // Each element gets a bool flag before its data. For [x, null] the stream holds 2, true,
        // x's own bytes, false.
        if (list_jhConditon != null)
        {
            bw.Write(list_jhConditon.Count);
            for (int list_jhConditonIdx = 0; list_jhConditonIdx < list_jhConditon.Count; list_jhConditonIdx++)
            {
                if (list_jhConditon[list_jhConditonIdx] != null)
                {
                    bw.Write(true);
                    list_jhConditon[list_jhConditonIdx].Serialize(bw);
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
        // Int lists need no per-element flag because an int cannot be null; the values follow the
        // count directly.
        if (nJumpToList != null)
        {
            bw.Write(nJumpToList.Count);
            for (int nJumpToListIdx = 0; nJumpToListIdx < nJumpToList.Count; nJumpToListIdx++)
            {


                bw.Write(nJumpToList[nJumpToListIdx]);
            }

        }
        else
        {
            bw.Write(-1);
        }
        // These eight ints have no markers and are written back to back, so their order must match
        // the eight reads in Deserialize.
        bw.Write(nItemId);
        bw.Write(nCount);
        bw.Write(nStar);
        bw.Write(nCardId);
        bw.Write(nSortID);
        bw.Write(nbuddyFrag);
        bw.Write(nbuddyGrade);
        bw.Write(nSex);
        DataUtil.Write(bw, strCardQualitySpr);
        DataUtil.Write(bw, strHeadQualitySpr);
        DataUtil.Write(bw, strGradeSpriteName);
        DataUtil.Write(bw, strGradeAtlasName);
        DataUtil.Write(bw, strUguiGradeSpriteName);
        // Pairs are written as key then value in the dictionary's enumeration order; {5: 10}
        // becomes 1, 5, 10.
        if (magicItemDamageRatioDict != null)
        {
            bw.Write(magicItemDamageRatioDict.Count); //dict
            foreach (var kv in magicItemDamageRatioDict)
            {
                bw.Write(kv.Key);
                bw.Write(kv.Value);

            }

        }
        else
        {
            bw.Write(-1);
        }
        // Same count-then-flagged-element layout as list_jhConditon, with each present element
        // writing its own data through DoubleIntClass.Serialize.
        if (baseAttrList != null)
        {
            bw.Write(baseAttrList.Count);
            for (int baseAttrListIdx = 0; baseAttrListIdx < baseAttrList.Count; baseAttrListIdx++)
            {
                if (baseAttrList[baseAttrListIdx] != null)
                {
                    bw.Write(true);
                    baseAttrList[baseAttrListIdx].Serialize(bw);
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
        if (addAttrList != null)
        {
            bw.Write(addAttrList.Count);
            for (int addAttrListIdx = 0; addAttrListIdx < addAttrList.Count; addAttrListIdx++)
            {
                if (addAttrList[addAttrListIdx] != null)
                {
                    bw.Write(true);
                    addAttrList[addAttrListIdx].Serialize(bw);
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
        // The two talent lists, and later the two skill lists, use the plain count-then-ints
        // layout with -1 for null.
        if (talenIDList != null)
        {
            bw.Write(talenIDList.Count);
            for (int talenIDListIdx = 0; talenIDListIdx < talenIDList.Count; talenIDListIdx++)
            {


                bw.Write(talenIDList[talenIDListIdx]);
            }

        }
        else
        {
            bw.Write(-1);
        }
        if (talentIDNewList != null)
        {
            bw.Write(talentIDNewList.Count);
            for (int talentIDNewListIdx = 0; talentIDNewListIdx < talentIDNewList.Count; talentIDNewListIdx++)
            {


                bw.Write(talentIDNewList[talentIDNewListIdx]);
            }

        }
        else
        {
            bw.Write(-1);
        }
        // Strings follow the count through DataUtil.Write, one per element, with no presence flag.
        if (passiveIDs != null)
        {
            bw.Write(passiveIDs.Count);
            for (int passiveIDsIdx = 0; passiveIDsIdx < passiveIDs.Count; passiveIDsIdx++)
            {


                DataUtil.Write(bw, passiveIDs[passiveIDsIdx]);
            }

        }
        else
        {
            bw.Write(-1);
        }
        bw.Write(campID);
        DataUtil.Write(bw, strEnemyBreakHalfIcon);
        DataUtil.Write(bw, strEnemyBreakAtalas);
        // The enum is stored as its underlying int value.
        bw.Write((int)this.grade);
        bw.Write(uiSceneId);
        DataUtil.Write(bw, buddyBrief);
        DataUtil.Write(bw, shieldBreaker);
        if (skillShowList != null)
        {
            bw.Write(skillShowList.Count);
            for (int skillShowListIdx = 0; skillShowListIdx < skillShowList.Count; skillShowListIdx++)
            {


                bw.Write(skillShowList[skillShowListIdx]);
            }

        }
        else
        {
            bw.Write(-1);
        }
        if (skillNeedShow != null)
        {
            bw.Write(skillNeedShow.Count);
            for (int skillNeedShowIdx = 0; skillNeedShowIdx < skillNeedShow.Count; skillNeedShowIdx++)
            {


                bw.Write(skillNeedShow[skillNeedShowIdx]);
            }

        }
        else
        {
            bw.Write(-1);
        }


    }
    /// <summary>
    /// Reads fields in the exact order Serialize wrote them; a mismatch in any one read misaligns
    /// every value after it.
    /// </summary>
    public override void Deserialize(System.IO.BinaryReader br)
    {
        // Consumes the base class's fields first, matching base.Serialize at the start of the
        // write.
        base.Deserialize(br);
        templateid = br.ReadInt32();
        displayid = br.ReadInt32();
        strName = DataUtil.ReadString(br);
        strBuddyZi = DataUtil.ReadString(br);
        strBuddyDesc = DataUtil.ReadString(br);
        // When the count is -1 the field keeps whatever it held before the call rather than being
        // set to null, so on a fresh instance the list stays null. Any other count builds a new
        // list; a negative count other than -1 gives an empty list because the loop body never
        // runs.
        int strTagDescListCnt = br.ReadInt32();
        if (strTagDescListCnt != -1)
        {
            strTagDescList = new List<string>();
            for (int i = 0; i < strTagDescListCnt; i++)
            {
                string __array_strTagDescList__;
                __array_strTagDescList__ = DataUtil.ReadString(br);

                strTagDescList.Add(__array_strTagDescList__);
            }

        }
        strIcon = DataUtil.ReadString(br);
        strHalfIcon = DataUtil.ReadString(br);
        strAtalas = DataUtil.ReadString(br);
        int list_jhConditonCnt = br.ReadInt32();
        if (list_jhConditonCnt != -1)
        {
            list_jhConditon = new List<JiHuoCondition>();
            for (int i = 0; i < list_jhConditonCnt; i++)
            {
                JiHuoCondition __array_list_jhConditon__ = null;
                // A false flag adds a null element, so positions in the list match what was
                // written.
                if (br.ReadBoolean())
                {
                    __array_list_jhConditon__ = new JiHuoCondition();
                    __array_list_jhConditon__.Deserialize(br);
                }

                list_jhConditon.Add(__array_list_jhConditon__);
            }

        }

        int nJumpToListCnt = br.ReadInt32();
        if (nJumpToListCnt != -1)
        {
            nJumpToList = new List<int>();
            for (int i = 0; i < nJumpToListCnt; i++)
            {
                int __array_nJumpToList__;
                __array_nJumpToList__ = br.ReadInt32();

                nJumpToList.Add(__array_nJumpToList__);
            }

        }
        nItemId = br.ReadInt32();
        nCount = br.ReadInt32();
        nStar = br.ReadInt32();
        nCardId = br.ReadInt32();
        nSortID = br.ReadInt32();
        nbuddyFrag = br.ReadInt32();
        nbuddyGrade = br.ReadInt32();
        nSex = br.ReadInt32();
        strCardQualitySpr = DataUtil.ReadString(br);
        strHeadQualitySpr = DataUtil.ReadString(br);
        strGradeSpriteName = DataUtil.ReadString(br);
        strGradeAtlasName = DataUtil.ReadString(br);
        strUguiGradeSpriteName = DataUtil.ReadString(br);
        // A -1 count leaves the field as it was, which on a fresh instance is the initializer's
        // empty dictionary.
        int magicItemDamageRatioDictCount = br.ReadInt32();
        if (magicItemDamageRatioDictCount != -1)
        {
            // The count also serves as the initial capacity, so a negative count other than -1
            // makes the constructor throw ArgumentOutOfRangeException. Dictionary.Add throws on a
            // repeated key, which does not happen for data Serialize wrote from a dictionary.
            magicItemDamageRatioDict = new Dictionary<int, int>(magicItemDamageRatioDictCount);
            int __key_magicItemDamageRatioDict__;
            int __value_magicItemDamageRatioDict__;
            for (int i = 0; i < magicItemDamageRatioDictCount; i++)
            {
                __key_magicItemDamageRatioDict__ = br.ReadInt32();
                __value_magicItemDamageRatioDict__ = br.ReadInt32();
                magicItemDamageRatioDict.Add(__key_magicItemDamageRatioDict__, __value_magicItemDamageRatioDict__);
            }

        }
        // Mirrors the list_jhConditon read, filling each present element through
        // DoubleIntClass.Deserialize.
        int baseAttrListCnt = br.ReadInt32();
        if (baseAttrListCnt != -1)
        {
            baseAttrList = new List<DoubleIntClass>();
            for (int i = 0; i < baseAttrListCnt; i++)
            {
                DoubleIntClass __array_baseAttrList__ = null;
                if (br.ReadBoolean())
                {
                    __array_baseAttrList__ = new DoubleIntClass();
                    __array_baseAttrList__.Deserialize(br);
                }

                baseAttrList.Add(__array_baseAttrList__);
            }

        }
        int addAttrListCnt = br.ReadInt32();
        if (addAttrListCnt != -1)
        {
            addAttrList = new List<DoubleIntClass>();
            for (int i = 0; i < addAttrListCnt; i++)
            {
                DoubleIntClass __array_addAttrList__ = null;
                if (br.ReadBoolean())
                {
                    __array_addAttrList__ = new DoubleIntClass();
                    __array_addAttrList__.Deserialize(br);
                }

                addAttrList.Add(__array_addAttrList__);
            }

        }
        int talenIDListCnt = br.ReadInt32();
        if (talenIDListCnt != -1)
        {
            talenIDList = new List<int>();
            for (int i = 0; i < talenIDListCnt; i++)
            {
                int __array_talenIDList__;
                __array_talenIDList__ = br.ReadInt32();

                talenIDList.Add(__array_talenIDList__);
            }

        }
        int talentIDNewListCnt = br.ReadInt32();
        if (talentIDNewListCnt != -1)
        {
            talentIDNewList = new List<int>();
            for (int i = 0; i < talentIDNewListCnt; i++)
            {
                int __array_talentIDNewList__;
                __array_talentIDNewList__ = br.ReadInt32();

                talentIDNewList.Add(__array_talentIDNewList__);
            }

        }
        // Unlike the other lists, this count is not compared with -1. passiveIDs is always
        // replaced with a new list, and a count of -1 or 0 both leave it empty, so a null written
        // by Serialize comes back as an empty list.
        int passiveIDsCnt = br.ReadInt32();
        passiveIDs = new List<string>();
        for (int i = 0; i < passiveIDsCnt; i++)
        {
            string __array_passiveIDs__;
            __array_passiveIDs__ = DataUtil.ReadString(br);

            passiveIDs.Add(__array_passiveIDs__);
        }

        campID = br.ReadInt32();
        strEnemyBreakHalfIcon = DataUtil.ReadString(br);
        strEnemyBreakAtalas = DataUtil.ReadString(br);
        // Casts the stored int straight back to EntityGrade without checking that it names a
        // defined member.
        grade = (EntityGrade)br.ReadInt32();
        uiSceneId = br.ReadInt32();
        buddyBrief = DataUtil.ReadString(br);
        shieldBreaker = DataUtil.ReadString(br);
        // The two skill lists are the last fields in the stream, read with the same -1 check as
        // the talent lists.
        int skillShowListCnt = br.ReadInt32();
        if (skillShowListCnt != -1)
        {
            skillShowList = new List<int>();
            for (int i = 0; i < skillShowListCnt; i++)
            {
                int __array_skillShowList__;
                __array_skillShowList__ = br.ReadInt32();

                skillShowList.Add(__array_skillShowList__);
            }

        }
        int skillNeedShowCnt = br.ReadInt32();
        if (skillNeedShowCnt != -1)
        {
            skillNeedShow = new List<int>();
            for (int i = 0; i < skillNeedShowCnt; i++)
            {
                int __array_skillNeedShow__;
                __array_skillNeedShow__ = br.ReadInt32();

                skillNeedShow.Add(__array_skillNeedShow__);
            }

        }


        // Called only after every field of this class has been read.
        Deserialize_End();
    }
}
}
