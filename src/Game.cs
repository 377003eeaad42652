/*
 * Runs the adventure-map game as a singleton: it owns the world, the players and their settings,
 * and the on-screen panels, and it steps kingdoms through their turns. GameLoop starts a worker
 * thread for ProcessNextTurn, which skips kingdoms not in play, moves past computer kingdoms and
 * starts the next thread itself, and for a human kingdom queues HumanTurn onto the main thread
 * through PendingScreenUpdates. Ending a turn calls ProgressNextPlayer and GameLoop again, and
 * when the player index wraps a new day begins. The focus methods keep the current player's
 * selected hero or castle, the icon panel and the camera centre in step, and Move advances the
 * focused hero one step per call.
 */
using System;
using UnityEngine;
using Heroes2.Maps;
using System.Linq;
using Heroes2.Tools;
using Heroes2.GUI;
using Heroes2.Engine;
using System.Threading;

namespace Heroes2
{
    public class Game : IScreenUpdater
    {
        private GameState _state;
        private World _world;
        private Players _players;
        private GameArea gameArea;
        private IconsPanel iconsPanel;
        private ButtonInterface buttons;
        private StatusWindow statusWindow;


        /// <summary>
        /// Index into _players.AllColors of the kingdom whose turn is being processed; the loop
        /// threads and the end-turn handlers read and advance it.
        /// </summary>
        private int _currentGameLoopPlayer = 0;
        /// <summary>
        /// Milliseconds a computer kingdom's turn shows its crest.
        /// </summary>
        private const int AITurnPause = 300;
        /// <summary>
        /// Created when the type is first used, so the world, players and settings exist before any
        /// static accessor runs.
        /// </summary>
        private static Game _instance = new Game();
        private Color human_colors;

        public bool IsReady
        {
            get
            {
                return _world.IsReady;
            }
        }

        public static Game Instance
        {
            get
            {
                return _instance;
            }
        }

        public static World WorldInstance
        {
            get
            {
                return _instance.World;
            }
        }

        public static Settings conf
        {
            get
            {
                return _instance.Setting;
            }
        }

        public Game()
        {
            gameArea = new GameArea();
            buttons = new ButtonInterface();
            statusWindow = new StatusWindow();
            _state = GameState.MAINMENU;
            _world = new World();
            _players = new Players();
            // Settings receives the same Players object that this game exposes through players.
            Setting = new Settings(_players);
        }

        public Players players
        {
            get
            {
                return _players;
            }
        }

        public Settings Setting
        {
            get; set;
        }

        public World World
        {
            get
            {
                return _world;
            }
        }

        public GameState State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        /// <summary>
        /// Returns the result of DrawMap, which runs only when the world is ready and the game-area
        /// flag is set, and stays false otherwise; the status window redraws when any status bit is
        /// set.
        /// </summary>
        public bool DrawInitWorld(MonoBehaviour behavior, Canvas can, Redraw force)
        {
            bool result = false;
            Debug.LogWarning("Drawing the whole game");
            if (IsReady)
            {
                if ((force & Redraw.REDRAW_GAMEAREA) == Redraw.REDRAW_GAMEAREA)
                {
                    result = _world.DrawMap(behavior, can, force);
                }

                if ((((force & (Redraw.REDRAW_STATUS))) != 0))
                {
                    statusWindow.Redraw();
                }
            }
            return result;
        }

        /// <summary>
        /// Looks up the distance in the Statics table, which yields 0 for values past its end.
        /// </summary>
        public int GetViewDistance(Distance d)
        {
            return Statics.GetOverViewDistance(d);
        }

        public int GetLostTownDays()
        {
            return 7;
        }

        public void Remove(MonoBehaviour behavior, Canvas canvas)
        {

        }

        public Castle GetFocusCastle()
        {
            Player current = players.GetCurrent();
            // Null when there is no current player; otherwise whatever the player's focus holds.
            return current != null ? current.GetFocus().GetCastle() : null;
        }

        public Heroes GetFocusHeroes()
        {
            Player current = players.GetCurrent();
            return current != null ? current.GetFocus().GetHeroes() : null;
        }

