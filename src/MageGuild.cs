/*
 * Mage guild holding two spell stores, a general one and a library. Builds only empties both
 * stores. EducateHero gathers the spells of levels 1 up to the guild level from the general store,
 * plus those from the library when it is built, and adds them to the hero's book.
 */
namespace Heroes2
{
    public class MageGuild
    {
        SpellStorage general = new SpellStorage();
        SpellStorage library = new SpellStorage();

        public MageGuild() { }

        // create mage guild
        public void Builds(Race race, bool libraryCap)
        {
            general.Clear();
            library.Clear();
        }

        // hero get spells from guild
        public void EducateHero(HeroBase hero, int lvlmage, bool isLibraryBuild)
        {
            // A hero without a spell book, or a guild at level 0, gets nothing.
            if (hero.HaveSpellBook() && lvlmage != 0)
            {
                SpellStorage library = new SpellStorage();

                // Levels are capped at 5 even when lvlmage is higher.
                for (int i = 1; i <= 5; ++i)
                {
                    // general
                    if (i <= lvlmage)
                    {
                        library.Append(this.general.GetSpells(i));
                        if (isLibraryBuild)
                        {
                            library.Append(this.library.GetSpells(i));
                        }
                    }
                }
                hero.AppendSpellsToBook(library, false);
            }
        }
    }
}
