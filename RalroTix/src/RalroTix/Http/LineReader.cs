/*
 * Reads one line from a stream a byte at a time into a caller-supplied buffer, stopping at the
 * given end-of-line byte or at end of stream. It then drops the leading and trailing bytes that
 * E.isWhiteSpace accepts and decodes what remains as ASCII. The end-of-line byte is consumed but
 * not stored.
 */
using System.IO;

namespace RalroTix.Http {
	public struct LineReader {

		[System.ThreadStatic]
		static byte[] sByteBuffer;
		
		readonly Stream  mInput;
		readonly byte[]  mReadBuffer;
		readonly byte[]  mWriteBuffer;
		readonly byte    mEol;

		int  mByteCount;
		int  mFirstVisualCharIndex;
		int  mLastVisualCharIndex;

		LineReader(Stream input, byte[] writeBuffer, byte eol) {
			this.mInput       = input;
			this.mReadBuffer  = makeByteBuffer();
			this.mWriteBuffer = writeBuffer;
			this.mEol         = eol;
			this.mByteCount            = 0;
			this.mFirstVisualCharIndex = 0;
			this.mLastVisualCharIndex  = 0;
		}

		private static byte[] makeByteBuffer() {
			return sByteBuffer ?? (sByteBuffer = new byte[1]);
		}
		
		/// <summary>
		/// writeBuffer must hold the longest expected line; writing past its end throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static string makeTrimmedString(Stream input, byte[] writeBuffer, byte eol) {
			return new LineReader(input, writeBuffer, eol).makeTrimmedString();
		}
		
		private string makeTrimmedString() {
			fillBuffer();
			return decodeBuffer();
		}

		private void fillBuffer() {
			while (true) {
				byte b = readByte();
				if (b == mEol) {
					break;
				}
				writeByte(b);
			}
		}
		
		private byte readByte() {
			// End of stream is reported as the end-of-line byte, so fillBuffer also stops when the
			// input runs out.
			return hasReadByte() ? mReadBuffer[0] : mEol;
		}
		
		private bool hasReadByte() {
			return mInput.Read(mReadBuffer, 0, 1) == 1;
		}
		
		private void writeByte(byte b) {
			mWriteBuffer[mByteCount++] = b;
		}

		private string decodeBuffer() {
			mFirstVisualCharIndex = searchFirstVisualCharIndex();
			mLastVisualCharIndex  = searchLastVisualCharIndex();
			// An empty line, or one made only of whitespace, leaves both indexes at -1 and yields
			// an empty string.
			return hasVisualString() ? decodeAsAscii() : string.Empty;
		}
		
		private int searchFirstVisualCharIndex() {
			for (int i = 0; i < mByteCount; i++) {
				if (isVisualChar(i)) {
					return i;
				}
			}
			return -1;
		}
		
		private int searchLastVisualCharIndex() {
			for (int i = mByteCount - 1; i >= 0; i--) {
				if (isVisualChar(i)) {
					return i;
				}
			}
			return -1;
		}
		
		private bool isVisualChar(int writeBufferIndex) {
			char c = (char)mWriteBuffer[writeBufferIndex];
			return !E.isWhiteSpace(c);
		}
		
		private bool hasVisualString() {
			return !(mFirstVisualCharIndex == -1 || mLastVisualCharIndex == -1);
		}
		
		private string decodeAsAscii() {
			return E.getAsciiString(mWriteBuffer, mFirstVisualCharIndex, visualCharCount);
		}

		private int visualCharCount {
			get {
				// Both ends are inclusive: with the first visible byte at index 2 and the last at
				// 7, the count is 7 - 2 + 1 = 6.
				return mLastVisualCharIndex - mFirstVisualCharIndex + 1;
			}
		}
	}
}
