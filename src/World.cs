/*
 * Holds the loaded game world: its tiles, heroes, kingdoms, castles and captured objects, plus a
 * calendar of days, weeks and months. Load resets kingdoms and heroes, reads the map header, sets
 * up the players from it and builds the map, which most other methods then reach through Map.
 * NewDay advances the calendar and sends day, week and month events to the world and the kingdoms
 * in that order. Capturing, counting and fog clearing go through the map's captured-object table.
 * Tile lookups go through Vec_Tiles by flat index.
 */
using System.Collections.Generic;
using System.IO;
using Heroes2.Maps;
using Heroes2.Tools;
using UnityEngine;

namespace Heroes2
{
    public class World
    {
        // A game starts on day 1 of week 1 of month 1.
        private int                 month = 1;
        private int                 day = 1;
        private int                 week = 1;
        /// <summary>
        /// False until Load finishes, and reset to false when a map fails to load.
        /// </summary>
        private bool                _isReady;
        private Kingdoms            vec_kingdoms = new Kingdoms();
        /// <summary>
        /// week_current is the week now in effect; week_next is drawn one week ahead and takes over
        /// in NewWeek.
        /// </summary>
        private Week                week_current = new Week(WeekType.UNNAMED, monster_t.UNKNOWN);
        private Week                week_next = new Week(WeekType.UNNAMED, monster_t.UNKNOWN);

        /// <summary>
        /// Load replaces this with a new instance for each map.
        /// </summary>
        protected FileInfo          fileInfo = new FileInfo();
        private AllHeroes           vec_heroes = new AllHeroes();

        public MapObjects           map_objects = new MapObjects();
        public MapActions           map_actions = new MapActions();

        public World()
        { }

        public bool IsReady
        {
            get
            {
                return _isReady;
            }
        }

        public FileInfo FileInformation
        {
            get
            {
                return fileInfo;
            }
        }

        /// <summary>
        /// Tiles are stored row by row: index = y * width + x, as GetTiles(ax, ay) computes.
        /// </summary>
        public List<Tiles> Vec_Tiles { get; set; }
        public AllHeroes Vec_Heroes { get { return vec_heroes; } }
        public Kingdoms Vec_Kingdoms { get { return vec_kingdoms; } }
        public MapSize Width { get; set; }
        public MapSize Height { get; set; }
        public Map Map { get; set; }

        /// <summary>
        /// Load calls this before it reads any map, so each load starts from reset kingdoms and
        /// heroes.
        /// </summary>
        public void Defaults()
        {
            vec_kingdoms.Init();
            vec_heroes.Init();
        }

        public Heroes GetFreemanHeroes(Race race = Race.NONE)
        {
            return vec_heroes.GetFreeman(race);
        }

        public void NewMaps(int w, int h)
        { }

        public int w()
        {
            return (int)Width;
        }

        public int h()
        {
            return (int)Height;
        }

        public CapturedObject GetCapturedObject(int index)
        {
            return Map.map_captureobj.Get(index);
        }

        public Tiles GetTiles(int ax, int ay)
        {
            // On a map 36 wide, tile (3, 2) is index 2 * 36 + 3 = 75. The x value is not checked
            // against the width, so an x past the edge lands on the next row.
            return GetTiles(ay * w() + ax);
        }

        public Tiles GetTiles(int index)
        {
            // An index out of range returns null instead of throwing.
            if (index < Vec_Tiles.Count && index >= 0)
                return Vec_Tiles[index];
            return null;
        }

        public ListActions GetListActions(int index)
        {
            return map_actions.ContainsKey(index) ? map_actions[index] : null;
        }

        public void InitKingdoms()
        {
            vec_kingdoms.Init();
        }

        public Kingdom GetKingdom(Color color)
        {
            // NONE is never looked up, so things without an owner get no kingdom.
            return Color.NONE == color ? null : vec_kingdoms.GetKingdom(color);
        }

        public Castle GetCastle(Vector2 center)
        {
            return Map.Vec_Castles.Get(center);
        }

        public Heroes GetHeroes(int id)
        {
            return vec_heroes.Get(id);
        }

        public CastleHeroes GetHeroes(Castle castle)
        {
            return new CastleHeroes(vec_heroes.GetGuest(castle), vec_heroes.GetGuard(castle));
        }

