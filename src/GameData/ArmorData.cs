/*
 * Holds armor data: a name, two speed ratios that start at 1000, and a list of per-level entries.
 * It supports copy-in-place and binary write and read. Serialize and Deserialize share one field
 * order, which must stay in step.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
public class ArmorData : DataStructure
{
    [PartialSectionAttribute("Serialize")]
    public string strName = null;
    [PartialSectionAttribute("Serialize")]
    public int MoveSpeedRatio = 1000;
    [PartialSectionAttribute("Serialize")]
    public int ActionSpeedRatio = 1000;
    [PartialSectionAttribute("Serialize")]
    public List<ArmorLevelData> Level = null;

    /// <summary>
    /// The constructor gives Level an empty list, so a stream whose level count is -1 leaves this
    /// list in place rather than null.
    /// </summary>
    public ArmorData()
    {
        Level = new List<ArmorLevelData>();
    }

    public virtual void Overwrite(ArmorData other)
    {
        if (DataStructure.HasOverwrite(this)) return;
        strName = other.strName;
        MoveSpeedRatio = other.MoveSpeedRatio;
        ActionSpeedRatio = other.ActionSpeedRatio;
        if (other.Level == null)
        {
            Level = null;
        } else
        {
            if (Level == null) Level = new List<ArmorLevelData>();
            GameDataExtension.Overwrite(Level, other.Level);
        }
        Overwrite_Custom(other);
    }

    /// <summary>
    /// Each level entry is preceded by a bool flag so that null entries survive the round trip, and
    /// a null list is written as count -1.
    /// </summary>
    public override void Serialize(BinaryWriter bw)
    {
        base.Serialize(bw);
        DataUtil.Write(bw, strName);
        bw.Write(MoveSpeedRatio);
        bw.Write(ActionSpeedRatio);
        if (Level != null)
        {
            bw.Write(Level.Count);
            for (int i = 0; i < Level.Count; i++)
            {
                if (Level[i] != null)
                {
                    bw.Write(true);
                    Level[i].Serialize(bw);
                }
                else
                {
                    bw.Write(false);
                }
            }
        }
        else
        {
            bw.Write(-1);
        }
    }

    public override void Deserialize(BinaryReader br)
    {
        base.Deserialize(br);
        strName = DataUtil.ReadString(br);
        MoveSpeedRatio = br.ReadInt32();
        ActionSpeedRatio = br.ReadInt32();
        int levelCount = br.ReadInt32();
        if (levelCount != -1)
        {
            // A fresh list replaces the constructor's list, and a false flag adds a null slot so
            // that indices stay aligned with the writer.
            Level = new List<ArmorLevelData>();
            for (int i = 0; i < levelCount; i++)
            {
                ArmorLevelData levelData = null;
                if (br.ReadBoolean())
                {
                    levelData = new ArmorLevelData();
                    levelData.Deserialize(br);
                }
                Level.Add(levelData);
            }
        }
        Deserialize_End();
    }
}
}
