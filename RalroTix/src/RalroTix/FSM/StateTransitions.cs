/*
 * Holds the outgoing routes of one state, keyed by signal with the Comparers.ENUM comparer. FSM
 * adds routes to it and later looks them up. A miss returns false with a null transition instead
 * of throwing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace RalroTix.FSM {
	internal class StateTransitions {

		private readonly Dictionary<Enum, Transition> mTransitions;

		public StateTransitions() {
			mTransitions = new Dictionary<Enum, Transition>( (IEqualityComparer<Enum>)Comparers.ENUM );
		}

		public void addTransition( Enum signal, Transition transition ) {
			assertAddTransition( signal );
			// Dictionary.Add throws ArgumentException if this state already maps the signal.
			mTransitions.Add( signal, transition );
		}

		private void assertAddTransition( Enum signal ) {}

		public bool tryGetTransition( Enum signal, out Transition transition ) {
			if ( mTransitions.TryGetValue( signal, out transition ) ) {
				return true;
			}
			logIgnoreSignal( signal );
			return false;
		}

		private static void logIgnoreSignal( Enum signal ) {}
	}
}