        public void SetHideInterface(bool f, Canvas canvas, MonoBehaviour behavior)
        {
            // The scale is the canvas width over a 640-pixel base, so a 1280-wide canvas gives 2;
            // padding is the width less 16 and 144, which is 1120 for that canvas.
            RectTransform ctrans = canvas.GetComponent<RectTransform>();
            conf.ScaleWidth = ctrans.rect.width / 640;

            float padding = ctrans.rect.width - 16 - 144;

            if (f)
            {
                Vector2 pr = conf.PosRadar(padding);

                if (pr.x == 0 && pr.y == 0)
                {
                    pr = new Vector2(16, 16);
                }
            }
        }

        public void MouseCursorAreaClickLeft(int index_maps)
        {
            Castle castle = null;
            Heroes currentHero = GetFocusHeroes();

            Tiles tile = _world.GetTiles(index_maps);
            gameArea.SetCenter(null);

            // A click on any tile of a castle object is redirected to the castle's own index, so
            // the hero's path targets the castle itself.
            if (tile.GetObject(true) == Objects.OBJN_CASTLE || tile.GetObject(true) == Objects.OBJ_CASTLE)
            {
                castle = _world.GetCastle(tile.GetCenter());
                if (null != castle)
                {
                    index_maps = castle.GetIndex();
                }
            }

            int taction = 1;
            switch (taction)
            {
                case 0:
                    break;
                case 1:
                    if (currentHero != null)
                    {
                        ShowPathOrStartMoveHero(currentHero, index_maps);
                    }
                    break;
                default:
                    break;
            }
        }

        private void ShowPathOrStartMoveHero(Heroes hero, int dst_index)
        {
            if (hero == null) return;

            Path hero_path = hero.GetPath();

            // A new path is calculated only when the clicked index is neither the path's destined
            // index nor its destination index, so clicking the current target again changes
            // nothing here. Before recalculating, the hero leaves sleeper mode and stops moving,
            // and the game area is queued for redraw.
            if (hero_path.GetDestinedIndex() != dst_index && hero_path.GetDestinationIndex() != dst_index)
            {
                hero.ResetModes(Modes.SLEEPER);
                hero.SetMove(false);

                hero_path.Calculate(dst_index);
                PendingScreenUpdates.PendingUpdate(gameArea);
            }
        }

        public void EventEndTurn()
        {
            // The kingdom comes from the settings' current colour, which ProcessNextTurn sets
            // before each turn.
            Kingdom mykingdom = WorldInstance.GetKingdom(Setting.CurrentColor());

            Heroes currentHero = GetFocusHeroes();
            if (currentHero != null)
            {
                // The focused hero stops before the turn ends, even if the dialog then cancels the
                // ending.
                currentHero.SetMove(false);
            }

            // When heroes could still move, the turn ends only if the player answers yes; either
            // answer closes the dialog by queuing its removal.
            if (mykingdom.HeroesMayStillMove())
            {
                PendingScreenUpdates.PendingUpdate(new DialogMessagePrefabYesNo("One or more heroes may still move, are you sure you want to end your turn?",
                    obj =>
                    {
                        PendingScreenUpdates.PendingRemove(obj);
                        ProgressNextPlayer();
                        GameLoop();
                    },
                    obj => 
                    {
                        PendingScreenUpdates.PendingRemove(obj);
                    }));
            }
            else
            {
                ProgressNextPlayer();
                GameLoop();
            }
        }

        public void EventContinueMovement()
        {
            Heroes focusHero = GetFocusHeroes();
            if (focusHero != null && focusHero.GetPath().isValid())
            {
                // Movement toggles on each call, so pressing again stops a moving hero; the main
                // thread is then asked to start the game loop with Move.
                focusHero.SetMove(!focusHero.isEnableMove());
                PendingScreenUpdates.PendingUpdate(behavior =>  behavior.StartGameLoop(Move));
            }
        }

        public void Update(MonoBehaviour behavior, Canvas canvas)
        {
            // Nothing is drawn until the world reports ready.
            if (IsReady)
            {
                gameArea.Update(behavior, canvas);
            }
        }

        /// <summary>
        /// Wraps to 0 once the index reaches Count - 1, the number of kingdom colours (the roster
        /// also holds the NONE placeholder); a new day starts with each new round.
        /// </summary>
        public void ProgressNextPlayer()
        {
            // With three roster entries the index goes 0, then 1, then reaches 2, wraps to 0, and
            // a new day begins.
            _currentGameLoopPlayer++;
            if (_currentGameLoopPlayer >= _players.Count - 1)
            {
                _currentGameLoopPlayer = 0;
                WorldInstance.NewDay();
            }
        }

