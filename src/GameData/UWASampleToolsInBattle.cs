/*
 * Forwards profiling sample begin and end calls to a UWAEngine type found by reflection among the
 * loaded assemblies, so no compile-time reference is needed. If that type or either of its public
 * static PushSample and PopSample methods is missing, sampling stays off and every call returns at
 * once. Each sample category has an on/off switch, and only eDefault is switched on.
 */
using System;
using System.Reflection;
using protocol;

namespace GameData
{
    /// <summary>
    /// UWA采样器
    /// </summary>
    public static class UWASampleToolsInBattle
    {
        public enum ESample
        {
            eDefault = 0,
            eTransform,
            eModel,
            eEffect,
            eBehavior,
            eGhosting,
            eAI,
            eLoad,
            eCollision,
            /// <summary>
            /// eMax is the category count and sets the size of the options array.
            /// </summary>
            eMax,
        }

        private static MethodInfo pushMethod;
        private static MethodInfo popMethod;
        private static bool ready = false;
        private static object[] parameters;
        private static bool[] options;

        static UWASampleToolsInBattle()
        {
            var types = AppDomain.CurrentDomain.GetAssemblies();
            Type t = null;
            foreach (var item in types)
            {
                t = item.GetType("UWAEngine");
                if(t != null)
                {
                    LSLog.LogError("oooooo-uwa: find " + item.FullName);
                    break;
                }
            }
            if(t == null)
            {
                LSLog.LogError("oooooo-uwa: cannot find uwa enginetype");
                return;
            }
                
            pushMethod = t.GetMethod("PushSample", BindingFlags.Public | BindingFlags.Static);
            if (pushMethod == null)
                return;
            popMethod = t.GetMethod("PopSample", BindingFlags.Public | BindingFlags.Static);
            if (popMethod == null)
                return;
            parameters = new object[1];
            ready = true;

            options = new bool[(int)ESample.eMax];
            for (int i = 0; i < options.Length; ++i)
            {
                options[i] = false;
            }
            options[(int)ESample.eDefault] = true;
        }

        public static void BeginSample(string tag, ESample eSample = ESample.eDefault)
        {
            // ready is tested first: when setup stops early, options is never allocated, and the
            // short-circuit keeps it from being indexed.
            if (!ready || !options[(int)eSample])
                return;
            pushMethod.Invoke(null, new object[1] {tag});
        }

        public static void EndSample(ESample eSample = ESample.eDefault)
        {
            if (!ready || !options[(int) eSample])
                return;
            // Pops the most recent sample, so each BeginSample needs a matching EndSample with the
            // same category to keep pushes and pops balanced.
            popMethod.Invoke(null, null);
        }
    }
}
