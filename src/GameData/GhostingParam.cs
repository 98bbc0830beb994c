/*
 * Holds afterimage settings for an action. Six values are serialized: type, effect type,
 * auto-begin, spacing, lifetime and interval. A further set of motion and distortion values is not
 * serialized. The object can be built from a frame's ghosting template entry, copied in place with
 * Overwrite, and written or read in binary.
 */
using System.IO;
using static GameData.XplActTemplate;

namespace GameData
{
public class GhostingParam : DataStructure
{
    /// <summary>
    /// 残影类型
    /// </summary>	
    [PartialSectionAttribute("Serialize")]
    public GhostringType ghostType = GhostringType.Distant;

    /// <summary>
    /// 残影特效类型
    /// </summary>	
    [PartialSectionAttribute("Serialize")]
    public int ghostingEffectType = 0;

    /// <summary>
    /// 自动播放开始时间
    /// </summary>		
    [PartialSectionAttribute("Serialize")]
    public bool bAutoBegin = true;

    /// <summary>
    /// 残影间距
    /// </summary>		
    [PartialSectionAttribute("Serialize")]
    public float fDistance = 0.5f;

    /// <summary>
    /// 生存时间
    /// </summary>		
    [PartialSectionAttribute("Serialize")]
    public float fLifeTime = 0.5f;

    /// <summary>
    /// 间隔时间
    /// </summary>		
    [PartialSectionAttribute("Serialize")]
    public float fInterTime = 0.1f;

    /// <summary>
    /// Serialize does not write the fields from here down. After a binary round trip they keep
    /// these initial values (resolution 10 by 2048, turbulence 0, noise and strength 1, white
    /// color) unless the template constructor or Overwrite sets them.
    /// </summary>
    public LVector3 MotionPos;
    public LVector3 MotionRotation;
    public LVector3 MotionScale;
    public float resolutionX = 10f;
    public float resolutionY = 2048f;
    public float turbuleSpeed = 0f;
    public float noiseWave = 1f;
    public float strength = 1f;
    public LColor distortColor = LColor.white;

    /// <summary>
    /// Unlike Serialize, this copies every field, including the unserialized motion and distortion
    /// values.
    /// </summary>
    public virtual void Overwrite(GhostingParam other)
    {
        if (DataStructure.HasOverwrite(this)) return;
        ghostType = other.ghostType;
        ghostingEffectType = other.ghostingEffectType;
        bAutoBegin = other.bAutoBegin;
        fDistance = other.fDistance;
        fLifeTime = other.fLifeTime;
        fInterTime = other.fInterTime;
        MotionPos = GameDataExtension.Overwrite(MotionPos, other.MotionPos);
        MotionRotation = GameDataExtension.Overwrite(MotionRotation, other.MotionRotation);
        MotionScale = GameDataExtension.Overwrite(MotionScale, other.MotionScale);
        resolutionX = other.resolutionX;
        resolutionY = other.resolutionY;
        turbuleSpeed = other.turbuleSpeed;
        noiseWave = other.noiseWave;
        strength = other.strength;
        distortColor = GameDataExtension.Overwrite(distortColor, other.distortColor);
        Overwrite_Custom(other);
    }

    public override void Serialize(BinaryWriter bw)
    {
        base.Serialize(bw);
        // The enum is stored as its int value, and Deserialize casts it back without checking its
        // range.
        bw.Write((int)ghostType);
        bw.Write(ghostingEffectType);
        bw.Write(bAutoBegin);
        bw.Write(fDistance);
        bw.Write(fLifeTime);
        bw.Write(fInterTime);
    }

    public override void Deserialize(BinaryReader br)
    {
        base.Deserialize(br);
        ghostType = (GhostringType)br.ReadInt32();
        ghostingEffectType = br.ReadInt32();
        bAutoBegin = br.ReadBoolean();
        fDistance = br.ReadSingle();
        fLifeTime = br.ReadSingle();
        fInterTime = br.ReadSingle();
        Deserialize_End();
    }

    #region GhostingParam
    public GhostingParam()
    {

    }

    /// <summary>
    /// Copies the template values, with the color built from only the x, y and z components of
    /// m_vecMotionColor. ghostingEffectType and bAutoBegin are not set here and keep their
    /// defaults.
    /// </summary>
    public GhostingParam(StructActTemplate.FrameData.ActingGhostingParam ghostingParam)
    {
        fDistance = ghostingParam.m_fDistance;
        fLifeTime = ghostingParam.m_fLifeTime;
        fInterTime = ghostingParam.m_fInterTime;
        ghostType = (GhostringType)ghostingParam.m_nGhostType;
        MotionPos = ghostingParam.m_vecMotionPos;
        MotionRotation = ghostingParam.m_vecMotionRotation;
        MotionScale = ghostingParam.m_vecMotionScale;
        distortColor = new LColor(ghostingParam.m_vecMotionColor.x, ghostingParam.m_vecMotionColor.y, ghostingParam.m_vecMotionColor.z);
        turbuleSpeed = ghostingParam.m_fMotionTurbuleSpeed;
        noiseWave = ghostingParam.m_fMotionNoiseWavaSpeed;
        strength = ghostingParam.m_fMotionStrength;
        resolutionX = ghostingParam.m_fMotionResolutionX;
        resolutionY = ghostingParam.m_fMotionResolutionY;
    }

    /// <summary>
    /// Null, empty or "0" maps to Distant, and any other string, such as "1" or "abc", maps to
    /// Interval.
    /// </summary>
    public static GhostringType ParseType(string strType)
    {
        if (string.IsNullOrEmpty(strType)) return GhostringType.Distant;
        return strType.Equals("0") ? GhostringType.Distant : GhostringType.Interval;
    }
    #endregion GhostingParam
}
}
