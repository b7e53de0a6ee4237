/*
 * Maps a trigger type and a double value to a string.
 */
using com.alvoria.anno.trigger;

namespace flash
{
	public delegate string StringFromQuestDefinitionTriggerVOFunction(TriggerType _type, double _value);
}
