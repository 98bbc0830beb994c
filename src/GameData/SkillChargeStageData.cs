/*
 * Describes one stage of a charged skill: an acting name, ChargeTime, StageUpSuccessSkill, and six
 * lists of buff IDs to add or remove when the stage starts, fails or succeeds. The constructor
 * creates all six lists empty, so a new instance serializes each as a zero count rather than the
 * -1 null marker. Both directions use one fixed layout: the string, the two ints, then the six
 * lists in start, fail, success order, with add before remove.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public class SkillChargeStageData : DataStructure
    {
        public SkillChargeStageData()
            : base()
        {
            StartAddBuffList = new List<int>();
            StartRemoveBuffList = new List<int>();
            FailAddBuffList = new List<int>();
            FailRemoveBuffList = new List<int>();
            SuccessAddBuffList = new List<int>();
            SuccessRemoveBuffList = new List<int>();
        }


        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // The three scalar fields come before any list. Moving one shifts every value written
            // after it.
            DataUtil.Write(bw, this.StageActing);
            bw.Write(this.ChargeTime);
            bw.Write(this.StageUpSuccessSkill);
            // Each list is written as an Int32 count, or -1 when the list is null, followed by its
            // values. The same pattern repeats for the next five lists.
            if (this.StartAddBuffList != null)
            {
                bw.Write(this.StartAddBuffList.Count);
                for (int i = 0; i < this.StartAddBuffList.Count; i++)
                {
                    bw.Write(this.StartAddBuffList[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (this.StartRemoveBuffList != null)
            {
                bw.Write(this.StartRemoveBuffList.Count);
                for (int i = 0; i < this.StartRemoveBuffList.Count; i++)
                {
                    bw.Write(this.StartRemoveBuffList[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (this.FailAddBuffList != null)
            {
                bw.Write(this.FailAddBuffList.Count);
                for (int i = 0; i < this.FailAddBuffList.Count; i++)
                {
                    bw.Write(this.FailAddBuffList[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (this.FailRemoveBuffList != null)
            {
                bw.Write(this.FailRemoveBuffList.Count);
                for (int i = 0; i < this.FailRemoveBuffList.Count; i++)
                {
                    bw.Write(this.FailRemoveBuffList[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (this.SuccessAddBuffList != null)
            {
                bw.Write(this.SuccessAddBuffList.Count);
                for (int i = 0; i < this.SuccessAddBuffList.Count; i++)
                {
                    bw.Write(this.SuccessAddBuffList[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (this.SuccessRemoveBuffList != null)
            {
                bw.Write(this.SuccessRemoveBuffList.Count);
                for (int i = 0; i < this.SuccessRemoveBuffList.Count; i++)
                {
                    bw.Write(this.SuccessRemoveBuffList[i]);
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
            // Reads must follow the exact order Serialize writes. Reading one list out of place
            // would take its count from another field's bytes.
            this.StageActing = DataUtil.ReadString(br);
            this.ChargeTime = br.ReadInt32();
            this.StageUpSuccessSkill = br.ReadInt32();
            // A -1 count leaves the list as it was. For an instance made by the constructor that
            // is an empty list, so a list written as null comes back empty rather than null.
            int nCountStartAddBuffList = br.ReadInt32();
            if (nCountStartAddBuffList != -1)
            {
                // A fresh list replaces the old one, so read values are never appended to existing
                // entries.
                StartAddBuffList = new List<int>();
                for (int i = 0; i < nCountStartAddBuffList; i++)
                {
                    int buf = br.ReadInt32();
                    StartAddBuffList.Add(buf);
                }
            }
            int nCountStartRemoveBuffList = br.ReadInt32();
            if (nCountStartRemoveBuffList != -1)
            {
                StartRemoveBuffList = new List<int>();
                for (int i = 0; i < nCountStartRemoveBuffList; i++)
                {
                    int buf = br.ReadInt32();
                    StartRemoveBuffList.Add(buf);
                }
            }
            int nCountFailAddBuffList = br.ReadInt32();
            if (nCountFailAddBuffList != -1)
            {
                FailAddBuffList = new List<int>();
                for (int i = 0; i < nCountFailAddBuffList; i++)
                {
                    int buf = br.ReadInt32();
                    FailAddBuffList.Add(buf);
                }
            }
            int nCountFailRemoveBuffList = br.ReadInt32();
            if (nCountFailRemoveBuffList != -1)
            {
                FailRemoveBuffList = new List<int>();
                for (int i = 0; i < nCountFailRemoveBuffList; i++)
                {
                    int buf = br.ReadInt32();
                    FailRemoveBuffList.Add(buf);
                }
            }
            int nCountSuccessAddBuffList = br.ReadInt32();
            if (nCountSuccessAddBuffList != -1)
            {
                SuccessAddBuffList = new List<int>();
                for (int i = 0; i < nCountSuccessAddBuffList; i++)
                {
                    int buf = br.ReadInt32();
                    SuccessAddBuffList.Add(buf);
                }
            }
            int nCountSuccessRemoveBuffList = br.ReadInt32();
            if (nCountSuccessRemoveBuffList != -1)
            {
                SuccessRemoveBuffList = new List<int>();
                for (int i = 0; i < nCountSuccessRemoveBuffList; i++)
                {
                    int buf = br.ReadInt32();
                    SuccessRemoveBuffList.Add(buf);
                }
            }
            Deserialize_End();
        }

        [PartialSectionAttribute("Serialize")]
        public string StageActing;
        [PartialSectionAttribute("Serialize")]
        public int ChargeTime;
        [PartialSectionAttribute("Serialize")]
        public int StageUpSuccessSkill;
        /// <summary>
        /// Buff IDs in each list are stored as written, with duplicates and order kept.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public List<int> StartAddBuffList;
        [PartialSectionAttribute("Serialize")]
        public List<int> StartRemoveBuffList;
        [PartialSectionAttribute("Serialize")]
        public List<int> FailAddBuffList;
        [PartialSectionAttribute("Serialize")]
        public List<int> FailRemoveBuffList;
        [PartialSectionAttribute("Serialize")]
        public List<int> SuccessAddBuffList;
        [PartialSectionAttribute("Serialize")]
        public List<int> SuccessRemoveBuffList;  
    }
}
