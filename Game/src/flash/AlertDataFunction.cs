/*
 * Callback taking an unsigned integer result.
 */
namespace flash
{
	public delegate void AlertDataFunction(uint result);
}
