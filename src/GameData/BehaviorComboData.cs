/*
 * Holds a probability and a list of skill ids walked by a cursor, nCurIndex, which Reset returns
 * to 0 and GetCurComboSkillID advances before each read. Overwrite copies the probability, the
 * list contents and the cursor.
 */
using GFramework;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
    public class BehaviorComboData : ISnapshotData
    {
        public int Probability;
        public List<int> comboList;
        public int nCurIndex = 0;//当前执行到的攻击招式（开发过程中的临时状态）

        #region Overwrite
        public virtual void Overwrite(BehaviorComboData other)
        {
            if (OverwriteManager.HasOverwrite(this))
                return;

            Probability = other.Probability;

            if (other.comboList == null)
            {
                this.comboList = null;
            }
            else
            {
                if (this.comboList == null)
                    this.comboList = new List<int>();
                // The existing list is overwritten rather than replaced, so references to it stay
                // valid.
                this.comboList.Overwrite(other.comboList);
            }

            // Copying the cursor lets the copy continue from the same step.
            nCurIndex = other.nCurIndex;

            this.Overwrite_Custom(other);
        }
        #endregion

        public BehaviorComboData()
        {
            comboList = new List<int>();
            nCurIndex = 0;   
        }

        public void Reset()
        {
            nCurIndex = 0;
        }

        /// <summary>
        /// 获取当前连击技能ID
        /// </summary>
        /// <returns></returns>
        public int GetCurComboSkillID()
        {
            int nSkillID = GlobleDefine.SKL_INVALID;
            // The cursor moves before the read, so after Reset the first call returns comboList[1]
            // and entry 0 is never returned here. Example: [10, 20, 30] yields 20, then 30, then
            // SKL_INVALID.
            nCurIndex++;
            // Past the end every call returns SKL_INVALID while the cursor keeps rising.
            if (nCurIndex > 0 && nCurIndex < comboList.Count)
            {
                nSkillID = comboList[nCurIndex];
            }

            return nSkillID;
        }
    }
}
