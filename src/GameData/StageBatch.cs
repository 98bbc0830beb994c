/*
 * Holds one stage batch of placed entities and writes it to or reads it from a binary stream.
 * Entries are keyed by integer, and each entry is tagged with its runtime type name so subclasses
 * of ObjInfo come back as the same class. Serialize and Deserialize must keep the same order: base
 * data, bNeedKill, nIndex, the formation parameters, then the entity dictionary. PreLoad walks the
 * same dictionary after loading and asks each entry's entity template to preload itself.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    [Serializable]
    // 关卡刷怪布兵数据
    public class StageBatch : DataStructure
    {
        [PartialSection("Serialize")]
        public BatTriParam paramBat;
        [PartialSection("Serialize")]
        public Dictionary<int, ObjInfo> dictEntityInfo;


        /// <summary>
        /// Null fields are marked in the stream: paramBat is preceded by a presence flag, the
        /// dictionary by its count or -1 when null, and each value by a presence flag followed by
        /// its type's full name.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(bNeedKill);
            bw.Write(nIndex);
            if (paramBat != null)
            {
                bw.Write(true);
                paramBat.Serialize(bw);
            }
            else
                bw.Write(false);

            if (dictEntityInfo != null)
            {
                bw.Write(dictEntityInfo.Count);
                foreach (var vv in dictEntityInfo)
                {
                    bw.Write(vv.Key);
                    if (vv.Value != null)
                    {
                        bw.Write(true);
                        DataUtil.Write(bw, vv.Value.GetType().FullName);
                        vv.Value.Serialize(bw);
                    }
                    else
                        bw.Write(false);
                }
            }
            else
                bw.Write(-1);
        }

        /// <summary>
        /// On a freshly constructed instance, a false paramBat flag or a -1 count leaves the
        /// constructor's default BatTriParam and empty dictionary in place, so null fields written
        /// by Serialize come back as defaults rather than null.
        /// </summary>
        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            bNeedKill = br.ReadBoolean();
            nIndex = br.ReadInt32();
            // 阵法
            if (br.ReadBoolean())
            {
                paramBat = new BatTriParam();
                paramBat.Deserialize(br);
            }

            int nCount = br.ReadInt32();
            if (nCount != -1)
            {
                dictEntityInfo = new Dictionary<int, ObjInfo>(nCount);
                for (int i = 0; i < nCount; i++)
                {
                    int key = br.ReadInt32();
                    ObjInfo value = null;
                    if (br.ReadBoolean())
                    {
                        string fullName = DataUtil.ReadString(br);
                        // Type.GetType given a bare full name finds only types in the calling
                        // assembly or the core library, so an entry class elsewhere resolves to
                        // null and reaches the exception below.
                        Type type = Type.GetType(fullName);
                        // The entry's bytes carry no length, so a stored type name that no longer
                        // resolves cannot be skipped.
                        if (type != null)
                        {
                            value = Activator.CreateInstance(type) as ObjInfo;
                            value.Deserialize(br);
                        }
                        else
                        {
                            throw new System.IO.InvalidDataException("Unknown object type: " + fullName);
                        }
                    }
                    // Add throws on a repeated key, so a stream holding the same key twice fails
                    // here; entries written as null are kept as null values.
                    dictEntityInfo.Add(key, value);
                }
            }
            this.Deserialize_End();
        }

        /// <summary>
        /// A new batch needs its monsters killed and starts with a non-null formation and an empty
        /// entity map.
        /// </summary>
        public StageBatch()
        {
            bNeedKill = true;
            paramBat = new BatTriParam();
            dictEntityInfo = new Dictionary<int, ObjInfo>(0);
        }


        /// <summary>
        /// Looks up each entry's template by nTemplateID; a missing template is logged and skipped
        /// so the remaining entries still preload, and a found one preloads with the entry's
        /// colorSeq.
        /// </summary>
        public void PreLoad(IPreLoad load, eUseEnvir envir, MatchType matchType)
        {
            EntityTempData entityTempData = DataLayer.Instance.entityTempData;
            foreach (var item in dictEntityInfo)
            {
                EntityTplData tempNew = entityTempData.GetEntityTempByID(item.Value.nTemplateID);
                if (tempNew == null)
                {
                    LSLog.LogError("摆怪表中配置了不存在的模板ID:" + item.Value.nTemplateID);
                    continue;
                }
                entityTempData.GetEntityTempByID(item.Value.nTemplateID).PreLoad(load, envir, matchType, false, false, item.Value.colorSeq);
            }
        }

        #region member variables

        /// <summary>
        /// 关卡刷兵是否需要杀光兵才进行
        /// </summary>
        [PartialSection("Serialize")]
        public bool bNeedKill = true;

        [PartialSection("Serialize")]
        public int nIndex = 0;

        #endregion
    }
}
