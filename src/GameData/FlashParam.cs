/*
 * Settings for a flash move: auto and afterimage flags, a vanish duration, a lock area given as a
 * radius and as X and Z values, a trace type and end facing, a relative position, a facing-change
 * flag, start and end sounds, and start and end lists of effect bytes. Serialize writes them after
 * the base data in declaration order and Deserialize reads the same sequence, so the two methods
 * must change together.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace GameData
{
    public class FlashParam : DataStructure
    {
        [PartialSection("Serialize")]
        public bool bAuto = true;               // 是否自动化
        [PartialSection("Serialize")]
        public bool bBlink = false;              // 是否残影
        [PartialSection("Serialize")]
        public FrameCast nVanishTime = new FrameCast(15, LSDefine.LS_FRAME_RATE);           // 隐身时长
        [PartialSection("Serialize")]
        public int nLockArea = 0;                // 锁定目标区域半径
        [PartialSection("Serialize")]
        public int nLockAreaX = 0;
        [PartialSection("Serialize")]
        public int nLockAreaZ = 0;
        [PartialSection("Serialize")]
        public eTraceType traceType = eTraceType.None;           // 追踪类型
        [PartialSection("Serialize")]
        public byte traceEndFace = 0;
        [PartialSection("Serialize")]
        public LSVector vecRelatPos = LSVector.Zero;       // 相对位置
        [PartialSection("Serialize")]
        public bool bChangFace = false;          // 是否改变朝向
        [PartialSection("Serialize")]
        public string strBeginSound = null;          // 音效
        [PartialSection("Serialize")]
        public string strEndSound = null;
        [PartialSection("Serialize")]
        public List<byte> listBeginEff = new List<byte>();            // 特效
        [PartialSection("Serialize")]
        public List<byte> listEndEff = new List<byte>();

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(bAuto);
            bw.Write(bBlink);
            // A presence flag comes before nVanishTime. When the flag is false, Deserialize skips
            // the field and keeps its current value, which on a new instance is the default built
            // by the initializer.
            if (nVanishTime != null)
            {
                bw.Write(true);
                nVanishTime.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            bw.Write(nLockArea);
            bw.Write(nLockAreaX);
            bw.Write(nLockAreaZ);
            // The trace type is written as a 4-byte int. Reading casts it back without a range
            // check, so any stored integer becomes an eTraceType value.
            bw.Write((int)traceType);
            // traceEndFace is a single byte, so it holds 0 to 255.
            bw.Write(traceEndFace);
            // This is read back with ReadLSVector, so the writer and the reader must agree on the
            // vector layout.
            DataUtil.Write(bw, vecRelatPos);
            bw.Write(bChangFace);
            DataUtil.Write(bw, strBeginSound);
            DataUtil.Write(bw, strEndSound);
            // Each effect list is a 4-byte count then one byte per entry, with -1 standing for
            // null; the begin effects come before the end effects.
            if (listBeginEff != null)
            {
                bw.Write(listBeginEff.Count);
                for (int i = 0; i < listBeginEff.Count; i++)
                {
                    bw.Write(listBeginEff[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (listEndEff != null)
            {
                bw.Write(listEndEff.Count);
                for (int i = 0; i < listEndEff.Count; i++)
                {
                    bw.Write(listEndEff[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            bAuto = br.ReadBoolean();
            bBlink = br.ReadBoolean();
            if (br.ReadBoolean())
            {
                nVanishTime = new FrameCast();
                nVanishTime.Deserialize(br);
            }
            nLockArea = br.ReadInt32();
            nLockAreaX = br.ReadInt32();
            nLockAreaZ = br.ReadInt32();
            traceType = (eTraceType)br.ReadInt32();
            traceEndFace = br.ReadByte();
            vecRelatPos = DataUtil.ReadLSVector(br);
            bChangFace = br.ReadBoolean();
            strBeginSound = DataUtil.ReadString(br);
            strEndSound = DataUtil.ReadString(br);
            int count = br.ReadInt32();
            // On -1 the list keeps its current value, which on a new instance is the initializer's
            // empty list; the same holds for listEndEff below.
            if (count != -1)
            {
                listBeginEff = new List<byte>();
                for (int i = 0; i < count; i++)
                {
                    byte bTemp = br.ReadByte();
                    listBeginEff.Add(bTemp);
                }
            }
            count = br.ReadInt32();
            if (count != -1)
            {
                listEndEff = new List<byte>();
                for (int i = 0; i < count; i++)
                {
                    byte bTemp = br.ReadByte();
                    listEndEff.Add(bTemp);
                }
            }

            Deserialize_End();
        }
    }
}
