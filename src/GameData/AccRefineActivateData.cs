/*
 * Turns a refine-activation string into a list of attribute entries through the static
 * ParseRefineActData, one entry per '|'-separated "id;value;level" segment. AccessoryTemplateData
 * stores the result on each accessory template.
 */
using System.Collections.Generic;

namespace GameData;

public class AccRefineActivateData
{
    public int attrID;
    public int attrValue;
    public int attrLevel;

    public static List<AccRefineActivateData> ParseRefineActData(string attrStr)
    {
        var list = new List<AccRefineActivateData>();
        if (string.IsNullOrEmpty(attrStr) || attrStr == "0") return list;
        var strInfoArray = attrStr.Split('|');
        for (var i = 0; i < strInfoArray.Length; i++)
        {
            var attrArray = strInfoArray[i].Split(';');
            // A segment with fewer than three fields is dropped and extra fields are ignored. A
            // non-numeric field makes int.Parse throw.
            if (attrArray.Length > 2)
            {
                var info = new AccRefineActivateData();
                info.attrID = int.Parse(attrArray[0]);
                info.attrValue = int.Parse(attrArray[1]);
                info.attrLevel = int.Parse(attrArray[2]);
                list.Add(info);
            }
        }

        return list;
    }
}
