/// <summary>
/// 引导管理类，用于管理游戏内的引导
/// </summary>
/// 
using GameData;
using DG;
using ProtoBuf;
using protocol;
using System;
using System.Collections.Generic;
public class LSGuideManager : IMsgPipe
{
    public delegate void Delegate_OnStartGuide(bool isStart);

    /// <summary>
    /// Set by InitGuideInfo so progress is requested only once, until Clear resets it.
    /// </summary>
    private bool m_isInit = false;
    private GuideNewData _guideData;
    /// <summary>
    /// Fetches guideNewData from DataLayer.Instance on first use and caches it; while that is still
    /// null, each access fetches again.
    /// </summary>
    private GuideNewData m_GuideData
    {
        get
        {
            if (_guideData == null)
                _guideData = DataLayer.Instance.guideNewData;
            return _guideData;
        }
    }

    public LVector3 m_NowLocal = LVector3.zero;

    public bool IsShowGuideUI = false;                                                       //是否显示引导界面

    public bool IsShowNewBie = true;

    /// <summary>
    /// When set through SetCheckGuideStop, Update clears the current step once more than one second
    /// has passed since m_fCheckTime.
    /// </summary>
    private bool m_bCheckNowGuideStop = false;
    public bool CheckNowGuideStop { get { return m_bCheckNowGuideStop; } }
    private DateTime m_fCheckTime = DateTime.Now;
    private GuideOneStepData m_NowGuideOneStep;

    public GuideOneStepData NowGuideOneStep 
    { 
        get { return m_NowGuideOneStep; } 
        // A non-null step stores its SerialIdx as its serial's nowStepIdx and cancels any pending
        // stop check; assigning null only clears the step.
        set 
        { 
            m_NowGuideOneStep = value;
            if (m_NowGuideOneStep != null)
            {
                m_NowGuideOneStep.mySerialData.nowStepIdx = m_NowGuideOneStep.SerialIdx;
                m_bCheckNowGuideStop = false;
            }
            
        } 
    }

    public bool IsInEnterFight = false;
    public bool bReadShowEnterFight = true;
    public bool isInForceGuide = false;

    public int NowPvmGroupId = 0;
    public int NowPvmCopyId = 0;
    public int NowPvmLevel = 0;
    public int NowCenterOnCopyId = 0;

   
    public Delegate_OnStartGuide OnStartGuide;

    protected Messenger messenger;

    public void SetMessenger(Messenger msger)
    {
        messenger = msger;
    }

    public void SetCheckGuideStop(bool bCheck)
    {
        m_bCheckNowGuideStop = bCheck;
        // Restarts the one-second window that Update measures.
        m_fCheckTime = DateTime.Now;
    }

    public List<UITriggerData> GetUITriggerData(string _uiassetid)
    {
        return m_GuideData.GetUITriggerData(_uiassetid);
    }

    public List<EntityTriggerData> GetEntityTriggerData(int entityid, int stageid)
    {
        return m_GuideData.GetEntityTriggerData(entityid, stageid);
    }

    public List<SkillFinishTriggerData> GetSkillTriggerData()
    {
        return m_GuideData.skillTriggerDatas;
    
    }
    public List<PickUpItmeTriggerData> GetPickUpItemTriggerData()
    {
        return m_GuideData.pickUpItemTriggerDatas;
    }

    public List<SSTriggerData> GetSSTriggerData(int stageid)
    {
        return m_GuideData.GetSSTriggerData(stageid);
    }

    public List<GuideSerialData> GetGuideSerialStepData()
    {
        return m_GuideData.GetGuideSerialStepData();
    }

    public void BroadCastGuidEvent(int eventId)
    {
        // The int serves both as the message id, cast to DgMsgID, and as the payload, so it must
        // match a DgMsgID value.
        messenger.Broadcast<int>((DgMsgID)eventId, eventId);
    }
    /// <summary>
    /// 获得对应引导序列的最末步骤ID
    /// </summary>
    /// <param name="serialid"></param>
    /// <returns></returns>
    public int GetFinalGuideStepID(int serialid)
    {
        GuideSerialData guideSerialData = m_GuideData.GetGuideSerialStepDataById(serialid);
        if (guideSerialData != null)
        {
            // Gives the Id of the serial's last step, or 0 for an unknown serial; an empty
            // stepList would index -1 and throw.
            return guideSerialData.stepList[guideSerialData.stepList.Count - 1].Id;
        }
        else
            return 0;
    }

