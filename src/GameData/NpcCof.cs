/*
 * Describes an NPC record and the weighted string entries attached to it, and carries both through
 * the binary data format. NpcInfo writes its scalar fields, then the dialog and action lists as
 * counts with per-element presence flags, then the two bubble floats. Deserialize mirrors that
 * order exactly. Each list element is an Npc_ProbData that pairs a string with a probability
 * value. PreLoad registers the two talk strings with the preload collector.
 */
using System;
using System.IO;
using System.Collections.Generic;
namespace GameData
{
    public class NpcInfo : DataStructure
    {

        [PartialSection("Serialize")]
        public int nNPCID;
        [PartialSection("Serialize")]
        public int nTplID;          //Ä£°åID 
        [PartialSection("Serialize")]
        public string strName;      //NPCÃû×Ö
        [PartialSection("Serialize")]
        public int nCityID;         //µØÍ¼id
        [PartialSection("Serialize")]
        public LVector3 PalcePos;     //Èë³¡Î»ÖÃ
        [PartialSection("Serialize")]
        public int nFuncID;         //¹¦ÄÜid
        [PartialSection("Serialize")]
        public int nShopID;         //ÉÌµêID
        [PartialSection("Serialize")]
        public string closetalk;    //½üË®¶Ô»°
        [PartialSection("Serialize")]
        public string clicktalk;    //µã»÷¶Ô»°
        [PartialSection("Serialize")]
        public List<Npc_ProbData> m_listNpcDialog;
        [PartialSection("Serialize")]
        public List<Npc_ProbData> m_listNpcAction;        //Âß¼­»ò±í´ïID¡£
        [PartialSection("Serialize")]
        public float fBubbleHeight;      // ÆøÅÝµÄ¸ß¶È
        [PartialSection("Serialize")]
        public float fBubbleLastTime;    // ÆøÅÝ³ÖÐøµÄÊ±¼ä


        /// <summary>
        /// The order is fixed: ids and name, city, position, function and shop ids, both talk
        /// strings, the two lists, then bubble height and time. Example: a dialog list of three
        /// entries with a null in the middle writes 3, true, payload, false, true, payload.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nNPCID);
            bw.Write(nTplID);
            DataUtil.Write(bw, strName);
            bw.Write(nCityID);
            // The position goes out through DataUtil.Write and comes back through
            // DataUtil.ReadVector3, so those two helpers must agree on the LVector3 layout.
            DataUtil.Write(bw, PalcePos);
            bw.Write(nFuncID);
            bw.Write(nShopID);
            DataUtil.Write(bw, closetalk);
            DataUtil.Write(bw, clicktalk);
            if (m_listNpcDialog != null)
            {
                bw.Write(m_listNpcDialog.Count);
                for (int i = 0; i < m_listNpcDialog.Count; i++)
                {
                    if (m_listNpcDialog[i] != null)
                    {
                        bw.Write(true);
                        m_listNpcDialog[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                // -1 marks a null list; an empty list writes 0 instead.
                bw.Write(-1);
            }
            if (m_listNpcAction != null)
            {
                bw.Write(m_listNpcAction.Count);
                for (int i = 0; i < m_listNpcAction.Count; i++)
                {
                    if (m_listNpcAction[i] != null)
                    {
                        bw.Write(true);
                        m_listNpcAction[i].Serialize(bw);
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
            bw.Write(fBubbleHeight);
            bw.Write(fBubbleLastTime);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nNPCID = br.ReadInt32();
            nTplID = br.ReadInt32();
            strName = DataUtil.ReadString(br);
            nCityID = br.ReadInt32();
            PalcePos = DataUtil.ReadVector3(br);
            nFuncID = br.ReadInt32();
            nShopID = br.ReadInt32();
            closetalk = DataUtil.ReadString(br);
            clicktalk = DataUtil.ReadString(br);
            // A count of -1 assigns nothing, so the list keeps the empty instance from the
            // constructor; a null list therefore reads back as an empty one. Null elements are
            // kept as null entries.
            int count = br.ReadInt32();
            if (count != -1)
            {
                m_listNpcDialog = new List<Npc_ProbData>();
                for (int i = 0; i < count; ++i)
                {
                    Npc_ProbData info = null;
                    if (br.ReadBoolean())
                    {
                        info = new Npc_ProbData();
                        info.Deserialize(br);
                    }
                    m_listNpcDialog.Add(info);
                }
            }
            int actionCount = br.ReadInt32();
            if (actionCount != -1)
            {
                m_listNpcAction = new List<Npc_ProbData>();
                for (int i = 0; i < actionCount; ++i)
                {
                    Npc_ProbData info = null;
                    if (br.ReadBoolean())
                    {
                        info = new Npc_ProbData();
                        info.Deserialize(br);
                    }
                    m_listNpcAction.Add(info);
                }
            }
            fBubbleHeight = br.ReadSingle();
            fBubbleLastTime = br.ReadSingle();
            Deserialize_End();
        }
        /// <summary>
        /// Both lists start empty, and that empty list is what a -1 count during Deserialize leaves
        /// in place.
        /// </summary>
        public NpcInfo()
        {
            m_listNpcDialog = new List<Npc_ProbData>();
            m_listNpcAction = new List<Npc_ProbData>();
        }

        /// <summary>
        /// Virtual, so a subclass may override it. Registers closetalk and clicktalk as asset names
        /// whatever their values, empty or null included.
        /// </summary>
        public virtual void PreLoad(IPreLoad preLoad)
        {
            preLoad.AddPreLoadAsset(closetalk);
            preLoad.AddPreLoadAsset(clicktalk);
        }
    }
    /// <summary>
    /// A string paired with a float Probability, stored as given with no range applied here.
    /// </summary>
    public class Npc_ProbData : DataStructure
    {
        [PartialSection("Serialize")]
        public string strData;
        [PartialSection("Serialize")]
        public float Probability;
        /// <summary>
        /// The string goes first, then the 4-byte float, and Deserialize reads them back in that
        /// order.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, strData);
            bw.Write(Probability);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            strData = DataUtil.ReadString(br);
            Probability = br.ReadSingle();
            Deserialize_End();
        }
    }
}
