/*
 * Dispatches events of the type held in the static mAction, which is "action". doAction sends a
 * plain Event, and doActionWithData sends an EventWithData carrying a string and an object.
 * Neither event bubbles or can be cancelled, and reassigning mAction changes the type for every
 * dispatcher.
 */
using flash.events;

namespace com.alvoria.anno.nlib
{
   public class CustomDispatcher : EventDispatcher
   {
      public static string mAction = "action";
      
      public CustomDispatcher()
      {
      }
      
      public virtual void doAction()
      {
         dispatchEvent(new Event(mAction, false, false));
      }
      
      public virtual void doActionWithData(string _string, flash.Object _object)
      {
         dispatchEvent(new EventWithData(mAction, _string, _object, false, false));
      }
   }
}
