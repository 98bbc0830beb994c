using System;
using System.Collections.Generic;

namespace GameData
{
    // The deep copy of parsed data: types registered here are not copied (live XML DOM nodes).
    public static class DeepClone
    {
        static readonly HashSet<Type> ignoreSerializeTypes = new HashSet<Type>();

        public static void AddIgnoreSerializeType(Type type)
        {
            ignoreSerializeTypes.Add(type);
        }
    }
}
