/*
 * Classifies map object kinds for tile logic through one static membership test over a fixed set
 * of object kinds.
 */
namespace Heroes2.Maps {
    public class MP2Tile : Tiles {
        /// <summary>
        /// Returns true for exactly 29 listed object kinds, covering dwellings, altars, castle,
        /// coast, caves and similar sites. Any other value, including one outside the listed cases,
        /// falls through to false. Being static, it needs no tile instance.
        /// </summary>
        public static bool isWeekLife(Objects obj) {
            switch (obj) {
                case Objects.OBJ_ARCHERHOUSE: case Objects.OBJ_GOBLINHUT: case Objects.OBJ_DWARFCOTT: case Objects.OBJ_PEASANTHUT: case Objects.OBJ_DRAGONCITY:
                case Objects.OBJ_WATERWHEEL: case Objects.OBJ_WATCHTOWER: case Objects.OBJ_TREEHOUSE: case Objects.OBJ_TREECITY: case Objects.OBJ_RUINS:
                case Objects.OBJ_THATCHEDHUT: case Objects.OBJ_DESERTTENT: case Objects.OBJ_CASTLE: case Objects.OBJ_WAGONCAMP: case Objects.OBJ_WINDMILL:
                case Objects.OBJ_CITYDEAD: case Objects.OBJ_EXCAVATION: case Objects.OBJ_ARTESIANSPRING: case Objects.OBJ_TROLLBRIDGE: case Objects.OBJ_FIREALTAR:
                case Objects.OBJ_AIRALTAR: case Objects.OBJ_EARTHALTAR: case Objects.OBJ_WATERALTAR: case Objects.OBJ_STABLES: case Objects.OBJ_BARROWMOUNDS:
                case Objects.OBJ_COAST: case Objects.OBJ_HALFLINGHOLE: case Objects.OBJ_CAVE: case Objects.OBJ_MAGICGARDEN:
                    return true;
            }
            return false;
        }
    }
}
