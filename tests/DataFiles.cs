using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps one data folder, one world and its caches for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Heroes2.Tests
{
    /// <summary>
    /// Writes the small data files the tests read, in the layouts the loaders read, into one
    /// folder that is the game's data folder for the whole test run.
    /// </summary>
    public static class DataFiles
    {
        static string _folder;

        /// <summary>
        /// The data folder, made on first use with the test palette: entry i is (i % 64, i / 4, 63 - i % 64).
        /// </summary>
        public static string Folder
        {
            get
            {
                if (_folder == null)
                {
                    _folder = Path.Combine(Path.GetTempPath(), "heroes2-tests-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(_folder);
                    byte[] pal = new byte[256 * 3];
                    for (int i = 0; i < 256; i++)
                    {
                        pal[i * 3] = (byte)(i % 64);
                        pal[i * 3 + 1] = (byte)(i / 4);
                        pal[i * 3 + 2] = (byte)(63 - i % 64);
                    }
                    File.WriteAllBytes(Path.Combine(_folder, "KB.PAL"), pal);
                }
                Application.persistentDataPath = _folder;
                return _folder;
            }
        }

        /// <summary>
        /// The colour the test palette gives an index.
        /// </summary>
        public static UnityEngine.Color PaletteColor(int i)
        {
            return new UnityEngine.Color((i % 64 << 2) / 255f, (i / 4 << 2) / 255f, ((63 - i % 64) << 2) / 255f);
        }

        public class Frame
        {
            public int offsetX, offsetY, width, height, type;
            public byte[] data = { 0x80 };
        }

        /// <summary>
        /// A frame that draws nothing: its data stops at once.
        /// </summary>
        public static Frame Blank(int width, int height, int offsetX = 0, int offsetY = 0)
        {
            return new Frame { width = width, height = height, offsetX = offsetX, offsetY = offsetY };
        }

        /// <summary>
        /// NAME.ICN: count and size, a 13-byte head per frame, then the frames' data.
        /// </summary>
        public static void WriteIcn(string name, params Frame[] frames)
        {
            List<byte> heads = new List<byte>();
            List<byte> body = new List<byte>();
            int offset = 13 * frames.Length;
            foreach (Frame f in frames)
            {
                Le16(heads, f.offsetX); Le16(heads, f.offsetY); Le16(heads, f.width); Le16(heads, f.height);
                heads.Add((byte)f.type);
                Le32(heads, offset + body.Count);
                body.AddRange(f.data);
            }
            List<byte> file = new List<byte>();
            Le16(file, frames.Length);
            Le32(file, heads.Count + body.Count);
            file.AddRange(heads);
            file.AddRange(body);
            File.WriteAllBytes(Path.Combine(Folder, name + ".ICN"), file.ToArray());
        }

        /// <summary>
        /// NAME.TIL: its head (count and size), the tile count, height and width, then each tile's
        /// palette indexes, top row first.
        /// </summary>
        public static void WriteTil(string name, int count, int width, int height, Func<int, int, int, byte> pixel)
        {
            List<byte> file = new List<byte>();
            Le16(file, count);
            Le32(file, 6 + count * width * height);
            Le16(file, count); Le16(file, height); Le16(file, width);
            for (int t = 0; t < count; t++)
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                        file.Add(pixel(t, x, y));
            File.WriteAllBytes(Path.Combine(Folder, name + ".TIL"), file.ToArray());
        }

        public static void Le16(List<byte> b, int v)
        {
            b.Add((byte)v); b.Add((byte)(v >> 8));
        }

        public static void Le32(List<byte> b, int v)
        {
            Le16(b, v); Le16(b, v >> 16);
        }
    }
}
