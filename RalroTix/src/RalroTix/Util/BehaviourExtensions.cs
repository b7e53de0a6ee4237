/*
 * Extension methods that switch Behaviour components on or off, one at a time or across a
 * sequence, skipping null entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RalroTix.Util
{
    public static class BehaviourExtensions
    {

        /// <summary>
        /// Cached delegates let enableAll and disableAll pass the same instance to applyToAll on
        /// every call instead of converting a method group each time.
        /// </summary>
        static readonly Action<Behaviour> ENABLE = enable;
        static readonly Action<Behaviour> DISABLE = disable;

        public static void enableAll<T>(this IEnumerable<T> behaviours) where T: Behaviour
        {
            behaviours.applyToAll(ENABLE);
        }

        public static void disableAll<T>(this IEnumerable<T> behaviours) where T: Behaviour
        {
            behaviours.applyToAll(DISABLE);
        }

        public static void enable(this Behaviour behaviour)
        {
            if (behaviour != null) {
                behaviour.enabled = true;
            }
        }

        public static void disable(this Behaviour behaviour)
        {
            if (behaviour != null) {
                behaviour.enabled = false;
            }
        }
    }
}
