/*
 * Computes the movement cost of one step onto a tile and turns ground types into display names. A
 * road in the step's direction costs a flat 59. Otherwise the base cost is 100, and diagonal steps
 * add 55 percent.
 */
using System;

namespace Heroes2
{
    public class Ground
    {
        public Ground() { }

        public static int GetPenalty(int index, Direction direct, SkillLevel level)
        {
            Maps.Tiles tile = Game.WorldInstance.GetTiles(index);

            if (tile.isRoad(direct))
                return 59;

            // Base cost of a step off a road, before the diagonal surcharge.
            int penalty = 100;

            switch (tile.GetGround())
            {
                case GroundType.DESERT:
                case GroundType.SNOW:
                case GroundType.SWAMP:
                case GroundType.WASTELAND:
                case GroundType.BEACH:
                default:
                    break;
            }

            // diagonal move
            if (EnumExt.HasFlag(direct, Direction.TOP_RIGHT) ||
                EnumExt.HasFlag(direct, Direction.BOTTOM_RIGHT) ||
                EnumExt.HasFlag(direct, Direction.BOTTOM_LEFT) ||
                EnumExt.HasFlag(direct, Direction.TOP_LEFT)
                )
            {
                // Integer math: 100 + 100 * 55 / 100 gives 155 for a diagonal step off a road.
                // Road steps returned 59 earlier and never get this surcharge.
                penalty += (penalty * 55 / 100);
            }


            return penalty;
        }

        /// <summary>
        /// Maps each listed ground type to its name by array position. Any other value falls
        /// through to "Unknown" at position 9.
        /// </summary>
        public string String(GroundType ground)
        {
           string[] ground_names = new string[]{ "Desert", "Snow", "Swamp",
									 "Wasteland", "Beach",
									 "Lava", "Dirt", "Grass", "Water", "Unknown" };

            switch(ground)
            {
                case GroundType.DESERT: return ground_names[0];
                case GroundType.SNOW: return ground_names[1];
                case GroundType.SWAMP: return ground_names[2];
                case GroundType.WASTELAND: return ground_names[3];
                case GroundType.BEACH: return ground_names[4];
                case GroundType.LAVA: return ground_names[5];
                case GroundType.DIRT: return ground_names[6];
                case GroundType.GRASS: return ground_names[7];
                case GroundType.WATER: return ground_names[8];
                default: break;
            }

            return ground_names[9];
        }
    } // Ground
}
