using System.IO;

namespace RalroTix.Streams {
	/// <summary>
	/// A memory stream meant to be reused: reset empties it but keeps its storage, and toBuffer
	/// hands out the bytes written without copying them. It grows when a write needs more room.
	/// </summary>
	public class BufferStream : MemoryStream {
		public BufferStream(int capacity) : base(capacity) {
		}

		public int capacity {
			get { return Capacity; }
		}

		public void reset() {
			SetLength(0);
			Position = 0;
		}

		/// <summary>
		/// The bytes written so far, sharing the stream's storage; valid until the next write or
		/// reset.
		/// </summary>
		public Buffer<byte> toBuffer() {
			return new Buffer<byte>(GetBuffer(), (int)Length);
		}
	}
}
