/*
 * Holds the per-floor difficulty settings for tower monsters and bosses as nineteen Int32 values,
 * starting with the floor id. Serialize and Deserialize move these values through a binary stream
 * in the same fixed order, with no length prefix or version marker. Each record therefore takes 76
 * bytes, and one record follows another directly in a stream. The reader and the writer have to
 * agree on the field order. Adding, removing or reordering a field in one method but not the other
 * shifts every later value and every later record in the data.
 */
using System;
using System.IO;

namespace Tableload
{
    /// <summary>
    /// Marked [Serializable], so .NET runtime serialization can also handle it. That path is
    /// separate from the manual binary methods below and takes no part in their field order.
    /// </summary>
    [Serializable]
    public class StrucCTblTowerDifficult
    {
        // 结构可手工调整，下面的字段在自动生成代码的时候会被自动生成的逻辑所覆盖
        public Int32 m_ntower_id;                                                   //塔层  
        public Int32 m_nmonster_Attack;                                             //普通怪物攻击力是玩家的百分之几，如果修改为95，那么就是原来的95%
        public Int32 m_nmonster_Defense;                                            //普通怪物防御力是玩家的百分之几，如果修改为95，那么就是原来的95%
        public Int32 m_nmonster_life;                                               //普通怪物生命值是玩家的百分之几，如果修改为95，那么就是原来的95%
        public Int32 m_nmonster_TwoLevel;                                           //每两层多给怪物生命值，如果修改为10，那么就是多给10%的生命值
        public Int32 m_nmonster_TwoLevelLv;                                         //每两层后怪物多十级
        public Int32 m_nmonster_FiveAttack;                                         //每5层多给怪物的攻击力，如果修改为10，那么就是多给10%的生攻击力
        public Int32 m_nmonster_FiveDefense;                                        //每5层多给怪物的防御力，如果修改为10，那么就是多给10%的生防御力
        public Int32 m_nmonster_FiveDamageLv;                                       //每几层怪物之间的伤害
        public Int32 m_nmonster_FiveIgnoreLv;                                       //怪物是否无视我方防御
        public Int32 m_nboss_Attack;                                                //BOSS攻击力是玩家的百分之几，如果修改为95，那么就是原来的95%
        public Int32 m_nboss_Defense;                                               //BOSS防御力是玩家的百分之几，如果修改为95，那么就是原来的95%
        public Int32 m_nboss_life;                                                  //BOSS生命值是玩家的百分之几，如果修改为95，那么就是原来的95%
        public Int32 m_nboss_TwoLevel;                                              //每两层多给BOSS生命值，如果修改为10，那么就是多给10%的生命值
        public Int32 m_nboss_TwoLevelLv;                                            //每两层后BOSS多十级
        public Int32 m_nboss_FiveAttack;                                            //每5层多给BOSS的攻击力，如果修改为10，那么就是多给10%的生攻击力
        public Int32 m_nboss_FiveDefense;                                           //每5层多给BOSS的防御力，如果修改为10，那么就是多给10%的生防御力
        public Int32 m_nboss_FiveDamageLv;                                          //每几层BOSS之间的伤害
        public Int32 m_nboss_FiveIgnoreLv;                                          //BOSS是否无视我方防御



