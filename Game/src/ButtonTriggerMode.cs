/// <summary>
/// Which input event makes a button send: a click, the press going down, the press being
/// released, or a drag over it.
/// </summary>
public enum ButtonTriggerMode
{
	CLICK,
	PRESS,
	RELEASE,
	DRAG
}

public static class ButtonTriggerModeExtensions
{
	public static bool shallTriggerWhenClick(this ButtonTriggerMode mode)
	{
		return mode == ButtonTriggerMode.CLICK;
	}

	public static bool shallTriggerWhenPressed(this ButtonTriggerMode mode, bool isPressed)
	{
		return isPressed ? mode == ButtonTriggerMode.PRESS : mode == ButtonTriggerMode.RELEASE;
	}

	public static bool shallTriggerWhenDragged(this ButtonTriggerMode mode)
	{
		return mode == ButtonTriggerMode.DRAG;
	}
}
