/*
 * Runs a blue hero through visits to map sites and through its artifact bag. The tests cover
 * picking up resources and artifacts, capturing a mine with the map actions stored on its tile,
 * the bag's limits and the battle garb, and colour-checked access actions. Load builds a 6x3 map
 * with the site at (4, 1), index 6 + 4 = 10, and WalkToSite sends the hero there; the tests then
 * reach the world through Game.WorldInstance. xUnit makes a new instance for each test and calls
 * Dispose after it, so queued screen work is cleared between tests.
 */
using System;
using System.Linq;
using Heroes2.Maps;
using Heroes2.Resource;
using UnityEngine;
using Xunit;

namespace Heroes2.Tests
{
    public class VisitTests : IDisposable
    {
        // A walk and a visit queue redraws, sounds and dialogs for frames the tests do not run.
        public void Dispose()
        {
            Scene.ClearScreenWork();
        }

        // A blue knight at (heroX, 1) on a 6x3 map whose (4, 1) holds a sprite of icn with object
        // obj; the map is loaded and seen by blue.
        static Heroes Load(string name, IcnType icn, int frame, Objects obj, int quantity1 = 0, int quantity2 = 0, int heroX = 0)
        {
            DataFiles.TestMap map = new DataFiles.TestMap(6, 3);
            map.kingdoms[Color.BLUE] = Race.KNGT;
            map.Addon(heroX, 1, IcnType.MINIHERO, 0).obj = Objects.OBJ_HEROES;
            DataFiles.MapTile site = map.Addon(4, 1, icn, frame, false, 7);
            site.obj = obj;
            site.quantity1 = quantity1;
            site.quantity2 = quantity2;
            World world = DataFiles.LoadMap(name, map);
            foreach (Tiles tile in world.Vec_Tiles)
                tile.ClearFog(Color.BLUE);
            return world.GetHeroes(new Vector2(heroX, 1));
        }

        // Walks the hero to the site at (4, 1), where the walk acts on it.
        static void WalkToSite(Heroes hero)
        {
            // Calculate targets the site's index, 10. The loop keeps calling Move(false) while
            // moving is enabled and Move returns true.
            hero.GetPath().Calculate(6 + 4);
            hero.SetMove(true);
            while (hero.isEnableMove() && hero.Move(false)) { }
        }

        // From afar the hero walks to the tile in front; next to it, it stays on its tile.
        [Theory]
        [InlineData(0)]
        [InlineData(3)]
        public void ResourceGoesToTheFundsAndLeavesTheMap(int heroX)
        {
            Heroes hero = Load("gold", IcnType.OBJNRSRC, 6, Objects.OBJ_RESOURCE, (int)ResourceType.GOLD, 5, heroX);
            Kingdom kingdom = hero.GetKingdom();
            int gold = kingdom.GetFunds().gold;

            WalkToSite(hero);

            // In both cases the hero ends on (3, 1), index 9, in front of the site and never on
            // the site's tile.
            Assert.Equal(6 + 3, hero.GetIndex());
            // A quantity2 of 5 gold is expected to add 500 to the funds; the site is removed and
            // recorded as visited.
            Assert.Equal(gold + 500, kingdom.GetFunds().gold);
            Assert.Equal(Objects.OBJ_ZERO, Game.WorldInstance.GetTiles(6 + 4).GetObject());
            Assert.True(kingdom.isVisited(6 + 4, Objects.OBJ_RESOURCE));
        }

        [Fact]
        public void ArtifactGoesToTheBagUnlessTheBagIsFull()
        {
            Heroes hero = Load("artifact", IcnType.OBJNARTI, (int)ArtifactType.ENDLESS_CORD_WOOD, Objects.OBJ_ARTIFACT, (int)ArtifactType.ENDLESS_CORD_WOOD);
            BagArtifacts bag = hero.GetBagArtifacts();
            // Fourteen pushes fill the bag, as the book plus 13 pickups do in the next test.
            for (int i = 0; i < 14; i++)
                bag.PushArtifact(ArtifactType.TAX_LIEN);
            Tiles site = Game.WorldInstance.GetTiles(6 + 4);

            WalkToSite(hero);
            // With the bag full, the walk leaves the artifact on the map.
            Assert.Equal(Objects.OBJ_ARTIFACT, site.GetObject());
            Assert.Equal(0, bag.Count(ArtifactType.ENDLESS_CORD_WOOD));

            // Removing one artifact frees a slot. Calling Action on index 10 directly then picks
            // the artifact up and clears the tile.
            bag.RemoveAt(0);
            hero.Action(6 + 4);
            Assert.Equal(1, bag.Count(ArtifactType.ENDLESS_CORD_WOOD));
            Assert.Equal(Objects.OBJ_ZERO, site.GetObject());
        }