        /// <summary>
        /// Reveals what color can see from its castles, then its heroes, then its scouting captured
        /// objects.
        /// </summary>
        public void ClearFog(Color color)
        {
            Map.Vec_Castles.Scoute(color);
            vec_heroes.Scoute(color);
            Map.map_captureobj.ClearFog(color);
        }

        private void GameBorderRedraw(MonoBehaviour behavior, Canvas canvas)
        {
        }

        public void ClearForRedrawing()
        {
            Map.ResetDraw();
        }

        /// <summary>
        /// Only a game-area redraw draws anything; a request for the border alone returns false.
        /// </summary>
        public bool DrawMap(MonoBehaviour behavior, Canvas can, Redraw force)
        {
            if (force.HasFlag(Redraw.REDRAW_GAMEAREA))
            {
                return Map.Draw(behavior, level_t.LEVEL_ALL);
            }

            if (force.HasFlag(Redraw.REDRAW_BORDER))
            {
            }

            return false;
        }

        public void AddCastles(AllCastles castles)
        {
            foreach (Castle castle in castles)
            {
                Color color = castle.GetColor();
                Kingdom kingdom = GetKingdom(color);
                // GetKingdom returns null for NONE, so a castle with no owner joins no kingdom.
                if (kingdom != null)
                    kingdom.AddCastle(castle);
            }
        }

        public Heroes GetHeroes(Vector2 vector2)
        {
            return vec_heroes.Get(vector2);
        }

        public int GetDay()
        {
            // day counts up from 1 and never resets, so day % 7 is 1 to 6 and 0 on each seventh
            // day, which LastDay turns into 7. For example, day 14 gives 7 and day 15 gives 1.
            return LastDay() ? 7 : day % 7;
        }

        public int GetWeek()
        {
            // Weeks use the same mapping: weeks 4 and 8 give 4, and week 5 gives 1.
            return LastWeek() ? 4 : week % 4;
        }

        public int GetMonth()
        {
            return month;
        }

        public int CountDay()
        {
            return day;
        }

        public int CountWeek()
        {
            return week;
        }

        public bool BeginWeek()
        {
            // True on days 1, 8, 15 and so on.
            return 1 == day % 7;
        }

        public bool BeginMonth()
        {
            // A month begins on the first day of weeks 1, 5, 9 and so on.
            return (week % 4 == 1) && BeginWeek();
        }

        public bool LastDay()
        {
            return 0 == day % 7;
        }

        public bool LastWeek()
        {
            return 0 == week % 4;
        }

        public void Load(string filename)
        {
            System.IO.FileInfo fileinfo = new System.IO.FileInfo(filename);
            Game game = Game.Instance;

            if (fileinfo.Exists)
            {
                // The extension check ignores case. Any extension other than .mp2 or .mx2 loads no
                // map.
                string ext = fileinfo.Extension.ToLower();
                Defaults();

                if (ext == ".mp2" || ext == ".mx2")
                {
                    try
                    {
                        // ReadMP2 appends to its lists, so each map gets a fresh header.
                        fileInfo = new FileInfo();
                        // The header is read first, then settings and players are updated from it,
                        // and only then is the MP2 map built and loaded.
                        fileInfo.ReadMP2(filename);
                        game.Setting.SetCurrentFileInfo(fileInfo);
                        game.players.Init(fileInfo);
                        game.players.SetStartGame();
                        Map = new MP2(filename, this);
                        Map.Load();
                    }
                    catch(System.Exception e)
                    {
                        // A map that fails to load leaves the world not ready and the game not
                        // started.
                        UnityEngine.Debug.LogError(e);
                        _isReady = false;
                        return;
                    }
                }
            }

            // Set even when the file is missing, so IsReady does not mean the map loaded.
            _isReady = true;
            // The catch returns before this line, so a failed load never reaches it.
            PendingScreenUpdates.PendingStart(game);
        }

        public void NewDay()
        {
            // Increment first, then test. Going from day 7 to day 8 makes BeginWeek true, so week
            // goes from 1 to 2. Reaching day 29 makes week 5, which begins month 2.
            ++day;
            if (BeginWeek())
            {
                ++week;
                if (BeginMonth()) ++month;
            }

            // Kingdoms get their daily update before the week and month events. The world's
            // NewWeek and NewMonth run before the kingdoms' versions.
            vec_kingdoms.NewDay();

            if (BeginWeek())
            {
                NewWeek();
                vec_kingdoms.NewWeek();
            }

            if (BeginMonth())
            {
                NewMonth();
                vec_kingdoms.NewMonth();
            }
        }

