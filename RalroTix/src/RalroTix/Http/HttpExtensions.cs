/*
 * Provides string, stream and chunk-list helpers for the HTTP code. Stream reads and writes share
 * one 2000-byte buffer per thread, so writeAscci and readTrimmedLine calls on the same thread
 * reuse the same memory. The trim helpers return the original string when it is already in the
 * wanted form, which avoids allocating a new one. urlEncode joins name=value pairs into a query
 * string.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using UnityEngine;

namespace RalroTix.Http {
	// Extension methods
	public static class HttpExtensions {
		// Used by the input buffer of each HttpResponse
		[ThreadStatic] static  byte[]  sByteBuffer;
		
        private static byte[] makeByteBuffer()
        {
            // A ThreadStatic field is initialised only on the first thread when it has an
            // initializer, so each thread creates its buffer lazily on first use.
            return sByteBuffer ?? ( sByteBuffer = new byte[2000] ) ;
        }

		public static string trim( this string s ) {
			return isTrimmed( s ) ? s : s.Trim();
		}
		
		public static string trimLower( this string s ) {
			// Lower-cases with the invariant culture and then trims; the check before that lets
			// names that are already normalised skip both allocations.
			return isTrimmedAndLower( s ) ? s : s.ToLower( E.INVARIANT_CULTURE ).Trim();
		}

		private static bool isTrimmedAndLower( this string s ) {
			if ( E.isNullOrEmpty( s ) ) { return true ; }
			if ( ! isTrimmed( s ) ) { return false ; }
			// Any upper-case character means lowering is needed; a null or empty string counts as
			// already normalised.
			for(int i=0 ; i<s.Length ; i++ ) {
				if ( E.isUpper( s[i] ) ) { return false ; }
			}
			return true ;
		}
		
		private static bool isTrimmed( this string s ) {
			if ( E.isNullOrEmpty( s ) ) { return true ; }
			if ( E.isWhiteSpace( s[0] ) ) { return false ; }
			if ( E.isWhiteSpace( s.last() ) ) { return false ; }
			return true ;
		}

		public static int parseHex( this string s )
		{
			// A null or empty string is only logged here, and the int.Parse call below still runs
			// and throws for it. Input is plain hexadecimal with no 0x prefix, so "1a" gives 26.
			if ( E.isNullOrEmpty( s )  ) {
				Logging.Log.xerror( "HTTP", "HttpExtensions.parseHex(): NO NUMBER" ) ;
			}
			return int.Parse( s, System.Globalization.NumberStyles.AllowHexSpecifier );
		}
				
        // Writes the string as ASCII to the stream.
        public static Stream writeAscci( this Stream stream, string s )
        {
            var data   = makeByteBuffer() ;
            // The ASCII bytes go into the per-thread buffer and only the returned length is
            // written; the stream is returned so that calls can be chained, as HttpHeader.writeTo
            // does.
            var length = s.getAsciiBytes( data ) ;
            stream.Write( data, 0, length  );
            return stream ;
        }

        public static string readTrimmedLine( this Stream input )
        {
            // Reads a line ending at the byte HttpUtil.EOL[1], using the per-thread buffer.
            return LineReader.makeTrimmedString( input, makeByteBuffer(), HttpUtil.EOL[1]  ) ;
        }

		// Gathers (and possibly copies) chunks into a single byte array.
		public static byte[] unchunk( this List<Buffer<byte>> chunks )
		{
			// When matchesArray holds for a single chunk, its backing array is returned directly
			// without copying, so the caller shares that array.
			if ( chunks.Count == 1 ){
				var chunk = chunks[0] ;
				if ( chunk.matchesArray() ) {
					return chunk.items ;
				}
			}

			// Otherwise the chunks are copied in order into one array sized by their summed
			// counts; chunks of 3 and 5 bytes give an 8-byte array in which the second chunk
			// starts at index 3.
			var bytes  = new byte[ chunks.getByteCount() ] ;
            var index  = 0 ;
			for( var i=0; i<chunks.Count ; i++ ) {
				var   chunk = chunks[i] ;
				Array.Copy( chunk.items, 0, bytes, index, chunk.count )  ;
				index += chunk.count ;
			}
			return bytes ;
		}
		
		public static int getByteCount( this List<Buffer<byte>> chunks )
		{
			var  sum = 0 ;
			// A null list counts as zero bytes.
			if ( chunks != null ) {
    			for(int i=0 ; i<chunks.Count ; i++) {
    				sum += chunks[i].count ;
    			}
			}
			return sum ;
		}
		
        public static string urlEncode( this NameValueCollection coll ) {
            var sb  = new StringBuilder( 100 ) ;
            var ampersand = "" ;
            var count = coll.Count ;
            for(int i = 0 ; i < count ; i++ ) {
                sb.Append( ampersand ) ;
                sb.Append( escapeUrl( coll.GetKey( i )) ) ;
                sb.Append( '=' ) ;
                sb.Append( escapeUrl( coll.Get( i ) ) ) ;
                ampersand = "&" ;
            }
            return sb.ToString();
        }
        private static string escapeUrl( string value ) {
            return WWW.EscapeURL( value, E.utf8Encoding  ) ;
        }
	} 
}
