/*
 * Stores one row of skill data per level: skill id and level, damage and consume entries kept as
 * raw strings, a fight score and an upgrade description. Serialize and Deserialize move the fields
 * in declaration order after the base fields, and none of the strings are parsed here.
 */
using System.IO;

namespace GameData
{
	/// ÊôÐÔÅä·½
    public class NewSkillDevelop : DataStructure
    {
        [PartialSection("Serialize")]
        public int skillId ;          //¼¼ÄÜID
        [PartialSection("Serialize")]
        public int skillLevel;        //¼¼ÄÜµÈ¼¶
        [PartialSection("Serialize")]
        public string PVEDamage;  	//PVE×îÖÕÉËº¦
        [PartialSection("Serialize")]
        public string PVPDamage;   	//PVP×îÖÕÉËº¦
        [PartialSection("Serialize")]
        public string sConSume;            //ÏûºÄÓÃÏß±íÏî·Ç0,1¼¯ºÏ
        [PartialSection("Serialize")]
        public int sFightScore;       //Õ½¶·Á¦ //¹«Ê½
        [PartialSection("Serialize")]
        public string sUpDescribe;	//ÉýcdÐ§¹ûÃèÊöĞèÒª


        /// <summary>
        /// Integers are written as raw Int32 and strings through DataUtil. Deserialize reads the
        /// same sequence, so a new field must go into the same position in both methods.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(skillId);
            bw.Write(skillLevel);
            DataUtil.Write(bw, PVEDamage);
            DataUtil.Write(bw, PVPDamage);
            DataUtil.Write(bw, sConSume);
            bw.Write(sFightScore);
            DataUtil.Write(bw, sUpDescribe);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            skillId = br.ReadInt32();
            skillLevel = br.ReadInt32();
            PVEDamage = DataUtil.ReadString(br);
            PVPDamage = DataUtil.ReadString(br);
            sConSume = DataUtil.ReadString(br);
            sFightScore = br.ReadInt32();
            sUpDescribe = DataUtil.ReadString(br);
            Deserialize_End();
        }
    }
}
