/*
 * Describes one player's deltas to money, exp, gold, fangka and coupon, and can produce the
 * reverse delta plus a debug dump.
 */
using System.Text;
using Newtonsoft.Json;

namespace Game.Data
{
    /// <summary>
    /// 玩家数据变更
    /// </summary>
    public class PlayerDataChange
    {
        public int userid;
        /// <summary>
        /// moneyChange is long, like playerData.money, while the other deltas are int.
        /// </summary>
        public long moneyChange;
        public int expChange;
        public int goldChange;
        public int fangkaChange;
        public int couponChange;

        /// <summary>
        /// Returns a new object with the same userid and every delta negated, so applying both
        /// leaves the values as before. For example, moneyChange 500 and couponChange -3 become
        /// -500 and 3.
        /// </summary>
        public PlayerDataChange GetOppositeValue()
        {
            PlayerDataChange change = new PlayerDataChange();
            change.userid = this.userid;
            change.expChange = -this.expChange;
            change.moneyChange = -this.moneyChange;
            change.goldChange = -this.goldChange;
            change.fangkaChange = -this.fangkaChange;
            change.couponChange = -this.couponChange;
            return change;
        }

        /// <summary>
        /// 调试output
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sss = new StringBuilder();
            sss.AppendLine("userid:" + userid);
            sss.AppendLine("moneyChange:" + moneyChange);
            sss.AppendLine("expChange:" + expChange);
            sss.AppendLine("goldChange:" + goldChange);
            sss.AppendLine("fangkaChange:" + fangkaChange);
            sss.AppendLine("couponChange:" + couponChange);
            return sss.ToString();
        }
    }
}