        private void ProcessNextTurn()
        {
            GameState result = GameState.ENDTURN;
            bool isLoad = false;

            // AllColors sets the turn order; ProgressNextPlayer keeps the index below
            // _players.Count - 1.
            Color cur = _players.AllColors[_currentGameLoopPlayer];
            Player player = _players[cur];

            Kingdom kingdom = _world.GetKingdom(cur);
            // A missing kingdom or one not in play is skipped: the index advances, a fresh loop
            // thread starts, and this thread returns.
            if (kingdom == null || !kingdom.isPlay() || (isLoad && !player.isColor(conf.CurrentColor())))
            {
                ProgressNextPlayer();
                GameLoop();
                return;
            }

            // The colour becomes current before the fog is cleared and the kingdom's pre-turn
            // actions run, so HumanTurn and the focus methods see this kingdom.
            conf.SetCurrentColor(cur);
            _world.ClearFog(cur);

            kingdom.ActionBeforeTurn();

            switch (kingdom.GetControl())
            {
                case control_t.CONTROL_HUMAN:
                    // The human turn sets up the panel, focus and camera, so it runs on the main
                    // thread.
                    PendingScreenUpdates.PendingUpdate(behavior =>
                    {
                        iconsPanel.SetRedraw();
                        iconsPanel.ShowIcons(icons_t.ICON_ANY);
                        result = HumanTurn(isLoad);
                    });
                    break;
                case control_t.CONTROL_AI:
                    // Computer kingdoms take no actions yet; their crest stays in the status
                    // window a moment, then the next player is processed on a new thread.
                    ProgressNextPlayer();
                    statusWindow.Reset();
                    statusWindow.SetState(Status.STATUS_AITURN);
                    statusWindow.SetRedraw();
                    Thread.Sleep(AITurnPause);
                    GameLoop();
                    break;
            }
        }

        public void GameLoop()
        {
            // Each call runs one turn step on a new thread; turns continue when that thread calls
            // GameLoop again or when the human player's end-turn event does.
            Thread loopThread = new Thread(ProcessNextTurn);
            loopThread.Start();
        }

        public Color HumanColors()
        {
            // NONE means not yet computed; the human color mask is cached after the first lookup.
            if (human_colors == Color.NONE)
                human_colors = Setting.GetPlayers().GetColors(control_t.CONTROL_HUMAN, false);
            return human_colors;
        }

        public void Start(MonoBehaviour behavior, Canvas canvas)
        {
            iconsPanel = new IconsPanel(canvas);
            // The icons panel is built before GameLoop runs because the human-turn step queued
            // from the loop thread uses it.
            gameArea.Build();

            iconsPanel.ResetIcons(canvas);
            SetHideInterface(true, canvas, behavior);

            buttons.Build(behavior, canvas);
            statusWindow.Build(behavior, canvas);

            GameLoop();

            // Start updating screen
            PendingScreenUpdates.PendingUpdate(this);
        }

        public void DialogPlayers(int color, string str)
        {

        }

        public void OpenCastleDialog(Castle castle)
        {

        }

        public void OpenHeroesDialog(Heroes hero)
        {

        }

        public void ShowNewWeekDialog()
        {
            Week week = _world.GetWeekType();
            WeekType type = week.getType();
            // The heading says Month at the start of a month and Week otherwise, and the week's
            // name fills the placeholder.
            string str = _world.BeginMonth() ? "Astrologers proclaim Month of the {0}.\n \n" : "Astrologers proclaim Week of the {0}.\n \n";
            str = String.Format(str, week.GetName());

            if (type == WeekType.MONSTERS)
            {
                Monster monster = new Monster(week.GetMonster());
                // At the start of a month the count is the castle's monthly growth value,
                // otherwise the weekly growth for that monster; a zero count or an invalid monster
                // adds no growth line.
                int count = _world.BeginMonth() ? Castle.GetGrownMonthOf() : Castle.GetGrownWeekOf(monster);

                if (monster.isValid() && count != 0)
                {
                    if (_world.BeginMonth())
                    {
                        // A monthly value of 100 reads as doubling; any other value, such as 50,
                        // reads as an increase of 50 percent.
                        str += Castle.GetGrownMonthOf() == 100 ?
                            String.Format("After regular growth, population of {0} is doubled!", monster.GetMultiName()) :
                            String.Format("After regular growth, population of {0} increase on {1} percent!", monster.GetMultiName(), count);
                    }
                    else
                    {
                        str += String.Format("{0} population increases by +{1}.", monster, count);
                    }

                    str += "\n";
                }
            }

            // Each message ends with either the plague line, which halves populations, or the
            // dwelling-growth line.
            if (type == WeekType.PLAGUE)
            {
                str += " All populations are halved.";
            }
            else
            {
                str += " All dwellings increase population.";
            }

            // The dialog is shown from the main thread and queues its own removal when dismissed.
            PendingScreenUpdates.PendingUpdate(new DialogMessagePrefab(string.Empty, str, obj =>
            {
                PendingScreenUpdates.PendingRemove(obj);
            }));
        }

