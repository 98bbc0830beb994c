/*
 * Describes one server connection as a name, host and port, filled either from arguments or from
 * an XML node, with a three-line text dump for debugging.
 */
using System;
using System.Linq;
using System.Text;

namespace Game.Data.Config
{
    /// <summary>
    /// 连接配置
    /// </summary>
    public class ConnecConfig:XmlConfig
    {    

        /// <summary>服名称/// </summary>
        public string name;

        public string host;
        public int port;
        

        /// <summary>构造</summary>
        public ConnecConfig() { }
        
        /// <summary>
        /// Leaves name null.
        /// </summary>
        public ConnecConfig(string host, int port)
        {
            this.host = host;
            this.port = port;
        }
        
        /// <summary>
        /// Requires &lt;name&gt;, &lt;host&gt; and &lt;port&gt; children. A missing one makes
        /// InnerText throw, and a port that is not an integer makes int.Parse throw
        /// FormatException.
        /// </summary>
        public ConnecConfig(System.Xml.XmlNode node):base(node)
        {
            this.name = node.SelectSingleNode("./name").InnerText;
            this.host = node.SelectSingleNode("./host").InnerText;
            this.port = int.Parse(node.SelectSingleNode("./port").InnerText);
        }
        public ConnecConfig(string name, string host, int port)
        {
            this.name = name;
            this.host = host;
            this.port = port;
        }
        /// <summary>
        /// 调试output
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The port line has no trailing newline, unlike the other two lines.
            StringBuilder sb1 = new StringBuilder();
            sb1.Append("name:");
            sb1.Append(this.name);
            sb1.Append(Environment.NewLine);
            sb1.Append("host:");
            sb1.Append(this.host);
            sb1.Append(Environment.NewLine);
            sb1.Append("port:");
            sb1.Append(this.port);
            return sb1.ToString();
        }
    }
}
