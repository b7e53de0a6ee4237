/*
 * Achievement value object whose type property maps the inherited categoryId to and from
 * AchievementType via persistId; unknown ids read as MISC_VALUE.
 */
using flash.net;
using flash.utils;
using com.alvoria.anno.gameobjects;

namespace com.alvoria.anno.achievement {
public class AchievementVO : BaseAchievementVO, IAnnoAchievement {

	public AchievementVO() {
	}

	
	public new AchievementType type {
		get	{ return AchievementType.byPersistId(this.categoryId) ; } 
		set	{ this.categoryId = value.persistId; }
	}
	
	string IAnnoAchievement.name {
		get { return name;  } 
		
	}
}

}
