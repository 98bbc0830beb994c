/*
 * Holds a drop location, as a fixed-point position, plus an effect name and a sound name.
 * ParseParam fills these from a '|'-separated text cell, using ParseVec for the position.
 * Overwrite copies another instance, and Serialize and Deserialize keep the order position,
 * effect, sound.
 */
using System;
using System.Globalization;
using System.IO;
namespace GameData
{
    public class LocationDropParam:DataStructure
    {
		[PartialSection("Serialize")]
		public LSVector dropPos;
		[PartialSection("Serialize")]
		public string dropEffect;
		[PartialSection("Serialize")]
		public string dropSound;

		public virtual void Overwrite(LocationDropParam other)
		{
            ///<summary>
            /// 已经是继承数据则不能往下继承， 程序返回
            ///</summary>  
            if(HasOverwrite(this))return;

			dropPos = GameDataExtension.Overwrite(dropPos, other.dropPos);
			dropEffect = other.dropEffect;
			dropSound = other.dropSound;
			Overwrite_Custom(other);
		}public override void Serialize(BinaryWriter bw)
		{
            base.Serialize(bw);
 			DataUtil.Write(bw, dropPos);
			DataUtil.Write(bw, dropEffect);
			DataUtil.Write(bw, dropSound);
		}

		public override void Deserialize(BinaryReader br)
		{
            base.Deserialize(br);
 			dropPos = DataUtil.ReadLSVector(br);
			dropEffect = DataUtil.ReadString(br);
			dropSound = DataUtil.ReadString(br);
            Deserialize_End();
		} 

        public void ParseParam(string strParam)
        {
            // Quotes are removed before the emptiness check, so strParam must not be null.
            strParam = strParam.Replace("\"", "");

            if(!string.IsNullOrEmpty(strParam))
            {
                // The cell is "x,y,z|effect|sound". Parts that are missing leave their fields
                // unchanged, so "1,2,3" sets only dropPos.
                string[] strArray = strParam.Split('|');
                if(strArray.Length > 0)
                {
                    dropPos = ParseVec(strArray[0]);
                }
                if(strArray.Length > 1)
                {
                    dropEffect = strArray[1];
                }
                if(strArray.Length > 2)
                {
                    dropSound = strArray[2];
                }
            }
        }

        public LSVector ParseVec(string strVec)
        {
            LSVector vecTemp = LSVector.Zero;
            strVec = strVec.Replace("\"", "");
            string[] strTemp = strVec.Split(',');
            // Fewer than three parts returns LSVector.Zero.
            if (strTemp.Length < 3)
            {
                return vecTemp;
            }
            // Parsing uses the invariant culture, so '.' is always the decimal separator. Each
            // component is scaled by 10000 and truncated to long, so "1.5,0,-2" gives (15000, 0,
            // -20000).
            vecTemp.x = (long)(float.Parse(strTemp[0], CultureInfo.InvariantCulture) * 10000);
            vecTemp.y = (long)(float.Parse(strTemp[1], CultureInfo.InvariantCulture) * 10000);
            vecTemp.z = (long)(float.Parse(strTemp[2], CultureInfo.InvariantCulture) * 10000);
            return vecTemp;
        }
	}
}
