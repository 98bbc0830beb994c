/*
 * Holds one parsed guide step as plain public fields with no behaviour of its own. The only field
 * given a value when the object is made is HandleParam, an empty list. The other lists,
 * unlockNewFucParam and mySerialData start out null, so code that reads them must check for null
 * or set them first.
 */
using System.Collections.Generic;

namespace GameData
{
    /// <summary>
    /// 引导步骤: one row of GuideStep, parsed, with the serial it belongs to (SerialIdx counts
    /// from 1 in that serial).
    /// </summary>
    public class GuideOneStepData
    {
        public int Id;
        public string Name;
        public int EventId;
        public string DisAppearEvent;
        public int FinishEvent;
        public int PreStepSerialIdx;
        public bool IgnoreTopUI;        // 是否忽略顶层UI遮罩
        public int HandleType;
        /// <summary>
        /// This is the only list created with the object, so it can be appended to at once without
        /// a null check.
        /// </summary>
        public List<string> HandleParam = new List<string>();
        public string UIChild;
        public string UIContent;
        public string SoundGuide;
        public string dyuiScrollViewEvent;
        public string dyAddUIKey;
        public string dyAddUIChild;
        public int childUIType;
        public string UIChildPos;
        public int guideType;           // 1 强制引导
        public float duration;
        public int waitTime;            // 十分之一秒
        public float UIWaitTime;        // 秒
        public int SerialId;
        public int SerialIdx;
        public GuideSerialData mySerialData;
        public int nowFinishCount;

        /// <summary>
        /// This list and the ones below stay null until something assigns them.
        /// </summary>
        public List<int> disAppearList;
        public List<string> dyUIChildList;
        public List<string> uiChildList;
        public List<MyVector3> uiChildPositionList;
        public List<float> uiRotateList;
        public List<byte> uiNotUseOffset;
        public List<DyUIScrollViewEvent> dyUIScrollViewEventList;
        public GuideUnlockNewFuncParam unlockNewFucParam;
    }
}
