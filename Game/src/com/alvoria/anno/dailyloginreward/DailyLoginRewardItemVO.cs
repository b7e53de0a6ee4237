/*
 * Daily login reward item whose data is all inherited from its base class.
 */
namespace com.alvoria.anno.dailyloginreward {
	public class DailyLoginRewardItemVO : BaseDailyLoginRewardItemVO {
		public DailyLoginRewardItemVO() {
		}
	}
}
