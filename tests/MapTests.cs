/*
 * Builds small test maps in memory, writes them through the DataFiles helpers and loads them into
 * a World. The tests then check what the loader made of ground, roads and addons, passability,
 * castles and towns, heroes, owned sites, fog, neighbouring tiles and a truncated file. Tile
 * indices are y * width + x throughout, so on a 16-wide map (9, 8) is 8 * 16 + 9 = 137. Each test
 * builds its own map and world. The fog test also draws sprites into the scene and destroys them
 * at its end.
 */
using System.Linq;
using Heroes2.Maps;
using UnityEngine;
using Xunit;

namespace Heroes2.Tests
{
    public class MapTests
    {
        /// <summary>
        /// Every direction flag, CENTER included; the tests expect a fully open tile to report
        /// exactly this set.
        /// </summary>
        const Direction All = Direction.TOP_LEFT | Direction.TOP | Direction.TOP_RIGHT | Direction.RIGHT | Direction.BOTTOM_RIGHT | Direction.BOTTOM | Direction.BOTTOM_LEFT | Direction.LEFT | Direction.CENTER;

        [Fact]
        public void LoadReadsTilesCastlesHeroesAndSites()
        {
            DataFiles.TestMap map = new DataFiles.TestMap(16, 10) { name = "Two kingdoms" };
            map.kingdoms[Color.BLUE] = Race.KNGT;
            map.kingdoms[Color.RED] = Race.BARB;
            // The block x 12..15, y 7..9 takes ground 10, which the assertions below expect to
            // read as water.
            for (int x = 12; x < 16; x++)
                for (int y = 7; y < 10; y++)
                    map[x, y].ground = 10;
            for (int x = 2; x < 11; x++)
                map.Addon(x, 6, IcnType.ROAD, 2 | 8);
            map.Addon(1, 8, IcnType.TREDECI, 0, false, 50).obj = Objects.OBJ_TREES;
            map.Addon(1, 8, IcnType.TREDECI, 1, true, 50);
            map.Castle(4, 4, Color.BLUE, Race.KNGT, true);
            // Red's castle record has Race.RAND, and the loader is expected to give it the red
            // kingdom's race, BARB.
            map.Castle(11, 4, Color.RED, Race.RAND, true, true);
            map.Addon(7, 8, IcnType.MINIHERO, 0).obj = Objects.OBJ_HEROES;
            map.Addon(9, 8, IcnType.OBJNMINE, 2).obj = Objects.OBJ_MINES;
            DataFiles.MapTile resource = map.Addon(5, 8, IcnType.OBJNRSRC, 0);
            resource.obj = Objects.OBJ_RESOURCE;
            resource.quantity1 = (int)ResourceType.WOOD;
            resource.quantity2 = 5;

            // Another reader holds the map open while it loads.
            string path = DataFiles.WriteMap("world", map);
            World world;
            // The loader is expected to read the file while this read handle is still open.
            using (System.IO.File.OpenRead(path))
                world = DataFiles.LoadMap(path);

            // Kingdom colours come back in the order blue, red.
            Assert.Equal(new[] { Color.BLUE, Color.RED }, world.FileInformation.GetKingdomColors());

            // Ground, objects and addons
            Assert.True(world.GetTiles(13, 8).isWater());
            Assert.Equal(GroundType.GRASS, world.GetTiles(0, 0).GetGround());
            Assert.True(world.GetTiles(5, 6).isRoad(Direction.LEFT));
            Assert.False(world.GetTiles(5, 6).isRoad(Direction.TOP));
            Assert.Equal(Objects.OBJ_TREES, world.GetTiles(1, 8).GetObject());
            Assert.Equal(Objects.OBJ_RESOURCE, world.GetTiles(5, 8).GetObject());
            // The resource record's quantity2, 5, is the count QuantityResourceCount reports in
            // its second field.
            Assert.Equal(5, world.GetTiles(5, 8).QuantityResourceCount().second);
            Assert.Equal(0, world.GetTiles(5, 8).FindObject(Objects.OBJ_RESOURCE).index);
            Assert.Equal(2, world.GetTiles(9, 8).FindObject(Objects.OBJ_MINES).index);

            // A castle opens only to its entrance.
            Assert.Equal(Direction.BOTTOM | Direction.CENTER, world.GetTiles(4, 4).GetPassable());
            Assert.Equal(Direction.UNKNOWN, world.GetTiles(3, 4).GetPassable());

            // The random castle became a barbarian castle, the red player's race.
            Castle blue = world.GetCastle(new Vector2(4, 4));
            Castle red = world.GetCastle(new Vector2(11, 4));
            Assert.Equal(Race.BARB, red.GetRace());
            Assert.True(red.isCastle());
            Assert.Equal(Objects.OBJN_CASTLE, world.GetTiles(10, 4).GetObject());
            // (11, 1) is three rows above the red castle's entrance at (11, 4). Its castle sprite
            // is expected at index 32 + 2 = 34, with no random-castle sprite left there.
            TilesAddon top = world.GetTiles(11, 1).FindObject(Objects.OBJ_CASTLE);
            Assert.Equal(32 + 2, top.index);
            Assert.Null(world.GetTiles(11, 1).FindObject(Objects.OBJ_RNDCASTLE));
            Assert.Equal(new[] { blue }, world.GetKingdom(Color.BLUE).GetCastles());
            Assert.Equal(new[] { red }, world.GetKingdom(Color.RED).GetCastles());

            // The hero of the blue knight's sprite, and the starting heroes in the castles
            Heroes hero = world.GetHeroes(new Vector2(7, 8));
            Assert.Equal(Color.BLUE, hero.GetColor());
            Assert.Equal(Race.KNGT, hero.GetRace());
            Assert.Same(hero, world.GetTiles(7, 8).GetHeroes());
            Heroes blueStart = world.GetHeroes(new Vector2(4, 4));
            Heroes redStart = world.GetHeroes(new Vector2(11, 4));
            // Blue's heroes list the map hero before the castle's starting hero.
            Assert.Equal(new[] { hero, blueStart }, world.GetKingdom(Color.BLUE).GetHeroes());
            Assert.Equal(new[] { redStart }, world.GetKingdom(Color.RED).GetHeroes());
            Assert.Equal(Race.BARB, redStart.GetRace());
            Assert.Same(redStart, world.GetTiles(11, 4).GetHeroes());

            // The mine is a site of no owner.
            CapturedObject mine = world.GetCapturedObject(8 * 16 + 9);
            Assert.Equal(Objects.OBJ_MINES, mine.GetObject());
            Assert.Equal(Color.NONE, mine.GetColor());
        }


