/*
 * An empty subclass giving a name to a std_list of integer map indexes.
 */
namespace Heroes2.Maps
{
    public class MapsIndexes : std_list<int>
    {
        public MapsIndexes()
        { }
    }
}
