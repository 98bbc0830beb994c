/*
 * Defines a fixed 16-byte command record: a leading type byte followed by overlapping payload
 * fields, so one struct can carry player input, frame sharing, scenario flow, item, seat, position
 * or ability data. Serialize and Deserialize copy the whole record to and from a byte array
 * through unmanaged memory. IsSame compares two records field by field, and Clear zeroes only the
 * leading bytes. The value of type decides which of the overlapping fields hold meaning, and
 * writing any field changes every other field that shares its bytes.
 */
using System.Runtime.InteropServices;

namespace GameData
{
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public struct Command
    {
        /// <summary>
        /// Offset 0 is the only byte that no other field shares, and ToString reads it to pick
        /// which payload to print.
        /// </summary>
        [FieldOffset(0)]
        public byte type;   // 指令类型                 0   1
        /// <summary>
        /// Covers bytes 1 to 8, the same bytes as input, moveAngle, isKeyPress and the start of
        /// SendFrameNum, so setting it overwrites all of them.
        /// </summary>
        [FieldOffset(1)]
        public long sendCmdTime;//指令发送时间戳         1   8

        //玩家操作指令
        [FieldOffset(1)]
        public ushort input;    //操作013456 状态指令
        [FieldOffset(3)]
        public short moveAngle; //移动角度
        [FieldOffset(5)]
        public bool isKeyPress;//按下否

        //分享截屏指令
        [FieldOffset(6)]
        public long SendFrameNum;//命令作用帧编号  6 8
        /// <summary>
        /// Bytes 10 to 13 lie inside SendFrameNum (bytes 6 to 13), so setting either field changes
        /// the other.
        /// </summary>
        [FieldOffset(10)]
        public int ExecuteFrameIndex;//命令在逻辑帧执行列表中的序号   10 4

        //切换玩家
        [FieldOffset(1)]
        public int brotherTemplateID;

        //流程控制指令
        [FieldOffset(1)]
        public int scenarioID;
        [FieldOffset(5)]
        public byte scenarioStepIndex;
        [FieldOffset(6)]
        public byte scenarioActionIndex;
        [FieldOffset(7)]
        public byte scenarioCreateType; // 表现层的ProcessType，1为同步创建，2为异步创建

        [FieldOffset(1)]
        public int scenarioDialogIndex;
        //离线托管（0取消托管，1托管）
        [FieldOffset(1)]
        public int offLineSeatIndex;

        //非逻辑帧命令
        [FieldOffset(1)]
        public short selectMagicIndex; //选择装备技能槽 16位IndexMask

        [FieldOffset(1)]
        public int pID;
        [FieldOffset(5)]
        public int dropItemID;
        [FieldOffset(9)]
        public int count;
        [FieldOffset(13)]
        public byte pos;

        [FieldOffset(9)]
        public int prizeId;    // 广告类型

        [FieldOffset(1)]
        public int itemID;

        [FieldOffset(5)]
        public long playerID; //操作员玩家ID
        /// <summary>
        /// Occupies the same eight bytes as playerID, so the two are one value read under two
        /// names.
        /// </summary>
        [FieldOffset(5)]
        public long buddyID;    //升级伙伴GUID
        [FieldOffset(13)]
        public byte seatIndex; //座位位置 index,0-4
        [FieldOffset(1)]
        public int posX;
        [FieldOffset(5)]
        public int posY;
        [FieldOffset(9)]
        public int posZ;
        [FieldOffset(13)]
        public byte totleCount;
        [FieldOffset(14)]
        public byte group;

        [FieldOffset(1)]
        public int abilityID;
        [FieldOffset(5)]
        public int abilityKey;

        /// <summary>
        /// Marshal.SizeOf takes the declared Size of 16, so the result is a 16-byte array, and the
        /// finally block frees the unmanaged buffer even if marshalling throws.
        /// </summary>
        public byte[] Serialize()
        {
            int rawsize = Marshal.SizeOf(this);
            var rawdatas = new byte[rawsize];
            var handle = Marshal.AllocHGlobal(rawsize);

            try
            {
                Marshal.StructureToPtr(this, handle, false);
                Marshal.Copy(handle, rawdatas, 0, rawsize);
            }
            finally
            {
                Marshal.FreeHGlobal(handle);
            }
            return rawdatas;
        }

        /// <summary>
        /// Overwrites the whole struct with the first 16 bytes of buff, which must be at least that
        /// long. Because it assigns this, calling it on a copy, such as a value read through a list
        /// indexer, leaves the original unchanged.
        /// </summary>
        public void Deserialize(byte[] buff)
        {
            int rawsize = Marshal.SizeOf(this);
            var handle = Marshal.AllocHGlobal(rawsize);

            try
            {
                Marshal.Copy(buff, 0, handle, rawsize);
                this = (Command)Marshal.PtrToStructure(handle, this.GetType());
            }
            finally
            {
                Marshal.FreeHGlobal(handle);
            }
        }

        public override string ToString()
        {
            if (type == (byte)CommandType.Common)
            {
                return "[CommonCmd][input=" + input + ",angle=" + moveAngle + "]";
            }
            else if (type == (byte)CommandType.SwitchBrother)
            {
                return "[SwitchBrotherCmd][templateID=" + brotherTemplateID + "]";
            }
            else
            {
                return "[UnknownCmd]";
            }
        }

        /// <summary>
        /// The zeroed fields together span bytes 0 to 6, which also resets isKeyPress at offset 5.
        /// Bytes 7 to 15 keep their old values, so fields such as scenarioCreateType,
        /// ExecuteFrameIndex, count, pos and group survive a Clear.
        /// </summary>
        public void Clear()
        {
            type = 0;
            input = 0;
            moveAngle = 0;
            brotherTemplateID = 0;

            scenarioID = 0;
            scenarioStepIndex = 0;
            scenarioActionIndex = 0;
        }

        /// <summary>
        /// Through the overlaps these comparisons cover bytes 0 to 14, so sendCmdTime is compared
        /// as well, via input, moveAngle, isKeyPress and SendFrameNum. Two commands with different
        /// type values never match, since type is compared first.
        /// </summary>
        public bool IsSame(Command command)
        {
            bool bEq = type == command.type && input == command.input && moveAngle == command.moveAngle &&
                   isKeyPress == command.isKeyPress && SendFrameNum == command.SendFrameNum &&
                   ExecuteFrameIndex == command.ExecuteFrameIndex && brotherTemplateID == command.brotherTemplateID &&
                   scenarioID == command.scenarioID && scenarioStepIndex == command.scenarioStepIndex &&
                   scenarioActionIndex == command.scenarioActionIndex &&
                   scenarioCreateType == command.scenarioCreateType &&
                   scenarioDialogIndex == command.scenarioDialogIndex &&
                   offLineSeatIndex == command.offLineSeatIndex &&
                   selectMagicIndex == command.selectMagicIndex && pID == command.pID &&
                   dropItemID == command.dropItemID && count == command.count && pos == command.pos &&
                   prizeId == command.prizeId && itemID == command.itemID && playerID == command.playerID &&
                   buddyID == command.buddyID && seatIndex == command.seatIndex && posX == command.posX &&
                   posY == command.posY && posZ == command.posZ && totleCount == command.totleCount &&
                   group == command.group &&
                   abilityID == command.abilityID && abilityKey == command.abilityKey;

            return bEq;
        }
    }

    public class CopyItemConstructInfo
    {
        public int nItemGUID;
        public int nTemplateID;
        public int nCount;
        public int nStatus;
        public int nIntensifyLevel;
        public int nStareLevel;
        public int nPosIndex;

    }

}
