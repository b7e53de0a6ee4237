/*
 * Links a source state to a target state. getNext is where leaving happens: it calls the source's
 * exit and returns the target for FSM to make current and enter.
 */
using RalroTix.FSM;

namespace RalroTix.FSM {
   internal class Transition {

      private readonly IState mFromState;
      private readonly IState mToState;

      public Transition( IState from, IState to ) {
         assertFromState( from );
         assertToState( to );
         mFromState = from;
         mToState = to;
      }

      public IState getNext() {
         assertFromState( mFromState );
         assertToState( mToState );
         logExit();
         // FSM takes this transition from the current state's table, so the source here is the
         // state being left.
         mFromState.exit();
         return mToState;
      }

      private static void assertFromState( IState from ) {}

      private static void assertToState( IState to ) {}

      private void logExit() {}
   }
}
