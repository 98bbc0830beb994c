/*
 * Serves localized prompt text by id. Initialize takes the prompt dictionary from the language XML
 * data. MakePromptDesc looks an id up and passes non-empty text through the language data's
 * AppendString, while the static helpers reach the shared instance through DataLayer. It also
 * formats a few attribute values and weekday names for display.
 */
using System.Collections.Generic;

namespace GameData;

public class PromptData : StaticData
{
    protected Dictionary<string, stPromptData> m_DescDict;
    private LanguageData _languageData;

    /// <summary>
    /// Fetched from DataLayer on first use and cached afterwards.
    /// </summary>
    private LanguageData languageData
    {
        get
        {
            if (_languageData == null)
                _languageData = DataLayer.Instance.languageData;
            return _languageData;
        }
    }

    public override bool Initialize()
    {
        SetPromptLang();
        return true;
    }

    private void SetPromptLang()
    {
        var data = DataLayer.Instance.languageXmlData;
        m_DescDict = data.PromptLanguageData.m_DescDict;
    }

    /// <summary>
    /// An unknown id comes back as the id itself. Known text that is empty or null is returned as
    /// stored, without AppendString.
    /// </summary>
    public void MakePromptDesc(string strID, out string strDesc)
    {
        if (m_DescDict.ContainsKey(strID))
        {
            if (!string.IsNullOrEmpty(m_DescDict[strID].strDesc))
                strDesc = languageData.AppendString(m_DescDict[strID].strDesc);
            else
                strDesc = m_DescDict[strID].strDesc;
        }
        else
        {
            strDesc = strID;
        }
    }

    public static void MakePormpt(string strID, out string strDesc)
    {
        var _data = DataLayer.Instance.promptData;
        _data.MakePromptDesc(strID, out strDesc);
    }

    public static string GetPrompt(string strID)
    {
        var _data = DataLayer.Instance.promptData;
        _data.MakePromptDesc(strID, out var tmp);
        return tmp;
    }

    /// <summary>
    /// Uses the passed instance instead of the one held by DataLayer.
    /// </summary>
    public static string GetPrompt(string strID, PromptData data)
    {
        if ("PlzFinishAllCopy".Equals(strID)) LSLog.LogError("请先通关副本bug重现！");
        data.MakePromptDesc(strID, out var tmp);
        return tmp;
    }

    /// <summary>
    /// Attr_AddSkillHurt_Lv is divided by 1000 with up to two decimals (1250 → "1.25"). Attr_Life
    /// is divided by 100 with one decimal (1234 → "12.3"). Other attributes print the raw value.
    /// </summary>
    public static string GetAttrValue(AttrID attrID, double value)
    {
        switch (attrID)
        {
            case AttrID.Attr_AddSkillHurt_Lv:
                return (value / 1000d).ToString("0.##");
            case AttrID.Attr_Life:
                return (value / 100d).ToString("0.#");
        }

        return value.ToString();
    }

    /// <summary>
    /// 1 to 6 map to Monday through Saturday and 7 to Sunday. Any other value, including 0, returns
    /// an empty string.
    /// </summary>
    public static string GetDayOfWeekPrompt(int dayOfWeek)
    {
        var result = string.Empty;

        var _data = DataLayer.Instance.promptData;
        switch (dayOfWeek)
        {
            case 7:
                _data.MakePromptDesc("Sunday", out result);
                break;
            case 1:
                _data.MakePromptDesc("Monday", out result);
                break;
            case 2:
                _data.MakePromptDesc("Tuesday", out result);
                break;
            case 3:
                _data.MakePromptDesc("Wednesday", out result);
                break;
            case 4:
                _data.MakePromptDesc("Thursday", out result);
                break;
            case 5:
                _data.MakePromptDesc("Friday", out result);
                break;
            case 6:
                _data.MakePromptDesc("Saturday", out result);
                break;
        }

        return result;
    }

    /// <summary>
    /// Nothing is reset here; the prompt dictionary stays until Initialize runs again.
    /// </summary>
    public override void Clear()
    {
    }
}
