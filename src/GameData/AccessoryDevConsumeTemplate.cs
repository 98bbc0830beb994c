/*
 * Holds one quality-and-level row of accessory development costs as item-id to count maps for
 * enhancing and refining. AccessoryTemplateData fills it from the consume table, and the
 * constructor creates the maps empty so they exist before ParseDictionaryByString fills them.
 */
using System.Collections.Generic;

namespace GameData;

public class AccessoryDevConsumeTemplate
{
    public int nQuality; //品质
    public int nNeedDevLV; //针对强化的等级。发生改变的时候会有变化的压力
    public int attrPercent;
    public Dictionary<int, int> enhanceConsumeDic; //强化所需物品
    public Dictionary<int, int> refineConsumeDic; //精炼所需物品

    //modify /**新增道具锻造配置表里配置的额外消耗*/ 假如所需数量超过道具自带的数量时 会自动扣除锻造配置表中的额外道具
    public Dictionary<int, int> refineConsumeOtherDic; //精炼所需物品

    public AccessoryDevConsumeTemplate()
    {
        enhanceConsumeDic = new Dictionary<int, int>();
        refineConsumeDic = new Dictionary<int, int>();
        //modify /**新增道具锻造配置表里配置的额外消耗*/ 假如所需数量超过道具自带的数量时 会自动扣除锻造配置表中的额外道具
        refineConsumeOtherDic = new Dictionary<int, int>();
    }
}
