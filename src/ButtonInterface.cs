/*
 * Wires the end-turn and movement images on a canvas to game events: Build finds each image by
 * name and registers a single-click handler on its object, and that handler calls the matching
 * Game method.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using Heroes2.GUI;

namespace Heroes2
{
    public class ButtonInterface
    {
        /// <summary>
        /// Reads Game.Instance on every access, so the click handlers use the instance that is
        /// current when the click happens, not the one at Build time.
        /// </summary>
        public Game game
        {
            get
            {
                return Game.Instance;
            }
        }

        public void Build(MonoBehaviour behavior, Canvas canvas)
        {
            var images = canvas.GetComponentsInChildren<Image>();

            if (images != null)
            {
                var found = images.Find("end_turn");
                var img = found[0];

                HButton.Create(img.gameObject,
                    () =>
                    {
                        game.EventEndTurn();
                    },
                    ButtonType.SingleClick
                );

                found = images.Find("movement");
                img = found[0];

                HButton.Create(img.gameObject,
                    () =>
                    {
                        game.EventContinueMovement();
                    },
                    ButtonType.SingleClick
                );
            }


        }
    }
}
