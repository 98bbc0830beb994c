/*
 * Holds a point in time as separate year-to-millisecond long fields, each starting at zero.
 */
namespace GameData
{
    public class DataTimeObj
    {
        public long Year = 0;

        public long Month = 0;

        public long Day = 0;

        public long Hour = 0;

        public long Minute = 0;

        public long Second = 0;

        public long Millisecond = 0;
    }
}
