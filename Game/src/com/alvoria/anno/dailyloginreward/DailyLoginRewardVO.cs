/*
 * Daily login reward whose data is all inherited from BaseDailyLoginRewardVO.
 */
namespace com.alvoria.anno.dailyloginreward {
	public class DailyLoginRewardVO : BaseDailyLoginRewardVO {
		public DailyLoginRewardVO() {
		}
	}
}
