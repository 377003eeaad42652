using UnityEngine;
using UnityEngine.UI;

namespace Heroes2
{
    /// <summary>
    /// Simple interface to make that the class of screen implements some methods for it's initalization and update.
    /// Useful for easy implementation of scaning the screen for the elements and refreshing system.
    /// Implement:
    ///     - Start() - initalization that should be called for each element in this screen/scene
    ///     - Update() - updates that each element should available for update of the state/value
    ///     - Remove() - removing elements that are not available for the 
    ///                  refreshing, example(if player is not in the game, remove all player elements from the screen)
    /// </summary>
    public interface IScreenUpdater
    {
        /// <summary>
        /// Initialization for the basic elements
        /// </summary>
        void Start(MonoBehaviour behavior, Canvas canvas);

        /// <summary>
        /// This method will be called frequently, 
        /// try to avoid usage of the heavy algorithms 
        /// and bruteforcing operation on the elements
        /// </summary>
        void Update(MonoBehaviour behavior, Canvas canvas);

        /// <summary>
        /// Called to take off the screen the elements that should no longer be refreshed.
        /// </summary>
        void Remove(MonoBehaviour behavior, Canvas canvas);

    }

}
