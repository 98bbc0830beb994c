/*
 * Holds one title's table configuration plus its per-player state: status, unlock time and end
 * time. DesignationData fills the configuration fields. SetInfo and SetState update the state,
 * which IsEnd and GetTimeString read to decide expiry and which duration text to show.
 */
using protocol;

namespace GameData;

// 关联type的称号id集合、状态
public class CDesignationInfo
{
    public int id;
    public string name;
    public DesignationTimeType timeType;
    public int timeNum;
    public DesignationType type;
    public string iconBg;
    public string icon;
    public int quality;
    public System.Collections.Generic.Dictionary<AttrID, int> attrs; // key=>type, value=>num
    public int addExp;
    /// <summary>
    /// Until SetInfo or SetState runs, a title reads as not complete, with zero times.
    /// </summary>
    public DesignationState status = DesignationState.NotComplete;
    public long unlockTime = 0;
    public long endTime = 0;
    public string getConditionDes;
    public string effectName;

    public void SetInfo(DesignationInfo info)
    {
        endTime = info.expire_time;
        unlockTime = info.time;
        status = (DesignationState) info.status;
    }

    public void SetState(DesignationState state)
    {
        status = state;
    }

    /// <summary>
    /// Only a timed title that is activated or worn can be over. It is over once TimeUtil.TimeStamp
    /// reaches endTime, so an endTime of 0 in those states already counts as ended.
    /// </summary>
    public bool IsEnd()
    {
        if ((status == DesignationState.Activated || status == DesignationState.Wear) &&
            timeType != DesignationTimeType.Forever)
            return TimeUtil.TimeStamp >= endTime;
        return false;
    }

    public string GetTimeString(bool addDes = true)
    {
        var curTime = TimeUtil.TimeStamp;
        var result = "";

        if (timeType == DesignationTimeType.Forever)
        {
            result = languageData.GetLanguageText("key_Designation_TimeForever");
        }
        else if (endTime != 0 && curTime < endTime)
        {
            // While the end is still ahead, the remaining span goes through TimeUtil.GetDataTime,
            // and its Day value plus one is shown as the days left.
            var dataTime = TimeUtil.GetDataTime((int) (endTime - curTime));
            System.Int64 day = dataTime.Day + 1;
            result = languageData.FormatLabel("key_Designation_TimeDay", day);
            result = languageData.FormatLabel("key_Designation_TimeDes2", result);
        }
        else
        {
            // Otherwise the configured duration timeNum is shown by time type. A season shows
            // fixed text, and any other type leaves the result empty.
            switch (timeType)
            {
                case DesignationTimeType.Day:
                    result = languageData.FormatLabel("key_Designation_TimeDay", timeNum);
                    break;
                case DesignationTimeType.Week:
                    result = languageData.FormatLabel("key_Designation_TimeWeek", timeNum);
                    break;
                case DesignationTimeType.Month:
                    result = languageData.FormatLabel("key_Designation_TimeMonth", timeNum);
                    break;
                case DesignationTimeType.Season:
                    result = languageData.GetLanguageText("key_Designation_TimeSeason");
                    break;
            }
        }

        // Only a non-empty result is wrapped in the TimeDes1 pattern, and only when addDes is set.
        if (addDes && result != "")
            return languageData.FormatLabel("key_Designation_TimeDes1", result);
        else
            return result;
    }

    private LanguageData languageData
    {
        get { return DataLayer.Instance.languageData; }
    }
}
