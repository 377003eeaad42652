/*
 * Loads a map's body into the shared World. It reads the map size from the header, then one record
 * per tile, then the addons, which are attached to tiles by index, and then the castle list, where
 * random castles and towns get a real race and have their sprites and area adjusted. After the
 * file is closed, hero sprites are matched to free heroes, passability is updated and capturable
 * objects are recorded with their starting owner. Finally the kingdoms receive the castles and
 * heroes.
 */
using System;
using System.IO;
using Heroes2.Engine;
using UnityEngine;

namespace Heroes2.Maps
{
    /// <summary>
    /// Reads the body of a map file: tiles, addons and castles (README, "Map files").
    /// </summary>
    public class MP2 : Map
    {
        /// <summary>
        /// The body starts where the header's description ends (byte 118 + 143).
        /// </summary>
        public const int BodyOffset = 261;

        // Sprite file of each addon object code; a random castle's code is its castle's + 12.
        static readonly IcnType[] icnObjects = {
            IcnType.UNKNOWN, IcnType.ROAD, IcnType.STREAM, IcnType.SHADOW32, IcnType.OBJNTOWN, IcnType.OBJNTWBA,
            IcnType.MTNGRAS, IcnType.TREDECI, IcnType.OBJNRSRC, IcnType.OBJNARTI, IcnType.OBJNMINE, IcnType.OBJNWATR,
            IcnType.OBJNMULT, IcnType.FLAG32, IcnType.MINIHERO, IcnType.MONS32, IcnType.OBJNTWRD,
        };

        public MP2(string path, World world) : base(path, world) { }

        /// <summary>
        /// Checks bounds before indexing the table, so a negative code or a code of 17 or more
        /// gives UNKNOWN instead of throwing.
        /// </summary>
        public static IcnType GetICNObject(int obj)
        {
            return 0 <= obj && obj < icnObjects.Length ? icnObjects[obj] : IcnType.UNKNOWN;
        }

        /// <summary>
        /// The addon object code of a sprite file, -1 for none.
        /// </summary>
        public static int GetObjectCode(IcnType icn)
        {
            // Array.IndexOf returns the first match, so UNKNOWN gives 0, its own table slot, and
            // not -1.
            return Array.IndexOf(icnObjects, icn);
        }

