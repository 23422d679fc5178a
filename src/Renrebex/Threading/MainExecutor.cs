using System;
using System.Collections.Generic;
using UnityEngine;

namespace Renrebex.Threading {
    /// <summary>
    /// Runs work posted from any thread on the main thread, in the next frame.
    /// </summary>
    public class MainExecutor : MonoBehaviour {
        private readonly Queue<Action> Actions = new Queue<Action>();

        public void Post(Action action) {
            lock (Actions) {
                Actions.Enqueue(action);
            }
        }

        private void Update() {
            while (true) {
                Action action;
                lock (Actions) {
                    if (Actions.Count == 0) {
                        return;
                    }
                    action = Actions.Dequeue();
                }
                action();
            }
        }
    }
}
