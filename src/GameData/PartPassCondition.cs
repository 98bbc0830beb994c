/*
 * Names conditions for switching to the next level part, numbered 0 to 3.
 */
namespace GameData
{
    public enum PartPassCondition
    {
        KillAll, //击杀所有上一层level中刷的怪物就可以切换
        KillNum, //击杀上一层中指定怪物就可以切换
        KillPid, //击杀位置指定的怪物会切换
        BornBatch,//第几批怪刷出就自动切换成下一层level
        
    }
}
