/*
 * Holds one XplActTemplate for an entity model, filled either from an XML file via
 * EntityTempData.LoadModelActingFile or from a binary stream. The constructor derives both file
 * names from the model's name and act-skill file, so it has to run before LoadGameData or
 * Serialize. Serialize writes a presence flag and the template, and Deserialize reads them back in
 * that order.
 */
using System.IO;


namespace GameData
{
    public class EntitySkillActingData : SingleBineryData
    {
        //-------------------------------
        //            序列化
        //-------------------------------
        #region

        [PartialSectionAttribute("Serialize")]
        private XplActTemplate m_Act;

        private string m_strXmlPath;
        private EntityTempData entityTempData=null;
        public override void Serialize()
        {
            BinaryWriter writer = GetStreamWriter();
            if (writer == null)
                return;

            if (m_Act != null)
            {
                writer.Write(true);
                m_Act.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }


        }

        public override void Deserialize()
        {
            BinaryReader reader = GetStreamReader();

            // A false flag leaves the constructor's template in place.
            if (reader.ReadBoolean())
            {
                m_Act = new XplActTemplate();
                m_Act.Deserialize(reader);
            }
            Deserialize_End();
        }

        #endregion

        #region Interface

        public XplActTemplate Act
        {
            get { return m_Act; }
        }

        #endregion

        public EntitySkillActingData(ModelTplData entityTpl, EntityTempData entityTempData)
        {
            // Both names use the same format directory with the model name and act-skill file as
            // arguments; only the extension differs, .xml or .bytes.
            m_strXmlPath = string.Format(XmlFile.CharacterActingDir + ".xml", entityTpl.strModelName, entityTpl.strActSkillFile);
            m_streamName = string.Format(XmlFile.CharacterActingDir + ".bytes", entityTpl.strModelName, entityTpl.strActSkillFile);
            // Created here so Serialize writes a present template and LoadGameData has an object
            // to fill through ref.
            m_Act = new XplActTemplate();
            this.entityTempData = entityTempData;
        }

        public override void LoadGameData()
        {
            entityTempData.LoadModelActingFile(m_strXmlPath, ref m_Act);
        }

        public override bool Initialize()
        {
            return true;
        }
    }
}
