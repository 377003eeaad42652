namespace Heroes2.Engine
{
    /// <summary>
    /// Where a sprite is shown; VectorExtensions.Convert scales positions for each.
    /// </summary>
    public enum TextureTarget
    {
        MainScreen,
        UI,
        WorldView,
        ScreenView,
    }
}
