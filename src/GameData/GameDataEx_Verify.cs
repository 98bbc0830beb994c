/*
 * Compares two copies of snapshot data after an overwrite, walking lists, arrays, dictionaries and
 * field-wise structures and reporting each difference through OverwriteManager.PushErrorOverwrite
 * as a path plus this side's and the other side's text. Each overload is an extension method
 * taking the receiving object, a path prefix and the other copy. Nested element types call their
 * own VerifyOverwrite with a longer path, so a mismatch deep in a structure is reported with its
 * full route. Comparison does not stop at the first difference; it returns early only when
 * collection counts differ, and then only the count is reported.
 */
using System.Collections.Generic;
using GameData;

namespace GameData {
    /// <summary>
    /// All overloads share one path format: list and array elements append "-[i]", dictionary
    /// values "-Key:k", absent dictionary keys "-k", and struct fields "-obj.name".
    /// </summary>
    public static class GameDataEx_Verify {
        /// <summary>
        /// Elements are compared only once counts agree; each element's own VerifyOverwrite then
        /// runs with the index appended, so a wrong nBuffID at index 2 under path "buffs" is
        /// reported as "buffs-[2]-obj.nBuffID".
        /// </summary>
        public static void VerifyOverwrite(this List<SBuffAddContext> obj, string path, List<SBuffAddContext> other) {
            // A count mismatch is reported once at the collection's own path and the method
            // returns, so no element differences are listed until the counts agree; the other list
            // and dictionary overloads follow the same rule.
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            for (int i = 0; i < other.Count; i++) {
                obj[i].VerifyOverwrite(string.Format("{0}-[{1}]", path, i), other[i]);
            }
        }


