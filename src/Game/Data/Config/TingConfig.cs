/*
 * Reads one tingConfig node: six required integer elements, then optional robot and queue limits
 * with defaults, and last setTingGz. The base setTingGz fills tingGz with 50 '0' characters, and
 * SetGz lets overrides copy a one-character element into one position of such a string.
 */
using System.Text;
using System.Xml;

namespace Game.Data.Config
{
	public class TingConfig:XmlConfig
	{
		public int id;			//场id
		public int deskCnt;		//桌子数
		public int warCnt;		//比赛桌数
		public int maxCnt;		//最大比赛桌数
		public int conWinOrLoseSwitch;		//连续胜败
		public int idleRobotCnt;		//空闲机器
		public string tingGz;
		public int maxRobotCnt;//最大机器数
		public int startRobotCnt;//空闲机器下限
		public int minQueue;		//平台间切换限制
		public int maxQueue;		//排队时间
		
		public TingConfig(){}
		public TingConfig(XmlNode node,string gz):base(node)
		{
			// Required: a missing element throws NullReferenceException, and non-integer text
			// makes int.Parse throw.
			id 		           = int.Parse(node.SelectSingleNode("./id").InnerText);
			deskCnt 		   = int.Parse(node.SelectSingleNode("./deskCnt").InnerText);
			warCnt 		       = int.Parse(node.SelectSingleNode("./warCnt").InnerText);
			maxCnt 		       = int.Parse(node.SelectSingleNode("./maxCnt").InnerText);
			conWinOrLoseSwitch = int.Parse(node.SelectSingleNode("./ConWinOrLoseSwitch").InnerText);
			idleRobotCnt 	   = int.Parse(node.SelectSingleNode("./idleRobotCnt").InnerText);

			XmlNode currNode=node.SelectSingleNode("./maxRobot");
			if(currNode==null)
			{
				// With no maxRobot element the limit equals warCnt.
				maxRobotCnt=warCnt;
			}
			else
			{
				maxRobotCnt=int.Parse(currNode.InnerText);
			}
			currNode=node.SelectSingleNode("./minqueue");
			if(currNode==null)
				minQueue=2;
			else
				minQueue 		   = int.Parse(currNode.InnerText);
			currNode=node.SelectSingleNode("./startRobotCnt");
			if(currNode==null)
				startRobotCnt=0;
			else
				startRobotCnt 		   = int.Parse(currNode.InnerText);
			
			// Must come after minQueue is set: with no maxqueue element, minqueue 3 gives 5, and
			// neither element gives 4.
			currNode=node.SelectSingleNode("./maxqueue");
			if(currNode==null)
				maxQueue=minQueue+2;
			else
				maxQueue 		   	= int.Parse(currNode.InnerText);

			
			setTingGz(node,gz);
		}
		
		/// <summary>
		/// Overrides receive the node and the game-level string to build their own tingGz.
		/// </summary>
		protected virtual void setTingGz(XmlNode node,string gz)
		{
			StringBuilder cg=new StringBuilder();
			
			for(int i=0;i<50;i++)
			{
				cg.Append('0');
			}
			
			tingGz=cg.ToString();
		}
		
		
		/// <summary>
		/// Changes gz only when the node exists and its text is one character long; idx must be
		/// inside gz or the StringBuilder indexer throws.
		/// </summary>
		protected void SetGz(XmlNode node,string name,StringBuilder gz,int idx)
		{
			XmlNode currNode = node.SelectSingleNode(name);
			if (currNode != null && currNode.InnerText.Length == 1)
				gz[idx]=currNode.InnerText[0];
		}
		

	}
}
