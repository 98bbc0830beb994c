/*
 * Declares the abstract contract for a playable effect. Subclasses supply playback control (stop,
 * replay, speed, enable), placement (parent, direction, facing), timing (keep time, reset) and UV
 * values. The only state held here is the public OnDestory delegate, which nothing in this class
 * invokes.
 */
using System;

namespace GameData
{
public abstract class LSEffect {

    public LSDelegate<LSEffect> OnDestory;                                  //特效销毁

    public abstract void SetAutoStop(Boolean autoStop);                     //设置自动销毁<bool isAutoStop>

    public abstract void Stop();                                            //停止播放<void>

    public abstract void DoSpeedScale(float speed);                         //设置速度<float 速度倍率>

    /// <summary>
    /// startPart defaults to false, so a call that passes only bEnable gets the non-start-segment
    /// case.
    /// </summary>
    public abstract void SetPreEnabel(Boolean bEnable , Boolean startPart = false);      //<Boolean 是否是开始段特效 false >

    public abstract void ReplayParticle();				                    //重新播放<void>

    public abstract void SetEnable(Boolean bEnable);                        //设置开关<Boolean>

    public abstract void DestroyImm();			                            //立即销毁<void>

    public abstract void SetDir(string dir);                                //设置方向<string left/right>

    public abstract void FaceRight(Boolean faceRight);                      //朝向 true右  false左

    public abstract void ResetTime();

    public abstract void SetUVProperty(float u, float v);

    public abstract void SetParent(object parentTran);                      //设置父节点<object 对象>

    public abstract void SetKeepTime(float fTime);
}
}
