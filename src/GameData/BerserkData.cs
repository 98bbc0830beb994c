/*
 * Holds a skill's template ID, name and per-level data, and copies or binary-serializes them.
 * Overwrite copies the fields from another instance. Serialize writes the base data, then the
 * fields in a fixed order, and Deserialize reads them back in that same order, so the two must
 * stay in step. Level is written as a count followed by a presence flag for each entry, or as -1
 * when the list is null.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public  partial  class BerserkData : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        //技能编号
		public  Int32 TemplateID ;
    
        [PartialSectionAttribute("Serialize")]
		public  String strName = null;
    
        [PartialSectionAttribute("Serialize")]
        //技能级别数据
		public  List<BerserkLevelData> Level = null;
    
        public BerserkData()
        {
            // Level starts as an empty list, so a fresh instance has a non-null list, and
            // Deserialize keeps this list when it reads -1.
            Level = new List<BerserkLevelData>();
        }

        public virtual  void  Overwrite ( BerserkData other )
        {
        	// Returns without copying anything when HasOverwrite(this) reports true.
        	if(HasOverwrite(this)) return ;
        
        	TemplateID = other.TemplateID;
        	strName = other.strName;
        	// Level == null
        	if(other.Level == null)
        	{
        		Level = null;
        	}
        	else
        	{
            	if(Level == null)
            	{
            		Level = new List<BerserkLevelData>();
            	}
            	// A list is created first when Level is null, so the list Overwrite call always
            	// has a target to copy other.Level into.
            	this.Level.Overwrite( other.Level );
        	}
        	Overwrite_Custom (other);
        }

        public override void Serialize(BinaryWriter bw) 
        {
            base.Serialize(bw);
            //Int32
            bw.Write(TemplateID);
            //String
            DataUtil.Write(bw, strName);
            if(Level != null)
            {
                // For example, three levels with the middle one null write 3, then true and its
                // data, false, then true and its data.
                bw.Write(Level.Count);
                for(int i = 0; i < Level.Count;i++)
                {
                	if(Level[i] != null)
                	{
                	    bw.Write(true);
                	    Level[i].Serialize(bw);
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

        public override void Deserialize(BinaryReader br) 
        {
            base.Deserialize(br);
            {
                if (true)
                {
                    TemplateID = br.ReadInt32();
                }
            }
            {
                if (true)
                {
                    strName = DataUtil.ReadString(br);
                }
            }
            {
            	int len = br.ReadInt32();
                // -1 means the writer had a null list, and no entries follow it.
                if(len != -1)
                {
            		Level = new List<BerserkLevelData>();
                	for(int i = 0; i < len;i++)
                	{
                		BerserkLevelData tmp = null;
                	    bool has = br.ReadBoolean();
                	    if(has)
                	    {
                	        tmp = new BerserkLevelData();
                	        tmp.Deserialize(br);
                        }
                        // Null entries are still added, so each level keeps the index it had when
                        // written.
                        Level.Add(tmp);
                   	}
                }
            }
            Deserialize_End();
        }
    }
}
