namespace RalroTix.FSM {
   /// <summary>
   /// A state of an IFSM. enter runs when the machine moves into the state, with the object the
   /// signal carried; exit runs when it leaves it; name identifies the state in the
   /// stateEntering event and in logs.
   /// </summary>
   public interface IState {
      void enter( IFSM fsm, object obj );
      void exit();
      string name();
   }
}
