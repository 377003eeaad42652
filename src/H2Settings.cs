/*
 * Holds game settings around a shared Players roster. The current colour is not stored here: it is
 * passed to Players and read back from it, so Settings and Players agree on who is current. Most
 * query methods return constant values, and ScaleWidth is the writable scalar, starting at 1.
 * PosRadar and PosIcons build screen positions whose x is the width passed in, and GetPlayers
 * hands out the roster that FriendColors reaches through the game's settings.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace Heroes2
{
    /// <summary>
    /// Has five levels including IMPOSSIBLE, while Difficulty below stops at Expert; GameDifficulty
    /// returns the Difficulty type, not this one.
    /// </summary>
    public enum DifficultyLevel
    {
	    EASY,
        NORMAL,
        HARD,
        EXPERT,
        IMPOSSIBLE
    };

    public enum Difficulty
    {
        Easy,
        Normal,
        Hard,
        Expert
    };

    public class Settings
    {
        float _scaleWidth = 1;

        /// <summary>
        /// The constructor keeps the reference it is given, so changes made through GetPlayers or
        /// directly on that Players object show up here.
        /// </summary>
        Players _players;
        FileInfo current_info;
        
        public Settings(Players players)
        {
            _players = players;
        }

        public Color CurrentColor()
        {
            Player player = _players.GetCurrent();
            // An unknown current colour gives NONE instead of an exception, because GetCurrent
            // returns null when the colour has no entry.
            return player != null ? player.GetColor() : Color.NONE;
        }

        public void SetCurrentColor(Color color)
        {
            _players.SetCurrent(color);
        }

        public bool Read(string s)
        {
            return false;
        }

        public bool Save(string s)
        {
            return false;
        }


        public string toString()
        {
            return String.Empty;
        }

        public void SetCurrentFileInfo(FileInfo info)
        {
            current_info = info;
        }

        public FileInfo CurrentFileInfo()
        {
            return null;
        }
        
        public int Debug()
	    {
            return 0;
        }
        
        public int HeroesMoveSpeed()
        {
            return 0;
        }

        public int AIMoveSpeed()
        {
            return 0;
        }

        public int BattleSpeed()
        {
            return 0;
        }

        public int ScrollSpeed()
        {
            return 0;
        }

        public int MemoryLimit()
        {
            return 0;
        }

        public string PlayMusCommand()
        {
            return String.Empty;
        }

        public string SelectVideoDriver()
        {
            return String.Empty;
        }

        public Difficulty GameDifficulty()
        {
            return Difficulty.Normal;
        }

        public string MapsCharset()
        {
            return String.Empty;
        }

        public string ForceLang()
        {
            return String.Empty;
        }

        public string FontsNormal()
        {
            return String.Empty;
        }

        public string FontsSmall()
        {
            return String.Empty;
        }

        public int FontsNormalSize()
        {
            return 0;
        }

        public int FontsSmallSize()
        {
            return 0;
        }
        
        public bool FontSmallRenderBlended()
        {
            return false;
        }

        public bool FontNormalRenderBlended()
        {
            return false;
        }

        /// <summary>
        /// The y is fixed at 16 and x is the caller's width unchanged; PosIcons follows the same
        /// pattern with 176.
        /// </summary>
        public Vector2 PosRadar(float width)
        {
            return new Vector2(width, 16);
        }

        public Vector2 PosIcons(float width)
        {
            return new Vector2(width, 176);
        }
        
        public float ScaleWidth
        {
            get { return _scaleWidth; }
            set { _scaleWidth = value; }
        }

        public void SetPosRadar(Vector2 point)
        {

        }

        public void SetPosButtons(Vector2 point)
        {

        }

        public void SetPosIcons(Vector2 point)
        {

        }

        public void SetPosStatus(Vector2 point)
        {

        }

        public bool FullScreen()
        {
            return false;
        }

        public bool QVGA()
	    {
            return false;
        }
        
	    public bool Sound()
	    {
            return false;
        }
        
	    public bool Music()
        {
            return false;
        }
        
	    public bool ShowControlPanel()
	    {
            return false;
        }
        
        public bool ShowRadar()
        {
            return false;
        }
        
	    public bool ShowIcons()
	    {
            return false;
        }
        
	    public bool ShowButtons()
        {
            return false;
        }
        
	    public bool ShowStatus()
	    {
            return false;
        }
        
	    public bool Unicode()
	    {
            return false;
        }
        
	    public bool PocketPC()
	    {
            return false;
        }

        public bool UseAltResource()
        {
            return false;
        }

        public bool PriceLoyaltyVersion()
        {
            return false;
        }

        public bool LoadedGameVersion()
        {
            return false;
        }

        public bool MusicExt()
        {
            return false;
        }

        public bool MusicMIDI()
        {
            return false;
        }

        public bool MusicCD()
        {
            return false;
        }

        void BinarySave()
        {
        }

        public void BinaryLoad()
        {
        }

        public bool CanChangeInGame(int i)
        {
            return false;
        }

        /// <summary>
        /// Returns the same instance given to the constructor; Players.FriendColors reads the
        /// current colour and human mask through it.
        /// </summary>
        public Players GetPlayers()
        {
            return _players;
        }
    }
}
