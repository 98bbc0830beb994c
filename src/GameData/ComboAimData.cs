/*
 * Looks up how much MP the combo-aim table grants for a combo ID and the number of hits reached;
 * the other StaticData overrides do nothing.
 */
using System.Collections.Generic;

namespace GameData
{
    public class ComboAimData : StaticData
    {
        public override bool Initialize()
        {
            
            return true;
        }

        public override void LoadGameData()
        {
        }

        /// <summary>
        /// Returns the m_nAddMp of the first row whose trigger type is 1 and whose trigger
        /// parameter equals comboTimes; rows (1,3,5) and (1,5,10) give 10 for comboTimes 5 and 0
        /// for comboTimes 4.
        /// </summary>
        public static int CheckComboTimesAimAddMp(int comboId, int comboTimes)
        {            
            if (comboId == 0)
            {
                return 0;
            }
            Dictionary<int, List<Tableload.StrucCTblComboAim>> comboAimTable = tablemgr.Instance.g_oTblComboAim.m_hTblComboAim;
            if (!comboAimTable.ContainsKey(comboId))
            {
                LSLog.LogError("ComboAim not find combo id " + comboId);
                return 0;
            }
            for (int i = 0; i < comboAimTable[comboId].Count; ++i)
            {
                if (comboAimTable[comboId][i].m_nTriggerType == 1 && comboAimTable[comboId][i].m_nTriggerParam == comboTimes)
                {
                    return comboAimTable[comboId][i].m_nAddMp;
                }
            }
            return 0;
        }
        
        public override void Finalized()
        {

        }
    }
}
