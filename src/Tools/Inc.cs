using System;
using System.Collections.Generic;

namespace Heroes2.Tools
{
    /// <summary>
    /// Sprite file of each IncType: its name with ".ICN".
    /// </summary>
    public static class Inc
    {
        public static IDictionary<IncType, string> MapToFile = Build();

        static IDictionary<IncType, string> Build()
        {
            IDictionary<IncType, string> map = new Dictionary<IncType, string>();
            foreach (IncType type in System.Enum.GetValues(typeof(IncType)))
            {
                IncMap entry = new IncMap { type = type, @string = type + ".ICN" };
                map[entry.type] = entry.@string;
            }
            return map;
        }
    }
}