        /// <summary>
        /// Sets all nineteen fields to 0, the same value the runtime already gives Int32 fields. A
        /// new instance therefore reads as floor 0 with every monster and boss setting at 0.
        /// </summary>
        public StrucCTblTowerDifficult()                                         
        {                                                                       
            m_ntower_id = (Int32)0;                                             
                                                                        
            m_nmonster_Attack = (Int32)0;                                       
                                                                        
            m_nmonster_Defense = (Int32)0;                                      
                                                                        
            m_nmonster_life = (Int32)0;                                         
                                                                        
            m_nmonster_TwoLevel = (Int32)0;                                     
                                                                        
            m_nmonster_TwoLevelLv = (Int32)0;                                   
                                                                        
            m_nmonster_FiveAttack = (Int32)0;                                   
                                                                        
            m_nmonster_FiveDefense = (Int32)0;                                  
                                                                        
            m_nmonster_FiveDamageLv = (Int32)0;                                 
                                                                        
            m_nmonster_FiveIgnoreLv = (Int32)0;                                 
                                                                        
            m_nboss_Attack = (Int32)0;                                          
                                                                        
            m_nboss_Defense = (Int32)0;                                         
                                                                        
            m_nboss_life = (Int32)0;                                            
                                                                        
            m_nboss_TwoLevel = (Int32)0;                                        
                                                                        
            m_nboss_TwoLevelLv = (Int32)0;                                      
                                                                        
            m_nboss_FiveAttack = (Int32)0;                                      
                                                                        
            m_nboss_FiveDefense = (Int32)0;                                     
                                                                        
            m_nboss_FiveDamageLv = (Int32)0;                                    
                                                                        
            m_nboss_FiveIgnoreLv = (Int32)0;                                    
        }


        /// <summary>
        /// Reads nineteen little-endian Int32 values in field declaration order, consuming exactly
        /// 76 bytes and leaving the reader on the next record. If fewer bytes remain, BinaryReader
        /// throws EndOfStreamException, and fields already read keep their new values.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            // The first four bytes of each record are the floor id.
            m_ntower_id =  br.ReadInt32();
            m_nmonster_Attack =  br.ReadInt32();
            m_nmonster_Defense =  br.ReadInt32();
            m_nmonster_life =  br.ReadInt32();
            m_nmonster_TwoLevel =  br.ReadInt32();
            m_nmonster_TwoLevelLv =  br.ReadInt32();
            m_nmonster_FiveAttack =  br.ReadInt32();
            m_nmonster_FiveDefense =  br.ReadInt32();
            m_nmonster_FiveDamageLv =  br.ReadInt32();
            m_nmonster_FiveIgnoreLv =  br.ReadInt32();
            // The boss block starts at byte offset 40 of the record, after the id and nine monster
            // values.
            m_nboss_Attack =  br.ReadInt32();
            m_nboss_Defense =  br.ReadInt32();
            m_nboss_life =  br.ReadInt32();
            m_nboss_TwoLevel =  br.ReadInt32();
            m_nboss_TwoLevelLv =  br.ReadInt32();
            m_nboss_FiveAttack =  br.ReadInt32();
            m_nboss_FiveDefense =  br.ReadInt32();
            m_nboss_FiveDamageLv =  br.ReadInt32();
            // This is the last field read. Any new field has to be read here and written at the
            // matching point in Serialize.
            m_nboss_FiveIgnoreLv =  br.ReadInt32();
        }

        /// <summary>
        /// Writes the same nineteen values in the same order that Deserialize reads them, as 4-byte
        /// little-endian integers, so one call adds 76 bytes to the stream. It writes no separator
        /// or count, so the caller has to track how many records it writes.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_ntower_id);
            bw.Write(m_nmonster_Attack);
            bw.Write(m_nmonster_Defense);
            bw.Write(m_nmonster_life);
            bw.Write(m_nmonster_TwoLevel);
            bw.Write(m_nmonster_TwoLevelLv);
            bw.Write(m_nmonster_FiveAttack);
            bw.Write(m_nmonster_FiveDefense);
            bw.Write(m_nmonster_FiveDamageLv);
            bw.Write(m_nmonster_FiveIgnoreLv);
            bw.Write(m_nboss_Attack);
            bw.Write(m_nboss_Defense);
            bw.Write(m_nboss_life);
            bw.Write(m_nboss_TwoLevel);
            bw.Write(m_nboss_TwoLevelLv);
            bw.Write(m_nboss_FiveAttack);
            bw.Write(m_nboss_FiveDefense);
            bw.Write(m_nboss_FiveDamageLv);
            // The writer's position ends right after this field. A record written here and read
            // back with Deserialize restores every field unchanged.
            bw.Write(m_nboss_FiveIgnoreLv);
        }


    }


    
}
