/// <summary>
/// The popup beside a server of the server selection, which ServerItemPopupMediator opens and
/// closes as the player toggles that server's details.
/// </summary>
public class ServerItemPopupView : UiViewBehaviour
{
	public override void show()
	{
		loadingRoot.SetActive(true);
	}

	public override void hide()
	{
		loadingRoot.SetActive(false);
	}
}
