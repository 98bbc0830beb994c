/*
 * Holds commander movement settings: a path-lock flag, a trigger skill ID, a lock-path speed and
 * an adsorb flag. ParseCommandData fills them from a table row, and the object can be copied or
 * written and read in binary in a fixed field order.
 */
using Tableload;
using System.IO;

namespace GameData
{
public class CommanderUnit: DataStructure
{
    [PartialSectionAttribute("Serialize")]
    public bool          IsLockPath;
    [PartialSectionAttribute("Serialize")]
    public int           TriggerSkillID;
    [PartialSectionAttribute("Serialize")]
    public int           LockPathSpeed;
    [PartialSectionAttribute("Serialize")]
    public bool          IsAdsorb;

    public virtual void Overwrite(CommanderUnit other)
    {
        if (DataStructure.HasOverwrite(this)) return;
        IsLockPath = other.IsLockPath;
        TriggerSkillID = other.TriggerSkillID;
        LockPathSpeed = other.LockPathSpeed;
        IsAdsorb = other.IsAdsorb;
        Overwrite_Custom(other);
    }

    public override void Serialize(BinaryWriter bw)
    {
        base.Serialize(bw);
        bw.Write(IsLockPath);
        bw.Write(TriggerSkillID);
        bw.Write(LockPathSpeed);
        bw.Write(IsAdsorb);
    }

    public override void Deserialize(BinaryReader br)
    {
        base.Deserialize(br);
        IsLockPath = br.ReadBoolean();
        TriggerSkillID = br.ReadInt32();
        LockPathSpeed = br.ReadInt32();
        IsAdsorb = br.ReadBoolean();
        Deserialize_End();
    }

    /// <summary>
    /// Any m_nMoveLockAxis of 1 or more sets IsLockPath, but IsAdsorb needs m_nIsAdsorb to be
    /// exactly 1, so a value of 2 gives false. An empty skill string leaves TriggerSkillID
    /// unchanged, and a non-numeric one makes int.Parse throw FormatException.
    /// </summary>
    public void ParseCommandData(StrucCTblCommander tbl)
    {
        IsLockPath      = tbl.m_nMoveLockAxis >= 1 ? true : false;
        if (!string.IsNullOrEmpty(tbl.m_strMoveEndCastSkill))
        {
            TriggerSkillID = int.Parse(tbl.m_strMoveEndCastSkill);
        }
        LockPathSpeed = tbl.m_nLockPathSpeed;
        IsAdsorb = tbl.m_nIsAdsorb == 1 ? true : false;
    }
}
}
