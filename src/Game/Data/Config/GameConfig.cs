/*
 * Builds one game's settings from an XML node. The constructor first sets gameGz through the
 * virtual GetGameGz, then builds castle and ting entries through virtual factory methods that
 * subclasses can replace. After that it reads required elements, which throw when missing or
 * non-numeric, and optional ones that fall back to defaults. It also checks the bisaiconf time
 * windows, which throws ArgumentException on a bad start or end or on an overlap. ToString dumps
 * the fields for logging.
 */
using System;
using System.Xml;
using System.Text;
using Newtonsoft.Json;

namespace Game.Data.Config 
{
	public class GameConfig : XmlConfig
	{
		public int gameid;
		public int gameClientId;
		public string gameName;
		public int maxPlayer;
		public int OpenFriendRoom;
		public int OpenUpdateInfo;
		public int OpenErrorInfoUp;
		
		public int OpenGlod;
		
		public CastleConfig[] castles;
		public int LevelRobotCnt;
		public int onTime;
		
		/// <summary>
		/// Left out of JSON, while openbisai is still serialized.
		/// </summary>
		[JsonIgnore]
		public bisaiConfig[] bisaiconf ;
		public TingConfig[] tings;
		public bool autoChangeRoom;
		public int readyTime;
		public int gameMode;
        public int style;
        public DateTime freeTime;
		public string gameGz;
		
		public int openbisai;
		public int cardPan;
		public int openback;			//1 背景
		public int plat;				// 平台
		public int sortNum;			//renshu
		public int imgNum;				//image  num
		
		public int activezt;
		public int noOverHour;
		public int noWarMinute;
		public int safedistance;//允许距离

		
		
		public int minqueueTime;		//排队时间
		public int maxqueueTime;		//排队时间
		public float needqueue;			//需要排队时机
		public int roomInterval;//房间间隔

