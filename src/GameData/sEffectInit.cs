/*
 * A value type that bundles the settings used to start an effect: position and offset, owner and
 * follow target, scales, lifetime, facing, follow mode, and the animation, state or acting
 * conditions that end it. Clear supplies the default settings, which callers then adjust on their
 * own copy.
 */
using System;

namespace GameData
{
    public struct sEffectInit
    {
        public LVector3 vecPos;             //显示位置
        public LVector3 vecDeltaPos;        //位置偏移
        /// <summary>
        /// Both this field and transFollowTarg are typed as System.Object, so users must cast them
        /// to the types named in their comments.
        /// </summary>
        public Object entityOwner;          //拥有者 CFrameAniSEntity 类型
        public Object transFollowTarg;      //要跟随目标 Transform 类型 
        public float fScale;                //缩放
        public float fFollowTargScale;      //targScale和自身缩放的比值
        public float fTime;                 //持续时间, 秒为单位
        public float fSpeedScale;           //缩放
        public bool bAutoSwap;              //自动缩放
        public bool bRetainAfterEnd;        //时长结束后显示残像 （锁链专用）
        public bool bFaceRight;             //朝向 无骨骼的特效用到
        public bool bReversBone;            //是否反向处理骨骼记录数据
        public bool bFollow;                //是否Follow目标，且目标无效时停止
        public FlowType flowType;           //跟随类型
        public string strFollowObj;         //跟随节点 不指定节点的话就是指定entityOwner类型特效根节点
        public int nOwerID;                 //持有者ID 用于唯一标识是谁配置的特效，在CUE_EFFECT清理时使用
        public bool bSlowByAni;             //决定特效速度是否跟随攻击特效
        public bool bNeedClearWhileAniEnd;  //特效针对特定ani片段，ani结束时删除
        public bool bNeedClearWhileStateEnd;//针对人物身上技能特效，动作结束即删除
        public bool bNeedClearWhileActingEnd; //特效在特定ani Acting结束后删除
        public bool bIsHitCrackEffect;      //是否是崩脚链条特效,完全由cue在本脚本中处理
        public string strAniName;           //anim动作名
        public string strActingName;        //acting标签名
        public bool bNeedFaceRight;         //为true时，bFaceRight才有意义
        /// <summary>
        /// Builds a new value on every read, so changes made to one copy never reach another. The
        /// defaults are a scale, follow-target scale and speed scale of 1, a 3-second lifetime,
        /// facing right, EFT_Body following, empty strings rather than null, and every other flag
        /// false. Because cur is an unassigned local, C# requires each field to be set here before
        /// return, so a new field needs a line in this getter.
        /// </summary>
        public static sEffectInit Clear
        {
            get
            {
                sEffectInit cur;
                cur.vecPos = LVector3.zero;
                cur.vecDeltaPos = LVector3.zero;
                cur.entityOwner = null;
                cur.transFollowTarg = null;
                cur.fScale = 1.0f;
                cur.fFollowTargScale = 1.0f;
                cur.fTime = 3f;
                cur.fSpeedScale = 1.0f;
                cur.bAutoSwap = false;
                cur.bRetainAfterEnd = false;
                cur.bFaceRight = true;
                cur.bReversBone = false;
                cur.bFollow = false;
                cur.flowType = FlowType.EFT_Body;
                cur.strFollowObj = string.Empty;
                cur.nOwerID = 0;
                cur.bSlowByAni = false;
                cur.bNeedClearWhileAniEnd = false;
                cur.bNeedClearWhileStateEnd = false;
                cur.bNeedClearWhileActingEnd = false;
                cur.bIsHitCrackEffect = false;
                cur.strAniName = "";
                cur.strActingName = "";
                cur.bNeedFaceRight = false;
                return cur;
            }
        }
    }
}
