/*
 * Holds the data for one action: animation names by int key, a bit-packed usage condition, a
 * landing frame, camera shake, blur, sound and effect dictionaries keyed by int, and a vehicle
 * position. Overwrite copies another instance into this one and reuses nested objects that already
 * exist. Serialize and Deserialize share one field order, with a count of -1 or a false bool
 * marking each null value. AddAniNameList fills the animation map from text and GetAniName reads
 * back its first name. PreLoad and CheckUseEffect pass the effect and sound IDs this action
 * references to the caller.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
/// <summary>
/// 动作可用数据类型
/// </summary>
public class Acting : DataStructure
{
    /// <summary>
    /// GetAniName reads only the first name under key 0, and AddAniNameList fills keys 0, 1, 2… in
    /// group order.
    /// </summary>
    [PartialSectionAttribute("Serialize")]
    /// <summary>
    /// int动作信息的状态常量
    /// </summary>
    public Dictionary<int, List<string>> dicAnimName = new Dictionary<int, List<string>>();

    /// <summary>
    /// Starts at 1 and is written as a plain int, with no null marker, so it is always present in
    /// the stream.
    /// </summary>
    [PartialSectionAttribute("Serialize")]
    /// <summary>
    /// 动作可以使用的条件，如空中，奔跑，防御，破防等
    /// 按位保存
    /// </summary>
    public int nFrequency = 1;
    [PartialSectionAttribute("Serialize")]
    /// <summary>
    /// 动作落地时间帧
    /// </summary>
    public FrameCast nCanGroundAttackTime = FrameCast.Empty;
    [PartialSectionAttribute("Serialize")]
    /// <summary>
    /// 技能Camera震动
    /// </summary>
    public CameraShake shakeCamera = null;
    [PartialSectionAttribute("Serialize")]
    /// <summary>
    /// 技能模糊效果
    /// </summary>
    public BlurEffect blurEffect = null;
    [PartialSectionAttribute("Serialize")]
    /// <summary>
    /// 动作的Sound数据
    /// </summary>
    public Dictionary<int, SActMidSound> dictSound = null;
    [PartialSectionAttribute("Serialize")]
    /// <summary>
    /// 特效数据
    /// </summary>
    public Dictionary<int, SEffectPlay> dictEffect = null;
    [PartialSectionAttribute("Serialize")]
    /// <summary>
    /// 载具坐标
    /// </summary>
    public LSVector outVehiclePos;

    /// <summary>
    /// Returns at once when DataStructure.HasOverwrite(this) is true. Every reference field follows
    /// one rule: if it is null in other, this field becomes null. Otherwise the field is created
    /// when missing and then filled in place from other, so an existing instance is reused rather
    /// than replaced.
    /// </summary>
    public virtual void Overwrite(Acting other)
    {
        if (DataStructure.HasOverwrite(this)) return;
        if (other.dicAnimName == null)
        {
            dicAnimName = null;
        } else
        {
            if (dicAnimName == null) dicAnimName = new Dictionary<int, List<string>>();
            GameDataExtension.Overwrite(dicAnimName, other.dicAnimName);
        }
        nFrequency = other.nFrequency;
        if (other.nCanGroundAttackTime == null)
        {
            nCanGroundAttackTime = null;
        } else
        {
            if (nCanGroundAttackTime == null) nCanGroundAttackTime = new FrameCast();
            nCanGroundAttackTime.Overwrite(other.nCanGroundAttackTime);
        }
        if (other.shakeCamera == null)
        {
            shakeCamera = null;
        } else
        {
            if (shakeCamera == null) shakeCamera = new CameraShake();
            shakeCamera.Overwrite(other.shakeCamera);
        }
        if (other.blurEffect == null)
        {
            blurEffect = null;
        } else
        {
            if (blurEffect == null) blurEffect = new BlurEffect();
            blurEffect.Overwrite(other.blurEffect);
        }
        if (other.dictSound == null)
        {
            dictSound = null;
        } else
        {
            if (dictSound == null) dictSound = new Dictionary<int, SActMidSound>();
            GameDataExtension.Overwrite(dictSound, other.dictSound);
        }
        if (other.dictEffect == null)
        {
            dictEffect = null;
        } else
        {
            if (dictEffect == null) dictEffect = new Dictionary<int, SEffectPlay>();
            GameDataExtension.Overwrite(dictEffect, other.dictEffect);
        }
        // Unlike the reference fields above, outVehiclePos is set to the helper's return value
        // instead of being filled in place.
        outVehiclePos = GameDataExtension.Overwrite(outVehiclePos, other.outVehiclePos);
        Overwrite_Custom(other);
    }

    /// <summary>
    /// The layout is base data, then dicAnimName as a count (-1 for null) and, for each entry, its
    /// key and name count (-1 for a null list) followed by the names. Next come nFrequency, a bool
    /// presence flag before each of the three nested objects, and each dictionary as a count (-1
    /// for null) with a key and presence flag per value. outVehiclePos comes last. For example,
    /// {0:["idle"]} writes 1, 0, 1, "idle".
    /// </summary>
    public override void Serialize(BinaryWriter bw)
    {
        base.Serialize(bw);
        if (dicAnimName != null)
        {
            bw.Write(dicAnimName.Count);
            foreach (KeyValuePair<int, List<string>> item in dicAnimName)
            {
                bw.Write(item.Key);
                if (item.Value != null)
                {
                    bw.Write(item.Value.Count);
                    for (int i = 0; i < item.Value.Count; i++)
                    {
                        DataUtil.Write(bw, item.Value[i]);
                    }
                }
                else
                {
                    bw.Write(-1);
                }
            }
        }
        else
        {
            bw.Write(-1);
        }
        bw.Write(nFrequency);
        if (nCanGroundAttackTime != null)
        {
            bw.Write(true);
            nCanGroundAttackTime.Serialize(bw);
        }
        else
        {
            bw.Write(false);
        }
        if (shakeCamera != null)
        {
            bw.Write(true);
            shakeCamera.Serialize(bw);
        }
        else
        {
            bw.Write(false);
        }
        if (blurEffect != null)
        {
            bw.Write(true);
            blurEffect.Serialize(bw);
        }
        else
        {
            bw.Write(false);
        }
        if (dictSound != null)
        {
            bw.Write(dictSound.Count);
            foreach (KeyValuePair<int, SActMidSound> item in dictSound)
            {
                bw.Write(item.Key);
                if (item.Value != null)
                {
                    bw.Write(true);
                    item.Value.Serialize(bw);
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
        if (dictEffect != null)
        {
            bw.Write(dictEffect.Count);
            foreach (KeyValuePair<int, SEffectPlay> item in dictEffect)
            {
                bw.Write(item.Key);
                if (item.Value != null)
                {
                    bw.Write(true);
                    item.Value.Serialize(bw);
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
        DataUtil.Write(bw, outVehiclePos);
    }

    /// <summary>
    /// Fields must be read in exactly the order Serialize writes them. A -1 count or a false flag
    /// leaves that field untouched rather than setting it to null, so it keeps its initializer or
    /// its earlier value.
    /// </summary>
    public override void Deserialize(BinaryReader br)
    {
        base.Deserialize(br);
        int animCount = br.ReadInt32();
        if (animCount != -1)
        {
            // Capacity is preset to the stored count, and Dictionary.Add throws if the stream
            // repeats a key.
            dicAnimName = new Dictionary<int, List<string>>(animCount);
            for (int i = 0; i < animCount; i++)
            {
                int key = br.ReadInt32();
                List<string> aniList = null;
                int nameCount = br.ReadInt32();
                if (nameCount != -1)
                {
                    aniList = new List<string>();
                    for (int j = 0; j < nameCount; j++)
                    {
                        string name = DataUtil.ReadString(br);
                        aniList.Add(name);
                    }
                }
                dicAnimName.Add(key, aniList);
            }
        }
        nFrequency = br.ReadInt32();
        if (br.ReadBoolean())
        {
            nCanGroundAttackTime = new FrameCast();
            nCanGroundAttackTime.Deserialize(br);
        }
        if (br.ReadBoolean())
        {
            shakeCamera = new CameraShake();
            shakeCamera.Deserialize(br);
        }
        if (br.ReadBoolean())
        {
            blurEffect = new BlurEffect();
            blurEffect.Deserialize(br);
        }
        int soundCount = br.ReadInt32();
        if (soundCount != -1)
        {
            dictSound = new Dictionary<int, SActMidSound>(soundCount);
            for (int i = 0; i < soundCount; i++)
            {
                int key = br.ReadInt32();
                SActMidSound sound = null;
                if (br.ReadBoolean())
                {
                    sound = new SActMidSound();
                    sound.Deserialize(br);
                }
                dictSound.Add(key, sound);
            }
        }
        int effectCount = br.ReadInt32();
        if (effectCount != -1)
        {
            dictEffect = new Dictionary<int, SEffectPlay>(effectCount);
            for (int i = 0; i < effectCount; i++)
            {
                int key = br.ReadInt32();
                SEffectPlay effect = null;
                if (br.ReadBoolean())
                {
                    effect = new SEffectPlay();
                    effect.Deserialize(br);
                }
                dictEffect.Add(key, effect);
            }
        }
        outVehiclePos = DataUtil.ReadLSVector(br);
        // Deserialize_End runs only after every field has been read.
        Deserialize_End();
    }

    public string strAniName
    {
        get
        {
            return GetAniName();
        }
    }
    /// <summary>
    /// Returns "" when dicAnimName is null or empty, or when the list under key 0 is empty. For
    /// example, after AddAniNameList("atk1;atk2|atk3") it returns "atk1".
    /// </summary>
    public string GetAniName()
    {
        string strAniName = "";
        if (dicAnimName != null && dicAnimName.Count > 0)
        {
            if (dicAnimName[0].Count > 0)
            {
                strAniName = dicAnimName[0][0];
            }
        }

        return strAniName;
    }

    public void AddAniNameList(string str)
    {
        // '|' separates groups and ';' separates names within a group, and empty pieces are
        // dropped. For example, "a;;b||c" yields {0:[a,b], 1:[c]}. Each key is the group's
        // position after empty groups are dropped, starting at 0.
        string[] groups = str.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
        if (groups != null && groups.Length > 0)
        {
            for (int i = 0; i < groups.Length; ++i)
            {
                List<string> aniList = new List<string>();
                string[] names = groups[i].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < names.Length; ++j)
                {
                    aniList.Add(names[j]);
                }
                // Dictionary.Add throws if key i already exists, so dicAnimName must hold none of
                // the keys 0 to groups.Length-1 beforehand.
                dicAnimName.Add(i, aniList);
            }
        }
    }

    /// <summary>
    /// Registers each effect ID and each sound ID referenced by this action with preLoad, skipping
    /// whichever dictionary is null.
    /// </summary>
    public void PreLoad(IPreLoad preLoad)
    {
        if (dictEffect != null)
        {
            foreach (KeyValuePair<int, SEffectPlay> item in dictEffect)
            {
                preLoad.AddPreLoadEffect(item.Value.strEffectID);
            }
        }

        if (dictSound != null)
        {
            foreach (KeyValuePair<int, SActMidSound> item in dictSound)
            {
                preLoad.AddPreLoadAudio(item.Value.soundId);
            }
        }
    }

    /// <summary>
    /// Appends one ID per effect entry to the caller's list, so an ID used by several entries
    /// appears several times.
    /// </summary>
    public void CheckUseEffect(List<string> listAllEffect)
    {
        if (dictEffect != null)
        {
            foreach (KeyValuePair<int, SEffectPlay> item in dictEffect)
            {
                listAllEffect.Add(item.Value.strEffectID);
            }
        }
    }
}
}
