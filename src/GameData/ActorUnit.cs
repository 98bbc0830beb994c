/*
 * Holds one step of a scripted story sequence: its table settings (atlas and icon, type and row,
 * delay and duration, start and end positions, visibility bits, script name), its runtime state,
 * and camera and display data that can change at any point in a run. Serialize and Deserialize
 * turn all of it into a flat binary record with no field tags. Both must therefore visit the same
 * fields in the same order with matching encodings. Optional members are preceded by a presence
 * bool, and showlist is preceded by a count in which -1 stands for null.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    /// <summary>
    /// The base DataStructure part is written and read before any field here, so base data always
    /// leads the record.
    /// </summary>
    public class ActorUnit : DataStructure
    {
        # region 静态数据

        // 剧情关卡的配置
        [PartialSection("Serialize")]
        public string sprAtlas = "";            // 图集
        [PartialSection("Serialize")]
        public string sprIcon = "";             // 头像路径

        [PartialSection("Serialize")]
        public int index;           // 索引，标示属于第几个片段（同一时间节点会出现多个点）

        [PartialSection("Serialize")]
        public int nActorType;      // ActorUnit类型
        [PartialSection("Serialize")]
        public int nActorID;        // ActorUnit索引（剧情表格中每一行)

        [PartialSection("Serialize")]
        public float fDelayTime; // 延时时间
        /// <summary>
        /// Deserialize replaces this only when the presence flag is true; otherwise the field keeps
        /// its initializer value.
        /// </summary>
        [PartialSection("Serialize")]
        public FrameCast lastTime = FrameCast.Empty; // 持续时间帧数
        [PartialSection("Serialize")]
        public bool bAwait;     // 是否需要等待
        [PartialSection("Serialize")]
        public int nShowType;       // 展示类型
        [PartialSection("Serialize")]
        public string nShowID;          // 展示索引

        [PartialSection("Serialize")]
        public bool bDyPos;             // 人物位置是否是动态加载的 常规情况下 所有的人物都在(0,0,0)
        [PartialSection("Serialize")]
        public LSVector vecBeginPos;         // 起点位置
        [PartialSection("Serialize")]
        public LSVector vecEndPos;           // 终点位置
        // 可做移动和特殊效果的处理（比如移动、缩放、震动,这部分主要用于物体的展示 而不是摄像机）
        [PartialSection("Serialize")]
        public LSVector lVector3;     // 保留字段

        [PartialSection("Serialize")]
        public int nShowSet;            // 2的2n次幂，奇数表示展示 偶数表示隐藏 展示物体在运行时进行加减 (默认值为0)

        [PartialSection("Serialize")]
        public bool bIsCameraBound;     // 摄像机是否在剧情表现中归还给主角

        [PartialSection("Serialize")]
        public int nFlagIndex;          // 改段剧情的header_id

        [PartialSection("Serialize")]
        public string strDesc;          // 剧情对应的Lua脚本文件名

        # endregion

        //-------------------------------------------运行时数据

        [PartialSection("Serialize")]
        public float fLastTime;         // 上次执行的时间
        [PartialSection("Serialize")]
        public bool bIsActive;          // 是否已经启用
        [PartialSection("Serialize")]
        public bool bAutoEnd;           // 是否自己能完成生命期一个循环

        [PartialSection("Serialize")]
        public int elapseTime;          // 本次执行的持续时间(毫秒)

        [PartialSection("Serialize")]
        public bool sync_active;       // 在ActorUnit经理中使用，是否是同步处理过的单元

        //---------------------------------------------------

        public ActorUnit()
        {
            fLastTime = 0;
            bIsActive = false;
            bAutoEnd = true;
            bDyPos = false;
            bIsNeedHeroMove = false;
            // Starts as an empty list so entries can be added without a null check; Deserialize
            // replaces it only when the stored count is not -1.
            showlist = new List<stShowLooseData>();
            // Null here makes Serialize write a false flag and no shake data.
            cameraShakeParam = null;
        }

        //============数据分化部分（主要是摄像机数据和表现数据，这部分数据是可以共用的，出现在表格和运行数据中）
        //重要的是我们允许这些数据出现在运行段的任意时刻，方便处理策略上的临时调整
        [PartialSection("Serialize")]
        public CameraOpType OpType; // 摄像机现有的模式类型
        [PartialSection("Serialize")]
        public LVector3 vecCameraFollowPos; // 摄像机的跟随点
        [PartialSection("Serialize")]
        public float fCameraMoveSpeed;  // 摄像机的跟随速度

        [PartialSection("Serialize")]
        public bool showEffect;         // 特效序列
        [PartialSection("Serialize")]
        public string strResName;    // 资源名 (根据Type而定)
        [PartialSection("Serialize")]
        public string strAniName;    // 动画名 (根据Type而定)

        # region 剧情物体被动触发的时候 会不会改动一些剧情状态

        [PartialSection("Serialize")]
        public bool bIsNeedHeroMove;          // 是否触发需要改变整个局势

        [PartialSection("Serialize")]
        public bool bIsNeedCameraNotFollow;   // 需要剧情结束之后 摄像机不继续跟随

        [PartialSection("Serialize")]
        public bool bIsNeedDelete;            // 需要删除当前ActorUnit 之外的 ActorUnit

        # endregion

        [PartialSection("Serialize")]
        public List<stShowLooseData> showlist; // 控制展示和隐藏的列表（动作展示、特效播放、摄像机处理，都可以归结在这里面）

        [PartialSection("Serialize")]
        public XplCommon.ActCameraShake cameraShakeParam;  // 摄像机震动

        [PartialSection("Serialize")]
        public string strShowUIParam;  // 展示UI需要的参数

        public override void Serialize(BinaryWriter bw)
        {
            // Base data comes first, mirroring base.Deserialize at the start of Deserialize.
            base.Serialize(bw);
            bw.Write(index);
            bw.Write(nActorType);
            bw.Write(nActorID);
            bw.Write(fDelayTime);
            // 策略数据
            DataUtil.Write(bw, sprAtlas);
            DataUtil.Write(bw, sprIcon);
            // Presence flag: true followed by the FrameCast bytes, or a lone false that tells
            // Deserialize not to create one.
            if (lastTime != null)
            {
                bw.Write(true);
                lastTime.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            bw.Write(bAwait);
            bw.Write(nShowType);
            DataUtil.Write(bw, nShowID);
            bw.Write(bDyPos);
            DataUtil.Write(bw, vecBeginPos);
            DataUtil.Write(bw, vecEndPos);
            DataUtil.Write(bw, lVector3);
            bw.Write(nShowSet);
            bw.Write(bIsCameraBound);
            bw.Write(nFlagIndex);
            DataUtil.Write(bw, strDesc);
            bw.Write(fLastTime);
            bw.Write(bIsActive);
            bw.Write(bAutoEnd);
            bw.Write(elapseTime);
            bw.Write(sync_active);
            // The enum is stored as its 32-bit integer value and cast back on read.
            bw.Write((int)OpType);
            DataUtil.Write(bw, vecCameraFollowPos);
            bw.Write(fCameraMoveSpeed);
            bw.Write(showEffect);
            DataUtil.Write(bw, strResName);
            DataUtil.Write(bw, strAniName);
            bw.Write(bIsNeedHeroMove);
            bw.Write(bIsNeedCameraNotFollow);
            bw.Write(bIsNeedDelete);
            // Layout is the count, then for each slot a bool and, when true, the entry's bytes;
            // for example, two entries with the second null give 2, true, entry bytes, false.
            if (showlist != null)
            {
                bw.Write(showlist.Count);
                for (int x = 0; x < showlist.Count; x++)
                {
                    if (showlist[x] != null)
                    {
                        bw.Write(true);
                        showlist[x].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                // -1 marks a null list so it can be told apart from an empty one, which writes 0.
                bw.Write(-1);
            }
            if (cameraShakeParam != null)
            {
                bw.Write(true);
                cameraShakeParam.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            // Last field of the record; Deserialize reads it just before Deserialize_End.
            DataUtil.Write(bw, strShowUIParam);
        }

        public override void Deserialize(BinaryReader br)
        {
            // Must match base.Serialize so the stream position lines up with this class's fields.
            base.Deserialize(br);
            index = br.ReadInt32();
            nActorType = br.ReadInt32();
            nActorID = br.ReadInt32();
            fDelayTime = br.ReadSingle();
            sprAtlas = DataUtil.ReadString(br);
            sprIcon = DataUtil.ReadString(br);
            if (br.ReadBoolean())
            {
                lastTime = new FrameCast();
                lastTime.Deserialize(br);
            }
            bAwait = br.ReadBoolean();
            nShowType = br.ReadInt32();
            nShowID = DataUtil.ReadString(br);
            bDyPos = br.ReadBoolean();
            // The three positions use ReadLSVector to match their LSVector type, while the camera
            // follow point below uses ReadVector3 for its LVector3 type.
            vecBeginPos = DataUtil.ReadLSVector(br);
            vecEndPos = DataUtil.ReadLSVector(br);
            lVector3 = DataUtil.ReadLSVector(br);
            nShowSet = br.ReadInt32();
            bIsCameraBound = br.ReadBoolean();
            nFlagIndex = br.ReadInt32();
            strDesc = DataUtil.ReadString(br);
            fLastTime = br.ReadSingle();
            bIsActive = br.ReadBoolean();
            bAutoEnd = br.ReadBoolean();
            elapseTime = br.ReadInt32();
            sync_active = br.ReadBoolean();
            OpType = (CameraOpType)br.ReadInt32();
            vecCameraFollowPos = DataUtil.ReadVector3(br);
            fCameraMoveSpeed = br.ReadSingle();
            showEffect = br.ReadBoolean();
            strResName = DataUtil.ReadString(br);
            strAniName = DataUtil.ReadString(br);
            bIsNeedHeroMove = br.ReadBoolean();
            bIsNeedCameraNotFollow = br.ReadBoolean();
            bIsNeedDelete = br.ReadBoolean();
            // A count of -1 leaves showlist as it was, which on a fresh object is the empty list
            // from the constructor.
            int count = br.ReadInt32();
            if (count != -1)
            {
                showlist = new List<stShowLooseData>();
                for (int i = 0; i < count; i++)
                {
                    // Slots written as null stay null in the list, so indexes keep matching the
                    // written order.
                    stShowLooseData tmp = null;
                    if (br.ReadBoolean())
                    {
                        tmp = new stShowLooseData();
                        tmp.Deserialize(br);
                    }
                    showlist.Add(tmp);
                }
            }
            // When false, cameraShakeParam keeps its current value, which is null on a freshly
            // constructed object.
            if (br.ReadBoolean())
            {
                cameraShakeParam = new XplCommon.ActCameraShake();
                cameraShakeParam.Deserialize(br);
            }
            strShowUIParam = DataUtil.ReadString(br);
            // Runs only after every field has been read.
            Deserialize_End();
        }
    }
}
