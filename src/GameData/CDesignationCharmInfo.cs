/*
 * One charm level's experience value and its attribute bonuses.
 */
using System.Collections.Generic;
using protocol;

namespace GameData;

public class CDesignationCharmInfo
{
    public int level;
    public int exp;
    public Dictionary<AttrID, int> attrs = new Dictionary<AttrID, int>(); // key=>type, value=>num
}
