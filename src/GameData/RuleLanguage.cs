/*
 * Loads rule text from an XML file into three parallel nested lists, and writes and reads those
 * lists in a binary form, along with two small records. Load fetches the file through
 * ManagerLayer.Instance.dataLoader, parses it and refills the lists. The constructor creates the
 * lists so that the load can clear them. Serialize and Deserialize walk the same fields in the
 * same order. They write a count before each list, -1 for a null list, and a true or false flag
 * before each nested object. RuleUnit and Mobalanguage_RuleTips each write a fixed run of fields
 * after the base class data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GameData
{
    /// <summary>
    /// Rule i is described by m_RuleName[i], m_AllSubRuleName[i] and m_AllRuleUnit[i], and its
    /// sub-rule j by m_AllSubRuleName[i][j] and m_AllRuleUnit[i][j]. LoadXmlFile keeps these
    /// indices aligned by adding to all of them in the same pass.
    /// </summary>
    public class RuleLanguage : DataStructure
    {       
        [PartialSection("Serialize")]
        public List<string> m_RuleName;
        [PartialSection("Serialize")]
        public List<List<string>> m_AllSubRuleName;
        [PartialSection("Serialize")]
        public List<List<List<RuleUnit>>> m_AllRuleUnit;

        #region Serializer
        /// <summary>
        /// Writes the base data, then the three lists in field order. Deserialize reads them back
        /// in exactly this order, so adding, removing or reordering a field here must be matched
        /// there, or every later value is read from the wrong bytes.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // A null list is written as count -1, so the reader can tell it apart from an empty
            // list, which is written as count 0.
            if (m_RuleName != null)
            {
                bw.Write(m_RuleName.Count);
                for (int i = 0; i < m_RuleName.Count; i++)
                {
                    DataUtil.Write(bw, m_RuleName[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_AllSubRuleName != null)
            {
                bw.Write(m_AllSubRuleName.Count);
                for (int i = 0; i < m_AllSubRuleName.Count; i++)
                {
                    if (m_AllSubRuleName[i] != null)
                    {
                        bw.Write(m_AllSubRuleName[i].Count);
                        for (int j = 0; j < m_AllSubRuleName[i].Count; j++)
                        {
                            DataUtil.Write(bw, m_AllSubRuleName[i][j]);
                        }
                    }
                    else
                    {
                        bw.Write(-1);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_AllRuleUnit != null)
            {
                bw.Write(m_AllRuleUnit.Count);
                for (int i = 0; i < m_AllRuleUnit.Count; i++)
                {
                    if (m_AllRuleUnit[i] != null)
                    {
                        bw.Write(m_AllRuleUnit[i].Count);
                        for (int j = 0; j < m_AllRuleUnit[i].Count; j++)
                        {
                            if (m_AllRuleUnit[i][j] != null)
                            {
                                bw.Write(m_AllRuleUnit[i][j].Count);
                                for (int k = 0; k < m_AllRuleUnit[i][j].Count; k++)
                                {
                                    // Each unit gets a bool flag: true followed by the unit's own
                                    // serialized data, or false alone for a null entry.
                                    if (m_AllRuleUnit[i][j][k] != null)
                                    {
                                        bw.Write(true);
                                        m_AllRuleUnit[i][j][k].Serialize(bw);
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
                    }
                    else
                    {
                        bw.Write(-1);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
        }

        /// <summary>
        /// Rebuilds each level by reading a count and then that many entries, the mirror image of
        /// Serialize.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            int count = br.ReadInt32();
            // A -1 count leaves m_RuleName as it was. On a new instance that is the empty list
            // from the constructor, so a list written as null comes back empty.
            if (count != -1)
            {
                m_RuleName = new List<string>();
                for (int i = 0; i < count; i++)
                {
                    string value_m_RuleName_i;
                    value_m_RuleName_i = DataUtil.ReadString(br);
                    m_RuleName.Add(value_m_RuleName_i);
                }
            }
            else
            {
            }
            count = br.ReadInt32();
            if (count != -1)
            {
                m_AllSubRuleName = new List<List<string>>();
                for (int i = 0; i < count; i++)
                {
                    // Starts as null and is added as null when its count is -1, which keeps the
                    // outer list the same length it had when written.
                    List<string> value_m_AllSubRuleName_i = null;
                    int count_m_AllSubRuleName_i = br.ReadInt32();
                    if (count_m_AllSubRuleName_i != -1)
                    {
                        value_m_AllSubRuleName_i = new List<string>();
                        for (int j = 0; j < count_m_AllSubRuleName_i; j++)
                        {
                            string value_m_AllSubRuleName_i_j;
                            value_m_AllSubRuleName_i_j = DataUtil.ReadString(br);
                            value_m_AllSubRuleName_i.Add(value_m_AllSubRuleName_i_j);
                        }
                    }
                    else
                    {
                    }
                    m_AllSubRuleName.Add(value_m_AllSubRuleName_i);
                }
            }
            else
            {
            }
            count = br.ReadInt32();
            if (count != -1)
            {
                m_AllRuleUnit = new List<List<List<RuleUnit>>>();
                for (int i = 0; i < count; i++)
                {
                    List<List<RuleUnit>> value_m_AllRuleUnit_i = null;
                    int count_m_AllRuleUnit_i = br.ReadInt32();
                    if (count_m_AllRuleUnit_i != -1)
                    {
                        value_m_AllRuleUnit_i = new List<List<RuleUnit>>();
                        for (int j = 0; j < count_m_AllRuleUnit_i; j++)
                        {
                            List<RuleUnit> value_m_AllRuleUnit_i_j = null;
                            int count_m_AllRuleUnit_i_j = br.ReadInt32();
                            if (count_m_AllRuleUnit_i_j != -1)
                            {
                                value_m_AllRuleUnit_i_j = new List<RuleUnit>();
                                for (int k = 0; k < count_m_AllRuleUnit_i_j; k++)
                                {
                                    RuleUnit value_m_AllRuleUnit_i_j_k = null;
                                    // Reads the flag written by Serialize. A false flag adds a
                                    // null entry, so later indices still line up with the written
                                    // order.
                                    if (br.ReadBoolean())
                                    {
                                        value_m_AllRuleUnit_i_j_k = new RuleUnit();
                                        value_m_AllRuleUnit_i_j_k.Deserialize(br);
                                    }
                                    else
                                    {
                                    }
                                    value_m_AllRuleUnit_i_j.Add(value_m_AllRuleUnit_i_j_k);
                                }
                            }
                            else
                            {
                            }
                            value_m_AllRuleUnit_i.Add(value_m_AllRuleUnit_i_j);
                        }
                    }
                    else
                    {
                    }
                    m_AllRuleUnit.Add(value_m_AllRuleUnit_i);
                }
            }
            else
            {
            }

            // Called only after every field has been read, so it sees the fully rebuilt object.
            Deserialize_End();
        }

        #endregion
        /// <summary>
        /// Creates empty lists so that LoadXmlFile can call Clear on them, and so that an unloaded
        /// instance serializes as count 0 rather than -1.
        /// </summary>
        public RuleLanguage()
        {
            m_RuleName = new List<string>();
            m_AllSubRuleName = new List<List<string>>();
            m_AllRuleUnit = new List<List<List<RuleUnit>>>();
        }
        /// <summary>
        /// Refills the lists from the rule language XML file; calling it again replaces the earlier
        /// content.
        /// </summary>
        public void Load()
        {
            LoadXmlFile(XmlFile.RuleLang);
        }
        /// <summary>
        /// Expects RuleData &gt; rule (Name) &gt; sub-rule (Name) &gt; unit (TemplateID, Name,
        /// Desc). Child nodes that are not elements, such as comments, are skipped at each level.
        /// </summary>
        void LoadXmlFile(string strFileName)
        {
            // Clearing first makes a reload replace the earlier rules instead of appending to
            // them.
            m_RuleName.Clear();
            m_AllSubRuleName.Clear();
            m_AllRuleUnit.Clear();

            // LoadXml throws XmlException if the fetched text is not well-formed XML, and it does
            // so before any list is filled.
            string xmlFileContent = ManagerLayer.Instance.dataLoader.LoadXmlFile(strFileName);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlFileContent);
            // On a document, this path matches only a root element named RuleData. If there is
            // none, the lists stay empty and no error is raised.
            XmlNode node = doc.SelectSingleNode("RuleData");
            if (node != null)
            {
                XmlNode child = node.FirstChild;
                while (child != null)
                {
                    XmlElement childItem = child as XmlElement;
                    if (childItem == null)
                    {
                        child = child.NextSibling;
                        continue;
                    }
                    m_RuleName.Add(childItem.GetAttribute("Name"));
                    // ChildNodes counts every node, but non-element nodes are skipped below, so a
                    // sub-rule's index in the lists counts element children only.
                    XmlNodeList tmpChilds = child.ChildNodes;
                    int nTmpCnt = tmpChilds.Count;
                    List<List<RuleUnit>> list = new List<List<RuleUnit>>();
                    List<string> listName = new List<string>();
                    for (int i = 0; i < nTmpCnt; i++)
                    {
                        XmlNode tmpChild = tmpChilds[i];
                        XmlElement tmpChildItem = tmpChilds[i] as XmlElement;
                        if (tmpChildItem == null)
                            continue;
                        // A sub-rule's name and its unit list are added in the same pass, so
                        // listName[j] and list[j] always describe the same sub-rule.
                        listName.Add(tmpChildItem.GetAttribute("Name"));
                        XmlNodeList ruleUnitChilds = tmpChild.ChildNodes;
                        int nRuleUnitCnt = ruleUnitChilds.Count;
                        List<RuleUnit> ruleUnitList = new List<RuleUnit>();
                        for (int j = 0; j < nRuleUnitCnt; j++)
                        {
                            XmlElement ruleUnitItem = ruleUnitChilds[j] as XmlElement;
                            if (ruleUnitItem == null)
                                continue;
                            RuleUnit unit = new RuleUnit();
                            // int.Parse throws if TemplateID is missing or is not a whole number,
                            // which stops the load with the lists only partly filled.
                            unit.RuleTplId = int.Parse(ruleUnitItem.GetAttribute("TemplateID"));
                            unit.strName = ruleUnitItem.GetAttribute("Name");
                            unit.strDesc = ruleUnitItem.GetAttribute("Desc");
                            ruleUnitList.Add(unit);
                        }
                        list.Add(ruleUnitList);
                    }
                    child = child.NextSibling;
                    // Example: a rule with sub-rules A (3 units) and B (1 unit) adds [A, B] here
                    // and two unit lists of sizes 3 and 1 below, both at the same index as the
                    // rule's name.
                    m_AllSubRuleName.Add(listName);
                    m_AllRuleUnit.Add(list);
                }
            }
        }
    }

    

    /// <summary>
    /// Carries a float and two strings. Its binary layout is the base data, then lastTime as a
    /// four-byte float, then desc and voice.
    /// </summary>
    public class Mobalanguage_RuleTips : DataStructure
    {
        [PartialSection("Serialize")]
        public float lastTime;
        [PartialSection("Serialize")]
        public string desc;
        [PartialSection("Serialize")]
        public string voice;

        #region Serializer

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(lastTime);
            DataUtil.Write(bw, desc);
            DataUtil.Write(bw, voice);
        }



        /// <summary>
        /// Reads the fields in the same order Serialize writes them, so a change to one must be
        /// made in the other.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            lastTime = br.ReadSingle();
            desc = DataUtil.ReadString(br);
            voice = DataUtil.ReadString(br);
            Deserialize_End();
        }


        #endregion
    }

    /// <summary>
    /// One entry of a sub-rule: a template ID with a name and a description, filled from the
    /// TemplateID, Name and Desc attributes by RuleLanguage.LoadXmlFile.
    /// </summary>
    public class RuleUnit : DataStructure
    {
        [PartialSection("Serialize")]
        public int RuleTplId;
        [PartialSection("Serialize")]
        public string strName;
        [PartialSection("Serialize")]
        public string strDesc;



        #region Serializer

        /// <summary>
        /// Layout after the base data: RuleTplId as a 32-bit integer, then strName, then strDesc.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(RuleTplId);
            DataUtil.Write(bw, strName);
            DataUtil.Write(bw, strDesc);
        }



        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            RuleTplId = br.ReadInt32();
            strName = DataUtil.ReadString(br);
            strDesc = DataUtil.ReadString(br);
            Deserialize_End();
        }


        #endregion
    }


}
