using System;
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

        public bool isRoad(Direction direct) { throw new NotImplementedException(); }
        public bool isShadow() { throw new NotImplementedException(); }
        public bool isForestsTrees() { throw new NotImplementedException(); }
        public bool isMountsRocs() { throw new NotImplementedException(); }
        public bool TopObjectDisable() { throw new NotImplementedException(); }

        public static Direction GetPassable(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isRoad(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isShadow(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isStream(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isTrees(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isArtesianSpring(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isArtifact(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isBarrier(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isBoat(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isCampFire(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isCastle(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isEvent(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isJail(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isMine(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isMiniHero(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isMonster(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isOasis(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isRandomArtifact(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isRandomArtifact1(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isRandomArtifact2(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isRandomArtifact3(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isRandomCastle(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isRandomMonster(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isRandomResource(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isResource(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isSkeleton(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isStandingStone(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isUltimateArtifact(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isWateringHole(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isWaterResource(TilesAddon ta) { throw new NotImplementedException(); }
        public static bool isWhirlPool(TilesAddon ta) { throw new NotImplementedException(); }
    }
}
