/*
 * A List base for on-screen lists that stores a top-left redraw point and reaches the game
 * singleton's world and settings; unless overridden, Redraw does nothing and QueueEventProcessing
 * returns true.
 */
using System.Collections.Generic;
using Heroes2.GUI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Heroes2.Engine;
using Heroes2.Tools;

namespace Heroes2
{
    public class ListBasic<T> : List<T>
    {
        protected Vector2 ptRedraw;

        public ListBasic()
        {
        }

        protected World world { get { return Game.WorldInstance; } }
        protected Settings conf { get { return Game.Instance.Setting; } }

        public void SetTopLeft(Vector2 t1)
        {
            ptRedraw = t1;
        }

        public virtual void Redraw()
        {
        }

        public virtual bool QueueEventProcessing()
        {
            return true;
        }
    }
}
