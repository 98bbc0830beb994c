/*
 * Supplies color markup for UI text. It holds arrays and constants of bracketed hex color tags,
 * and formatters that color a current amount green when it meets a requirement and red when it
 * falls short. Tag colors are closed with "[-]", while the UGUI variants use the rich-text
 * <color=#...> form.
 */
namespace GameData
{
    public class FWFontStyle
    {
        /// <summary>
        /// FontColors and FontUGUIColors list the same eleven hex values in the same order, with
        /// and without brackets, so one index picks the same color in both; change them together.
        /// </summary>
        public static string[] FontColors = new string[] { "[788296]", "[ffffff]", "[06fe00]", "[87c3ff]", "[ee03fd]", "[fc9c1f]", "[f7f175]", "[fe0000]", "[fa89f3]", "[00ffe4]", "[fb5656]" };
        public static string[] FontUGUIColors = new string[] { "788296", "ffffff", "06fe00", "87c3ff", "ee03fd", "fc9c1f", "f7f175", "fe0000", "fa89f3", "00ffe4", "fb5656" };
        public static string[] HeroFontColors = new string[] { "[FFFFFF]", "[3FD33C]", "[00EAFF]", "[E450FF]", "[F5793C]", "[FF0000]" };
        public const string FontColor_Black = "[000000]";
        public const string FontColor_Blue1 = "[00EAFF]";
        public const string FontColor_Blue2 = "[00A5E2]";
        public const string FontColor_Gold = "[FFF000]";
        public const string FontColor_Gray = "[999999]";
        public const string FontColor_Green1 = "[3FD33C]";
        public const string FontColor_Green2 = "[00FF00]";
        public const string FontColor_Green3 = "[90FF00]";
        public const string FontColor_Orange = "[F5793C]";
        public const string FontColor_Orange1 = "[ffa800]";
        public const string FontColor_Purple = "[E450FF]";
        public const string FontColor_Red = "[FF0000]";
        public const string FontColor_Red2 = "[F0240D]";
        public const string FontColor_Red3 = "[E60012]";
        public const string FontColor_White = "[FFFFFF]";
        public const string FontColor_White1 = "[E6D3C0]";
        public const string FontColor_Yellow = "[ECD69A]";
        public const string FontColor_Yellow2 = "[FEB729]";
        public const string FontColor_Yellow3 = "[41DAFF]";
        public const string FontColor_Yellow4 = "[FAF12E]";
        public const string FontColor_Green = "[00B608]";
        public static string[] SweepingFontColors = new string[] { "[788296]", "[5e5c5c]", "[108900]", "[2c5cba]", "[940ca9]", "[cc5900]", "[945d00]", "[fe0000]", "[ed47ff]", "[00b29c]", "[fb5656]" };
        public const string UGUIFontColor_Green3 = "<color=#90FF00>";
        public const string UGUIFontColor_Orange1 = "<color=#ffa800>";
        public const string UGUIFontColor_Red = "<color=#FF0000>";

        /// <summary>
        /// The &gt;= comparison counts an exact match as met, so 5 of 5 shows green.
        /// </summary>
        public static string FormatReqProperty(int myNum, int reqNum)
        {
            string str = (myNum >= reqNum) ? "[00FF00]" : "[FF0000]";
            return ((str + str + myNum.ToString() + "[-]/[FFFFFF]") + reqNum.ToString() + "[-]");
        }

        /// <summary>
        /// With abbr, both numbers pass through DataUtil.NumberParseToString first. Without
        /// numColor, 3 against 10 gives "[FF0000]3[-]/10". With numColor, the slash and the
        /// requirement are wrapped in that tag.
        /// </summary>
        public static string FormatRedOrGreen(int myNum, int reqNum, bool abbr = false, string numColor = "")
        {
            string reqText = reqNum.ToString();
            string myText = myNum.ToString();
            if (abbr)
            {
                reqText = DataUtil.NumberParseToString((long) reqNum);
                myText = DataUtil.NumberParseToString((long) myNum);
            }
            string color = (myNum >= reqNum) ? "[90FF00]" : "[FF0000]";
            if (numColor == "")
            {
                return ((color + myText + "[-]/") + reqText);
            }
            return (((color + myText + "[-]") + numColor) + "/" + reqText + "[-]");
        }

        /// <summary>
        /// Uses the same layout as FormatRedOrGreen, with darker green and red tags.
        /// </summary>
        public static string FormatRedOrGreenNew(int myNum, int reqNum, bool abbr = false, string numColor = "")
        {
            string reqText = reqNum.ToString();
            string myText = myNum.ToString();
            if (abbr)
            {
                reqText = DataUtil.NumberParseToString((long) reqNum);
                myText = DataUtil.NumberParseToString((long) myNum);
            }
            string color = (myNum >= reqNum) ? "[407600]" : "[BF3434]";
            if (numColor == "")
            {
                return ((color + myText + "[-]/") + reqText);
            }
            return (((color + myText + "[-]") + numColor) + "/" + reqText + "[-]");
        }

        /// <summary>
        /// Shows only the requirement, colored by comparing myNum to it. When stringFormat is
        /// given, the requirement text is passed to string.Format as {0}.
        /// </summary>
        public static string FormatRedOrGreenValue(int myNum, int reqNum, bool abbr = false, string stringFormat = "")
        {
            string reqText = reqNum.ToString();
            if (abbr)
            {
                reqText = DataUtil.NumberParseToString((long) reqNum);
            }
            string color = (myNum >= reqNum) ? "[90FF00]" : "[FF0000]";
            if (!string.IsNullOrEmpty(stringFormat))
            {
                return color + string.Format(stringFormat, reqText) + "[-]";
            }
            return (color + reqText + "[-]");
        }

        /// <summary>
        /// The requirement comes first here and the current amount second, the reverse of the
        /// formatters above. bflag shows the current amount followed by a white requirement;
        /// otherwise only the colored requirement is shown.
        /// </summary>
        public static string FormatReqYb(int reqNum, int myNum, bool bflag = false)
        {
            string str = (myNum >= reqNum) ? "[00FF00]" : "[FF0000]";
            if (bflag)
            {
                return (((str + myNum.ToString() + "[-]/[FFFFFF]") + reqNum.ToString() + "[-]"));
            }
            return (str + reqNum.ToString() + "[-]");
        }

        /// <summary>
        /// Gives the same strings as FormatReqYb for the same arguments.
        /// </summary>
        public static string FormatReqYl(int reqNum, int myNum, bool bflag = false)
        {
            string str = (myNum >= reqNum) ? "[00FF00]" : "[FF0000]";
            if (bflag)
            {
                return (((str + myNum.ToString() + "[-]/[FFFFFF]") + reqNum.ToString() + "[-]"));
            }
            return (str + reqNum.ToString() + "[-]");
        }
    }
}
