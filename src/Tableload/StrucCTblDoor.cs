/*
 * Holds one door record of a game data table and moves it to and from a binary stream. Deserialize
 * fills the 43 public fields from a BinaryReader, and Serialize writes them back with a
 * BinaryWriter, in the same fixed field order. This lets a record written by one be read back
 * field for field by the other. Integers and the one double use the stream's own methods, while
 * each string goes through DataUtil.
 */
using System.IO;
using GameData;

namespace Tableload
{
	/// <summary>
	/// The attribute only marks the class for .NET serialization; the binary layout used by
	/// Deserialize and Serialize is fixed by their own call order.
	/// </summary>
	[System.Serializable]
	public class StrucCTblDoor
	{
			public int m_nStageID;		//场景id
			public int m_nDoorID;		//传送门ID
			public int m_nTemplateID;		//传送门系统结构体
			public string m_strDescription;		//门描述
			public string m_strDoorPos;		//传送门位置
			public string m_strCondType;		//判定数据类型
			public string m_strCondParam;		//条件控制参数
			public string m_strCondDescShow;		//传送门屏蔽时描述
			public int m_nDestStageID;		//目标场景ID
			public string m_strDestPosition;		//目标场景位置
			public string m_strGoDir;		//目标场景朝向
			public string m_strMode;		//门影响模式(AIBossDoor)
			/// <summary>
			/// These flag fields start at zero from the constructor, which is neither of the 1 or 2
			/// codes their comments list, until Deserialize overwrites them.
			/// </summary>
			public int m_nIsPositionDoor;		//是否点击传送门(1:是，2:否)
			public int m_nIsAIDoor;		//是否AI门（1：是，2：否）
			public int m_nIsSecretDoor;		//是否是密道门（1：是，2：一般门）
			public int m_nLeaveType;		//离开方式
			public int m_nLeaveAction;		//离开动作
			public string m_strLeaveBornPos;		//离开部分出生位置
			public string m_strLeaveBornEnd;		//离开部分终点位置
			public string m_strLeaveJumpSpeed;		//离开部分跳跃速度值
			public int m_nLeaveFaceRight;		//离开部分是否朝右(1:朝右,2：同目标门朝向)
			public string m_strLeaveEffect;		//离开部分触发特效
			public int m_nEnterType;		//进入部分类型
			public int m_nEnterAction;		//进入部分动作
			public string m_strEnterBornPos;		//进入部分出生位置
			public string m_strEnterBornEnd;		//进入部分终点位置
			public string m_strEnterJumpSpeed;		//进入部分跳跃速度值
			public int m_nEnterFaceRight;		//进入部分是否朝右(1:朝右,2：同目标门朝向)
			public int m_nClientCondType;		//客户端判定类型 (1：屏蔽相关，2:AI屏蔽，3：直接屏蔽) 
			public int m_nMonsterId;		//对应的怪物ID
			public int m_nRudderValue;		//关联操作杆值
			public int m_nPlayerCount;		//触发单人进入
			public string m_strOpenAni;		//打开门的动画
			public int m_nOpenTime;		//打开门的时间
			public int m_nOpenType;		//打开门的方式 1（播放动画）2（立即打开）
			public string m_strScale;		//门的缩放值
			/// <summary>
			/// This is the only floating-point field; it is read and written as an 8-byte double,
			/// unlike the 4-byte integers around it.
			/// </summary>
			public double m_dWithinDisShowRemindEffect;		//范围内显示提示特效距离
			public int m_nVehicleID;		//打开门关联载具id
			public int m_nSceneAnimID;		//特殊的传送门迷宫
			public int m_nScenarioID;		//传送门触发对话任务ID
			public string m_strEnterDoorAnimProcess;		//进入门动画播放过程
			public int m_nWaitOpenTime;		//开门等待时间
			public string m_strEnterNextAngle;		//进入下一个场景是的朝向角度（45,90,135,180,225,270,315,360）

			/// <summary>
			/// Gives every field a defined starting value, with strings empty rather than null and
			/// numbers zero, so a record that was never deserialized still has no null strings to
			/// hand to Serialize.
			/// </summary>
			public StrucCTblDoor()
			{
			m_nStageID = 0;
			m_nDoorID = 0;
			m_nTemplateID = 0;
			m_strDescription = "";
			m_strDoorPos = "";
			m_strCondType = "";
			m_strCondParam = "";
			m_strCondDescShow = "";
			m_nDestStageID = 0;
			m_strDestPosition = "";
			m_strGoDir = "";
			m_strMode = "";
			m_nIsPositionDoor = 0;
			m_nIsAIDoor = 0;
			m_nIsSecretDoor = 0;
			m_nLeaveType = 0;
			m_nLeaveAction = 0;
			m_strLeaveBornPos = "";
			m_strLeaveBornEnd = "";
			m_strLeaveJumpSpeed = "";
			m_nLeaveFaceRight = 0;
			m_strLeaveEffect = "";
			m_nEnterType = 0;
			m_nEnterAction = 0;
			m_strEnterBornPos = "";
			m_strEnterBornEnd = "";
			m_strEnterJumpSpeed = "";
			m_nEnterFaceRight = 0;
			m_nClientCondType = 0;
			m_nMonsterId = 0;
			m_nRudderValue = 0;
			m_nPlayerCount = 0;
			m_strOpenAni = "";
			m_nOpenTime = 0;
			m_nOpenType = 0;
			m_strScale = "";
			m_dWithinDisShowRemindEffect = 0;
			m_nVehicleID = 0;
			m_nSceneAnimID = 0;
			m_nScenarioID = 0;
			m_strEnterDoorAnimProcess = "";
			m_nWaitOpenTime = 0;
			m_strEnterNextAngle = "";

			}
			