		public GameConfig(){}		
		public GameConfig(XmlNode node):base(node)
		{
			// Must run before the ting loop because GetTingConfig hands gameGz to each TingConfig;
			// an override runs inside this base constructor, before any derived constructor body.
			GetGameGz();
			XmlNodeList list  = node.SelectNodes("./castle");

			int count = list.Count;
			this.castles = new CastleConfig[count];
			
			// Only the last castle gets isLast true; with three castle nodes the flags are false,
			// false, true.
			for(int i=0;i<count;i++)
				castles[i] = 
					GetCastleConfig(
					                	list[i], 
					                	i==count-1);
			// The default room interval equals the castle count, and a roomInterval element
			// replaces it further down.
			roomInterval = count;
			list  = node.SelectNodes("./tingConfig");
			count = list.Count;
			this.tings = new TingConfig[count];
			for(int i=0;i<count;i++)
				tings[i] = GetTingConfig(list[i]);
			
			// Required elements: SelectSingleNode returns null when the element is absent, so
			// InnerText throws NullReferenceException, and int.Parse throws on non-integer text.
			gameid 	 	    = int.Parse(node.SelectSingleNode("./gameid").InnerText);
			maxPlayer 	    = int.Parse(node.SelectSingleNode("./maxPlayer").InnerText);
			onTime 		    = int.Parse(node.SelectSingleNode("./onTime").InnerText);
			LevelRobotCnt   =int.Parse(node.SelectSingleNode("./LevelRobotCnt").InnerText);
			
			minqueueTime 	= 2;
			maxqueueTime 	= 10;
			needqueue 		= 0.05f;

			// True only when the text is exactly "1"; "true" or any other text gives false.
			autoChangeRoom  = node.SelectSingleNode("./autoChangeRoom").InnerText=="1";
			readyTime	    = int.Parse(node.SelectSingleNode("./readyTime").InnerText);
			gameName        = node.SelectSingleNode("./gameName").InnerText;
			gameMode        = int.Parse(node.SelectSingleNode("./gameMode").InnerText);
			
			// Optional elements follow one pattern: parse when the element is present, otherwise
			// use a default, which is 0 for most, 24 for noOverHour and 30 for noWarMinute.
			XmlNode nodetemp=node.SelectSingleNode("./openFriend");
			
			if(nodetemp!=null)
				OpenFriendRoom= int.Parse(nodetemp.InnerText);
			else
				OpenFriendRoom= 0;
			
			nodetemp=node.SelectSingleNode("./openGold");
			
			if(nodetemp!=null)
				OpenGlod= int.Parse(nodetemp.InnerText);
			else
				OpenGlod= 0;
			
			nodetemp	 	    = node.SelectSingleNode("./minqueueTime");
			if(nodetemp!=null)
				minqueueTime 	    = int.Parse(nodetemp.InnerText);
			
			nodetemp	 	    = node.SelectSingleNode("./roomInterval");
			if(nodetemp!=null)
				roomInterval 	    = int.Parse(nodetemp.InnerText);

			nodetemp	 	    = node.SelectSingleNode("./maxqueueTime");
			if(nodetemp!=null)
				maxqueueTime 	    = int.Parse(nodetemp.InnerText);

			nodetemp	 	    = node.SelectSingleNode("./needqueue");
			if(nodetemp!=null)
				needqueue 	    = float.Parse(nodetemp.InnerText);
			
			
			nodetemp=node.SelectSingleNode("./noOverHour");
			if(nodetemp!=null)
				noOverHour= int.Parse(nodetemp.InnerText);
			else
				noOverHour=24;
			
			nodetemp=node.SelectSingleNode("./noWarMinute");
			if(nodetemp!=null)
				noWarMinute= int.Parse(nodetemp.InnerText);
			else
				noWarMinute=30;
			
			// clientid is required, since its node is used without a null check.
			nodetemp=node.SelectSingleNode("./clientid");
			gameClientId= int.Parse(nodetemp.InnerText);

			nodetemp=node.SelectSingleNode("./style");
			if(nodetemp!=null)
			{
			   style= int.Parse(nodetemp.InnerText);
			}
			else
			{
				style=0;
			}

			nodetemp=node.SelectSingleNode("./openback");
			if(nodetemp!=null)
				openback= int.Parse(nodetemp.InnerText);
			else
				openback= 0;

			nodetemp=node.SelectSingleNode("./plat");
			if(nodetemp!=null)
				plat= int.Parse(nodetemp.InnerText);
			else
				plat= 0;
			
			nodetemp=node.SelectSingleNode("./sortNum");
			if(nodetemp!=null)
				sortNum= int.Parse(nodetemp.InnerText);
			else
				sortNum=0;
			
			nodetemp=node.SelectSingleNode("./imgNum");
			if(nodetemp!=null)
				imgNum= int.Parse(nodetemp.InnerText);
			else
				imgNum= 0;
			
			nodetemp=node.SelectSingleNode("./OpenUpdateInfo");
			if(nodetemp!=null)
				OpenUpdateInfo= int.Parse(nodetemp.InnerText);
			else
				OpenUpdateInfo= 0;
			nodetemp=node.SelectSingleNode("./OpenErrorInfoUp");
			if(nodetemp!=null)
				OpenErrorInfoUp= int.Parse(nodetemp.InnerText);
			else
				OpenErrorInfoUp= 0;
			
			nodetemp=node.SelectSingleNode("./activezt");
			if(nodetemp!=null)
				activezt= int.Parse(nodetemp.InnerText);
			else
				activezt= 0;
			
			list  = node.SelectNodes("./bisaiconf");
			
			
			if(list==null)
			{
				bisaiconf=null;
				openbisai = 0;
			}
			else
			{
				count = list.Count;
				bisaiconf=new bisaiConfig[count];
				for(int i=0;i<count;i++)
				{
					// Each entry must start strictly before it ends; equal times also throw.
					bisaiconf[i]=new bisaiConfig(list[i]);
					if(bisaiconf[i].startTime>=bisaiconf[i].endTime)
					{
						throw new ArgumentException("比赛开始时间必须小于结束时间!");
					}
				}
				
				openbisai=1;
				
				// Each later entry is checked against every earlier one. A pair passes when the
				// later entry starts after the earlier one's start or ends before its end. For
				// example, with an earlier entry from 10 to 12, a later one from 8 to 14 throws,
				// while a later one starting at 11 passes.
				for(int i=count-1;i>=0;i--)
				{
					bisaiConfig bi=bisaiconf[i];
					
					for(int j=i-1;j>=0;j--)
					{
						if(bi.startTime>bisaiconf[j].startTime||bi.endTime<bisaiconf[j].endTime){}
						else
						{
							throw new ArgumentException("两场比赛的时间不能交叉!");
						}
					}
					
				}
				
			}
			
			// An absent freeTime falls back to a fixed constant date.
			XmlNode tnode=node.SelectSingleNode("./freeTime");
			if(tnode!=null)
				freeTime = DateTime.Parse(tnode.InnerText);
			else
				freeTime=new DateTime(2000,1,1);
			
			tnode=node.SelectSingleNode("./cardpan");
			if(tnode!=null)
			{
			   cardPan = int.Parse(tnode.InnerText);
			}
			else
			{
				cardPan=4;
			}
			minqueueTime = 0;
			maxqueueTime = 0;

		}
		
