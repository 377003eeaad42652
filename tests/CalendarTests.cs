using System.Collections.Generic;
using Heroes2.Maps;
using Heroes2.Resource;
using UnityEngine;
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
            kingdom.AddCastle(new Castle(new Vector2(2, 2), Color.BLUE, Race.KNGT, true));
            kingdom.AddCastle(new Castle(new Vector2(6, 2), Color.BLUE, Race.BARB, false));
            CapturedObject sawmill = new CapturedObject();
            sawmill.Set(Objects.OBJ_SAWMILL, Color.BLUE);
            world.Map.map_captureobj[10] = sawmill;
            Heroes hero = new Heroes(HeroNames.LORDKILBURN, Race.KNGT);
            hero.SetColor(Color.BLUE);
            kingdom.AddHeroes(hero);
            hero.GetBagArtifacts().Add(new Artifact(ArtifactType.ENDLESS_SACK_GOLD));

            Funds income = kingdom.GetIncome(IncomeType.INCOME_ALL);
            Assert.Equal(1000 + 250 + 1000, income.gold);
            Assert.Equal(2, income.wood);
            Assert.Equal(2, income.GetValidItems());
            // Only the sites of the kingdom's colour count.
            Assert.Equal(0, world.GetKingdom(Color.RED).GetIncome(IncomeType.INCOME_ALL).GetValidItems());
        }

        [Fact]
        public void DayWeekAndMonthFollowTheDays()
        {
            World world = new World();
            world.Vec_Tiles = new List<Tiles>();
            world.Map = new Map(string.Empty, world);
            for (int d = 1; d <= 29; d++)
            {
                Assert.Equal(d, world.CountDay());
                Assert.Equal((d - 1) % 7 + 1, world.GetDay());
                Assert.Equal((d - 1) / 7 % 4 + 1, world.GetWeek());
                Assert.Equal((d - 1) / 28 + 1, world.GetMonth());
                Assert.Equal(d % 7 == 1, world.BeginWeek());
                Assert.Equal(d == 1 || d == 29, world.BeginMonth());
                world.NewDay();
            }
            Assert.Equal(5, world.CountWeek());
            Assert.NotEmpty(world.GetWeekType().GetName());
        }
    }
}
