/*
 * Empty subclass; every field and behavior comes from its base class.
 */
using com.alvoria.anno.gameobjects;

namespace com.alvoria.anno.adventure {
	public class AdventureSettingsVO : BaseAdventureSettingsVO {
    }
}
