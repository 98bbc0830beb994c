/*
 * Holds named position entries and moves them through the binary data format. NamePositionDict
 * maps a position name to a NamePositionInfo. It adds only names it doesn't yet hold, looks
 * entries up by name and forwards PreLoad to every entry. NamePositionInfo carries placement,
 * facing, scale, wait points, an optional polymorphic BornParam, name colors and asset names. Its
 * Serialize and Deserialize keep one fixed field order, and its PreLoad passes each asset name to
 * the preload collector.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace GameData
{
    public class NamePositionDict : DataStructure
    {
        [PartialSection("Serialize")]
        public Dictionary<string, NamePositionInfo> m_dictNamePosList;
        /// <summary>
        /// Writes the entry count, or -1 when the dictionary is null, then for each entry the key
        /// string and a presence flag before the value. Example: two entries whose second value is
        /// null give 2, key1, true, payload, key2, false.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            if (m_dictNamePosList != null)
            {
                bw.Write(m_dictNamePosList.Count);
                foreach (var item in m_dictNamePosList)
                {
                    DataUtil.Write(bw, item.Key);
                    if (item.Value != null)
                    {
                        bw.Write(true);
                        item.Value.Serialize(bw);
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
        /// A count of -1 assigns nothing, so the dictionary keeps the empty instance from the
        /// constructor. Keys go in through Add, so a repeated key in the stream throws
        /// ArgumentException; a false flag stores a null value.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            int count = br.ReadInt32();
            if (count != -1)
            {
                // Pre-sizes the dictionary to the stored count.
                m_dictNamePosList = new Dictionary<string, NamePositionInfo>(count);
                for (int i = 0; i < count; ++i)
                {
                    string key = DataUtil.ReadString(br);
                    NamePositionInfo info = null;
                    if (br.ReadBoolean())
                    {
                        info = new NamePositionInfo();
                        info.Deserialize(br);
                    }
                    m_dictNamePosList.Add(key, info);
                }
            }
            Deserialize_End();
        }


        public NamePositionDict()
        {
            m_dictNamePosList = new Dictionary<string, NamePositionInfo>();
        }

        /// <summary>
        /// The first info added for a name wins, and later ones with the same strPositionName are
        /// ignored without notice. A null strPositionName makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public void AddNamePosition(NamePositionInfo info)
        {
            if (!m_dictNamePosList.ContainsKey(info.strPositionName))
            {
                m_dictNamePosList.Add(info.strPositionName, info);
            }
        }

        public void ClearNamePosition()
        {
            m_dictNamePosList.Clear();
        }

        /// <summary>
        /// Returns null for an unknown name, because TryGetValue sets the out value to its default
        /// when the key is absent.
        /// </summary>
        public NamePositionInfo GetNamePositionInfo(string strPositionName)
        {
            NamePositionInfo info = null;
            m_dictNamePosList.TryGetValue(strPositionName, out info);
            return info;
        }
        /// <summary>
        /// Forwards the same collector and environment to each stored entry in the dictionary's
        /// enumeration order.
        /// </summary>
        public void PreLoad(IPreLoad preload, eUseEnvir envir)
        {
            if (m_dictNamePosList != null)
            {
                foreach (var item in m_dictNamePosList)
                {
                    item.Value.PreLoad(preload, envir);
                }
            }
        }
    }

    /// <summary>
    /// One named position record: position, facing, jump speed, scale, two wait points, optional
    /// BornParam, and name colors and asset names split into local, ally, enemy and watched
    /// variants.
    /// </summary>
    public class NamePositionInfo : DataStructure
    {
        [PartialSection("Serialize")]
        public string strPositionName;
        [PartialSection("Serialize")]
        public bool bFaceRight = true;
        [PartialSection("Serialize")]
        public LSVector vecPos = LSVector.Zero;
        [PartialSection("Serialize")]
        public LSVector poseJumpSpeed = LSVector.Zero;
        [PartialSection("Serialize")]
        public LSVector vecScale = LSVector.One;
        /// <summary>
        /// Declared as the BornParam base type; the stored value may be any subclass, and the
        /// stream records its full type name.
        /// </summary>
        [PartialSection("Serialize")]
        public BornParam param;
        [PartialSection("Serialize")]
        public LSVector vecWaitPos1;
        [PartialSection("Serialize")]
        public LSVector vecWaitPos2;
        [PartialSection("Serialize")]
        public LColor localNameColor;
        [PartialSection("Serialize")]
        public LColor allyNameColor;
        [PartialSection("Serialize")]
        public LColor enemyNameColor;
        [PartialSection("Serialize")]
        public LColor watchedNameColor;

        [PartialSection("Serialize")]
        public string strFootHaloAss = null;
        [PartialSection("Serialize")]
        public string strBloodSpr = null;
        [PartialSection("Serialize")]
        public string localFootHalo = null;
        [PartialSection("Serialize")]
        public string allyFootHalo = null;
        [PartialSection("Serialize")]
        public string enemyFootHalo = null;
        [PartialSection("Serialize")]
        public string localBloodSpr = null;
        [PartialSection("Serialize")]
        public string allyBloodSpr = null;
        [PartialSection("Serialize")]
        public string enemyBloodSpr = null;
        /// <summary>
        /// This field order is the wire format. The colors are written last, after all asset
        /// strings, although they are declared earlier. Deserialize must read in this exact
        /// sequence, or every later field shifts.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, strPositionName);
            bw.Write(bFaceRight);
            DataUtil.Write(bw, vecPos);
            DataUtil.Write(bw, poseJumpSpeed);
            DataUtil.Write(bw, vecScale);

            // Because param is polymorphic, the concrete type's full name is written before its
            // payload so Deserialize can recreate the same subclass.
            if (param != null)
            {
                bw.Write(true);
                DataUtil.Write(bw, param.GetType().FullName);
                param.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            DataUtil.Write(bw, vecWaitPos1);
            DataUtil.Write(bw, vecWaitPos2);
            DataUtil.Write(bw, strFootHaloAss);
            DataUtil.Write(bw, strBloodSpr);

            DataUtil.Write(bw, localFootHalo);
            DataUtil.Write(bw, allyFootHalo);
            DataUtil.Write(bw, enemyFootHalo);

            DataUtil.Write(bw, localBloodSpr);
            DataUtil.Write(bw, allyBloodSpr);
            DataUtil.Write(bw, enemyBloodSpr);
            DataUtil.Write(bw, localNameColor);
            DataUtil.Write(bw, allyNameColor);
            DataUtil.Write(bw, enemyNameColor);
            DataUtil.Write(bw, watchedNameColor);
        }
        /// <summary>
        /// Reads back in Serialize's order. Values set by the constructor, such as the blood sprite
        /// names and colors, are overwritten by the stream.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            strPositionName = DataUtil.ReadString(br);
            bFaceRight = br.ReadBoolean();
            vecPos = DataUtil.ReadLSVector(br);
            poseJumpSpeed = DataUtil.ReadLSVector(br);
            vecScale = DataUtil.ReadLSVector(br);
            if (br.ReadBoolean())
            {
                string typeDes = DataUtil.ReadString(br);
                // Type.GetType finds types only in the calling assembly or mscorlib when given a
                // name without an assembly. The param's bytes carry no length, so an unresolved
                // type cannot be skipped.
                Type type = Type.GetType(typeDes);
                if (type != null)
                {
                    // Activator.CreateInstance needs a public parameterless constructor on the
                    // named type.
                    param = Activator.CreateInstance(type) as BornParam;
                    param.Deserialize(br);
                }
                else
                {
                    throw new InvalidDataException("Unknown born param type: " + typeDes);
                }
            }
            vecWaitPos1 = DataUtil.ReadLSVector(br);
            vecWaitPos2 = DataUtil.ReadLSVector(br);
            strFootHaloAss = DataUtil.ReadString(br);
            strBloodSpr = DataUtil.ReadString(br);
            localFootHalo = DataUtil.ReadString(br);
            allyFootHalo = DataUtil.ReadString(br);
            enemyFootHalo = DataUtil.ReadString(br);
            localBloodSpr = DataUtil.ReadString(br);
            allyBloodSpr = DataUtil.ReadString(br);
            enemyBloodSpr = DataUtil.ReadString(br);
            localNameColor = DataUtil.ReadColor(br);
            allyNameColor = DataUtil.ReadColor(br);
            enemyNameColor = DataUtil.ReadColor(br);
            watchedNameColor = DataUtil.ReadColor(br);
            Deserialize_End();
        }

        /// <summary>
        /// Sets defaults for instances built in code: three blood sprite names and four name
        /// colors. Components are written as x/255 to land in the 0 to 1 range, e.g. 239/255 ≈
        /// 0.937 and 16/255 ≈ 0.063. The second color uses 154/255 ≈ 0.604 for each of its first
        /// three components.
        /// </summary>
        public NamePositionInfo()
        {
            localBloodSpr = "Monster_Xuetiao_Red";
            allyBloodSpr = "Monster_Xuetiao_Lan";
            enemyBloodSpr = "Monster_Xuetiao_difang";

            localNameColor = new LColor(239f / 255f, 1f, 16f / 255f, 1f);
            allyNameColor = new LColor(154f / 255f, 154f / 255f, 154f / 255f, 1f);
            enemyNameColor = LColor.red;
            watchedNameColor = LColor.red;
        }

        /// <summary>
        /// Wait points are numbered from 1: index 1 returns vecWaitPos1, 2 returns vecWaitPos2, and
        /// any other value, including 0, returns LSVector.Zero.
        /// </summary>
        public LSVector GetWaitPosByIndex(int nIndex)
        {
            if (nIndex == 1)
            {
                return vecWaitPos1;
            }
            else if (nIndex == 2)
            {
                return vecWaitPos2;
            }
            return LSVector.Zero;
        }

        /// <summary>
        /// Hands all eight asset name fields to the collector, including any still null from their
        /// initializers or from the stream.
        /// </summary>
        public void PreLoad(IPreLoad preload, eUseEnvir envir)
        {
            preload.AddPreLoadAsset(strFootHaloAss);
            preload.AddPreLoadAsset(strBloodSpr);
            preload.AddPreLoadAsset(localFootHalo);
            preload.AddPreLoadAsset(allyFootHalo);
            preload.AddPreLoadAsset(enemyFootHalo);
            preload.AddPreLoadAsset(localBloodSpr);
            preload.AddPreLoadAsset(allyBloodSpr);
            preload.AddPreLoadAsset(enemyBloodSpr);
        }
    }
}
