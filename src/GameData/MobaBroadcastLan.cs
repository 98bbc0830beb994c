/*
 * Builds the match broadcast text tables from an XML document and carries them in and out of the
 * binary data format. Load gets the XML text from the manager's data loader and clears the held
 * Mobalanguage. It then walks the children of the broadcast root and hands each recognised section
 * element to its loader. Each loader writes a fresh list, dictionary or object into that shared
 * Mobalanguage. Serialize and Deserialize wrap the whole Mobalanguage behind one presence flag, so
 * the two must keep the same order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace GameData
{
public class MobaBroadcastLan : DataStructure
{
	//mobalanguage
	[PartialSection("Serialize")]
	public Mobalanguage mobalanguage;
    /// <summary>
    /// Writes the base fields first, then a boolean flag, then the Mobalanguage payload only when
    /// the flag is true; a null field costs one flag byte.
    /// </summary>
    public override void Serialize(BinaryWriter bw)
    {
        base.Serialize(bw);
		if ( mobalanguage != null )
        {
            bw.Write(true);
            mobalanguage.Serialize(bw);
        }
        else
        {
            bw.Write(false);
        }
		
    }
    /// <summary>
    /// Reads in the same order Serialize writes. When the flag is false nothing is assigned, so the
    /// field keeps the Mobalanguage built by the constructor rather than becoming null.
    /// </summary>
    public override void Deserialize(BinaryReader br)
    {
        base.Deserialize(br);
		if ( br.ReadBoolean() )
        {
            mobalanguage = new Mobalanguage();
            mobalanguage.Deserialize(br);
        }
        Deserialize_End();
    }
	
	/// <summary>
	/// LoadMobaFile calls Clear on this instance without a null check, so it must exist before the
	/// first load.
	/// </summary>
	public MobaBroadcastLan()
    {
        mobalanguage = new Mobalanguage();
    } 
	
	//¼ÓÔØÖÐÎÄÓïÑÔÎÄ¼þ¡£
    public void Load()
    {
        LoadMobaFile(XmlFile.MobaBroadcast);
    }

    private void LoadMobaFile(string strXml)
    {
        // Clear empties the existing collections and drops quickNews. A section missing from the
        // new file therefore ends up empty, or null for quickNews, instead of keeping entries from
        // an earlier load.
        mobalanguage.Clear();

        string szfilecontent = ManagerLayer.Instance.dataLoader.LoadXmlFile(strXml);

        XmlDocument doc = new XmlDocument();
        // LoadXml throws XmlException when the text is not well-formed XML, and nothing here
        // catches it.
        doc.LoadXml(szfilecontent);

        //readm xml
        XmlNode nodeBroadcast = doc.SelectSingleNode("broadcast");

        // nodeBroadcast is null when the document element is not named broadcast, and reading
        // ChildNodes then throws.
        XmlNodeList list = nodeBroadcast.ChildNodes;
        int nCount = list.Count;
        for (int i = 0; i < nCount; ++i)
        {
            XmlElement eItem = list[i] as XmlElement;

            // The inner loop starts at the i-th child and follows element siblings until a
            // non-element sibling or the end. Each loader builds a new collection before filling
            // it, so a section reached on several passes ends up holding the entries of its last
            // pass. Element names other than these five are passed over.
            while (eItem != null)
            {
                if (eItem.Name.Equals("rule"))
                {
                    LoadRuleTipsInfo(eItem);
                }
                else if (eItem.Name.Equals("defense"))
                {
                    LoadDefenseTipsInfo(eItem);
                }
                else if (eItem.Name.Equals("kill"))
                {
                    LoadKillTipsInfo(eItem);
                }
                else if (eItem.Name.Equals("quicknews"))
                {
                    LoadQuicknewsInfo(eItem);
                }
                else if (eItem.Name.Equals("GameEvents"))
                {
                    LoadGameEventsInfo(eItem);
                }
                // The as-cast yields null for a comment or text sibling, which ends this inner
                // walk.
                eItem = eItem.NextSibling as XmlElement;
            }
         }
    }


    //¹æÔòÌáÊ¾	
    private void LoadRuleTipsInfo(XmlElement xmlNode)
    {
        XmlNode eNode = xmlNode.FirstChild;
        // The list is replaced on every call, not appended to.
        mobalanguage.lstRules = new List<Mobalanguage_RuleTips>();
		
		
        // Each child element becomes one rule tip, kept in document order; non-element children
        // such as comments are skipped.
        for (; eNode != null; eNode = eNode.NextSibling)
        {
            XmlElement eItem = eNode as XmlElement;
            if (eItem == null)
                continue;
            Mobalanguage_RuleTips info = new Mobalanguage_RuleTips();
			
			// float.Parse uses the invariant culture and throws on a missing attribute, because
			// GetAttribute then returns an empty string.
			info.lastTime		= float.Parse(eItem.GetAttribute("lasttime"), CultureInfo.InvariantCulture);
			// GetAttribute returns an empty string, not null, when desc or voice is missing.
			info.desc			= eItem.GetAttribute("desc");
			info.voice			= eItem.GetAttribute("voice");
			
            mobalanguage.lstRules.Add(info);
        }
    }
	
	//·ÀÊØ¼¼ÄÜÌáÊ¾	 
    private void LoadDefenseTipsInfo(XmlElement xmlNode)
    {
		// These two section-level times are read once and copied into every tower tip below;
		// either one throws FormatException if absent. Example: warning_lasttime="3" and
		// releaseWarning_lasttime="1.5" give each tip lastTime 3 and releaseWarning_lasttime 1.5.
		float warning_lasttime			= float.Parse(xmlNode.GetAttribute("warning_lasttime"), CultureInfo.InvariantCulture);
		float releaseWarning_lasttime	= float.Parse(xmlNode.GetAttribute("releaseWarning_lasttime"), CultureInfo.InvariantCulture);
        XmlNode eNode = xmlNode.FirstChild;

        mobalanguage.dictTowerTips = new Dictionary<int, Mobalanguage_TowerDefenseTips>();
        for (; eNode != null; eNode = eNode.NextSibling)
        {
            XmlElement eItem = eNode as XmlElement;
            if (eItem == null)
                continue;
            Mobalanguage_TowerDefenseTips info = new Mobalanguage_TowerDefenseTips();
            // int.Parse here uses the current culture. The pid becomes the dictionary key, so a
            // repeated pid within one section makes Dictionary.Add throw ArgumentException.
            info.templateid				= int.Parse(eItem.GetAttribute("pid"));
            info.desc				    = eItem.GetAttribute("desc");
			info.voice				    = eItem.GetAttribute("voice");
			info.lastTime				= warning_lasttime;
			info.releaseWarning_lasttime= releaseWarning_lasttime;
            mobalanguage.dictTowerTips.Add(info.templateid, info);
        }
    }
    
	//»÷É±ÌáÊ¾	
	private void LoadKillTipsInfo(XmlElement xmlNode)
    {
		// One lasttime on the kill section applies to every kill tip in it.
		float lasttime			= float.Parse(xmlNode.GetAttribute("lasttime"), CultureInfo.InvariantCulture);
        XmlNode eNode = xmlNode.FirstChild;

        mobalanguage.dictKillTips = new Dictionary<int, Mobalanguage_KillTips>();
        for (; eNode != null; eNode = eNode.NextSibling)
        {
            XmlElement eItem = eNode as XmlElement;
            if (eItem == null)
                continue;
            Mobalanguage_KillTips info = new Mobalanguage_KillTips();
            info.lastTime			    = lasttime;
            // Kill tips are keyed by the id attribute, so two children with the same id throw on
            // Add.
            info.type				    = int.Parse(eItem.GetAttribute("id"));
            info.desc				    = eItem.GetAttribute("desc");
			info.killer_is_me_voice		= eItem.GetAttribute("killer_is_me_voice");
			info.killer_is_teammate_voice= eItem.GetAttribute("killer_is_teammate_voice");
			info.the_dead_is_me_voice	= eItem.GetAttribute("the_dead_is_me_voice");
			info.the_dead_is_teammate_voice= eItem.GetAttribute("the_dead_is_teammate_voice");
			
            mobalanguage.dictKillTips.Add(info.type, info);
        }
    }
	
	//ÓéÀÖÐÂÎÅ	
	private void LoadQuicknewsInfo(XmlElement xmlNode)
    {
        // Builds a single news object per section. limitedcount is parsed as an integer, while the
        // other timing attributes are invariant-culture floats.
        mobalanguage.quickNews = new Mobalanguage_Quicknews();
        mobalanguage.quickNews.lastTime				= float.Parse(xmlNode.GetAttribute("lasttime"), CultureInfo.InvariantCulture);
        mobalanguage.quickNews.limitedTime				= float.Parse(xmlNode.GetAttribute("limitedtime"), CultureInfo.InvariantCulture);
        mobalanguage.quickNews.limitedCount				= int.Parse(xmlNode.GetAttribute("limitedcount"));
        mobalanguage.quickNews.shutupTime				= float.Parse(xmlNode.GetAttribute("shutuptime"), CultureInfo.InvariantCulture);
        mobalanguage.quickNews.shutupTips				= xmlNode.GetAttribute("shutuptips");
		
        mobalanguage.quickNews.lstNews=new List<string>();
        XmlNode eNode = xmlNode.FirstChild;
        for (; eNode != null; eNode = eNode.NextSibling)
        {
            XmlElement eItem = eNode as XmlElement;
            if (eItem == null)
                continue;
            // A child element without desc adds an empty string to the list.
            mobalanguage.quickNews.lstNews.Add(eItem.GetAttribute("desc"));
        }
    }

    //ÓÎÏ·»î¶¯	
    private void LoadGameEventsInfo(XmlElement xmlNode)
    {
        XmlNode eNode = xmlNode.FirstChild;
        mobalanguage.lstGameEvents = new List<Mobalanguage_GameEvent>();
		
		
        for (; eNode != null; eNode = eNode.NextSibling)
        {
            XmlElement eItem = eNode as XmlElement;
            if (eItem == null)
                continue;
            Mobalanguage_GameEvent info = new Mobalanguage_GameEvent();
			
			// Game events stay a list in document order with type kept as a string; lasttime is
			// the only attribute parsed.
			info.type			= eItem.GetAttribute("type");
			info.desc			= eItem.GetAttribute("desc");
			info.voice			= eItem.GetAttribute("voice");
			info.lastTime		= float.Parse(eItem.GetAttribute("lasttime"), CultureInfo.InvariantCulture);
			
            mobalanguage.lstGameEvents.Add(info);
        }
    }
}
}
