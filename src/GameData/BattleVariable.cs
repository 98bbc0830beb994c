/*
 * Defines the per-attack damage record, along with small holders for hit timing, final damage
 * figures and boxing state. SDamageData is a struct whose lists and byte array are references, so
 * copies such as those held by HitDelayInter and HitCountInter share those objects with the
 * original. A usable instance comes from the Clear property, which allocates every list. The
 * helper methods then track which IDs have been checked for energy and rage gain, and which combo
 * hits have been marked.
 */
namespace GameData
{
    using protocol;
    using System;
    using System.Collections.Generic;
    using static GameData.XplCommon;

    [Serializable]
    public struct SDamageData
    {
        public bool bActive;
        public uint uiAttackerID;
        public uint uiExecutorID;
        public SAttackPower sAttackPower;
        public AttackPhysEffect sPhysData;
        public int nCurIndex;
        public Dictionary<int, AttackPhysEffect> dict_sPhysData;
        public List<object> listExemptID;
        public List<long> listCheckAddEnergyID;
        public List<long> listCheckAddRageID;
        public List<HitCountInter> listCountInter;
        public List<HitDelayInter> listCounHitDelaytInter;
        public int HitMaxCount;
        public int nSkillID;
        public eSkillKind skillKind;
        public eSkillClass skillClass;
        public int nSkillLevel;
        public int nSkillSort;
        public bool bAutoClear;
        public float HurtInterval;
        public bool bDamageFlag;
        public int nHitAddCount;
        public float fHitDelayTime;
        public float fAttackerPosX;
        public bool bUniqueAttMaxThrow;
        public bool bUniqueAttThrow;
        public bool bGroundAttack;
        public byte[] comboAdd_executed;
        /// <summary>
        /// Null when no attack power is set; otherwise it returns the attack power's own buffIDList
        /// object.
        /// </summary>
        public List<int> BuffIDList
        {
            get
            {
                if (this.sAttackPower != null)
                {
                    return this.sAttackPower.buffIDList;
                }
                return null;
            }
        }
        /// <summary>
        /// A null array or an out-of-range index is ignored without error.
        /// </summary>
        public void SetComboAddFlag(int hitIndex)
        {
            if (this.comboAdd_executed == null) return;
            if (hitIndex < 0 || hitIndex >= this.comboAdd_executed.Length) return;
            this.comboAdd_executed[hitIndex] = 1;
        }

        public void ClearComboAddFlag()
        {
            if (this.comboAdd_executed == null) return;
            for (int j = 0; j < this.comboAdd_executed.Length; j++)
                this.comboAdd_executed[j] = 0;
        }

        /// <summary>
        /// Returns true while the slot is still 0, that is, not marked by SetComboAddFlag since the
        /// last ClearComboAddFlag. A marked slot, an out-of-range index or a null array gives
        /// false.
        /// </summary>
        public bool GetComboAddFlag(int hitIndex)
        {
            if (this.comboAdd_executed == null) return false;
            if (hitIndex < 0 || hitIndex >= this.comboAdd_executed.Length) return false;
            return this.comboAdd_executed[hitIndex] == 0;
        }

