/*
 * Cheat command event; a null command becomes CheatCommands.NOTHING_TO_DO, and the value, string
 * and parameter are stored unchanged.
 */
namespace com.alvoria.anno.cheat
{

	public class CheatEvent : BaseCheatEvent
	{
		public CheatEvent(CheatCommands _commandID = null, double _value = 0, string _valueString = "", com.alvoria.anno.VODynamicType _param = null)
		{
			commandID = flash.Object.AreEqual(_commandID, null) ? CheatCommands.NOTHING_TO_DO : _commandID;
			value = _value;
			valueString = _valueString;
			param = _param;
		}
	}
}
