/*
 * Describes one copy group from the table: name, type, member copy IDs, reward lists and an
 * open-condition string from which GetLevelLimit reads level requirements.
 */
using System;
using System.Collections.Generic;


namespace GameData
{
    public class TblGroupData
    {
        public int groupId;
        public string name;
        public string description;
        public int typeId; //副本类型

        public int[] copyIds; // 副本列表         
        //奖励列表
        public List<sGroupTargetReward> rewards;
        public List<sGroupTargetReward> elitrewards;
        /// <summary>
        /// 开启条件字符串
        /// </summary>
        public string openCondStr;

        public string difficultyID;

        public int GetLevelLimit(int type)
        {
            // With no conditions, every type defaults to level 1.
            if (string.IsNullOrEmpty(openCondStr))
            {
                return 1;
            }
            else
            {
                // Conditions look like "1;20|2;5": for type 2 the result is 5, and for type 3 it
                // is 1. The first matching pair wins, and a non-numeric field makes int.Parse
                // throw.
                string[] conditions = openCondStr.Split('|');
                if (null == conditions)
                {
                    return 1;
                }
                else
                {
                    int level = 1;
                    for (int i = 0; i < conditions.Length; i++)
                    {
                        string[] pairs = conditions[i].Split(';');
                        if (pairs.Length >= 2)
                        {
                            if (int.Parse(pairs[0]) == type)
                            {
                                level = int.Parse(pairs[1]);
                                break;
                            }
                        }
                    }
                    return level;
                }
            }
        }
    }
}
