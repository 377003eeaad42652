/*
 * Holds one integer Index that callers set and read, and nothing else.
 */
namespace Heroes2
{
    public class UpdateTile
    {
        public UpdateTile()
        {
        }

        public int Index
        {
            get; set;
        }
    }
}
