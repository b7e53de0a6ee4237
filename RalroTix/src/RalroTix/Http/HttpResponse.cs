using System;
using System.Collections.Generic;
using System.IO;

namespace RalroTix.Http {
	/// <summary>
	/// The answer to an HttpRequest: status, headers and the whole body, read when the request
	/// was sent. Bodies sent with a content-length, in chunks, or up to the end of the connection
	/// are all read.
	/// </summary>
	public class HttpResponse {
		/// <summary>
		/// Reads bodies into pooled 8 KB arrays (HttpArrayPool) rather than new ones; the body is
		/// copied out of them before the pool comes round again.
		/// </summary>
		public static bool useChunkPool;

		private const int CHUNK_LENGTH = 8192;

		private readonly int mStatusCode;
		private readonly HttpHeaders mHeaders;
		private readonly byte[] mBytes;
		private string mText;

		private HttpResponse(int statusCode, HttpHeaders headers, byte[] bytes) {
			mStatusCode = statusCode;
			mHeaders = headers;
			mBytes = bytes;
		}

		public int statusCode {
			get { return mStatusCode; }
		}

		/// <summary>
		/// A 2xx status.
		/// </summary>
		public bool isOk() {
			return mStatusCode >= 200 && mStatusCode < 300;
		}

		public byte[] bytes {
			get { return mBytes; }
		}

		public int byteCount {
			get { return mBytes.Length; }
		}

		/// <summary>
		/// The body decoded as UTF-8.
		/// </summary>
		public string text {
			get { return mText ?? (mText = E.utf8Encoding.GetString(mBytes)); }
		}

		/// <summary>
		/// A new stream over the body on each call.
		/// </summary>
		public Stream stream {
			get { return new MemoryStream(mBytes, false); }
		}

		/// <summary>
		/// The set-cookie header as sent, e.g. "JSESSIONID=abc; Path=/"; empty if there is none.
		/// </summary>
		public string cookie {
			get { return mHeaders.getFirst("set-cookie"); }
		}

		internal static HttpResponse read(string id, Stream input) {
			int statusCode = readStatusCode(input.readTrimmedLine());
			var headers = new HttpHeaders(id);
			foreach (HttpHeader header in HttpHeader.readAllFromStream(input)) {
				headers.add(header);
			}
			byte[] body;
			if (headers.getFirst("transfer-encoding").trimLower().Contains("chunked")) {
				body = readChunked(input);
			} else if (E.hasChars(headers.getFirst("content-length"))) {
				body = readExactly(input, int.Parse(headers.getFirst("content-length"), E.INVARIANT_CULTURE));
			} else {
				body = readToEnd(input);
			}
			return new HttpResponse(statusCode, headers, body);
		}

		/// <summary>
		/// "HTTP/1.1 200 OK" gives 200.
		/// </summary>
		private static int readStatusCode(string statusLine) {
			string[] parts = statusLine.Split(' ');
			if (parts.Length < 2 || !parts[0].StartsWith("HTTP/")) {
				throw new HttpException("Bad status line: " + statusLine);
			}
			return int.Parse(parts[1], E.INVARIANT_CULTURE);
		}

		private static byte[] readChunked(Stream input) {
			var chunks = new List<Buffer<byte>>();
			while (true) {
				string sizeLine = input.readTrimmedLine();
				int semicolon = sizeLine.IndexOf(';');
				int size = (semicolon < 0 ? sizeLine : sizeLine.Substring(0, semicolon)).trim().parseHex();
				if (size == 0) {
					// Trailer headers up to the empty line end the body.
					foreach (HttpHeader trailer in HttpHeader.readAllFromStream(input)) {
					}
					break;
				}
				while (size > 0) {
					var chunk = readChunk(input, Math.Min(size, CHUNK_LENGTH));
					if (chunk.count == 0) {
						throw new HttpException("Body ended inside a chunk");
					}
					chunks.Add(chunk);
					size -= chunk.count;
				}
				input.readTrimmedLine();
			}
			return chunks.unchunk();
		}

		private static byte[] readExactly(Stream input, int length) {
			var bytes = new byte[length];
			int offset = 0;
			while (offset < length) {
				int read = input.Read(bytes, offset, length - offset);
				if (read <= 0) {
					throw new HttpException(string.Format("Body ended after {0} of {1} bytes", offset, length));
				}
				offset += read;
			}
			return bytes;
		}

		private static byte[] readToEnd(Stream input) {
			var chunks = new List<Buffer<byte>>();
			while (true) {
				var chunk = readChunk(input, CHUNK_LENGTH);
				if (chunk.count == 0) {
					break;
				}
				chunks.Add(chunk);
			}
			return chunks.unchunk();
		}

		/// <summary>
		/// Up to length bytes (fewer only at the end of the stream).
		/// </summary>
		private static Buffer<byte> readChunk(Stream input, int length) {
			byte[] array = useChunkPool ? HttpArrayPool.getNextArray() : new byte[CHUNK_LENGTH];
			int count = 0;
			while (count < length) {
				int read = input.Read(array, count, length - count);
				if (read <= 0) {
					break;
				}
				count += read;
			}
			return new Buffer<byte>(array, count);
		}

		public override string ToString() {
			return string.Format("HttpResponse(status={0} bytes={1})", mStatusCode, mBytes.Length);
		}
	}
}
