/*
 * Groups one lottery entry's type, prize, icon asset, count and item id as a struct.
 */
namespace GameData
{
    public struct LotteryData
    {
        public int type;
        public string prize;
        public string iconAssets;
        public int num;
        public int nItemID;
    }
}
