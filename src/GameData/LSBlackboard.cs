
/*
 * Shared AI counters: caps on assigned and assaulting partners and how often each has happened.
 */
namespace GameData
{
public class LSBlackboard
{
    public int AssignMax;           //指派的伙伴         
    public int AssaultMax;           //突袭的伙伴       
    public int AssignCount;         //被指派了锁定主角         
    public int AssaultCount;        //被讨厌主角次数
}
}
