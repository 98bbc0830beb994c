/*
 * Reads one bisaiConfig entry from XML: its bisainame, daily start and end times, weekDay text and
 * the ordered list of bisaiPrize children.
 */
using System;
using System.Xml;

namespace Game.Data.Config
{
    public class bisaiConfig : XmlConfig
    {
        public string bisainame;
        public DateTime startTime;
        public DateTime endTime;
        public string weekDay;
        public bisaiPrize[] prize;
        public bisaiConfig() { }
        public bisaiConfig(XmlNode node) : base(node)
        {
            this.bisainame = node.SelectSingleNode("./bisainame").InnerText;
            XmlNode tm = node.SelectSingleNode("./startTime");
            this.startTime = DateTime.Parse(tm.InnerText);
            // Only the time of day is kept, because the parsed date is replaced by one fixed date
            // and milliseconds are dropped. For example, "20:30:15.500" becomes 20:30:15, so start
            // and end compare as clock times.
            this.startTime = new DateTime(2000, 1, 1, startTime.Hour, startTime.Minute, startTime.Second);
            tm = node.SelectSingleNode("./endTime");
            this.endTime = DateTime.Parse(tm.InnerText);
            this.endTime = new DateTime(2000, 1, 1, endTime.Hour, endTime.Minute, endTime.Second);
            this.weekDay = node.SelectSingleNode("./weekDay").InnerText;
            XmlNodeList xnl = node.SelectNodes("./prize");
            int l = xnl.Count;
            this.prize = new bisaiPrize[l];
            for (int i = 0; i < l; i++)
            {
                // Each prize gets its position among the <prize> nodes, in document order, as its
                // index.
                this.prize[i] = new bisaiPrize(xnl[i], i);
            }
        }
    }
}
