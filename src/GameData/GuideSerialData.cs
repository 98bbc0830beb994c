using System.Collections.Generic;

namespace GameData
{
    /// <summary>
    /// 引导序列: one row of GuideSerial with its steps in order, and the player's progress in it
    /// (nowFinishCount times finished, nowStepIdx the step reached).
    /// </summary>
    public class GuideSerialData
    {
        public int Id;
        public string Name;
        public int Priority;
        public int PreSerialId;         // 前置序列
        public int copyId;
        public List<int> MutexGuideIdList;   // 互斥引导, null when none
        public int Count;               // 可完成次数
        public int Skip;
        public int KeyStep;             // 关键步骤: finishing it finishes the serial
        public int Guide_Mode;
        public List<GuideTriCheckData> triggerCheckDataList;
        public List<GuideTriCheckData> exceptionDataList;
        public List<GuideOneStepData> stepList = new List<GuideOneStepData>();

        public int nowFinishCount;
        public int nowStepIdx;
    }
}
