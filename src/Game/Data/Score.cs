/*
 * Score pairs a userid and nickname with a score, and ScoreData adds an idx that its text form
 * puts first.
 */
namespace Game.Data
{
    /// <summary>
    /// 分数
    /// </summary>
    public  class Score 
    {
        public  int userid;

        public  int score;

        public  string nickname;

        public override string ToString()
        {
            return string.Format("userid:{0},score:{1},nickname:{2}",userid,score,nickname);
        }
    }

    /// <summary>
    /// 带索引的分数数据
    /// </summary>
    public class ScoreData : Score
    {
        public int idx;

        public override string ToString()
        {
            // Same format as Score.ToString, with idx prepended.
            return string.Format("idx:{0},userid:{1},score:{2},nickname:{3}",idx,userid,score,nickname);
        }
    }
}
