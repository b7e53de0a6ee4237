/*
 * Serialises one HTTP/1.1 request into a per-thread byte buffer and then sends it to the output
 * stream in a single write followed by a flush. The static write entry adds the host header and,
 * with a proxy, an authorization header, then writes the request line, the headers and the body.
 * If building the request throws, the buffer's capacity is doubled and the whole build starts
 * again; only an error while allocating a larger buffer is rethrown. Errors raised while writing
 * to the output are not retried.
 */
using System;
using System.IO;

using RalroTix.Logging;
using RalroTix.Streams;

namespace RalroTix.Http {
	public struct HttpWriter {
		
		const int INITIAL_BYTE_STREAM_CAPACITY = 10000;	// 最初に使うプールバッファの容量

		[ThreadStatic]
		static BufferStream sByteStream;

		readonly string       mId;
		readonly Uri          mUri;
		readonly HttpHeaders  mHeaders;
		readonly HttpVerb     mVerb;
		Buffer<byte>          mBody;
		readonly HttpProxy    mProxy;
		readonly Stream       mOutputStream;
		
		HttpWriter(string id, Uri uri, HttpVerb verb, HttpHeaders headers, Buffer<byte> body, HttpProxy proxy, Stream outputStream) {
			this.mId           = id;
			this.mUri          = uri;
			this.mVerb         = verb;
			this.mHeaders      = headers;
			this.mBody         = body;
			this.mProxy        = proxy;
			this.mOutputStream = outputStream;
		}

		private static readonly byte[] EOL  = HttpUtil.EOL;
		private static readonly byte[] EOL2 = new byte[] { EOL[0], EOL[1], EOL[0], EOL[1] };
		/// <summary>
		/// Written without a space, so a 12-byte body produces "content-length:12" followed by CRLF
		/// CRLF.
		/// </summary>
		private static readonly byte[] CONTENT_LENGTH = E.getAsciiBytes("content-length:");
		private static readonly byte[] HTTP_1_1       = E.getAsciiBytes(" HTTP/1.1\r\n");
		
		/**
		 * output may be closed on exception thrown.
		 * @throws Exception
		 */
		public static void write(string id, Uri uri, HttpVerb verb, HttpHeaders headers, Buffer<byte> body, HttpProxy proxy, Stream output) {
			new HttpWriter(id, uri, verb, headers, body, proxy, output).writeRequest();
		}
		
		/**
		 * @throws Exception
		 */
		private void writeRequest() {
			// The headers must be complete before writing starts, because writeHeaders copies them
			// as they stand at that point.
			addDefaultHeaders();
			writeRequestToOutput();
		}
		
		private void addDefaultHeaders() {
			// This goes into the caller's header collection, replacing any host value it already
			// had.
			mHeaders.set("host", mUri.Host);

			if (hasProxy()) {
				string auth = mProxy.basicAuth;
				if (E.hasChars(auth)) {
					mHeaders.set("proxy-authorization", auth);
				}
			}
		}

		private void writeRequestToOutput() {
			try {
				createByteStream();
				
				writeQuery();
				writeHeaders();
				writeBody();
				
			} catch (Exception e) {
				logError("writeRequestToOutput", e);
				// A retry starts over from the request line, since createByteStream resets the
				// new, larger buffer; capacities go 10000, 20000, 40000 and so on, until
				// allocation fails.
				if (increaseByteStreamSize()) {
					writeRequestToOutput();
					return;
				}
				throw;
			}
			writeBytesToOutput();
		}

		private static void createByteStream() {
			if (sByteStream == null) {
				sByteStream = new BufferStream(INITIAL_BYTE_STREAM_CAPACITY);
			}
			sByteStream.reset();
		}

		private void writeQuery() {
			writeBytes(mVerb.toByteArray());
			// A proxy is sent the absolute URI, while a direct server gets only the path and
			// query, as in "/a?b=1".
			writeAscci(hasProxy() ? mUri.AbsoluteUri : mUri.PathAndQuery);
			writeBytes(HTTP_1_1);
		}

		private bool hasProxy() {
			return mProxy != null;
		}

		private void writeHeaders() {
			// Each header writes its own line ending, so only the blank line that closes the
			// header block is added afterwards.
			foreach (HttpHeader header in mHeaders.getAll()) {
				header.writeTo(sByteStream);
			}
		}

		private void writeBody() {
			if (mBody.hasContent()) {
				writeContent();
			} else {
				// With no body, this single CRLF is the blank line that ends the headers.
				writeBytes(EOL);
			}
		}

		private void writeContent() {
			// A caller-supplied content-length is kept, and only the closing CRLF is written;
			// otherwise the length is derived from the body's byte count.
			if (E.isNullOrEmpty(mHeaders.getFirst("content-length"))) {
				writeContentLength();
			} else {
				writeBytes(EOL);
			}
			writeBuffer(mBody);
		}

		private void writeContentLength() {
			string contentLength = E.toString(mBody.count);
			logContentLength(contentLength);
			writeBytes(CONTENT_LENGTH);
			writeAscci(contentLength);
			// Two CRLFs end the content-length line and then the header block.
			writeBytes(EOL2);
		}

		private void writeBytesToOutput() {
			// Runs only after a complete, successful build, so the output never receives a partial
			// request from a failed attempt.
			E.writeBuffer(mOutputStream, sByteStream.toBuffer()).Flush();
		}

		private bool increaseByteStreamSize() {
			try {
				sByteStream = new BufferStream(2 * sByteStream.capacity);
				logByteStreamSize(sByteStream.capacity);
				return true;
			} catch (Exception e) {
				logError("increaseByteStreamSize", e);
				return false;
			}
		}

		private static void writeBytes(byte[] bytes) {
			E.writeBytes(sByteStream, bytes);
		}

		private static void writeAscci(string s) {
			sByteStream.writeAscci(s);
		}

		private static void writeBuffer(Buffer<byte> buffer) {
			E.writeBuffer(sByteStream, buffer);
		}

		// ====================================================================
		// ログ
		// ====================================================================
		
		private void logContentLength(string contentLength) {
		}

		private void logByteStreamSize(int size) {
			Log.xwarn("HTTP", "[{0}] HttpWriter.increaseByteStreamSize({1})", mId, E.toString(size));
		}

		private void logError(string funcname, object arg) {
			Log.xerror("HTTP", "[{0}] HttpWriter.{1}(): {2}", mId, funcname, arg);
		}
	}
}
