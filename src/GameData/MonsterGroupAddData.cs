/*
 * Plain record of monster scaling values for one group and head count.
 */
namespace GameData
{
    public class MonsterGroupAddData
    {
        public int groupId;
        public int headCount;
        public int commonAttack;
        public int commonDefence;
        public int HpParam;

    }
}
