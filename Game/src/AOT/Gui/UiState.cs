using RalroTix.Gui;

namespace AOT.Gui
{
	/// <summary>
	/// The screens of the start-up and the alerts the start-up states open.
	/// </summary>
	public static class UiState
	{
		public const UiView LOGO_VIEW = UiView.LoadingScreenLogo;
		public const UiView LOADING_LABELS = UiView.LoadingScreenProgress;
		public const UiView MAIN_MENU_VIEW = UiView.MENU;
		public const UiView TOP_PLAY_VIEW = UiView.HUD;
		public const UiView ALERT_OK_SCREEN = UiView.AlertScreenOk;
		public const UiView ALERT_OK_CANCEL_SCREEN = UiView.AlertScreenOkCancel;
	}
}
