/*
 * Stores HTTP headers by name, with several values allowed for each name. Every name is trimmed
 * and lower-cased before lookup, so "Content-Length" and " content-length" reach the same list.
 * add appends a trimmed value, while set replaces all of a name's values with one trimmed value.
 * getFirst and getLast return string.Empty instead of null when nothing is stored.
 */
using System.Collections.Generic;

namespace RalroTix.Http {
	public class HttpHeaders {
		readonly string mId;
		readonly Dictionary<string, List<string>>  mHeaders = new Dictionary<string, List<string>>( Comparers.STRING );

		public HttpHeaders( string id )
		{
			mId  = id;
		}

		public string getFirst( string name ) {
			var values = tryGet( name ) ;
			return values != null && values.Count > 0 ? values[0] : string.Empty ;
		}
		
		public string getLast( string name ) {
			var values = tryGet( name ) ;
			return values != null && values.Count > 0 ? values[ values.Count-1 ] : string.Empty ;
		}

		private List<string> tryGet( string name )
		{
			List<string> values ;
			return mHeaders.TryGetValue( name.trimLower(), out values ) ? values : null ;
		}
		
		/// <summary>
		/// Unlike getFirst and getLast, this creates and stores an empty list for an unknown name.
		/// It returns the live list, so any changes the caller makes alter the stored headers.
		/// </summary>
		public List<string> getAll( string name ) {
			return getOrCreate( name );
		}
		
		public void add( HttpHeader header ) {
			add( header.name, header.value );
		}
		
		public void add(string name, string value) {
			logAdd( name, value );
			doAdd( name, value ) ;
		}

		private void logAdd( string name, string value )
		{
		}
		
		private void doAdd( string name, string value ) {
			var values = getOrCreate(name);//names are always lowercase
			values.Add( value.trim() );
		}

		public void set( string name, string value ) {
			logSet( name, value ) ;
			doSet( name, value ) ;
		}

		private void logSet( string name, string value )
		{
		}

		private void doSet (string name, string value)
		{
			var values = getOrCreate(name);//names are always lowercase
			// Clearing the existing list instead of replacing it keeps any list already returned
			// by getAll(name) in step with the stored values.
			values.Clear();
			values .Add( value.trim()  );
		}
		
		private List<string> getOrCreate(string name) {
			var lowerName   = name.trimLower() ;
			List<string> values ;
			if ( ! mHeaders.TryGetValue( lowerName, out values ) ) {
				values = new List<string>(2);
				mHeaders[ lowerName ] = values;
			}
			return values;
		}
		
		/// <summary>
		/// Yields one HttpHeader for each stored value under its lower-cased name, so a name added
		/// twice comes out as two lines. The order follows Dictionary enumeration, which is not
		/// guaranteed to match insertion order.
		/// </summary>
		public IEnumerable<HttpHeader> getAll( ) {
			foreach ( var pair in mHeaders ) {
				var name   = pair.Key ;
				var values = pair.Value ;
				for(int i = 0 ; i < values.Count ; i++ ) {
					yield return new HttpHeader(name, values[i]);
				}
			}
        }
	}
}