        public Week GetWeekType()
        { return week_current; }

        public void NewWeek()
        {
            week_current = week_next;
            // LastWeek looks at the week that has just begun. If it is the last week of its month,
            // the next week opens a new month, so it is drawn with MonthRand and, for a monster
            // week, with Rand4MonthOf.
            WeekType wtype = LastWeek() ? Week.MonthRand() : Week.WeekRand();

            if (WeekType.MONSTERS == wtype)
                week_next = new Week(wtype, LastWeek() ? Monster.Rand4MonthOf() : Monster.Rand4WeekOf());
            else
                week_next = new Week(wtype, monster_t.UNKNOWN);

            // Skipped in week 1. After that, weekly-life objects and monsters update their
            // quantities, and castles without an owner run their weekly action.
            if (1 < week)
            {
                foreach (Tiles tile in Vec_Tiles)
                {
                    Objects obj = tile.GetObject();
                    if (MP2Tile.isWeekLife(obj) || obj == Objects.OBJ_MONSTER)
                        tile.QuantityUpdate();
                }

                foreach (Castle castle in Map.Vec_Castles)
                    if (Color.NONE == castle.GetColor()) castle.ActionNewWeek();
            }
        }

        public void NewMonth()
        {
            // Reads week_current, which NewWeek has just promoted, because NewDay runs NewWeek
            // before NewMonth whenever a month begins.
            if (1 < week && WeekType.MONSTERS == week_current.getType())
            {
                MonthOfMonstersAction(new Monster(week_current.GetMonster()));
            }

            foreach (Castle castle in Map.Vec_Castles)
            {
                if (Color.NONE == castle.GetColor()) castle.ActionNewMonth();
            }
        }

        public void MonthOfMonstersAction(Monster mons)
        { }

        public void CaptureObject(int index, Color color)
        {
            // GetTiles returns null for an index without a tile, so such an index throws here.
            Objects obj = GetTiles(index).GetObject();

            // Changes only an entry that already exists in the capture table; an index missing
            // from it is left as it is.
            Map.map_captureobj.Set(index, obj, color);
            if (obj == Objects.OBJ_CASTLE)
            {
                Castle castle = GetCastle(Map.GetPoint(index));
                if (null != castle && castle.GetColor() != color)
                    castle.ChangeColor(color);
            }

            // Tile flags are rewritten only when color includes a player color or UNUSED; any
            // other color leaves the flags unchanged.
            if (Color.NONE != (color & (Color.ALL | Color.UNUSED)))
                GetTiles(index).CaptureFlags32(obj, color);
        }

        public int CountCapturedMines(ResourceType type, Color color)
        {
            // Wood and mercury come from sawmills and alchemy labs, which are stored as their own
            // object types. Every other resource is counted from mine tiles.
            switch (type)
            {
                case ResourceType.WOOD:
                    return CountCapturedObject(Objects.OBJ_SAWMILL, color);

                case ResourceType.MERCURY:
                    return CountCapturedObject(Objects.OBJ_ALCHEMYLAB, color);

                default:
                    break;
            }

            return Map.map_captureobj.GetCountMines(type, color);
        }

        public int CountCapturedObject(Objects obj, Color col)
        {
            return Map.map_captureobj.GetCount(obj, col);
        }

        public Color ColorCapturedObject(int index)
        {
            // Throws for an index that is not in the capture table.
            return Map.map_captureobj.GetColor(index);
        }

        public MapObjectSimple GetMapObject(int uid)
        {
            // A uid of 0 never resolves to an object.
            return (0 != uid && map_objects.ContainsKey(uid)) ? map_objects[uid] : null;
        }

        public void UpdateRecruits(Recruits recruits)
        {
            // When two freemen are available, the second recruit is redrawn until it differs from
            // the first; otherwise the second slot is cleared.
            if (vec_heroes.HaveTwoFreemans())
            {
                // for limit list with one recruit
                while (recruits.GetID1() == recruits.GetID2()) recruits.SetHero2(GetFreemanHeroes());
            }
            else
                recruits.SetHero2(null);
        }
    } // World
}
