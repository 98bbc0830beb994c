using System;
using System.Collections.Generic;

namespace GameData
{
    /// <summary>
    /// 资源信息: one entry of the resource list (ResourselistData), as its id, names, bundle file and
    /// flags. A value type: change a copy, then write it back into the list.
    /// </summary>
    public struct sAssetInfo
    {
        public string strID;            // 资源ID
        public string strName;          // 资源名
        public string assetName;        // bundle中的资源名
        public string bundleName;       // bundle名
        public string strFile;          // bundle文件(语言已替换)
        public string strRealFile;      // 配置中的原始文件
        public EAssetType eType;
        public EAssetFileType eFileType;
        public eUseEnvir eEnvir;        // 使用环境
        public bool bPreLoad;
        public bool bMutiple;
        public bool bAlwaysCache;
        public bool orgStreamingAsset;
        public List<string> childListAssetID;   // 依附于此资源的资源ID

        /// <summary>
        /// An empty entry with its own child list, so entries made from it never share one.
        /// </summary>
        public static sAssetInfo zero
        {
            get
            {
                sAssetInfo info = new sAssetInfo();
                info.strID = string.Empty;
                info.strName = string.Empty;
                info.assetName = string.Empty;
                info.bundleName = string.Empty;
                info.strFile = string.Empty;
                info.strRealFile = string.Empty;
                info.childListAssetID = new List<string>();
                return info;
            }
        }

        /// <summary>
        /// EnvirUse names one eUseEnvir member ("city", "battle" ...); empty or unknown means none.
        /// </summary>
        public void ParseEnvir(string strEnvir)
        {
            eUseEnvir envir;
            if (string.IsNullOrEmpty(strEnvir) || !Enum.TryParse(strEnvir, true, out envir))
                envir = eUseEnvir.none;
            eEnvir = envir;
        }
    }
}
