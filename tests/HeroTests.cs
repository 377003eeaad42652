/*
 * Checks hero pathfinding and walking on small generated maps: the route around mountains and
 * along a road, targets that have no route, and the daily limit on steps. LoadWithHero loads each
 * map with one blue hero and no fog for blue, so only what a test adds afterwards blocks a route.
 * Dispose drops the screen work each walk queues, since no frames run to consume it.
 */
using System;
using System.Linq;
using Heroes2.Maps;
using UnityEngine;
using Xunit;

namespace Heroes2.Tests
{
    public class HeroTests : IDisposable
    {
        // A walk queues fog redraws and walk sounds for frames the tests do not run.
        public void Dispose()
        {
            Scene.ClearScreenWork();
        }

        // A blue knight at (x, y) on the map, loaded, all of it seen by blue.
        static Heroes LoadWithHero(string name, DataFiles.TestMap map, int x, int y)
        {
            map.kingdoms[Color.BLUE] = Race.KNGT;
            map.Addon(x, y, IcnType.MINIHERO, 0).obj = Objects.OBJ_HEROES;
            World world = DataFiles.LoadMap(name, map);
            Game.Instance.Setting.SetCurrentColor(Color.BLUE);
            // Fog is cleared on every tile for blue, so a test re-fogs only the tiles it wants
            // closed.
            foreach (Tiles tile in world.Vec_Tiles)
                tile.ClearFog(Color.BLUE);
            return world.GetHeroes(new Vector2(x, y));
        }

        [Fact]
        public void RouteGoesAroundMountainsAndAlongTheRoad()
        {
            DataFiles.TestMap map = new DataFiles.TestMap(7, 5);
            // Mountains fill column 3 from row 0 to row 3, leaving row 4, which carries the road,
            // as the only way through.
            for (int y = 0; y < 4; y++)
                map.Addon(3, y, IcnType.MTNGRAS, 0, false, 10 + y).obj = Objects.OBJ_MOUNTS;
            for (int x = 0; x < 7; x++)
                map.Addon(x, 4, IcnType.ROAD, 2 | 8);
            Heroes hero = LoadWithHero("around", map, 0, 2);

            Path path = hero.GetPath();
            // Tiles are numbered y * 7 + x, so the target 2*7 + 6 = 20 is (6, 2), across the
            // mountains from the hero at (0, 2).
            path.Calculate(2 * 7 + 6);

            // Two diagonals down to the road, three road steps, two diagonals up.
            Assert.Equal(new[] { 3 * 7 + 1, 4 * 7 + 2, 4 * 7 + 3, 4 * 7 + 4, 3 * 7 + 5, 2 * 7 + 6 }, path.Select(st => st.GetIndex()));
            // Road steps cost 59 and the others 155.
            Assert.Equal(new[] { 155, 155, 59, 59, 155, 155 }, path.Select(st => st.GetPenalty()));
            Assert.Equal(Direction.BOTTOM_RIGHT, path[0].GetDirection());
            Assert.Equal(2 * 7 + 6, path.GetDestinationIndex());
            // A road step's arrow is of the cheaper set.
            Assert.Equal(path.GetIndexSprite(Direction.RIGHT, Direction.TOP_RIGHT, 100) + 64, path.GetIndexSprite(Direction.RIGHT, Direction.TOP_RIGHT, 59));
        }

        [Fact]
        public void NoRouteToWaterMountainOrFog()
        {
            DataFiles.TestMap map = new DataFiles.TestMap(6, 3);
            // Each of the three targets in column 5 is closed a different way. There is water at
            // (5, 0), a mountain at (5, 2), and fog at (5, 1), set after loading because loading
            // cleared blue's fog.
            map[5, 0].ground = 10;
            map.Addon(5, 2, IcnType.MTNGRAS, 0, false, 1).obj = Objects.OBJ_MOUNTS;
            Heroes hero = LoadWithHero("unreachable", map, 0, 1);
            Game.WorldInstance.GetTiles(5, 1).fog_colors = Color.BLUE;
            Path path = hero.GetPath();

            // With width 6, index 5 is (5, 0), 17 is (5, 2) and 11 is (5, 1).
            foreach (int index in new[] { 5, 2 * 6 + 5, 6 + 5 })
            {
                path.Calculate(index);
                Assert.False(path.isValid());
                // A failed path keeps the asked index, while its destination reads -1.
                Assert.Equal(index, path.GetDestinedIndex());
                Assert.Equal(-1, path.GetDestinationIndex());
            }
        }

        [Fact]
        public void MovePointsCoverTenStepsADayAndTheWalkStopsWhenOut()
        {
            DataFiles.TestMap map = new DataFiles.TestMap(14, 3);
            Heroes hero = LoadWithHero("longwalk", map, 0, 1);
            World world = Game.WorldInstance;
            Path path = hero.GetPath();
            // Target 14 + 13 is (13, 1), thirteen steps right of the hero at index 14, but one
            // day's move points cover only ten.
            path.Calculate(14 + 13);
            Assert.Equal(13, path.Count);
            Assert.Equal(10, path.GetAllowStep());
            // This fog lies two columns past where the walk stops, and the walk still clears it.
            world.GetTiles(12, 0).fog_colors = Color.BLUE;

            hero.SetMove(true);
            int steps = 0;
            // Move returns true for each step taken. The loop ends when the move points or the
            // path run out.
            while (hero.isEnableMove() && hero.Move(false))
                steps++;

            Assert.Equal(10, steps);
            Assert.Equal(new Vector2(10, 1), hero.GetCenter());
            Assert.Same(hero, world.GetTiles(14 + 10).GetHeroes());
            Assert.Null(world.GetTiles(14).GetHeroes());
            Assert.False(world.GetTiles(12, 0).isFog(Color.BLUE));
            // Three of the thirteen steps remain, and the next day allows all three.
            Assert.Equal(3, path.Count);
            Assert.Equal(0, path.GetAllowStep());
            Assert.False(hero.MayStillMove());

            hero.ActionNewDay();
            Assert.True(hero.MayStillMove());
            Assert.Equal(3, path.GetAllowStep());
        }
    }
}
