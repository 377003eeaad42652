/*
 * A changeable generic pair; the parameterless constructor leaves both values at their type
 * defaults.
 */
namespace Heroes2
{
    public class Pair<T, T1>
    {
        public Pair()
        {
        }

        public Pair(T f, T1 s)
        {
            this.first = f;
            this.second = s;
        }

        public T first { get; set; }

        public T1 second { get; set; }
    }
}