        [Fact]
        public void ObstaclesCloseTheirTilesAndTheCoastOnlyOpensToShadows()
        {
            DataFiles.TestMap map = new DataFiles.TestMap(6, 4);
            // Column x = 5 takes ground 10, so (4, 1) and (4, 2) lie beside the water.
            for (int y = 0; y < 4; y++)
                map[5, y].ground = 10;
            map.Addon(1, 1, IcnType.MTNGRAS, 0, false, 1).obj = Objects.OBJ_MOUNTS;
            map.Addon(2, 1, IcnType.MTNGRAS, 1, true, 2);
            map.Addon(4, 1, IcnType.SHADOW32, 0, false, 3).obj = Objects.OBJ_TREES;
            map.Addon(4, 2, IcnType.STREAM, 0, false, 4).obj = Objects.OBJ_TREES;
            map.Addon(1, 3, IcnType.ROAD, 2 | 8, false, 5);

            World world = DataFiles.LoadMap("passable", map);

            // A mountain sprite that is not a top sprite closes its tile in every direction.
            Assert.Equal(Direction.UNKNOWN, world.GetTiles(1, 1).GetPassable());
            // A top sprite leaves its tile open.
            Assert.Equal(All, world.GetTiles(2, 1).GetPassable());
            // Beside the water a shadow sprite leaves the tile open, while the stream sprite at
            // (4, 2), marked as trees, closes it.
            Assert.Equal(All, world.GetTiles(4, 1).GetPassable());
            Assert.Equal(Direction.UNKNOWN, world.GetTiles(4, 2).GetPassable());
            // A road tile and an open water tile are both expected to be passable in all
            // directions.
            Assert.Equal(All, world.GetTiles(1, 3).GetPassable());
            Assert.Equal(All, world.GetTiles(5, 2).GetPassable());
        }

