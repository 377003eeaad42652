/*
 * Lets any thread queue start, update and remove work for the main loop, either as IScreenUpdater
 * objects or as actions that take the BaseGameBehavior. Each kind has its own pair of queues and
 * its own lock, so producers of one kind do not wait while another kind is drained. Update drains
 * starts first, then removals, then the queued actions and finally the updaters. Every entry runs
 * once and is dropped, so an updater that needs another pass must be queued again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Heroes2
{
    public static class PendingScreenUpdates
    {
        private static Queue<IScreenUpdater> _updateQueue = new Queue<IScreenUpdater>();
        private static Queue<IScreenUpdater> _startQueue = new Queue<IScreenUpdater>();
        private static Queue<IScreenUpdater> _removeQueue = new Queue<IScreenUpdater>();
        private static Queue<Action<BaseGameBehavior>> _updateQueueAction = new Queue<Action<BaseGameBehavior>>();
        private static Queue<Action<BaseGameBehavior>> _startQueueAction = new Queue<Action<BaseGameBehavior>>();
        private static Queue<Action<BaseGameBehavior>> _removeQueueAction = new Queue<Action<BaseGameBehavior>>();
        private static object _startSync = new object();
        private static object _updateSync = new object();
        private static object _removeSync = new object();

        public static void PendingUpdate(Action<BaseGameBehavior> action)
        {
            lock (_updateSync)
            {
                _updateQueueAction.Enqueue(action);
            }
        }

        public static void PendingStart(Action<BaseGameBehavior> action)
        {
            lock (_startSync)
            {
                _startQueueAction.Enqueue(action);
            }
        }

        public static void PendingStart(IScreenUpdater updater)
        {
            lock (_startSync)
            {
                _startQueue.Enqueue(updater);
            }
        }

        public static void PendingRemove(IScreenUpdater updater)
        {
            lock (_removeSync)
            {
                _removeQueue.Enqueue(updater);
            }
        }

        public static void PendingUpdate(IScreenUpdater updater)
        {
            lock (_updateSync)
            {
                _updateQueue.Enqueue(updater);
            }
        }

        public static void Update(BaseGameBehavior behavior, Canvas canvas)
        {
            // Starts and removals happen before this pass's updates, so an object queued for both
            // start and update is set up before its Update runs.
            Start(behavior, canvas);
            Remove(behavior, canvas);

            // The lock is held for the whole drain, so PendingUpdate calls from other threads wait
            // until it ends. An action on this thread that queues more work runs in this same
            // pass, because the lock is re-entrant and the loop rechecks the count.
            lock (_updateSync)
            {
                while (_updateQueueAction.Count > 0)
                {
                    _updateQueueAction.Dequeue().Invoke(behavior);
                }

                while (_updateQueue.Count > 0)
                {
                    _updateQueue.Dequeue().Update(behavior, canvas);
                }
            }
        }

        public static void Start(BaseGameBehavior behavior, Canvas canvas)
        {
            lock (_startSync)
            {
                while (_startQueueAction.Count > 0)
                {
                    _startQueueAction.Dequeue().Invoke(behavior);
                }

                while (_startQueue.Count > 0)
                {
                    _startQueue.Dequeue().Start(behavior, canvas);
                }
            }
        }

        public static void Remove(MonoBehaviour behavior, Canvas canvas)
        {
            lock (_removeSync)
            {
                while (_removeQueue.Count > 0)
                {
                    _removeQueue.Dequeue().Remove(behavior, canvas);
                }
            }
        }
    }
}
