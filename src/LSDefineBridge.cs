/// <summary>
/// Turns a separator-delimited string of three numbers into an LVector3 and can re-emit it as
/// integers scaled by a ratio, alongside shared static scale constants.
/// </summary>
public class LSDefineBridge
{
    public static int LS_COORD_SCALE = 10000;
    public static int LS_RATIO_BASE = 1000;
    public static int LS_PERCENT_RATE = 100;
    public static int LS_RATIO_100 = 100;
    public static int LS_FRAME_RATE;
    public static LVector3 ParseVec(string strVec, char splitMark = ',')
    {
        if (string.IsNullOrEmpty(strVec))
        {
            return LVector3.zero;
        }
        
        LVector3 ret = LVector3.zero;
        // Double quotes are stripped first so a quoted value such as "1,2,3" in quotes still
        // splits into plain numbers.
        strVec = strVec.Replace("\"", "");
        string[] tmp = strVec.Split(splitMark);
        // Fewer than three parts yields the zero vector, and parts beyond the third are ignored.
        if (tmp.Length < 3)
            return ret;
        ret.x = float.Parse(tmp[0]);
        ret.y = float.Parse(tmp[1]);
        ret.z = float.Parse(tmp[2]);
        return ret;
    }
    public static string Vector3_To_StrVector3(string strVec, int ratio, char splitMark = ',')
    {
        LVector3 vec = ParseVec(strVec, splitMark);
        // The cast truncates toward zero, so "1.25,2,3" with ratio 1000 gives 1250, 2000 and 3000.
        int ratioX = (int)(vec.x * ratio);
        int ratioY = (int)(vec.y * ratio);
        int ratioZ = (int)(vec.z * ratio);
        // Argument 0 is the separator, placed between the three scaled values.
        return string.Format("{1}{0}{2}{0}{3}", splitMark, ratioX, ratioY, ratioZ);
    }
}
