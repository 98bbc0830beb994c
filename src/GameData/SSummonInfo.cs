/*
 * Describes a summoned unit and round-trips it through a binary stream on top of the CommanderUnit
 * data. Serialize and Deserialize share one fixed field order that differs from the declaration
 * order, because summonWeight comes after nSummonTemplateID, so any change must be made to both
 * methods together. The two BornParam lists are polymorphic: each entry carries a presence flag
 * and its runtime type name, and reading recreates the object by reflection before the object
 * reads its own fields. The constructor starts both lists empty rather than null.
 */
using System.IO;
using System.Collections.Generic;
using System;
using static GameData.XplCommon;


namespace GameData
{

    public class SSummonInfo : CommanderUnit
    {
        #region Serialize

        /// <summary>
        /// Written sixth, after nSummonTemplateID, not first as declared here.
        /// </summary>
        [PartialSection("Serialize")]
        public int summonWeight = 0;
        [PartialSection("Serialize")]
        public int nSummonAttrExtendRatio;
        [PartialSection("Serialize")]
        public int nSummonMaxTime;
        [PartialSection("Serialize")]
        public int nSummonMaxCount;
        [PartialSection("Serialize")]
        public string strMonsterName;
        [PartialSection("Serialize")]
        public int nSummonTemplateID;
        [PartialSection("Serialize")]
        public string strEffectID;
        [PartialSection("Serialize")]
        public int bornPosType;
        [PartialSection("Serialize")]
        public bool bornOutBound = false;
        [PartialSection("Serialize")]
        public LSVector vecBornPos;//出生位置
        /// <summary>
        /// Both random-position bounds default to -1 and are written as plain ints. Nothing in this
        /// class checks that min is at most max.
        /// </summary>
        [PartialSection("Serialize")]
        public int minRandBornPos = -1;
        [PartialSection("Serialize")]
        public int maxRandBornPos = -1;
        [PartialSection("Serialize")]
        public List<BornParam> listbornParam;    //出生参数
        [PartialSection("Serialize")]
        public List<BornParam> listleaveParam;   //离开参数
        [PartialSection("Serialize")]
        public bool bMonsterFollowMaster;//monster是否跟随master
        [PartialSection("Serialize")]
        public bool bMonsterFollowMasterFace;//monster是否跟随master朝向
        [PartialSection("Serialize")]
        public bool bIsNeedKill; //主人死亡时召唤物是否杀死
        [PartialSection("Serialize")]
        public string strDeadEventType; //召唤物死亡产生的事件类型
        [PartialSection("Serialize")]
        public int nRemoveBuffID; //召唤物死亡移除的buffid
        [PartialSection("Serialize")]
        public int colorSeq;


        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(nSummonAttrExtendRatio);
            bw.Write(nSummonMaxTime);
            bw.Write(nSummonMaxCount);
            DataUtil.Write(bw, strMonsterName);
            bw.Write(nSummonTemplateID);
            bw.Write(summonWeight);
            DataUtil.Write(bw, strEffectID);
            bw.Write(bornPosType);
            bw.Write(bornOutBound);
            DataUtil.Write(bw, vecBornPos);
            bw.Write(minRandBornPos);
            bw.Write(maxRandBornPos);
            // List layout: a count, or -1 for a null list, then a bool flag for each entry. True
            // is followed by the type's full name and the entry's own bytes, and false by nothing.
            // Example: [a, null] gives 2, true, a's type name, a's data, false.
            if (listbornParam != null)
            {
                bw.Write(listbornParam.Count);
                for (int i = 0; i < listbornParam.Count; ++i)
                {
                    BornParam obj = listbornParam[i];
                    if (obj != null)
                    {
                        bw.Write(true);
                        // The runtime type name is stored rather than BornParam, so that a
                        // subclass can be rebuilt when the list is read.
                        DataUtil.Write(bw, obj.GetType().FullName);
                        listbornParam[i].Serialize(bw);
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
            // Same layout as listbornParam, written immediately after it.
            if (listleaveParam != null)
            {
                bw.Write(listleaveParam.Count);
                for (int i = 0; i < listleaveParam.Count; ++i)
                {
                    BornParam obj = listleaveParam[i];
                    if (obj != null)
                    {
                        bw.Write(true);
                        DataUtil.Write(bw, obj.GetType().FullName);
                        listleaveParam[i].Serialize(bw);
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
            bw.Write(bMonsterFollowMaster);
            bw.Write(bMonsterFollowMasterFace);
            bw.Write(bIsNeedKill);
            DataUtil.Write(bw, strDeadEventType);
            bw.Write(nRemoveBuffID);
            bw.Write(colorSeq);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            nSummonAttrExtendRatio = br.ReadInt32();
            nSummonMaxTime = br.ReadInt32();
            nSummonMaxCount = br.ReadInt32();
            strMonsterName = DataUtil.ReadString(br);
            nSummonTemplateID = br.ReadInt32();
            summonWeight = br.ReadInt32();
            strEffectID = DataUtil.ReadString(br);
            bornPosType = br.ReadInt32();
            bornOutBound = br.ReadBoolean();
            vecBornPos = DataUtil.ReadLSVector(br);
            minRandBornPos = br.ReadInt32();
            maxRandBornPos = br.ReadInt32();
            // A -1 count leaves the list as it was, which on a fresh instance is the empty list
            // from the constructor. A null list that was written out therefore reads back as
            // empty, not null.
            int nbornParamCount = br.ReadInt32();
            if (nbornParamCount != -1)
            {
                listbornParam = new List<BornParam>();
                for (int i = 0; i < nbornParamCount; ++i)
                {
                    // A false flag keeps null here, and that null is still added so entry
                    // positions match the written list.
                    BornParam obj = null;
                    if (br.ReadBoolean())
                    {
                        string typeName = DataUtil.ReadString(br);
                        // Type.GetType with a name that carries no assembly looks only in the
                        // calling assembly and the core library, so BornParam subclasses must be
                        // findable that way to load.
                        Type t = Type.GetType(typeName);
                        // The entry's own bytes carry no length, so a type that does not resolve
                        // cannot be skipped.
                        if (t != null)
                        {
                            // The new object reads its own bytes next. Its Deserialize must
                            // consume exactly what its Serialize wrote, or every later field is
                            // misread.
                            obj = Activator.CreateInstance(t) as BornParam;
                            obj.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown born param type: " + typeName);
                        }
                    }
                    listbornParam.Add(obj);
                }
            }
            // Read the same way as the born list, and an unresolved type name here also throws
            // InvalidDataException and ends the whole read.
            int nleaveParamCount = br.ReadInt32();
            if (nleaveParamCount != -1)
            {
                listleaveParam = new List<BornParam>();
                for (int i = 0; i < nleaveParamCount; ++i)
                {
                    BornParam obj = null;
                    if (br.ReadBoolean())
                    {
                        string typeName = DataUtil.ReadString(br);
                        Type t = Type.GetType(typeName);
                        if (t != null)
                        {
                            obj = Activator.CreateInstance(t) as BornParam;
                            obj.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown born param type: " + typeName);
                        }
                    }
                    listleaveParam.Add(obj);
                }
            }
            bMonsterFollowMaster = br.ReadBoolean();
            bMonsterFollowMasterFace = br.ReadBoolean();
            bIsNeedKill = br.ReadBoolean();
            strDeadEventType = DataUtil.ReadString(br);
            nRemoveBuffID = br.ReadInt32();
            colorSeq = br.ReadInt32();
            Deserialize_End();
        }


        #endregion

        /// <summary>
        /// Both lists start empty so callers can add entries without a null check. Deserialize
        /// replaces them only when the stream holds a count other than -1.
        /// </summary>
        public SSummonInfo()
        {
            listbornParam = new List<BornParam>();
            listleaveParam = new List<BornParam>();
        }
    }
}
