/*
 * Keeps a table of server-pushed miscellaneous settings, each with an integer and a string value
 * and keyed by numeric id, and offers typed lookups that fall back to 0, false or an empty string
 * when an id is absent. RefreshHotMisctInfo fills the table from a protocol list, ClearHotMiscInfo
 * empties it, and the getters all read through GetHotMiscInfo. The table is static, so every
 * instance shares it.
 */
namespace GameData
{
    using protocol;
    using System.Collections.Generic;

    public class GameHotMiscManager
    {
        private static GameHotMiscManager m_tSingleton;
        /// <summary>
        /// Static and shared by all instances, so constructing a new manager also empties the table
        /// seen through Instance().
        /// </summary>
        private static Dictionary<int, HotMiscInfo> hotMiscDict;

        public GameHotMiscManager()
        {
            hotMiscDict = new Dictionary<int, HotMiscInfo>();
        }

        public void ClearHotMiscInfo()
        {
            if (hotMiscDict == null)
            {
                hotMiscDict = new Dictionary<int, HotMiscInfo>();
            }
            else
            {
                hotMiscDict.Clear();
            }
        }

        public bool DamageOn { get; set; }

        /// <summary>
        /// Any stored integer of 1 or more gives true, while 0, negatives or a missing entry give
        /// false; for example 2 gives true and -1 gives false.
        /// </summary>
        public bool GetHotMiscIntValueParseBool(GameHotMiscType type)
        {
            int intValue = this.GetHotMiscIntValue(type);
            return (intValue >= 1);
        }

        /// <summary>
        /// Returns null when the id has no entry; the casts to int here and in RefreshHotMisctInfo
        /// must match for lookups to find stored rows.
        /// </summary>
        public HotMiscInfo GetHotMiscInfo(GameHotMiscType type)
        {
            HotMiscInfo info = null;
            if (hotMiscDict.TryGetValue((int) type, out info))
            {
                return info;
            }
            return info;
        }

        /// <summary>
        /// A missing entry and a stored 0 both come back as 0.
        /// </summary>
        public int GetHotMiscIntValue(GameHotMiscType type)
        {
            int value = 0;
            HotMiscInfo hotMiscInfo = this.GetHotMiscInfo(type);
            if (hotMiscInfo != null)
            {
                value = hotMiscInfo.intValue;
            }
            return value;
        }

        public string GetHotMiscStringValue(GameHotMiscType type)
        {
            string str = string.Empty;
            HotMiscInfo hotMiscInfo = this.GetHotMiscInfo(type);
            if (hotMiscInfo != null)
            {
                str = hotMiscInfo.strValue;
            }
            return str;
        }

        /// <summary>
        /// Lazily creates the shared instance on first call.
        /// </summary>
        public static GameHotMiscManager Instance()
        {
            if (m_tSingleton == null)
            {
                m_tSingleton = new GameHotMiscManager();
            }
            return m_tSingleton;
        }

        /// <summary>
        /// Entries are upserted by id, so ids absent from the list keep their old rows, and if the
        /// list repeats an id the later row wins; a null list changes nothing.
        /// </summary>
        public void RefreshHotMisctInfo(List<HotMiscValue> list)
        {
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    HotMiscInfo info = new HotMiscInfo {
                        hotMiscID = list[i].misc_id,
                        intValue = list[i].int_val,
                        strValue = list[i].str_val
                    };
                    hotMiscDict[info.hotMiscID] = info;
                }
            }
        }
    }
}
