/*
 * Plain data holder for one aura: its effect ID, period, total duration, optional push force and
 * effect resource ID.
 */
namespace GameData
{
    public class AuraTemplate
    {
        public int nAuraID = 0;
        public int nAuraEffID = 0;
        public float fPeriod = 0;
        public float fTotalTime = 0;                //持续时间
        public AuraForce auraForce = null;
        public string strEffID = null;
    }
}
