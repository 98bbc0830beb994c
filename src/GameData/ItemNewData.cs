/*
 * Holds the start position for item drops and the currency item IDs declared in ItemDefine.
 */
namespace GameData
{
    public struct sItemDropParam
    {
        public LVector3 vecDropingStartPos;

        /// <summary>
        /// Returns a fresh value with the start position at LVector3.zero; it does not reset an
        /// existing value.
        /// </summary>
        public static sItemDropParam Clear()
        {
            sItemDropParam info = new sItemDropParam();
            info.vecDropingStartPos = LVector3.zero;

            return info;
        }
    }



    /// <summary>
    /// These are public static fields, not constants, so code can reassign them at run time.
    /// </summary>
    public class ItemDefine
    {
        /// <summary>
        /// 金币
        /// </summary>
        public static int g_Item_JB_ID = 7;

        /// <summary>
        /// 元宝
        /// </summary>
        public static int g_Item_YB_ID = 6;

        /// <summary>
        /// 军饷
        /// </summary>
        public static int g_Item_JY_ID = 101;
    }
}
