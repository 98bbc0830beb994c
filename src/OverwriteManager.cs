/*
 * Records per-path pairs of differing string values and formats them into a text report tagged
 * with a frame index. The caches are static, so entries pushed from anywhere are shared and
 * nothing here clears them between frames. HasOverwrite ignores its argument.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class OverwriteManager
{
    public static void PushErrorOverwrite(string path, string obj_value, string other_value)
    {
        // Dictionary.Add throws ArgumentException if the same path is pushed twice.
        dictVerifyCache.Add(path, new VerifyData(obj_value, other_value));
    }
    public static string GetVerifyResult(int frameIndex)
    {
        var sb = new System.Text.StringBuilder();
        sb.AppendFormat("========frame:{0}========== dictVerifyCache:{1}", frameIndex, dictVerifyCache.Count);
        // Each entry becomes one line of path, obj value and other value, in the dictionary's
        // enumeration order.
        foreach (var item in dictVerifyCache)
        {
            sb.AppendFormat("{0} obj:{1}, other:{2}\r\n", item.Key, item.Value.obj_value, item.Value.other_value);
        }

        return sb.ToString();
    }

    public class VerifyData
    {
        public string obj_value = null;
        public string other_value = null;

        public VerifyData(string obj_value, string other_value)
        {
            this.obj_value = obj_value;
            this.other_value = other_value;
        }
    }
    public static Dictionary<string, GFramework.ISnapshotable> dictOverwriteCache = new Dictionary<string, GFramework.ISnapshotable>();
    public static Dictionary<string, VerifyData> dictVerifyCache = new Dictionary<string, VerifyData>();
    public static List<GFramework.ISnapshotable> OverwriteCaches = new List<GFramework.ISnapshotable>();
    public static bool HasOverwrite(GFramework.ISnapshotData obj)
    {
        // Always reports no overwrite for any input.
        return false;
    }
}
