/*
 * Parameterless delegate returning an object.
 */
using System;

namespace flash
{
	public delegate Object Class();
}
