using UnityEngine;
using System;
using System.IO;
using Heroes2.Engine;

namespace Heroes2.Tools
{
    /// <summary>
    /// Writes each tile of a tile file as a PNG into a folder named after the file.
    /// </summary>
    public class Til2Img
    {
        public Til2Img() { }

        public void Convert(string path, string directory)
        {
            if (!File.Exists(path))
            {
                return;
            }

            using (StreamFile fileStream = new StreamFile(File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read)))
            {
                // read head
                int count = fileStream.getLE16();

                // read total file size if possible
                int fileSize = fileStream.getLE32();
                // create directory from file name without .icn
                // following original data handling

                System.IO.FileInfo info = new System.IO.FileInfo(path);
                // Only a ".icn" suffix is stripped, so other extensions stay in the folder name.
                string name = info.Name.ToLower().Replace(".icn", string.Empty);

                /// create sprite
                string dir = Path.Combine(directory, name);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                ///read til
                long length = fileStream.BaseStream.Length;
                int tiles = fileStream.getLE16();
                int height = fileStream.getLE16();
                int width = fileStream.getLE16();
                // Asks for the full stream length, but ReadBytes returns only what remains after
                // the head.
                byte[] buf = fileStream.ReadBytes((int)length);
                H2Palette pal = new H2Palette();
                pal.Init();

                for (int i = 0; i < tiles; i++)
                {
                    // Tile i starts at width × height × i bytes into the data.
                    int offset = width * height * i;
                    if (offset < buf.Length)
                    {
                        Texture2D texture = Til.Draw(buf, offset, width, height, 0, pal);
                        texture.name = Path.GetFileNameWithoutExtension(path).ToLower() + (i + string.Empty).PadLeft(4, '0');
                        File.WriteAllBytes(Path.Combine(dir, texture.name + ".png"), texture.EncodeToPNG());
                    }
                }
            }
        }
    }
}
