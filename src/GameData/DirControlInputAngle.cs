/*
 * Holds a map from integer keys to input angles, filled either from a binary stream (count, then
 * key/value int pairs) or from a delimited string.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace GameData {
	public class DirControlInputAngle : DataStructure {
		[PartialSection("Serialize")]
		public Dictionary<int, int> InputAngleList;
			
		public override void Serialize(BinaryWriter bw) {
			base.Serialize(bw);
			if (InputAngleList != null)
			{
				bw.Write(InputAngleList.Count);
				foreach(KeyValuePair<int,int> item in InputAngleList)
				{
					bw.Write(item.Key);
					bw.Write(item.Value);
				}
			}else
			{
				bw.Write(-1);
			}
		}
		
		public override void Deserialize(BinaryReader br) {
			base.Deserialize(br);
			int count_InputAngleList = br.ReadInt32();
			if (count_InputAngleList != -1)
			{
				// Capacity is preset from the stream count; a duplicate key in the stream makes
				// Add throw.
				InputAngleList = new Dictionary<int, int>(count_InputAngleList);
				for (int i = 0; i < count_InputAngleList; i++)
				{
					int key= br.ReadInt32();
					int angle= br.ReadInt32();
					InputAngleList.Add(key, angle);
				}
			}
			this.Deserialize_End();
		}
		
		/// <summary>
		/// Replaces the map with pairs parsed from text shaped like "0;90|1;180", which yields
		/// {0→90, 1→180}; a segment without ';', a non-integer or a repeated key throws.
		/// </summary>
		public void getValues(string s)
		{
			InputAngleList = new Dictionary<int, int>();
			string[] list = s.Split('|');
			for(int i=0;i<list.Length;i++)
			{
				string[] temp = list[i].Split(';');
				int index = int.Parse(temp[0]);
				int value = int.Parse(temp[1]);
				InputAngleList.Add(index, value);
			}
		}
	}
}
