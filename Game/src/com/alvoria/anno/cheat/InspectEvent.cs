/*
 * Inspect command event; a null command becomes InspectCommands.NOTHING_TO_DO, and the numeric and
 * string values are kept as given.
 */
namespace com.alvoria.anno.cheat
{

	public sealed class InspectEvent : BaseInspectEvent
	{
		public InspectEvent(InspectCommands _commandID = null, double _value = 0, string _valueString = "")
		{
			commandID = (flash.Object.AreEqual(_commandID, null)) ? InspectCommands.NOTHING_TO_DO : _commandID;
			value = _value;
			valueString = _valueString;
		}
	}
}
