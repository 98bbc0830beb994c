/*
 * Builds a dictionary of seven-day login rewards keyed by the source login table's keys. Each
 * table row is copied into a SevenDaysLoginRewardData with its reward string parsed into items.
 * Initialize creates the dictionary and then loads it.
 */
namespace JalreRia
{
    using System.Collections.Generic;
    using GameData;
    using Tableload;
    

    public class SevenDaysLoginRewardData
    {
        public int dayId;
        public List<GameData.ItemData> rewardLst;
        public bool bIsUseSprite;
        public string atlas;
        public string sprite;
        public string itemDesc;

    }

	public class SevenDaysLoginData : StaticData
	{
        //ID， 奖励文字， 奖励图片
        public Dictionary<int, SevenDaysLoginRewardData> mSevenDaysRewardData;

        public SevenDaysLoginData ()
		{
		}

		public override bool Initialize()
		{
            mSevenDaysRewardData = new Dictionary<int, SevenDaysLoginRewardData>();
            LoadCopyMainReward();
			return true;
		}

        void LoadCopyMainReward()
        {
            mSevenDaysRewardData.Clear();

            Dictionary<int, StrucCTblSevenDaysLogin>.Enumerator dailyRewardInfo = tablemgr.Instance.g_oTblSevenDaysLogin.m_hTblSevenDaysLogin.GetEnumerator();
            while (dailyRewardInfo.MoveNext())
            {
                SevenDaysLoginRewardData RewardData = new SevenDaysLoginRewardData();
                RewardData.dayId = dailyRewardInfo.Current.Value.m_nID;
                RewardData.rewardLst = GameData.RewardData.GetListItems(dailyRewardInfo.Current.Value.m_strReward);
                // A zero in the table column gives true, and any nonzero value gives false.
                RewardData.bIsUseSprite = dailyRewardInfo.Current.Value.m_nRewardIsUseSprite != 0 ? false : true;
                RewardData.atlas = dailyRewardInfo.Current.Value.m_strAtlas;
                RewardData.sprite = dailyRewardInfo.Current.Value.m_strSprite;
                RewardData.itemDesc = dailyRewardInfo.Current.Value.m_strItemDesc;
                // Keys come from the source dictionary, so Add never meets a duplicate here.
                mSevenDaysRewardData.Add(dailyRewardInfo.Current.Key, RewardData);

            }
            // Clears the table manager's reference once the rows are copied, so a second load
            // would find no table to read.
            tablemgr.Instance.g_oTblSevenDaysLogin = null;
        }
    }    

}
