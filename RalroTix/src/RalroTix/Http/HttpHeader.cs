/*
 * Represents one header line as a name/value pair that can be read from and written to a stream.
 * Reading takes a trimmed line, splits it at the first colon and trims both sides. A blank line,
 * or a line without a colon, yields the default INVALID value, whose null fields make isValid
 * false. readAllFromStream yields headers lazily until that happens, so the line that ends the
 * header block is also consumed.
 */
using System.Collections.Generic;
using System.IO;

namespace RalroTix.Http {
	// Internal wrapper around a name/value header line.
	public struct HttpHeader {
		public readonly string name, value ;

		public HttpHeader( string name, string value )
		{
			this.name  = name  ;
			this.value = value ;
		}

        private static readonly HttpHeader INVALID = new HttpHeader() ;
        private static readonly byte[]     COLON   = { (byte)':' } ;

        public static IEnumerable<HttpHeader> readAllFromStream( Stream input )
        {
            while ( true ) {
                var header = readFromStream( input ) ;
                if ( header.isValid() )  {
                    yield return header ;
                } else {
                    break ;
                }
            }
        }

        // @return a valid header, or INVALID if there are no more headers.
        public static HttpHeader readFromStream( Stream input )
        {
            var line = input.readTrimmedLine() ;
            if ( E.isNullOrEmpty(line) )
                return INVALID ;

            // Splitting at the first colon keeps any later colons in the value: "Host: a:80" gives
            // the name "Host" and the value "a:80".
            var index = line.IndexOf(':') ;
            if (index == -1 )
                return INVALID ;

            var name  = line.Substring( 0, index   ).trim() ;
            var value = line.Substring( index + 1  ).trim() ;

            return new HttpHeader( name, value ) ;
        }

        public bool isValid()
        {
            return name != null && value != null ;
        }

        public void writeTo( Stream output )
        {
            // Writes the name, the colon and the value with no space after the colon, then the
            // line terminator.
            output
                .writeAscci( name )
                .writeBytes( COLON )
                .writeAscci( value ) ;

            output.writeBytes( HttpUtil.EOL ) ;
        }
    }
}
