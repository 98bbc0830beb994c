/*
 * Value type for a red-point marker. Clear builds a new value with type None and count zero on
 * every read.
 */
namespace GameData
{
    public struct RedPointData
    {
        public RedPointType curRedPointType;
        public int redPointCount;
        public static RedPointData Clear
        {
            get
            {
                RedPointData data;
                data.curRedPointType = RedPointType.RedPointType_None;
                data.redPointCount = 0;
                return data;
            }
        }
    }
}
