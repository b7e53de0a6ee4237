/*
 * Declares one parameterless call that sets a label's localized text.
 */
namespace AOT.Views
{
	public interface ILocaUILabel
	{
		void setLocalizedText();
	}
}