			/// <summary>
			/// Reads the fields strictly in declaration order, which must match Serialize step for
			/// step; adding, removing or reordering a field in one method and not the other shifts
			/// every later read. The fixed-size part is 23 four-byte integers plus one eight-byte
			/// double, 100 bytes in all, with 19 strings between them. If ReadInt32 or ReadDouble
			/// runs past the end of the stream, it throws EndOfStreamException, and the fields
			/// already read keep their new values.
			/// </summary>
			public void Deserialize(BinaryReader br)
			{
			m_nStageID = br.ReadInt32();
			m_nDoorID = br.ReadInt32();
			m_nTemplateID = br.ReadInt32();
			m_strDescription = DataUtil.ReadString(br);
			m_strDoorPos = DataUtil.ReadString(br);
			m_strCondType = DataUtil.ReadString(br);
			m_strCondParam = DataUtil.ReadString(br);
			m_strCondDescShow = DataUtil.ReadString(br);
			m_nDestStageID = br.ReadInt32();
			m_strDestPosition = DataUtil.ReadString(br);
			m_strGoDir = DataUtil.ReadString(br);
			m_strMode = DataUtil.ReadString(br);
			m_nIsPositionDoor = br.ReadInt32();
			m_nIsAIDoor = br.ReadInt32();
			m_nIsSecretDoor = br.ReadInt32();
			m_nLeaveType = br.ReadInt32();
			m_nLeaveAction = br.ReadInt32();
			m_strLeaveBornPos = DataUtil.ReadString(br);
			m_strLeaveBornEnd = DataUtil.ReadString(br);
			m_strLeaveJumpSpeed = DataUtil.ReadString(br);
			m_nLeaveFaceRight = br.ReadInt32();
			m_strLeaveEffect = DataUtil.ReadString(br);
			m_nEnterType = br.ReadInt32();
			m_nEnterAction = br.ReadInt32();
			m_strEnterBornPos = DataUtil.ReadString(br);
			m_strEnterBornEnd = DataUtil.ReadString(br);
			m_strEnterJumpSpeed = DataUtil.ReadString(br);
			m_nEnterFaceRight = br.ReadInt32();
			m_nClientCondType = br.ReadInt32();
			m_nMonsterId = br.ReadInt32();
			m_nRudderValue = br.ReadInt32();
			m_nPlayerCount = br.ReadInt32();
			m_strOpenAni = DataUtil.ReadString(br);
			m_nOpenTime = br.ReadInt32();
			m_nOpenType = br.ReadInt32();
			m_strScale = DataUtil.ReadString(br);
			// This must stay ReadDouble to pair with the double written by Serialize; reading it
			// as an integer would take 4 of its 8 bytes and misalign every field after it.
			m_dWithinDisShowRemindEffect = br.ReadDouble();
			m_nVehicleID = br.ReadInt32();
			m_nSceneAnimID = br.ReadInt32();
			m_nScenarioID = br.ReadInt32();
			m_strEnterDoorAnimProcess = DataUtil.ReadString(br);
			m_nWaitOpenTime = br.ReadInt32();
			m_strEnterNextAngle = DataUtil.ReadString(br);

			}

			/// <summary>
			/// Writes the fields in the same order Deserialize reads them. The overload of bw.Write
			/// chosen by each field's type sets that field's size, so changing a field from int to
			/// double also changes the layout.
			/// </summary>
			public void Serialize(BinaryWriter bw)
			{
			bw.Write(m_nStageID);
			bw.Write(m_nDoorID);
			bw.Write(m_nTemplateID);
			DataUtil.Write(bw,m_strDescription);
			DataUtil.Write(bw,m_strDoorPos);
			DataUtil.Write(bw,m_strCondType);
			DataUtil.Write(bw,m_strCondParam);
			DataUtil.Write(bw,m_strCondDescShow);
			bw.Write(m_nDestStageID);
			DataUtil.Write(bw,m_strDestPosition);
			DataUtil.Write(bw,m_strGoDir);
			DataUtil.Write(bw,m_strMode);
			bw.Write(m_nIsPositionDoor);
			bw.Write(m_nIsAIDoor);
			bw.Write(m_nIsSecretDoor);
			bw.Write(m_nLeaveType);
			bw.Write(m_nLeaveAction);
			DataUtil.Write(bw,m_strLeaveBornPos);
			DataUtil.Write(bw,m_strLeaveBornEnd);
			DataUtil.Write(bw,m_strLeaveJumpSpeed);
			bw.Write(m_nLeaveFaceRight);
			DataUtil.Write(bw,m_strLeaveEffect);
			bw.Write(m_nEnterType);
			bw.Write(m_nEnterAction);
			DataUtil.Write(bw,m_strEnterBornPos);
			DataUtil.Write(bw,m_strEnterBornEnd);
			DataUtil.Write(bw,m_strEnterJumpSpeed);
			bw.Write(m_nEnterFaceRight);
			bw.Write(m_nClientCondType);
			bw.Write(m_nMonsterId);
			bw.Write(m_nRudderValue);
			bw.Write(m_nPlayerCount);
			DataUtil.Write(bw,m_strOpenAni);
			bw.Write(m_nOpenTime);
			bw.Write(m_nOpenType);
			DataUtil.Write(bw,m_strScale);
			bw.Write(m_dWithinDisShowRemindEffect);
			bw.Write(m_nVehicleID);
			bw.Write(m_nSceneAnimID);
			bw.Write(m_nScenarioID);
			DataUtil.Write(bw,m_strEnterDoorAnimProcess);
			bw.Write(m_nWaitOpenTime);
			// This is the record's last field; nothing marks where a record ends, so a reader
			// finds the next record only by consuming exactly these fields.
			DataUtil.Write(bw,m_strEnterNextAngle);
			}
	}
}
