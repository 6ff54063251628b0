/*
 * Dictionary helpers: AddOrIncrement keeps a running decimal sum per key and starts a new key at
 * the given value, ContainsAny reports whether at least one of the keys is present, and Value
 * reads a key with a default fallback.
 */
using System.Collections.Generic;

namespace magazyn.Commons.Utils
{
    class DictUtils
    {
        public static void AddOrIncrement<T1>(Dictionary<T1, decimal> map, T1 key, decimal val)
        {
            if (map.ContainsKey(key))
            {
                map[key] = map[key] + val;
            }
            else
            {
                map[key] = val;
            }
        }

        public static bool ContainsAny<T1, T2>(Dictionary<T1, T2> map, params T1[] keys)
        {
            foreach (T1 key in keys)
            {
                if (map.ContainsKey(key))
                {
                    return true;
                }
            }

            return false;
        }

        internal static T Value<T>(Dictionary<string, T> map, string key)
        {
            // A null map or an absent key gives default(T), so a stored default value can't be
            // told apart from a missing one.
            if (map != null && map.ContainsKey(key))
                return map[key];

            return default(T);
        }
    }
}
