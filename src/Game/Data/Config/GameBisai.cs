/*
 * Groups the bisaiConfig entries that belong to one gameid.
 */
namespace Game.Data.Config
{
    public class GameBisai
    {
        public int gameid;
        public bisaiConfig[] confs;
    }
}
