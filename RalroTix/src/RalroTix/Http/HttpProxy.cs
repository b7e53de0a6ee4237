/*
 * Holds a proxy host and port, optionally with credentials from which a Basic authorization value
 * is computed up front: "Basic " followed by the Base64 of username:password. getSystemProxy reads
 * the Java system properties http.proxyHost and http.proxyPort through JNI. It returns a proxy
 * without credentials, or null when either property is empty or any step throws. ToString builds
 * user:password@host:port once and caches the result.
 */
using RalroTix.JNI;
using System;
using UnityEngine;

namespace RalroTix.Http {
	public class HttpProxy{
        readonly string mHost ;
        readonly int    mPort ;
        readonly string mUsername;
        readonly string mPassword;
        readonly string mBasicAuth ;
        string mToString;

        /// <summary>
        /// No credentials are set, so basicAuth stays null and ToString shows empty parts before
        /// the @.
        /// </summary>
        public HttpProxy(string host, int port)
        {
            this.mHost = host;
            this.mPort = port;
        }
        public HttpProxy(string host, int port, string username, string password)
        {
            this.mHost     = host;
            this.mPort     = port;
            this.mUsername = username;
            this.mPassword = password;

            var combined = username + ":" + password;
            this.mBasicAuth = "Basic " + combined.toBase64() ;
        }

        public string host
        {
            get { return this.mHost; }
        }

        public int port
        {
            get { return this.mPort; }
        }

        public string basicAuth
        {
            get { return this.mBasicAuth; }
        }

        public override string ToString()
        {
            return this.mToString ?? ( this.mToString = makeFormatString() ) ;
        }

        private string makeFormatString()
        {
            return string.Format("{0}:{1}@{2}:{3}", mUsername, mPassword, mHost, mPort.toString());
        }

		public static HttpProxy getSystemProxy() {
			try {
				string host, port ;
				if ( getAndroidProxyHostAndPort( out host, out port ) )
				{
					// int.Parse throws for a port that is not numeric; the catch below logs that
					// and the method returns null.
					return new HttpProxy( host, int.Parse(port) ) ;
				}
			}
			catch (Exception e) {
				Logging.Log.xerror("HTTP", "HttpProxy.getSystemProxy(): {0}", e);
			}
			return null;
		}
		
		private static bool getAndroidProxyHostAndPort(out string host, out string port)
		{
            using( var java = new JniClass("java/lang/System") ) {
			    host = java.callStaticStringMethod( "getProperty", "http.proxyHost") ;
	            port = java.callStaticStringMethod( "getProperty", "http.proxyPort") ;
            }
			// Both properties must be non-empty for a proxy to be created.
			return E.hasChars(host) && E.hasChars(port) ;
		}
	}
}