        /// <summary>
        /// Compares ints position by position and reports every differing index, not just the
        /// first. Example: [1,2,3] against [1,9,4] pushes path-[1] with 2 and 9, then path-[2] with
        /// 3 and 4.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.List<int> obj, string path, System.Collections.Generic.List<int> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            for (int i = 0; i < other.Count; i++) {
                if (obj[i] != other[i]) {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-[{1}]", path, i), obj[i].ToString(), other[i].ToString());
                    continue;
                }
            }
        }


        /// <summary>
        /// With counts equal, walking only other's keys is enough to catch a key-set difference: an
        /// extra key in obj means some key of other is absent from obj. Example: obj {1:5, 2:7}
        /// against other {1:5, 3:7} pushes only path-3, and key 2 is never named.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.Dictionary<int, int> obj, string path, System.Collections.Generic.Dictionary<int, int> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            // The loop enumerates other while only reading from obj, and neither dictionary is
            // changed, so the enumeration stays valid.
            foreach (KeyValuePair<int, int> kv in other) {
                if (obj.ContainsKey(kv.Key)) {
                    if (obj[kv.Key] != other[kv.Key]) {
                        OverwriteManager.PushErrorOverwrite(string.Format("{0}-Key:{1}", path, kv.Key), obj[kv.Key].ToString(), other[kv.Key].ToString());
                    }
                } else {
                    // An absent key is reported at "path-key" without the "Key:" marker, and with
                    // the fixed texts "exist" and "not exist:" instead of values, even though it
                    // is obj that lacks the key.
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-{1}", path, kv.Key), "exist", "not exist:");
                    continue;
                }
            }
        }


        /// <summary>
        /// Checks the three components separately, so a vector off on two axes yields two errors,
        /// tagged "-obj.x", "-obj.y" or "-obj.z".
        /// </summary>
        public static void VerifyOverwrite(this LVector3 obj, string path, LVector3 other) {
            if (obj.x != other.x) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.x", path), obj.x.ToString(), other.x.ToString());
            }
            if (obj.y != other.y) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.y", path), obj.y.ToString(), other.y.ToString());
            }
            if (obj.z != other.z) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.z", path), obj.z.ToString(), other.z.ToString());
            }
        }


        /// <summary>
        /// Same axis-by-axis check as the LVector3 overload, for LSVector.
        /// </summary>
        public static void VerifyOverwrite(this LSVector obj, string path, LSVector other) {
            if (obj.x != other.x) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.x", path), obj.x.ToString(), other.x.ToString());
            }
            if (obj.y != other.y) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.y", path), obj.y.ToString(), other.y.ToString());
            }
            if (obj.z != other.z) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.z", path), obj.z.ToString(), other.z.ToString());
            }
        }


        /// <summary>
        /// Values are objects compared recursively. A null in obj counts as a difference only when
        /// other's value is non-null; when obj's value is non-null, other's value is dereferenced
        /// by GetType, so other must hold a value under that key as well.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.Dictionary<int, AttrDict> obj, string path, System.Collections.Generic.Dictionary<int, AttrDict> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            foreach (KeyValuePair<int, AttrDict> kv in other) {
                if (obj.ContainsKey(kv.Key)) {
                    if (obj[kv.Key] == null) {
                        if (other[kv.Key] != null)
                            OverwriteManager.PushErrorOverwrite(string.Format("{0}-Key:{1}", path, kv.Key), "null", "not null");
                    } else {
                        // Runtime types must match before recursing, so the nested VerifyOverwrite
                        // only sees two instances of the same concrete type; on a type difference
                        // that is reported instead and the contents are skipped.
                        if (obj[kv.Key].GetType() != other[kv.Key].GetType()) {
                            OverwriteManager.PushErrorOverwrite(string.Format("{0}-Key:{1}", path, kv.Key), "type:" + obj[kv.Key].GetType(), "type:" + other[kv.Key].GetType());
                        } else {
                            obj[kv.Key].VerifyOverwrite(string.Format("{0}-Key:{1}", path, kv.Key), other[kv.Key]);
                        }
                    }
                } else {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-{1}", path, kv.Key), "exist", "not exist:");
                    continue;
                }
            }
        }


        /// <summary>
        /// There is no length check: the loop bound comes from other, so obj must be at least as
        /// long as other, and any bytes obj has past other's length are not compared.
        /// </summary>
        public static void VerifyOverwrite(this byte[] obj, string path, byte[] other) {
            for (int i = 0; i < other.Length; i++) {
                if (obj[i] != other[i]) {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-[{1}]", path, i), obj[i].ToString(), other[i].ToString());
                    continue;
                }
            }
        }


        /// <summary>
        /// Same key walk as the Dictionary&lt;int, int&gt; overload, here with long keys.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.Dictionary<long, int> obj, string path, System.Collections.Generic.Dictionary<long, int> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            foreach (KeyValuePair<long, int> kv in other) {
                if (obj.ContainsKey(kv.Key)) {
                    if (obj[kv.Key] != other[kv.Key]) {
                        OverwriteManager.PushErrorOverwrite(string.Format("{0}-Key:{1}", path, kv.Key), obj[kv.Key].ToString(), other[kv.Key].ToString());
                    }
                } else {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-{1}", path, kv.Key), "exist", "not exist:");
                    continue;
                }
            }
        }


        /// <summary>
        /// Same rules as the byte array overload: bounded by other.Length, with no count comparison
        /// first.
        /// </summary>
        public static void VerifyOverwrite(this uint[] obj, string path, uint[] other) {
            for (int i = 0; i < other.Length; i++) {
                if (obj[i] != other[i]) {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-[{1}]", path, i), obj[i].ToString(), other[i].ToString());
                    continue;
                }
            }
        }

        /// <summary>
        /// Elements are compared with GroupBehaviorType's != operator, and each mismatch is
        /// reported with both elements' ToString text.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.List<GroupBehaviorType> obj, string path, System.Collections.Generic.List<GroupBehaviorType> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            for (int i = 0; i < other.Count; i++) {
                if (obj[i] != other[i]) {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-[{1}]", path, i), obj[i].ToString(), other[i].ToString());
                    continue;
                }
            }
        }


        /// <summary>
        /// Same key walk as the other dictionary overloads; only the value type, long, differs.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.Dictionary<int, long> obj, string path, System.Collections.Generic.Dictionary<int, long> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            foreach (KeyValuePair<int, long> kv in other) {
                if (obj.ContainsKey(kv.Key)) {
                    if (obj[kv.Key] != other[kv.Key]) {
                        OverwriteManager.PushErrorOverwrite(string.Format("{0}-Key:{1}", path, kv.Key), obj[kv.Key].ToString(), other[kv.Key].ToString());
                    }
                } else {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-{1}", path, kv.Key), "exist", "not exist:");
                    continue;
                }
            }
        }

        /// <summary>
        /// Keys are AttrID values looked up through the dictionary's comparer; a key enters the
        /// error path through string.Format, which uses its ToString.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.Dictionary<AttrID, int> obj, string path, System.Collections.Generic.Dictionary<AttrID, int> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            foreach (KeyValuePair<AttrID, int> kv in other) {
                if (obj.ContainsKey(kv.Key)) {
                    if (obj[kv.Key] != other[kv.Key]) {
                        OverwriteManager.PushErrorOverwrite(string.Format("{0}-Key:{1}", path, kv.Key), obj[kv.Key].ToString(), other[kv.Key].ToString());
                    }
                } else {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-{1}", path, kv.Key), "exist", "not exist:");
                    continue;
                }
            }
        }


        /// <summary>
        /// Same null, type and recursion rules as the Dictionary&lt;int, AttrDict&gt; overload,
        /// applied to SectionAttrValue values.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.Dictionary<int, SectionAttrValue> obj, string path, System.Collections.Generic.Dictionary<int, SectionAttrValue> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            foreach (KeyValuePair<int, SectionAttrValue> kv in other) {
                if (obj.ContainsKey(kv.Key)) {
                    if (obj[kv.Key] == null) {
                        if (other[kv.Key] != null)
                            OverwriteManager.PushErrorOverwrite(string.Format("{0}-Key:{1}", path, kv.Key), "null", "not null");
                    } else {
                        if (obj[kv.Key].GetType() != other[kv.Key].GetType()) {
                            OverwriteManager.PushErrorOverwrite(string.Format("{0}-Key:{1}", path, kv.Key), "type:" + obj[kv.Key].GetType(), "type:" + other[kv.Key].GetType());
                        } else {
                            obj[kv.Key].VerifyOverwrite(string.Format("{0}-Key:{1}", path, kv.Key), other[kv.Key]);
                        }
                    }
                } else {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-{1}", path, kv.Key), "exist", "not exist:");
                    continue;
                }
            }
        }


        /// <summary>
        /// Index-wise form of the recursive rules: a null obj element is an error only if other's
        /// is not null, a non-null obj element needs a non-null other element for GetType, and a
        /// type difference replaces the nested check.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.List<CopyItemSource> obj, string path, System.Collections.Generic.List<CopyItemSource> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            for (int i = 0; i < other.Count; i++) {
                if (obj[i] == null) {
                    if (other[i] != null)
                        OverwriteManager.PushErrorOverwrite(string.Format("{0}-[{1}]", path, i), "null", "not null");
                } else {
                    if (obj[i].GetType() != other[i].GetType()) {
                        OverwriteManager.PushErrorOverwrite(string.Format("{0}-[{1}]", path, i), "type:" + obj[i].GetType(), "type:" + other[i].GetType());
                    } else {
                        obj[i].VerifyOverwrite(string.Format("{0}-[{1}]", path, i), other[i]);
                    }
                }
            }
        }


        /// <summary>
        /// Same per-element null, type and recursion rules as the CopyItemSource list.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.List<ItemSourceDefine> obj, string path, System.Collections.Generic.List<ItemSourceDefine> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            for (int i = 0; i < other.Count; i++) {
                if (obj[i] == null) {
                    if (other[i] != null)
                        OverwriteManager.PushErrorOverwrite(string.Format("{0}-[{1}]", path, i), "null", "not null");
                } else {
                    if (obj[i].GetType() != other[i].GetType()) {
                        OverwriteManager.PushErrorOverwrite(string.Format("{0}-[{1}]", path, i), "type:" + obj[i].GetType(), "type:" + other[i].GetType());
                    } else {
                        obj[i].VerifyOverwrite(string.Format("{0}-[{1}]", path, i), other[i]);
                    }
                }
            }
        }


        /// <summary>
        /// Same per-element null, type and recursion rules as the CopyItemSource list, for
        /// ItemDecompose entries.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.List<ItemDecompose> obj, string path, System.Collections.Generic.List<ItemDecompose> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            for (int i = 0; i < other.Count; i++) {
                if (obj[i] == null) {
                    if (other[i] != null)
                        OverwriteManager.PushErrorOverwrite(string.Format("{0}-[{1}]", path, i), "null", "not null");
                } else {
                    if (obj[i].GetType() != other[i].GetType()) {
                        OverwriteManager.PushErrorOverwrite(string.Format("{0}-[{1}]", path, i), "type:" + obj[i].GetType(), "type:" + other[i].GetType());
                    } else {
                        obj[i].VerifyOverwrite(string.Format("{0}-[{1}]", path, i), other[i]);
                    }
                }
            }
        }


        /// <summary>
        /// String values are compared with the string != operator, which compares contents, so two
        /// separately built strings with the same text do not count as a difference.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.Dictionary<int, string> obj, string path, System.Collections.Generic.Dictionary<int, string> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            foreach (KeyValuePair<int, string> kv in other) {
                if (obj.ContainsKey(kv.Key)) {
                    if (obj[kv.Key] != other[kv.Key]) {
                        OverwriteManager.PushErrorOverwrite(string.Format("{0}-Key:{1}", path, kv.Key), obj[kv.Key].ToString(), other[kv.Key].ToString());
                    }
                } else {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-{1}", path, kv.Key), "exist", "not exist:");
                    continue;
                }
            }
        }


        /// <summary>
        /// Counts first, then AttrID entries index by index with the != operator.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.List<AttrID> obj, string path, System.Collections.Generic.List<AttrID> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            for (int i = 0; i < other.Count; i++) {
                if (obj[i] != other[i]) {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-[{1}]", path, i), obj[i].ToString(), other[i].ToString());
                    continue;
                }
            }
        }


        /// <summary>
        /// Reports attrID, value and ratio independently, so a single struct can push up to three
        /// errors.
        /// </summary>
        public static void VerifyOverwrite(this AttrStruct obj, string path, AttrStruct other) {
            if (obj.attrID != other.attrID) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.attrID", path), obj.attrID.ToString(), other.attrID.ToString());
            }
            if (obj.value != other.value) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.value", path), obj.value.ToString(), other.value.ToString());
            }
            if (obj.ratio != other.ratio) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.ratio", path), obj.ratio.ToString(), other.ratio.ToString());
            }
        }


        /// <summary>
        /// Compares the scalar fields one at a time in a fixed order, each mismatch under
        /// "path-obj.field". addPath is the only nested member: when obj's addPath is null it is an
        /// error only if other's is set; otherwise the comparison goes to the VerifyOverwrite
        /// overload matching addPath's type, with "-obj.addPath" appended.
        /// </summary>
        public static void VerifyOverwrite(this SBuffAddContext obj, string path, SBuffAddContext other) {
            if (obj.bIsAddSelf != other.bIsAddSelf) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.bIsAddSelf", path), obj.bIsAddSelf.ToString(), other.bIsAddSelf.ToString());
            }
            if (obj.nBuffUID != other.nBuffUID) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.nBuffUID", path), obj.nBuffUID.ToString(), other.nBuffUID.ToString());
            }
            if (obj.nBuffID != other.nBuffID) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.nBuffID", path), obj.nBuffID.ToString(), other.nBuffID.ToString());
            }
            if (obj.eTypeUse != other.eTypeUse) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.eTypeUse", path), obj.eTypeUse.ToString(), other.eTypeUse.ToString());
            }
            if (obj.nStartFrame != other.nStartFrame) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.nStartFrame", path), obj.nStartFrame.ToString(), other.nStartFrame.ToString());
            }
            if (obj.addPath == null) {
                if (other.addPath != null)
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.addPath", path), "null", "not null");
            } else {
                obj.addPath.VerifyOverwrite(string.Format("{0}-obj.addPath", path), other.addPath);
            }
            if (obj.triggerNetID != other.triggerNetID) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.triggerNetID", path), obj.triggerNetID.ToString(), other.triggerNetID.ToString());
            }
            if (obj.nBufferDamage != other.nBufferDamage) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.nBufferDamage", path), obj.nBufferDamage.ToString(), other.nBufferDamage.ToString());
            }
            if (obj.nOrgAllDamage != other.nOrgAllDamage) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.nOrgAllDamage", path), obj.nOrgAllDamage.ToString(), other.nOrgAllDamage.ToString());
            }
            if (obj.defaultOverlayCount != other.defaultOverlayCount) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.defaultOverlayCount", path), obj.defaultOverlayCount.ToString(), other.defaultOverlayCount.ToString());
            }
            if (obj.nFinalDamage != other.nFinalDamage) {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-obj.nFinalDamage", path), obj.nFinalDamage.ToString(), other.nFinalDamage.ToString());
            }
        }


        /// <summary>
        /// Counts first, then eSrcPath entries compared index by index.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.List<eSrcPath> obj, string path, System.Collections.Generic.List<eSrcPath> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            for (int i = 0; i < other.Count; i++) {
                if (obj[i] != other[i]) {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-[{1}]", path, i), obj[i].ToString(), other[i].ToString());
                    continue;
                }
            }
        }


        /// <summary>
        /// As in the Dictionary&lt;int, string&gt; overload, != on strings compares text, not
        /// references.
        /// </summary>
        public static void VerifyOverwrite(this System.Collections.Generic.List<string> obj, string path, System.Collections.Generic.List<string> other) {
            if (obj.Count != other.Count) {
                OverwriteManager.PushErrorOverwrite(path, "count:" + obj.Count, "count:" + other.Count);
                return;
            }
            for (int i = 0; i < other.Count; i++) {
                if (obj[i] != other[i]) {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-[{1}]", path, i), obj[i].ToString(), other[i].ToString());
                    continue;
                }
            }
        }


    }


}
