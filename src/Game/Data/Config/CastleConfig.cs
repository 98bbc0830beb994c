/*
 * Holds one room tier's settings read from an XML node: the tingids digit list, peilv, bisaibeilv,
 * tax, exp and the minMoney to maxMoney entry range, plus a text dump of them for debugging. The
 * XML constructor does all the parsing, and the parameterless one leaves every field at its
 * default.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;

namespace Game.Data.Config
{
    /// <summary>
    /// 房间类型配置 Type 适用游戏 操作等级region 房间
    /// </summary>
    public class CastleConfig : XmlConfig
    {
        public int[] tingids;
        public int peilv;
        public int bisaibeilv;
        public int tax;
        public int exp;
        public int minMoney;
        public int maxMoney;
        /// <summary>
        /// Upper money bound given to the tier built with isLast true, in place of a
        /// &lt;maxmoney&gt; value; 2,000,000,000 stays below int.MaxValue (2,147,483,647).
        /// </summary>
        public const int playerMaxMoney = 2000000000;
        public CastleConfig() { }
        public CastleConfig(XmlNode node, bool isLast) : base(node)
        {
            string str = node.SelectSingleNode("./ting").InnerText;
            int len = str.Length;
            this.tingids = new int[len];
            // One entry per character of the <ting> text, each parsed as a single digit, so "135"
            // gives {1, 3, 5}; any non-digit character makes int.Parse throw FormatException.
            for (int i = 0; i < len; i++)
            {
                this.tingids[i] = int.Parse(str[i].ToString());
            }
            this.peilv = int.Parse(node.SelectSingleNode("./peilv").InnerText);
            // <bisaipeilv> is the only optional child here, and bisaibeilv is 0 when it is absent.
            // Every other child read here must exist, or SelectSingleNode returns null and reading
            // InnerText throws NullReferenceException.
            XmlNode tm = node.SelectSingleNode("./bisaipeilv");
            if (tm != null)
                this.bisaibeilv = int.Parse(tm.InnerText);
            else
                this.bisaibeilv = 0;
            this.tax = int.Parse(node.SelectSingleNode("./tax").InnerText);
            this.exp = int.Parse(node.SelectSingleNode("./exp").InnerText);
            this.minMoney = int.Parse(node.SelectSingleNode("./minmoney").InnerText);
            // For the last tier <maxmoney> is not read at all, so that node may omit it.
            if (isLast)
                this.maxMoney = playerMaxMoney;
            else
                this.maxMoney = int.Parse(node.SelectSingleNode("./maxmoney").InnerText);
        }
        
        public override string ToString()
        {
            // Prints every field except tingids, one per line, and each line ends in
            // Environment.NewLine.
            StringBuilder sb1 = new StringBuilder();

            sb1.Append("赔率:");
            sb1.Append(this.peilv);
            sb1.Append(Environment.NewLine);
            sb1.Append("税收:");
            sb1.Append(this.tax);
            sb1.Append(Environment.NewLine);
            sb1.Append("比赛倍率:");
            sb1.Append(this.bisaibeilv);
            sb1.Append(Environment.NewLine);
            sb1.Append("经验加成:");
            sb1.Append(this.exp);
            sb1.Append(Environment.NewLine);
            sb1.Append("最小可进游戏币:");
            sb1.Append(this.minMoney);
            sb1.Append(Environment.NewLine);
            sb1.Append("最大可进游戏币:");
            sb1.Append(this.maxMoney);
            sb1.Append(Environment.NewLine);

            return sb1.ToString();
        }
    }
}
