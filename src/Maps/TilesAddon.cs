using UnityEngine;

namespace Heroes2.Maps
{
    /// <summary>
    /// One sprite laid on a tile: its object code (the sprite file, see MP2.GetICNObject), its frame
    /// and level, and the uniq number of the map object it belongs to.
    /// </summary>
    public class TilesAddon
    {
        public int level;
        public int uniq;
        public Objects @object;
        public int index;

        public TilesAddon(int level, int uniq, Objects obj, int index)
        {
            this.level = level;
            this.uniq = uniq;
            this.@object = obj;
            this.index = index;
        }

        public GameObject Sprite { get; set; }

        public bool isUniq(int uid) { return uniq == uid; }

        IcnType ICN() { return MP2.GetICNObject((int)@object); }

        static bool Is(TilesAddon ta, IcnType icn, int first, int last)
        {
            return ta.ICN() == icn && first <= ta.index && ta.index <= last;
        }

        /// <summary>
        /// A road frame is a mask of the sides the road leads to: 1 top, 2 right, 4 bottom, 8 left;
        /// the centre is always on the road.
        /// </summary>
        public bool isRoad(Direction direct)
        {
            if (ICN() != IcnType.ROAD)
                return false;
            Direction road = Direction.CENTER;
            if ((index & 1) != 0) road |= Direction.TOP;
            if ((index & 2) != 0) road |= Direction.RIGHT;
            if ((index & 4) != 0) road |= Direction.BOTTOM;
            if ((index & 8) != 0) road |= Direction.LEFT;
            return (road & direct) != 0;
        }

        public bool isShadow() { return ICN() == IcnType.SHADOW32; }
        public bool isForestsTrees() { return ICN() == IcnType.TREDECI; }
        public bool isMountsRocs() { return ICN() == IcnType.MTNGRAS; }

        // An obstacle closes the tile it lies on.
        public bool TopObjectDisable() { return GetPassable(this) == Direction.UNKNOWN; }

        /// <summary>
        /// Mountains, trees, castles and mines close their tile; other sprites leave it open.
        /// </summary>
        public static Direction GetPassable(TilesAddon ta)
        {
            switch (ta.ICN())
            {
                case IcnType.MTNGRAS:
                case IcnType.TREDECI:
                case IcnType.OBJNTOWN:
                case IcnType.OBJNTWRD:
                case IcnType.OBJNMINE:
                    return Direction.UNKNOWN;
                default:
                    return DirectionConst.DIRECTION_ALL;
            }
        }

        public static bool isRoad(TilesAddon ta) { return ta.ICN() == IcnType.ROAD; }
        public static bool isShadow(TilesAddon ta) { return ta.isShadow(); }
        public static bool isStream(TilesAddon ta) { return ta.ICN() == IcnType.STREAM; }
        public static bool isTrees(TilesAddon ta) { return ta.isForestsTrees(); }
        public static bool isCastle(TilesAddon ta) { return ta.ICN() == IcnType.OBJNTOWN; }
        public static bool isRandomCastle(TilesAddon ta) { return ta.ICN() == IcnType.OBJNTWRD; }
        public static bool isMiniHero(TilesAddon ta) { return ta.ICN() == IcnType.MINIHERO; }
        // Mine frames: 0 ore, 1 sulfur, 2 crystal, 3 gems, 4 gold.
        public static bool isMine(TilesAddon ta) { return ta.ICN() == IcnType.OBJNMINE; }
        // Monster frames are monster ids; 200 and on are random monsters.
        public static bool isMonster(TilesAddon ta) { return Is(ta, IcnType.MONS32, 0, 199); }
        public static bool isRandomMonster(TilesAddon ta) { return Is(ta, IcnType.MONS32, 200, 254); }
        // Artifact frames are artifact ids; 200-203 random ones, 204 the ultimate one.
        public static bool isArtifact(TilesAddon ta) { return Is(ta, IcnType.OBJNARTI, 0, 199); }
        public static bool isRandomArtifact(TilesAddon ta) { return Is(ta, IcnType.OBJNARTI, 200, 200); }
        public static bool isRandomArtifact1(TilesAddon ta) { return Is(ta, IcnType.OBJNARTI, 201, 201); }
        public static bool isRandomArtifact2(TilesAddon ta) { return Is(ta, IcnType.OBJNARTI, 202, 202); }
        public static bool isRandomArtifact3(TilesAddon ta) { return Is(ta, IcnType.OBJNARTI, 203, 203); }
        public static bool isUltimateArtifact(TilesAddon ta) { return Is(ta, IcnType.OBJNARTI, 204, 204); }
        // Resource frames: 0-6 wood, mercury, ore, sulfur, crystal, gems, gold; 7 chest, 8 lamp,
        // 9 campfire, 10 random resource.
        public static bool isResource(TilesAddon ta) { return Is(ta, IcnType.OBJNRSRC, 0, 8); }
        public static bool isCampFire(TilesAddon ta) { return Is(ta, IcnType.OBJNRSRC, 9, 9); }
        public static bool isRandomResource(TilesAddon ta) { return Is(ta, IcnType.OBJNRSRC, 10, 10); }
        // Water frames: 0 bottle, 1 chest, 2 flotsam, 3 survivor, 4 whirlpool, 5 boat.
        public static bool isWaterResource(TilesAddon ta) { return Is(ta, IcnType.OBJNWATR, 0, 3); }
        public static bool isWhirlPool(TilesAddon ta) { return Is(ta, IcnType.OBJNWATR, 4, 4); }
        public static bool isBoat(TilesAddon ta) { return Is(ta, IcnType.OBJNWATR, 5, 5); }
        // Other sites: 0 skeleton, 1 standing stones, 2 oasis, 3 watering hole, 4 artesian spring,
        // 5 jail, 6 barrier, 7 event.
        public static bool isSkeleton(TilesAddon ta) { return Is(ta, IcnType.OBJNMULT, 0, 0); }
        public static bool isStandingStone(TilesAddon ta) { return Is(ta, IcnType.OBJNMULT, 1, 1); }
        public static bool isOasis(TilesAddon ta) { return Is(ta, IcnType.OBJNMULT, 2, 2); }
        public static bool isWateringHole(TilesAddon ta) { return Is(ta, IcnType.OBJNMULT, 3, 3); }
        public static bool isArtesianSpring(TilesAddon ta) { return Is(ta, IcnType.OBJNMULT, 4, 4); }
        public static bool isJail(TilesAddon ta) { return Is(ta, IcnType.OBJNMULT, 5, 5); }
        public static bool isBarrier(TilesAddon ta) { return Is(ta, IcnType.OBJNMULT, 6, 6); }
        public static bool isEvent(TilesAddon ta) { return Is(ta, IcnType.OBJNMULT, 7, 7); }
    }
}
