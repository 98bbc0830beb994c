
namespace GameData
{
    /// <summary>
    /// 数值转换处理：float和int之间的转换
    /// </summary>
    public class LockStepImporter
    {
        /// <summary>
        /// 帧数转换
        /// </summary>
        public static int TimeToFrame(float fTime)
        {
            // The cast truncates toward zero, so a partial frame is dropped rather than rounded
            // up.
            return (int) (fTime * Config.FRAME_RATE);
        }

    }

    

}
