/*
 * Fills the table once, when the class is first used, so IcnType.ROAD maps to "ROAD.ICN".
 */
using System;
using System.Collections.Generic;

namespace Heroes2.Tools
{
    /// <summary>
    /// Sprite file of each IcnType: its name with ".ICN".
    /// </summary>
    public static class Icn
    {
        public static IDictionary<IcnType, string> MapToFile = Build();

        static IDictionary<IcnType, string> Build()
        {
            IDictionary<IcnType, string> map = new Dictionary<IcnType, string>();
            foreach (IcnType type in System.Enum.GetValues(typeof(IcnType)))
            {
                IcnMap entry = new IcnMap { type = type, @string = type + ".ICN" };
                // The indexer overwrites an existing key instead of throwing, so an enum value
                // listed twice is harmless.
                map[entry.type] = entry.@string;
            }
            return map;
        }
    }
}
