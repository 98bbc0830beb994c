/*
 * Builds a table of visual effect definitions keyed by effect ID from the EffectList XML, and
 * writes it to or reads it from the DataLayer binary stream. An entry is either a single effect or
 * a Random group of weighted children. GetDataByID resolves a group to one child on each call
 * through GetRandomData, while GetEffectDataByID returns the stored entry unresolved. OnReload
 * rebuilds the table and writes it back out.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
	public class Effectdata : StaticData
	{
		[PartialSectionAttribute("Serialize")]
		protected Dictionary<string, sEffectBase> m_dictEffect  = new Dictionary<string, sEffectBase>();


        /// <summary>
        /// Writes the count, or -1 when the dictionary is null, then for each entry the key, a
        /// presence flag and, if present, the entry's own payload; Deserialize reads them in this
        /// same order.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter bw = DataLayer.Instance.GetStreamWriter();
            if (bw == null)
                return;

            if (m_dictEffect != null)
            {
                bw.Write(m_dictEffect.Count);

                foreach (KeyValuePair<string, sEffectBase> keyValue in m_dictEffect)
                {
                    DataUtil.Write(bw, keyValue.Key);
                    if (keyValue.Value != null)
                    {
                        bw.Write(true);
                        keyValue.Value.Serialize(bw);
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

        /// <summary>
        /// When the count read is -1 the dictionary is left as it was, not set to null;
        /// Deserialize_End runs only after every entry has been read.
        /// </summary>
        public override void Deserialize()
        {
            BinaryReader br = DataLayer.Instance.GetStreamReader();
            int dictEffectCount = br.ReadInt32();
            if (dictEffectCount != -1)
            {
                m_dictEffect = new Dictionary<string, sEffectBase>(dictEffectCount);
                for (int i = 0; i < dictEffectCount; ++i)
                {
                    string key = DataUtil.ReadString(br);
                    sEffectBase value = null;
                    if (br.ReadBoolean())
                    {
                        value = new sEffectBase();
                        value.Deserialize(br);
                    }
                    m_dictEffect.Add(key, value);
                }
            }
            Deserialize_End();
        }

        public override bool Initialize()
		{
			m_dictEffect = new Dictionary<string, sEffectBase>();

			return true;
		}

		public override void LoadGameData()
		{
			LoadXmlFile(XmlFile.EffectList);

		}

		public override void Finalized()
		{

		}

        public void OnReload()
        {
            m_dictEffect = new Dictionary<string, sEffectBase>();
            LoadXmlFile(XmlFile.EffectList);
            Serialize();
        }


        /// <summary>
        /// Times and weights are parsed with the invariant culture, so '.' is the decimal separator
        /// in any device locale; a missing or malformed number throws and stops the load.
        /// </summary>
        void LoadXmlFile(string strFileName)
		{
			string strXml = ManagerLayer.Instance.dataLoader.LoadXmlFile(strFileName);
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(strXml);

			XmlNodeList paramData = xmlDoc.SelectSingleNode("EffectList").ChildNodes;
			int dataNum = paramData.Count;
			for (int i = 0; i < dataNum; i++)
			{
				sEffectBase effect = sEffectBase.Clear;

				XmlElement xmlEffect = paramData[i] as XmlElement;
				if (xmlEffect == null)
					continue;
				if (xmlEffect.Name.Equals("Effect"))
				{
                    effect.bRandom = false;
                    effect.uiEffectID		= xmlEffect.GetAttribute("id");
					effect.strAssetID		= xmlEffect.GetAttribute("assetID");
					effect.strName			= xmlEffect.GetAttribute("name");
                    effect.fTime = float.Parse(xmlEffect.GetAttribute("time"), CultureInfo.InvariantCulture);
                    effect.bMirror = IntToBool(xmlEffect.GetAttribute("Mirror"));
                    effect.bScaleMirror = IntToBool(xmlEffect.GetAttribute("ScaleMirror"));
                }
				else if(paramData[i].Name.Equals("Random"))
				{
                    // A Random group sets only its ID and child list; its strAssetID, name and
                    // time stay as sEffectBase.Clear left them.
                    effect.bRandom = true;
					effect.uiEffectID		= xmlEffect.GetAttribute("id");

					// Children that are not elements, such as comments, are skipped.
					XmlNode childNode	= xmlEffect.FirstChild;
                    List<sRandomEffect> listData      = new List<sRandomEffect>();
					for (; childNode != null; childNode = childNode.NextSibling)
					{
						XmlElement childData	= childNode as XmlElement;
						if (childData == null)
							continue;
						sRandomEffect childEffect	= sRandomEffect.Clear;
						childEffect.uiEffectID		= childData.GetAttribute("id");
						childEffect.strAssetID		= childData.GetAttribute("assetID");
						childEffect.strName			= childData.GetAttribute("name");
                        childEffect.fTime = float.Parse(childData.GetAttribute("time"), CultureInfo.InvariantCulture);
                        childEffect.bMirror = IntToBool(childData.GetAttribute("Mirror"));
                        childEffect.fWeight			= float.Parse(childData.GetAttribute("weight"), CultureInfo.InvariantCulture);
						listData.Add(childEffect);
					}
                    effect.listRand = listData;
				}

				// The first definition of an ID wins; a later one with the same ID is logged and
				// dropped rather than replacing it.
				if(!m_dictEffect.ContainsKey(effect.uiEffectID))
				{
					m_dictEffect.Add(effect.uiEffectID, effect);
				}
				else
				{
					LSLog.LogError("Error : EffectList id 重复 : " + effect.uiEffectID);
				}
			}
		}

		/// <summary>
		/// Returns the stored entry without resolving Random groups; because TryGetValue always
		/// assigns its out argument, a missing ID overwrites data with the default value.
		/// </summary>
		public void	GetEffectDataByID(string nEffectID, ref sEffectBase data)
		{
			m_dictEffect.TryGetValue(nEffectID, out data);
		}

		/// <summary>
		/// Unlike GetEffectDataByID, a missing ID leaves data untouched, and a Random group is
		/// replaced by one weighted pick, which can differ from call to call.
		/// </summary>
		public void GetDataByID(string nEffectID, ref sEffectBase data)
		{
			sEffectBase value;
			if (m_dictEffect.TryGetValue(nEffectID, out value))
			{
				if (value.bRandom)
					data = GetRandomData(ref value);
				else
					data = value;
			}
		}

        /// <summary>
        /// Returns null for a null or empty name or an unknown ID; for a Random group it returns
        /// the group's own strAssetID, not a child's.
        /// </summary>
        public string GetAssetIDByEffID(string strEffect)
        {
            if (string.IsNullOrEmpty(strEffect))
                return null;

            if (m_dictEffect.ContainsKey(strEffect))
            { 
                return m_dictEffect[strEffect].strAssetID;
            }

            return null;
        }


		public sEffectBase GetRandomData(ref sEffectBase effect)
		{
			sEffectBase value = sEffectBase.Clear;

			if (effect.listRand.Count == 0)
				return value;

			// The draw is divided by 100 so it can be compared with weights on a 0-to-1 scale;
			// with weights 0.3 and 0.7, a draw of 45 gives 0.45, which lies above the first bound
			// 0.3 and within 0.3 to 1.0, so the second child is chosen.
			double random = DataUtil.Random(0.0, 101.0);
			random = random / 100.0;

			float fLow = 0.0f;
			float fHigh = 0.0f;
			for (int i = 0; i < effect.listRand.Count; i++)
			{
				fHigh += effect.listRand[i].fWeight;
				// Only ID, asset, name and time are taken from the chosen child; if no band
				// contains the draw, the result keeps the sEffectBase.Clear values.
				if (random >= fLow && random <= fHigh)
				{
					value.uiEffectID = effect.listRand[i].uiEffectID;
					value.strAssetID = effect.listRand[i].strAssetID;
					value.strName = effect.listRand[i].strName;
					value.fTime = effect.listRand[i].fTime;
					break;
				}
				fLow = fHigh;
			}

			return value;
		}


    }
}
