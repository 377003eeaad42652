namespace Heroes2.Resource
{
    /// <summary>
    /// Artifact ids, stored as numbers in the map file; UNKNOWN is no artifact.
    /// </summary>
    public enum ArtifactType
    {
        UNKNOWN,
        BATTLE_GARB,
        BREASTPLATE_ANDURAN,
        ENDLESS_BAG_GOLD,
        ENDLESS_CART_ORE,
        ENDLESS_CORD_WOOD,
        ENDLESS_POUCH_CRYSTAL,
        ENDLESS_POUCH_GEMS,
        ENDLESS_POUCH_SULFUR,
        ENDLESS_PURSE_GOLD,
        ENDLESS_SACK_GOLD,
        ENDLESS_VIAL_MERCURY,
        GOLDEN_GOOSE,
        HELMET_ANDURAN,
        MAGIC_BOOK,
        SPELL_SCROLL,
        SWORD_ANDURAN,
        TAX_LIEN,
    }
}
