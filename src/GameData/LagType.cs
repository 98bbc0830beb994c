/*
 * Names two lag sources, network delay at 0 and logic frame delay at 1.
 */
namespace GameData
{
    public enum LagType 
    {
        NetLag = 0,//网络延时
        LogicLag = 1, //逻辑帧延时

    }
}
