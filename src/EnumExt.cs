namespace Heroes2
{
    public static class EnumExt
    {
        /// <summary>
        /// True when every bit of flag is set in value.
        /// </summary>
        public static bool HasFlag(System.Enum value, System.Enum flag)
        {
            return value.HasFlag(flag);
        }
    }
}
