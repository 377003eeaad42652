using System;
using UnityEngine;

namespace Heroes2
{
    /// <summary>
    /// The script the engine runs: it opens the main menu, or the map when one is set, and each
    /// frame runs the pending screen work, then the game loop.
    /// </summary>
    public class BaseGameBehavior : MonoBehaviour
    {
        public Canvas canvas;
        public string map;
        public AudioSource audio;

        Action<BaseGameBehavior, Canvas> _loop;

        public void Start()
        {
            if (audio == null)
                audio = gameObject.AddComponent<AudioSource>();

            if (string.IsNullOrEmpty(map))
                new MainMenu().Init();
            else
                Game.Instance.World.Load(map);
        }

        public void Update()
        {
            PendingScreenUpdates.Update(this, canvas);
            if (_loop != null)
                _loop(this, canvas);
        }

        public void StartGameLoop(Action<BaseGameBehavior, Canvas> loop)
        {
            _loop = loop;
        }

        public void EndGameLoop()
        {
            _loop = null;
        }
    }
}
