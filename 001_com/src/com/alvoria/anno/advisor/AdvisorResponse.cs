namespace com.alvoria.anno.advisor
{
	/// <summary>
	/// The buttons of an advisor dialog and the answer codes it reports (GameMediator.showAdvisor):
	/// a question answers YES or NO, a message OK.
	/// </summary>
	public enum AdvisorResponse : uint
	{
		YES = 1,
		NO = 2,
		OK = 4,
		CANCEL = 8,
	}
}
