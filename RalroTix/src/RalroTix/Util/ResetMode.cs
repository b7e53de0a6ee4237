/*
 * Reset scope: current state, highest available state, or both; zero means current only.
 */
namespace RalroTix.Util 
{
	public enum ResetMode
	{
		RESET_ONLY_CURRENT_STATE                      = 0,
		RESET_ONLY_HIGHEST_AVAILABLE_STATE            = 1,
		RESET_CURRENT_AND_HIGHEST_AVAILABLE_STATE     = 2	
	}
}