        [Fact]
        public void RandomTownTakesItsRecordsRaceAndStaysNeutral()
        {
            DataFiles.TestMap map = new DataFiles.TestMap(5, 5);
            map.kingdoms[Color.BLUE] = Race.KNGT;
            // A neutral random town record with race WZRD; the test expects the record's own race
            // to be kept.
            map.Castle(2, 3, Color.NONE, Race.WZRD, false, true);
            // A town does not reach the tile three rows above its entrance.
            map.Addon(2, 0, IcnType.OBJNTWRD, 2);

            World world = DataFiles.LoadMap("rndtown", map);

            Castle town = world.GetCastle(new Vector2(2, 3));
            Assert.Equal(Race.WZRD, town.GetRace());
            Assert.False(town.isCastle());
            Assert.Equal(Objects.OBJ_CASTLE, world.GetTiles(2, 3).GetObject());
            Assert.Equal(Objects.OBJN_CASTLE, world.GetTiles(0, 3).GetObject());
            TilesAddon part = world.GetTiles(2, 1).FindObject(Objects.OBJ_CASTLE);
            // (2, 1) is two rows above the entrance at (2, 3). Its castle sprite is expected at
            // index 4 * 32 + 7 = 135.
            Assert.Equal(4 * 32 + 7, part.index);
            Assert.Equal(2, world.GetTiles(2, 0).FindObject(Objects.OBJ_RNDCASTLE).index);
            // A neutral town joins no kingdom's castle list, and its captured-object entry at 3 *
            // 5 + 2 = 17 has no owner.
            Assert.Empty(world.Vec_Kingdoms.GetKingdom(Color.NONE).GetCastles());
            Assert.Equal(Color.NONE, world.GetCapturedObject(3 * 5 + 2).GetColor());
            // A random race is one of the six castle races.
            for (int i = 0; i < 700; i++)
                Assert.InRange(Race.RAND.GetRand(), Race.KNGT, Race.NECR);
        }

        [Fact]
        public void FogCoversTheHeroesAndOnlyOwnedSitesScout()
        {
            // Writes the adventure-map sprite files that Draw needs below.
            Scene.WriteAdventureArt();
            DataFiles.TestMap map = new DataFiles.TestMap(16, 6);
            map.kingdoms[Color.BLUE] = Race.KNGT;
            map.kingdoms[Color.RED] = Race.KNGT;
            map.Addon(1, 2, IcnType.MINIHERO, 0).obj = Objects.OBJ_HEROES;
            map.Addon(14, 2, IcnType.MINIHERO, 14).obj = Objects.OBJ_HEROES;
            map.Addon(10, 4, IcnType.OBJNMINE, 2).obj = Objects.OBJ_MINES;
            World world = DataFiles.LoadMap("fog", map);
            // 4 * 16 + 10 = 74, the mine at (10, 4).
            int mine = 4 * 16 + 10;

            // A neutral mine scouts for nobody; once blue owns it, it scouts for blue.
            world.ClearFog(Color.BLUE);
            Assert.False(world.GetTiles(1, 2).isFog(Color.BLUE));
            Assert.True(world.GetTiles(mine).isFog(Color.BLUE));
            world.CaptureObject(mine, Color.BLUE);
            world.ClearFog(Color.BLUE);
            Assert.False(world.GetTiles(mine).isFog(Color.BLUE));
            // The red hero at (14, 2) stays under blue's fog even after the owned mine clears the
            // area around it.
            Assert.True(world.GetTiles(14, 2).isFog(Color.BLUE));

            // The fog hides the red hero.
            world.Map.Draw(null, level_t.LEVEL_ALL);
            SpriteRenderer[] sprites = Object.FindObjectsOfType<SpriteRenderer>();
            // The red hero's sprite is found by name, and every fog sprite must sort above it.
            int hero = sprites.First(s => s.name == "minihero0014").sortingOrder;
            Assert.All(sprites.Where(s => s.name.StartsWith("clof32")), s => Assert.True(s.sortingOrder > hero));
            // Along the cleared ground the fog takes its edge sprites: the corner at (5, 5) is
            // sprite 13 and the tile right of it sprite 15, both mirrored.
            Assert.Contains(sprites, s => s.name == "clof3200131");
            Assert.Contains(sprites, s => s.name == "clof3200151");

            // Clearing the drawing gets past the heroes' tiles, whose hero addons have no sprite.
            world.ClearForRedrawing();
            Assert.DoesNotContain(Object.FindObjectsOfType<SpriteRenderer>(), s => s.name.StartsWith("ground32"));
            foreach (SpriteRenderer sprite in sprites)
                Object.Destroy(sprite.gameObject);
        }

