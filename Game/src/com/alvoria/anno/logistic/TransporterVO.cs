/*
 * Transporter value object that implements FluorineFx's AMF3 IExternalizable and defines integer
 * state constants.
 */
using FluorineFx;
using FluorineFx.AMF3;
using com.alvoria.anno.item;
using com.alvoria.anno.gameobjects;


namespace com.alvoria.anno.logistic
{
	public class TransporterVO : BaseTransporterVO, IExternalizable
	{
		public const int STATE_UNDEFINED = 0;
		public const int STATE_INITIALIZED = 10;
		public const int STATE_MOVING_FROM_SOURCE_TO_DEST = 20;
		public const int STATE_MOVING_FROM_DEST_TO_SOURCE = 30;
		/// <summary>
		/// The state codes are spaced by ten; 35 is the only value that falls between two steps.
		/// </summary>
		public const int STATE_MOVING_FROM_DEST_TO_SOURCE_WITH_GOOD = 35;
		public const int STATE_RETURNED = 40;
		public const int STATE_WAIT_FOR_PRODUCTION_INIT = 50;
		public const int STATE_WAIT_FOR_PRODUCTION = 60;
		
		public TransporterVO() : base()
		{
		}
	}
}
