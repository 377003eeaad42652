using System;

namespace Heroes2
{
    /// <summary>
    /// Races in the order of the map file's codes and the race sprite blocks.
    /// </summary>
    public enum Race
    {
        NONE,
        KNGT,
        BARB,
        SORC,
        WRLK,
        WZRD,
        NECR,
        MULT,
        RAND,
    }

    /// <summary>
    /// One bit per resource; GOLD is 64, as the tiles store it in quantity1.
    /// </summary>
    public enum ResourceType
    {
        UNKNOWN = 0,
        WOOD    = 1,
        MERCURY = 2,
        ORE     = 4,
        SULFUR  = 8,
        CRYSTAL = 16,
        GEMS    = 32,
        GOLD    = 64,
    }

    public enum SkillLevel
    {
        NONE,
        BASIC,
        ADVANCED,
        EXPERT,
    }

    /// <summary>
    /// COUNT bounds the real skills.
    /// </summary>
    public enum SecondarySkills
    {
        UNKNOWN,
        ESTATES,
        LEADERSHIP,
        PATHFINDING,
        WISDOM,
        COUNT,
    }

    [Flags]
    public enum control_t
    {
        CONTROL_NONE   = 0,
        CONTROL_HUMAN  = 1,
        CONTROL_AI     = 2,
        CONTROL_REMOTE = 4,
    }

    [Flags]
    public enum icons_t
    {
        ICON_HEROES  = 1,
        ICON_CASTLES = 2,
        ICON_ANY     = ICON_HEROES | ICON_CASTLES,
    }

    /// <summary>
    /// The value is the map's side in tiles, read as one byte from the file.
    /// </summary>
    public enum MapSize
    {
    }

    public enum Status
    {
        STATUS_UNKNOWN,
        STATUS_DAY,
        STATUS_FUNDS,
        STATUS_ARMY,
        STATUS_RESOURCE,
        STATUS_AITURN,
    }

    [Flags]
    public enum Redraw
    {
        REDRAW_GAMEAREA = 1,
        REDRAW_STATUS   = 2,
        REDRAW_BORDER   = 4,
    }

    public enum level_t
    {
        LEVEL_ALL,
    }

    public enum TextAlign
    {
        ALIGN_CENTER,
    }

    [Flags]
    public enum IncomeType
    {
        INCOME_RESOURCE = 1,
        INCOME_BUYBUILD = 2,
        INCOME_OTHERS   = 4,
        INCOME_DAY      = 8,
        INCOME_ALL      = INCOME_RESOURCE | INCOME_BUYBUILD | INCOME_OTHERS | INCOME_DAY,
    }

    public enum WeekType
    {
        UNNAMED,
        PLAGUE,
        MONSTERS,
    }

    /// <summary>
    /// The monsters the creature sounds name (M82), in the order of the sound files.
    /// </summary>
    public enum monster_t
    {
        UNKNOWN,
        AIR_ELEMENT,
        ARCHER,
        BOAR,
        BONE_DRAGON,
        CAVALRY,
        CENTAUR,
        CYCLOPS,
        DRAGON,
        DRUID,
        DWARF,
        EARTH_ELEMENT,
        ELF,
        FIRE_ELEMENT,
        GARGOYLE,
        GOBLIN,
        GENIE,
        GHOST,
        GOLEM,
        GRIFFIN,
        HALFLING,
        HYDRA,
        LICH,
        MAGE,
        MEDUSA,
        MINOTAUR,
        MUMMY,
        NOMAD,
        OGRE,
        ORC,
        PHOENIX,
        PIKEMAN,
        PALADIN,
        PEASANT,
        ROC,
        ROGUE,
        SKELETON,
        SPRITE,
        SWORDSMAN,
        TITAN,
        TROLL,
        UNICORN,
        VAMPIRE,
        WATER_ELEMENT,
        WOLF,
        ZOMBIE,
    }

    public enum PortraitSize
    {
        PORT_SMALL,
    }

    public enum Speed
    {
    }

    public enum Music
    {
    }
}
