/*
 * Holds one row of a title table as twenty public fields, eleven Int32 and nine strings, and
 * converts it to and from a binary stream. The constructor gives every field a value before any
 * read. Deserialize finds each value only by the position at which Serialize wrote it. A stream is
 * therefore readable only while both methods agree on the order and type of every field.
 */
namespace Tableload
{
    using System;
    using System.IO;
    using System.Security.Cryptography;

    using GameData;


        /// <summary>
        /// Marked Serializable for .NET serializers that honour the attribute; the binary methods
        /// below do not depend on it.
        /// </summary>
        [System.Serializable]
        public class StrucCTblDesignnation
        {
            /// <summary>
            ///称号ID
            /// </summary>
            public System.Int32 m_nID;
            /// <summary>
            ///称号名称
            /// </summary>
            public System.String m_strName;
            /// <summary>
            ///称号名称A(备注显示)
            /// </summary>
            public System.String m_strName_Note;
            /// <summary>
            ///称号背景图片
            /// </summary>
            public System.String m_strIconBg;
            /// <summary>
            ///称号图标
            /// </summary>
            public System.String m_strIcon;
            /// <summary>
            ///称号品质
            /// </summary>
            public System.Int32 m_nQuality;
            /// <summary>
            ///称号类型
            /// </summary>
            public System.Int32 m_nType;
            /// <summary>
            ///0无限制1限时0
            /// </summary>
            public System.Int32 m_nTimeType;
            /// <summary>
            ///称号时限(单位: 秒)
            /// </summary>
            public System.Int32 m_nTime;
            /// <summary>
            ///属性
            /// </summary>
            public System.String m_strAttr;
            /// <summary>
            ///属性类型1设置属性2获得后属性
            /// </summary>
            public System.Int32 m_nAttrType;
            /// <summary>
            ///称号获得条件
            /// </summary>
            public System.String m_strConditionDesc;
            /// <summary>
            ///称号获得条件A(备注显示)
            /// </summary>
            public System.String m_strConditionDesce_Note;
            /// <summary>
            ///获取条件类型(1级别2VIP等级3主角战力4伙伴战力5伙伴战力和6庄园等级7人物升级战力增加)
            /// </summary>
            public System.Int32 m_nConditionType;
            /// <summary>
            ///称号获得判断值
            /// </summary>
            public System.String m_strConditionValue;
            /// <summary>
            ///是否系统公告(0不广播1广播)
            /// </summary>
            public System.Int32 m_nBroadcast;
            /// <summary>
            ///道具ID
            /// </summary>
            public System.Int32 m_nItemId;
            /// <summary>
            ///道具获取地点
            /// </summary>
            public System.Int32 m_nItemSource;
            /// <summary>
            ///魅力值
            /// </summary>
            public System.Int32 m_nCharm;
            /// <summary>
            ///特效名
            /// </summary>
            public System.String m_strEffectName;

            /// <summary>
            /// Ints start at 0 and strings start empty, so a fresh object already holds a value in
            /// every field that Serialize writes.
            /// </summary>
            public StrucCTblDesignnation()
            {
                m_nID = new System.Int32();
                m_strName = "";
                m_strName_Note = "";
                m_strIconBg = "";
                m_strIcon = "";
                m_nQuality = new System.Int32();
                m_nType = new System.Int32();
                m_nTimeType = new System.Int32();
                m_nTime = new System.Int32();
                m_strAttr = "";
                m_nAttrType = new System.Int32();
                m_strConditionDesc = "";
                m_strConditionDesce_Note = "";
                m_nConditionType = new System.Int32();
                m_strConditionValue = "";
                m_nBroadcast = new System.Int32();
                m_nItemId = new System.Int32();
                m_nItemSource = new System.Int32();
                m_nCharm = new System.Int32();
                m_strEffectName = "";
            }
            /// <summary>
            /// Each call consumes one whole record, so repeated calls read consecutive records,
            /// provided the stream starts at a record boundary.
            /// </summary>
            public void Deserialize(BinaryReader br)
            {
                // BinaryReader.ReadInt32 takes four little-endian bytes, so the ID occupies the
                // first four bytes of each record.
                m_nID = br.ReadInt32();
                // DataUtil.ReadString must consume exactly what DataUtil.Write produced for a
                // string, or every later field is read from the wrong offset.
                m_strName = DataUtil.ReadString(br);
                m_strName_Note = DataUtil.ReadString(br);
                m_strIconBg = DataUtil.ReadString(br);
                m_strIcon = DataUtil.ReadString(br);
                // Four Int32 values in a row (Quality, Type, TimeType and Time) take sixteen bytes
                // together.
                m_nQuality = br.ReadInt32();
                m_nType = br.ReadInt32();
                m_nTimeType = br.ReadInt32();
                m_nTime = br.ReadInt32();
                m_strAttr = DataUtil.ReadString(br);
                m_nAttrType = br.ReadInt32();
                m_strConditionDesc = DataUtil.ReadString(br);
                m_strConditionDesce_Note = DataUtil.ReadString(br);
                m_nConditionType = br.ReadInt32();
                m_strConditionValue = DataUtil.ReadString(br);
                // The record ends with four Int32 values, sixteen bytes, followed by the
                // EffectName string.
                m_nBroadcast = br.ReadInt32();
                m_nItemId = br.ReadInt32();
                m_nItemSource = br.ReadInt32();
                m_nCharm = br.ReadInt32();
                // The eleven integers come to 44 bytes, so a record's length is 44 plus the bytes
                // of its nine strings.
                m_strEffectName = DataUtil.ReadString(br);

            }
            /// <summary>
            /// Writes the same twenty fields in the same order; adding a field means adding it at
            /// matching positions in both methods.
            /// </summary>
            public void Serialize(BinaryWriter bw)
            {
                // BinaryWriter.Write(int) emits the four little-endian bytes that ReadInt32 reads
                // back.
                bw.Write(m_nID);
                DataUtil.Write(bw, m_strName);
                DataUtil.Write(bw, m_strName_Note);
                DataUtil.Write(bw, m_strIconBg);
                DataUtil.Write(bw, m_strIcon);
                bw.Write(m_nQuality);
                bw.Write(m_nType);
                bw.Write(m_nTimeType);
                bw.Write(m_nTime);
                DataUtil.Write(bw, m_strAttr);
                bw.Write(m_nAttrType);
                DataUtil.Write(bw, m_strConditionDesc);
                DataUtil.Write(bw, m_strConditionDesce_Note);
                bw.Write(m_nConditionType);
                DataUtil.Write(bw, m_strConditionValue);
                bw.Write(m_nBroadcast);
                bw.Write(m_nItemId);
                bw.Write(m_nItemSource);
                bw.Write(m_nCharm);
                // No total length is written, so reaching the next record requires reading every
                // field of this one.
                DataUtil.Write(bw, m_strEffectName);

            }

        }
}
