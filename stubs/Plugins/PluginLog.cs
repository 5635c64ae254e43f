// Not a stand-in itself: the one list where every plugin stand-in in this assembly records what it was asked,
// so a host program can show it.
using System.Collections.Generic;

namespace Plugins
{
    public static class PluginLog
    {
        public static readonly List<string> Entries = new List<string>();

        internal static void Add(string entry)
        {
            lock (Entries) Entries.Add(entry);
        }
    }
}
