/*
 * Settable float rectangle; initialize sets all four values at once, plus a numeric element id.
 */
namespace RalroTix.Render
{
	public interface IGridElement
	{
		float x {
			get;
			set;
		}

		float y {
			get;
			set;
		}

		float width {
			get;
			set;
		}

		float height {
			get;
			set;
		}

		void initialize(float x, float y, float width, float  height, uint elementId);
	}
}
