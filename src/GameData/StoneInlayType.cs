/*
 * Holds three integer stone type values with no logic of its own.
 */
namespace GameData
{
    public class StoneInlayType
    {
        public int stone1Type;
        public int stone2Type;
        public int stone3Type;
    }
}
