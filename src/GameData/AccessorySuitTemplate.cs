/*
 * Stores one suit's id, name, member item ids and set-bonus attributes. ParseSuitAttr groups the
 * bonus string by suit level, so a caller can fetch the attributes granted at each level.
 */
using System.Collections.Generic;

namespace GameData;

//装备套装的属性
public class AccessorySuitTemplate
{
    public int suitID;
    public string sSuitName;
    public List<int> accItemIDList; //爱上一装备集合

    public Dictionary<int, List<IntDoubleClass>>
        suitAttrDict = new Dictionary<int, List<IntDoubleClass>>(); //key=>Levelsuit   value=>list addAttr  radioAttr

    public AccessorySuitTemplate()
    {
        accItemIDList = new List<int>();
    }

    /// <summary>
    /// Each "attrId;value;level" segment is filed under its third field. For example,
    /// "5;0.1;2|6;30;2|5;0.2;4" gives level 2 → [(5,0.1),(6,30)] and level 4 → [(5,0.2)]. Segments
    /// under three fields are skipped. suitAttrDict is never cleared here, so a second call appends
    /// to the earlier results.
    /// </summary>
    public void ParseSuitAttr(string suitAttrStr)
    {
        if (string.IsNullOrEmpty(suitAttrStr) || suitAttrStr == "")
        {
            return;
        }

        var attrList = suitAttrStr.Split('|');
        for (var i = 0; i < attrList.Length; i++)
        {
            var attr = attrList[i].Split(';');
            if (attr.Length > 2)
            {
                var level = int.Parse(attr[2]);
                var info = new IntDoubleClass();
                info.nKey = int.Parse(attr[0]);
                info.nValue = double.Parse(attr[1]);

                if (suitAttrDict.ContainsKey(level))
                {
                    suitAttrDict[level].Add(info);
                }
                else
                {
                    List<IntDoubleClass> levelAttrs = new List<IntDoubleClass>();
                    levelAttrs.Add(info);
                    suitAttrDict[level] = levelAttrs;
                }
            }
        }
    }
}
