/*
 * Declares a preloader contract: callers register asset, effect, commander, model, audio, image
 * and behavior-tree identifiers, singly or as a list, then start loading through AcitvePreLoad.
 */
using System.Collections.Generic;

//所有的预加载的接口，，，，主控函数AcitvePreLoad
public interface IPreLoad
{
    void AddPreLoadAsset(string strAssetID);
    void AddPreLoadAsset(string strAssetID, string preLoad_poolName);
    void AddPreLoadEffect(string strEffectID);//只会生成粒子，会调用Active让粒子生成“不leak”的粒子
    void AddPreLoadCommander(int nCommanderID);//只会装载资源，不会生产entity
    void AddProLoadLSModel(string strModelName);//只装载模型，不会真正去启动逻辑模型
    void AddPreLoadAudio(string strAudioID);//应该只commit到异步加载池
    void AddEffectImage(string strAssetID);//效果图实例化，只创建ImageObject，会调用Active
    void AddPreLoadBehaviorTree(string treeName);//添加预加载 row 文件
    void AcitvePreLoad(); //所有的预加载的时机：cutScene or Battle开始时候，具体调用application的push的函数
    /// <summary>
    /// Keyed by an int template ID plus two int selectors and a flag, unlike the string-keyed
    /// adders above.
    /// </summary>
    void AddToGlobalTplAssetId(int templateID, int eUseEnvir, int matchType, bool isWatchEntity);
    void AddPreLoadAssets(List<string> strAssetIDs);
}
