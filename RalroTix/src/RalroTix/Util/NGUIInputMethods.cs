/*
 * NGUI callback names; all but OnDoubleClick match the methods on IPressAble, ISelectAble,
 * IClickAble, IDragAble and IDropAble.
 */
namespace RalroTix.Util 
{
	public static class NGUIInputMethods
	{
		public const string ON_PRESS = "OnPress";
		public const string ON_SELECT = "OnSelect";
		public const string ON_CLICK = "OnClick";
		public const string ON_DRAG = "OnDrag";
		public const string ON_DROP = "OnDrop";
		public const string ON_DOUBLE_CLICK = "OnDoubleClick";
	}
}
