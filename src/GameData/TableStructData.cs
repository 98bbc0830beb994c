/*
 * Defines binary-serializable game data records, plus loaders that fill some of them from XML or
 * tab-separated text. Every Deserialize here reads fields in the same order its Serialize writes
 * them and ends with Deserialize_End. Nested objects are preceded by a bool presence flag, and
 * collections by an int count, with -1 standing for a null collection. ItemLanguage, LanguageKey
 * and LoadingTipsLanguage read their source text through ManagerLayer.Instance.dataLoader before
 * they can be serialized. The jump point and missile templates override PreLoad and CheckUseEffect
 * to register the effect and sound IDs they use.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    /// <summary>
    /// Disappear-on-hurt settings: a time, a relative position, begin and end effect IDs, and begin
    /// and end sound IDs. The binary form carries no field tags, so Serialize and Deserialize must
    /// agree exactly on the order of these six values.
    /// </summary>
    public class  HurtDisappear  : DataStructure
    {
        [PartialSection("Serialize")]
		//消失所需时间
		//消失所需时间
		public int  fHurtdisappearTime = 0;
        [PartialSection("Serialize")]	
		//消失相对位置
		//消失相对位置
		public LSVector  vecHurtdisappearRelatPos = LSVector.Zero;
        [PartialSection("Serialize")]
		//开始特效ID
		//开始特效ID
		public string  BeginEffIndex = "0";
        [PartialSection("Serialize")]
		//退出特效ID
		//退出特效ID
		public string  EndEffIndex = "0";
        [PartialSection("Serialize")]
		//开始音效ID
		//开始音效ID
		public string  BeginSound = "";
        [PartialSection("Serialize")]
		//退出音效ID
		//退出音效ID
		public string  EndSound = "";
		/// <summary>
		/// This field has no PartialSection attribute, and neither Serialize nor Deserialize
		/// touches it. It is not part of the binary form and keeps whatever value the object
		/// already holds after a load.
		/// </summary>
		public int  fHurtdisappearDelayTime = 0;
        /// <summary>
        /// Writes the base fields first, then an int, a vector and four strings. A new field must
        /// be appended at the same position here and in Deserialize.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);            
		//消失所需时间
		//消失所需时间	
            bw.Write(fHurtdisappearTime);
		//消失相对位置
		//消失相对位置	
            DataUtil.Write(bw,vecHurtdisappearRelatPos);
		//开始特效ID
		//开始特效ID	
            DataUtil.Write(bw,BeginEffIndex);
		//退出特效ID
		//退出特效ID	
            DataUtil.Write(bw,EndEffIndex);
		//开始音效ID
		//开始音效ID	
            DataUtil.Write(bw,BeginSound);
		//退出音效ID
		//退出音效ID	
            DataUtil.Write(bw,EndSound);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
		//消失所需时间
		//消失所需时间	
            fHurtdisappearTime = br.ReadInt32();
		//消失相对位置
		//消失相对位置	
            vecHurtdisappearRelatPos = DataUtil.ReadLSVector(br);
		//开始特效ID
		//开始特效ID	
            BeginEffIndex = DataUtil.ReadString(br);
		//退出特效ID
		//退出特效ID	
            EndEffIndex = DataUtil.ReadString(br);
		//开始音效ID
		//开始音效ID	
            BeginSound = DataUtil.ReadString(br);
		//退出音效ID
		//退出音效ID	
            EndSound = DataUtil.ReadString(br);
            // Runs only after the last field has been read; the matching Serialize has no closing
            // call.
            Deserialize_End();
        }
    };
    /// <summary>
    /// Maps a key made of an XML group name plus a number to a display name. The map is built from
    /// XML by Load, or restored from binary by Deserialize.
    /// </summary>
    public class ItemLanguage : DataStructure
    {
        [PartialSection("Serialize")]
        public Dictionary<string, string> ItemLanDic = null;
        /// <summary>
        /// Creating the dictionary here means both Load and a Deserialize that reads a count of -1
        /// find a non-null dictionary.
        /// </summary>
        public ItemLanguage()
        {
            ItemLanDic = new Dictionary<string, string>();
        }
        /// <summary>
        /// Reads the file named by XmlFile.ItemLang and discards the bool the parse returns.
        /// </summary>
        public void Load()
        {
            LoadIemLanguage(XmlFile.ItemLang);
        }
        /// <summary>
        /// Clears the dictionary first, so a reload replaces the old content instead of merging
        /// into it. It expects a top-level element named root; without one, SelectSingleNode
        /// returns null and the next line throws. Each child element of root is a group handed to
        /// ParseItemLan.
        /// </summary>
        private bool  LoadIemLanguage(string strXml)
        {
            ItemLanDic.Clear();
            bool bSuccess = false;
            string str = ManagerLayer.Instance.dataLoader.LoadXmlFile(strXml);
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.LoadXml(str);
            System.Xml.XmlNode root = xmlDoc.SelectSingleNode("root");
            System.Xml.XmlNodeList childList = root.ChildNodes;
            int childNum = childList.Count;
            for (int i = 0; i < childNum; ++i)
            {
                System.Xml.XmlElement rootNode = childList[i] as System.Xml.XmlElement;
                if (rootNode == null) continue;
                // bSuccess keeps only the result of the last group. ParseItemLan always returns
                // true, so the result is true whenever the root has at least one child element.
                bSuccess = ParseItemLan(rootNode);
            }
            return bSuccess;
        }
        private bool ParseItemLan( System.Xml.XmlNode rootNode)
        {
            System.Xml.XmlNodeList childList = rootNode.ChildNodes;
            string value;
            int id;
			// The group element's name becomes the prefix of every key built from that group.
			string name=rootNode.Name;
            int childNum = childList.Count;
            for (int i = 0; i < childNum; ++i)
            {
                // The as-cast gives null for comment or text child nodes, which are skipped.
                System.Xml.XmlElement node = childList[i] as System.Xml.XmlElement;
                if (node == null) continue;
                // Only a group named AttrProperty takes its number from the id attribute; every
                // other group uses type. Example: <Quality><i type="3" name="Gold"/></Quality>
                // stores key "Quality3" with value "Gold", and <AttrProperty><i id="7"
                // name="Atk"/></AttrProperty> stores key "AttrProperty7".
                if (name.Equals("AttrProperty"))
                {
                    // GetAttribute returns an empty string for a missing attribute, and int.Parse
                    // then throws. This parse sits outside the try, so one bad element ends the
                    // whole load.
                    id = int.Parse(node.GetAttribute("id"));
                }
                else
                {
                    id = int.Parse(node.GetAttribute("type"));
                }
                // A missing name attribute yields an empty string value, not null.
                value = node.GetAttribute("name");
				// Dictionary.Add throws ArgumentException on a duplicate key. The catch logs it as
				// a warning, so the first value stays and later duplicates are dropped.
				try{
					ItemLanDic.Add(name+id.ToString(),value);
				}
				catch(Exception ex)
				{
				    LSLog.LogWarning(ex.Message);
				}
            }
            return true;
        }
        
        /// <summary>
        /// Binary form: an int count followed by key/value string pairs in the dictionary's
        /// enumeration order, or -1 alone when the dictionary is null.
        /// </summary>
        public override void  Serialize(System.IO.BinaryWriter bw)
	    {
		    base.Serialize(bw);
		    if(ItemLanDic !=null)
		    {
		        bw.Write(ItemLanDic.Count);
		        foreach(var iterDic in ItemLanDic)
    		    {
    			    DataUtil.Write(bw,iterDic.Key);	// key
    			    DataUtil.Write(bw,iterDic.Value);	// value
    		    }
					    
		    }else
		    {
		        bw.Write(-1);
		    }
	    }

	    public override void  Deserialize(System.IO.BinaryReader br)
	    {
		    base.Deserialize(br);
		    // A count of -1 leaves ItemLanDic as it was (the constructor's dictionary on a new
		    // object) rather than setting it to null.
		    int count = br.ReadInt32();
		    if(count!=-1)
		    {
		        // Presizes the new dictionary to the stored count. Unlike ParseItemLan, nothing
		        // catches a duplicate key from the stream here.
		        ItemLanDic= new Dictionary<string, string>(count);
		        for (int i=0;i< count;++i)
		        {
					string keyValue = DataUtil.ReadString(br);					
					string valValue = DataUtil.ReadString(br);
				    ItemLanDic.Add(keyValue,valValue);		
		        }
		    }
		    Deserialize_End();
	    }	
    };
    
    /// <summary>
    /// One item source entry: an int key, a name and a list of ItemSourceDefine records.
    /// </summary>
    public class ItemSourceElement : DataStructure
    {
        [PartialSection("Serialize")]
        public int nSourceKey = 0;
        [PartialSection("Serialize")]
        public string strSourceName = string.Empty;
        [PartialSection("Serialize")]
        public List<ItemSourceDefine> listSourceDefine = new List<ItemSourceDefine>();
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nSourceKey);
            DataUtil.Write(bw, strSourceName);
            // List form: an int count, then for each element a bool flag followed by that
            // element's own data only when the flag is true; -1 stands for a null list.
            if (listSourceDefine != null)
            {
                bw.Write(listSourceDefine.Count);
                for (int i=0;i<listSourceDefine.Count;++i)
                {
                    // A null entry is written as a false flag, so it keeps its position through a
                    // round trip.
                    if (listSourceDefine[i] != null)
                    {
                        bw.Write(true);
                        listSourceDefine[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                } 
            }
            else
            {
                bw.Write(-1);
            }
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nSourceKey = br.ReadInt32();
            strSourceName = DataUtil.ReadString(br);
            // A count of -1 leaves the list from the field initializer, or from an earlier
            // assignment, in place.
            int count = br.ReadInt32();
            if (count != -1)
            {
                listSourceDefine = new List<ItemSourceDefine>();
                for (int i=0;i<count; ++i)
                {
                    ItemSourceDefine data = null;
                    if (br.ReadBoolean())
                    {
                        data = new ItemSourceDefine();
                        data.Deserialize(br);
                    }
                    // Adds null for a false flag, so the rebuilt list has the same length and the
                    // same null positions as the list that was written.
                    listSourceDefine.Add(data);
                }
            }
            Deserialize_End();
        }
    }
    /// <summary>
    /// An activation condition: a JiHuoConditionType plus up to two int parameters, stored as three
    /// ints.
    /// </summary>
    public class JiHuoCondition : DataStructure
    {
        [PartialSection("Serialize")]
        public GameData.JiHuoConditionType type;
        [PartialSection("Serialize")]
        public int paramOne;
        [PartialSection("Serialize")]
        public int paramTwo;
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            // The enum is stored as its int value. Deserialize casts it back without checking that
            // the value is a defined member.
            bw.Write((int)type);
            bw.Write(paramOne);
            bw.Write(paramTwo);
        }
        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            type = (GameData.JiHuoConditionType)br.ReadInt32();
            paramOne = br.ReadInt32();
            paramTwo = br.ReadInt32();
            Deserialize_End();
        }
        /// <summary>
        /// Parses segments of the form "type;p1[;p2]" joined by '|'. Only the exact string "0"
        /// returns null; any other input returns a list. Example: "3;10;20|2;5" yields (3,10,20)
        /// and (2,5,-1).
        /// </summary>
        public static List<JiHuoCondition> InitData(string strParam)
        {
            if (strParam == "0")
                return null;
            List<JiHuoCondition> data = new List<JiHuoCondition>();
            string[] strData = strParam.Split(new char[] { '|' });
            string[] strTemp = null;
            JiHuoCondition temp;
            for (int i = 0; i < strData.Length; i++)
            {
                strTemp = strData[i].Split(new char[] {';'});
                int nLength = strTemp.Length;
                // A segment holding only a type, or nothing, is logged and skipped. An empty input
                // splits into one empty segment, so it returns an empty list after one error log.
                if(nLength < 2)
                {
                    LSLog.LogError("武将激活表 条件参数格式错误");
                    continue;
                }
                temp = new JiHuoCondition();
                temp.type = (GameData.JiHuoConditionType)int.Parse(strTemp[0]);
                // Every part after the type goes through int.Parse, so a non-integer part throws
                // even when its value is later discarded.
                for(int j = 1;  j < nLength; ++j)
                {
                    int param = int.Parse(strTemp[j]);
                    // Only the last pass decides the final values. With three or more parts, that
                    // pass takes paramOne and paramTwo from parts 1 and 2. With exactly two parts,
                    // the single pass sets paramOne from part 1 and paramTwo to -1. Trace
                    // "1;4;5;6": the passes give (4,-1), then (5,-1), then (4,5); part 3 is parsed
                    // but dropped.
                    if(strTemp.Length >= 3 && j == nLength - 1)
                    {
                        temp.paramOne = int.Parse(strTemp[1]);
                        temp.paramTwo = int.Parse(strTemp[2]);
                    }
                    else
                    {
                        temp.paramOne = param;
                        temp.paramTwo = -1;
                    }
                }
                data.Add(temp);
            }
            return data;
        }
    };
    /// <summary>
    /// Entity template for a jump point: six effect IDs, an area size, model and box names, a jump
    /// scale and an offset. The area defaults to 1 by 1 and the scale to 1.
    /// </summary>
    public class JumpPointTplData : EntityTplData
    {
        [PartialSection("Serialize")]
        public string strOpenEffID = null;
        [PartialSection("Serialize")]
        public string strOpenEffIDDiscontent = null;
        [PartialSection("Serialize")]
        public string strCloseEffID = null;
        [PartialSection("Serialize")]
        public string strRemindEffID = null;
        [PartialSection("Serialize")]
        public string strGoEffID_Left = null;
        [PartialSection("Serialize")]
        public string strGoEffID_Up = null;
        [PartialSection("Serialize")]
        public int nAreaX = 1;
        [PartialSection("Serialize")]
        public int nAreaY = 1;
        [PartialSection("Serialize")]
        public string strModelName;
        [PartialSection("Serialize")]
        public string strBoxName;
        [PartialSection("Serialize")]
        public float fJumpScale = 1f;
        [PartialSection("Serialize")]
        public LVector3 vecOffsetPos = LVector3.zero;
        /// <summary>
        /// After the base template fields it writes six effect strings, two ints, two strings, a
        /// float and a vector. Deserialize reads exactly this sequence.
        /// </summary>
        public override void  Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, strOpenEffID);
            DataUtil.Write(bw, strOpenEffIDDiscontent);
            DataUtil.Write(bw, strCloseEffID);
            DataUtil.Write(bw, strRemindEffID);
            DataUtil.Write(bw, strGoEffID_Left);
            DataUtil.Write(bw, strGoEffID_Up);
            bw.Write(nAreaX);
            bw.Write(nAreaY);
            DataUtil.Write(bw, strModelName);
            DataUtil.Write(bw, strBoxName);
            bw.Write(fJumpScale);
            DataUtil.Write(bw,vecOffsetPos);
        }

        public override void  Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            strOpenEffID = DataUtil.ReadString(br);
            strOpenEffIDDiscontent = DataUtil.ReadString(br);
            strCloseEffID = DataUtil.ReadString(br);
            strRemindEffID = DataUtil.ReadString(br);
            strGoEffID_Left = DataUtil.ReadString(br);
            strGoEffID_Up = DataUtil.ReadString(br);
            nAreaX = br.ReadInt32();
            nAreaY = br.ReadInt32();
            strModelName = DataUtil.ReadString(br);
            strBoxName = DataUtil.ReadString(br);
            fJumpScale = br.ReadSingle();
            // The offset is an LVector3 and is read with ReadVector3. The other vector fields in
            // this file are LSVector and are read with ReadLSVector.
            vecOffsetPos = DataUtil.ReadVector3(br);
            Deserialize_End();
        }
        /// <summary>
        /// Answers with the serialized strModelName of this template.
        /// </summary>
        public override string GetModelName()
        {
            return strModelName;
        } 
        /// <summary>
        /// Answers with the serialized strBoxName of this template.
        /// </summary>
        public override string GetBoxName()
        {
            return strBoxName;
        }
		//预加载特效和音效
		//预加载特效和音效
		public override void  PreLoad(IPreLoad preLoad,eUseEnvir envir=eUseEnvir.none,MatchType matchType = MatchType.MTP_None, bool IsWatchEntity=false,bool IsUIEntity=false,int colorSeq=0)
        {
			//先执行基类
			//先执行基类
            base.PreLoad(preLoad, envir, matchType,IsWatchEntity,false,0);  
			//预加载打开特效
			//预加载打开特效
			preLoad.AddPreLoadEffect(this.strOpenEffID );
			//预加载打开特效(条件不满足)
			//预加载打开特效(条件不满足)
			preLoad.AddPreLoadEffect(this.strOpenEffIDDiscontent );
			//预加载关闭特效
			//预加载关闭特效
			preLoad.AddPreLoadEffect(this.strCloseEffID );

			//预加载提醒特效
			//预加载提醒特效
			preLoad.AddPreLoadEffect(this.strRemindEffID );
			//预加载向左跳跃特效
			//预加载向左跳跃特效
			preLoad.AddPreLoadEffect(this.strGoEffID_Left );
			//预加载向上跳跃特效
			//预加载向上跳跃特效
			preLoad.AddPreLoadEffect(this.strGoEffID_Up );
				            
            // PreLoad registers the same six effect IDs that CheckUseEffect adds, in the same
            // order, so adding an effect field means updating both. Its base call passes false and
            // 0 for IsUIEntity and colorSeq, whatever the caller supplied.
            return;
        }
		//得到特效列表
		//得到特效列表
		public override void CheckUseEffect(List<string> listEffect)
		{
			//先处理基类
			//先处理基类
			base.CheckUseEffect(listEffect);
			//结构体列表增加特效
			//结构体列表增加特效
			listEffect.Add( this.strOpenEffID );
			//结构体列表增加特效
			//结构体列表增加特效
			listEffect.Add( this.strOpenEffIDDiscontent );
			//结构体列表增加特效
			//结构体列表增加特效
			listEffect.Add( this.strCloseEffID );

			//结构体列表增加特效
			//结构体列表增加特效
			listEffect.Add( this.strRemindEffID );

			//结构体列表增加特效
			//结构体列表增加特效
			listEffect.Add( this.strGoEffID_Left );

			//结构体列表增加特效
			//结构体列表增加特效
			listEffect.Add( this.strGoEffID_Up );
		}
    }
    /// <summary>
    /// Kill tip entry: a float lastTime, an int type, a description and four voice IDs. Serialize
    /// and Deserialize handle them as a float, an int and five strings, in that order.
    /// </summary>
    public class Mobalanguage_KillTips : DataStructure
    {
        [PartialSection("Serialize")]
        public float lastTime;
        [PartialSection("Serialize")]
        public int type;
        [PartialSection("Serialize")]
        public string desc;
        [PartialSection("Serialize")]
        public string killer_is_me_voice;
        [PartialSection("Serialize")]
        public string killer_is_teammate_voice;
        [PartialSection("Serialize")]
        public string the_dead_is_me_voice;
        [PartialSection("Serialize")]
        public string the_dead_is_teammate_voice;
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(lastTime);
            bw.Write(type);
            DataUtil.Write(bw, desc);
            DataUtil.Write(bw, killer_is_me_voice);
            DataUtil.Write(bw, killer_is_teammate_voice);
            DataUtil.Write(bw, the_dead_is_me_voice);
            DataUtil.Write(bw, the_dead_is_teammate_voice);
        }
        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            lastTime = br.ReadSingle();
            type = br.ReadInt32();
            desc = DataUtil.ReadString(br);
            killer_is_me_voice = DataUtil.ReadString(br);
            killer_is_teammate_voice = DataUtil.ReadString(br);
            the_dead_is_me_voice = DataUtil.ReadString(br);
            the_dead_is_teammate_voice = DataUtil.ReadString(br);
            Deserialize_End();
        }
    }
    /// <summary>
    /// Holds two string tables, a general one and a UI one. LoadGameData fills them from
    /// tab-separated text. Serialize and Deserialize take no arguments and get their writer and
    /// reader from the base through the stream named in the constructor.
    /// </summary>
    public class LanguageKey : SingleBineryData
    {
        [PartialSection("Serialize")]
        private Dictionary<string, string> m_dictLanKeyValue;
        [PartialSection("Serialize")]
        private Dictionary<string, string> m_dictLanUIKeyValue;
		/// <summary>
		/// The stream name comes from the lowercased language code: "EN" gives "language/en.bytes".
		/// lang must be non-null.
		/// </summary>
		public LanguageKey (string lang)
        {
            m_dictLanKeyValue = new Dictionary<string, string>();
            m_dictLanUIKeyValue = new Dictionary<string, string>();
            m_streamName = "language/" + lang.ToLower() + ".bytes";            
        }
        public Dictionary<string, string> dictLanKeyValue
        {
            get
            {
                return m_dictLanKeyValue;
            }
        }
        public Dictionary<string, string> dictLanUIKeyValue
        {
            get
            {
                return m_dictLanUIKeyValue;
            }
        }
        /// <summary>
        /// Changes only the global Config.LanguageLower; the stream name set in the constructor
        /// stays as it was.
        /// </summary>
        public void SetLanguageName(string langName)
        {
            Config.LanguageLower = langName.ToLower();
        }
        /// <summary>
        /// Loads the general table, then the UI table; each loader clears its own dictionary first.
        /// </summary>
        public override  void LoadGameData()
        {
            LoadLanKeyValue(XmlFile.Language);
            LoadLanUIKeyValue(XmlFile.LanguageUI);
        }
        /// <summary>
        /// Splits the text on '\n' and skips the first two lines as headers. It then splits each
        /// line on tabs and takes column 0 as the key and column 1 as the value, ignoring extra
        /// columns and skipping lines with fewer than two. A null buffer leaves the table empty
        /// after Clear.
        /// </summary>
        public void LoadLanKeyValue(string file)
        {
            m_dictLanKeyValue.Clear();
            string buffer = ManagerLayer.Instance.dataLoader.LoadTxtFile(file);
            if (buffer != null)
            {
                string[] lines = buffer.Split(new char[] { '\n' });
                for (int i = 2; i < lines.Length; i++)
                {
                    string line = lines[i];
                    string[] sp = line.Split(new char[] { '\t' });
                    if (sp.Length < 2)
                    {
                        continue;
                    }
                    string key = sp[0];
                    string value;
                    // On a duplicate key the first value is kept and each later one is logged as
                    // an error.
                    if (!m_dictLanKeyValue.TryGetValue(key, out value))
                    {
                        value = sp[1];
                        // Trim removes every leading and trailing double quote, not just one pair.
                        // Example: "Say ""hi""[n]" becomes Say ""hi""[n].
                        value = value.Trim(new char[] { '"' });
                        // Collapses doubled quotes, so the example becomes Say "hi"[n]. The second
                        // pass turns a run of four quotes, which the first pass halves to two,
                        // into one.
                        value = value.Replace("\"\"", "\"").Replace("\"\"", "\"");
                        // Turns the [n], [r] and [t] tokens into newline, carriage return and tab,
                        // so the example ends as Say "hi" followed by a newline.
                        value = value.Replace("[n]", "\n").Replace("[r]", "\r").Replace("[t]", "\t");
                        m_dictLanKeyValue.Add(key, value);
                    }
                    else
                    {
                        LSLog.LogError("language.txt 存在相同的key:" + key);
                    }
                }
            }
        }
        /// <summary>
        /// Applies the same format, skip rules and value conversions as LoadLanKeyValue, but fills
        /// the UI table and names language_ui.txt in its duplicate-key error.
        /// </summary>
        public void LoadLanUIKeyValue(string file)
        {
            m_dictLanUIKeyValue.Clear();
            string buffer = ManagerLayer.Instance.dataLoader.LoadTxtFile(file);
            if (buffer != null)
            {
                string[] lines = buffer.Split(new char[] { '\n' });
                for (int i = 2; i < lines.Length; i++)
                {
                    string line = lines[i];
                    string[] sp = line.Split(new char[] { '\t' });
                    if (sp.Length < 2)
                    {
                        continue;
                    }
                    string key = sp[0];
                    string value;
                    if (!m_dictLanUIKeyValue.TryGetValue(key, out value))
                    {
                        value = sp[1];
                        value = value.Trim(new char[] { '"' });
                        value = value.Replace("\"\"", "\"").Replace("\"\"", "\"");
                        value = value.Replace("[n]", "\n").Replace("[r]", "\r").Replace("[t]", "\t");
                        m_dictLanUIKeyValue.Add(key, value);
                    }
                    else
                    {
                        LSLog.LogError("language_ui.txt 存在相同的key:" + key);
                    }
                }
            }
        }
        /// <summary>
        /// A null writer from GetStreamWriter means nothing is written. Otherwise the general table
        /// goes first and the UI table second, each as a count followed by string pairs, or -1 when
        /// the table is null.
        /// </summary>
        public override void Serialize()
        {
            System.IO.BinaryWriter bw = GetStreamWriter();
            if (bw == null)
                return;
            // dictLanKeyValue
            if (m_dictLanKeyValue != null)
            {
                bw.Write(m_dictLanKeyValue.Count);
                foreach (var iterm in m_dictLanKeyValue)
                {
                    //Key
                    //Key
                    DataUtil.Write(bw, iterm.Key);
                    //Value
                    //Value
                    DataUtil.Write(bw, iterm.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }

            // dictLanUIKeyValue
            if (m_dictLanUIKeyValue != null)
            {
                bw.Write(m_dictLanUIKeyValue.Count);
                foreach (var iterm in m_dictLanUIKeyValue)
                {
                    //Key
                    //Key
                    DataUtil.Write(bw, iterm.Key);
                    //Value
                    //Value
                    DataUtil.Write(bw, iterm.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
        }
        /// <summary>
        /// Reads the two tables in the order Serialize wrote them. A count of -1 keeps the
        /// dictionary already held, which on a new object is the constructor's empty one. This
        /// Deserialize calls no base Deserialize.
        /// </summary>
        public override void  Deserialize()
        {
            System.IO.BinaryReader br = GetStreamReader();
			int dictLanKeyValueCount = br.ReadInt32();
			if (dictLanKeyValueCount != -1)
			{
			    m_dictLanKeyValue = new Dictionary<string,string>( dictLanKeyValueCount);
			    for (int i = 0; i < dictLanKeyValueCount; ++i)
			    {				    	
					string dictLanKeyValueKey = DataUtil.ReadString(br);
					
					string dictLanKeyValueValue = DataUtil.ReadString(br);
					m_dictLanKeyValue.Add(dictLanKeyValueKey,dictLanKeyValueValue);
			    }
			}
			int dictLanUIKeyValueCount = br.ReadInt32();
			if (dictLanUIKeyValueCount != -1)
			{
			    m_dictLanUIKeyValue = new Dictionary<string,string>( dictLanUIKeyValueCount);
			    for (int i = 0; i < dictLanUIKeyValueCount; ++i)
			    {				    	
					string dictLanUIKeyValueKey = DataUtil.ReadString(br);
					
					string dictLanUIKeyValueValue = DataUtil.ReadString(br);
					m_dictLanUIKeyValue.Add(dictLanUIKeyValueKey,dictLanUIKeyValueValue);
			    }
			}		
			Deserialize_End();
		}
    };
    /// <summary>
    /// A flat list of loading tips, built from XML by Load or restored from binary by Deserialize.
    /// </summary>
    public class LoadingTipsLanguage : DataStructure
    {
        [PartialSection("Serialize")]
        public List<TipsInfo> mTipsArray;
        /// <summary>
        /// The list is created here, so LoadTipsFile can clear it and a Deserialize that reads -1
        /// still leaves a usable list.
        /// </summary>
        public LoadingTipsLanguage()
        {
            mTipsArray = new List<TipsInfo>();
        }
        public void Load()
        {
            this.LoadTipsFile(XmlFile.LoadingTips);
        }
        /// <summary>
        /// Clears the list and expects a top-level LoadingTips element. Each group's type attribute
        /// becomes the ID of every tip inside it. Example: &lt;G type="2"&gt;&lt;t tips="Hi"
        /// weight="5" Altas="a"/&gt;&lt;/G&gt; adds one TipsInfo with ID 2, tips "Hi", weight 5 and
        /// Altas "a".
        /// </summary>
        private void LoadTipsFile(string strFileName)
        {
            mTipsArray.Clear();
            string strXmlData = ManagerLayer.Instance.dataLoader.LoadXmlFile(strFileName);
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.LoadXml(strXmlData);
            System.Xml.XmlNode root = xmlDoc.SelectSingleNode("LoadingTips");
            // Every child node is walked, and a comment or text node among them is skipped.
            TipsInfo Tipsdata = null;
            for (System.Xml.XmlNode groupNode = root.FirstChild; groupNode != null; groupNode = groupNode.NextSibling)
            {
                System.Xml.XmlElement node = groupNode as System.Xml.XmlElement;
                if (node == null) continue;
                // A missing or non-numeric type attribute makes int.Parse throw, which ends the
                // load partway through.
                int id = int.Parse(node.GetAttribute("type"));
                for (System.Xml.XmlNode tipNode = node.FirstChild; tipNode != null; tipNode = tipNode.NextSibling)
                {
                    System.Xml.XmlElement childNode = tipNode as System.Xml.XmlElement;
                    if (childNode == null) continue;
                    // Each tip element gets its own TipsInfo carrying its group's ID, so the
                    // nested groups flatten into one list in document order.
                    Tipsdata = new TipsInfo();
                    Tipsdata.ID = id;
                    Tipsdata.strTips = childNode.GetAttribute("tips");
                    // The weight attribute must be an integer, or int.Parse throws.
                    Tipsdata.nWeight = int.Parse(childNode.GetAttribute("weight"));
                    // The attribute is read under the exact name Altas. A missing attribute gives
                    // an empty string.
                    Tipsdata.strAltas = childNode.GetAttribute("Altas");
                    mTipsArray.Add(Tipsdata);
                }
            }
        }
        /// <summary>
        /// Same list form as ItemSourceElement: a count, then a presence flag and the element's
        /// data for each entry, or -1 for a null list.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            if (mTipsArray != null)
            {
                bw.Write(mTipsArray.Count);
                for (int i=0;i< mTipsArray.Count;++i)
                {
                    if (mTipsArray[i] != null)
                    {
                        bw.Write(true);
                        mTipsArray[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            int count = br.ReadInt32();
            // A count of -1 keeps the existing list, which on a new object is the constructor's
            // empty one.
            if (count != -1)
            {
                mTipsArray = new List<TipsInfo>();
                for (int i=0;i< count; ++i)
                {
                    TipsInfo temp = null;
                    if (br.ReadBoolean())
                    {
                        temp = new TipsInfo();
                        temp.Deserialize(br);
                    }
                    mTipsArray.Add(temp);
                }
            }
            Deserialize_End();
        }
    };
    /// <summary>
    /// A picked position and a blocked flag, written as a vector followed by a bool.
    /// </summary>
    public class LSPickInfo : DataStructure
    {
        [PartialSection("Serialize")]
        public LSVector vecPos = LSVector.Zero;
        [PartialSection("Serialize")]
        public bool bBlocked = false;
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, vecPos);
            bw.Write(bBlocked);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            vecPos = DataUtil.ReadLSVector(br);
            bBlocked = br.ReadBoolean();
            Deserialize_End();
        }
    }
    public class MissileBounceData : DataStructure
    {
        /// <summary>
        /// There is no initializer, so a new instance holds null here, and Serialize writes only a
        /// false flag for it.
        /// </summary>
        [PartialSection("Serialize")]
        public FrameCast fLayTime;
        [PartialSection("Serialize")]
        public bool bLaunchMissile;
        [PartialSection("Serialize")]
        public LSVector vecVel;
        /// <summary>
        /// Every get builds and returns a new instance; it does not reset an existing object.
        /// Unlike a plain new, it sets fLayTime to FrameCast.Empty.
        /// </summary>
        public static MissileBounceData Clear
        {
            get
            {
                MissileBounceData data = new MissileBounceData();
                data.fLayTime =  FrameCast.Empty;
                data.bLaunchMissile = false;
                data.vecVel = LSVector.Zero;
                return data;
            }
        }
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            // The bool flag tells Deserialize whether FrameCast data follows.
            if (fLayTime != null)
            {
                bw.Write(true);
                fLayTime.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            bw.Write(bLaunchMissile);
            DataUtil.Write(bw, vecVel);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            // A false flag leaves fLayTime unchanged, which on a new object is null.
            if (br.ReadBoolean())
            {
                fLayTime = new FrameCast();
                fLayTime.Deserialize(br);
            }
            bLaunchMissile = br.ReadBoolean();
            vecVel = DataUtil.ReadLSVector(br);
            Deserialize_End();
        }
    }
    /// <summary>
    /// Parasitic missile settings: a time, a sound ID and a byte-keyed map of SEffectPlay entries.
    /// </summary>
    public class MissileParasiticData : DataStructure
    {
        [PartialSection("Serialize")]
        public FrameCast nParasiticTime = FrameCast.Empty;
        [PartialSection("Serialize")]
        public string strParasiticSoundID;
        [PartialSection("Serialize")]
        public Dictionary<byte, GameData.SEffectPlay> dictParasiticEffect;
        /// <summary>
        /// Every get returns a new instance with FrameCast.Empty, an empty sound ID and a null map.
        /// </summary>
        public static MissileParasiticData Clear
        {
            get
            {
                MissileParasiticData data = new MissileParasiticData();
                data.nParasiticTime = FrameCast.Empty;
                data.strParasiticSoundID = "";
                data.dictParasiticEffect = null;
                return data;
            }
        }
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            if (nParasiticTime != null)
            {
                bw.Write(true);
                nParasiticTime.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            DataUtil.Write(bw, strParasiticSoundID);
            
            // Map form: an int count, then for each entry a one-byte key, a presence flag and the
            // SEffectPlay data when the flag is true; -1 stands for a null map.
            if (dictParasiticEffect != null)
            {
                bw.Write(dictParasiticEffect.Count);
                foreach (var iterDict in dictParasiticEffect)
                {
                    // key
                    bw.Write(iterDict.Key);
                    if (iterDict.Value != null)
                    {
                        bw.Write(true);
                        iterDict.Value.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }     
            }
            else
            {
                bw.Write(-1);
            }
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            if (br.ReadBoolean())
            {
                nParasiticTime = new FrameCast();
                nParasiticTime.Deserialize(br);
            }
            strParasiticSoundID = DataUtil.ReadString(br);
            
            int dictParasiticEffectCount = br.ReadInt32();
            // A count of -1 leaves the map unchanged, so on a new object it stays null.
            if (dictParasiticEffectCount != -1)
            {
                dictParasiticEffect = new Dictionary<byte, GameData.SEffectPlay>(dictParasiticEffectCount);
                for (int i = 0; i < dictParasiticEffectCount; ++i)
                {
                    byte dictParasiticEffectKey = br.ReadByte();
                    GameData.SEffectPlay dictParasiticEffectValue = null;
                    // A false flag stores null under its key, so the null entries written out come
                    // back under the same keys.
                    if (br.ReadBoolean())
                    {
                        dictParasiticEffectValue = new GameData.SEffectPlay();
                        dictParasiticEffectValue.Deserialize(br);
                    }
                    dictParasiticEffect.Add(dictParasiticEffectKey, dictParasiticEffectValue);
                }
            }
            Deserialize_End();
        }
    }
    /// <summary>
    /// Base damage and percent damage, stored as two ints in that order.
    /// </summary>
    public class MissilePermanentDamage : DataStructure
    {
        [PartialSection("Serialize")]
        public int baseDamage;
        [PartialSection("Serialize")]
        public int percentDamage;
        public override void Serialize(System.IO.BinaryWriter bw) 
        {
            base.Serialize(bw);
            bw.Write(baseDamage);
            bw.Write(percentDamage);
        }
        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            baseDamage = br.ReadInt32();
            percentDamage = br.ReadInt32();
            Deserialize_End();
        }
    }
	
    /// <summary>
    /// Missile entity template whose missile-specific data lives in a nested StructMissileLaunch,
    /// stored as a presence flag followed by that struct's own data.
    /// </summary>
    public class MissileTplData : EntityTplData
    {
        [PartialSection("Serialize")]
        public XplMissileLaunch.StructMissileLaunch XplMissileData;
        public override void  Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            if (XplMissileData != null)
            {
                bw.Write(true);
                XplMissileData.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
        }

        public override void  Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            if (br.ReadBoolean())
            {
                this.XplMissileData = new XplMissileLaunch.StructMissileLaunch();
                XplMissileData.Deserialize(br);
            }
            Deserialize_End();
        }
        /// <summary>
        /// Stores the struct and copies its shadow, template ID, kind, main asset ID and name into
        /// the inherited template fields, so base-class code sees the same values. data must be
        /// non-null, because its members are read at once.
        /// </summary>
        public void  SetXplMissileData(XplMissileLaunch.StructMissileLaunch data)
        {
            XplMissileData = data;
            strShadow = XplMissileData.m_strShadow;
            this.nTemplateID = XplMissileData.m_nTemplateID;
            strKind = XplMissileData.m_strKind;
            strMainAssetID = XplMissileData.m_strMainAssetID;
            strName = XplMissileData.m_strMissileName;
            strShadow = XplMissileData.m_strShadow;
        }
        /// <summary>
        /// Reads members of XplMissileData directly, so the struct must already be set by
        /// SetXplMissileData or by a Deserialize that found a true flag. It registers fixed sounds
        /// and effects, the main asset image, any hit effects and per-launch entries, and for kind
        /// Missile also the model bundle.
        /// </summary>
        public override void  PreLoad(IPreLoad preLoad, eUseEnvir envir = eUseEnvir.none, MatchType matchType = MatchType.MTP_None, bool IsWatchEntity = false, bool IsUIEntity = false, int colorSeq = 0)
        {
			//先执行基类
			//先执行基类
            base.PreLoad(preLoad,envir,matchType,IsWatchEntity,false,0);        
			//飞行音效
			//飞行音效
			preLoad.AddPreLoadAudio(this.XplMissileData .m_strFlyingSoundID );
			//爆炸音效
			//爆炸音效
			preLoad.AddPreLoadAudio(this.XplMissileData .m_strExplodingSoundID );
			//开始音效
			//开始音效
			preLoad.AddPreLoadAudio(this.XplMissileData .m_strStartSoundID );
			//飞行特效
			//飞行特效
			preLoad.AddPreLoadEffect(this.XplMissileData .m_strFlyingEffectID );
			//爆炸特效
			//爆炸特效
			preLoad.AddPreLoadEffect(this.XplMissileData .m_strExplodingEffectID );
			//开始特效
			//开始特效
			preLoad.AddPreLoadEffect(this.XplMissileData .m_strStartEffectID );
			//落地特效
			//落地特效
			preLoad.AddPreLoadEffect(this.XplMissileData .m_strHitGroundEffectID );
			//落地音效
			//落地音效
			preLoad.AddPreLoadAudio(this.XplMissileData .m_strHitGroundSoundID );

			//预加载图片
			//预加载图片
			preLoad.AddEffectImage(this.strMainAssetID);
			// The hit effect array is optional; when it is null, nothing is registered for it.
			if (XplMissileData .m_arrHitEffectID != null)
			{
				foreach(string value in this.XplMissileData.m_arrHitEffectID)
				{
				    preLoad.AddPreLoadEffect(value);
				}
			}
			// Each launch parameter entry contributes its launch sound through AddPreLoadAsset and
			// its launch effect through AddPreLoadEffect.
			if (XplMissileData .m_oMissileParamDatas != null)
			{
				int count=XplMissileData .m_oMissileParamDatas.Count ;
				for(int i=0;i<count;i++)
				{
					//预加载发射音效
					//预加载发射音效
					preLoad.AddPreLoadAsset(this.XplMissileData .m_oMissileParamDatas [i].m_strLaunchSound);
					//预加载发射特效
					//预加载发射特效
					preLoad.AddPreLoadEffect(this.XplMissileData .m_oMissileParamDatas [i].m_strLaunchEffect );
				}
			}
			//子弹类型为Missile的情况下  预加载lsmodel模型资源
			//子弹类型为Missile的情况下  预加载lsmodel模型资源
			if(XplMissileData .m_strKind=="Missile")
			{
				//预加载lsmodel
				//预加载lsmodel
				string strBundFileName= DataLayer.Instance .resListdata.GetAssetName(this.strMainAssetID) ;
				// Runs only for kind Missile. The main asset ID is mapped to a bundle file name
				// through resListdata.GetAssetName, and that name is what gets registered as a
				// model.
				preLoad.AddProLoadLSModel(strBundFileName);
			}
        }
		//得到特效列表
		//得到特效列表
		public override void CheckUseEffect(List<string> listAllEffect)
		{
			//先处理基类
			//先处理基类
			base.CheckUseEffect(listAllEffect);

			//结构体列表增加图片
			//结构体列表增加图片
			listAllEffect.Add( this.strMainAssetID);

			//结构体列表增加特效
			//结构体列表增加特效
			listAllEffect.Add( XplMissileData.m_strFlyingEffectID);

			//结构体列表增加特效
			//结构体列表增加特效
			listAllEffect.Add( XplMissileData.m_strExplodingEffectID);

			//结构体列表增加特效
			//结构体列表增加特效
			listAllEffect.Add( XplMissileData.m_strStartEffectID);

			//结构体列表增加特效
			//结构体列表增加特效
			listAllEffect.Add( XplMissileData.m_strHitGroundEffectID);

			// CheckUseEffect collects the main asset ID and the same effect IDs that PreLoad
			// registers, but no sound IDs. Hit effects are added only when their array exists.
			if(XplMissileData.m_arrHitEffectID!=null)
			{
				foreach(string value in XplMissileData.m_arrHitEffectID)
				{
				    listAllEffect.Add(value);
				}
			}
			// Only the launch effect of each parameter entry is listed here; its launch sound is
			// left out, as are the other sounds.
			if (XplMissileData .m_oMissileParamDatas != null)
			{
				int count=XplMissileData .m_oMissileParamDatas.Count ;
				for(int i=0;i<count;i++)
				{
					//结构体列表增加特效
					//结构体列表增加特效
					listAllEffect.Add( XplMissileData.m_oMissileParamDatas[i].m_strLaunchEffect);
				}
			}
		}
    }
}
