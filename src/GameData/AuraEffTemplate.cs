/*
 * Plain data holder for one aura effect: the side it targets, its radius, a required target buff
 * type, buffs to add and remove, and a missile template ID.
 */
using System.Collections.Generic;

namespace GameData
{
    public class AuraEffTemplate
    {
        public int nAuraEffID = 0;
        public eTargetType eMode = eTargetType.Enemy;
        public float fRadius = 0;
        public int nNeedTarBuffType = 0;                       // 为0表示没有特殊BUFF要求，即为任意BUFF
        public List<int> listAddBuff = null;
        public List<int> listRemoveBuff = null;
        public int nMissileTempID = 0;
    }
}
