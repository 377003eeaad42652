using System;
using UnityEngine;

namespace Heroes2
{
    /// <summary>
    /// The adventure map's view: draws the world and keeps the camera on its center.
    /// </summary>
    public class GameArea : IScreenUpdater
    {
        public void Build() { throw new NotImplementedException(); }
        public void SetCenter(Vector2? center) { throw new NotImplementedException(); }
        public void RecenterCamera() { throw new NotImplementedException(); }
        public void Start(MonoBehaviour behavior, Canvas canvas) { throw new NotImplementedException(); }
        public void Update(MonoBehaviour behavior, Canvas canvas) { throw new NotImplementedException(); }
        public void Remove(MonoBehaviour behavior, Canvas canvas) { throw new NotImplementedException(); }
    }
}
