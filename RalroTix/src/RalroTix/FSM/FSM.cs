/*
 * Runs a signal-driven state machine whose states are keyed by reference identity, each owning a
 * table of signal-to-target routes. start makes a state current and enters it with no payload.
 * signal looks up a route from the current state; unmatched signals are dropped. On a match, the
 * old state's exit runs, currentState moves and is logged, stateEntering fires with the new
 * state's name, and the new state's enter receives the signal's payload.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

namespace RalroTix.FSM {

   public class FSM : IFSM {

      private readonly Dictionary<IState, StateTransitions> mStates;
      /// <summary>
      /// Reference equality keeps two distinct state objects apart even if they would compare equal
      /// by value.
      /// </summary>
      private static readonly IEqualityComparer<IState> STATE_EQUALITY = new ReferenceEquality<IState>();
      private IState mCurrentState;

      public Event<string> stateEntering { get; set; }

      public FSM() {
         mStates = new Dictionary<IState, StateTransitions>( STATE_EQUALITY ); 
         currentState = null;
      }

      public IState currentState {
         get { return mCurrentState; }
         protected set {
            logStateChange( value );
            mCurrentState = value;
         }
      }

      private static void logStateChange( IState value ) {
         if ( value != null ) {
            RalroTix.Logging.Log.xwarn( "FSM", "FSM.enter({0})", value.name() );
         }
      }

      public void start( IState startState ) {
         // Any previous state's exit is not called here; the current state is just replaced.
         currentState = startState;
         startState.enter( this, null );
      }

      public void addTransition( IState from, IState to, Enum signal ) {
         // Both ends are registered, so every state reached by a transition has a table to look up
         // later.
         if ( !mStates.ContainsKey( from ) ) {
            addState( from );
         }
         if ( !mStates.ContainsKey( to ) ) {
            addState( to );
         }
         mStates[from].addTransition( signal, new Transition( from, to ) );
      }

      private void addState( IState state ) {
         mStates.Add( state, new StateTransitions() );
      }

      public void signal( Enum sig ) {
         signal( sig, null );
      }

      public void signal( Enum sig, object obj ) {
         logSignal( sig );
         assertCurrentState();
         tryEnterNextState( sig, obj );
         assertCurrentState();
      }

      private void logSignal( Enum signal ) {}

      private void assertCurrentState() {}

      private void tryEnterNextState( Enum signal, object obj ) {
         Transition transition = getCurrentTransition( signal );
         // A null transition means no route from the current state, so the state stays unchanged.
         if ( transition != null ) {
            // getNext calls the old state's exit before currentState changes, giving the order
            // exit, stateEntering, enter.
            currentState = transition.getNext();
            onStateEntering( currentState );
            currentState.enter( this, obj );
         }
      }

      private void onStateEntering(IState state) {
         stateEntering.fire( state.name() );
      }

      private Transition getCurrentTransition( Enum signal ) {
         Transition transition;
         // The indexer needs currentState to be a key, which only addTransition creates. A state
         // that was only passed to start throws KeyNotFoundException here.
         mStates[currentState].tryGetTransition( signal, out transition );
         return transition;
      }
		
	}

}
