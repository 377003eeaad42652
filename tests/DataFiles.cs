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

        public class MapTile
        {
            public int ground = 40, object1, index1 = 255, quantity1, quantity2, object2, index2 = 255, shape, uniq1, uniq2;
            public Maps.Objects obj;
        }

        /// <summary>
        /// A map to write: grass tiles, its kingdoms with their races (all open to humans and
        /// computers), addons and castles.
        /// </summary>
        public class TestMap
        {
            public int width, height;
            public string name = "Test map";
            public Dictionary<Color, Race> kingdoms = new Dictionary<Color, Race>();
            public MapTile[] tiles;
            public List<byte> addons = new List<byte>(), castles = new List<byte>();
            public int addonCount, castleCount;

            public TestMap(int width, int height)
            {
                this.width = width;
                this.height = height;
                tiles = new MapTile[width * height];
                for (int i = 0; i < tiles.Length; i++)
                    tiles[i] = new MapTile();
            }

            public MapTile this[int x, int y] { get { return tiles[y * width + x]; } }

            /// <summary>
            /// A sprite of that file on the tile: in the tile's own slot while it is free, else as
            /// an addon record with that level.
            /// </summary>
            public MapTile Addon(int x, int y, IcnType icn, int frame, bool top = false, int uniq = 0, int level = 0)
            {
                MapTile t = this[x, y];
                int code = Maps.MP2.GetObjectCode(icn);
                if (!top && t.object1 == 0) { t.object1 = code; t.index1 = frame; t.uniq1 = uniq; }
                else if (top && t.object2 == 0) { t.object2 = code; t.index2 = frame; t.uniq2 = uniq; }
                else
                {
                    Le16(addons, y * width + x);
                    addons.AddRange(new byte[] { (byte)(top ? 0 : code), (byte)(top ? 255 : frame), (byte)level, (byte)(top ? code : 0), (byte)(top ? frame : 255) });
                    Le32(addons, top ? 0 : uniq); Le32(addons, top ? uniq : 0);
                    addonCount++;
                }
                return t;
            }

            /// <summary>
            /// A castle (or town) centred on (x, y): its record, the objects of its tiles and one
            /// sprite on each of its 5x4 tiles (and the one above the centre), frame
            /// 5 * (dy + 3) + (dx + 2) in its race's block of 32.
            /// </summary>
            public void Castle(int x, int y, Color color, Race race, bool castle, bool random = false)
            {
                castles.AddRange(new byte[] { (byte)x, (byte)y, (byte)color, (byte)race, (byte)(castle ? 1 : 0) });
                castleCount++;
                int block = random || race == Race.NONE ? 0 : ((int)race - 1) * 32;
                for (int dy = -3; dy <= 0; dy++)
                    for (int dx = -2; dx <= 2; dx++)
                    {
                        if (dy == -3 && (dx != 0 || !castle)) continue;
                        MapTile t = Addon(x + dx, y + dy, random ? IcnType.OBJNTWRD : IcnType.OBJNTOWN, block + 5 * (dy + 3) + dx + 2, false, 1000 + castleCount);
                        if (dy >= -1 && !(dy == -1 && (dx == -2 || dx == 2)))
                            t.obj = random ? Maps.Objects.OBJN_RNDCASTLE : Maps.Objects.OBJN_CASTLE;
                    }
                this[x, y].obj = random ? (castle ? Maps.Objects.OBJ_RNDCASTLE : Maps.Objects.OBJ_RNDTOWN) : Maps.Objects.OBJ_CASTLE;
            }
        }

        /// <summary>
        /// NAME.MP2 in the layout MP2.Load reads (README, "Map files"); returns its path.
        /// </summary>
        public static string WriteMap(string name, TestMap map)
        {
            List<byte> file = new List<byte>(new byte[6]) { (byte)map.width, (byte)map.height };
            Color[] slots = { Color.BLUE, Color.GREEN, Color.RED, Color.YELLOW, Color.ORANGE, Color.PURPLE };
            for (int block = 0; block < 3; block++)
                foreach (Color c in slots)
                    file.Add((byte)(map.kingdoms.ContainsKey(c) ? 1 : 0));
            while (file.Count < 37) file.Add(0);
            foreach (Color c in slots)
                file.Add((byte)(map.kingdoms.ContainsKey(c) ? (int)map.kingdoms[c] - 1 : 0));
            while (file.Count < 58) file.Add(0);
            file.AddRange(System.Text.Encoding.ASCII.GetBytes(map.name.PadRight(16).Substring(0, 16)));
            while (file.Count < Maps.MP2.BodyOffset) file.Add(0);
            foreach (MapTile t in map.tiles)
            {
                Le16(file, t.ground);
                file.AddRange(new byte[] { (byte)t.object1, (byte)t.index1, (byte)t.quantity1, (byte)t.quantity2, (byte)t.object2, (byte)t.index2, (byte)t.shape, (byte)t.obj });
                Le32(file, t.uniq1); Le32(file, t.uniq2);
            }
            Le32(file, map.addonCount);
            file.AddRange(map.addons);
            Le16(file, map.castleCount);
            file.AddRange(map.castles);
            string path = Path.Combine(Folder, name + ".MP2");
            File.WriteAllBytes(path, file.ToArray());
            return path;
        }

        /// <summary>
        /// Writes the map and loads it through World.Load into the game's world, dropping the game
        /// start that Load queues for the next frame (tests run no frames).
        /// </summary>
        public static World LoadMap(string name, TestMap map)
        {
            return LoadMap(WriteMap(name, map));
        }

        public static World LoadMap(string path)
        {
            World world = Game.Instance.World;
            world.Load(path);
            Scene.ClearScreenWork();
            return world;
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
