using System;

namespace RalroTix.FSM {
   /// <summary>
   /// What a state sees of its state machine: it signals to move on, optionally passing an object
   /// to the next state.
   /// </summary>
   public interface IFSM {
      void signal( Enum sig );
      void signal( Enum sig, object obj );
   }
}
