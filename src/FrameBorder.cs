/*
 * Declares an empty frame border class with only a parameterless constructor.
 */
namespace Heroes2
{
    public class FrameBorder
    {
        public FrameBorder() { }
    }
}
