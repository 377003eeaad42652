/*
 * A UI button that decides on each click whether to run its Action: single-click buttons always
 * run it, and double-click buttons run it only when the previous click on the same button came
 * less than 500 ms earlier.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Heroes2.GUI
{
    public class Heroes2Button : Button
    {
        /// <summary>
        /// Kept per button, so a click on another button does not count towards a double click.
        /// </summary>
        private DateTime _lastClick = DateTime.MinValue;

        public Heroes2Button()
        {
        }

        public ButtonType Type
        {
            get; set;
        }

        public UnityEngine.Events.UnityAction Action
        {
            get; set;
        }

        public void ProcessClick()
        {
            DateTime clickTime = DateTime.Now;

            bool processClick = false;

            switch (Type)
            {
                case ButtonType.SingleClick:
                    processClick = true;
                    break;

                case ButtonType.DoubleClick:

                    TimeSpan diff = clickTime - _lastClick;
                    if (diff.TotalMilliseconds < 500)
                    {
                        processClick = true;
                    }
                    break;

                case ButtonType.LongPress:
                    break;
            }

            if (processClick)
            {
                Action();
            }

            // This is updated on every click, whether the action ran or not, so clicks at 0, 300
            // and 600 ms on a double-click button fire the action at 300 and again at 600.
            _lastClick = clickTime;
        }
    }
}