        /// <summary>
        /// Returns true against any class at or below ESC_Class0, and against any lower class. An
        /// equal class wins only when sPhysData has m_bBrokenSkillClass set, so sPhysData must be
        /// non-null in that case.
        /// </summary>
        public bool JudgeSkillClass(eSkillClass otherSkillClass)
        {
            if (otherSkillClass <= eSkillClass.ESC_Class0)
            {
                return true;
            }
            if (this.skillClass > otherSkillClass)
            {
                return true;
            }
            if (this.skillClass == otherSkillClass && this.sPhysData.m_bBrokenSkillClass)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Use this in place of default(SDamageData), which leaves the lists null; the AddToCheck
        /// methods do not test for null. Each get builds new lists and a combo array of
        /// LSDefine.MAX_ATTACK_COUND bytes. HitMaxCount, nHitAddCount and nSkillLevel start at 1,
        /// and nSkillID starts at -1.
        /// </summary>
        public static SDamageData Clear
        {
            get
            {
                SDamageData data;
                data.bActive = false;
                data.uiAttackerID = 0;
                data.uiExecutorID = 0;
                data.sAttackPower = null;
                data.sPhysData = null;
                data.listExemptID = new List<object>();
                data.listCheckAddEnergyID = new List<long>();
                data.listCheckAddRageID = new List<long>();
                data.listCountInter = new List<HitCountInter>();
                data.listCounHitDelaytInter = new List<HitDelayInter>();
                data.HitMaxCount = 1;
                data.nSkillID = -1;
                data.nSkillLevel = 1;
                data.nSkillSort = 0;
                data.bAutoClear = false;
                data.HurtInterval = 0f;
                data.bDamageFlag = false;
                data.nHitAddCount = 1;
                data.nCurIndex = 0;
                data.dict_sPhysData = null;
                data.fHitDelayTime = 0f;
                data.skillKind = eSkillKind.ESK_Invaild;
                data.skillClass = eSkillClass.ESC_Class0;
                data.fAttackerPosX = 0f;
                data.bUniqueAttMaxThrow = false;
                data.bUniqueAttThrow = false;
                data.bGroundAttack = false;
                data.comboAdd_executed = new byte[LSDefine.MAX_ATTACK_COUND];
                return data;
            }
        }

        /// <summary>
        /// Empties the lists but keeps them allocated. Scalar fields and combo flags are left as
        /// they are, and ClearComboAddFlag resets the flags separately.
        /// </summary>
        public void ClearData()
        {
            if (this.listExemptID != null)
            {
                this.listExemptID.Clear();
            }
            if (this.listCountInter != null)
            {
                this.listCountInter.Clear();
            }
            if (this.listCounHitDelaytInter != null)
            {
                this.listCounHitDelaytInter.Clear();
            }
            this.ClearAddRageAndEnergy();
        }

        public void ClearAddRageAndEnergy()
        {
            if (null != this.listCheckAddEnergyID) this.listCheckAddEnergyID.Clear();
            if (null != this.listCheckAddRageID) this.listCheckAddRageID.Clear();
        }

        /// <summary>
        /// Each ID is stored once, so a repeated add does nothing. The lookup is linear in the list
        /// size.
        /// </summary>
        public void AddToCheckAddEnergyIDList(long id)
        {
            if (!this.listCheckAddEnergyID.Contains(id))
            {
                this.listCheckAddEnergyID.Add(id);
            }
        }

        public void AddToCheckAddRageIDList(long id)
        {
            if (!this.listCheckAddRageID.Contains(id))
            {
                this.listCheckAddRageID.Add(id);
            }
        }

        public int GetCheckAddEnergyIDListCount()
        {
            if (this.listCheckAddEnergyID == null)
                return 0;
            return this.listCheckAddEnergyID.Count;
        }

        public int GetCheckAddRageIDListCount()
        {
            if (this.listCheckAddRageID == null)
                return 0;
            return this.listCheckAddRageID.Count;
        }

        /// <summary>
        /// A null list reads as not checked rather than throwing.
        /// </summary>
        public bool CheckAddEnergyIDList(long id)
        {
            if (this.listCheckAddEnergyID == null)
                return false;
            if (this.listCheckAddEnergyID.Contains(id))
            {
                return true;
            }
            return false;
        }

        public bool CheckAddRageIDList(long id)
        {
            if (this.listCheckAddRageID == null)
                return false;
            if (this.listCheckAddRageID.Contains(id))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Holds the figures of one damage result; every number starts at zero and every flag at false.
    /// </summary>
    public class CFinalDamage
    {
        public int nFinalDamage = 0;
        public int nHuoDamage = 0;
        public int nBingDamage = 0;
        public int nLeiDamage = 0;
        public int nDuDamage = 0;
        public int nGuangDamage = 0;
        public int nAnDamage = 0;
        public int nSuckBlood = 0;
        public int nReboundDamage = 0;
        public float fYingzhiRate = 0f;
        public bool bCritical = false;
        public bool bForbear = false;
        public int nRestraint = 0;
    }

    public class HitDelayInter
    {
        /// <summary>
        /// This copy shares its lists with the source SDamageData, so ClearData on either one
        /// empties both.
        /// </summary>
        public SDamageData sDamageData;
        public object entity = null;
        public bool bUse = false;
        public int nIntervalTime = 0;
        public int nHurtInterval = 0;
        public int nHurtDelayTime = 0;
    }

    public class HitCountInter
    {
        /// <summary>
        /// Shares its lists with the source record, as in HitDelayInter.
        /// </summary>
        public SDamageData sDamageData;
        public object entity = null;
        public int nHitCount = 1;
        public int nMaxHit = 1;
        public int nIntervalFrame = 0;
        public int nHurtInterval = 0;
        public bool bUse = false;
    }

    public class BoxingData
    {
        public int BoxingIndex = 0;
        public bool IsBoxingThrow = false;
        public bool IsBoxingThrowNeedClear = false;
        public bool bIsBoxingThrow_Protect = false;
    }
}