    /// <summary>
    /// 完成对应引导序列
    /// </summary>
    /// <param name="id"></param>
    public void GMFinishGuide(int id)
    {
        GuideSerialData guideSerialData = m_GuideData.GetGuideSerialStepDataById(id);
        if (guideSerialData != null)
        {
            // Counts as finishing the whole serial only if the last step's SerialIdx equals
            // stepList.Count, which is the test FinishGuideStep uses.
            this.FinishGuideStep(guideSerialData.stepList[guideSerialData.stepList.Count - 1]);
            messenger.Broadcast(DgMsgID.DgMsg_GUIDE_HideGuide);
        }
    }
    
    public void GMResetGuideSerial(int serialid)
    {
        GuideSerialData guideSerialData = m_GuideData.GetGuideSerialStepDataById(serialid);
        // Resets the serial's completion count in the same way as GMResetGuide.
        if (guideSerialData != null)
            guideSerialData.nowFinishCount = 0;
    }
    
    public void GMResetGuide(int id)
    {
        GuideSerialData guideSerialData = m_GuideData.GetGuideSerialStepDataById(id);
        if (guideSerialData != null)
            guideSerialData.nowFinishCount = 0;
    }

    public void GMBeginGuideFrom(int id)
    {
        GuideSerialData guideSerialData = m_GuideData.GetGuideSerialStepDataById(id);
        if (guideSerialData == null)
            return;
        // Walks the PreSerialId chain backwards: for serial C with predecessor B and B with
        // predecessor A, C is reset to 0 and B and A are set to their Count, marking them done.
        guideSerialData.nowFinishCount = 0;

        guideSerialData = m_GuideData.GetGuideSerialStepDataById(guideSerialData.PreSerialId);
        while (guideSerialData != null)
        {
            // Predecessors whose Count is zero or below are left unchanged.
            if (guideSerialData.Count > 0)
                guideSerialData.nowFinishCount = guideSerialData.Count;
            guideSerialData = m_GuideData.GetGuideSerialStepDataById(guideSerialData.PreSerialId);
        }
    }

    //========================================================
    /// <summary>
    /// 开始一个行为引导
    /// </summary>
    /// <param name="data"></param>
    public void StartGuide(GuideOneStepData data)
    {
        if (data == null) return;

        // Fires OnStartGuide(true) only when no step is current or the serial changes; StartGuide
        // never sets NowGuideOneStep itself.
        if (m_NowGuideOneStep == null || m_NowGuideOneStep.SerialId != data.SerialId)
        {
            if (OnStartGuide != null)
            {
                OnStartGuide(true);
            }
            // A guideType of 1 marks the serial as a forced guide until its last step finishes or
            // Clear runs.
            isInForceGuide = data.guideType == 1;
        }
    }

