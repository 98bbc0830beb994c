/*
 * Declares two buff data holders. BuffTalentInfo is a talent buff reference with attribute and
 * duration levels. SBuffAddContext is a struct describing one buff application: its IDs, start
 * frame, source path list, trigger ID and damage figures.
 */
using Tableload;
using System.Collections.Generic;

namespace GameData
{
    public class BuffTalentInfo
    { //天赋buff=>表GateItemEffect < = BuffTemplate
        public int nBuffID;  //BuffTemplate
        public int nBuffLevel_Attr; // 附加的属性等级
        public int nBuffLevel_Duration;//附加的时间等级
        public int nBuffLvType; //buff值类型
        /// <summary>
        /// Both level fields start at 1, while the ID and the value type start at 0.
        /// </summary>
        public BuffTalentInfo()
        {
            nBuffID = 0;
            nBuffLevel_Attr = 1;
            nBuffLevel_Duration = 1;
            nBuffLvType = 0;
        }
    }

    public struct SBuffAddContext
    {
        public bool bIsAddSelf;
        public int  nBuffUID;
        public int nBuffID;
        public eUseType eTypeUse;
        public int nStartFrame;
        public List<eSrcPath> addPath;
        public long triggerNetID;// 优先组队，当前只支持组队
        public int nBufferDamage;
        public int nOrgAllDamage;
        public int defaultOverlayCount;
        public long nFinalDamage;

        /// <summary>
        /// A default-constructed struct would leave addPath null. New gives a fresh empty list,
        /// sets eTypeUse to UseInBattle and zeroes every other field, so callers that add to
        /// addPath need this factory.
        /// </summary>
        public static SBuffAddContext New()
        {
            SBuffAddContext result;
            result.nBuffUID = 0;
            result.nBuffID = 0;
            result.nStartFrame = 0;
            result.eTypeUse = eUseType.UseInBattle;
            result.addPath = new List<eSrcPath>();
            result.triggerNetID = 0;
            result.nBufferDamage = 0;
            result.nFinalDamage = 0;
            result.nOrgAllDamage = 0;
            result.defaultOverlayCount = 0;
            result.bIsAddSelf = false;
            return result;
        }
    }  
}
