namespace com.alvoria.anno.building
{

	using AvatarPersitenceContextVO = com.alvoria.anno.constants.AvatarPersitenceContextVO;

	using Building = com.alvoria.anno.go.Building;

	using AvatarGo = com.alvoria.anno.go.AvatarGo;

	using PlayerRequest = com.alvoria.anno.net.PlayerRequest;

	/// <summary>
	/// Adds nothing beyond its generated base class, which is extended through inheritance.
	/// </summary>
	public class UpgradeModifierVO : com.alvoria.anno.noGen.building.BaseUpgradeModifierVO
	{
		public UpgradeModifierVO()
		{
		}
	}
}