    //=======================================================
    /// <summary>
    /// 完成一个步骤
    /// </summary>
    /// <param name="data"></param>
    public void FinishGuideStep(GuideOneStepData data)
    {
        try
        {
            // Every finished step bumps its own count, even when nothing is reported.
            data.nowFinishCount++;
            // Only the serial's key step or its last step goes on: e.g. with 5 steps, the key step
            // broadcasts and reports to the server, while the step with SerialIdx 5 also bumps the
            // serial's count and ends forced mode.
            if (data.Id == data.mySerialData.KeyStep || data.SerialIdx == data.mySerialData.stepList.Count)
            {

                if (data.SerialIdx == data.mySerialData.stepList.Count)
                { 
                    data.mySerialData.nowFinishCount += 1;
                    if (OnStartGuide != null)
                    {
                        OnStartGuide(false);
                    }
                    isInForceGuide = false;
                }
                // The serial id is sent boxed as the first argument and the message id again as
                // the third.
                messenger.Broadcast<object, object, DgMsgID>(DgMsgID.DgMsg_GuideEnd, (object)data.SerialId, null, DgMsgID.DgMsg_GuideEnd);

                C2SFinishGuideRequest request = new C2SFinishGuideRequest();
                request.guide_id = data.SerialId;
                // The request is sent and the current step cleared only when the guide channel
                // exists; otherwise the step stays current.
                if (RpcNet.stubGuideS.Channel != null)
                {
                    // The reply goes to OnGuideFinishBack, which ignores it because the local
                    // counts were already updated above.
                    RpcNet.stubGuideS.FinishGuide(RpcNet.Instance.SetCallBack(this.OnGuideFinishBack, ServerType.GateServer), request, null);
                    NowGuideOneStep = null;
                }
            }
        }
        catch (System.Exception e)
        {
            // Any exception is logged and swallowed, so counts already increased stay increased.
            LSLog.LogException(e);
        }
    }
    
    public void Clear()
    {
        // Clearing this lets the next InitGuideInfo request progress from the server again; guide
        // data and the current step are left as they are.
        m_isInit = false;
        isInForceGuide = false;
    }
    
    //==========进入游戏初始化后，检查当前引导进度，检查是否满足LOGIN类型引导

    public void InitGuideInfo()
    {
        if(m_isInit) return;

        m_isInit = true;
        GetGuideInfo();
    }
    
    public void CheckLoginTriggerGuide()
    {

    }
    
    //请求引导进度数据
    public void GetGuideInfo()
    {
        C2SGuideInfoRequest request = new C2SGuideInfoRequest();

        // The reply arrives in OnGuideInfo through a callback bound to the gate server.
        RpcNet.stubGuideS.GuideInfo(RpcNet.Instance.SetCallBack(this.OnGuideInfo, ServerType.GateServer), request, null);
    }

    protected void OnGuideFinishBack(IExtensible requestStub, IExtensible responseStub, IExtensible errorStub)
    {
        //这条协议不处理什么，因为客户端会先修改数据
    }

    protected void OnGuideInfo(IExtensible requestStub, IExtensible responseStub, IExtensible errorStub)
    {
        if (errorStub != null)
        {
            // A server error shows a tip UI with its code, is logged, and stops processing.
            Error netError = (Error)errorStub;
            messenger.Broadcast<string, object>(DgMsgID.DgUI_ShowUIOneParam, "UGUI_Prompt_TipsCtrl", netError.code);
            LSLog.LogError(netError.code + "ResEnterBattleFromTcp" + netError.info);
            return;
        }

        if (responseStub == null)
        {
            LSLog.LogError("C2SCopyBattleResponse responseStub==null");
            return;
        }

        C2SGuideInfoResponse restGuideInfo = null;
        try
        {
            restGuideInfo = (C2SGuideInfoResponse)responseStub;

            // Each entry sets the finish count of one guide id in the local guide data.
            int count = restGuideInfo.response.Count;

            //设置多条主线步骤的进度
            for (int i = 0; i < count; ++i)
            {
                protocol.GuideInfo oData = restGuideInfo.response[i];
                m_GuideData.SetGuideOneStepFinishCount(oData.guide_id, oData.count);
            }
        }
        catch (Exception msg)
        {
            // A cast or data failure returns before CheckLoginTriggerGuide, leaving entries
            // applied before the failure in place.
            LSLog.LogError(msg.Message);
            return;
        }

        CheckLoginTriggerGuide();
    }

    public void Update()
    {
        
        if (m_bCheckNowGuideStop)
        {
            // Uses wall-clock time, so this delay only elapses while Update keeps being called.
            if (DateTime.Now.Subtract(m_fCheckTime).TotalSeconds > 1)
            {
                // Writes the field directly, skipping the setter's bookkeeping.
                m_NowGuideOneStep = null;
                m_bCheckNowGuideStop = false;
            }
        }
        

    }
}
