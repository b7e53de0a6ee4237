/*
 * Builds a linear machine in which one shared signal moves through the given states in order. The
 * constructor wires the chain and makes the first state current, and startSequence enters it.
 */
using UnityEngine;
using System;
using RalroTix.FSM;

namespace RalroTix.FSM
{
   public class SequenceFSM : FSM
   {
      public SequenceFSM(Enum signal, params IState[] states)
      {
         addTransitions(signal, states);
         currentState = states[0];
      }

      private void addTransitions(Enum signal, IState[] states)
      {
         // With states A, B and C this adds A→B and B→C. The last state has no outgoing route, so
         // later signals are ignored.
         for (int i = 0; i < states.Length - 1; i++)
         {
            addTransition(states[i], states[i + 1], signal);
         }
      }

      public void startSequence()
      {
         start(currentState);
      }
   }
}
