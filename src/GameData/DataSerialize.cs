using System.IO;

namespace GameData
{
    /// <summary>
    /// The DataLayer's shared binary stream: the tables write themselves into it one after another
    /// (GetWriter) and read themselves back in the same order (GetReader, from the start of what was
    /// written).
    /// </summary>
    public class DataSerialize
    {
        private MemoryStream m_stream = new MemoryStream();
        private BinaryWriter m_writer;
        private BinaryReader m_reader;

        public bool HasData()
        {
            return m_stream.Length > 0;
        }

        public BinaryWriter GetWriter()
        {
            if (m_writer == null)
                m_writer = new BinaryWriter(m_stream);
            return m_writer;
        }

        public BinaryReader GetReader()
        {
            if (m_reader == null)
            {
                if (m_writer != null)
                    m_writer.Flush();
                m_reader = new BinaryReader(new MemoryStream(m_stream.ToArray()));
            }
            return m_reader;
        }
    }
}