        [Fact]
        public void NeighboursAreTheEightAroundAndNotAcrossAnEdge()
        {
            DataFiles.TestMap map = new DataFiles.TestMap(6, 4);
            map.Addon(1, 2, IcnType.MONS32, 0).obj = Objects.OBJ_MONSTER;
            World world = DataFiles.LoadMap("neighbours", map);
            Map m = world.Map;

            // Tile 7 is (1, 1) on this 6-wide map. The nine indices are the 3x3 block around it,
            // tile 7 itself included.
            foreach (int i in new[] { 0, 1, 2, 6, 7, 8, 12, 13, 14 })
                Assert.True(m.IsNearTiles(7, i));
            // 3 * 6 + 4 = 22 is (4, 3), two rows and three columns away.
            Assert.False(m.IsNearTiles(7, 3 * 6 + 4));
            // The left edge's tile and the last of the row above are not neighbours, nor the
            // right edge's and the first of the row below.
            Assert.Equal(Direction.UNKNOWN, DirectionConst.Get(2 * 6, 6 + 5));
            Assert.False(m.IsNearTiles(2 * 6, 6 + 5));
            Assert.False(m.IsNearTiles(6 + 5, 2 * 6));
            // Index 6 is (0, 1), directly left of 7.
            Assert.Equal(Direction.LEFT, DirectionConst.Get(7, 6));

            // The monster below left guards a tile closed that way yet open to its left.
            world.GetTiles(2, 1).tile_passable = All & ~Direction.BOTTOM_LEFT;
            Assert.True(m.TileIsUnderProtection(6 + 2));
        }

        [Fact]
        public void TruncatedMapIsLoggedAndTheWorldIsNotReady()
        {
            string path = DataFiles.WriteMap("truncated", new DataFiles.TestMap(4, 4));
            // Only the first 300 bytes of the written map are kept, so reading runs past the end.
            System.IO.File.WriteAllBytes(path, System.IO.File.ReadAllBytes(path).Take(300).ToArray());
            System.IO.TextWriter console = System.Console.Out;
            System.IO.StringWriter log = new System.IO.StringWriter();
            // The loader logs to Console.Out. The finally block restores the old writer, even if
            // LoadMap throws, so later output is not captured.
            System.Console.SetOut(log);
            World world;
            try { world = DataFiles.LoadMap(path); }
            finally { System.Console.SetOut(console); }

            // The load returns a World instead of throwing; the error is only logged and IsReady
            // stays false.
            Assert.Contains("Error: System.IO.EndOfStreamException", log.ToString());
            Assert.False(world.IsReady);
        }
    }
}
