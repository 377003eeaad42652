using System;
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
        public static Texture2D GetTIL(TilType type, int index, int shape)
        {
            throw new NotImplementedException();
        }
    }
}
