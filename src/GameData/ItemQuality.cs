/*
 * Numbers item quality tiers implicitly in declaration order, from 0 for Item_Quality_Gray to 10
 * for Item_Quality_DarkRed, so inserting a member shifts every later value.
 */
namespace GameData
{
    public enum ItemQuality
    {
        Item_Quality_Gray,
        Item_Quality_White,
        Item_Quality_Green,
        Item_Quality_Blue,
        Item_Quality_Purple,
        Item_Quality_Orange,
        Item_Quality_Gold,
        Item_Quality_Greenblue,
        Item_Quality_Pink,
        Item_Quality_BrilliantYellow,
        Item_Quality_DarkRed
    }
}
