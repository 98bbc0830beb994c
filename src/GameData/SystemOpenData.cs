/*
 * Answers questions about a game system's unlock rules and display assets by reading its row from
 * the system table. Every method casts the ENSystemID to int, looks the row up in tablemgr and
 * returns one field. When the row is missing, the open-icon and name getters return an empty
 * string, the other text getters return null, and the number getters return 0. Nothing is cached,
 * so every call repeats the lookup.
 */
namespace GameData
{
    using System.Runtime.CompilerServices;

    public class SystemOpenData : StaticData
    {
        /// <summary>
        /// An unknown system gives an empty string here, not null, as in GetNameBySystemID.
        /// </summary>
        public string GetOpenIconBySystemID(ENSystemID eSystemID)
        {
            Tableload.StrucCTblSystem system = tablemgr.Instance.g_oTblSystem.Get((int)eSystemID);
            if (system == null)
            {
                return "";
            }
            return system.m_strOpenICON;
        }

        public string GetNameBySystemID(ENSystemID eSystemID)
        {
            Tableload.StrucCTblSystem system = tablemgr.Instance.g_oTblSystem.Get((int)eSystemID);
            if (system == null)
            {
                return "";
            }
            return system.m_strDesc;
        }

        /// <summary>
        /// The 0 returned for a missing row looks the same as a table value of 0, so the result
        /// cannot tell a missing row from a level limit of 0.
        /// </summary>
        public int GetOpenLevelBySystemID(ENSystemID eSystemID)
        {
            Tableload.StrucCTblSystem system = tablemgr.Instance.g_oTblSystem.Get((int)eSystemID);
            if (system == null)
            {
                return 0;
            }
            return system.m_nLevelLimit;
        }

        /// <summary>
        /// Stage, VIP and guild level follow the same pattern: the table value, or 0 for a missing
        /// row.
        /// </summary>
        public int GetStageBySystemID(ENSystemID eSystemID)
        {
            Tableload.StrucCTblSystem system = tablemgr.Instance.g_oTblSystem.Get((int)eSystemID);
            if (system == null)
            {
                return 0;
            }
            return system.m_nStage;
        }

        public int GetVipLevelBySystemID(ENSystemID eSystemID)
        {
            Tableload.StrucCTblSystem system = tablemgr.Instance.g_oTblSystem.Get((int)eSystemID);
            if (system == null)
            {
                return 0;
            }
            return system.m_nVip;
        }

        public int GetGuildLevelBySystemID(ENSystemID eSystemID)
        {
            Tableload.StrucCTblSystem system = tablemgr.Instance.g_oTblSystem.Get((int)eSystemID);
            if (system == null)
            {
                return 0;
            }
            return system.m_nGuildLevel;
        }

        /// <summary>
        /// Unlike GetOpenIconBySystemID, a missing row gives null here.
        /// </summary>
        public string GetIcon(ENSystemID eSystemID)
        {
            Tableload.StrucCTblSystem system = tablemgr.Instance.g_oTblSystem.Get((int)eSystemID);
            if (system == null)
            {
                return null;
            }
            return system.m_strIcon;
        }

        /// <summary>
        /// Returns the locked-reason text, or null for a missing row.
        /// </summary>
        public string getReason(ENSystemID eSystemID)
        {
            Tableload.StrucCTblSystem system = tablemgr.Instance.g_oTblSystem.Get((int)eSystemID);
            if (system == null)
            {
                return null;
            }
            return system.m_strLockedReason;
        }

        public string GetTips(ENSystemID eSystemID)
        {
            Tableload.StrucCTblSystem system = tablemgr.Instance.g_oTblSystem.Get((int)eSystemID);
            if (system == null)
            {
                return null;
            }
            return system.m_strTips;
        }

        /// <summary>
        /// Returns the lock type as the raw table number, or 0 for a missing row.
        /// </summary>
        public int GetLockedType(ENSystemID eSystemID)
        {
            Tableload.StrucCTblSystem system = tablemgr.Instance.g_oTblSystem.Get((int)eSystemID);
            if (system == null)
            {
                return 0;
            }
            return system.m_nLockedType;
        }

        /// <summary>
        /// The three forecast sprite getters return the atlas, small sprite and sprite names from
        /// the same row, or null when it is missing.
        /// </summary>
        public string GetForecastAtlas(ENSystemID eSystemID)
        {
            Tableload.StrucCTblSystem system = tablemgr.Instance.g_oTblSystem.Get((int)eSystemID);
            if (system == null)
            {
                return null;
            }
            return system.m_strForecastAtlas;
        }

        public string GetForecastSmallSprite(ENSystemID eSystemID)
        {
            Tableload.StrucCTblSystem system = tablemgr.Instance.g_oTblSystem.Get((int)eSystemID);
            if (system == null)
            {
                return null;
            }
            return system.m_strForecastSmallSprite;
        }

        public string GetForecastSprite(ENSystemID eSystemID)
        {
            Tableload.StrucCTblSystem system = tablemgr.Instance.g_oTblSystem.Get((int)eSystemID);
            if (system == null)
            {
                return null;
            }
            return system.m_strForecastSprite;
        }

        /// <summary>
        /// Returns the forecast description text, or null for a missing row.
        /// </summary>
        public string GetForecastDesc(ENSystemID eSystemID)
        {
            Tableload.StrucCTblSystem system = tablemgr.Instance.g_oTblSystem.Get((int)eSystemID);
            if (system == null)
            {
                return null;
            }
            return system.m_strForecastDesc;
        }
    }
}
