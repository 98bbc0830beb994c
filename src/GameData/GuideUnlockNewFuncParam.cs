/*
 * Holds the unlock animation's eight settings as fields, in the same order as the pipe-separated
 * parts of the summary. track_destination is the end point of the motion, and the six floats are
 * paired durations and delays.
 */
namespace GameData
{
    /// <summary>
    /// 新功能开启动画参数: 功能标题name|运动轨迹终点|运动轨迹动画时间|动画开始延时|文字背景渐变动画时间|动画开始延时|文字内容渐变动画时间|动画开始延时
    /// </summary>
    public class GuideUnlockNewFuncParam
    {
        public string funcSprName;
        public LVector3 track_destination;
        public float track_move_duration;
        public float track_move_delay;
        public float track_alpha_duration;
        public float track_alpha_delay;
        public float content_alpha_duration;
        public float content_alpha_delay;
    }
}
