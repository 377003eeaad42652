using Heroes2.Resource;
using Xunit;

namespace Heroes2.Tests
{
    public class VisitTests
    {
        [Fact]
        public void BagRefusesFifteenthArtifactAndSecondSpellBook()
        {
            Heroes hero = new Heroes(HeroNames.ECTOR, Race.KNGT);
            Assert.False(hero.HaveSpellBook());
            Assert.True(hero.PickupArtifact(ArtifactType.MAGIC_BOOK));
            Assert.True(hero.HaveSpellBook());
            Assert.False(hero.PickupArtifact(ArtifactType.MAGIC_BOOK));

            for (int i = 1; i < 14; i++)
                Assert.True(hero.PickupArtifact(ArtifactType.GOLDEN_GOOSE));
            Assert.True(hero.GetBagArtifacts().isFull());
            Assert.False(hero.PickupArtifact(ArtifactType.TAX_LIEN));
            Assert.Equal(0, hero.GetBagArtifacts().Count(ArtifactType.TAX_LIEN));
        }

        [Fact]
        public void AccessActionRefusesOtherColoursAndCancelsAfterFirstVisit()
        {
            Heroes blue = new Heroes(HeroNames.ECTOR, Race.KNGT);
            blue.SetColor(Color.BLUE);
            Heroes red = new Heroes(HeroNames.SIRGALLANTH, Race.KNGT);
            red.SetColor(Color.RED);
            ActionAccess access = new ActionAccess();
            access.allowPlayers = (int)(Color.BLUE | Color.GREEN);
            access.allowComputer = true;
            access.cancelAfterFirstVisit = true;

            Assert.False(access.Action(0, red));
            Assert.True(access.Action(0, blue));
            Assert.False(access.Action(0, blue));
        }
    }
}
