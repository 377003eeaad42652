using System;
using System.Collections.Generic;

namespace Heroes2.Maps
{
    public class Step
    {
        public Direction GetDirection() { throw new NotImplementedException(); }
        public int GetIndex() { throw new NotImplementedException(); }
    }

    /// <summary>
    /// A hero's route: the steps from its tile to the destination.
    /// </summary>
    public class Path : List<Step>
    {
        public void Calculate(int dst_index) { throw new NotImplementedException(); }
        public int GetAllowStep() { throw new NotImplementedException(); }
        public int GetDestinationIndex() { throw new NotImplementedException(); }
        public int GetDestinedIndex() { throw new NotImplementedException(); }
        public int GetIndexSprite(Direction from, Direction to, int penalty) { throw new NotImplementedException(); }
        public bool isShow() { throw new NotImplementedException(); }
        public bool isValid() { throw new NotImplementedException(); }
    }
}
