/*
 * Pairs a tile index with an object kind and tests each half for equality.
 */
namespace Heroes2 {
    public class IndexObject : Pair<int, Heroes2.Maps.Objects> {
        public IndexObject(int t, Heroes2.Maps.Objects o) : base(t, o) { }
        public bool isIndex(int index) { return index == first; }
        public bool isObject(Heroes2.Maps.Objects @object) { return @object == second; }
    }
}
