/*
 * Three per-quality lookup lists for melting items: jade gained, QH stones gained and YB spent,
 * each read with the quality used directly as the list index.
 */
using System.Collections.Generic;
namespace GameData
{
    public class MaterialsGetByMeltData
    {
        public MaterialsGetByMeltData()
        {
            listJadeGetByQuality = new List<int>();
            listQHStoneGetByQuality = new List<int>();
            listYBConsumeByQuality = new List<int>();
        }

        public List<int> listJadeGetByQuality;       //熔炼道具获得玉石数量
        public List<int> listQHStoneGetByQuality;    //熔炼道具获得祈魂石数量
        public List<int> listYBConsumeByQuality;    //熔炼道具消耗元宝数

        /// <summary>
        /// No bounds check: a quality outside 0..Count-1 throws ArgumentOutOfRangeException, as do
        /// the two getters below.
        /// </summary>
        public int GetJadeGetByItemQuality(int nQuality)
        {
            return listJadeGetByQuality[nQuality];
        }

        public int GetQHStoneGetByItemQuality(int nQuality)
        {
            return listQHStoneGetByQuality[nQuality];
        }

        public int YBConsumeByItemQuality(int nQuality)
        {
            return listYBConsumeByQuality[nQuality];
        }
    }
}
