/*
 * Declares the game's shared enumerations. Several are bit masks whose members each take one bit
 * and combine with |, with named unions such as Color.ALL, GroundType.ALL,
 * Building_t.BUILD_MAGEGUILD or GameOverCondition.WINS for testing a whole group at once. Others,
 * such as Event, Delay, GameState, Distance and BarrierColor, hold sequential numbers from 0. Of
 * these enums, only Building_t, Direction and Color carry the Flags attribute, which makes
 * combined values print as member names.
 */
using System;

namespace Heroes2
{
    /// <summary>
    /// Each button is its own bit, so a dialog's button set is a combination: BUTTONS is 1|4|2|8 =
    /// 15, YESNO is 5 and OKCANCEL is 10, while ZERO is the empty set.
    /// </summary>
    public enum DialogType
    {
        ZERO      = 0,
        YES       = 1,
        OK        = 2,
        NO        = 4,
        CANCEL    = 8,
        DISMISS   = 16,
        UPGRADE   = 32,
        MAX       = 64,
        PREV      = 128,
        NEXT      = 256,
        WORLD     = 512,
        PUZZLE    = 1024,
        INFO      = 2048,
        DIG       = 4096,
        UPGRADE_DISABLE = 64,
        READONLY        = 8192,
        BUTTONS   = (YES | NO | OK | CANCEL),
        YESNO     = (YES | NO),
        OKCANCEL  = (OK | CANCEL),
    };

    /// <summary>
    /// One bit per building or dwelling. The highest bit used is 0x40000000, so every value stays
    /// positive in the signed int underlying type.
    /// </summary>
    [Flags]
    public enum Building_t
    {
        BUILD_NOTHING               = 0,
        BUILD_THIEVESGUILD          = 0x00000001,
        BUILD_TAVERN                = 0x00000002,
        BUILD_SHIPYARD              = 0x00000004,
        BUILD_WELL                  = 0x00000008,
        BUILD_STATUE                = 0x00000010,
        BUILD_LEFTTURRET            = 0x00000020,
        BUILD_RIGHTTURRET           = 0x00000040,
        BUILD_MARKETPLACE           = 0x00000080,
        BUILD_WEL2                  = 0x00000100,
        BUILD_MOAT                  = 0x00000200,
        BUILD_SPEC                  = 0x00000400,
        BUILD_CASTLE                = 0x00000800,
        BUILD_CAPTAIN               = 0x00001000,
        BUILD_SHRINE                = 0x00002000,
        BUILD_MAGEGUILD1            = 0x00004000,
        BUILD_MAGEGUILD2            = 0x00008000,
        BUILD_MAGEGUILD3            = 0x00010000,
        BUILD_MAGEGUILD4            = 0x00020000,
        BUILD_MAGEGUILD5            = 0x00040000,
        /// <summary>
        /// Union of the five guild levels, 0x4000|0x8000|0x10000|0x20000|0x40000 = 0x7C000, so
        /// masking with it shows whether any guild level is present.
        /// </summary>
        BUILD_MAGEGUILD             = 0x0007C000,

        BUILD_TENT                  = 0x00080000,
        DWELLING_MONSTER1           = 0x00100000,
        DWELLING_MONSTER2           = 0x00200000,
        DWELLING_MONSTER3           = 0x00400000,
        DWELLING_MONSTER4           = 0x00800000,
        DWELLING_MONSTER5           = 0x01000000,
        DWELLING_MONSTER6           = 0x02000000,
        /// <summary>
        /// Equals 0x03F00000, the six dwelling bits together.
        /// </summary>
        DWELLING_MONSTERS           = DWELLING_MONSTER1 | DWELLING_MONSTER2 | DWELLING_MONSTER3 | DWELLING_MONSTER4 | DWELLING_MONSTER5 | DWELLING_MONSTER6,
        /// <summary>
        /// Upgrade bits start at level 2; there is no DWELLING_UPGRADE1 member, and
        /// DWELLING_UPGRADES below equals 0x7C000000.
        /// </summary>
        DWELLING_UPGRADE2           = 0x04000000,
        DWELLING_UPGRADE3           = 0x08000000,
        DWELLING_UPGRADE4           = 0x10000000,
        DWELLING_UPGRADE5           = 0x20000000,
        DWELLING_UPGRADE6           = 0x40000000,
        DWELLING_UPGRADES           = DWELLING_UPGRADE2 | DWELLING_UPGRADE3 | DWELLING_UPGRADE4 | DWELLING_UPGRADE5 | DWELLING_UPGRADE6,
    };

