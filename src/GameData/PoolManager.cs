/*
 * Gives each element type, or key and value type pair, one shared static ObjectPool of lists or
 * dictionaries. A returned collection is cleared before it goes back on the stack, so Create hands
 * out an empty one.
 */
using System.Collections.Generic;

namespace GameData
{
    public static class ListPool<T>
    {
        private static ObjectPool<List<T>> _listPool = new ObjectPool<List<T>>(null, OnInactive);

        private static void OnInactive(List<T> list)
        {
            list.Clear();
        }

        public static List<T> Create()
        {
            return _listPool.Create();
        }

        public static void Destroy(ref List<T> list)
        {
            // The ref is passed through, so the pool nulls the caller's variable after release.
            if (list == null)
                return;

            _listPool.Destroy(ref list);
        }
    }

    public static class DicPool<K, V>
    {
        private static ObjectPool<Dictionary<K, V>> _dicPool = new ObjectPool<Dictionary<K, V>>(null, OnInactive);

        private static void OnInactive(Dictionary<K, V> dic)
        {
            dic.Clear();
        }

        public static Dictionary<K, V> Create()
        {
            return _dicPool.Create();
        }

        public static void Destroy(ref Dictionary<K, V> dic)
        {
            if (dic == null)
                return;

            _dicPool.Destroy(ref dic);
        }
    }
}