        [Fact]
        public void MineTakesTheHeroColourAndTheMapActionsRunUntilAnAccessRefuses()
        {
            Heroes hero = Load("mine", IcnType.OBJNMINE, 4, Objects.OBJ_MINES);
            World world = Game.WorldInstance;
            ActionAccess blue = new ActionAccess { allowPlayers = (int)Color.BLUE, allowComputer = true };
            ActionAccess red = new ActionAccess { allowPlayers = (int)Color.RED, allowComputer = true };
            // The list runs in order: blue's access passes, so the wood and the artifact are
            // given. Red's access then refuses, so the gems after it are never given.
            world.map_actions[6 + 4] = new ListActions {
                blue, new ActionResources { resources = new Funds(ResourceType.WOOD, 5) },
                new ActionArtifact { artifact = new Artifact(ArtifactType.GOLDEN_GOOSE) },
                red, new ActionResources { resources = new Funds(ResourceType.GEMS, 3) } };
            Funds before = hero.GetKingdom().GetFunds();

            WalkToSite(hero);

            Assert.Equal(Color.BLUE, world.ColorCapturedObject(6 + 4));
            // Equal pairs hash alike.
            CapturedObject site = world.GetCapturedObject(6 + 4);
            Assert.Equal(new ObjectColor(site.GetObject(), Color.BLUE).GetHashCode(), site.objcol.GetHashCode());
            // The mine record is expected to count as one gold mine for blue.
            Assert.Equal(1, world.CountCapturedMines(ResourceType.GOLD, Color.BLUE));
            Assert.Equal(before.wood + 5, hero.GetKingdom().GetFunds().wood);
            Assert.Equal(before.gems, hero.GetKingdom().GetFunds().gems);
            // An artifact with no message is given all the same.
            Assert.Equal(1, hero.GetBagArtifacts().Count(ArtifactType.GOLDEN_GOOSE));
        }

        [Fact]
        public void BagRefusesFifteenthArtifactAndSecondSpellBook()
        {
            Heroes hero = new Heroes(HeroNames.ECTOR, Race.KNGT);
            Assert.False(hero.HaveSpellBook());
            // Only one spell book is allowed in the bag.
            Assert.True(hero.PickupArtifact(ArtifactType.MAGIC_BOOK));
            Assert.True(hero.HaveSpellBook());
            Assert.False(hero.PickupArtifact(ArtifactType.MAGIC_BOOK));

            // i runs from 1 to 13, so the book plus 13 geese makes 14 artifacts and fills the bag.
            for (int i = 1; i < 14; i++)
                Assert.True(hero.PickupArtifact(ArtifactType.GOLDEN_GOOSE));
            Assert.True(hero.GetBagArtifacts().isFull());
            // A full bag refuses the pickup and adds nothing.
            Assert.False(hero.PickupArtifact(ArtifactType.TAX_LIEN));
            Assert.Equal(0, hero.GetBagArtifacts().Count(ArtifactType.TAX_LIEN));
        }

        [Fact]
        public void BattleGarbTakesThePlaceOfItsThreePieces()
        {
            BagArtifacts bag = new Heroes(HeroNames.ECTOR, Race.KNGT).GetBagArtifacts();
            foreach (ArtifactType piece in new[] { ArtifactType.HELMET_ANDURAN, ArtifactType.TAX_LIEN, ArtifactType.SWORD_ANDURAN, ArtifactType.BREASTPLATE_ANDURAN })
                bag.PushArtifact(piece);

            // The three Anduran pieces are removed and BATTLE_GARB is added after the tax lien,
            // which keeps its place.
            Assert.True(bag.MakeBattleGarb());
            Assert.Equal(new[] { ArtifactType.TAX_LIEN, ArtifactType.BATTLE_GARB }, bag.Select(a => a.GetID()));
        }

        [Fact]
        public void AccessActionRefusesOtherColoursAndCancelsAfterFirstVisit()
        {
            Heroes blue = new Heroes(HeroNames.ECTOR, Race.KNGT);
            blue.SetColor(Color.BLUE);
            Heroes red = new Heroes(HeroNames.SIRGALLANTH, Race.KNGT);
            red.SetColor(Color.RED);
            ActionAccess access = new ActionAccess();
            // allowPlayers is a bit mask of colours, here blue or green.
            access.allowPlayers = (int)(Color.BLUE | Color.GREEN);
            access.allowComputer = true;
            access.cancelAfterFirstVisit = true;

            // Red is refused by colour. Blue is let in once and, with cancelAfterFirstVisit set,
            // refused afterwards.
            Assert.False(access.Action(0, red));
            Assert.True(access.Action(0, blue));
            Assert.False(access.Action(0, blue));
        }
    }
}