    /// <summary>
    /// Every refusal reason is negative, UNKNOWN_COND is 0 and only ALLOW_BUILD is positive, so the
    /// sign alone separates allowed from refused.
    /// </summary>
    public enum BuildCond
    {
        NOT_TODAY                  =  -1,
        ALREADY_BUILT              =  -2,
        NEED_CASTLE                =  -3,
        BUILD_DISABLE              =  -4,
        UNKNOWN_UPGRADE            =  -5,
        REQUIRES_BUILD             =  -6,
        LACK_RESOURCES             =  -7,
        UNKNOWN_COND               =   0,
        ALLOW_BUILD                =   1
    };

    public enum HeroType
    {
        UNDEFINED                  =   0,
        CAPTAIN                    =   1,
        HEROES                     =   2
    };


    public enum ActionType
    {
        ACTION_UNKNOWN              =   0,
        ACTION_DEFAULT              =   1,
        ACTION_ACCESS               =   2,
        ACTION_MESSAGE              =   3,
        ACTION_RESOURCES            =   4,
        ACTION_ARTIFACT             =   5
    };


    /// <summary>
    /// Bit values without the Flags attribute. 0x2 and 0x10 through 0x40 are unassigned, so a new
    /// mode can take one of those bits without colliding.
    /// </summary>
    public enum HeroMode
    {
        SHIPMASTER                  = 0x00000001,
        SPELLCASTED                 = 0x00000004,
        ENABLEMOVE                  = 0x00000008,
        JAIL                        = 0x00000080,
        ACTION                      = 0x00000100,
        SAVEPOINTS                  = 0x00000200,
        SLEEPER                     = 0x00000400,
        GUARDIAN                    = 0x00000800,
        NOTDEFAULTS                 = 0x00001000,
        NOTDISMISS                  = 0x00002000,
        VISIONS                     = 0x00004000,
        PATROL                      = 0x00008000,
        CUSTOMARMY                  = 0x00010000,
        CUSTOMSKILLS                = 0x00020000
    };

    /// <summary>
    /// Separate bits, so an outcome can be tested with &amp;; RESULT_WINS sits at 0x80, apart from
    /// the other three results.
    /// </summary>
    public enum BattleResult
    {
        RESULT_LOSS                 = 0x00000001,
        RESULT_RETREAT              = 0x00000002,
        RESULT_SURRENDER            = 0x00000004,
        RESULT_WINS                 = 0x00000080
    };

    /// <summary>
    /// Sequential numbers 0 to 6 rather than bits, so the values cannot be combined and each names
    /// one viewing case.
    /// </summary>
    public enum Distance
    {
        VIEW_TOWN                   = 0x00000000,
        VIEW_CASTLE                 = 0x00000001,
        VIEW_HEROES                 = 0x00000002,
        VIEW_TELESCOPE              = 0x00000003,
        VIEW_OBSERVATION_TOWER      = 0x00000004,
        VIEW_MAGI_EYES              = 0x00000005,
        VIEW_LIGHT_HOUSE            = 0x00000006 
    };

    /// <summary>
    /// Victory conditions occupy the low byte and loss conditions the bits above it, so WINS = 0x3F
    /// and LOSS = 0x1F00 split a combined value into its two halves with &amp;.
    /// </summary>
    public enum GameOverCondition {
        COND_NONE                   = 0x00000000,
        WINS_ALL                    = 0x00000001,
        WINS_TOWN                   = 0x00000002,
        WINS_HERO                   = 0x00000004,
        WINS_ARTIFACT               = 0x00000008,
        WINS_SIDE                   = 0x00000010,
        WINS_GOLD                   = 0x00000020,
        WINS = WINS_ALL|WINS_TOWN|WINS_HERO|WINS_ARTIFACT|WINS_SIDE|WINS_GOLD,

        LOSS_ALL                    = 0x00000100,
        LOSS_TOWN                   = 0x00000200,
        LOSS_HERO                   = 0x00000400,
        LOSS_TIME                   = 0x00000800,
        LOSS_STARTHERO              = 0x00001000,
        LOSS = LOSS_ALL|LOSS_TOWN|LOSS_HERO|LOSS_TIME|LOSS_STARTHERO
    };

    /// <summary>
    /// Members have implicit values counting up from 0. Inserting a member shifts every later
    /// value, and EVENT_LAST equals the number of members before it.
    /// </summary>
    public enum Event {
        EVENT_NONE,

