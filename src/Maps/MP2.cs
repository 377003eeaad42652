using System;

namespace Heroes2.Maps
{
    /// <summary>
    /// Reads the body of a map file: tiles, addons and castles.
    /// </summary>
    public class MP2 : Map
    {
        public MP2(string path, World world) : base(path, world) { }

        public static IncType GetICNObject(int obj) { throw new NotImplementedException(); }
    }
}
