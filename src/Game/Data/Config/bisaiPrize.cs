/*
 * Holds one prize row of a bisaiConfig: its index, playercount, winMoney and winCoupon, the last
 * three read from required child nodes.
 */
using System.Xml;

namespace Game.Data.Config
{
    public class bisaiPrize : XmlConfig
    {
        public int index;
        public int playercount;
        public int winMoney;
        public int winCoupon;
        public bisaiPrize() { }
        public bisaiPrize(XmlNode node, int idx) : base(node)
        {
            // index is not read from XML; the caller passes the node's position.
            this.index = idx;
            this.playercount = int.Parse(node.SelectSingleNode("./playerCount").InnerText);
            this.winMoney = int.Parse(node.SelectSingleNode("./winmoney").InnerText);
            this.winCoupon = int.Parse(node.SelectSingleNode("./wincoupon").InnerText);
        }
    }
}
