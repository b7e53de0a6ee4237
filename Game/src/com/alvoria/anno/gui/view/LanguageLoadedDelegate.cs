/*
 * Callback signature taking a single bool named success.
 */
namespace com.alvoria.anno.gui.view
{
	public delegate void LanguageLoadedDelegate(bool success);
}
