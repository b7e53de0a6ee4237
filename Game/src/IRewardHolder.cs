/// <summary>
/// Internal callbacks for a reward item click and for a drag at x, y while a popup is open.
/// </summary>
internal interface IRewardHolder
{
	void itemClicked(QuestRewardItemView item);

	void dragWithPopupOpen(float x, float y);
}
