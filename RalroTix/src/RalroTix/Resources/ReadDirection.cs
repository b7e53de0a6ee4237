/*
 * Marked Serializable; three modes, with ALL_DIRECTIONS as the zero default.
 */
using System;

namespace RalroTix.Resources
{
	[Serializable]
	public enum ReadDirection
	{
		ALL_DIRECTIONS,
		LEFT_RIGHT, 
		RIGHT_LEFT
	}
}
