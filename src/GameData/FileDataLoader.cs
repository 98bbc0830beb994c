using System;
using System.IO;

namespace GameData
{
    /// <summary>
    /// Reads the game data from the data folder given at construction: XML and text files by their
    /// path under it, the acting files under the same folder. The binaries the tables write of
    /// themselves (SerializeSingle) are read from the binary folder, the data folder unless another
    /// is given. A file that is not there gives the base loader's empty result, and a warning names it.
    /// </summary>
    public class FileDataLoader : GameDataLoader
    {
        private string m_strRoot;
        private string m_strBineryRoot;

        public FileDataLoader(string dataRoot, string bineryRoot = null)
        {
            m_strRoot = Path.GetFullPath(dataRoot).Replace('\\', '/').TrimEnd('/');
            m_strBineryRoot = bineryRoot == null ? m_strRoot : Path.GetFullPath(bineryRoot).Replace('\\', '/').TrimEnd('/');
        }

        public override string LoadTxtFile(string strFile)
        {
            return ReadText(strFile);
        }

        public override string LoadXmlFile(string strFile)
        {
            return ReadText(strFile);
        }

        public override byte[] LoadBineryData(string bineryFileName)
        {
            string strPath = m_strBineryRoot + "/" + bineryFileName.Replace('\\', '/').TrimStart('/');
            if (!File.Exists(strPath))
            {
                LSLog.LogWarning("data file not found: " + strPath);
                return null;
            }
            return File.ReadAllBytes(strPath);
        }

        public override string GetDataPath(string childPath)
        {
            if (string.IsNullOrEmpty(childPath))
                return m_strRoot;
            return m_strRoot + "/" + childPath.Replace('\\', '/').TrimStart('/');
        }

        // 策划数据 (acting files) live under the data folder itself.
        public override string GetActingDataPath()
        {
            return m_strRoot;
        }

        private string ReadText(string strFile)
        {
            string strPath = GetDataPath(strFile);
            if (!File.Exists(strPath))
            {
                LSLog.LogWarning("data file not found: " + strPath);
                return string.Empty;
            }
            return File.ReadAllText(strPath);
        }
    }
}
