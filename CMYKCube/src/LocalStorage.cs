/*
 * Shares objects across the process through one static thread-safe dictionary. Set adds or
 * overwrites an entry.
 */
using System.Collections.Concurrent;

namespace CMYKCube
{
    public class LocalStorage
    {
        private static ConcurrentDictionary<string, object> data = new ConcurrentDictionary<string, object>();

        public static object Get(string key)
        {
            try
            {
                // A missing key or a null key throws here, and the catch turns either case into
                // null.
                return data[key];
            }
            catch
            {
                return null;
            }
        }

        public static void Set(string key, object value)
        {
            data[key] = value;
        }
    }
}
