/*
 * An Event that also carries a second type string and an arbitrary object. Both are stored next to
 * the ordinary type, which goes to the base constructor.
 */
using flash.events;

namespace com.alvoria.anno.nlib
{
   public class EventWithData : Event
   {
      public string mType_string;
      
      public flash.Object mObject;
      
      public EventWithData(string type_string, string _typeString_string, flash.Object _object, bool bubbles, bool cancelable) : base(type_string, bubbles, cancelable)
      {
         this.mType_string = _typeString_string;
         this.mObject = _object;
      }
   }
}
