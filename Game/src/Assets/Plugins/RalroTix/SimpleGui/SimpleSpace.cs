namespace Assets.Plugins.RalroTix.SimpleGui
{
	/// <summary>
	/// Empty room of the given height between two elements.
	/// </summary>
	public class SimpleSpace : SimpleElement
	{
		public float space;

		public override float preferredHeight
		{
			get { return space; }
		}

		protected override void onDraw()
		{
		}
	}
}
