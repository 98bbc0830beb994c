using System.IO;

namespace GameData
{
    /// <summary>
    /// A table kept in a binary of its own (m_streamName, a path under the data folder) instead of the
    /// DataLayer's shared stream: CreateBinery opens it for writing under a folder, Serialize writes
    /// it, SaveStreamData puts it on disk; LoadBinery reads it back through the data loader.
    /// </summary>
    public class SingleBineryData : StaticData
    {
        protected string m_streamName;

        private string m_bineryDir;
        private MemoryStream m_writeStream;
        private BinaryWriter m_writer;
        private BinaryReader m_reader;

        public BinaryWriter GetStreamWriter()
        {
            return m_writer;
        }

        public BinaryReader GetStreamReader()
        {
            return m_reader;
        }

        public void CreateBinery(string bineryDir)
        {
            m_bineryDir = bineryDir;
            m_writeStream = new MemoryStream();
            m_writer = new BinaryWriter(m_writeStream);
        }

        /// <summary>
        /// Writes what Serialize wrote to bineryDir/m_streamName, making the folders it needs.
        /// </summary>
        public void SaveStreamData()
        {
            if (m_writer == null)
            {
                LSLog.LogError("SaveStreamData without CreateBinery: " + m_streamName);
                return;
            }
            m_writer.Flush();
            string strPath = Path.Combine(m_bineryDir, m_streamName);
            string strDir = Path.GetDirectoryName(strPath);
            if (!string.IsNullOrEmpty(strDir))
                Directory.CreateDirectory(strDir);
            File.WriteAllBytes(strPath, m_writeStream.ToArray());
            m_writer.Close();
            m_writer = null;
            m_writeStream = null;
        }

        /// <summary>
        /// Reads m_streamName through the data loader and deserializes it, after Initialize when
        /// bInitialize is set. False when there is no such binary.
        /// </summary>
        public bool LoadBinery(bool bInitialize)
        {
            byte[] data = ManagerLayer.Instance.dataLoader.LoadBineryData(m_streamName);
            if (data == null)
            {
                LSLog.LogError("binary not found: " + m_streamName);
                return false;
            }
            if (bInitialize)
                Initialize();
            m_reader = new BinaryReader(new MemoryStream(data));
            Deserialize();
            m_reader.Close();
            m_reader = null;
            return true;
        }
    }
}
