/*
 * Pairs a resource type with an amount and tests the type half.
 */
namespace Heroes2 {
    public class ResourceCount : Pair<ResourceType, int> {
        public ResourceCount() { }
        public ResourceCount(ResourceType type, int count) {
            first = type;
            second = count;
        }
        public bool isResource(ResourceType res) { return res == first; }
        /// <summary>
        /// Returns false for every instance, whatever its type or count.
        /// </summary>
        public bool isValid() { return false; }
    }
}
