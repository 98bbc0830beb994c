/*
 * Data classes for the different kinds of dynamic background. Each one derives from DynamicBgData,
 * whose type field tags the kind, and adds its own speeds, wait times and resource names. The
 * login background stores fireball paths as a list of lists.
 */
using System.Collections.Generic;

namespace GameData
{   
    public class DynamicBgData
    {
        /// <summary>
        /// The subclasses never set this field, so whoever creates one has to assign it to match
        /// the concrete class.
        /// </summary>
        public DynamicBgType type;
    }

    public class HUANGJIN_Elevator_Data : DynamicBgData
    {
        public float FallSpeed;
        public float StartWaitTime;
        public int FinalHeight;
        public string strFloor1;
        public string strFloor2;
        public string strFloorBase;
        public string strMoon;
        public string strMountain;
    }

    public class Login_Data : DynamicBgData
    {
        public string strFireball;
        public string strTransParent;
        /// <summary>
        /// Each inner list is one sequence of fireball paths. The outer list is created in the
        /// constructor and starts empty.
        /// </summary>
        public List<List<FireballPath>> m_listFireballData;

        public Login_Data()
        {
            m_listFireballData = new List<List<FireballPath>>();
        }
    }

    /// <summary>
    /// One fireball movement: a velocity, a start position, and a wait time before it starts.
    /// </summary>
    public class FireballPath
    {
        public LVector3 vecVel;
        public LVector3 vecStartPos;
        public float fWaitTime;
    }

    public class NewBie_Bg_Data : DynamicBgData
    {
        public float fSpeed;
        public float StartWaitTime;
        public string tiankong_01;
        public string tiankong_02;
        public string mesh;
    }

    public class DingJunShan_Zhandao_Data : DynamicBgData
    {
        public float fSpeed;
        public float StartWaitTime;
        public string zhandao_01;
        public string zhandao_02;
        public string mesh;
    }
}
