/*
 * Holds the game's fixed screen size of 640 by 480 as one shared static value.
 */
namespace Heroes2
{
    public struct DisplaySize
    {
        public int width;
        public int height;
    }

    public static class GameDef
    {
        // The game's screen
        public static DisplaySize display = new DisplaySize { width = 640, height = 480 };
    }
}
