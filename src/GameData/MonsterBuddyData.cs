/*
 * Holds one monster's template as its own binary stream, named from the template ID given to the
 * constructor. Serialize writes a presence flag and the HeroTplData bytes through the base class
 * stream, and Deserialize reads them back in that order.
 */
using System.IO;

namespace GameData
{
    /// <summary>
    /// 怪物本体数据
    /// </summary>
    public class MonsterBuddyData : SingleBineryData
    {
        /// <summary>
        /// 怪物模板内容
        /// </summary>
        [PartialSection("Serialize")]
        private HeroTplData m_TplData = null;

        /// <summary>
        /// A null template writes only a false flag.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter writer = GetStreamWriter();
            if (writer == null)
                return;
            if(m_TplData != null)
            {
                writer.Write(true);
                m_TplData.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }
        }

        public override void Deserialize()
        {
            BinaryReader reader = GetStreamReader();
            if (reader.ReadBoolean())
            {
                m_TplData = new HeroTplData();
                m_TplData.Deserialize(reader);
            }
            Deserialize_End();
        }

        /// <summary>
        /// The setter lets the template be assigned before Serialize writes it.
        /// </summary>
        public HeroTplData TplData
        {
            get
            {
                return m_TplData;
            }
            set 
            {
                m_TplData = value;
            }
        }

        private int m_TemplateID;

        /// <summary>
        /// 怪物数据构造方法
        /// </summary>
        /// <param name="TemplateID">对应的模板ID</param>
        public MonsterBuddyData(int TemplateID)
        {
            m_TemplateID = TemplateID;
            // For example, template 1001 gives "monsterbuddy/buddy_1001.bytes", stored in the
            // inherited m_streamName.
            m_streamName = string.Format("monsterbuddy/buddy_{0}.bytes", TemplateID);
        }

        public override bool Initialize()
        {
            return true;
        }
    }
}
