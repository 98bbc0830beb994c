/*
 * Guild configuration records (levels, icons, position rights, notices, donations, skills,
 * challenges, tech, loading screens and tips), held as plain field bags that other code fills and
 * reads. GuildPlayerSkillLevel adds behaviour: it turns its attribute dictionary into display
 * strings through the attribute exchange data reached via DataLayer. It also sums a combat rating
 * from that same dictionary, computing it lazily and caching it in totalFight. TipsInfo is the one
 * record with its own binary form, and its Serialize and Deserialize must keep the same field
 * order.
 */
using System.Collections.Generic;

namespace GameData
{ 
    /// <summary>
    /// 军团等级信息
    /// </summary>
    public class GuildLevel
    {
      public int  nLevel;            //等级
      public int  nNeedExp;         //升级所需军团经验

      public int  nCoins;                      //装备包

      public int  nMemberLimit;            //副军团长上限
      public int  nViceLimit;              //副军团长上限

      public int  nMaxSkillLevel;          //传功所需最大等级
      public int  nDonateProfit;              //开启贡献获利百分比
    }

    /// <summary>
    /// 军团图标信息
    /// </summary>
    public class GuildIcon
    {
      public int  nIconIndex;       //图标
      public string sDesc;       //描述
 
      public string sAtlas;  //图集名
      public string sIconName;                //图片名
    }

    /// <summary>
    /// 军团权限信息
    /// </summary>
    public class GuildAuthority
    {
      public EnPositionType enPositionType;            //职位
      public string   sName;               //职位名称
      public int   nTransfer;               //禅让   
      public int   nAppoint;                 //任命
      public int   nDismiss;                 //罢免
      public int   nApprove;            //审批申请
      public int   nSetUp;               //军团设置
      public int   nDelateTime;         //撤防加速时间
      public int   nTechManagement;         //科技管理
      public int   nApplyType;         //申请类型
      public int   nOpenGuildChallenge;    //军团副本
    }

    /// <summary>
    /// 军团公告信息
    /// </summary>
    public class GuildNotice
    {
      public int     nType;              //类型
      public string  sDesc;          //描述
      public string  sStrInfo;          //信息
    }

    /// <summary>
    /// 军团捐赠信息
    /// </summary>
    public class GuildDonate
    {
        public EnDiscussType nType;      //捐赠库类型
        public string     strName;       //名称
        public int        _tag;           //淘汰标记

        public string strOpenTime; //活动时间
        public string strConsume; //每次刷新瓷器随机奖励消耗

        public int nConsumeItemId;  //消耗id
        public int nConsumeItemCount;       //消耗数目
        public int nContribute;       //贡献

        public int nGuildExp;       //奖励军团经验
        public int nGuildPoint;       //奖励军团繁荣
        public int nGuildCoin;            //奖励军团资金

        /// <summary>
        /// Starts as an empty string rather than null, so readers can use it before it is filled.
        /// </summary>
        public string randomRewards = string.Empty;          //捐赠次数和经验数据

        public int nGuildCountTimes;   //刷新方式
    }

    /// <summary>
    /// 军团技能信息
    /// </summary>
    public class GuildSkillLevel
    {
      public int      nID;             //技能ID
      public int      nLevel;         //技能等级
      public string   strName;        //技能名称
      public string   strDesc;        //技能描述
      public int      nNeedGold;      //技能研究所需军团资金    //其它
      public int      nGuildLevel;    //研究技能所需军团等级

      public string   strIcon;      //图标名称
      public string   strAtlas;      //图集名称
    }

    public class ConsumeItem
    {
        public string name;
        /// <summary>
        /// Both id and count stay 0 until filled.
        /// </summary>
        public int id = 0;
        public int count = 0;
    }

    public class GuildPlayerSkillLevel   //军团技能
    { 
      public int      nID;             //技能ID
      public int      nLevel;         //技能等级
      public int   nNeedTrainingLevel;       //所需传功等级
      public int  nNeedPlayerLevel;          //人物等级
      public string   strName;        //技能名
      public string   strDesc;        //技能描述
      public string strAtlas;          //bg
      public string  strIcon;          //图标
      public List<ConsumeItem> consumeList;      //消耗
      /// <summary>
      /// Must be assigned before any method below runs, because each one enumerates it with no null
      /// check. Entries are visited in dictionary enumeration order, and that order decides the
      /// order of pieces in every built string.
      /// </summary>
      public Dictionary<int, int> attrDic;         //军团技能属性，k:属性key,v:属性值

