/*
 * Holds an effect's tuning values (an index, a buff ID, walk and jump speed ratios, a duration,
 * attack bonuses, a rage cost and two time-flow ratios) and copies or binary-serializes them.
 * Overwrite copies every field from another instance and hands keepTime to the FrameCast's own
 * Overwrite. Serialize writes the base data, then the fields in declaration order, and Deserialize
 * reads them back in that same order. Adding, removing or reordering a field therefore needs the
 * same change in both methods. Only keepTime is optional in the stream, and it is preceded by a
 * bool presence flag.
 */
using System;
using System.IO;

namespace GameData
{
    public  partial  class CExplodeData : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        //编号
		public  Int32 Index ;
    
        [PartialSectionAttribute("Serialize")]
        //技能状态
		public  Int32 buffID ;
    
        [PartialSectionAttribute("Serialize")]
        //冰冻减速效果
		public  Int32 nWalkSpeedRation ;
    
        [PartialSectionAttribute("Serialize")]
        //跳跃速度加成比
		public  Int32 nJumpSpeedRation ;
    
        [PartialSectionAttribute("Serialize")]
        //持续时间
		public  FrameCast keepTime = FrameCast.Empty;
    
        [PartialSectionAttribute("Serialize")]
        //普通技能攻击力加成多少，按照万分比
		public  Int32 commonAckAddRation ;
    
        [PartialSectionAttribute("Serialize")]
        //必杀技攻击力加成多少，按照万分比
		public  Int32 skillAckAddRation ;
    
        [PartialSectionAttribute("Serialize")]
        //消耗怒气数量
		public  Int32 costRageNum ;
    
        [PartialSectionAttribute("Serialize")]
        //变色后，会自己增加多少倍的游戏时间流速
		public  Int32 nSlowDownTimeRatio ;
    
        [PartialSectionAttribute("Serialize")]
        //变色后，会自己减少攻击目标多少倍的游戏时间流速
		public  Int32 nSlowDownTime_TargetRatio ;
    

        public virtual  void  Overwrite ( CExplodeData other )
        {
        	// Returns before any field is copied when HasOverwrite(this) reports true, so none of
        	// the fields below change.
        	if(HasOverwrite(this)) return ;
        
        	Index = other.Index;
        	buffID = other.buffID;
        	nWalkSpeedRation = other.nWalkSpeedRation;
        	nJumpSpeedRation = other.nJumpSpeedRation;
        	// keepTime == null
        	if(other.keepTime == null)
        	{
        		keepTime = null;
        	}
        	else
        	{
            	// A FrameCast is created only when this side has none, so an existing keepTime
            	// instance is reused and given other.keepTime through its own Overwrite.
            	if(keepTime == null)
            	{
            		keepTime = new FrameCast();
            	}
            	keepTime.Overwrite(other.keepTime);
        	}
        	
        	commonAckAddRation = other.commonAckAddRation;
        	skillAckAddRation = other.skillAckAddRation;
        	costRageNum = other.costRageNum;
        	nSlowDownTimeRatio = other.nSlowDownTimeRatio;
        	nSlowDownTime_TargetRatio = other.nSlowDownTime_TargetRatio;
        	// Overwrite_Custom runs after all fields are copied, so it sees the finished values.
        	Overwrite_Custom (other);
        }

        public override void Serialize(BinaryWriter bw) 
        {
            base.Serialize(bw);
            //Int32
            bw.Write(Index);
            //Int32
            bw.Write(buffID);
            //Int32
            bw.Write(nWalkSpeedRation);
            //Int32
            bw.Write(nJumpSpeedRation);
            //FrameCast
            if (keepTime != null)
            {
                // The true flag tells Deserialize that FrameCast data follows; a null keepTime
                // writes only false, a single byte, and nothing else.
                bw.Write(true);
                keepTime.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            //Int32
            bw.Write(commonAckAddRation);
            //Int32
            bw.Write(skillAckAddRation);
            //Int32
            bw.Write(costRageNum);
            //Int32
            bw.Write(nSlowDownTimeRatio);
            //Int32
            bw.Write(nSlowDownTime_TargetRatio);
        }

        public override void Deserialize(BinaryReader br) 
        {
            base.Deserialize(br);
            {
                if (true)
                {
                    Index = br.ReadInt32();
                }
            }
            {
                if (true)
                {
                    buffID = br.ReadInt32();
                }
            }
            {
                if (true)
                {
                    nWalkSpeedRation = br.ReadInt32();
                }
            }
            {
                if (true)
                {
                    nJumpSpeedRation = br.ReadInt32();
                }
            }
            {
                // Reading this flag keeps the stream position aligned, since the FrameCast bytes
                // are present only when it is true.
                bool has = br.ReadBoolean();
                if (has)
                {
                    keepTime = new FrameCast();
                    keepTime.Deserialize(br);
                }
            }
            {
                if (true)
                {
                    commonAckAddRation = br.ReadInt32();
                }
            }
            {
                if (true)
                {
                    skillAckAddRation = br.ReadInt32();
                }
            }
            {
                if (true)
                {
                    costRageNum = br.ReadInt32();
                }
            }
            {
                if (true)
                {
                    nSlowDownTimeRatio = br.ReadInt32();
                }
            }
            {
                if (true)
                {
                    nSlowDownTime_TargetRatio = br.ReadInt32();
                }
            }
            // Deserialize_End is called only after every field, including the optional keepTime,
            // has been read.
            Deserialize_End();
        }
    }
}
