/*
 * Pairs a required item cost with the count currently held. hasCount stays 0 until SetHasCount is
 * called, so isEnough only reflects the real holding after that call.
 */
using Tableload;

namespace GameData
{
    public class ConsumeData
    {
        public bool isEnough
        {
            get
            {
                // A null item always gives false. For example, a required count of 5 with hasCount
                // 5 is enough.
                if (itemData != null)
                            {return hasCount >= itemData.count;}
                else {return false;}
            }
        }
        public long hasCount { get; private set; }
        public ItemData itemData { get; private set; }

        public ConsumeData(ItemData consumeData)
        {
            this.itemData = consumeData;
        }

        public void SetHasCount(long hasCount)
        {
            this.hasCount = hasCount;
        }
    }
}
