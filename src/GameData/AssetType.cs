/*
 * Names asset categories with explicit values 0 to 10, so reordering keeps each number;
 * AssetType_None at 0 is also the enum's default.
 */
namespace GameData
{
    public enum AssetType
    {
        AssetType_None = 0,
        AssetType_Level = 1,
        AssetType_Hero = 2,
        AssetType_Monster = 3,
        AssetType_Npc = 4,
        AssetType_Obj = 5,
        AssetType_Audio = 6,
        AssetType_Effect = 7,
        AssetType_Missile = 8,
        AssetType_MissileLaunchar = 9,
        AssetType_Broken = 10,   //破碎状态贴图
    }
}
