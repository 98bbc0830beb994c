/*
 * Defines a base loader whose virtual methods read binary, text, XML, model and behavior files and
 * build data paths. Every default returns an empty result, so a subclass overrides the ones its
 * platform supports.
 */
using System;
using System.IO;
using GFramework;
using protocol;

namespace GameData
{
    public abstract class GameDataLoader
    {
        //-------------------------------Load From File--------------------
        public virtual byte[] LoadBineryData(string bineryFileName)
        {
            // Returns null rather than an empty array until a subclass supplies the data.
            return null;
        }

        /// <summary>
        /// 资源异步读取
        /// </summary>
        public virtual void LoadBineryData_Async(string bineryFileName, Action<byte[]> callback)
        {
        }


        public virtual bool FileExist(string strFile)
        {
            // Reports every file as missing until overridden.
            return false;
        }


        public virtual string LoadTxtFile(string strFile)
        {
            return string.Empty;
        }

        public virtual string LoadXmlFile(string strFile)
        {
            return string.Empty;
        }



        //-------- path
        public virtual string GetDataPath(string childPath)
        {
            // The default treats the child path as already complete and returns it unchanged,
            // whereas the other path getters return null.
            return childPath;
        }

        // 获取 当前 策划数据 路径
        public virtual string GetActingDataPath()
        {
            return null;
        }

        public virtual MemoryStream GetModelData(string modelName)
        {
            return null;
        }

        public virtual string GetBehaviacPath()
        {
            return null;
        }

        public virtual string GetBehaviacLogPath(string strFile)
        {
            return null;
        }

        public virtual byte[] LoadBehaviacFile(string strFile)
 {
            return null;
        }

    }
}
