/*
 * Carries the settings of one part of a stage (identifiers, numeric hero and monster settings,
 * audio and asset names, walk and camera bounds, marker points, a table of stage batches and a
 * table of pass conditions) and moves them through a binary stream. Serialize writes the base data
 * and then each persisted field in a fixed order. Deserialize reads them back in exactly that
 * order, so the two methods must always be changed together. The constructor fills in defaults
 * that Deserialize later overwrites. PreLoad hands the part's asset names and every stage batch to
 * a preloader.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
	public class PartInfo : DataStructure
	{
		/// <summary>
		/// nCopyID, nStageID and nPartID are the first three ints in the stream after the base
		/// data.
		/// </summary>
		[PartialSection("Serialize")]
		public int nCopyID = 0;
		[PartialSection("Serialize")]
		public int nStageID = 0;
		[PartialSection("Serialize")]
		public int nPartID = 0;
		/// <summary>
		/// Keyed stage batches. Serialize writes them as a count followed by a key, a presence flag
		/// and a body for each entry, and PreLoad walks every value.
		/// </summary>
		[PartialSection("Serialize")]
		public Dictionary<int, StageBatch> dictStageBatch = null;
        //破坏的索引
        public Dictionary<int, ObjInfo> DictBroken = null;
		//碰撞区域的索引
        public Dictionary<int, ObjInfo> DictPit = null;
        [PartialSection("Serialize")]
        public int nMonsterSpeed = 0;
        [PartialSection("Serialize")]
        public int nOpenPush = 0;

        [PartialSection("Serialize")]
        public int nHeroHurtTwinkleID = 0;
        [PartialSection("Serialize")]
        public float fHeroHurtTwinkleTime = 0;

        [PartialSection("Serialize")]
        public int nMonsHurtTwinkleID = 0;
        [PartialSection("Serialize")]
        public float fMonsHurtTwinkleTime = 0;

        //角色移动最大速度(ACT/Sec)
        [PartialSection("Serialize")]
		public int fHeroSpeedLeft = 0;
		[PartialSection("Serialize")]
		public int fHeroSpeedRight = 0;
		[PartialSection("Serialize")]
		public int fHeroSpeedUp = 0;
		[PartialSection("Serialize")]
		public int fHeroSpeedDown = 0;


		
		/// <summary>
		/// These seven audio strings are written one after another in the order they are declared
		/// here.
		/// </summary>
		[PartialSection("Serialize")]
		public String strBGMID;
        [PartialSection("Serialize")]
        public String strScene3DAudio;
        [PartialSection("Serialize")]
        public String heroFootEffect;
		[PartialSection("Serialize")]
		public String strBossBGM;
		[PartialSection("Serialize")]
		public String strAwardBGM;
		[PartialSection("Serialize")]
		public String strLoseBGM;
        [PartialSection("Serialize")]
        public String strSoundAmb;
        [PartialSection("Serialize")]
        public float buddy_skill_volume_ratio = 0;

		/// <summary>
		/// These three asset names, together with heroFootEffect, are the ones PreLoad registers.
		/// </summary>
		[PartialSection("Serialize")]
		public String strBaseAssetID;
        [PartialSection("Serialize")]
        public String strPickAssetID;
		//前景
		[PartialSection("Serialize")]
		public String strCameraAssetID;
        //跳跃推动的点，方向等信息
        [PartialSection("Serialize")]
        public LVector3 vecJumpPoint;
		//是否可以攻击
		[PartialSection("Serialize")]
		public Boolean bCanAttack;
		//是否可以自由移动
		[PartialSection("Serialize")]
		public Boolean bCanFreeMove = false;
		//有效左边界
		[PartialSection("Serialize")]
		public int nWalkBoundLeft = 0;
		//有效右边界
		[PartialSection("Serialize")]
		public int nWalkBoundRight = 0;
		//有效上边界
		[PartialSection("Serialize")]
		public float fWalkBoundUp = 0;
		//有效下边界
		[PartialSection("Serialize")]
		public float fWalkBoundDown = 0;

		[PartialSection("Serialize")]
		public int nCameraParamConfigId;

        //摄像机可移动区域下界标记
        [PartialSection("Serialize")]
		public int nCameraBoundLeft = 0;
		//摄像机可移动区域上界标记
		[PartialSection("Serialize")]
		public int nCameraBoundRight = 0;
		/// <summary>
		/// The offsets are stored next to the bounds. The logic-bound properties below return the
		/// raw bounds without applying them.
		/// </summary>
		[PartialSection("Serialize")]
		public int nCameraLeftOffset = 0;
		[PartialSection("Serialize")]
		public int nCameraRightOffset = 0;
		//摄像机逻辑可移动区域下界标记
        public int nCameraLogicBoundLeft { get { return nCameraBoundLeft; } }
		//摄像机逻辑可移动区域上界标记
		public int nCameraLogicBoundRight { get { return nCameraBoundRight; } }

        /// <summary>
        /// A two-component vector, read back with ReadVector2, unlike the three-component points.
        /// </summary>
        [PartialSection("Serialize")]
        public LVector2 vecPushMapGap;
		//是否需要关卡过渡界面
		[PartialSection("Serialize")]
		public Boolean bNeedReadyUI = false;
		//是否需要队伍过渡界面
		[PartialSection("Serialize")]
		public Boolean bNeedCopyName = false;
        [PartialSection("Serialize")]
        public LVector3 vecBossDropPoint;

        /// <summary>
        /// Neither written by Serialize nor read by Deserialize, so it never travels through the
        /// stream.
        /// </summary>
        public BatchCreatHero m_CreatHero = null;

        //相机移动到目标点时的俯仰角
        [PartialSection("Serialize")]
        public LVector3 vecCameraInitPos;

        /// <summary>
        /// Like m_CreatHero, this field and the others down to sceneAnimDatas (apart from
        /// PassConditions) are not part of the stream.
        /// </summary>
        public Dictionary<int, LVector3> dictBoatHitHeroForce;
        public Dictionary<int, String> dictBoatHitHeroAudio;

        /// <summary>
        /// Initialized here and again in the constructor. It is written last, after
        /// buddy_skill_volume_ratio, as a count followed by int key/value pairs.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, int> PassConditions = new Dictionary<int, int>();
        public List<SceneObjectShowOrHide> sceneObjectShowList;
        public Dictionary<int, SceneAnimData> sceneAnimDatas;   

        /// <summary>
        /// The write order here, not the declaration order, defines the format; for example,
        /// buddy_skill_volume_ratio comes after the stage batches even though it is declared among
        /// the audio fields. Every field marked with the Serialize section is written. DictBroken,
        /// DictPit and the other unmarked fields are not.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            // Base fields go first. Deserialize also starts with base.Deserialize, so both sides
            // begin at the same offset.
            base.Serialize(bw);
            
            bw.Write(nCopyID);
            bw.Write(nStageID);
            bw.Write(nPartID);
            bw.Write(nMonsterSpeed);
            bw.Write(nOpenPush);
            bw.Write(nHeroHurtTwinkleID);
            bw.Write(fHeroHurtTwinkleTime);
            bw.Write(nMonsHurtTwinkleID);
            bw.Write(fMonsHurtTwinkleTime);
            // The four hero speeds are ints, written as four-byte integers to match ReadInt32 in
            // Deserialize.
            bw.Write(fHeroSpeedLeft);
            bw.Write(fHeroSpeedRight);
            bw.Write(fHeroSpeedUp);
            bw.Write(fHeroSpeedDown);
            // Strings and vectors go through DataUtil. Deserialize uses its ReadString,
            // ReadVector3 and ReadVector2 counterparts at the same positions.
            DataUtil.Write(bw, strBGMID);
            DataUtil.Write(bw, strScene3DAudio);
            DataUtil.Write(bw, heroFootEffect);
            DataUtil.Write(bw, strBossBGM);
            DataUtil.Write(bw, strAwardBGM);
            DataUtil.Write(bw, strLoseBGM);
            DataUtil.Write(bw, strSoundAmb);
            DataUtil.Write(bw, strBaseAssetID); 
            DataUtil.Write(bw, strPickAssetID); 
            DataUtil.Write(bw, strCameraAssetID); 
            DataUtil.Write(bw, vecJumpPoint);
            bw.Write(bCanAttack);
            bw.Write(bCanFreeMove);
            bw.Write(nWalkBoundLeft);
            bw.Write(nWalkBoundRight);
            // The up/down walk bounds are floats and the left/right bounds are ints. The reads
            // must keep the same ReadSingle/ReadInt32 pairing.
            bw.Write(fWalkBoundUp);
            bw.Write(fWalkBoundDown);
            bw.Write(nCameraParamConfigId);
            bw.Write(nCameraBoundLeft);
            bw.Write(nCameraBoundRight);
            bw.Write(nCameraLeftOffset);
            bw.Write(nCameraRightOffset);
            DataUtil.Write(bw, vecPushMapGap); 
            bw.Write(bNeedReadyUI);
            bw.Write(bNeedCopyName);
            DataUtil.Write(bw, vecBossDropPoint); 
            DataUtil.Write(bw, vecCameraInitPos); 
            // A null table is written as a count of -1, so Deserialize can tell it apart from an
            // empty one (count 0). Example: {3: batch, 7: null} writes 2, then 3, true and the
            // batch body, then 7, false.
            if( dictStageBatch != null )
            {
                bw.Write(dictStageBatch.Count);
                foreach( KeyValuePair<int, StageBatch> p in dictStageBatch)
                {
                    bw.Write(p.Key);
                    // A null entry keeps its key but carries only a false flag and no body.
                    if( p.Value != null )
                    {
                        bw.Write(true);
                        p.Value.Serialize(bw);
                    }
                    else
                        bw.Write(false);
                }
            }
            else
                bw.Write(-1);
            // This value sits between the two tables in the stream, so moving it would shift every
            // read that follows.
            bw.Write(buddy_skill_volume_ratio);
            // 通关条件
            if( PassConditions != null )
            {
                // Uses the same -1 convention. Each pair is two ints; for example, {1: 5} writes
                // 1, 1, 5.
                bw.Write(PassConditions.Count);
                foreach( KeyValuePair<int, int> p in PassConditions )
                {
                    bw.Write(p.Key);
                    bw.Write(p.Value);
                }
            }
            else
                bw.Write(-1);
        }

        /// <summary>
        /// Reads fields in the order Serialize wrote them. A mismatch at any position misaligns
        /// every field after it.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nCopyID = br.ReadInt32();
            nStageID = br.ReadInt32();
            nPartID = br.ReadInt32();
            nMonsterSpeed = br.ReadInt32();
            nOpenPush = br.ReadInt32();
            nHeroHurtTwinkleID = br.ReadInt32();
            fHeroHurtTwinkleTime = br.ReadSingle();
            nMonsHurtTwinkleID = br.ReadInt32();
            fMonsHurtTwinkleTime = br.ReadSingle();
            fHeroSpeedLeft = br.ReadInt32();
            fHeroSpeedRight = br.ReadInt32();
            fHeroSpeedUp = br.ReadInt32();
            fHeroSpeedDown = br.ReadInt32();
            strBGMID = DataUtil.ReadString(br);
            strScene3DAudio = DataUtil.ReadString(br);
            heroFootEffect = DataUtil.ReadString(br);
            strBossBGM = DataUtil.ReadString(br);
            strAwardBGM = DataUtil.ReadString(br);
            strLoseBGM = DataUtil.ReadString(br);
            strSoundAmb = DataUtil.ReadString(br);
            strBaseAssetID = DataUtil.ReadString(br);
            strPickAssetID = DataUtil.ReadString(br);
            strCameraAssetID = DataUtil.ReadString(br);
            vecJumpPoint = DataUtil.ReadVector3(br);
            bCanAttack = br.ReadBoolean();
            bCanFreeMove = br.ReadBoolean();
            nWalkBoundLeft = br.ReadInt32();
            nWalkBoundRight = br.ReadInt32();
            fWalkBoundUp = br.ReadSingle();
            fWalkBoundDown = br.ReadSingle();
            nCameraParamConfigId = br.ReadInt32();
            nCameraBoundLeft = br.ReadInt32();
            nCameraBoundRight = br.ReadInt32();
            nCameraLeftOffset = br.ReadInt32();
            nCameraRightOffset = br.ReadInt32();
            vecPushMapGap = DataUtil.ReadVector2(br);
            bNeedReadyUI = br.ReadBoolean();
            bNeedCopyName = br.ReadBoolean();
            vecBossDropPoint = DataUtil.ReadVector3(br);
            vecCameraInitPos = DataUtil.ReadVector3(br);
            {
                // -1 means the table was null when it was written. In that case dictStageBatch is
                // left as it was, which for a fresh instance is the constructor's empty
                // dictionary.
                int nCount = br.ReadInt32();
                if( nCount != -1 )
                {
                    // nCount is used only as the initial capacity. Entries are added with Add, so
                    // a repeated key in the stream throws ArgumentException.
                    dictStageBatch = new Dictionary<int, StageBatch>(nCount);
                    for( int i = 0; i < nCount; ++i)
                    {
                        int nKey = br.ReadInt32();
                        StageBatch value = null;
                        // The presence flag decides whether a body follows. A false flag stores
                        // null under the key.
                        if (br.ReadBoolean())
                        {
                            value = new StageBatch();
                            value.Deserialize(br);
                        }                        
                        dictStageBatch.Add(nKey, value);
                    }
                }
            }
            buddy_skill_volume_ratio = br.ReadSingle();
            {// 通关条件
                // Same layout as the stage table but without presence flags, since the values are
                // plain ints. On -1 the existing PassConditions stays in place.
                int nCount = br.ReadInt32();
                if( nCount != -1 )
                {
                    PassConditions = new Dictionary<int, int>(nCount);
                    for( int i = 0; i < nCount; ++i )
                    {
                        int nKey = br.ReadInt32();
                        int nValue = br.ReadInt32();
                        PassConditions.Add(nKey, nValue);
                    }
                }
            }
            // Runs only after every field, including both tables, has been read.
            Deserialize_End();
        }

        /// <summary>
        /// 创建一个PartInfo，接口中的的参数值和类成员变量的初始值一致
        /// </summary>
        public PartInfo()
        {
            // Sets the defaults that Deserialize would replace. The empty dictionaries let PreLoad
            // iterate and Serialize write zero counts on an instance that was never deserialized.
            dictStageBatch = new Dictionary<int, StageBatch>(0);
            PassConditions = new Dictionary<int, int>();
            bNeedReadyUI = false;
            bNeedCopyName = false;
            // The boss drop point defaults to (-1, -1, -1) rather than the zero vector.
            vecBossDropPoint = new LVector3(-1, -1, -1);
            nMonsterSpeed = 0;
            nCameraParamConfigId = 0;
            nCameraLeftOffset = 0;
            nCameraRightOffset = 0;
            nOpenPush = 0;
        }
        /// <summary>
        /// Registers the part's own asset names with the preloader, then asks each stage batch to
        /// register its assets. envir and matchType are only passed on to the batches. The loop
        /// reads every value of dictStageBatch, so the dictionary and each of its entries must be
        /// non-null.
        /// </summary>
        public void PreLoad(IPreLoad preload, eUseEnvir envir, MatchType matchType)
        {
            preload.AddPreLoadAsset(heroFootEffect);
            preload.AddPreLoadAsset(strBaseAssetID);
            preload.AddPreLoadAsset(strPickAssetID);
            preload.AddPreLoadAsset(strCameraAssetID);
            //预加载环境复制资源
            foreach (var it in dictStageBatch)
                it.Value.PreLoad(preload, envir, matchType);
        }
	}
}
