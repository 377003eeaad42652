/*
 * Checks that ICN sprite frames, TIL tiles and 82M sounds written by DataFiles come back correctly
 * through the game's loaders and export tools. Each test first writes its own asset into
 * DataFiles.Folder. It then reads the asset through Agg, Til, Icn2Img or Til2Img and compares
 * pixels, file names or bytes with what it wrote. The frame builders return new objects on every
 * call, so no two tests share a byte array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Heroes2.Tools;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Heroes2.Tests
{
    using Color = UnityEngine.Color;

    public class AssetTests
    {
        /// <summary>
        /// Every shadow pixel must equal this colour exactly, since the assertions compare colours
        /// with Equal and no tolerance.
        /// </summary>
        static readonly Color Shadow = new Color(0f, 0f, 0f, 0.2509804f);

        // Rows from the top: 10 20 _ 30 / 40 40 40 _ / 50 50 50 50.
        static DataFiles.Frame Palette4x3()
        {
            return new DataFiles.Frame { width = 4, height = 3, offsetX = 5, offsetY = -3,
                data = new byte[] { 0x02, 10, 20, 0x81, 0x01, 30, 0x00, 0xC3, 40, 0x00, 0xC1, 4, 50, 0x80 } };
        }

        // The same shape in shadow only.
        static DataFiles.Frame Shadow4x3()
        {
            // Read back through GetICN, this type-32 frame gives Shadow wherever Palette4x3 has a
            // palette pixel and clear where it has a gap, as the first test checks.
            return new DataFiles.Frame { width = 4, height = 3, type = 32,
                data = new byte[] { 0x02, 0x81, 0x01, 0x00, 0x03, 0x00, 0x04, 0x80 } };
        }

        [Fact]
        public void GetICNDrawsFramesThroughThePalette()
        {
            // Two frames are written, so indexes 0 and 1 exist and index 2 does not.
            DataFiles.WriteIcn("ADVBWIN", Palette4x3(), Shadow4x3());

            Texture2DWithHeader frame = Agg.GetICN(IcnType.ADVBWIN, 0);
            Texture2D shadow = Agg.GetICN(IcnType.ADVBWIN, 1).Texture;
            Assert.Equal(4, frame.Texture.width);
            Assert.Equal(3, frame.Texture.height);
            Assert.Equal(5, frame.Header.offsetX);
            Assert.Equal(-3, frame.Header.offsetY);
            // Expected palette index of each pixel, rows from the top, with -1 for a transparent
            // pixel.
            int[,] top = { { 10, 20, -1, 30 }, { 40, 40, 40, -1 }, { 50, 50, 50, 50 } };
            for (int row = 0; row < 3; row++)
                for (int x = 0; x < 4; x++)
                {
                    int i = top[row, x];
                    // Texture rows count from the bottom, so row 0 of the table is y = 2. For
                    // example, the 30 at top[0, 3] is read from GetPixel(3, 2).
                    Assert.Equal(i < 0 ? Color.clear : DataFiles.PaletteColor(i), frame.Texture.GetPixel(x, 2 - row));
                    Assert.Equal(i < 0 ? Color.clear : Shadow, shadow.GetPixel(x, 2 - row));
                }
            // Asking past the last written frame throws instead of returning a blank texture.
            Assert.Throws<KeyNotFoundException>(() => Agg.GetICN(IcnType.ADVBWIN, 2));
        }

        [Fact]
        public void ExportToolsWriteOnePngPerFrameAndTile()
        {
            string output = Path.Combine(DataFiles.Folder, "export");
            DataFiles.WriteIcn("EXPMRL", Palette4x3(), Shadow4x3());
            string icn = Path.Combine(DataFiles.Folder, "EXPMRL.ICN");
            // Other readers hold the files open while they are converted.
            using (File.OpenRead(icn))
                new Icn2Img { OutputAssets = true }.Convert(IcnType.EXPMRL, icn, output);
            // Frames land in a lower-case subfolder named after the ICN, numbered with four digits
            // from 0000.
            string dir = Path.Combine(output, "expmrl");
            // The names are sorted because Directory.GetFiles gives no fixed order.
            Assert.Equal(new[] { "expmrl0000.png", "expmrl0001.png" }, Directory.GetFiles(dir, "*.png").Select(Path.GetFileName).OrderBy(n => n));
            string spec = File.ReadAllText(Path.Combine(dir, "spec.xml"));
            // spec.xml records the frame count and each frame's offsets, here frame 0's 5 and -3.
            Assert.Contains("count=\"2\"", spec);
            Assert.Contains("ox=\"5\" oy=\"-3\"", spec);

            // Three 2×2 tiles whose pixels t*4 + y*2 + x give tile t the values 4t to 4t+3, so no
            // two tiles are alike.
            DataFiles.WriteTil("EXPTIL", 3, 2, 2, (t, x, y) => (byte)(t * 4 + y * 2 + x));
            string til = Path.Combine(DataFiles.Folder, "EXPTIL.TIL");
            using (File.OpenRead(til))
                new Til2Img().Convert(til, output);
            // Unlike the ICN case, the tile folder keeps the .til extension in its name.
            string[] tiles = Directory.GetFiles(Path.Combine(output, "exptil.til"), "*.png").Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "exptil0000.png", "exptil0001.png", "exptil0002.png" }, tiles);
        }

        [Fact]
        public void GetTILGivesEachShape()
        {
            // The game asks fog tiles 0 to 33 only, so tile 34 is this test's own.
            DataFiles.WriteTil("CLOF32", 35, 3, 2, (t, x, y) => (byte)(t * 5 + y * 3 + x));
            // Tile 34 holds 170 + 3y + x, so its rows are 170..172 and 173..175. The expected
            // top-left corners show shape 1 mirrored left to right, shape 2 top to bottom, and
            // shape 3 both.
            int[] topLeft = { 170, 172, 173, 175 };
            for (int shape = 0; shape < 4; shape++)
            {
                Texture2D tile = Til.GetTIL(TilType.CLOF32, 34, shape);
                Assert.Equal(3, tile.width);
                Assert.Equal(2, tile.height);
                Assert.Equal(DataFiles.PaletteColor(topLeft[shape]), tile.GetPixel(0, 1));
                // Opposite corners of the tile always add to 170 + 175 = 345, so in every shape
                // the bottom-right pixel is 345 minus the top-left one.
                Assert.Equal(DataFiles.PaletteColor(345 - topLeft[shape]), tile.GetPixel(2, 0));
            }
        }

        [Fact]
        public void PlaySoundWritesTheWavAndPlaysItNextFrame()
        {
            // Six unsigned 8-bit samples, written raw as the .82M file.
            byte[] samples = { 0, 64, 128, 192, 255, 7 };
            File.WriteAllBytes(Path.Combine(DataFiles.Folder, "BUILDTWN.82M"), samples);
            GameObject host = new GameObject("sound");
            BaseGameBehavior behavior = host.AddComponent<BaseGameBehavior>();
            behavior.audio = host.AddComponent<AudioSource>();

            // PlaySound only queues the sound. The WAV file and the PlayOneShot log line both
            // appear once Update has run.
            Agg.PlaySound(M82.BUILDTWN);
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            // Console output is captured to catch the PlayOneShot line. It is restored in finally,
            // so a failing Update does not leave later tests writing into this StringWriter.
            Console.SetOut(log);
            try { behavior.Update(); }
            finally { Console.SetOut(console); }
            Object.Destroy(host);

            byte[] wav = File.ReadAllBytes(Path.Combine(DataFiles.Folder, "BUILDTWN.WAV"));
            // A 44-byte header comes before the samples, giving 44 + 6 = 50 bytes.
            Assert.Equal(44 + samples.Length, wav.Length);
            Assert.Equal("RIFF", Encoding.ASCII.GetString(wav, 0, 4));
            // The RIFF size counts everything after the first 8 bytes: 50 - 8 = 42 = 36 + 6.
            Assert.Equal(36 + samples.Length, BitConverter.ToInt32(wav, 4));
            Assert.Equal("WAVEfmt ", Encoding.ASCII.GetString(wav, 8, 8));
            Assert.Equal("data", Encoding.ASCII.GetString(wav, 36, 4));
            // The data chunk size equals the sample count, and the samples follow unchanged.
            Assert.Equal(samples.Length, BitConverter.ToInt32(wav, 40));
            Assert.Equal(samples, wav.Skip(44));
            Assert.Contains("PlayOneShot BUILDTWN", log.ToString());
        }
    }
}
