/*
 * Lifetime checks for a visited index and object pair, each returning false for any input.
 */
namespace Heroes2 {
    public class Visit {
        public bool isDayLife(IndexObject visit) { return false; }
        public bool isWeekLife(IndexObject visit) { return false; }
        public bool isMonthLife(IndexObject visit) { return false; }
        public bool isBattleLife(IndexObject visit) { return false; }
    }
}
