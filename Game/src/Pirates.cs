using RalroTix.Gui;

/// <summary>
/// The pages of the island screen that are screens of their own.
/// </summary>
public static class Pirates
{
	public const UiView IslandScreen_RouteWizardPage = UiView.ItemProducerRoutePlanner;
}
