/*
 * Holds one battle trigger: its type plus the parameters that type uses, such as a remaining
 * count, a position gap, a timer, or kill, stage, door and item ids. ParseParam fills it from a
 * type number and a text parameter and sets only the fields that type uses. Serialize and
 * Deserialize store every field in a fixed order, whatever the type.
 */
using System;
using System.IO;
namespace GameData
{
	public class BatTriParam : DataStructure
	{
		[Serialize]
		public BatTriType trigType = BatTriType.None;
		[Serialize]
		public int nRemainCount = 0;
		[Serialize]
		public LSVector2 vecGap = LSVector2.Zero;
		[Serialize]
		public int nTimeCount = 0;
		[Serialize]
		public int nTimeGap = 0;
		[Serialize]
		public int delayTime = 0;
		[Serialize]
		public int nKillPID = 0;
		[Serialize]
		public int nStageID = 0;
		[Serialize]
		public int nDoorID = 0;
		[Serialize]
		public int nBrokenPID = 0;
		[Serialize]      // 战场配置对象数组的下标
		public int nPreIndex = 0;
		[Serialize]	// 结束剧情ID
		public int nEndScenarioId = 0;
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write((int)trigType);
			bw.Write(nRemainCount);
			DataUtil.Write(bw, vecGap);
			bw.Write(nTimeCount);
			bw.Write(nTimeGap);
			bw.Write(delayTime);
			bw.Write(nKillPID);
			bw.Write(nStageID);
			bw.Write(nDoorID);
			bw.Write(nBrokenPID);
			bw.Write(nPreIndex);
			bw.Write(nEndScenarioId);
		}
		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			trigType = (BatTriType)br.ReadInt32();
			nRemainCount = br.ReadInt32();
			vecGap = DataUtil.ReadLSVector2(br);
			nTimeCount = br.ReadInt32();
			nTimeGap = br.ReadInt32();
			delayTime = br.ReadInt32();
			nKillPID = br.ReadInt32();
			nStageID = br.ReadInt32();
			nDoorID = br.ReadInt32();
			nBrokenPID = br.ReadInt32();
			nPreIndex = br.ReadInt32();
            nEndScenarioId = br.ReadInt32();
            Deserialize_End();
        }
		/// <summary>
		/// Each branch parses only its own fields and leaves the rest untouched, so fields set by
		/// an earlier call can remain. Int32.Parse throws FormatException on non-numeric text. An
		/// unrecognized type number resets trigType to None after nPreIndex has been stored.
		/// </summary>
		public void ParseParam(int nType, int nPreIndex, string strParam)
		{
			this.nPreIndex = nPreIndex;
			trigType = (BatTriType)nType;
            if (trigType == BatTriType.LBRC)
            {
                nRemainCount = Int32.Parse(strParam);
            }
            else if (trigType == BatTriType.Pos)
            {
                strParam = strParam.Replace("\"", "");
                string[] strPart = strParam.Split(',');
                // Fewer than two comma-separated parts zeroes the gap instead of throwing.
                if(strPart.Length < 2)
                {
                    vecGap = LSVector2.Zero;
                }
                else
                {
                    // Coordinates are scaled by 10000 and truncated to int; for example "1.5,2"
                    // gives vecGap (15000, 20000).
                    vecGap.x = (int)(float.Parse(strPart[0]) * 10000);
                    vecGap.y = (int)(float.Parse(strPart[1]) * 10000);
                }
            }
            else if(trigType == BatTriType.TimeC)
            {
                strParam = strParam.Replace("\"", "");
                // Time parameters are split on ';', not ','. "3;500" sets a count of 3 and a gap
                // of 500 with no delay, and "3;500;100" also sets delayTime to 100. Four or more
                // parts leave delayTime at 0.
                string[] strPart = strParam.Split(';');
                if(strPart.Length < 2)
                {
                    nTimeCount = 0;
                    nTimeGap = 0;
                }
                else
                {
                    nTimeCount = Int32.Parse(strPart[0]);
                    nTimeGap = Int32.Parse(strPart[1]);
					delayTime = 0;
					if (strPart.Length == 3)
						delayTime = Int32.Parse(strPart[2]);
				}
            }
            else if (trigType == BatTriType.Kill)
            {
                nKillPID = Int32.Parse(strParam);
            }
            else if(trigType == BatTriType.Door)
            {
                strParam = strParam.Replace("\"", "");
                string[] strPart = strParam.Split(',');
                if(strPart.Length < 2)
                {
                    nStageID = 0;
                    nDoorID = 0;
                }
                else
                {
                    // Stage id comes first and door id second in the comma-separated pair.
                    nStageID = Int32.Parse(strPart[0]);
                    nDoorID = Int32.Parse(strPart[1]);
                }
            }
            else if(trigType == BatTriType.PushItemFinish)
            {
                // The finish and start item triggers both store their id in nBrokenPID.
                nBrokenPID = Int32.Parse(strParam);
            }
			else if(trigType == BatTriType.PushItemStart)
			{
				nBrokenPID = Int32.Parse(strParam);
			}
			else if(trigType == BatTriType.ScenarioEnd)
			{
				nEndScenarioId = Int32.Parse(strParam);
			}
            else
            {
                // 未设置
                trigType = BatTriType.None;
            }
		}
		/// <summary>
		/// Maps a raw number to a trigger type and returns None for anything outside 0 to 4; for
		/// example, 5 gives None and 3 gives (BatTriType)3. ParseParam does not call this method.
		/// </summary>
		public static BatTriType ParseType(int nType)
		{
			if (nType < 0 || nType > 4)
            {
                return BatTriType.None;
            }
			return (BatTriType)nType;
		}
	}
}