        /* button events */
        EVENT_BUTTON_NEWGAME,
        EVENT_BUTTON_LOADGAME,
        EVENT_BUTTON_HIGHSCORES,
        EVENT_BUTTON_CREDITS,

        EVENT_BUTTON_STANDARD,
        EVENT_BUTTON_CAMPAIN,
        EVENT_BUTTON_MULTI,
        EVENT_BUTTON_SETTINGS,

        EVENT_BUTTON_SELECT,

        EVENT_BUTTON_HOTSEAT,
        EVENT_BUTTON_NETWORK,
        EVENT_BUTTON_HOST,
        EVENT_BUTTON_GUEST,
        EVENT_BUTTON_BATTLEONLY,

        /* button and keys default events */
        EVENT_DEFAULT_READY,
        EVENT_DEFAULT_EXIT,
        EVENT_DEFAULT_LEFT,
        EVENT_DEFAULT_RIGHT,

        /* system events */
        EVENT_SYSTEM_FULLSCREEN,
        EVENT_SYSTEM_SCREENSHOT,
        EVENT_SYSTEM_DEBUG1,
        EVENT_SYSTEM_DEBUG2,

        /* game events */
        EVENT_SLEEPHERO,
        EVENT_ENDTURN,
        EVENT_NEXTHERO,
        EVENT_NEXTTOWN,
        EVENT_CONTINUE,
        EVENT_SAVEGAME,
        EVENT_LOADGAME,
        EVENT_FILEOPTIONS,
        EVENT_PUZZLEMAPS,
        EVENT_INFOGAME,
        EVENT_DIGARTIFACT,
        EVENT_CASTSPELL,
        EVENT_DEFAULTACTION,
        EVENT_OPENFOCUS,
        EVENT_SYSTEMOPTIONS,

        /* battle events */
        EVENT_BATTLE_CASTSPELL,
        EVENT_BATTLE_RETREAT,
        EVENT_BATTLE_SURRENDER,
        EVENT_BATTLE_AUTOSWITCH,
        EVENT_BATTLE_OPTIONS,

        EVENT_BATTLE_HARDSKIP,
        EVENT_BATTLE_SOFTSKIP,
        EVENT_MOVELEFT,
        EVENT_MOVERIGHT,
        EVENT_MOVETOP,
        EVENT_MOVEBOTTOM,
        EVENT_MOVETOPLEFT,
        EVENT_MOVETOPRIGHT,
        EVENT_MOVEBOTTOMLEFT,
        EVENT_MOVEBOTTOMRIGHT,
        
        EVENT_SCROLLLEFT,
        EVENT_SCROLLRIGHT,
        EVENT_SCROLLUP,
        EVENT_SCROLLDOWN,
        EVENT_CTRLPANEL,
        EVENT_SHOWRADAR,
        EVENT_SHOWBUTTONS,
        EVENT_SHOWSTATUS,
        EVENT_SHOWICONS,
        EVENT_SWITCHGROUP,
        EVENT_EMULATETOGGLE,
        EVENT_LAST
    };

    /// <summary>
    /// Kept apart from FocusType below. FIRSTHERO has no FocusType counterpart, and Focus stores
    /// FocusType, not this enum.
    /// </summary>
    public enum GameFocus {
        UNSEL, HEROES, CASTLE, FIRSTHERO
    };

    /// <summary>
    /// FOCUS_UNSEL is 0, the default enum value, so an unassigned FocusType field reads as
    /// unselected.
    /// </summary>
    public enum FocusType
    {
        FOCUS_UNSEL     = 0,
        FOCUS_HEROES    = 1,
        FOCUS_CASTLE    = 2
    };

    /// <summary>
    /// One bit per neighbour, clockwise from TOP_LEFT to LEFT, plus CENTER, so a set of directions
    /// fits in one value; UNKNOWN is the empty set.
    /// </summary>
    [Flags]
    public enum Direction {
        UNKNOWN = 0x0000,
        TOP_LEFT = 0x0001,
        TOP = 0x0002,  TOP_RIGHT = 0x0004,
        RIGHT = 0x0008, BOTTOM_RIGHT = 0x0010,
        BOTTOM = 0x0020,  BOTTOM_LEFT = 0x0040,
        LEFT = 0x0080,
        CENTER = 0x0100
    };

