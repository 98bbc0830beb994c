/*
 * Turns a copy grade into a sprite name and lists the element sprite names.
 */
namespace GameData
{
    public class CopyGradeSprite
    {
        public static string GetSprByGrade(CopyGrade grade)
        {
            // S through C map to pingfen01 through pingfen04. Any other grade value gives an empty
            // string, which is not a sprite name.
            switch(grade)
            {
                case CopyGrade.C:
                    return "pingfen04";
                case CopyGrade.B:
                    return "pingfen03";
                case CopyGrade.A:
                    return "pingfen02";
                case CopyGrade.S:
                    return "pingfen01";
                default:
                    return "";
            }
        }
    }

    public class ElementSpr
    {
        /// <summary>
        /// The index into this array picks the element sprite, so the order of the entries matters
        /// to anyone who indexes it.
        /// </summary>
        public static string[] arrStr = { "spr_huo", "spr_bing", "spr_lei", "spr_du", "spr_guang", "spr_an"};
    }
}
