/*
 * Four mood values, NEUTRAL as 0 through CHAOTIC_EVIL as 3, marked Serializable.
 */
using System;

[Serializable]
public enum MoodEnum
{
	NEUTRAL,
	FRIENDLY,
	ANGRY,
	CHAOTIC_EVIL
}
