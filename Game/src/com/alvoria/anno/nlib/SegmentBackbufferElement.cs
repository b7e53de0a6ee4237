namespace com.alvoria.anno.nlib
{
	/// <summary>
	/// One 256x256 pixel segment of a SegmentLayer's back buffer.
	/// </summary>
	public class SegmentBackbufferElement : flash.Object
	{
		public SegmentBackbufferElement()
		{
		}
	}
}
