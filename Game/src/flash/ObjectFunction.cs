/*
 * Callback taking one object.
 */
using System;

namespace flash
{
	public delegate void ObjectFunction(Object obj);
}