        public void ShowEventDayDialog()
        {
        }

        public void ShowWarningLostTownsDialog()
        {
        }

        public void SetFocus(Heroes hero)
        {
            Player player = players.GetCurrent();
            if (player != null)
            {
                Focus f = player.GetFocus();
                // A previously focused hero that differs from this one stops moving and hides its
                // path before the new hero takes focus; the same hero keeps its state.
                if (f.GetHeroes() != null && f.GetHeroes() != hero)
                {
                    f.GetHeroes().SetMove(false);
                    f.GetHeroes().ShowPath(false);
                }

                hero.RescanPath();
                hero.ShowPath(true);

                f.Set(hero);
            }

            // The panel selection and camera centre change even when there is no current player,
            // so hero must not be null.
            iconsPanel.Select(hero);

            // The hero's map centre is converted to world coordinates before the game area is
            // centred on it.
            Vector3 pos = hero.GetCenter().Convert(0, 0, TextureTarget.WorldView);
            gameArea.SetCenter((Vector2)pos);
        }

        public void SetFocus(Castle castle)
        {
            Player player = players.GetCurrent();
            if (player != null)
            {
                Focus f = player.GetFocus();
                // Any focused hero stops and hides its path because focus moves to the castle.
                if (f.GetHeroes() != null)
                {
                    f.GetHeroes().SetMove(false);
                    f.GetHeroes().ShowPath(false);
                }

                f.Set(castle);
            }

            Vector3 pos = castle.GetCenter().Convert(0, 0, TextureTarget.WorldView);
            gameArea.SetCenter((Vector2)pos);
        }

        private void RedrawFocus()
        {
            GameFocus t = GetFocusType();
            // Each icon list is reset when focus has left its kind and selected when focus has
            // arrived at it; then the focused kind is redrawn along with the status window.
            if (t != GameFocus.HEROES && iconsPanel.IsSelected(icons_t.ICON_HEROES))
            {
                iconsPanel.ResetIcons(icons_t.ICON_HEROES);
                iconsPanel.SetRedraw();
            }
            else if (t == GameFocus.HEROES && !iconsPanel.IsSelected(icons_t.ICON_HEROES))
            {
                iconsPanel.Select(GetFocusHeroes());
                iconsPanel.SetRedraw();
            }

            if (t != GameFocus.CASTLE && iconsPanel.IsSelected(icons_t.ICON_CASTLES))
            {
                iconsPanel.ResetIcons(icons_t.ICON_CASTLES);
                iconsPanel.SetRedraw();
            }
            else if (t == GameFocus.CASTLE && !iconsPanel.IsSelected(icons_t.ICON_CASTLES))
            {
                iconsPanel.Select(GetFocusCastle());
                iconsPanel.SetRedraw();
            }

            if (t == GameFocus.HEROES)
            {
                iconsPanel.SetRedraw(icons_t.ICON_HEROES);
            }
            else if (t == GameFocus.CASTLE)
            {
                iconsPanel.SetRedraw(icons_t.ICON_CASTLES);
            }

            statusWindow.SetRedraw();
        }

        private GameFocus GetFocusType()
        {
            Player player = Setting.GetPlayers().GetCurrent();
            if (player != null)
            {
                Focus f = player.GetFocus();
                // A focused hero takes precedence over a focused castle; no player or an empty
                // focus gives UNSEL.
                if (f.GetHeroes() != null)
                {
                    return GameFocus.HEROES;
                }
                else if (f.GetCastle() != null)
                {
                    return GameFocus.CASTLE;
                }
            }

            return GameFocus.UNSEL;
        }

