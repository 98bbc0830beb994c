namespace GameData;

public class AccessoryDevRatioTemplate
{
    public int nAccScore; //装备评分
    /// <summary>
    /// The ratio lookup relies on these rows being in ascending order of this level.
    /// </summary>
    public int nNeedDevLV; //强化要求等级扩散型从1开始 随着等级的上升而添加 
    public int nEnhanceDevRatio; //强化等级下的加成
    public int nRefineDevRatio; //精炼等级下的加成
}
