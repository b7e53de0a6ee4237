/*
 * Day reward type whose data is all inherited from BaseDayReward.
 */
namespace com.alvoria.anno.dailyloginreward {
	public class DayReward : BaseDayReward {
		public DayReward() {
		}
	}
}
