/*
 * Loads the header of an MP2 map file into one object's fields and answers questions about it: map
 * width and height, which of six colours are present, which colours humans or the computer may
 * play, each colour's race, and the map name and description. ReadMP2 fills the fields, and the
 * colour and race accessors read them afterwards, so they see empty lists until a read has run.
 * ReadMP2 appends to the lists without clearing them, so each further call adds entries on top of
 * the earlier ones.
 */
using System.Collections.Generic;
using Heroes2.Engine;
using Heroes2.Maps;
using UnityEngine;

namespace Heroes2
{
    public class FileInfo
    {
        private string file;

        private string name;

        private string description;

        private MapSize size_w;

        private MapSize size_h;

        private int unions;

        private int conditions_win;

        /// <summary>
        /// Starts at Normal, and ReadMP2 does not change it.
        /// </summary>
        private Difficulty difficulty = Difficulty.Normal;

        private bool comp_also_wins;

        private bool allow_normal_victory;

        private int wins1;

        private int wins2;

        private int conditions_loss;

        private int loss1;

        private int loss2;

        private int localtime;

        private bool with_heroes;

        /// <summary>
        /// Holds one race per colour slot, in the order BLUE, GREEN, RED, YELLOW, ORANGE, PURPLE
        /// that KingdomRace indexes by.
        /// </summary>
        private List<Race> races = new List<Race>();

        /// <summary>
        /// ReadMP2 fills each of these colour lists in slot order and skips every slot whose flag
        /// byte is not 1.
        /// </summary>
        private List<Color> kingdom_colors = new List<Color>();

        private List<Color> allow_human_colors = new List<Color>();

        private List<Color> allow_comp_colors = new List<Color>();

        private List<Race> rnd_races = new List<Race>();

        public FileInfo()
        {
        }

        public bool ReadMAP(string s)
        {
            return false;
        }

        public void ReadMP2(string path)
        {
            // A missing path returns without reading, so every field keeps its earlier value.
            if (System.IO.File.Exists(path))
            {
                // FileShare.Read lets other readers keep the file open during this read, and the
                // using block disposes the reader once the header has been read.
                using (var sf = new StreamFile(System.IO.File.Open(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read)))
                {
                    // These first reads advance the stream so that the two size bytes after them
                    // land in size_w and size_h.
                    int level1 = sf.ReadInt32();
                    short level2 = sf.ReadInt16();
                    this.size_w = (MapSize)sf.ReadByte();
                    this.size_h = (MapSize)sf.ReadByte();
                    // Three blocks of six flag bytes follow each other: present, human-allowed and
                    // computer-allowed. The loop counter picks the colour, not the byte's value,
                    // so a 1 at position 2 of a block adds RED.
                    for (int i = 0; i < 6; i++)
                    {
                        if (sf.ReadByte() == 1)
                        {
                            var color = ByteToColor(i);
                            this.kingdom_colors.Add(color);
                        }
                    }

                    for (int j = 0; j < 6; j++)
                    {
                        if (sf.ReadByte() == 1)
                        {
                            var color = ByteToColor(j);
                            this.allow_human_colors.Add(color);
                        }
                    }

                    for (int k = 0; k < 6; k++)
                    {
                        if (sf.ReadByte() == 1)
                        {
                            var color = ByteToColor(k);
                            this.allow_comp_colors.Add(color);
                        }
                    }

                    // From here every read starts at an absolute offset from the file start, so it
                    // does not depend on what was read before it, and the seek back to 37 after
                    // reading at 46 is valid for that reason.
                    sf.BaseStream.Seek(29, System.IO.SeekOrigin.Begin);
                    byte vicCon = sf.ReadByte();
                    byte c1 = sf.ReadByte();
                    byte c2 = sf.ReadByte();
                    byte wins5 = sf.ReadByte();
                    sf.BaseStream.Seek(44, System.IO.SeekOrigin.Begin);
                    byte loss3 = sf.ReadByte();
                    byte loss4 = sf.ReadByte();
                    sf.BaseStream.Seek(46, System.IO.SeekOrigin.Begin);
                    byte v8 = sf.ReadByte();
                    sf.BaseStream.Seek(37, System.IO.SeekOrigin.Begin);
                    // Six race bytes are read, one per colour slot. A byte outside 0 to 7 becomes
                    // Race.NONE but still takes its slot, which keeps races aligned with
                    // KingdomRace.
                    for (int l = 0; l < 6; l++)
                    {
                        byte raceIndex = sf.ReadByte();
                        var race = this.ByteToRace(raceIndex);
                        races.Add(race);
                    }

                    sf.BaseStream.Seek(58, System.IO.SeekOrigin.Begin);
                    // The name and description each take a fixed number of characters, 16 and 143,
                    // and each string keeps every character read from that span.
                    this.name = new string(sf.ReadChars(16));
                    sf.BaseStream.Seek(118, System.IO.SeekOrigin.Begin);
                    this.description = new string(sf.ReadChars(143));
                }
            }
        }

