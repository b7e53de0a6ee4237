/*
 * Declares duplicate(), returning a VODynamicType, which itself extends this interface.
 */
namespace com.alvoria.anno
{
	public interface Duplicable
	{
		VODynamicType duplicate();
	}
}