        /// <summary>
        /// One movement step for the focused hero; the game loop is ended through the behaviour
        /// when there is no hero or its movement is disabled.
        /// </summary>
        public void Move(BaseGameBehavior behavior, Canvas canvas)
        {
            Heroes hero = GetFocusHeroes();
            if (hero != null)
            {
                if (hero.isEnableMove())
                {
                    // A successful step recentres on the hero and re-establishes hero focus, which
                    // refreshes the icons; a failed step only recentres the camera.
                    if (hero.Move(false))
                    {
                        gameArea.SetCenter(hero.GetCenter());
                        ResetFocus(GameFocus.HEROES);
                        RedrawFocus();
                    }
                    else
                    {
                        gameArea.RecenterCamera();
                    }

                    if (hero.isAction())
                    {
                        hero.ResetAction();
                    }

                    // The centre is read when the queued action runs, not when it is queued.
                    PendingScreenUpdates.PendingUpdate(x => { hero.Redraw(hero.GetCenter(), true); });
                }
                else
                {
                    hero.SetMove(false);
                    behavior.EndGameLoop();
                }
            }
            else
            {
                behavior.EndGameLoop();
            }

            gameArea.RecenterCamera();

            Update(behavior, canvas);
        }

        /// <summary>
        /// Picks the current player's focus by priority. FIRSTHERO takes the first non-sleeping
        /// hero or falls back to CASTLE. HEROES keeps a focused hero the player owns, else takes
        /// the first hero, else the first castle. CASTLE does the same with castles first. Any
        /// other priority, or running out of both, clears the focus.
        /// </summary>
        public void ResetFocus(GameFocus priority)
        {
            Player player = players.GetCurrent();

            if (player != null)
            {
                Focus f = player.GetFocus();
                Kingdom kingdom = _world.GetKingdom(player.GetColor());

                // All icon selections are cleared before the new focus is chosen.
                iconsPanel.ResetIcons(icons_t.ICON_ANY);

                if (kingdom != null)
                {
                    switch (priority)
                    {
                        case GameFocus.FIRSTHERO:
                            KingdomHeroes heroes = kingdom.GetHeroes();
                            Heroes activeHero = null;
                            foreach (Heroes hero in heroes)
                            {
                                if (!hero.IsMode(Modes.SLEEPER))
                                {
                                    activeHero = hero;
                                    break;
                                }
                            }
                            if (activeHero != null)
                            {
                                SetFocus(activeHero);
                            }
                            else
                            {
                                ResetFocus(GameFocus.CASTLE);
                            }
                            break;
                        case GameFocus.HEROES:
                            // The focused hero is kept only while it still belongs to the current
                            // player's colour.
                            if (f.GetHeroes() != null && f.GetHeroes().GetColor() == player.GetColor())
                            {
                                SetFocus(f.GetHeroes());
                            }
                            else if (kingdom.GetHeroes().Count > 0)
                            {
                                SetFocus(kingdom.GetHeroes()[0]);
                            }
                            else if (kingdom.GetCastles().Count > 0)
                            {
                                SetFocus(kingdom.GetCastles()[0]);
                            }
                            else
                            {
                                f.Reset();
                            }
                            break;
                        case GameFocus.CASTLE:
                            if (f.GetCastle() != null && f.GetCastle().GetColor() == player.GetColor())
                            {
                                SetFocus(f.GetCastle());
                            }
                            else if (kingdom.GetCastles().Count > 0)
                            {
                                SetFocus(kingdom.GetCastles()[0]);
                            }
                            else if (kingdom.GetHeroes().Count > 0)
                            {
                                SetFocus(kingdom.GetHeroes()[0]);
                            }
                            else
                            {
                                f.Reset();
                            }
                            break;
                        default:
                            f.Reset();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets up a human turn on the main thread: focus goes to the first awake hero, the status
        /// window shows the day, and the game is queued for an update.
        /// </summary>
        public GameState HumanTurn(bool isLoad)
        {
            GameState result = GameState.CANCEL;

            Kingdom kingdom = _world.GetKingdom(conf.CurrentColor());

            KingdomCastles castles = kingdom.GetCastles();
            KingdomHeroes heroes = kingdom.GetHeroes();

            ResetFocus(GameFocus.FIRSTHERO);
            statusWindow.Reset();
            statusWindow.SetState(Status.STATUS_DAY);

            PendingScreenUpdates.PendingUpdate(this);

            if (!isLoad)
            {
                // The new-week dialog appears only after the first week, at the start of a week.
                if (1 < _world.CountWeek() && _world.BeginWeek())
                {
                    ShowNewWeekDialog();
                }
                ShowEventDayDialog();
            }

            return result;
        }
    }
}