        public bool ReadSAV(string s)
        {
            return false;
        }

        /// <summary>
        /// Returns the stored list itself, so a caller that changes it changes this object;
        /// AllowComputerColors and AllowHumanColors do the same.
        /// </summary>
        public List<Color> GetKingdomColors()
        {
            return this.kingdom_colors;
        }

        public static bool NameSorting(FileInfo f, FileInfo s)
        {
            return false;
        }

        public static bool FileSorting(FileInfo s, FileInfo f)
        {
            return false;
        }

        public static bool NameCompare(FileInfo f, FileInfo s)
        {
            return false;
        }

        public bool isAllowCountPlayers(int i)
        {
            return false;
        }

        public bool isMultiPlayerMap()
        {
            return false;
        }

        /// <summary>
        /// Builds a new list with the computer colours first, so a colour allowed for both appears
        /// twice; for example, computer {RED} and human {BLUE, RED} give {RED, RED, BLUE}.
        /// </summary>
        public List<Color> AllowCompHumanColors()
        {
            var colors = new List<Color>();
            colors.AddRange(this.allow_comp_colors);
            colors.AddRange(this.allow_human_colors);
            return colors;
        }

        public List<Color> AllowComputerColors()
        {
            return this.allow_comp_colors;
        }

        public List<Color> AllowHumanColors()
        {
            return this.allow_human_colors;
        }

        /// <summary>
        /// List.Remove drops one matching entry per call. With human {BLUE, RED} and computer {RED,
        /// GREEN} the result is {BLUE}, and ComputerOnlyColors mirrors this to give {GREEN}.
        /// </summary>
        public List<Color> HumanOnlyColors()
        {
            var colors = new List<Color>();
            colors.AddRange(this.allow_human_colors);
            foreach (var v in this.allow_comp_colors)
            {
                colors.Remove(v);
            }

            return colors;
        }

        public List<Color> ComputerOnlyColors()
        {
            var colors = new List<Color>();
            colors.AddRange(this.allow_comp_colors);
            foreach (var v in this.allow_human_colors)
            {
                colors.Remove(v);
            }

            return colors;
        }

        /// <summary>
        /// Indexes races by colour slot, so ReadMP2 must have added six races first, or the indexer
        /// throws ArgumentOutOfRangeException. A colour outside the six, such as NONE, returns
        /// Race.NONE.
        /// </summary>
        public Race KingdomRace(Color color)
        {
            switch (color)
            {
                case Color.BLUE:
                    return this.races[0];
                case Color.GREEN:
                    return this.races[1];
                case Color.RED:
                    return this.races[2];
                case Color.YELLOW:
                    return this.races[3];
                case Color.ORANGE:
                    return this.races[4];
                case Color.PURPLE:
                    return this.races[5];
                default:
                    break;
            }

            return Race.NONE;
        }

        public int ConditionWins()
        {
            return 0;
        }

        public int ConditionLoss()
        {
            return 0;
        }

        public bool WinsCompAlsoWins()
        {
            return false;
        }

        public bool WinsAllowNormalVictory()
        {
            return false;
        }

        public int WinsFindArtifactID()
        {
            return 0;
        }

        public bool WinsFindUltimateArtifact()
        {
            return false;
        }

        public int WinsAccumulateGold()
        {
            return 0;
        }

        public int LossCountDays()
        {
            return 0;
        }

        public string toString()
        {
            return string.Empty;
        }

        public void Reset()
        {
        }

        public void FillUnions()
        {
        }

        /// <summary>
        /// Maps slots 0 to 5 to the six colours in the order KingdomRace uses, and any other value
        /// gives Color.NONE.
        /// </summary>
        private Color ByteToColor(int b)
        {
            switch (b)
            {
                case 0:
                    return Color.BLUE;
                case 1:
                    return Color.GREEN;
                case 2:
                    return Color.RED;
                case 3:
                    return Color.YELLOW;
                case 4:
                    return Color.ORANGE;
                case 5:
                    return Color.PURPLE;
                default:
                    break;
            }

            return Color.NONE;
        }

        /// <summary>
        /// Maps 0 to 7 to races, and any other value gives Race.NONE.
        /// </summary>
        private Race ByteToRace(int b)
        {
            switch (b)
            {
                case 0:
                    return Race.KNGT;
                case 1:
                    return Race.BARB;
                case 2:
                    return Race.SORC;
                case 3:
                    return Race.WRLK;
                case 4:
                    return Race.WZRD;
                case 5:
                    return Race.NECR;
                case 6:
                    return Race.MULT;
                case 7:
                    return Race.RAND;
                default:
                    break;
            }

            return Race.NONE;
        }
    }
}
