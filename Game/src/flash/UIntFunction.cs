/*
 * Callback taking one unsigned integer.
 */
namespace flash
{
	public delegate void UIntFunction(uint value);
}