        public override void Load()
        {
            using (StreamFile sf = new StreamFile(File.OpenRead(_path)))
            {
                sf.seek(6);
                _width = (MapSize)sf.ReadByte();
                _height = (MapSize)sf.ReadByte();
                world.Width = _width;
                world.Height = _height;
                world.Vec_Tiles = vec_tiles;

                sf.seek(BodyOffset);
                // The tile count is width times height: bytes of 36 and 36 would give 1296
                // records. Each record is read as one 16-bit, eight 8-bit and two 32-bit values.
                int count = (int)_width * (int)_height;
                for (int i = 0; i < count; i++)
                {
                    MP2Tile tile = new MP2Tile();
                    tile.tileIndex = sf.ReadInt16();
                    tile.objectName1 = sf.ReadByte();
                    tile.indexName1 = sf.ReadByte();
                    tile.quantity1 = sf.ReadByte();
                    tile.quantity2 = sf.ReadByte();
                    tile.objectName2 = sf.ReadByte();
                    tile.indexName2 = sf.ReadByte();
                    tile.shape = sf.ReadByte();
                    tile.generalObject = sf.ReadByte();
                    tile.uniqNumber1 = sf.ReadInt32();
                    tile.uniqNumber2 = sf.ReadInt32();
                    // Tiles are appended in loop order, so vec_tiles[i] is the tile that Init was
                    // given as index i. The later loops rely on this when they call GetPoint(i).
                    tile.Init(i, tile, this);
                    vec_tiles.Add(tile);
                }

                // Each addon names the tile it lies on.
                for (int n = sf.ReadInt32(); n > 0; n--)
                {
                    // A zero or negative count reads no addons. Each record is a 16-bit tile
                    // index, five bytes and two 32-bit numbers, and the same addon is pushed to
                    // both levels of its tile.
                    MP2Addon addon = new MP2Addon();
                    addon.indexAddon = sf.ReadUInt16();
                    addon.objectNameN1 = sf.ReadByte();
                    addon.indexNameN1 = sf.ReadByte();
                    addon.quantityN = sf.ReadByte();
                    addon.objectNameN2 = sf.ReadByte();
                    addon.indexNameN2 = sf.ReadByte();
                    addon.uniqNumberN1 = sf.ReadInt32();
                    addon.uniqNumberN2 = sf.ReadInt32();
                    Tiles tile = world.GetTiles(addon.indexAddon);
                    tile.AddonsPushLevel1(addon);
                    tile.AddonsPushLevel2(addon);
                }

                // Sorting runs once, after every addon is attached, so each tile's order is final
                // before castles and heroes are looked up.
                foreach (Tiles tile in vec_tiles)
                    tile.AddonsSort();

                for (int n = sf.ReadUInt16(); n > 0; n--)
                {
                    // Arguments are evaluated left to right, so x is the first byte and y the
                    // second.
                    Vector2 center = new Vector2(sf.ReadByte(), sf.ReadByte());
                    Color color = (Color)sf.ReadByte();
                    Race race = (Race)sf.ReadByte();
                    bool castle = sf.ReadByte() != 0;

                    Objects obj = world.GetTiles((int)center.x, (int)center.y).GetObject();
                    if (obj == Objects.OBJ_RNDCASTLE || obj == Objects.OBJ_RNDTOWN)
                    {
                        // A random race is the owner's race, or any race for a neutral castle.
                        if (race == Race.RAND)
                            race = color == Color.NONE ? race.GetRand() : Game.Instance.players.GetPlayerRace(color);
                        UpdateRNDSpriteForCastle(center, race, castle);
                        MinimizeAreaForCastle(center);
                    }

                    // Every castle record is kept, random or not, with the race as resolved above.
                    vec_castles.Add(new Castle(center, color, race, castle));
                }
            }

            // Heroes stand on the tiles of their sprites.
            for (int i = 0; i < vec_tiles.Count; i++)
            {
                Tiles tile = vec_tiles[i];
                TilesAddon ta = tile.FindObject(Objects.OBJ_HEROES);
                if (ta == null)
                    continue;

                Pair<Color, Race> colorrace = Tiles.ColorRaceFromHeroSprite(ta);
                // A sprite race of RAND is asked for as NONE. If no hero is free, the tile keeps
                // its hero addon and gets no hero.
                Heroes hero = world.Vec_Heroes.GetFreeman(colorrace.second == Race.RAND ? Race.NONE : colorrace.second);
                if (hero == null)
                    continue;

                hero.SetColor(colorrace.first);
                hero.SetCenter(GetPoint(i));
                // Only an OBJ_HEROES object is reset to OBJ_ZERO; any other object on the tile is
                // left as it is.
                if (tile.GetObject() == Objects.OBJ_HEROES)
                    tile.SetObject(Objects.OBJ_ZERO);
                tile.SetHeroes(hero);
            }

            for (int i = 0; i < vec_tiles.Count; i++)
            {
                vec_tiles[i].UpdatePassable();

                Objects obj = vec_tiles[i].GetObject();
                if (isCaptureObject(obj))
                {
                    CapturedObject co = new CapturedObject();
                    // Only castles take a colour, from the castle found at that point. Other
                    // capturable objects, and castles with no match, start as Color.NONE.
                    Castle castle = obj == Objects.OBJ_CASTLE ? GetCastle(GetPoint(i)) : null;
                    co.Set(obj, castle != null ? castle.GetColor() : Color.NONE);
                    map_captureobj[i] = co;
                }
            }

            world.Vec_Kingdoms.AddCastles(vec_castles);
            world.Vec_Kingdoms.AddHeroes(world.Vec_Heroes);

            // This runs last, after the kingdoms have received their castles and heroes.
            foreach (Color color in world.FileInformation.GetKingdomColors())
                world.GetKingdom(color).ApplyPlayWithStartingHero();
        }
    }
}
