/*
 * Extends the action data with two sound names, four frame-cast values, ghosting and fade
 * parameters, and twinkle data. Overwrite, Serialize and Deserialize each handle the inherited
 * Acting fields through the base method and these extra fields locally. The binary layout is
 * therefore the Acting layout followed by the extension fields, and both classes must keep reading
 * and writing in matching order.
 */
using System.IO;

namespace GameData
{
/// <summary>
/// 扩展动作数据类型
/// </summary>
public class ExtActing : Acting
{
    [PartialSectionAttribute("Serialize")]
    public string strActionSound;// 动作音效
    [PartialSectionAttribute("Serialize")]
    public string strVoiceSound;// 技能语音
    /// <summary>
    /// The four FrameCast fields start as FrameCast.Empty, and Deserialize replaces one only when
    /// its presence flag is true.
    /// </summary>
    [PartialSectionAttribute("Serialize")]
    public FrameCast fFrice = FrameCast.Empty; //是否冻结
    [PartialSectionAttribute("Serialize")]
    public FrameCast fSpeedX = FrameCast.Empty; //是否可以移动攻击
    [PartialSectionAttribute("Serialize")]
    public FrameCast fSpeedZ = FrameCast.Empty; //移动速度
    [PartialSectionAttribute("Serialize")]
    public FrameCast fJumpSpeed = FrameCast.Empty; //跳跃速度 
    [PartialSectionAttribute("Serialize")]
    public GhostingParam paramGhost = null;
    [PartialSectionAttribute("Serialize")]
    public FadeParam paramFade = null;
    [PartialSectionAttribute("Serialize")]
    public STwinkleData twinkleData;

    /// <summary>
    /// Extension fields are copied only when other is an ExtActing, so a plain Acting source
    /// updates just the inherited fields. Nested fields follow the base rule: a null source makes
    /// the field null; otherwise the field is created if missing and filled in place.
    /// base.Overwrite runs after the extension fields, and Overwrite_Custom runs last.
    /// </summary>
    public override void Overwrite(Acting other)
    {
        if (DataStructure.HasOverwrite(this)) return;
        ExtActing ext = other as ExtActing;
        if (ext != null)
        {
            strActionSound = ext.strActionSound;
            strVoiceSound = ext.strVoiceSound;
            if (ext.fFrice == null)
            {
                fFrice = null;
            } else
            {
                if (fFrice == null) fFrice = new FrameCast();
                fFrice.Overwrite(ext.fFrice);
            }
            if (ext.fSpeedX == null)
            {
                fSpeedX = null;
            } else
            {
                if (fSpeedX == null) fSpeedX = new FrameCast();
                fSpeedX.Overwrite(ext.fSpeedX);
            }
            if (ext.fSpeedZ == null)
            {
                fSpeedZ = null;
            } else
            {
                if (fSpeedZ == null) fSpeedZ = new FrameCast();
                fSpeedZ.Overwrite(ext.fSpeedZ);
            }
            if (ext.fJumpSpeed == null)
            {
                fJumpSpeed = null;
            } else
            {
                if (fJumpSpeed == null) fJumpSpeed = new FrameCast();
                fJumpSpeed.Overwrite(ext.fJumpSpeed);
            }
            if (ext.paramGhost == null)
            {
                paramGhost = null;
            } else
            {
                if (paramGhost == null) paramGhost = new GhostingParam();
                paramGhost.Overwrite(ext.paramGhost);
            }
            if (ext.paramFade == null)
            {
                paramFade = null;
            } else
            {
                if (paramFade == null) paramFade = new FadeParam();
                paramFade.Overwrite(ext.paramFade);
            }
            if (ext.twinkleData == null)
            {
                twinkleData = null;
            } else
            {
                if (twinkleData == null) twinkleData = new STwinkleData();
                twinkleData.Overwrite(ext.twinkleData);
            }
        }
        base.Overwrite(other);
        Overwrite_Custom(other);
    }

    /// <summary>
    /// Base fields are written first. Both strings go through DataUtil.Write, and each nested
    /// object is preceded by a presence flag.
    /// </summary>
    public override void Serialize(BinaryWriter bw)
    {
        base.Serialize(bw);
        DataUtil.Write(bw, strActionSound);
        DataUtil.Write(bw, strVoiceSound);
        if (fFrice != null)
        {
            bw.Write(true);
            fFrice.Serialize(bw);
        }
        else
        {
            bw.Write(false);
        }
        if (fSpeedX != null)
        {
            bw.Write(true);
            fSpeedX.Serialize(bw);
        }
        else
        {
            bw.Write(false);
        }
        if (fSpeedZ != null)
        {
            bw.Write(true);
            fSpeedZ.Serialize(bw);
        }
        else
        {
            bw.Write(false);
        }
        if (fJumpSpeed != null)
        {
            bw.Write(true);
            fJumpSpeed.Serialize(bw);
        }
        else
        {
            bw.Write(false);
        }
        if (paramGhost != null)
        {
            bw.Write(true);
            paramGhost.Serialize(bw);
        }
        else
        {
            bw.Write(false);
        }
        if (paramFade != null)
        {
            bw.Write(true);
            paramFade.Serialize(bw);
        }
        else
        {
            bw.Write(false);
        }
        if (twinkleData != null)
        {
            bw.Write(true);
            twinkleData.Serialize(bw);
        }
        else
        {
            bw.Write(false);
        }
    }

    public override void Deserialize(BinaryReader br)
    {
        // base.Deserialize reads all Acting fields, including its own Deserialize_End call, before
        // the extension fields below are read.
        base.Deserialize(br);
        strActionSound = DataUtil.ReadString(br);
        strVoiceSound = DataUtil.ReadString(br);
        if (br.ReadBoolean())
        {
            fFrice = new FrameCast();
            fFrice.Deserialize(br);
        }
        if (br.ReadBoolean())
        {
            fSpeedX = new FrameCast();
            fSpeedX.Deserialize(br);
        }
        if (br.ReadBoolean())
        {
            fSpeedZ = new FrameCast();
            fSpeedZ.Deserialize(br);
        }
        if (br.ReadBoolean())
        {
            fJumpSpeed = new FrameCast();
            fJumpSpeed.Deserialize(br);
        }
        if (br.ReadBoolean())
        {
            paramGhost = new GhostingParam();
            paramGhost.Deserialize(br);
        }
        if (br.ReadBoolean())
        {
            paramFade = new FadeParam();
            paramFade.Deserialize(br);
        }
        if (br.ReadBoolean())
        {
            twinkleData = new STwinkleData();
            twinkleData.Deserialize(br);
        }
        Deserialize_End();
    }
}
}
