/*
 * Declares a callback delegate taking an int error id, plus a set of value-type structs in
 * GameData that hold only fields, with no methods or constructors. Assigning or passing one of
 * these structs copies its fields, while reference-typed fields such as strings, lists and object
 * still point to the same instance. Numeric fields default to 0, and string, list and object
 * fields default to null.
 */
using System.Collections.Generic;

namespace GameData
{
    public delegate void RevokeVideoCallback(int error_id);

    public struct SAttrParseContext
    {
        public int nBuffID;
        public eAttrParType type;
        public object useEntity;
        public int nLevel;
        /// <summary>
        /// List is a reference type, so every copy of this struct shares one list, and an Add made
        /// through any copy is seen by all of them.
        /// </summary>
        public List<AttrCube> listAttr;
        public long triggerNetID;
        public int nBuffDamageFromSkill;
        public AttrDict allAttr;
        public int nBuffCount;
        public int nOrgAllDamage;
    }

    public struct SBuffRemoveContext
    {
        public long nNetID;
        public int nBuffID;
    }

    public struct SSBuddyAndKindID
    {
        public long buddyID;
        public LSEntityKind kindID;
    }

    public struct SStateCondition
    {
        public int type;
        public int value;
    }

    public struct SStateTimeAction
    {
        public int skillId;
        public int cd;
    }

    public struct SUIBuffContext
    {
        public long nNetID;
        public int nBuffID;
        public string strIcon;
        public string strDes;
    }

    public struct StarCondition
    {
        public string title;
        public string description;
    }

    public struct SteadyConfig
    {
        public int nType;
        public float fOutline;
        public LColor color;
        public int nTwinkleID;
    }

    public struct StrKeyValue
    {
        public string key;
        public string value;
    }

    public struct SwitchSceneParam
    {
        public int nGroupID;
        public int nCopyID;
        public int nStageID;
        public string strCopyName;
        public int nStageIndex;
        public JumpPointType SwitchJumpType;
    }

    public struct TeamKillScore
    {
        public int nCombo;
        public float times;
    }
}
