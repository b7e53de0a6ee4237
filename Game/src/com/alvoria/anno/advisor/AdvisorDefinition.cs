namespace com.alvoria.anno.advisor
{
	/// <summary>
	/// One advisor from advisor_settings.xml: what it says, how its window looks, the map and
	/// interface positions it points at (and may restrict the player to), and what it does on the
	/// player's actions.
	/// </summary>
	public class AdvisorDefinition : flash.Object
	{
		public string mId;
		public string mGroupID;
		public bool mCanBeMinimized;
		public bool mHasOkButton;
		public bool mHasGotoButton;
		public bool mHasCloseButton;
		public string mQuestGiver;
		public string mImageFrontLeft;
		public string mImageFrontRight;
		public string imageMiddleLeft;
		public string mImageMiddleRight;
		public string mImageEndLeft;
		public string mImageEndRight;
		public int mAdvisorWindowPosition;
		public string mText;
		public string mSecondText;
		public flash.Vector<AdvisorPositionDefinition> mAdvisorPositionDefinition = new flash.Vector<AdvisorPositionDefinition>();
		public flash.Vector<ActionAdvisorDefinition> mActionAdvisorDefinition = new flash.Vector<ActionAdvisorDefinition>();
		/// <summary>
		/// The cells the player may click while the advisor is shown, as the keys of the object;
		/// null when the advisor does not restrict clicks.
		/// </summary>
		public flash.Object mAllowedClickPositions;

		public AdvisorDefinition()
		{
		}
	}
}
