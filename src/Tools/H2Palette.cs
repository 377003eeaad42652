/*
 * Builds a list of Unity colors from the byte triples in Palette.kb_pal, with one color for every
 * three bytes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Heroes2.Tools
{
    using Color = UnityEngine.Color;
    public class H2Palette
    {
        /// Palette of color for Heroes 2...!
        public List<Color> pal_colors = new List<Color>();

        public H2Palette()
        {

        }

        public void Init()
        {
            //init palette,
            int len = Palette.kb_pal.Length / 3;
            for (int index = 0; index < len; index++)
            {
                int offset = index * 3;
                // Each channel byte is shifted left by two and divided by 255, so a byte of 63
                // becomes 252/255, about 0.988; alpha stays 1.
                Color c = new Color((Palette.kb_pal[offset] << 2) / 255f, (Palette.kb_pal[offset + 1] << 2) / 255f, (Palette.kb_pal[offset + 2] << 2) / 255f);
                pal_colors.Add(c);
            }
        }
    }
}
