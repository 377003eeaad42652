namespace Heroes2
{
    /// <summary>
    /// A mask of mode bits. The hero modes are the HeroMode values.
    /// </summary>
    public class Modes
    {
        public const int ST_INGAME = 1;
        public const int IDENTIFYHERO = 2;
        public const int DISABLEHIRES = 4;
        public const int SLEEPER = (int)HeroMode.SLEEPER;

        int modes;

        public Modes() { }

        public bool IsMode(int mode)
        {
            return (modes & mode) != 0;
        }

        public void SetMode(int mode)
        {
            modes |= mode;
        }

        public void ResetModes(int mode)
        {
            modes &= ~mode;
        }
    }
}
