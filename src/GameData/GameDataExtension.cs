/*
 * Copies the contents of one game-data value into another of the same shape in place, through a
 * family of Overwrite extension overloads, one for each list, dictionary, array, queue or record
 * type used. Each overload reads other and writes into obj, then returns obj; when obj is a value
 * type the record overloads change only their own copy, so the list, array and record overloads
 * that call them store the returned value back. Lists and the queue end up with other's length,
 * dictionaries with exactly other's keys, and fixed arrays are written only over their first
 * other.Length slots. Elements with their own Overwrite are filled into reused or newly created
 * instances, so nested objects and collections already in obj keep their identity, while other
 * element types are assigned as they are. Overloads chain into each other, for example the
 * SBuffAddContext list into the SBuffAddContext record and on into the eSrcPath list.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    public static class GameDataExtension
    {
        /// <summary>
        /// Makes obj hold the same ints as other in the same order while keeping the List instance,
        /// so anything else holding obj sees the new contents. Shared indexes are overwritten,
        /// extra source items are appended and obj's surplus tail is removed. Example: obj
        /// [1,2,3,4] with other [9,8] becomes [9,8]; obj [1] with other [9,8,7] becomes [9,8,7]; an
        /// empty other empties obj. other may be null only when obj is null too, since its Count is
        /// read.
        /// </summary>
        static public System.Collections.Generic.List<int> Overwrite( this System.Collections.Generic.List<int> obj, System.Collections.Generic.List<int> other )
        {
            // Reference equality: the same list, or two nulls, means there is nothing to copy, and
            // the early return keeps the loop from reading and writing one list at once.
            if (obj == other)
                return obj;
            // One pass over other's indexes; once it ends, obj.Count is at least other.Count and
            // obj's first other.Count items equal other's.
            for (int i = 0; i < other.Count; i++)
            {
                // Indexes below obj.Count already exist and are overwritten; from obj.Count on,
                // the indexer would throw ArgumentOutOfRangeException, so those items are appended
                // instead, and because appends happen in index order each one lands at index i.
                if (i < obj.Count)
                {
                    obj[i] = other[i];
                }
                else
                {
                    int add_value = other[i];
                    obj.Add( add_value);
                }
            }
            // Only true when obj started longer than other, since the first pass can raise
            // obj.Count no higher than other.Count.
            if (obj.Count > other.Count)
            {
                // Removes the tail one item at a time. RemoveAt shifts later items down and lowers
                // Count, so i is stepped back to stay on other.Count. With Count 5 and other.Count
                // 3: remove at 3 (Count 4), i back to 3, remove at 3 (Count 3), then 3 < 3 ends
                // the loop.
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            // The same instance comes back, so callers may assign the result or ignore it.
            return obj;
        }
        /// <summary>
        /// Makes obj hold exactly other's key/value pairs while keeping the Dictionary instance:
        /// keys in both take other's value, keys only in other are added and keys only in obj are
        /// dropped. Example: obj {1:10, 2:20, 3:30} with other {2:5, 4:7} becomes {2:5, 4:7}. other
        /// may be null only when obj is null too.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, long> Overwrite( this System.Collections.Generic.Dictionary<int, long> obj, System.Collections.Generic.Dictionary<int, long> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            // Every key seen in other is recorded here; the later pass treats any key of obj
            // missing from this list as stale. List.Contains is a linear search, so that pass
            // costs about obj.Count times other.Count comparisons.
            List<int> addKey = new List<int>();
            #endregion
            // Walks other and writes only into obj, which is why the obj == other case has to
            // return before this point.
            foreach (var i in other)
            {
                // Separate update and add branches; Add alone would throw ArgumentException for a
                // key obj already has.
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = other[i.Key];
                }
                else
                {
                    long add_value = other[i.Key];
                    obj.Add( i.Key, add_value);
                }
                // Recorded in both branches, so addKey ends up holding each key of other once,
                // dictionary keys being unique.
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            // Stale keys are collected first and removed in a separate loop, so obj is not changed
            // while this foreach is still enumerating it.
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            // In the example above removeKey is [1, 3], leaving keys 2 and 4.
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Length-matching copy like the int list, except each element goes through the
        /// SBuffAddContext overload, so the addPath list inside an element is copied into obj's own
        /// list instead of being shared. The result is stored back in the slot, which keeps the
        /// step right whether SBuffAddContext is a class or a struct.
        /// </summary>
        static public System.Collections.Generic.List<SBuffAddContext> Overwrite( this System.Collections.Generic.List<SBuffAddContext> obj, System.Collections.Generic.List<SBuffAddContext> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    // Neither obj[i] nor other[i] is tested for null here; the record overload
                    // reads both directly.
                    obj[i] = Overwrite( obj[i], other[i]);
                }
                else
                {
                    // A fresh element is made for each appended index and filled field by field,
                    // so obj does not end up holding other's element object itself when the type
                    // is a class.
                    SBuffAddContext add_value = new SBuffAddContext();
                    add_value = Overwrite( add_value, other[i]);
                    obj.Add( add_value);
                }
            }
            // Trims obj back to other.Count with the same step-back removal as the int list.
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy for int values, using the same update, add and prune passes as the
        /// long-valued dictionary. Example: other {5:1} applied to obj {5:9, 6:2} leaves {5:1},
        /// with key 6 pruned.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, int> Overwrite( this System.Collections.Generic.Dictionary<int, int> obj, System.Collections.Generic.Dictionary<int, int> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = other[i.Key];
                }
                else
                {
                    int add_value = other[i.Key];
                    obj.Add( i.Key, add_value);
                }
                // Key 5 of the example is recorded here, which is what spares it in the prune
                // pass.
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            // Only key 6 of the example lands in this list.
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Copies the x, y and z components and returns obj. When LVector3 is a value type, obj is
        /// a copy of the caller's value, so the change reaches the caller only through the returned
        /// value.
        /// </summary>
        static public LVector3 Overwrite( this LVector3 obj, LVector3 other )
        {
            obj.x = other.x;
            obj.y = other.y;
            obj.z = other.z;
            return obj;
        }
        /// <summary>
        /// Same three-component copy for LSVector; the LSVector list and array overloads store the
        /// returned value back into their slots rather than relying on obj changing in place.
        /// </summary>
        static public LSVector Overwrite( this LSVector obj, LSVector other )
        {
            obj.x = other.x;
            obj.y = other.y;
            obj.z = other.z;
            return obj;
        }
        /// <summary>
        /// Key-syncing copy whose values are filled deeply. A null value in other makes obj's entry
        /// null, an entry missing or null in obj gets a new AttrDict, and the value is then filled
        /// by AttrDict's own Overwrite. An AttrDict that obj already holds under a kept key is
        /// reused, so other references to that instance see the new contents.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, AttrDict> Overwrite( this System.Collections.Generic.Dictionary<int, AttrDict> obj, System.Collections.Generic.Dictionary<int, AttrDict> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    // A null source value is copied as null instead of being skipped, so the key
                    // stays in obj with a null value.
                    if (other[i.Key] == null)
                    {
                        obj[i.Key] = null;
                    }
                    else
                    {
                        // Creates an AttrDict only when the slot is empty; an existing one is
                        // filled in place rather than replaced.
                        if (obj[i.Key] == null)obj[i.Key] = new AttrDict();
                        obj[i.Key].Overwrite( other[i.Key]);
                    }
                }
                else
                {
                    // Stays null when other's value is null, so the key is still added, with a
                    // null value.
                    AttrDict add_value = null;
                    if (other[i.Key] != null)
                    {
                        add_value = new AttrDict();
                        add_value.Overwrite( other[i.Key]);
                    }
                    obj.Add( i.Key, add_value);
                }
                // Recorded for null and non-null values alike, so a key whose value is null in
                // other is kept, not pruned.
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy that assigns values straight across with no nested Overwrite. If
        /// XplCommon.AttackPhysEffect is a reference type, obj and other hold the same value
        /// objects afterwards, so a change made through either dictionary shows in both.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, XplCommon.AttackPhysEffect> Overwrite( this System.Collections.Generic.Dictionary<int, XplCommon.AttackPhysEffect> obj, System.Collections.Generic.Dictionary<int, XplCommon.AttackPhysEffect> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = other[i.Key];
                }
                else
                {
                    // Same direct assignment for a key new to obj.
                    XplCommon.AttackPhysEffect add_value = other[i.Key];
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Copies other's bytes over the start of obj in place. Arrays cannot grow, so obj must be
        /// at least other.Length long, or the write past its end throws IndexOutOfRangeException
        /// after the earlier bytes are already written. Later slots keep their bytes: obj [1,2,3,4]
        /// with other [9,9] becomes [9,9,3,4].
        /// </summary>
        static public byte[] Overwrite( this byte[] obj, byte[] other )
        {
            // Arrays do not overload ==, so this is a reference test; two separate arrays with
            // equal contents still go through the loop.
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Length; i++)
            {
                obj[i] = other[i];
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy with long keys and int values; addKey and removeKey are long lists to
        /// match the key type. Example: obj {7:1} with other {8:2} becomes {8:2}, key 7 being
        /// collected in removeKey and dropped.
        /// </summary>
        static public System.Collections.Generic.Dictionary<long, int> Overwrite( this System.Collections.Generic.Dictionary<long, int> obj, System.Collections.Generic.Dictionary<long, int> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<long> addKey = new List<long>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = other[i.Key];
                }
                else
                {
                    int add_value = other[i.Key];
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<long> removeKey = new List<long>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Prefix copy into a fixed uint array, under the same length rule as the byte array: other
        /// [7] onto obj [1,2] gives [7,2].
        /// </summary>
        static public uint[] Overwrite( this uint[] obj, uint[] other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Length; i++)
            {
                obj[i] = other[i];
            }
            return obj;
        }
        /// <summary>
        /// Copies a list whose elements may be of types derived from BornParam. An empty target
        /// slot is filled with Activator.CreateInstance on the source element's runtime type, so a
        /// subclass in other gives the same subclass in obj, and that type needs a public
        /// parameterless constructor. An element obj already holds is reused even when its runtime
        /// type differs from other[i]'s, and its own Overwrite then fills it.
        /// </summary>
        static public System.Collections.Generic.List<BornParam> Overwrite( this System.Collections.Generic.List<BornParam> obj, System.Collections.Generic.List<BornParam> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    // A null in other clears the target slot rather than leaving the old element
                    // there.
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        // The created object has the source element's own type, which came from a
                        // BornParam element, so the as cast yields that object.
                        if (obj[i] == null)obj[i] = Activator.CreateInstance(other[i].GetType()) as BornParam;
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    // Appended slots call Overwrite on a new instance, and a null source element
                    // past the target's length is appended as null.
                    BornParam add_value = null;
                    if (other[i] != null)
                    {
                        add_value = Activator.CreateInstance(other[i].GetType()) as BornParam;
                        add_value.Overwrite( other[i]);
                    }
                    obj.Add( add_value);
                }
            }
            // Trims any of obj's elements past other.Count, dropping them from the list.
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Length-matching copy that assigns GroupBehaviorType values directly with no Overwrite
        /// call; for a value type this copies, for a reference type the element objects would be
        /// shared by the two lists.
        /// </summary>
        static public System.Collections.Generic.List<GroupBehaviorType> Overwrite( this System.Collections.Generic.List<GroupBehaviorType> obj, System.Collections.Generic.List<GroupBehaviorType> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    obj[i] = other[i];
                }
                else
                {
                    GroupBehaviorType add_value = other[i];
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Slot-by-slot deep copy into a fixed array: a null source slot makes the target null, an
        /// empty target slot gets a new RankingMatchHero, and every non-null slot is filled by the
        /// element's own Overwrite. obj must cover other.Length; slots beyond it are left alone,
        /// not cleared.
        /// </summary>
        static public RankingMatchHero[] Overwrite( this RankingMatchHero[] obj, RankingMatchHero[] other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Length; i++)
            {
                if (other[i] == null)
                {
                    obj[i] = null;
                }
                else
                {
                    // Existing elements are reused, so a RankingMatchHero referenced elsewhere is
                    // updated in place.
                    if (obj[i] == null)obj[i] = new RankingMatchHero();
                    obj[i].Overwrite( other[i]);
                }
            }
            return obj;
        }
        /// <summary>
        /// Same array pattern as the RankingMatchHero array. A slot past other.Length keeps its
        /// score object, so obj [a,b,c] with other [x] ends as a filled from x, followed by the
        /// untouched b and c.
        /// </summary>
        static public RankingMatchHeroScore[] Overwrite( this RankingMatchHeroScore[] obj, RankingMatchHeroScore[] other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Length; i++)
            {
                if (other[i] == null)
                {
                    obj[i] = null;
                }
                else
                {
                    if (obj[i] == null)obj[i] = new RankingMatchHeroScore();
                    obj[i].Overwrite( other[i]);
                }
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy keyed by AttrID with int values. Keys are matched through the
        /// dictionary's comparer in the update pass, and through the list's default equality for
        /// AttrID in the prune pass.
        /// </summary>
        static public System.Collections.Generic.Dictionary<AttrID, int> Overwrite( this System.Collections.Generic.Dictionary<AttrID, int> obj, System.Collections.Generic.Dictionary<AttrID, int> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<AttrID> addKey = new List<AttrID>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = other[i.Key];
                }
                else
                {
                    int add_value = other[i.Key];
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<AttrID> removeKey = new List<AttrID>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Length-matching copy of LSVector values: each slot goes through the LSVector overload
        /// and the returned value is stored back, and appended slots start from new LSVector()
        /// before being filled.
        /// </summary>
        static public System.Collections.Generic.List<LSVector> Overwrite( this System.Collections.Generic.List<LSVector> obj, System.Collections.Generic.List<LSVector> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    obj[i] = Overwrite( obj[i], other[i]);
                }
                else
                {
                    LSVector add_value = new LSVector();
                    add_value = Overwrite( add_value, other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Fixed-array deep copy for QhCondition, with the same null, create-when-empty and length
        /// rules as the RankingMatchHero array.
        /// </summary>
        static public QhCondition[] Overwrite( this QhCondition[] obj, QhCondition[] other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Length; i++)
            {
                if (other[i] == null)
                {
                    obj[i] = null;
                }
                else
                {
                    if (obj[i] == null)obj[i] = new QhCondition();
                    obj[i].Overwrite( other[i]);
                }
            }
            return obj;
        }
        /// <summary>
        /// Items are created with their runtime type, which needs a public parameterless
        /// constructor. A null source element in the appended range is appended as null.
        /// </summary>
        static public System.Collections.Generic.List<ItemData> Overwrite( this System.Collections.Generic.List<ItemData> obj, System.Collections.Generic.List<ItemData> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        // An existing element is kept even when its runtime type differs from
                        // other[i]'s; only an empty slot takes other[i]'s type.
                        if (obj[i] == null)obj[i] = Activator.CreateInstance(other[i].GetType()) as ItemData;
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    ItemData add_value = other[i] == null ? null : Activator.CreateInstance(other[i].GetType()) as ItemData;
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            // Trims obj past other.Count, so obj's item count ends equal to other's.
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Length-matching deep copy of QhCondition elements; unlike the QhCondition array form it
        /// grows and shrinks obj. Elements are created with new QhCondition(), not from the source
        /// element's runtime type.
        /// </summary>
        static public System.Collections.Generic.List<QhCondition> Overwrite( this System.Collections.Generic.List<QhCondition> obj, System.Collections.Generic.List<QhCondition> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new QhCondition();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    // A null source element is appended as null and nothing is created for it.
                    QhCondition add_value = other[i] == null ? null : new QhCondition();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy for double values, with the same three passes as the other
        /// dictionaries. Example: obj {1:0.5} with other {1:2.0, 2:3.5} gives {1:2.0, 2:3.5}, and
        /// nothing is pruned.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, double> Overwrite( this System.Collections.Generic.Dictionary<int, double> obj, System.Collections.Generic.Dictionary<int, double> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = other[i.Key];
                }
                else
                {
                    double add_value = other[i.Key];
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Length-matching deep copy of CopyItemSource elements: null copies as null, empty slots
        /// get new instances, existing elements are reused and updated by their own Overwrite, and
        /// obj's extra tail is removed.
        /// </summary>
        static public System.Collections.Generic.List<CopyItemSource> Overwrite( this System.Collections.Generic.List<CopyItemSource> obj, System.Collections.Generic.List<CopyItemSource> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new CopyItemSource();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    // Created only for a non-null source; a null source element is appended as
                    // null so indexes still line up with other.
                    CopyItemSource add_value = other[i] == null ? null : new CopyItemSource();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Same deep list copy for ItemSourceDefine. Example: obj [a, null] with other [x, y, z]
        /// reuses a for x, creates new elements for y and z, and ends with three elements.
        /// </summary>
        static public System.Collections.Generic.List<ItemSourceDefine> Overwrite( this System.Collections.Generic.List<ItemSourceDefine> obj, System.Collections.Generic.List<ItemSourceDefine> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new ItemSourceDefine();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    ItemSourceDefine add_value = other[i] == null ? null : new ItemSourceDefine();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Same deep list copy for ItemDecompose; obj [a, b, c] with other [null] ends as [null], a
        /// being replaced by null and b and c trimmed.
        /// </summary>
        static public System.Collections.Generic.List<ItemDecompose> Overwrite( this System.Collections.Generic.List<ItemDecompose> obj, System.Collections.Generic.List<ItemDecompose> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new ItemDecompose();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    ItemDecompose add_value = other[i] == null ? null : new ItemDecompose();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Fixed-array deep copy of elements that may be derived from BornParamEventBase. Empty
        /// slots are filled with an instance of the source element's runtime type, which needs a
        /// public parameterless constructor; occupied slots keep their object whatever its type.
        /// obj must cover other.Length.
        /// </summary>
        static public BornParamEventBase[] Overwrite( this BornParamEventBase[] obj, BornParamEventBase[] other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Length; i++)
            {
                if (other[i] == null)
                {
                    obj[i] = null;
                }
                else
                {
                    if (obj[i] == null)obj[i] = Activator.CreateInstance(other[i].GetType()) as BornParamEventBase;
                    obj[i].Overwrite( other[i]);
                }
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing deep copy for SectionAttrValue values. Null values copy as null, missing or
        /// null values in obj get a new SectionAttrValue, and existing instances are filled in
        /// place through their own Overwrite.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, SectionAttrValue> Overwrite( this System.Collections.Generic.Dictionary<int, SectionAttrValue> obj, System.Collections.Generic.Dictionary<int, SectionAttrValue> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    if (other[i.Key] == null)
                    {
                        obj[i.Key] = null;
                    }
                    else
                    {
                        if (obj[i.Key] == null)obj[i.Key] = new SectionAttrValue();
                        obj[i.Key].Overwrite( other[i.Key]);
                    }
                }
                else
                {
                    // The new instance exists only for a non-null source; otherwise the key is
                    // added with a null value.
                    SectionAttrValue add_value = other[i.Key] == null ? null : new SectionAttrValue();
                    if (add_value != null) add_value.Overwrite( other[i.Key]);
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy for string values. Strings are immutable, so assigning the reference
        /// gives the same result as copying the text.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, string> Overwrite( this System.Collections.Generic.Dictionary<int, string> obj, System.Collections.Generic.Dictionary<int, string> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = other[i.Key];
                }
                else
                {
                    string add_value = other[i.Key];
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Length-matching copy of AttrID values by direct assignment, with the same append and
        /// tail-trim steps as the int list.
        /// </summary>
        static public System.Collections.Generic.List<AttrID> Overwrite( this System.Collections.Generic.List<AttrID> obj, System.Collections.Generic.List<AttrID> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    obj[i] = other[i];
                }
                else
                {
                    AttrID add_value = other[i];
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy of Tableload.StrucCTblGateItemLevel values by direct assignment; if
        /// that type is a reference type, both dictionaries share the value objects afterwards.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, Tableload.StrucCTblGateItemLevel> Overwrite( this System.Collections.Generic.Dictionary<int, Tableload.StrucCTblGateItemLevel> obj, System.Collections.Generic.Dictionary<int, Tableload.StrucCTblGateItemLevel> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = other[i.Key];
                }
                else
                {
                    Tableload.StrucCTblGateItemLevel add_value = other[i.Key];
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Copies attrID, value and ratio and returns obj; a caller holding a copy of a value-type
        /// obj must store the result.
        /// </summary>
        static public AttrStruct Overwrite( this AttrStruct obj, AttrStruct other )
        {
            obj.attrID = other.attrID;
            obj.value = other.value;
            obj.ratio = other.ratio;
            return obj;
        }
        /// <summary>
        /// Copies an SBuffAddContext field by field. Scalar fields are assigned, while addPath is
        /// synced into obj's own list: null in other makes obj's null, a missing list in obj is
        /// created empty first, and the eSrcPath list overload then matches its contents and
        /// length.
        /// </summary>
        static public SBuffAddContext Overwrite( this SBuffAddContext obj, SBuffAddContext other )
        {
            obj.bIsAddSelf = other.bIsAddSelf;
            obj.nBuffUID = other.nBuffUID;
            obj.nBuffID = other.nBuffID;
            obj.eTypeUse = other.eTypeUse;
            obj.nStartFrame = other.nStartFrame;
            if (other.addPath == null)
            {
                obj.addPath = null;
            }
            else
            {
                if (obj.addPath == null)obj.addPath = new System.Collections.Generic.List<eSrcPath>();
                // The return value is not needed because obj.addPath is changed in place and keeps
                // its list instance.
                Overwrite( obj.addPath, other.addPath);
            }
            obj.triggerNetID = other.triggerNetID;
            obj.nBufferDamage = other.nBufferDamage;
            obj.nOrgAllDamage = other.nOrgAllDamage;
            obj.defaultOverlayCount = other.defaultOverlayCount;
            obj.nFinalDamage = other.nFinalDamage;
            return obj;
        }
        /// <summary>
        /// Length-matching copy of eSrcPath values by direct assignment; the SBuffAddContext
        /// overload uses it for addPath.
        /// </summary>
        static public System.Collections.Generic.List<eSrcPath> Overwrite( this System.Collections.Generic.List<eSrcPath> obj, System.Collections.Generic.List<eSrcPath> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    obj[i] = other[i];
                }
                else
                {
                    eSrcPath add_value = other[i];
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy with long keys and long values. Example: an empty obj with other {3:4}
        /// becomes {3:4}; an empty other leaves obj empty.
        /// </summary>
        static public System.Collections.Generic.Dictionary<long, long> Overwrite( this System.Collections.Generic.Dictionary<long, long> obj, System.Collections.Generic.Dictionary<long, long> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<long> addKey = new List<long>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = other[i.Key];
                }
                else
                {
                    long add_value = other[i.Key];
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<long> removeKey = new List<long>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy of string-keyed Type references; Type objects are assigned as they are,
        /// so both dictionaries refer to the same Type objects.
        /// </summary>
        static public System.Collections.Generic.Dictionary<string, System.Type> Overwrite( this System.Collections.Generic.Dictionary<string, System.Type> obj, System.Collections.Generic.Dictionary<string, System.Type> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<string> addKey = new List<string>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = other[i.Key];
                }
                else
                {
                    System.Type add_value = other[i.Key];
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<string> removeKey = new List<string>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Length-matching copy of uint values. Example: obj [4,5,6] with an empty other ends
        /// empty, the tail loop removing all three from index 0.
        /// </summary>
        static public System.Collections.Generic.List<uint> Overwrite( this System.Collections.Generic.List<uint> obj, System.Collections.Generic.List<uint> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    obj[i] = other[i];
                }
                else
                {
                    uint add_value = other[i];
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of BehaviorActionData elements: null copies as null, empty slots get new
        /// instances, existing ones are reused and filled by their own Overwrite, and obj is cut to
        /// other's length.
        /// </summary>
        static public System.Collections.Generic.List<BehaviorActionData> Overwrite( this System.Collections.Generic.List<BehaviorActionData> obj, System.Collections.Generic.List<BehaviorActionData> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new BehaviorActionData();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    BehaviorActionData add_value = other[i] == null ? null : new BehaviorActionData();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Same deep list copy for BehaviorComboData elements, with new instances made only for
        /// empty or appended slots.
        /// </summary>
        static public System.Collections.Generic.List<BehaviorComboData> Overwrite( this System.Collections.Generic.List<BehaviorComboData> obj, System.Collections.Generic.List<BehaviorComboData> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new BehaviorComboData();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    BehaviorComboData add_value = other[i] == null ? null : new BehaviorComboData();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Same deep list copy for SpecialBehaviorData. A reused element keeps its identity, so
        /// code already holding obj[0] sees other[0]'s values after the call.
        /// </summary>
        static public System.Collections.Generic.List<SpecialBehaviorData> Overwrite( this System.Collections.Generic.List<SpecialBehaviorData> obj, System.Collections.Generic.List<SpecialBehaviorData> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new SpecialBehaviorData();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    SpecialBehaviorData add_value = other[i] == null ? null : new SpecialBehaviorData();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Length-matching copy of long values by direct assignment. Example: obj [1,2] with other
        /// [3,4,5] becomes [3,4,5].
        /// </summary>
        static public System.Collections.Generic.List<long> Overwrite( this System.Collections.Generic.List<long> obj, System.Collections.Generic.List<long> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    obj[i] = other[i];
                }
                else
                {
                    long add_value = other[i];
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Length-matching copy of MissileParamData elements by direct assignment with no nested
        /// Overwrite; a reference-type element would be shared by both lists afterwards.
        /// </summary>
        static public System.Collections.Generic.List<XplMissileLaunch.StructMissileLaunch.MissileParamData> Overwrite( this System.Collections.Generic.List<XplMissileLaunch.StructMissileLaunch.MissileParamData> obj, System.Collections.Generic.List<XplMissileLaunch.StructMissileLaunch.MissileParamData> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    obj[i] = other[i];
                }
                else
                {
                    XplMissileLaunch.StructMissileLaunch.MissileParamData add_value = other[i];
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of EntityTriggerData elements, with null slots copied as null and new
        /// elements made only for empty target slots.
        /// </summary>
        static public System.Collections.Generic.List<EntityTriggerData> Overwrite( this System.Collections.Generic.List<EntityTriggerData> obj, System.Collections.Generic.List<EntityTriggerData> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new EntityTriggerData();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    EntityTriggerData add_value = other[i] == null ? null : new EntityTriggerData();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of SkillFinishTriggerData elements; appended slots are created with new
        /// SkillFinishTriggerData() and filled through their own Overwrite.
        /// </summary>
        static public System.Collections.Generic.List<SkillFinishTriggerData> Overwrite( this System.Collections.Generic.List<SkillFinishTriggerData> obj, System.Collections.Generic.List<SkillFinishTriggerData> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new SkillFinishTriggerData();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    SkillFinishTriggerData add_value = other[i] == null ? null : new SkillFinishTriggerData();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Length-matching copy of bool values. Example: obj [true] with other [false,false]
        /// becomes [false,false].
        /// </summary>
        static public System.Collections.Generic.List<bool> Overwrite( this System.Collections.Generic.List<bool> obj, System.Collections.Generic.List<bool> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    obj[i] = other[i];
                }
                else
                {
                    bool add_value = other[i];
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Length-matching copy through the SSBuddyAndKindID overload, which copies buddyID and
        /// kindID; the returned value is stored in each slot, so value-type elements are updated
        /// too.
        /// </summary>
        static public System.Collections.Generic.List<SSBuddyAndKindID> Overwrite( this System.Collections.Generic.List<SSBuddyAndKindID> obj, System.Collections.Generic.List<SSBuddyAndKindID> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    obj[i] = Overwrite( obj[i], other[i]);
                }
                else
                {
                    SSBuddyAndKindID add_value = new SSBuddyAndKindID();
                    add_value = Overwrite( add_value, other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing deep copy of SkillAbilityActionParam values; existing non-null values are
        /// reused and filled through their own Overwrite, and null values copy as null.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, SkillAbilityActionParam> Overwrite( this System.Collections.Generic.Dictionary<int, SkillAbilityActionParam> obj, System.Collections.Generic.Dictionary<int, SkillAbilityActionParam> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    if (other[i.Key] == null)
                    {
                        obj[i.Key] = null;
                    }
                    else
                    {
                        if (obj[i.Key] == null)obj[i.Key] = new SkillAbilityActionParam();
                        obj[i.Key].Overwrite( other[i.Key]);
                    }
                }
                else
                {
                    SkillAbilityActionParam add_value = other[i.Key] == null ? null : new SkillAbilityActionParam();
                    if (add_value != null) add_value.Overwrite( other[i.Key]);
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Length-matching copy of strings by reference assignment; strings are immutable, so
        /// sharing them is the same as copying. The Dictionary&lt;int, List&lt;string&gt;&gt;
        /// overload uses it for each inner list.
        /// </summary>
        static public System.Collections.Generic.List<string> Overwrite( this System.Collections.Generic.List<string> obj, System.Collections.Generic.List<string> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    obj[i] = other[i];
                }
                else
                {
                    string add_value = other[i];
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Prefix copy into a fixed int array, with the same length rule as the byte array: obj
        /// [0,0,0] with other [1,2] gives [1,2,0].
        /// </summary>
        static public int[] Overwrite( this int[] obj, int[] other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Length; i++)
            {
                obj[i] = other[i];
            }
            return obj;
        }
        /// <summary>
        /// Fixed array of lists: each non-null source list is synced into the list in obj's slot by
        /// the BuffTrigger list overload, creating an empty list first when the slot is null. The
        /// array keeps its length and obj must cover other.Length, while each inner list ends with
        /// its source's length.
        /// </summary>
        static public System.Collections.Generic.List<BuffTrigger>[] Overwrite( this System.Collections.Generic.List<BuffTrigger>[] obj, System.Collections.Generic.List<BuffTrigger>[] other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Length; i++)
            {
                if (other[i] == null)
                {
                    obj[i] = null;
                }
                else
                {
                    if (obj[i] == null)obj[i] = new System.Collections.Generic.List<BuffTrigger>();
                    // The return value is dropped because the inner list is changed in place.
                    Overwrite( obj[i], other[i]);
                }
            }
            return obj;
        }
        /// <summary>
        /// KeyValuePair is an immutable struct, so each slot is replaced with a new pair built from
        /// other's key and value, which equals assigning other[i]. Example: obj [(1,2)] with other
        /// [(3,4),(5,6)] becomes [(3,4),(5,6)].
        /// </summary>
        static public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>> Overwrite( this System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>> obj, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    int key = other[i].Key;
                    int value = other[i].Value;
                    obj[i] = new System.Collections.Generic.KeyValuePair<int, int>(key, value );
                }
                else
                {
                    int key = other[i].Key;
                    int value = other[i].Value;
                    System.Collections.Generic.KeyValuePair<int, int> add_value = new System.Collections.Generic.KeyValuePair<int, int>(key, value );
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Copies the r, g, b and a channels and returns obj, which a caller must store when obj is
        /// a value-type copy.
        /// </summary>
        static public LColor Overwrite( this LColor obj, LColor other )
        {
            obj.r = other.r;
            obj.g = other.g;
            obj.b = other.b;
            obj.a = other.a;
            return obj;
        }
        /// <summary>
        /// Key-syncing copy of string-keyed int values. Example: obj {"a":1, "b":2} with other
        /// {"b":3} becomes {"b":3}.
        /// </summary>
        static public System.Collections.Generic.Dictionary<string, int> Overwrite( this System.Collections.Generic.Dictionary<string, int> obj, System.Collections.Generic.Dictionary<string, int> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<string> addKey = new List<string>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = other[i.Key];
                }
                else
                {
                    int add_value = other[i.Key];
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<string> removeKey = new List<string>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing deep copy of string-keyed LSBox values: null copies as null, missing or null
        /// entries get a new LSBox, and existing boxes are filled in place through their own
        /// Overwrite.
        /// </summary>
        static public System.Collections.Generic.Dictionary<string, LSBox> Overwrite( this System.Collections.Generic.Dictionary<string, LSBox> obj, System.Collections.Generic.Dictionary<string, LSBox> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<string> addKey = new List<string>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    if (other[i.Key] == null)
                    {
                        obj[i.Key] = null;
                    }
                    else
                    {
                        if (obj[i.Key] == null)obj[i.Key] = new LSBox();
                        obj[i.Key].Overwrite( other[i.Key]);
                    }
                }
                else
                {
                    LSBox add_value = other[i.Key] == null ? null : new LSBox();
                    if (add_value != null) add_value.Overwrite( other[i.Key]);
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<string> removeKey = new List<string>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Copies x and y and returns obj for the caller to store.
        /// </summary>
        static public LSVector2 Overwrite( this LSVector2 obj, LSVector2 other )
        {
            obj.x = other.x;
            obj.y = other.y;
            return obj;
        }
        /// <summary>
        /// Length-matching copy through the LSTalenSeed overload, which copies four ID fields;
        /// appended slots start from new LSTalenSeed().
        /// </summary>
        static public System.Collections.Generic.List<LSTalenSeed> Overwrite( this System.Collections.Generic.List<LSTalenSeed> obj, System.Collections.Generic.List<LSTalenSeed> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    obj[i] = Overwrite( obj[i], other[i]);
                }
                else
                {
                    LSTalenSeed add_value = new LSTalenSeed();
                    add_value = Overwrite( add_value, other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Prefix copy into a fixed bool array; obj must cover other.Length and later slots keep
        /// their values.
        /// </summary>
        static public bool[] Overwrite( this bool[] obj, bool[] other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Length; i++)
            {
                obj[i] = other[i];
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of EntranceParam elements with the same null, reuse and trim rules as the
        /// other element lists.
        /// </summary>
        static public System.Collections.Generic.List<EntranceParam> Overwrite( this System.Collections.Generic.List<EntranceParam> obj, System.Collections.Generic.List<EntranceParam> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new EntranceParam();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    EntranceParam add_value = other[i] == null ? null : new EntranceParam();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy of string values keyed by string; the values are immutable strings, so
        /// assignment suffices.
        /// </summary>
        static public System.Collections.Generic.Dictionary<string, string> Overwrite( this System.Collections.Generic.Dictionary<string, string> obj, System.Collections.Generic.Dictionary<string, string> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<string> addKey = new List<string>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = other[i.Key];
                }
                else
                {
                    string add_value = other[i.Key];
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<string> removeKey = new List<string>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Length-matching copy through the LSSkillSeed overload, which copies id, level and cd;
        /// each returned value is stored back into its slot.
        /// </summary>
        static public System.Collections.Generic.List<LSSkillSeed> Overwrite( this System.Collections.Generic.List<LSSkillSeed> obj, System.Collections.Generic.List<LSSkillSeed> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    obj[i] = Overwrite( obj[i], other[i]);
                }
                else
                {
                    LSSkillSeed add_value = new LSSkillSeed();
                    add_value = Overwrite( add_value, other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Length-matching copy through the DouIntUnit overload, which copies nValue1 and nValue2.
        /// Example: an empty obj with other [(1,2)] appends one new DouIntUnit holding 1 and 2.
        /// </summary>
        static public System.Collections.Generic.List<DouIntUnit> Overwrite( this System.Collections.Generic.List<DouIntUnit> obj, System.Collections.Generic.List<DouIntUnit> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    obj[i] = Overwrite( obj[i], other[i]);
                }
                else
                {
                    DouIntUnit add_value = new DouIntUnit();
                    add_value = Overwrite( add_value, other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing deep copy of JumpToSkillDefine values; null values copy as null and existing
        /// instances are filled in place.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, JumpToSkillDefine> Overwrite( this System.Collections.Generic.Dictionary<int, JumpToSkillDefine> obj, System.Collections.Generic.Dictionary<int, JumpToSkillDefine> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    if (other[i.Key] == null)
                    {
                        obj[i.Key] = null;
                    }
                    else
                    {
                        if (obj[i.Key] == null)obj[i.Key] = new JumpToSkillDefine();
                        obj[i.Key].Overwrite( other[i.Key]);
                    }
                }
                else
                {
                    JumpToSkillDefine add_value = other[i.Key] == null ? null : new JumpToSkillDefine();
                    if (add_value != null) add_value.Overwrite( other[i.Key]);
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Copies EventType, SkillsID, Percent and Times directly and passes MoveInfo through the
        /// matching Overwrite overload, storing the returned value back into the field. SkillsID is
        /// assigned, not deep-copied, so if it is a reference type both events share it.
        /// </summary>
        static public LSAIActionEvent Overwrite( this LSAIActionEvent obj, LSAIActionEvent other )
        {
            obj.EventType = other.EventType;
            obj.SkillsID = other.SkillsID;
            obj.Percent = other.Percent;
            obj.Times = other.Times;
            obj.MoveInfo = Overwrite( obj.MoveInfo, other.MoveInfo);
            return obj;
        }
        /// <summary>
        /// Length-matching copy through the LSAIActionEvent overload; a new LSAIActionEvent is
        /// built for each appended slot and filled before being added.
        /// </summary>
        static public System.Collections.Generic.List<LSAIActionEvent> Overwrite( this System.Collections.Generic.List<LSAIActionEvent> obj, System.Collections.Generic.List<LSAIActionEvent> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    // Storing the result back covers a value-type element, whose changes live only
                    // in the returned copy.
                    obj[i] = Overwrite( obj[i], other[i]);
                }
                else
                {
                    LSAIActionEvent add_value = new LSAIActionEvent();
                    add_value = Overwrite( add_value, other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing deep copy of string-keyed BTBehaviorData values, with null carried over as
        /// null and existing instances reused.
        /// </summary>
        static public System.Collections.Generic.Dictionary<string, BTBehaviorData> Overwrite( this System.Collections.Generic.Dictionary<string, BTBehaviorData> obj, System.Collections.Generic.Dictionary<string, BTBehaviorData> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<string> addKey = new List<string>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    if (other[i.Key] == null)
                    {
                        obj[i.Key] = null;
                    }
                    else
                    {
                        if (obj[i.Key] == null)obj[i.Key] = new BTBehaviorData();
                        obj[i.Key].Overwrite( other[i.Key]);
                    }
                }
                else
                {
                    BTBehaviorData add_value = other[i.Key] == null ? null : new BTBehaviorData();
                    if (add_value != null) add_value.Overwrite( other[i.Key]);
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<string> removeKey = new List<string>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Makes obj contain other's items in other's order while keeping the same Queue instance.
        /// All of obj's items are dequeued into objList, then each item of other is enqueued in
        /// turn; old items beyond other's count are never enqueued again, so they drop out.
        /// Example: obj [1,2,3] with other [7,8] gives [7,8]; obj [1] with other [4,5,6] gives
        /// [4,5,6].
        /// </summary>
        static public System.Collections.Generic.Queue<int> Overwrite( this System.Collections.Generic.Queue<int> obj, System.Collections.Generic.Queue<int> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion

            #region 保存原有值到list
            List<int> objList = new List<int>();
            // count is read once before the loop because every Dequeue lowers obj.Count.
            int count = obj.Count;
            for (int i = 0; i < count; i++)
            {
                objList.Add( obj.Dequeue());
            }

            #endregion
            int j = 0;
            // Enumerates other, not obj, so enqueueing into obj here does not disturb this
            // foreach; obj is empty at this point.
            foreach (var i in other)
            {
                if (j < objList.Count)
                {
                    // objList's slot is overwritten first, so the value enqueued is other's item
                    // and the old value is not put back.
                    objList[j] = i;
                    obj.Enqueue( objList[j]);
                }
                else
                {
                    int add_value = i;
                    obj.Enqueue( add_value);
                }
                j++ ;
            }

            return obj;
        }
        /// <summary>
        /// Copies a mixed array slot by slot. A null or value-typed source slot is assigned
        /// directly, since a boxed value type is already a separate copy, and so is one whose type
        /// has no Overwrite method, such as a string. Any other reference slot is
        /// filled by calling that object's own public Overwrite method through reflection. obj must
        /// be at least as long as other, and slots past other.Length keep their old values.
        /// </summary>
        static public object[] Overwrite( this object[] obj, object[] other )
        {
            // Same early return as the other overloads; otherwise a null other fails when
            // other.Length is read.
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Length; i++)
            {
                // A null source slot clears the target slot, whatever object it held.
                if (other[i] == null)
                {
                    obj[i] = null;
                }
                else if (other[i].GetType().IsValueType || other[i].GetType().GetMethod("Overwrite") == null)
                {
                    // For example, a List<int> held in a slot is shared rather than copied:
                    // List<T> has no method named Overwrite, and GetMethod does not see the static
                    // extension overloads of this class.
                    obj[i] = other[i];
                }
                else
                {
                    // An existing non-null target object is kept even if its type differs from
                    // other[i]'s; only an empty slot gets a new instance of other[i]'s runtime
                    // type.
                    if (obj[i] == null)obj[i] = Activator.CreateInstance(other[i].GetType()) as object;
                    // The method is looked up on the target object's type. GetMethod(string)
                    // searches public methods only and throws AmbiguousMatchException when a type
                    // has several public Overwrite overloads, both here and in the earlier type
                    // test, so an element type used here needs exactly one.
                    var method = obj[i].GetType().GetMethod("Overwrite");
                    // Invoke passes other[i] as the single argument and any return value is
                    // ignored, so this relies on the method changing the target object itself.
                    method.Invoke(obj [i], new object[]{other[ i]} );
                }
            }
            return obj;
        }
        /// <summary>
        /// Length-matching copy of Bounce.ele elements by direct assignment, with no nested
        /// Overwrite.
        /// </summary>
        static public System.Collections.Generic.List<XplMissileLaunch.StructMissileLaunch.MissileParamData.Bounce.ele> Overwrite( this System.Collections.Generic.List<XplMissileLaunch.StructMissileLaunch.MissileParamData.Bounce.ele> obj, System.Collections.Generic.List<XplMissileLaunch.StructMissileLaunch.MissileParamData.Bounce.ele> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    obj[i] = other[i];
                }
                else
                {
                    XplMissileLaunch.StructMissileLaunch.MissileParamData.Bounce.ele add_value = other[i];
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy whose values are lists of int and ActingAttackBox pairs. Each non-null
        /// list is synced into obj's own list for that key by the pair-list overload, and a null
        /// list is copied as null. The ActingAttackBox values inside the pairs are carried over as
        /// they are, not copied.
        /// </summary>
        static public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, XplActTemplate.StructActTemplate.FrameData.ActingAttackBox>>> Overwrite( this System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, XplActTemplate.StructActTemplate.FrameData.ActingAttackBox>>> obj, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, XplActTemplate.StructActTemplate.FrameData.ActingAttackBox>>> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<string> addKey = new List<string>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    if (other[i.Key] == null)
                    {
                        obj[i.Key] = null;
                    }
                    else
                    {
                        if (obj[i.Key] == null)obj[i.Key] = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, XplActTemplate.StructActTemplate.FrameData.ActingAttackBox>>();
                        // Return value dropped because the list for the key is filled in place and
                        // stays the same instance.
                        Overwrite( obj[i.Key], other[i.Key]);
                    }
                }
                else
                {
                    System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, XplActTemplate.StructActTemplate.FrameData.ActingAttackBox>> add_value = other[i.Key] == null ? null : new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, XplActTemplate.StructActTemplate.FrameData.ActingAttackBox>>();
                    if (add_value != null) Overwrite( add_value, other[i.Key]);
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<string> removeKey = new List<string>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy of CatchTargetTransform values by direct assignment, with the same
        /// update, add and prune passes.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, XplActTemplate.StructActTemplate.FrameData.CatchTargetTransform> Overwrite( this System.Collections.Generic.Dictionary<int, XplActTemplate.StructActTemplate.FrameData.CatchTargetTransform> obj, System.Collections.Generic.Dictionary<int, XplActTemplate.StructActTemplate.FrameData.CatchTargetTransform> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = other[i.Key];
                }
                else
                {
                    XplActTemplate.StructActTemplate.FrameData.CatchTargetTransform add_value = other[i.Key];
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy of StructActTemplate values by direct assignment; no Overwrite is
        /// applied to the templates, so if they are reference types both dictionaries share them.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, XplActTemplate.StructActTemplate> Overwrite( this System.Collections.Generic.Dictionary<int, XplActTemplate.StructActTemplate> obj, System.Collections.Generic.Dictionary<int, XplActTemplate.StructActTemplate> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = other[i.Key];
                }
                else
                {
                    XplActTemplate.StructActTemplate add_value = other[i.Key];
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of BehaviorTimeSkillData elements: null slots copy as null, empty or
        /// appended slots get new instances, and obj is cut to other's length.
        /// </summary>
        static public System.Collections.Generic.List<BehaviorTimeSkillData> Overwrite( this System.Collections.Generic.List<BehaviorTimeSkillData> obj, System.Collections.Generic.List<BehaviorTimeSkillData> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new BehaviorTimeSkillData();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    BehaviorTimeSkillData add_value = other[i] == null ? null : new BehaviorTimeSkillData();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy whose values go through the SStateCondition overload, which copies type
        /// and value; the result is stored back under the key, so this works whether
        /// SStateCondition is a class or a struct. Values of other are passed on with no null test.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, SStateCondition> Overwrite( this System.Collections.Generic.Dictionary<int, SStateCondition> obj, System.Collections.Generic.Dictionary<int, SStateCondition> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = Overwrite( obj[i.Key], other[i.Key]);
                }
                else
                {
                    // A new SStateCondition is built and filled for a key obj lacks, so obj never
                    // stores other's value object itself.
                    SStateCondition add_value = new SStateCondition();
                    add_value = Overwrite( add_value, other[i.Key]);
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Two-level key sync: outer keys follow other, and each non-null inner dictionary is
        /// synced by the SStateTimeAction dictionary overload into obj's own inner dictionary.
        /// Example: obj {1:{10:a}, 2:{}} with other {1:{11:b}} ends as {1:{11:b}}, using the inner
        /// dictionary obj already had under key 1, with outer key 2 pruned.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, SStateTimeAction>> Overwrite( this System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, SStateTimeAction>> obj, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, SStateTimeAction>> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    if (other[i.Key] == null)
                    {
                        obj[i.Key] = null;
                    }
                    else
                    {
                        if (obj[i.Key] == null)obj[i.Key] = new System.Collections.Generic.Dictionary<int, SStateTimeAction>();
                        // The inner dictionary is filled in place, so its identity is kept and the
                        // return value is not needed.
                        Overwrite( obj[i.Key], other[i.Key]);
                    }
                }
                else
                {
                    System.Collections.Generic.Dictionary<int, SStateTimeAction> add_value = other[i.Key] == null ? null : new System.Collections.Generic.Dictionary<int, SStateTimeAction>();
                    if (add_value != null) Overwrite( add_value, other[i.Key]);
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing deep copy of BuddyDropUnit values; null values copy as null, missing or null
        /// entries get a new BuddyDropUnit, and existing instances are filled in place.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, BuddyDropUnit> Overwrite( this System.Collections.Generic.Dictionary<int, BuddyDropUnit> obj, System.Collections.Generic.Dictionary<int, BuddyDropUnit> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    if (other[i.Key] == null)
                    {
                        obj[i.Key] = null;
                    }
                    else
                    {
                        if (obj[i.Key] == null)obj[i.Key] = new BuddyDropUnit();
                        obj[i.Key].Overwrite( other[i.Key]);
                    }
                }
                else
                {
                    BuddyDropUnit add_value = other[i.Key] == null ? null : new BuddyDropUnit();
                    if (add_value != null) add_value.Overwrite( other[i.Key]);
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Element copies go through the LSVector overload with the result stored back into the
        /// array slot; obj must be at least other.Length long and later slots keep their values.
        /// </summary>
        static public LSVector[] Overwrite( this LSVector[] obj, LSVector[] other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Length; i++)
            {
                obj[i] = Overwrite( obj[i], other[i]);
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of stAccSwopPro elements, with the usual null, reuse, append and trim
        /// steps.
        /// </summary>
        static public System.Collections.Generic.List<stAccSwopPro> Overwrite( this System.Collections.Generic.List<stAccSwopPro> obj, System.Collections.Generic.List<stAccSwopPro> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new stAccSwopPro();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    stAccSwopPro add_value = other[i] == null ? null : new stAccSwopPro();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of BTBehaviorComboData elements. Example: obj [a] with other [x, null]
        /// fills a from x and appends null.
        /// </summary>
        static public System.Collections.Generic.List<BTBehaviorComboData> Overwrite( this System.Collections.Generic.List<BTBehaviorComboData> obj, System.Collections.Generic.List<BTBehaviorComboData> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new BTBehaviorComboData();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    BTBehaviorComboData add_value = other[i] == null ? null : new BTBehaviorComboData();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of ConditionEventData elements; new elements are plain
        /// ConditionEventData, created only for empty or appended slots.
        /// </summary>
        static public System.Collections.Generic.List<ConditionEventData> Overwrite( this System.Collections.Generic.List<ConditionEventData> obj, System.Collections.Generic.List<ConditionEventData> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new ConditionEventData();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    ConditionEventData add_value = other[i] == null ? null : new ConditionEventData();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of AITimelineSkillData elements, keeping existing element instances where
        /// both lists have a non-null entry.
        /// </summary>
        static public System.Collections.Generic.List<AITimelineSkillData> Overwrite( this System.Collections.Generic.List<AITimelineSkillData> obj, System.Collections.Generic.List<AITimelineSkillData> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new AITimelineSkillData();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    AITimelineSkillData add_value = other[i] == null ? null : new AITimelineSkillData();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of BerserkLevelData elements; obj [a, b] with other [x] keeps a filled
        /// from x and trims b.
        /// </summary>
        static public System.Collections.Generic.List<BerserkLevelData> Overwrite( this System.Collections.Generic.List<BerserkLevelData> obj, System.Collections.Generic.List<BerserkLevelData> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new BerserkLevelData();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    BerserkLevelData add_value = other[i] == null ? null : new BerserkLevelData();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of ArmorLevelData elements, with the same null, reuse and trim rules as
        /// BerserkLevelData.
        /// </summary>
        static public System.Collections.Generic.List<ArmorLevelData> Overwrite( this System.Collections.Generic.List<ArmorLevelData> obj, System.Collections.Generic.List<ArmorLevelData> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new ArmorLevelData();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    ArmorLevelData add_value = other[i] == null ? null : new ArmorLevelData();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of ItemDataClass elements; unlike the ItemData list, new elements are
        /// plain ItemDataClass instances, not built from the source element's runtime type.
        /// </summary>
        static public System.Collections.Generic.List<ItemDataClass> Overwrite( this System.Collections.Generic.List<ItemDataClass> obj, System.Collections.Generic.List<ItemDataClass> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new ItemDataClass();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    ItemDataClass add_value = other[i] == null ? null : new ItemDataClass();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing copy whose values are string lists: each non-null list is synced into obj's
        /// own list by the string list overload, and null copies as null. Example: obj
        /// {1:["a","b"]} with other {1:["c"], 2:null} becomes {1:["c"], 2:null}, with obj's
        /// original list kept under key 1.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> Overwrite( this System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> obj, System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    if (other[i.Key] == null)
                    {
                        obj[i.Key] = null;
                    }
                    else
                    {
                        if (obj[i.Key] == null)obj[i.Key] = new System.Collections.Generic.List<string>();
                        Overwrite( obj[i.Key], other[i.Key]);
                    }
                }
                else
                {
                    System.Collections.Generic.List<string> add_value = other[i.Key] == null ? null : new System.Collections.Generic.List<string>();
                    if (add_value != null) Overwrite( add_value, other[i.Key]);
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing deep copy of SActMidSound values; null values copy as null and existing
        /// instances are filled in place through their own Overwrite.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, SActMidSound> Overwrite( this System.Collections.Generic.Dictionary<int, SActMidSound> obj, System.Collections.Generic.Dictionary<int, SActMidSound> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    if (other[i.Key] == null)
                    {
                        obj[i.Key] = null;
                    }
                    else
                    {
                        if (obj[i.Key] == null)obj[i.Key] = new SActMidSound();
                        obj[i.Key].Overwrite( other[i.Key]);
                    }
                }
                else
                {
                    SActMidSound add_value = other[i.Key] == null ? null : new SActMidSound();
                    if (add_value != null) add_value.Overwrite( other[i.Key]);
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Key-syncing deep copy of SEffectPlay values, with the same null and reuse rules as the
        /// SActMidSound dictionary.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, SEffectPlay> Overwrite( this System.Collections.Generic.Dictionary<int, SEffectPlay> obj, System.Collections.Generic.Dictionary<int, SEffectPlay> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    if (other[i.Key] == null)
                    {
                        obj[i.Key] = null;
                    }
                    else
                    {
                        if (obj[i.Key] == null)obj[i.Key] = new SEffectPlay();
                        obj[i.Key].Overwrite( other[i.Key]);
                    }
                }
                else
                {
                    SEffectPlay add_value = other[i.Key] == null ? null : new SEffectPlay();
                    if (add_value != null) add_value.Overwrite( other[i.Key]);
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Copies buddyID and kindID and returns obj; the SSBuddyAndKindID list overload stores the
        /// result back into each slot.
        /// </summary>
        static public SSBuddyAndKindID Overwrite( this SSBuddyAndKindID obj, SSBuddyAndKindID other )
        {
            obj.buddyID = other.buddyID;
            obj.kindID = other.kindID;
            return obj;
        }
        /// <summary>
        /// Deep list copy of elements that may be derived from BuffTrigger. Empty or appended slots
        /// get an instance of the source element's runtime type, which needs a public parameterless
        /// constructor; occupied slots keep their existing object. The BuffTrigger list-array
        /// overload uses this for each slot.
        /// </summary>
        static public System.Collections.Generic.List<BuffTrigger> Overwrite( this System.Collections.Generic.List<BuffTrigger> obj, System.Collections.Generic.List<BuffTrigger> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = Activator.CreateInstance(other[i].GetType()) as BuffTrigger;
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    BuffTrigger add_value = other[i] == null ? null : Activator.CreateInstance(other[i].GetType()) as BuffTrigger;
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Copies talenID, skillID, buffID and autoBuffID and returns obj for the list overload to
        /// store.
        /// </summary>
        static public LSTalenSeed Overwrite( this LSTalenSeed obj, LSTalenSeed other )
        {
            obj.talenID = other.talenID;
            obj.skillID = other.skillID;
            obj.buffID = other.buffID;
            obj.autoBuffID = other.autoBuffID;
            return obj;
        }
        /// <summary>
        /// Copies id, level and cd and returns obj for the list overload to store.
        /// </summary>
        static public LSSkillSeed Overwrite( this LSSkillSeed obj, LSSkillSeed other )
        {
            obj.id = other.id;
            obj.level = other.level;
            obj.cd = other.cd;
            return obj;
        }
        /// <summary>
        /// Copies nValue1 and nValue2 and returns obj for the list overload to store.
        /// </summary>
        static public DouIntUnit Overwrite( this DouIntUnit obj, DouIntUnit other )
        {
            obj.nValue1 = other.nValue1;
            obj.nValue2 = other.nValue2;
            return obj;
        }
        /// <summary>
        /// Copies pace, Dir and bFaceHero directly and routes position through the matching
        /// Overwrite overload, storing the returned value back into the field.
        /// </summary>
        static public LSAI_Move Overwrite( this LSAI_Move obj, LSAI_Move other )
        {
            obj.pace = other.pace;
            obj.Dir = other.Dir;
            obj.bFaceHero = other.bFaceHero;
            obj.position = Overwrite( obj.position, other.position);
            return obj;
        }
        /// <summary>
        /// Same pair-rebuilding copy as the int pair list; each new pair takes other's key and its
        /// ActingAttackBox value as it is, so a reference-type value would be shared. The
        /// string-keyed dictionary of these lists uses this for each entry.
        /// </summary>
        static public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, XplActTemplate.StructActTemplate.FrameData.ActingAttackBox>> Overwrite( this System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, XplActTemplate.StructActTemplate.FrameData.ActingAttackBox>> obj, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, XplActTemplate.StructActTemplate.FrameData.ActingAttackBox>> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    int key = other[i].Key;
                    XplActTemplate.StructActTemplate.FrameData.ActingAttackBox value = other[i].Value;
                    obj[i] = new System.Collections.Generic.KeyValuePair<int, XplActTemplate.StructActTemplate.FrameData.ActingAttackBox>(key, value );
                }
                else
                {
                    int key = other[i].Key;
                    XplActTemplate.StructActTemplate.FrameData.ActingAttackBox value = other[i].Value;
                    System.Collections.Generic.KeyValuePair<int, XplActTemplate.StructActTemplate.FrameData.ActingAttackBox> add_value = new System.Collections.Generic.KeyValuePair<int, XplActTemplate.StructActTemplate.FrameData.ActingAttackBox>(key, value );
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Copies type and value and returns obj; the SStateCondition dictionary stores the result
        /// under its key.
        /// </summary>
        static public SStateCondition Overwrite( this SStateCondition obj, SStateCondition other )
        {
            obj.type = other.type;
            obj.value = other.value;
            return obj;
        }
        /// <summary>
        /// Key-syncing copy whose values go through the SStateTimeAction overload, which copies
        /// skillId and cd, with each result stored back under its key. The two-level dictionary
        /// overload uses this for its inner dictionaries.
        /// </summary>
        static public System.Collections.Generic.Dictionary<int, SStateTimeAction> Overwrite( this System.Collections.Generic.Dictionary<int, SStateTimeAction> obj, System.Collections.Generic.Dictionary<int, SStateTimeAction> other )
        {
            if (obj == other)
                return obj;
            #region 记录需要添加的值
            List<int> addKey = new List<int>();
            #endregion
            foreach (var i in other)
            {
                if (obj.ContainsKey( i.Key ))
                {
                    obj[i.Key] = Overwrite( obj[i.Key], other[i.Key]);
                }
                else
                {
                    SStateTimeAction add_value = new SStateTimeAction();
                    add_value = Overwrite( add_value, other[i.Key]);
                    obj.Add( i.Key, add_value);
                }
                addKey.Add( i.Key );
            }

            #region 需要删除的值
            List<int> removeKey = new List<int>();
            foreach (var i in obj)
            {
                if (!addKey.Contains( i.Key ))
                {
                    removeKey.Add( i.Key );
                }
            }
            #endregion
            foreach (var i in removeKey)
            {
                obj.Remove( i );
            }
            return obj;
        }
        /// <summary>
        /// Copies skillId and cd and returns obj for the dictionary overload to store.
        /// </summary>
        static public SStateTimeAction Overwrite( this SStateTimeAction obj, SStateTimeAction other )
        {
            obj.skillId = other.skillId;
            obj.cd = other.cd;
            return obj;
        }
        /// <summary>
        /// Deep list copy of ActionTriggerData elements, with null slots copied as null and new
        /// instances made only for empty or appended slots.
        /// </summary>
        static public System.Collections.Generic.List<ActionTriggerData> Overwrite( this System.Collections.Generic.List<ActionTriggerData> obj, System.Collections.Generic.List<ActionTriggerData> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new ActionTriggerData();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    ActionTriggerData add_value = other[i] == null ? null : new ActionTriggerData();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of elements that may be derived from ConditionTriggerEvent, created from
        /// the source element's runtime type like the BuffTrigger list; an occupied slot keeps its
        /// object even if its type differs.
        /// </summary>
        static public System.Collections.Generic.List<ConditionTriggerEvent> Overwrite( this System.Collections.Generic.List<ConditionTriggerEvent> obj, System.Collections.Generic.List<ConditionTriggerEvent> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = Activator.CreateInstance(other[i].GetType()) as ConditionTriggerEvent;
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    ConditionTriggerEvent add_value = other[i] == null ? null : Activator.CreateInstance(other[i].GetType()) as ConditionTriggerEvent;
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of BuffEffect elements, reusing existing non-null elements and trimming
        /// obj to other's length.
        /// </summary>
        static public System.Collections.Generic.List<BuffEffect> Overwrite( this System.Collections.Generic.List<BuffEffect> obj, System.Collections.Generic.List<BuffEffect> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new BuffEffect();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    BuffEffect add_value = other[i] == null ? null : new BuffEffect();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Deep list copy of AttrCube elements. Example: an empty obj with other [x, y] appends two
        /// new AttrCube instances filled from x and y.
        /// </summary>
        static public System.Collections.Generic.List<AttrCube> Overwrite( this System.Collections.Generic.List<AttrCube> obj, System.Collections.Generic.List<AttrCube> other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Count; i++)
            {
                if (i < obj.Count)
                {
                    if (other[i] == null)
                    {
                        obj[i] = null;
                    }
                    else
                    {
                        if (obj[i] == null)obj[i] = new AttrCube();
                        obj[i].Overwrite( other[i]);
                    }
                }
                else
                {
                    AttrCube add_value = other[i] == null ? null : new AttrCube();
                    if (add_value != null) add_value.Overwrite( other[i]);
                    obj.Add( add_value);
                }
            }
            if (obj.Count > other.Count)
            {
                for (int i = other.Count; i < obj.Count; i++)
                {
                    obj.RemoveAt( i);
                    i--;
                }
            }
            return obj;
        }
        /// <summary>
        /// Prefix copy into a fixed string array; strings are immutable, so reference assignment is
        /// a full copy, and obj must cover other.Length.
        /// </summary>
        static public string[] Overwrite( this string[] obj, string[] other )
        {
            if (obj == other)
                return obj;
            for (int i = 0; i < other.Length; i++)
            {
                obj[i] = other[i];
            }
            return obj;
        }
    }
}
