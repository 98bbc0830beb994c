/*
 * Base for XML-built settings; keeps the source node and leaves it out of JSON.
 */
using System.Xml;
using Newtonsoft.Json;

namespace Game.Data.Config
{
	public abstract class XmlConfig
	{
		[JsonIgnore]
		public XmlNode node{get;protected set;}

		public XmlConfig(){}
		public XmlConfig(XmlNode node)
		{
			this.node = node;
		}
	}
}
