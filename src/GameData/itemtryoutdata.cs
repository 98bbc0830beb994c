/*
 * Builds item tryout data keyed by item id in the constructor, so the tryout table must already be
 * loaded when the object is created. Lookups go by item id or by origin id.
 */
using Tableload;
namespace GameData
{
    using System.Collections.Generic;
    public class ItemTryoutData : StaticData
    {
        public Dictionary<int, TryoutData> tryoutDatas;


        public ItemTryoutData()
        {
            this.tryoutDatas = new Dictionary<int, TryoutData>();
            this.ParseTryoutData();
        }

        public override void Clear()
        {
            base.Clear();
        }

        public void ParseTryoutData()
        {
            using Dictionary<int, StrucCTblItemTryout>.Enumerator it = tablemgr.Instance.g_oTblItemTryout.m_hTblItemTryout.GetEnumerator();
            while (it.MoveNext())
            {
                this.tryoutDatas.Add(it.Current.Key, new TryoutData(it.Current.Value));
            }
        }

        /// <summary>
        /// Returns null for an unknown item id.
        /// </summary>
        public TryoutData GetTryoutData(int itemID)
        {
            if (this.tryoutDatas.ContainsKey(itemID))
            {
                return this.tryoutDatas[itemID];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Linear scan over all entries. Returns the first entry with a matching originID in
        /// dictionary enumeration order, or null.
        /// </summary>
        public TryoutData GetTryoutDataByOriginID(int originID)
        {
            using Dictionary<int, TryoutData>.Enumerator iter = tryoutDatas.GetEnumerator();
            while (iter.MoveNext())
            {
                var element = iter.Current.Value;
                if (originID == element.originID)
                {
                    return element;
                }

            }

            return null;
        }







    }


}
