using System;

using UnityEngine;

namespace RalroTix.Util
{
    /// <summary>
    /// Sends a message (a method name, called on every component that has it) to a list of game
    /// objects; set up in the inspector, run by execute.
    /// </summary>
    [Serializable]
    public class CallFunctionsOnTargets
    {
        public GameObject[] targets = new GameObject[0];
        public string functionName;

        /// <summary>
        /// Missing targets are skipped; a target without a receiver is not an error.
        /// </summary>
        public void execute()
        {
            foreach (GameObject target in targets)
            {
                if (target != null)
                {
                    target.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }
}
