using System.IO;
using UnityEngine;

namespace Heroes2.Tools
{
    /// <summary>
    /// The game palette, read from KB.PAL in the data folder: 256 entries of R, G, B, 6 bits each.
    /// It is read again when the data folder changes.
    /// </summary>
    public static class Palette
    {
        static string _path;
        static byte[] _pal;

        public static byte[] kb_pal
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "KB.PAL");
                if (path != _path)
                {
                    _pal = File.ReadAllBytes(path);
                    _path = path;
                }
                return _pal;
            }
        }
    }
}
