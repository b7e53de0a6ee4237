using RalroTix.Logging;
using RalroTix.Resources;



namespace RalroTix.Remote {
	/// <summary>
	/// Receives and encodes remote ascii command lines via a provided service,
	/// which should be a socket or file stream reader/writer.
	/// </summary>
	public class RemoteCommandEncoder {


		/// <summary>
		/// A stream reader/writer that can be passed into an instance of this message receiver.
		/// </summary>
		public interface IService : IBufferSender {
			int receive( byte[] buffer );
		}



		/// <summary>
		/// 16 KB; a received line longer than this cannot fit in one receive.
		/// </summary>
		private const int BUFFER_SIZE = 16 * 1024;
		
		private readonly IService mService;
		/// <summary>
		/// The same buffer is shared by receive and sendLine, so they must not run at the same
		/// time.
		/// </summary>
		private readonly byte[] mBuffer;
		


		/// <summary>
		/// Constructs a message receiver for remote commands via the provided service.
		/// </summary>
		/// <param name="service">Service.</param>
		public RemoteCommandEncoder ( IService service ) {
			mService = service;
			mBuffer = new byte[BUFFER_SIZE];
		}

		/// <summary>
		/// Receives an ascii command line, without the ending newline character.
		/// This call blocks until one is received.
		/// </summary>
		/// <returns>The received line.</returns>
		public string receive() {
			int received = mService.receive( mBuffer );
			// Only the first 'received' bytes are decoded.
			return mBuffer.getAsciiString( received );
		}


		/// <summary>
		/// Sends an ascii line.
		/// </summary>
		/// <param name="message">Message.</param>
		public void sendLine ( string message ) {
			mService.sendAsciiLine ( message, mBuffer );
		}
	}
}