        /// <summary>
        /// Joins the name of every attribute key back to back with no separator, fetching each name
        /// with the second argument true. An empty dictionary yields an empty string.
        /// </summary>
        public string GetAttrAddNameDesc()
        {
            string attrAddInfo = "";
            var it = attrDic.GetEnumerator();
            while (it.MoveNext())
            {
                int key = it.Current.Key;
                string sAttrName = attrData.GetAttrName(key, true);
                attrAddInfo += sAttrName;
            }
            return attrAddInfo;
        }
        /// <summary>
        /// Builds a string of each attribute's formatted value followed by two spaces, in
        /// dictionary order. The int value is widened to double before it is passed for formatting.
        /// </summary>
        public string GetAttrAddValueDesc()
        {
            string attrAddInfo = "";
            var it = attrDic.GetEnumerator();
            while (it.MoveNext())
            {
                int key = it.Current.Key;
                double nValue = it.Current.Value;
                string sAttrValue = attrData.GetAttrValueView(key, nValue, false, false);
                attrAddInfo += string.Format("{0}  ", sAttrValue);
            }
            return attrAddInfo;
        }
        /// <summary>
        /// Produces "name+value" followed by two spaces for each attribute, so two entries give two
        /// such pieces. Names here are fetched with false, unlike GetAttrAddNameDesc.
        /// </summary>
        public string GetAttrAddDesc()
        {
            string attrAddInfo = "";
            var it = attrDic.GetEnumerator();
            while (it.MoveNext())
            {
                int key = it.Current.Key;
                double nValue = it.Current.Value;
                string sAttrName = attrData.GetAttrName(key, false);
                string sAttrValue = attrData.GetAttrValueView(key, nValue, false, false);
                attrAddInfo += string.Format("{0}+{1}  ", sAttrName, sAttrValue);
            }
            return attrAddInfo;
        }

        /// <summary>
        /// Resolved through the DataLayer singleton on every access rather than stored, so it
        /// reflects whatever exchange data the layer holds at call time.
        /// </summary>
        private AttrExchangeData attrData
        {
            get { return DataLayer.Instance.attrExchangeData; }
        }
        /// <summary>
        /// 玩家技能总战力
        /// </summary>
        public int totalFight = 0;

        /// <summary>
        /// Only attribute IDs from e_sealstrong up to but not including chartsecondclass count.
        /// Entries with a value or fight ratio of 0 or below add nothing. Each contribution is
        /// value times ratio truncated to int, so value 10 with ratio 0.35 adds 3, and fractions
        /// are lost per entry rather than on the total. The sum overwrites totalFight.
        /// </summary>
        private void CalucatePlayerSkillTotalFight()
        {
            var it = attrDic.GetEnumerator();
            int fightvalue = 0;
            while (it.MoveNext())
            {
                AttrID attrId = (AttrID)it.Current.Key;
                //只统计共鸣值
                if (attrId < AttrID.e_sealstrong || attrId >= AttrID.chartsecondclass)
                    continue;

                double nValue = it.Current.Value;
                if (nValue <= 0)
                    continue;
                double ratio = attrData.GetEquipFightRatio(attrId);
                if (ratio <= 0)
                    continue;

                fightvalue = fightvalue + (int)((int)nValue * ratio);
            }
            this.totalFight = fightvalue;
        }

        /// <summary>
        /// Computes only while totalFight is 0. A nonzero result is cached, so later edits to
        /// attrDic are not reflected unless totalFight is reset to 0. A set whose rating comes out
        /// 0 is recomputed on every call.
        /// </summary>
        public int GetFightSoulTotalFight()
        {
            if (totalFight == 0)
                this.CalucatePlayerSkillTotalFight();

            return totalFight;
        }
    } 

    /// <summary>
    /// 军团挑战表
    /// </summary>
    public class GuildChallengeTableInfo
    { 
      public int     id;                     //ID
      public string  name;                  //关卡名字
      public string  desc;                  //关卡描述
      public bool isNeedUnlock;    //是否需要解锁
      public int unlockConsume;         //解锁消耗

      public long     duration;         //活动持续时间

      public int     needGuildLevel;  //挑战所需要的军团等级 

      public int challengeTimes;//挑战次数
      public bool canBuyTimes = false;//是否可以购买

      /// <summary>
      /// Starts as an empty list, so it can be enumerated even when no drops were added.
      /// </summary>
      public List<ItemData> maybeDrop = new List<ItemData>();       //奖励掉落
    }

    /// <summary>
    /// 军团副本所需类型
    /// </summary>
    public class GuildChallengeCopyTableInfo
    {
        public int copyId;  //副本id
        public string challengeName;        //副本名字
        public string challengeAtlas;      //副本地段
        public string challengeSprite;      //副本立绘
    }

    /// <summary>
    /// 军团科技信息
    /// </summary>
    public class GuildTechInfo
    {
        public EnGuildTechType nType;                     //类型
        public int nLevel;
    }

    public class LoadingInfo
    {
        public string strName;   //界面

        public string strTextureID;   //图集

        public int nWeight = 0;     //权重
    }

    public class TipsInfo : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public string strTips;  //内容
        [PartialSectionAttribute("Serialize")]
        public int nWeight = 0;     //权重
        [PartialSectionAttribute("Serialize")]
        public string strAltas; //图标

        [PartialSectionAttribute("Serialize")]
        public int ID = 0; //ID

        /// <summary>
        /// Writes the base fields first, then strTips, nWeight, strAltas and ID. Strings go through
        /// DataUtil, and ints are written as raw 32-bit values.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);

            DataUtil.Write(bw, strTips);
            bw.Write(nWeight);

            DataUtil.Write(bw, strAltas);
            bw.Write(ID);
        }


        /// <summary>
        /// Reads in exactly the order Serialize writes, so reordering either method without the
        /// other misaligns every later field. Deserialize_End runs only after all four fields are
        /// read.
        /// </summary>
        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);

            strTips = DataUtil.ReadString(br);
            nWeight = br.ReadInt32();

            strAltas = DataUtil.ReadString(br);
            ID = br.ReadInt32();

            Deserialize_End();
        }
    }
}
