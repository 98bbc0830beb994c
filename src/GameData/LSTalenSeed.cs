using System;

namespace GameData
{
    /// <summary>
    /// 天赋种子
    /// </summary>
    [System.Serializable]
    public struct LSTalenSeed
    {

        /// <summary>
        /// 天赋Id  
        /// </summary>
        public int talenID;

        /// <summary>
        /// 技能Id
        /// </summary>
        public int skillID;

        /// <summary>
        /// 技能buffid
        /// </summary>
        public int buffID;

        /// <summary>
        /// 自动buff id
        /// </summary>
        public int autoBuffID;
    }

}