    /// <summary>
    /// One bit per kingdom. 0x40 is unassigned, and UNUSED (0x80) lies outside ALL, which is 0x3F,
    /// so masking with ALL drops UNUSED.
    /// </summary>
    [Flags]
    public enum Color
    {
        NONE    = 0x00000000,
        BLUE    = 0x00000001,
        GREEN   = 0x00000002,
        RED     = 0x00000004,
        YELLOW  = 0x00000008,
        ORANGE  = 0x00000010,
        PURPLE  = 0x00000020,
        UNUSED  = 0x00000080,
        ALL     = (BLUE | GREEN | RED | YELLOW | ORANGE | PURPLE)
    };

    /// <summary>
    /// Plain sequential values, not bits. Names shared with Color carry different numbers: BLUE is
    /// 2 here and 1 in Color.
    /// </summary>
    public enum BarrierColor
    {
        NONE    = 0,
        AQUA    = 1,
        BLUE    = 2,
        BROWN   = 3,
        GOLD    = 4,
        GREEN   = 5,
        ORANGE  = 6,
        PURPLE  = 7,
        RED     = 8
    };

    /// <summary>
    /// One bit per terrain; ALL is 0xFF and leaves out WATER (0x100).
    /// </summary>
    public enum GroundType
    {
        UNKNOWN = 0x00000000,
        DESERT  = 0x00000001,
        SNOW    = 0x00000002,
        SWAMP   = 0x00000004,
        WASTELAND = 0x00000008,
        BEACH   = 0x00000010,
        LAVA    = 0x00000020,
        DIRT    = 0x00000040,
        GRASS   = 0x00000080,
        WATER   = 0x00000100,
        ALL     = DESERT | SNOW | SWAMP | WASTELAND | BEACH | LAVA | DIRT | GRASS
    };

    /// <summary>
    /// The values are powers of two, though no combined members are declared.
    /// </summary>
    public enum FontSize
    {
        SMALL   = 1,
        BIG     = 2,
        YELLOW_BIG = 4,
        YELLOW_SMALL = 8
    };

    /// <summary>
    /// Sequential from 0. LAST_DELAY comes after every real delay, so it equals their count and can
    /// size a per-delay array.
    /// </summary>
    public enum Delay
    {
        SCROLL_DELAY,
        MAIN_MENU_DELAY,
        MAPS_DELAY,
        CASTLE_TAVERN_DELAY,
        CASTLE_AROUND_DELAY,
        CASTLE_BUYHERO_DELAY,
        CASTLE_BUILD_DELAY,
        HEROES_MOVE_DELAY,
        HEROES_FADE_DELAY,
        HEROES_PICKUP_DELAY,
        PUZZLE_FADE_DELAY,
        BATTLE_DIALOG_DELAY,
        BATTLE_FRAME_DELAY,
        BATTLE_MISSILE_DELAY,
        BATTLE_SPELL_DELAY,
        BATTLE_DISRUPTING_DELAY,
        BATTLE_CATAPULT_DELAY,
        BATTLE_CATAPULT2_DELAY,
        BATTLE_CATAPULT3_DELAY,
        BATTLE_BRIDGE_DELAY,
        BATTLE_IDLE_DELAY,
        BATTLE_IDLE2_DELAY,
        BATTLE_OPPONENTS_DELAY,
        BATTLE_FLAGS_DELAY,
        BATTLE_POPUP_DELAY,
        AUTOHIDE_STATUS_DELAY,
        CURRENT_HERO_DELAY,
        CURRENT_AI_DELAY,
        LAST_DELAY
    };

    /// <summary>
    /// Sequential from 0 with no explicit values; CANCEL is 0, so a default GameState reads as
    /// CANCEL.
    /// </summary>
    public enum GameState
    {
        CANCEL,
        QUITGAME,
        MAINMENU,
        NEWGAME,
        LOADGAME,
        HIGHSCORES,
        CREDITS,
        NEWSTANDARD,
        NEWCAMPAIN,
        NEWMULTI,
        NEWHOTSEAT,
        NEWNETWORK,
        NEWBATTLEONLY,
        LOADSTANDARD,
        LOADCAMPAIN,
        LOADMULTI,
        SCENARIOINFO,
        SELECTSCENARIO,
        STARTGAME,
        SAVEGAME,
        EDITMAINMENU,
        EDITNEWMAP,
        EDITLOADMAP,
        EDITSAVEMAP,
        EDITSTART,
        ENDTURN,
        TESTING
    };

}
