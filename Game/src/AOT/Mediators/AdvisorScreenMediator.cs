using System;

namespace AOT.Mediators
{
	/// <summary>
	/// The buttons of an advisor dialog, as the flags GameMediator.showAdvisor takes and answers
	/// with: YES and NO together make a yes/no dialog.
	/// </summary>
	public static class AdvisorScreenMediator
	{
		[Flags]
		public enum Button : uint
		{
			YES = 1,
			NO = 2
		}
	}
}
