/*
 * Plain data holders for a dynamic background: a rectangle of float bounds, and one container with
 * separate lists of looping and non-looping moving objects. All of these share the common movement
 * fields defined in DyBg_Object.
 */
using System.Collections.Generic;

namespace GameData
{
    public class FMatrix2x2
    {
        public float MinX;  //TopLeftX
        public float MinY;  //TopLeftY
        public float MaxX;  //BottomRightX
        public float MaxY;  //BottomRightY
    }

    public class DyBg_Data
    {								
        public List<DyBgLoopObject> loopObject;
        public List<DyBgNotLoopObject> notloopObject;

        public DyBg_Data()
        {
            // Both lists are created here, so code that reads or adds to them never has to check
            // them for null.
            loopObject = new List<DyBgLoopObject>();
            notloopObject = new List<DyBgNotLoopObject>();
        }
    }

    public class DyBg_Object
    {
        public float fSpeed;
        public float fDelayTime;
        public string strMoveDir;
        public float fMoveEndPos;
        public float fUnitHeight;
        public bool bIsMoveEndHide;
        public float fUnitHeightTimes;
        public string strMesh;
        public List<string> listCommonRes;
        public bool bIsInver;

        public DyBg_Object()
        {
            // Only listCommonRes is created. The string fields stay null until they are assigned.
            listCommonRes = new List<string>();
        }
    }

    public class DyBg_CommonRes
    {
        public string strObjName;
    }

    public class DyBgLoopObject : DyBg_Object
    {
        public float fMaxMoveDis;
        public bool bIsLoop;

        public DyBgLoopObject()
        {
            // Looping objects start with a height multiplier of 1. Non-looping objects keep the
            // float default of 0 unless it is set.
            fUnitHeightTimes = 1.0f;
        }
    }

    public class DyBgNotLoopObject : DyBg_Object
    {
    }

}
