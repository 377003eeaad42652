// Stands in for the Unity engine: only the members the game's scripts call.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get { return 0; } }
        public virtual int height { get { return 0; } }
    }

    // Pixels are stored row by row from the bottom: y = 0 is the bottom row.
    public sealed class Texture2D : Texture
    {
        private readonly int w, h;
        internal readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            if (width < 0 || height < 0) throw new ArgumentException("Texture has out of range width / height");
            w = width;
            h = height;
            pixels = new Color[w * h];
            // Unity leaves new content undefined; white keeps it visibly non-transparent.
            for (int i = 0; i < pixels.Length; i++) pixels[i] = Color.white;
        }

        public override int width { get { return w; } }
        public override int height { get { return h; } }

        // Out-of-range writes are ignored.
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color;
        }

        // Out-of-range reads are clamped to the edge.
        public Color GetPixel(int x, int y)
        {
            if (w == 0 || h == 0) return Color.clear;
            x = Math.Clamp(x, 0, w - 1);
            y = Math.Clamp(y, 0, h - 1);
            return pixels[y * w + x];
        }

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != pixels.Length)
                throw new ArgumentException("SetPixels needs exactly width * height colours");
            Array.Copy(colors, pixels, pixels.Length);
        }

        // Nothing to upload here.
        public void Apply() { }
    }

    public static class ImageConversion
    {
        private static uint[] crcTable;

        // RGBA 8-bit PNG, top row first.
        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            int w = tex.width, h = tex.height;
            byte[] raw = new byte[h * (w * 4 + 1)];
            int p = 0;
            for (int y = h - 1; y >= 0; y--)
            {
                raw[p++] = 0; // filter: none
                for (int x = 0; x < w; x++)
                {
                    Color c = tex.pixels[y * w + x];
                    raw[p++] = Channel(c.r);
                    raw[p++] = Channel(c.g);
                    raw[p++] = Channel(c.b);
                    raw[p++] = Channel(c.a);
                }
            }
            MemoryStream z = new MemoryStream();
            using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);

            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] ihdr = new byte[13];
            PutBE(ihdr, 0, (uint)w);
            PutBE(ihdr, 4, (uint)h);
            ihdr[8] = 8; // bit depth
            ihdr[9] = 6; // colour type RGBA
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static byte Channel(float v)
        {
            if (float.IsNaN(v)) v = 0;
            return (byte)Math.Round(Math.Clamp(v, 0f, 1f) * 255f);
        }

        private static void PutBE(byte[] b, int at, uint v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        private static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] head = new byte[8];
            PutBE(head, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            crc = Crc(crc, head, 4, 4);
            crc = Crc(crc, data, 0, data.Length);
            byte[] tail = new byte[4];
            PutBE(tail, 0, crc ^ 0xFFFFFFFF);
            s.Write(tail, 0, 4);
        }

        // CRC-32 (polynomial 0xEDB88320) as PNG defines it.
        private static uint Crc(uint crc, byte[] b, int start, int count)
        {
            if (crcTable == null)
            {
                uint[] t = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                    t[n] = c;
                }
                crcTable = t;
            }
            for (int i = start; i < start + count; i++) crc = crcTable[(crc ^ b[i]) & 0xFF] ^ (crc >> 8);
            return crc;
        }
    }

    public sealed class Sprite : Object
    {
        private Texture2D _texture;

        public Texture2D texture { get { return _texture; } }

        /// <summary>
        /// rect and pivot are ignored, so the sprite always covers the whole texture. Unity cuts
        /// the sprite from rect and places its pivot there.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (texture == null) throw new ArgumentNullException("texture");
            Sprite s = new Sprite();
            s._texture = texture;
            return s;
        }
    }
}
