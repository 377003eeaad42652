using UnityEngine;
using Heroes2.Engine;

namespace Heroes2
{
    /// <summary>
    /// The adventure map's view: draws the world and keeps the camera on its center.
    /// </summary>
    public class GameArea : IScreenUpdater
    {
        // In world view, as VectorExtensions.Convert gives it
        Vector2 center;

        /// <summary>
        /// Starts on the middle of the map, until a focus moves the center.
        /// </summary>
        public void Build()
        {
            World world = Game.WorldInstance;
            SetCenter((Vector2)new Vector2(world.w() / 2, world.h() / 2).Convert(0, 0, TextureTarget.WorldView));
        }

        /// <summary>
        /// Null keeps the current center.
        /// </summary>
        public void SetCenter(Vector2? center)
        {
            if (center.HasValue)
                this.center = center.Value;
        }

        /// <summary>
        /// Moves the main camera onto the center, keeping its depth.
        /// </summary>
        public void RecenterCamera()
        {
            Transform camera = Camera.main.transform;
            camera.position = new Vector3(center.x, center.y, camera.position.z);
        }

        public void Start(MonoBehaviour behavior, Canvas canvas)
        {
        }

        /// <summary>
        /// Draws the map (tiles, addons, fog, heroes, path) and the status window, then follows the
        /// center.
        /// </summary>
        public void Update(MonoBehaviour behavior, Canvas canvas)
        {
            Game.Instance.DrawInitWorld(behavior, canvas, Redraw.REDRAW_GAMEAREA | Redraw.REDRAW_STATUS);
            RecenterCamera();
        }

        public void Remove(MonoBehaviour behavior, Canvas canvas)
        {
        }
    }
}
