/*
 * Exposes a getter-only UiHighlight for the implementing object.
 */
namespace RalroTix.Ui
{
	public interface IUiHighlight
	{
		UiHighlight uiHighlight
		{
			get;
		}
	}
}