		/// <summary>
		/// The base version fills gameGz with 50 '0' characters; subclasses can override it to
		/// build their own string.
		/// </summary>
		protected virtual void GetGameGz()
		{
			StringBuilder szz=new StringBuilder();
			
			for(int i=0;i<50;i++)
			{
				szz.Append('0');
			}
			
			gameGz=szz.ToString();
		}
		
		/// <summary>
		/// Virtual factory so subclasses can return a derived ting type; it receives gameGz already
		/// set by GetGameGz.
		/// </summary>
		protected virtual TingConfig GetTingConfig(XmlNode node)
		{
			return new TingConfig(node,gameGz);
		}
		
		/// <summary>
		/// Virtual factory for castle entries; isLast tells the entry whether it is the final one.
		/// </summary>
		protected virtual CastleConfig GetCastleConfig(XmlNode node,bool isLast)
		{
			return new CastleConfig(node,isLast);
		}
		
		public override string ToString()
		{
			StringBuilder sb=new StringBuilder();
			
			sb.AppendLine("gameid:" + gameid);
			sb.AppendLine("gameClientId:" + gameClientId);
			sb.AppendLine("gameName:" + gameName);
			sb.AppendLine("maxPlayer:" + maxPlayer);
			sb.AppendLine("OpenFriendRoom:" + OpenFriendRoom);
			sb.AppendLine("OpenUpdateInfo:" + OpenUpdateInfo);
			sb.AppendLine("OpenErrorInfoUp:" + OpenErrorInfoUp);
			sb.AppendLine("OpenGlod:" + OpenGlod);
			
			// A null array prints a notice instead of entries, and each entry comes after its
			// index, a newline and a comma.
			if (castles == null) sb.AppendLine ("castles is null");
			else
			for (int i=castles.Length,j=0; j<i; j++)
				sb.Append("castles " + j + ":" + Environment.NewLine+ "," + castles [j].ToString ());
			sb.AppendLine("LevelRobotCnt:" + LevelRobotCnt);
			
			sb.AppendLine("onTime:" + onTime);
			
			if (tings == null) sb.AppendLine ("tings is null");
			else
			for (int i=tings.Length,j=0; j<i; j++)
				sb.Append("tings " + j + ":"+ Environment.NewLine+"," + tings [j].ToString ());
				
			sb.AppendLine("autoChangeRoom:" + autoChangeRoom.ToString ());
			sb.AppendLine("readyTime:" + readyTime);
			sb.AppendLine("gameMode:" + gameMode);
			
			sb.AppendLine("style:" + style);
			sb.AppendLine("freeTime:" + freeTime);
			sb.AppendLine("gameGz:" + gameGz);			
			sb.AppendLine("openbisai:" + openbisai);			
			sb.AppendLine("cardPan:" + cardPan);			
			sb.AppendLine("openback:" + openback);
			
			sb.AppendLine("plat:" + plat);
			sb.AppendLine("sortNum:" + sortNum);
			sb.AppendLine("imgNum:" + imgNum);
			sb.AppendLine("activezt:" + activezt);
			sb.AppendLine("noOverHour:" + noOverHour);
			sb.AppendLine("noWarMinute:" + noWarMinute);
			sb.AppendLine("safedistance:" + safedistance);
			sb.AppendLine("minqueueTime:" + minqueueTime);
			sb.AppendLine("maxqueueTime:" + maxqueueTime);
			sb.AppendLine("needqueue:" + needqueue);
			sb.AppendLine("roomInterval:" + roomInterval);
			return sb.ToString ();
		}
		
		/// <summary>
		/// Returns the text of the named node when it is exactly one character long; otherwise,
		/// including when the node is absent, returns '0'.
		/// </summary>
		protected char GetChar(XmlNode node,string name){
			XmlNode currNode = node.SelectSingleNode(name);
			if (currNode != null && currNode.InnerText.Length == 1)
				return currNode.InnerText[0];
			return '0';
		}

	}
}
