/*
 * Holds the skill templates of one named set, keyed by unsigned skill ID. The constructor derives
 * both the binary stream name and the XML path from the set name. LoadGameData hands the XML
 * parsing to Parent, which fills this object's dictionary, so Parent must be assigned first.
 * Serialize and Deserialize move the dictionary through the base class's streams.
 */
using Tableload;

namespace GameData
{
    using System;
    using System.Collections.Generic;
    using System.IO;


    public class SkillBaseData:SingleBineryData
    {
        [PartialSectionAttribute("Serialize")]
     protected Dictionary<uint, XplSkillTemplateNew.StructSkillTemplateNew> m_dictSkill;

     public string m_strXmlPath;


     public string m_Name { get; set; }
     public Dictionary<uint, XplSkillTemplateNew.StructSkillTemplateNew> dictSkill
     {
         get{ return m_dictSkill; }
         // The setter copies the given dictionary into a new one, so later changes to the caller's
         // dictionary do not reach this object. The getter returns the stored instance.
         set { m_dictSkill = new Dictionary<uint, XplSkillTemplateNew.StructSkillTemplateNew>(value); }
     }

        public SkillTemplateData Parent = null;

     public SkillBaseData(string name)
     {
         m_Name = name;
         // Example: name "fire" gives the stream skilltemplate/fire.bytes and the XML file
         // fire.xml inside XmlFile.SkillTempDir.
         m_streamName = string.Format("skilltemplate/{0}.bytes" , name);
         m_strXmlPath = string.Format("{0}/{1}.xml" , XmlFile.SkillTempDir ,name);
     }


        public override bool Initialize()
        {
            return true;
        }

        public override void LoadGameData()
        {

            LoadXmlFile(m_strXmlPath);
        }

        public override void Serialize()
        {
            BinaryWriter _bw = GetStreamWriter();
            if (_bw == null)
                return;
            // The layout is an Int32 count (-1 for a null dictionary), then per skill the UInt32
            // key, a presence flag and the template payload.
            if (m_dictSkill != null)
            {
                _bw.Write(m_dictSkill.Count);
                foreach (KeyValuePair<uint, XplSkillTemplateNew.StructSkillTemplateNew> kv in m_dictSkill)
                {
                    _bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        _bw.Write(true);
                        kv.Value.Serialize(_bw);
                    }
                    else
                    {
                        _bw.Write(false);
                    }
                }
            }
            else
            {
                _bw.Write(-1);
            }
        }



        public override void Deserialize()
        {
            BinaryReader _br = GetStreamReader();
            int nCount = _br.ReadInt32();
            // -1 leaves m_dictSkill as it was.
            if (nCount != -1)
            {
                m_dictSkill = new Dictionary<uint, XplSkillTemplateNew.StructSkillTemplateNew>(nCount);
                for (int i = 0; i < nCount; i++)
                {
                    uint key = _br.ReadUInt32();
                    XplSkillTemplateNew.StructSkillTemplateNew value = null;
                    if (_br.ReadBoolean())
                    {
                        value = new XplSkillTemplateNew.StructSkillTemplateNew();
                        value.Deserialize(_br);
                    }
                    m_dictSkill.Add(key, value);
                }
            }
            Deserialize_End();
        }


     protected virtual void LoadXmlFile(string strFileName)
        {
            //加载xml文件到xmlDoc
            if (dictSkill == null)
                dictSkill = new Dictionary<uint, XplSkillTemplateNew.StructSkillTemplateNew>();

            // The getter does not copy, so whatever Parent adds ends up in m_dictSkill. An
            // existing dictionary is reused, and entries already in it stay.
            Parent.LoadXmlFile(strFileName, dictSkill);
        }

        public override void Finalized()
        {
            base.Finalized();
            
        }
    }
}
