namespace com.alvoria.anno.communication {

	/// <summary>
	/// Entity number, component type and version of one component the client holds; all members are inherited.
	/// </summary>
	public class ComponentState : BaseComponentState {
		public ComponentState() {
		}
	}
}
