/*
 * Holds the condition under which a death triggers: a condition type and, for the SomeoneDie type,
 * a list of IDs. ParseParam fills these from text, Overwrite copies another instance, and
 * Serialize and Deserialize write the type as an int followed by the list with a count prefix.
 */
using System;
using System.IO;
using System.Collections.Generic;
namespace GameData
{
    public class DeadTriParam:DataStructure
    {
		[PartialSection("Serialize")]
		public DeadCondType type;
		[PartialSection("Serialize")]
		public List<int> DeadTriList;

		public virtual void Overwrite(DeadTriParam other)
		{
            ///<summary>
            /// 已经是继承数据则不能往下继承， 程序返回
            ///</summary>  
            if(HasOverwrite(this))return;

			type = other.type;
			// A null source list clears ours; otherwise the existing list is passed to
			// GameDataExtension and updated in place.
			if(other.DeadTriList == null)
			{
				DeadTriList = null;
			}
			else
			{
			    if(DeadTriList == null) DeadTriList = new List<int>();
				GameDataExtension.Overwrite(DeadTriList , other.DeadTriList);
			}

			Overwrite_Custom(other);
		}public override void Serialize(BinaryWriter bw)
		{
            base.Serialize(bw);
 			bw.Write((int)type);
			if(DeadTriList != null)
			{
				bw.Write(DeadTriList.Count);
				for(int i = 0; i < DeadTriList.Count; i++)
				{
					bw.Write(DeadTriList[i]);
				}
			}
			else
			{
				// -1 marks a null list so that Deserialize can tell it apart from an empty one.
				bw.Write(-1);
			}

		}

		public override void Deserialize(BinaryReader br)
		{
            base.Deserialize(br);
 			type = (DeadCondType)br.ReadInt32();
			{
				int DeadTriListLength = br.ReadInt32();
				// On -1 DeadTriList is left as it was, which is null on a fresh instance because
				// the field has no initializer.
				if(DeadTriListLength != -1)
				{
					DeadTriList = new List<int>();
					for(int i = 0; i < DeadTriListLength; i++)
					{
						int DeadTriListTemp = br.ReadInt32();
						DeadTriList.Add(DeadTriListTemp);
					}
				}
			}

            Deserialize_End();
		} 

		public DeadTriParam()
		{
			// A fresh instance starts as DCT_Invaild until ParseParam or Deserialize sets a type.
			type = DeadCondType.DCT_Invaild;		
		}

        public void ParseParam(int nType, string strParam)
        {
            type = (DeadCondType)nType;
            if(type == DeadCondType.DCT_Noraml)
            {
            }
            else if(type == DeadCondType.DCT_SomeoneDie)
            {
                // A new list replaces any old one. The text is ';'-separated and every part must
                // be an integer, so "101;102" gives [101, 102].
                DeadTriList = new List<int>();
                string[] array = strParam.Split(';');
                for(int i = 0;i < array.Length;i++)
                {
                    DeadTriList.Add(int.Parse(array[i]));
                }
            }
        }
    }
}
