/*
 * Reads an ICN sprite archive and turns each sprite into a Texture2D. The archive holds a 16-bit
 * sprite count, a 32-bit size, then one 13-byte header per sprite, followed by run-length encoded
 * pixel data. Convert reads every header first, then seeks to each sprite's data, sizes it from
 * the next header's offset, and decodes it into a cleared texture with one of two decoders picked
 * by the header's type byte. When OutputAssets is set, it also writes each texture as a PNG and
 * builds a spec.xml that lists sprite names and offsets. GetTexture finds a texture by name in a
 * list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using Heroes2.Engine;

namespace Heroes2.Tools
{
    using Color = UnityEngine.Color;
    public class Icn2Img
    {
        /// <summary>
        /// When true, Convert creates the output folder and writes spec.xml and PNG files; when
        /// false it only returns the decoded textures.
        /// </summary>
        public bool OutputAssets { get; set; }

        /// <summary>
        /// Get Texture By Name.
        /// </summary>
        public static Texture2D GetTexture(string name, List<Texture2D> list)
        {
            foreach(Texture2D tex in list)
            {
                // Both sides are lowercased, so the lookup ignores case; the first match in list
                // order is returned, and null when nothing matches.
                if((tex.name.ToLower() == name.ToLower()))
                {
                    return tex;
                }
            }
            return null;
        }

        /// <summary>
        /// Convert Icn to Sprites.
        /// </summary>
        ///
        public List<Texture2DWithHeader> Convert(IcnType type, string path, string directory)
        {
            List<Texture2DWithHeader> result = new List<Texture2DWithHeader>();
            // A missing file yields an empty list instead of an exception.
            if(!File.Exists(path))
            {
                return result;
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
                // The name is lowercased before ".icn" is removed, so "Sample.ICN" becomes
                // "sample" and names the output folder.
                string name = info.Name.ToLower().Replace(".icn",string.Empty);

                /// create sprite
                string dir = Path.Combine(directory,name);
                if(OutputAssets && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                /// initial spec
                string specPath = Path.Combine(dir, "spec.xml");
                if (OutputAssets)
                {
                    // AppendAllText creates spec.xml if it is absent and otherwise adds to it; the
                    // icn element opened here is closed after the sprite loop.
                    File.AppendAllText(specPath, "<?xml version=\"1.0\" ?>" + "<icn name=\"" + name + ".icn" + "\" count=\"" + count + "\">");
                }

                //just for calculating offset
                long index = fileStream.tell();
                
                // All headers are read before any pixel data because each sprite's byte length
                // depends on the next header's offsetData; offsets count from the position just
                // after the six-byte head, held in index.
                List<IcnHeader> headers = new List<IcnHeader>();
                // read offset header, every header is 13 bytes
                for (int i = 0; i < count; i++)
                {
                    // Each header takes 13 bytes: four 16-bit values, one type byte and a 32-bit
                    // data offset.
                    IcnHeader header = new IcnHeader();
                    header.offsetX = fileStream.getLE16();
                    header.offsetY = fileStream.getLE16();
                    header.width = fileStream.getLE16();
                    header.height = fileStream.getLE16();
                    header.type = fileStream.ReadByte();
                    header.offsetData = fileStream.getLE32();
                    headers.Add(header);
                }

                // make sprites
                for (int i = 0; i < count; i++)
                {

                    // A sprite's length is the gap to the next sprite's offset, or fileSize minus
                    // its own offset for the last one; with offsets 0 and 120 and fileSize 300,
                    // the sprites get 120 and 180 bytes.
                    IcnHeader icnHeader = headers[i];
                    /// translate bytes
                    /// we determine this when use offset
                    /// to next sprite
                    int bytesLen = i + 1 != count ? headers[i + 1].offsetData - icnHeader.offsetData : fileSize - icnHeader.offsetData;
                    // A negative length, which comes from offsets that do not ascend, is set to
                    // zero so ReadBytes gets a valid count and the sprite stays blank.
                    if (bytesLen < 0)
                    {
                        bytesLen = 0;
                    }

                    // move back
                    fileStream.seek(index + icnHeader.offsetData);

                    // The seek above is needed because the header loop left the stream after the
                    // last header, while each sprite's data starts at index plus its own offset.
                    byte[] bytes = fileStream.ReadBytes(bytesLen);

                    Texture2D texture = new Texture2D(icnHeader.width, icnHeader.height);

                    // store texture with header
                    Texture2DWithHeader textureHeader = new Texture2DWithHeader();
                    textureHeader.Texture = texture;
                    textureHeader.Header = icnHeader;

                    // The name is the lowercased type plus the zero-padded 0-based index, so
                    // sprite 7 ends in "0007"; an index above 9999 just grows longer.
                    texture.name = type.ToString().ToLower() + (i + string.Empty).PadLeft(4, '0');
                    string spriteFilePath = Path.Combine(dir, texture.name + ".png");
                    if(OutputAssets)
                    {
                        // The spec index is 1-based, while the texture name uses the 0-based i.
                        File.AppendAllText(specPath, " <sprite index=\"" + (i + 1) + "\" name=\"" + texture.name + ".png\" ox=\"" + icnHeader.offsetX + "\" oy=\"" + icnHeader.offsetY + "\"/>");
                    }

                    // Every pixel is first set to Color.clear, so any pixel the decoders skip
                    // stays transparent.
                    Color[] pixels = new Color[icnHeader.width * icnHeader.height];
                    for (var p = 0; p < pixels.Length; p++)
                    {
                        pixels[p] = Color.clear;
                    }
                    texture.SetPixels(pixels);

                    // A type byte of 32 selects the shadow-only decoder; any other value uses the
                    // palette decoder.
                    if (icnHeader.type == 32)
                    {
                        SpriteDrawICNv2(texture, bytes);
                    }
                    else
                    {
                        SpriteDrawICNv1(texture, bytes);
                    }

                    // Apply commits the SetPixel writes to the texture before it is stored and
                    // encoded.
                    texture.Apply();


                    // store
                    result.Add(textureHeader);

                    if (OutputAssets)
                    {
                        File.WriteAllBytes(spriteFilePath, texture.EncodeToPNG());
                    }
                }

                if (OutputAssets)
                {
                    File.AppendAllText(specPath, "</icn>");
                }
            }

            return result;
        }

        /// <summary>
        /// Decodes rows from the top of the image down, since Unity's y=0 is the bottom row. A 0
        /// byte starts the next row, 1–127 draws that many shadow pixels, 128 stops, and 129–255
        /// skips the byte minus 128 pixels. For example, 0x83 0x02 skips 3 pixels and then shadows
        /// x=3 and x=4.
        /// </summary>
        private void SpriteDrawICNv2(Texture2D im, byte[] buf)
        {

            // Shadow is black at alpha 0.2509804, which is 64/255.
            Color shadow = new Color(0f, 0f, 0f, 0.2509804f);

            int x = 0;
            int y = im.height - 1;
            int buf_len = buf.Length;
            int count;

            int buf_index = 0;
            H2Palette h2Pal = new H2Palette();
            h2Pal.Init();
            while (buf_index < buf_len)
            {
                if (buf[buf_index] == 0)
                {
                    // skip 1 y
                    y--;
                    x = 0;
                    ++buf_index;
                }
                else if (128 > buf[buf_index])
                {
                    count = buf[buf_index];
                    while ((count--!=0))
                    {
                        im.SetPixel(x, y, shadow);
                        ++x;
                    }
                    ++buf_index;
                }
                else if (128 == buf[buf_index])
                {
                    // stop
                    break;
                }
                else
                {
                    x += (buf[buf_index] - 128);
                    ++buf_index;
                }
                ///whatif while is fucking exceed, need passthrough
                if (buf_index >= buf_len)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// An index past the end of the palette maps to transparent instead of throwing.
        /// </summary>
        private static Color PaletteColor(H2Palette pal, byte index)
        {
            return index < pal.pal_colors.Count ? pal.pal_colors[index] : Color.clear;
        }

        /// <summary>
        /// Uses the same top-down row order as SpriteDrawICNv2, with more commands: 0 starts the
        /// next row, 1–127 copies that many following bytes as palette indexes, 0x80 stops,
        /// 0x81–0xBF skips the byte minus 0x80 pixels, 0xC0 draws a shadow run, 0xC1 draws a run of
        /// one color with an explicit count, and 0xC2–0xFF draws a run of one color whose count is
        /// the byte minus 0xC0.
        /// </summary>
        private void SpriteDrawICNv1(Texture2D im, byte[] buf)
        {
            Color shadow = new Color(0f, 0f, 0f, 0.2509804f);
            int x = 0;
            int y = im.height - 1;
            int buf_len = buf.Length;
            int count;

            int buf_index = 0;
            H2Palette h2Pal = new H2Palette();
            h2Pal.Init();

            while (buf_index < buf_len)
            {
                /// 1 onto y
                if (buf[buf_index] == 0x00)
                {
                    --y;
                    x = 0;
                    ++buf_index;
                }
                else if (0x80 > buf[buf_index])
                {
                    // copy buf[ph0]
                    count = buf[buf_index];
                    ++buf_index;

                    // The copy also stops at the end of buf, so a cut-short literal run draws only
                    // the bytes present; 0x03 0x10 0x11 0x12 draws palette entries 16, 17 and 18.
                    while (count-- > 0 && buf_index < buf_len)
                    {
                        ///Must to draw here else its black.
                        im.SetPixel(x, y, PaletteColor(h2Pal, buf[buf_index]));
                        ++x;
                        ++buf_index;
                    }

                }
                else if (0x80 == buf[buf_index])
                {
                    // stop
                    break;
                }
                else if (0xC0 > buf[buf_index])
                {   //0x80 < buf[buf_index] < C0
                    // For example, 0x85 moves x right by 5 and leaves those pixels clear.
                    x += buf[buf_index] - 0x80;
                    ++buf_index;
                }
                else if (0xC0 == buf[buf_index])
                {  //-/\
                    ++buf_index;
                    if (buf_index >= buf_len)
                    {
                        break;
                    }
                    // count and type[ph2]
                    if (buf[buf_index] % 4 > 0)
                    {
                        // The shadow count is the next byte modulo 4; when that is zero, the byte
                        // after it is the count. So 0xC0 0x06 gives 2 shadows and 0xC0 0x04 0x0A
                        // gives 10.
                        count = buf[buf_index] % 4;
                    }
                    else
                    {
                        ++buf_index;
                        if (buf_index >= buf_len)
                        {
                            break;
                        }
                        count = buf[buf_index];
                    }

                    while (count-- > 0)
                    {
                        im.SetPixel(x, y, shadow);
                        ++x;
                    }

                    // This steps past the count byte so the next command is read.
                    ++buf_index;
                }
                else if (0xC1 == buf[buf_index])
                {
                    /// move to next index
                    ++buf_index;
                    if (buf_index >= buf_len)
                    {
                        break;
                    }

                    /// count of pixels follow
                    count = buf[buf_index];

                    /// Skip type
                    ++buf_index;
                    if (buf_index >= buf_len)
                    {
                        break;
                    }
                    while (count-- > 0)
                    {
                        // Every pixel in the run reuses the one color byte; 0xC1 0x05 0x20 paints
                        // five pixels with palette entry 32.
                        im.SetPixel(x, y, PaletteColor(h2Pal, buf[buf_index]));
                        ++x;
                    }

                    ++buf_index;
                }
                else
                {
                    /// count of pixels follow
                    count = buf[buf_index] - 0xC0;

                    /// type = 0xC1
                    ++buf_index;
                    if (buf_index >= buf_len)
                    {
                        break;
                    }
                    while (count-- > 0)
                    {
                        // The count is the command byte minus 0xC0, so 0xC3 0x20 paints three
                        // pixels with palette entry 32.
                        im.SetPixel(x, y, PaletteColor(h2Pal, buf[buf_index]));
                        ++x;
                    }

                    // This consumes the color byte so decoding resumes at the next command.
                    ++buf_index;
                }
                ///whatif while is fucking exceed, need passthrough
                if (buf_index >= buf_len)
                {
                    break;
                }
            }
        }
    }
}
