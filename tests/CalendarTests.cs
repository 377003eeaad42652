/*
 * Covers kingdom bookkeeping: income from owned sites, castles passing between kingdoms, building
 * sprites drawn by race, players built from a colour mask, calendar arithmetic and the end-turn
 * flow with its yes/no dialog. Game.WorldInstance is shared, so each test that uses it first calls
 * InitKingdoms and gives it a fresh Map. The calendar test builds its own World instead, so it
 * starts on day 1. The end-turn test runs the computer player on another thread and pumps
 * PendingScreenUpdates to apply screen work on the calling thread.
 */
using System.Collections.Generic;
using System.Linq;
using Heroes2.Maps;
using Heroes2.Resource;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Heroes2.Tests
{
    public class CalendarTests
    {
        [Fact]
        public void IncomeCountsCastleTownMineAndArtifact()
        {
            World world = Game.WorldInstance;
            world.InitKingdoms();
            world.Map = new Map(string.Empty, world);
            Kingdom kingdom = world.GetKingdom(Color.BLUE);
            // The last constructor argument sets castle or town. The expected gold counts 1000 for
            // the first, 250 for the second and 1000 from the sack.
            kingdom.AddCastle(new Castle(new Vector2(2, 2), Color.BLUE, Race.KNGT, true));
            kingdom.AddCastle(new Castle(new Vector2(6, 2), Color.BLUE, Race.BARB, false));
            CapturedObject sawmill = new CapturedObject();
            sawmill.Set(Objects.OBJ_SAWMILL, Color.BLUE);
            // A sawmill captured in blue's colour at capture slot 10 supplies the 2 wood.
            world.Map.map_captureobj[10] = sawmill;
            Heroes hero = new Heroes(HeroNames.LORDKILBURN, Race.KNGT);
            hero.SetColor(Color.BLUE);
            kingdom.AddHeroes(hero);
            hero.GetBagArtifacts().Add(new Artifact(ArtifactType.ENDLESS_SACK_GOLD));

            Funds income = kingdom.GetIncome(IncomeType.INCOME_ALL);
            Assert.Equal(1000 + 250 + 1000, income.gold);
            Assert.Equal(2, income.wood);
            // Only gold and wood are nonzero, so two resource kinds count as valid.
            Assert.Equal(2, income.GetValidItems());
            // Only the sites of the kingdom's colour count.
            Assert.Equal(0, world.GetKingdom(Color.RED).GetIncome(IncomeType.INCOME_ALL).GetValidItems());
        }

        [Fact]
        public void CastlesChangeHandsAndATownWonBackRestartsTheCountdown()
        {
            World world = Game.WorldInstance;
            world.InitKingdoms();
            world.Map = new Map(string.Empty, world);
            // Only a world still on day 1 is moved on, so the countdown below starts past the
            // first day whatever earlier tests left in the shared world.
            if (world.CountDay() == 1)
                world.NewDay();
            Kingdom blue = world.GetKingdom(Color.BLUE);
            Kingdom red = world.GetKingdom(Color.RED);
            Castle castle = new Castle(new Vector2(2, 2), Color.BLUE, Race.KNGT, true);
            Castle town = new Castle(new Vector2(6, 2), Color.BLUE, Race.BARB, false);
            // A neutral castle joins no kingdom.
            world.AddCastles(new AllCastles { castle, town, new Castle(new Vector2(10, 2), Color.NONE, Race.WZRD, false) });
            // The hero carrying the endless sack keeps blue earning gold after its castles are
            // gone, which is what the countdown check measures.
            Heroes hero = new Heroes(HeroNames.LORDKILBURN, Race.KNGT);
            hero.SetColor(Color.BLUE);
            blue.AddHeroes(hero);
            hero.GetBagArtifacts().Add(new Artifact(ArtifactType.ENDLESS_SACK_GOLD));

            // All of blue's castles go to red.
            blue.GetCastles().ChangeColors(Color.BLUE, Color.RED);
            Assert.Empty(blue.GetCastles());
            // Red receives both castles in their original order, and the neutral castle is in
            // neither list.
            Assert.Equal(new[] { castle, town }, red.GetCastles());

            // Five days without a town, a castle won back and lost again: the countdown starts
            // anew, so the fourth day after still pays.
            for (int d = 0; d < 5; d++)
                blue.ActionNewDay();
            // Holding the castle for a moment, blue and then red again, is enough to restart the
            // countdown.
            castle.ChangeColor(Color.BLUE);
            castle.ChangeColor(Color.RED);
            for (int d = 0; d < 3; d++)
                blue.ActionNewDay();
            int gold = blue.GetFunds().gold;
            blue.ActionNewDay();
            // The 1000 gained on the fourth day is the sack's income alone, since blue holds no
            // castle by then.
            Assert.Equal(gold + 1000, blue.GetFunds().gold);
        }

        [Fact]
        public void EveryKingdomDrawsItsCastlesAndTownsByRace()
        {
            // Blank 32×32 frames give the redraw art for a knight town, drawn from TENT, and a
            // barbarian castle, drawn from CSTL.
            DataFiles.WriteIcn("TENTKNGT", DataFiles.Blank(32, 32));
            DataFiles.WriteIcn("CSTLBARB", DataFiles.Blank(32, 32));
            World world = Game.WorldInstance;
            world.InitKingdoms();
            world.GetKingdom(Color.BLUE).AddCastle(new Castle(new Vector2(2, 2), Color.BLUE, Race.KNGT, false));
            world.GetKingdom(Color.GREEN).AddCastle(new Castle(new Vector2(6, 2), Color.GREEN, Race.BARB, true));

            world.Vec_Kingdoms.RedrawAllBuilding();

            // Sprites are filtered by name prefix so those left by other tests are ignored. They
            // are sorted because FindObjectsOfType has no fixed order.
            SpriteRenderer[] drawn = Object.FindObjectsOfType<SpriteRenderer>().Where(s => s.name.StartsWith("tent") || s.name.StartsWith("cstl")).ToArray();
            Assert.Equal(new[] { "cstlbarb0000", "tentkngt0000" }, drawn.Select(s => s.name).OrderBy(n => n));
            // Removed so later tests that search for sprites do not find these.
            foreach (SpriteRenderer sprite in drawn)
                Object.Destroy(sprite.gameObject);
        }

        [Fact]
        public void PlayersOfAColourMaskTakeThoseColours()
        {
            Players players = new Players();
            // A mask of two colours gives exactly two players, keyed by those colours.
            players.Init(Color.BLUE | Color.RED);
            Assert.Equal(new[] { Color.BLUE, Color.RED }, players.Keys.OrderBy(c => c));
            Assert.True(players[Color.RED].isColor(Color.RED));
        }

        [Fact]
        public void DayWeekAndMonthFollowTheDays()
        {
            // A fresh World is used rather than the shared one, so CountDay starts at 1.
            World world = new World();
            world.Vec_Tiles = new List<Tiles>();
            world.Map = new Map(string.Empty, world);
            for (int d = 1; d <= 29; d++)
            {
                Assert.Equal(d, world.CountDay());
                // Worked case: day 8 is day 1 of week 2 in month 1 and begins a week. Day 29 is
                // day 1 of week 1 in month 2 and begins both a week and a month.
                Assert.Equal((d - 1) % 7 + 1, world.GetDay());
                Assert.Equal((d - 1) / 7 % 4 + 1, world.GetWeek());
                Assert.Equal((d - 1) / 28 + 1, world.GetMonth());
                Assert.Equal(d % 7 == 1, world.BeginWeek());
                Assert.Equal(d == 1 || d == 29, world.BeginMonth());
                world.NewDay();
            }
            // After 29 NewDay calls the world is on day 30, which falls in week 5 counted from the
            // start.
            Assert.Equal(5, world.CountWeek());
            Assert.NotEmpty(world.GetWeekType().GetName());
        }

        [Fact]
        public void EndTurnAsksWhileAHeroMayStillMove()
        {
            Scene.WriteAdventureArt();
            DataFiles.TestMap map = new DataFiles.TestMap(8, 6);
            map.kingdoms[Color.BLUE] = Race.KNGT;
            // Red, the map's second kingdom, is a computer.
            map.kingdoms[Color.RED] = Race.BARB;
            map.Castle(2, 3, Color.BLUE, Race.KNGT, true);
            map.Addon(5, 4, IcnType.MINIHERO, 0).obj = Objects.OBJ_HEROES;

            // The scene Game.Start looks up, and the yes/no prefab.
            Canvas canvas = new GameObject("Canvas").AddComponent<Canvas>();
            BaseGameBehavior behavior = canvas.gameObject.AddComponent<BaseGameBehavior>();
            Scene.AdventureScreen(canvas);
            GameObject prefabs = new GameObject("prefabs");
            prefabs.SetActive(false);
            Scene.RegisterYesNo(prefabs.transform);

            World world = Game.Instance.World;
            // Loading starts blue's turn on another thread. The loop below pumps queued screen
            // work every 10 ms, for up to 200 rounds, until a hero is focused.
            world.Load(DataFiles.WriteMap("endturn", map));
            // Returns null when no button has that name, which is how the test tells whether the
            // yes/no dialog is open.
            System.Func<string, Button> button = name => canvas.GetComponentsInChildren<Button>().FirstOrDefault(b => b.name == name);
            for (int i = 0; i < 200 && Game.Instance.GetFocusHeroes() == null; i++)
            {
                PendingScreenUpdates.Update(behavior, canvas);
                System.Threading.Thread.Sleep(10);
            }
            Heroes hero = Game.Instance.GetFocusHeroes();
            int day = world.CountDay();
            // A path to the tile just left of the hero leaves it a move still to make, which is
            // what makes EventEndTurn ask first.
            hero.GetPath().Calculate(hero.GetIndex() - 1);
            Assert.True(world.GetKingdom(Color.BLUE).HeroesMayStillMove());

            // No keeps the turn and the day.
            Game.Instance.EventEndTurn();
            // EventEndTurn only queues the dialog. This Update puts it on the canvas, and the next
            // Update removes it after No.
            PendingScreenUpdates.Update(behavior, canvas);
            button("No").onClick.Invoke();
            PendingScreenUpdates.Update(behavior, canvas);
            Assert.Null(button("No"));
            Assert.Equal(day, world.CountDay());

            // Yes ends the turn: red's turn runs on its own thread, then the next day begins and
            // blue's turn sets up its screen on the main thread, in the next frame.
            Game.Instance.players.GetCurrent().GetFocus().Reset();
            Game.Instance.EventEndTurn();
            PendingScreenUpdates.Update(behavior, canvas);
            button("Yes").onClick.Invoke();
            // Waits for red's thread to finish its turn and for the next day to begin.
            System.Threading.Thread.Sleep(700);
            Assert.Equal(day + 1, world.CountDay());
            Assert.Equal(Color.BLUE, Game.conf.CurrentColor());
            Assert.Null(Game.Instance.GetFocusHeroes());
            PendingScreenUpdates.Update(behavior, canvas);
            Assert.Same(hero, Game.Instance.GetFocusHeroes());
            Assert.Null(button("Yes"));

            // With no hero left to move, the turn ends at once.
            hero.GetPath().Clear();
            Game.Instance.EventEndTurn();
            System.Threading.Thread.Sleep(700);
            PendingScreenUpdates.Update(behavior, canvas);
            Assert.Equal(day + 2, world.CountDay());
            Assert.Null(button("Yes"));

            // A new day starts only when the round is over.
            Game.Instance.ProgressNextPlayer();
            Assert.Equal(day + 2, world.CountDay());
            // The first call passes the turn to red. The second closes the round of two kingdoms,
            // and only that advances the day.
            Game.Instance.ProgressNextPlayer();
            Assert.Equal(day + 3, world.CountDay());

            // Removes the sprites, canvas, prefab holder and camera this test created, so later
            // tests start without them.
            foreach (SpriteRenderer sprite in Object.FindObjectsOfType<SpriteRenderer>())
                Object.Destroy(sprite.gameObject);
            Object.Destroy(canvas.gameObject);
            Object.Destroy(prefabs);
            Object.Destroy(Camera.main.gameObject);
        }
    }
}
