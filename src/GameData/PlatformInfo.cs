/*
 * Holds one platform's name and its modules, keyed by module name, built either from an XML
 * element or from a binary stream. The XML constructor uses the element's name and makes one
 * PlatformModuleData for each child node. GetModuleInfo lowercases the requested name to match the
 * lowercase names those modules take from XML.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GameData
{
    ///<summary>
    /// 获取各个平台的数据
    ///</summary>
    public class PlatformInfo : DataStructure
    {
        [PartialSection("Serialize")]
        public string platformName; //平台名字

        // <platform>  // 对应 PlatformInfo
        // <moduleSystem>  //对应 PlatformModuleData
        [PartialSection("Serialize")]
        public Dictionary<string, PlatformModuleData> m_moduleDict = new Dictionary<string, PlatformModuleData>();

        public PlatformInfo(){}

        /// <summary>
        /// 构造函数
        /// </summary>
        public PlatformInfo(XmlElement node)
        {
            // A null element leaves the name null and the dictionary empty.
            if (node == null) return;
            platformName = node.Name;

            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                PlatformModuleData moduleInfo = new PlatformModuleData(node.ChildNodes[i]);
                // Dictionary.Add throws ArgumentException if two child nodes produce the same
                // module name.
                m_moduleDict.Add(moduleInfo.moduleName, moduleInfo);
            }
        }
        
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            DataUtil.Write(bw, platformName);
            if (m_moduleDict != null)
            {
                bw.Write(m_moduleDict.Count);
                // Each entry is the key string, then a presence flag, then the module's data when
                // it is present.
                foreach (var item in m_moduleDict)
                {
                    DataUtil.Write(bw, item.Key);
                    if (item.Value != null)
                    {
                        bw.Write(true);
                        item.Value.Serialize(bw);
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

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            platformName = DataUtil.ReadString(br);
            int m_moduleDictCount = br.ReadInt32();

            if (m_moduleDictCount == -1) { }
            else
            {
                // The stored count is used to presize the new dictionary.
                m_moduleDict = new Dictionary<string, PlatformModuleData>(m_moduleDictCount);
                for (int i = 0; i < m_moduleDictCount; ++i)
                {
                    string theKey = DataUtil.ReadString(br);
                    PlatformModuleData theValue = null;
                    if (br.ReadBoolean())
                    {
                        theValue = new PlatformModuleData();
                        theValue.Deserialize(br);
                    }
                    m_moduleDict.Add(theKey, theValue);
                }
            }
            Deserialize_End();
        }
        
        public PlatformModuleData GetModuleInfo(string moduleName)
        {
            // moduleName must not be null. The lookup is a lowercase match, so "Login" and "login"
            // both find a module stored as "login", and a miss returns null.
            var key = moduleName.ToLower();
            if (m_moduleDict.ContainsKey(key))
            {
                return m_moduleDict[key];
            }

            return null;
        }
    }
}
