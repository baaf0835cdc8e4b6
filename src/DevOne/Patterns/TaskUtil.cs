using System;
using System.Collections;
using UnityEngine;

namespace DevOne.Patterns
{
    public static class TaskUtil
    {
        /// <summary>
        /// Runs action after delay seconds of game time, as a coroutine of the behaviour, so it is
        /// dropped if the behaviour's object is deactivated first.
        /// </summary>
        public static void Schedule(this MonoBehaviour behaviour, Action action, float delay)
        {
            behaviour.StartCoroutine(RunLater(action, delay));
        }

        private static IEnumerator RunLater(Action action, float delay)
        {
            yield return new WaitForSeconds(delay);
            action();
        }
    }
}
