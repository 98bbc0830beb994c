/*
 * Keeps equipment language text in one string-to-string dictionary, filled from an XML file by
 * Load or from a binary stream by Deserialize. Load treats each element under the top-level root
 * node as a section, and ParseItemLan adds one entry per child element, keyed by the section's
 * name plus a number.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GameData
{
	public class EquipLanguage : DataStructure
	{
		[PartialSection("Serialize")]
		public Dictionary<string, string> EquipLanDic = null;

		//------------------------------------------------------------------------
		public EquipLanguage()
		{
			EquipLanDic = new Dictionary<string, string>();
		}

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);

			// A null dictionary is written as count -1, and reading -1 leaves the field unchanged.
			if (EquipLanDic != null)
			{
				bw.Write(EquipLanDic.Count);
				foreach (KeyValuePair<string, string> kv in EquipLanDic)
				{
					DataUtil.Write(bw, kv.Key);
					DataUtil.Write(bw, kv.Value);
				}
			}
			else
			{
				bw.Write(-1);
			}
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			int lookUp_count = br.ReadInt32();
			if (lookUp_count != -1)
			{
				EquipLanDic = new Dictionary<string, string>(lookUp_count);
				for (int i = 0; i < lookUp_count; i++)
				{
					string key = DataUtil.ReadString(br);
					string value = DataUtil.ReadString(br);
					EquipLanDic.Add(key, value);
				}
			}
			Deserialize_End();
		}

		//------------------------------------------------------------------------

		public void Load()
		{
			LoadIemLanguage(XmlFile.EquipLang);
		}

		private bool LoadIemLanguage(string strXml)
		{
			// Clearing first makes a repeated Load replace entries rather than add to them; the
			// XML must have a top-level element named root.
			EquipLanDic.Clear();
			bool bResult = false;

			string xmlContent = ManagerLayer.Instance.dataLoader.LoadXmlFile(strXml);
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(xmlContent);
			XmlNode root = xmlDoc.SelectSingleNode("root");
			XmlNodeList rootNodeList = root.ChildNodes;

			int rootCount = rootNodeList.Count;
			for (int i = 0; i < rootCount; i++)
			{
				var rootNode = rootNodeList[i] as XmlElement;
				if (rootNode == null)
					continue;
				// Keeps only the last section's result, so false comes back only when root has no
				// element children.
				bResult = ParseItemLan(rootNode);
			}
			return bResult;
		}

		private bool ParseItemLan(XmlNode rootNode)
		{
			XmlNodeList nList = rootNode.ChildNodes;

			int itemType;
			string itemLan;
			string sType = rootNode.Name;
			int count = nList.Count;
			for (int i = 0; i < count; i++)
			{
				XmlElement xe = nList[i] as XmlElement;
				if (xe == null)
					continue;

				// AttrProperty sections key entries by the id attribute and all others by type: an
				// id of 12 under AttrProperty gives the key AttrProperty12.
				if (sType.Equals("AttrProperty"))
				{
					itemType = int.Parse(xe.GetAttribute("id"));
				}
				else
				{
					itemType = int.Parse(xe.GetAttribute("type"));
				}

				itemLan = xe.GetAttribute("name");
				// A duplicate key is logged and the first value is kept; int.Parse failures above
				// are outside this try.
				try
				{
					EquipLanDic.Add(sType + itemType.ToString(), itemLan);
				}
				catch (System.Exception e)
				{
					LSLog.LogWarning(e.Message);
				}
			}

			return true;
		}
	}
}
