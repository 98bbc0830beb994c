/*
 * Loads scenario dialogs and speech bubbles from two XML files into dictionaries keyed by ID, and
 * writes and reads both dictionaries in a binary form. Load clears and refills each dictionary
 * from text fetched through ManagerLayer.Instance.dataLoader. The binary form is a count, or -1
 * for a null dictionary, then for each entry its key and a flag telling whether a value follows.
 * IntToBool turns the Left and CamFollow attributes into booleans for both loaders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GameData
{
    public class ScenarioLanguage : DataStructure
    {
        /// <summary>
        /// Maps a dialog ID to its dialog, whose sentences are added in the order they appear in
        /// the file.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, ScenarioDialog> m_dictDialogUnit;
        /// <summary>
        /// Maps a bubble ID to the bubble read from under the Bubble root element.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, Bubble> m_dictBubbleUnit;

        #region Serializer
        /// <summary>
        /// For each dictionary, writes the count, then each key followed by a flag and, when the
        /// flag is true, the value's own data.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            if (m_dictDialogUnit != null)
            {
                bw.Write(m_dictDialogUnit.Count);
                foreach (KeyValuePair<int, ScenarioDialog> m_dictDialogUnit_kvp in m_dictDialogUnit)
                {
                    bw.Write(m_dictDialogUnit_kvp.Key);
                    if (m_dictDialogUnit_kvp.Value != null)
                    {
                        bw.Write(true);
                        m_dictDialogUnit_kvp.Value.Serialize(bw);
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
            if (m_dictBubbleUnit != null)
            {
                bw.Write(m_dictBubbleUnit.Count);
                foreach (KeyValuePair<int, Bubble> m_dictBubbleUnit_kvp in m_dictBubbleUnit)
                {
                    bw.Write(m_dictBubbleUnit_kvp.Key);
                    if (m_dictBubbleUnit_kvp.Value != null)
                    {
                        bw.Write(true);
                        m_dictBubbleUnit_kvp.Value.Serialize(bw);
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
        /// Entries are inserted with Dictionary.Add, so two equal keys in the stream throw
        /// ArgumentException. Serialize writes from a dictionary, so it never writes equal keys.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            int count = br.ReadInt32();
            if (count != -1)
            {
                // The count is passed as the initial capacity, so filling the dictionary does not
                // need to grow it.
                m_dictDialogUnit = new Dictionary<int, ScenarioDialog>(count);
                for (int i = 0; i < count; i++)
                {
                    int key_m_dictDialogUnit = br.ReadInt32();
                    ScenarioDialog value_m_dictDialogUnit = null;
                    if (br.ReadBoolean())
                    {
                        value_m_dictDialogUnit = new ScenarioDialog();
                        value_m_dictDialogUnit.Deserialize(br);
                    }
                    else
                    {
                    }
                    m_dictDialogUnit.Add(key_m_dictDialogUnit, value_m_dictDialogUnit);
                }
            }
            else
            {
            }
            count = br.ReadInt32();
            if (count != -1)
            {
                m_dictBubbleUnit = new Dictionary<int, Bubble>(count);
                for (int i = 0; i < count; i++)
                {
                    int key_m_dictBubbleUnit = br.ReadInt32();
                    Bubble value_m_dictBubbleUnit = null;
                    if (br.ReadBoolean())
                    {
                        value_m_dictBubbleUnit = new Bubble();
                        value_m_dictBubbleUnit.Deserialize(br);
                    }
                    else
                    {
                    }
                    m_dictBubbleUnit.Add(key_m_dictBubbleUnit, value_m_dictBubbleUnit);
                }
            }
            else
            {
            }

            Deserialize_End();
        }

        #endregion

        public ScenarioLanguage()
        {
            m_dictDialogUnit = new Dictionary<int, ScenarioDialog>();
            m_dictBubbleUnit = new Dictionary<int, Bubble>();
        }
        public void Load()
        {
            // The dialog file is read completely before the bubble file. An exception during the
            // dialog load leaves the bubble dictionary untouched.
            LoadXmlDialogFile(XmlFile.ScenarioDialog);
            LoadXmlBubbleFile(XmlFile.ScenarioBubble);
        }
        void LoadXmlDialogFile(string strFileName)
        {
            m_dictDialogUnit.Clear();
            string xmlFileContent = ManagerLayer.Instance.dataLoader.LoadXmlFile(strFileName);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlFileContent);

            // SelectSingleNode returns null if the DialogMap root is missing, and the access to
            // FirstChild then throws. Children that are not elements, such as comments, are
            // skipped.
            for (XmlNode xeNode = doc.SelectSingleNode("DialogMap").FirstChild; xeNode != null; xeNode = xeNode.NextSibling)
            {
                XmlElement xe = xeNode as XmlElement;
                if (xe == null)
                    continue;
                ScenarioDialog scenarioDialog = new ScenarioDialog();
                // int.Parse throws FormatException when the ID attribute is missing or not
                // numeric, which ends the whole load.
                scenarioDialog.nDialogID = int.Parse(xe.GetAttribute("ID"));
                for (XmlNode xeeeNode = xe.FirstChild; xeeeNode != null; xeeeNode = xeeeNode.NextSibling)
                {
                    XmlElement xeee = xeeeNode as XmlElement;
                    if (xeee == null)
                        continue;
                    Sentence sentence = new Sentence();
                    // ActorType and ActorID are parsed the same way as the dialog ID and throw the
                    // same way when missing.
                    sentence.eActorType = int.Parse(xeee.GetAttribute("ActorType"));
                    sentence.nActorID = int.Parse(xeee.GetAttribute("ActorID"));
                    sentence.bLeft = IntToBool(xeee.GetAttribute("Left"));
                    sentence.strSentence = xeee.GetAttribute("Context");
                    sentence.bCamFollow = IntToBool(xeee.GetAttribute("CamFollow"));
                    sentence.strSoundID = xeee.GetAttribute("SoundID");
                    scenarioDialog.m_listSentence.Add(sentence);
                }
                // When two dialogs share an ID, the first one in the file is kept and later ones
                // are dropped silently.
                if (!m_dictDialogUnit.ContainsKey(scenarioDialog.nDialogID))
                {
                    m_dictDialogUnit.Add(scenarioDialog.nDialogID, scenarioDialog);
                }
                else
                {
                }
            }

        }
        void LoadXmlBubbleFile(string strFileName)
        {
            m_dictBubbleUnit.Clear();
            string xmlFileContent = ManagerLayer.Instance.dataLoader.LoadXmlFile(strFileName);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlFileContent);
            for (XmlNode xeNode = doc.SelectSingleNode("Bubble").FirstChild; xeNode != null; xeNode = xeNode.NextSibling)
            {
                XmlElement xe = xeNode as XmlElement;
                if (xe == null)
                    continue;
                Bubble temp = new Bubble();
                temp.nBubbleID = int.Parse(xe.GetAttribute("ID"));
                temp.strContext = xe.GetAttribute("Context");
                temp.bLeft = IntToBool(xe.GetAttribute("Left"));
                // Unlike the dialog loader, this Add throws ArgumentException when two bubbles
                // share an ID.
                m_dictBubbleUnit.Add(temp.nBubbleID, temp);
            }
        }
        /// <summary>
        /// Only the exact string "1" gives true. For example, "1" gives true, while "0", "true", "
        /// 1" and an absent attribute all give false.
        /// </summary>
        protected internal static bool IntToBool(string strOne)
        {
            if (string.IsNullOrEmpty(strOne))
                return false;
            return strOne.Equals("1") ? true : false;
        }
    }
}
