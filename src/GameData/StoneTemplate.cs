/*
 * Holds stone upgrade figures as plain fields; only QHAttribute is created up front, and isMatrix
 * defaults to false.
 */
using protocol;
namespace GameData
{
    public class StoneTemplate 
    {
        public bool isMatrix = false;
        public BaseItem QHAttribute = new BaseItem();
        public int m_nSubtype;
        public int qhExp;
        public int exp;
        public int frontType;
        public int m_nQhMax;
        public int levelAdd;
    } 
}
