using System;
using UnityEngine;

namespace RalroTix {
	// RFC 1952 header:
	//
	// id1     magic number (31)
	// id2     magic number (139)
	// cm      compression method (8)
	// flg     flags (0)
	// mtime   last modification time (0)
	// xfl     extra flags (0)
	// os      255 (i.e., an unknown system)
	//
	// RFC 1951:
	// a very simple payload consisting of one block which is not compressed itself, i.e. 
	// it simply copies the data.   
	//
	// RFC 1952:
	//
	// Footer: CRC-32, uncompressed length, both little-endian 
	public class Gzip {
		/// <summary>
		/// The buffer is reused by every store call, so a returned Buffer is overwritten by the
		/// next call on the same instance.
		/// </summary>
		private const int   BUFFER_SIZE  = 30000;
		
		/// <summary>
		/// Offset 10 holds the stored-block byte, so LEN and NLEN follow at 11 to 14 and the data
		/// begins at 15.
		/// </summary>
		private const int   LENGTH_START = 11;
		private const int   PAYLOAD_START = 15;
		
		/// <summary>
		/// Keeps room for the 15-byte header and the 8-byte footer; input is cut to 29,960
		/// characters.
		/// </summary>
		private const int   RESERVED = 40;
		
		private readonly byte[] mBuffer = new byte[BUFFER_SIZE];
		private int         mPosition;
		
		public Gzip() {
			mBuffer[0] = 31;   // magic number (31)
			mBuffer[1] = 139;  // magic number (139)
			mBuffer[2] = 8;    // compression method (8)
			
			mBuffer[9] = 255;  // unknown system
			
			// Bytes 3 to 8 (flags, mtime, xfl) stay zero from array initialisation.
			mBuffer[10] = 1;  // final block, stored (not compressed)
		}

		public Buffer<byte> store(string s) {
			// The payload is written first, because the header and footer both need its length.
			var payloadLength = writePayload(s);
			writeHeader(payloadLength);
			writeFooter(payloadLength);
			return makeBuffer();
		}

		private int writePayload(string s) {
			var length = Math.Min(s.Length, mBuffer.Length - RESERVED);
			return s.getAsciiBytes(length, mBuffer, PAYLOAD_START);
		}

		// Store signal and length bytes.
		private void writeHeader(int length) {
			setPosition(LENGTH_START);
			writeUshort(length); 		
			// NLEN is the ones' complement of LEN; the byte cast keeps the low 16 bits. For
			// example, LEN 5 is written as 05 00 and NLEN as FA FF.
			writeUshort(~length);
		}
		
		private void writeUshort(int value) {
			writeByte(   (byte)( value       )  );
			writeByte(   (byte)( value >>  8 )  );		
		}
		
		private void writeFooter(int length) {
			// The footer follows the payload; its CRC covers only the payload bytes.
			setPosition(PAYLOAD_START + length);
			writeUint(computeCRC32(length));
			writeUint((uint) length);
		}
		
		private void setPosition(int newBufferPosition) {
			mPosition = newBufferPosition;
		}
		
		private uint computeCRC32(int length) {
			return CRC32.compute(mBuffer, PAYLOAD_START, length);
		}

		private void writeUint(uint value) {
			writeByte(   (byte)( value       )  );
			writeByte(   (byte)( value >>  8 )  );
			writeByte(   (byte)( value >> 16 )  );
			writeByte(   (byte)( value >> 24 )  );
		}
		
		private void writeByte(byte value) {
			mBuffer[   mPosition++   ] = value;
		}
		
		private Buffer<byte> makeBuffer() {
			// The length is the position after the footer, so it equals 15 plus the payload plus
			// 8.
			return new Buffer<byte>(mBuffer, mPosition);
		}
	}	
}
