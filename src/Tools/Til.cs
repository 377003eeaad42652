using System;
using System.Collections.Generic;
using System.IO;
using Heroes2.Engine;
using UnityEngine;

namespace Heroes2.Tools
{
    /// <summary>
    /// Tile files: each member is named as its file, NAME.TIL.
    /// </summary>
    public enum TilType
    {
        GROUND32,
        CLOF32,
    }

    public static class Til
    {
        /// <summary>
        /// Keyed by the lower-cased type name, the index padded to four digits and the shape.
        /// Entries are never removed.
        /// </summary>
        private static IDictionary<string, Texture2D> _tilCache = new Dictionary<string, Texture2D>();

        /// <summary>
        /// Shape 0 gives the tile as it is, 1 mirrored left to right, 2 upside down, 3 both.
        /// </summary>
        public static Texture2D GetTIL(TilType type, int index, int shape)
        {
            string name = type.ToString().ToLower() + (index + string.Empty).PadLeft(4, '0') + shape;
            lock (_tilCache)
            {
                if (!_tilCache.ContainsKey(name))
                {
                    string path = Path.Combine(Application.persistentDataPath, type + ".TIL");
                    using (StreamFile file = new StreamFile(File.OpenRead(path)))
                    {
                        // head: count and size, then tile count, height and width
                        file.seek(8);
                        int height = file.getLE16();
                        int width = file.getLE16();
                        file.seek(12 + width * height * index);
                        H2Palette pal = new H2Palette();
                        pal.Init();
                        Texture2D texture = Draw(file.ReadBytes(width * height), 0, width, height, shape, pal);
                        texture.name = name;
                        _tilCache[name] = texture;
                    }
                }
                return _tilCache[name];
            }
        }

        /// <summary>
        /// Draws width × height palette indexes from offset, top row first, in the given shape.
        /// </summary>
        public static Texture2D Draw(byte[] buf, int offset, int width, int height, int shape, H2Palette pal)
        {
            Texture2D texture = new Texture2D(width, height);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    texture.SetPixel((shape & 1) == 0 ? x : width - 1 - x, (shape & 2) == 0 ? height - 1 - y : y,
                        pal.pal_colors[buf[offset + y * width + x]]);
                }
            }
            texture.Apply();
            return texture;
        }
    }
}
