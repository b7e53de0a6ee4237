using System.Collections.Generic;
using com.alvoria.anno.logistic;
using com.alvoria.anno.map;

namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// Transporters the server sends between buildings of the visible island. A transporter walks
	/// its path one cell per second of game time and is dropped at its end.
	/// </summary>
	public class TransporterController : flash.Object
	{
		private sealed class Trip
		{
			public TransporterVO transporter;
			public int startTime;
		}

		private GeneralInterface mGeneralInterface;
		private readonly List<Trip> mTrips = new List<Trip>();

		public TransporterController(GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}

		public virtual void createTransporter(TransporterVO _transporter)
		{
			if (_transporter == null || _transporter.path == null || _transporter.path.Length == 0)
			{
				return;
			}
			Trip trip = new Trip();
			trip.transporter = _transporter;
			trip.startTime = mGeneralInterface.getCurrentlyVisibleZoneTime();
			mTrips.Add(trip);
		}

		public virtual void compute()
		{
			int now = mGeneralInterface.getCurrentlyVisibleZoneTime();
			mTrips.RemoveAll(trip => now - trip.startTime >= trip.transporter.path.Length);
		}
	}
}
