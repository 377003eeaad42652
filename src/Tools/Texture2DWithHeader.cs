using UnityEngine;

namespace Heroes2.Tools
{
    /// <summary>
    /// The 13-byte head of one sprite in a sprite file, as Icn2Img reads it.
    /// </summary>
    public class IcnHeader
    {
        public int offsetX;
        public int offsetY;
        public int width;
        public int height;
        public int type;
        public int offsetData;
    }

    /// <summary>
    /// One sprite frame: its texture and its head.
    /// </summary>
    public class Texture2DWithHeader
    {
        public Texture2D Texture { get; set; }

        public IcnHeader Header { get; set; }
    }
}
