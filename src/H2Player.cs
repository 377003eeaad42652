/*
 * Models game participants. Focus remembers whether a player has a castle or a hero selected.
 * Control answers questions about a control_t bit set. Player combines both with colour, race,
 * allies, name and an in-game mode bit, and Players keys one Player per Color.
 * Players.Init(FileInfo) builds the roster from map data, SetStartGame then normalises each player
 * before play, and GetColors, HumanColors and FriendColors fold players back into Color bit masks.
 * HumanColors keeps a cached mask that only clear and SetStartGame reset to NONE, and the mask is
 * recomputed only while it is NONE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Heroes2
{
    /// <summary>
    /// Pairs a selection kind with the selected object. FOCUS_UNSEL is 0 and second starts null, so
    /// a new Focus is invalid until one of the Set overloads runs.
    /// </summary>
    public class Focus
    {
        FocusType first;
        object second;

        public Focus() { }

        /// <summary>
        /// Both parts must be set, so Set with a null castle or hero still leaves the focus
        /// invalid.
        /// </summary>
        public bool isValid()
        {
            return first != FocusType.FOCUS_UNSEL && second != null;
        }

        public void Reset()
        {
            first = FocusType.FOCUS_UNSEL;
            second = null;
        }

        public void Set(Castle ptr)
        {
            first = FocusType.FOCUS_CASTLE; second = ptr;
        }

        public void Set(Heroes ptr)
        {
            first = FocusType.FOCUS_HEROES;
            second = ptr;
        }

        /// <summary>
        /// The as-cast yields null when the focus holds a hero or nothing, so callers can test the
        /// result for null instead of checking the kind first.
        /// </summary>
        public Castle GetCastle()
        {
            return second as Castle;
        }

        public Heroes GetHeroes()
        {
            return second as Heroes;
        }
    };

    /// <summary>
    /// control is a bit set, so one player can carry AI and human control at once and more than one
    /// of these checks can be true; HasFlag is true only when every bit of the tested flag is
    /// present.
    /// </summary>
    public class Control : Modes
    {
        protected control_t control;
        public Control() { }
        public bool isControlAI()
        {
            return control.HasFlag(control_t.CONTROL_AI);
        }
        public bool isControlHuman()
        {
            return control.HasFlag(control_t.CONTROL_HUMAN);
        }
        public bool isControlRemote()
        {
            return control.HasFlag(control_t.CONTROL_REMOTE);
        }
        public bool isControlLocal()
        {
            return false;
        }
    }

    /**
     * Player is PARTICIPANT of the game.
     * It's not actualle a PLAYER, it's just a HUMAN/Computer/Multi-human
    */
    public class Player : Control
    {
        /// <summary>
        /// A Player made with the parameterless constructor keeps BLUE and KNGT and has friends
        /// NONE; the Color constructor also makes the player its own only friend.
        /// </summary>
        Color color = Color.BLUE;
        Color friends;
        Race race = Race.KNGT;
        Focus focus = new Focus();
        string name;
        int id;

        public Player() { }

        public Player(Color c)
        {
            color = c;
            friends = c;
        }
        
        public bool isID(int i)
        {
            return id == i;
        }

        public bool isColor(Color c)
        {
            return color == c;
        }

        public bool isName(string n)
        {
            return name == n;
        }

        public bool isPlay()
        {
            return IsMode(ST_INGAME);
        }

        public void SetColor(Color c)
        {
            color = c;
        }

        public void SetRace(Race r)
        {
            race = r;
        }

        public void SetControl(control_t c)
        {
            control = c;
        }

        /// <summary>
        /// Sets or clears the ST_INGAME mode bit that isPlay reads.
        /// </summary>
        public void SetPlay(bool f)
        {
            if (f) SetMode(ST_INGAME);
            else ResetModes(ST_INGAME);
        }

        public void SetFriends(Color c)
        {
            friends = c;
        }

        public void SetName(string s)
        {
            name = s;
        }

        public control_t GetControl()
        {
            return control;
        }

        public Color GetColor()
        {
            return color;
        }

        public Race GetRace()
        {
            return race;
        }

        public Color GetFriends()
        {
            return friends;
        }

        public int GetID()
        {
            return id;
        }

        public string GetName()
        {
            return name;
        }
        
	    public Focus GetFocus()
	    {
            return focus;
        }
    }

    /// <summary>
    /// Each key is a single kingdom colour. current_color selects the active player, and
    /// human_colors caches the HumanColors mask, with NONE meaning not yet computed.
    /// </summary>
    public class Players : Dictionary<Color, Player>
    {
        Color current_color;
        Color human_colors;

        public Players() { }

        public Color[] AllColors { get; set; }
        
        /// <summary>
        /// Adds a player of each kingdom colour in colors. Clear() leaves current_color and
        /// human_colors as they were.
        /// </summary>
        public void Init(Color colors)
        {
            Clear();
            // Each of the six kingdom bits is tested against colors, so extra bits such as UNUSED
            // add no player; for BLUE|RED exactly two players are added.
            foreach (Color c in new[] { Color.BLUE, Color.GREEN, Color.ORANGE, Color.PURPLE, Color.RED, Color.YELLOW })
                if ((colors & c) != 0)
                    Add(c, new Player(c));
        }
        /// <summary>
        /// Unlike Init(Color), this goes through clear, so the current colour and the human cache
        /// are reset. Each kingdom colour starts AI-controlled, colours the map allows for humans
        /// become AI|HUMAN, and the first of those is then set to HUMAN alone. With BLUE and RED
        /// both allowed, BLUE ends HUMAN and RED AI|HUMAN, which SetStartGame later reduces to AI.
        /// Add throws if a colour appears twice.
        /// </summary>
        public void Init(FileInfo fi)
        {
            clear();
            Player firstHuman = null;
            AllColors = fi.GetKingdomColors().ToArray();
            foreach (var color in AllColors)
            {
                Player player = new Player(color);
                player.SetRace(fi.KingdomRace(color));
                player.SetControl(control_t.CONTROL_AI);
                List<Color> humanColors = fi.AllowHumanColors();
                if (humanColors.Contains(color))
                {
                    player.SetControl(player.GetControl() | control_t.CONTROL_HUMAN);
                    if(firstHuman == null) firstHuman = player;
                }
                Add(color, player);
            }
            if(firstHuman!= null)
                firstHuman.SetControl(control_t.CONTROL_HUMAN);
            
            // An extra entry under the NONE key holds a Player whose colour is UNUSED, so a lookup
            // for NONE finds a player instead of throwing.
            Add(Color.NONE, new Player(Color.UNUSED));
        }

        public void clear()
        {
            Clear();
            current_color = Color.NONE;
            human_colors = Color.NONE;
        }

        /// <summary>
        /// Marks every entry as in game, clears each focus and replaces a RAND race with the value
        /// GetRand returns.
        /// </summary>
        public void SetStartGame()
        {
            foreach (var kvPair in this) {
                kvPair.Value.SetPlay(true);
                kvPair.Value.GetFocus().Reset();

                if (kvPair.Value.GetRace() == Race.RAND)
                    kvPair.Value.SetRace(Race.RAND.GetRand());

                //
                // fix players control
                //
                var ctrl = kvPair.Value.GetControl();
                // A player still carrying both the human and the AI bit is given AI control alone,
                // so no player starts the game as both.
                if (ctrl.HasFlag(control_t.CONTROL_HUMAN) && 
                    ctrl.HasFlag(control_t.CONTROL_AI)) {
                    kvPair.Value.SetControl(control_t.CONTROL_AI);
                }
            }

            // Clearing human_colors makes HumanColors recompute from the control values just
            // changed.
            current_color = Color.NONE;
            human_colors = Color.NONE;
        }

        /// <summary>
        /// With strong, a player matches only when its control equals control exactly. Otherwise it
        /// matches when all of its control bits are contained in control. The colours of matching
        /// players are OR'd into one mask.
        /// </summary>
        public Color GetColors(control_t control = control_t.CONTROL_NONE, bool strong = false)
        {
            Color res = Color.NONE;
            foreach (var kvPair in this) {
                control_t c2 = kvPair.Value.GetControl();
                if ((strong && c2 == control) ||
                (!strong && control.HasFlag(c2)))
                    res |= kvPair.Value.GetColor();
            }

            return res;
        }

        public int GetActualColors()
        {
            return 0;
        }

        public string toString()
        {
            return String.Empty;
        }

        public void SetCurrent(Color c)
        {
            current_color = c;
        }

        public Player GetCurrent()
        {
            // After Init(FileInfo) current_color is NONE, which matches the placeholder entry, so
            // this returns the UNUSED player rather than null; null comes only when no entry has
            // the colour.
            return ContainsKey(current_color) ? this[current_color] : null;
        }

        public Player Get(Color color)
        {
            // The indexer throws KeyNotFoundException for a colour with no entry; GetCurrent is
            // the lookup that checks the key first.
            return this[color];
        }

        public control_t GetPlayerControl(Color color)
        {
            return this[color].GetControl();
        }

        public Race GetPlayerRace(Color c)
        {
	        return this[c].GetRace();
        }

        public int GetPlayerFriends(Color color)
        {
            return 0;
        }

        public bool GetPlayerInGame(Color color)
        {
            Player it = Get(color);

            return it != null && it.isPlay();
        }

        public bool isFriends(int player, Color colors)
        {

            return false;
        }

        public void SetPlayerRace(Color color, Race race)
        {
            this[color].SetRace(race);
        }

        public void SetPlayerControl(Color color, control_t ctrl)
        {
        }

        public void SetPlayerInGame(Color color, bool b)
        {
        }


        public Color HumanColors()
        {
            // The mask is computed from the game-wide Players instance and reused until reset to
            // NONE. When no player is exactly HUMAN, the result stays NONE and is recomputed on
            // every call.
            if (human_colors == Color.NONE)
                human_colors = Game.Instance.players.GetColors(control_t.CONTROL_HUMAN, true);
            return human_colors;
        }

        /// <summary>
        /// Works on the Players held by the game settings. When the current colour is among the
        /// human colours, it returns the current player's friends, or NONE if there is no current
        /// player. Otherwise it returns the whole human mask.
        /// </summary>
        public Color FriendColors()
        {
            Color friends = Color.NONE;

            var players = Game.Instance.Setting.GetPlayers();
            if ((players.current_color & players.HumanColors()) != 0)
            {
                Player it = players.GetCurrent();
                if (it != null) friends = it.GetFriends();
            }
            else
            {
                friends = players.HumanColors();
            }
            return friends;
        }
    }

}
