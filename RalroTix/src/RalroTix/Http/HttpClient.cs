/*
 * Opens a TcpClient for HTTP traffic. When a proxy is given it connects to the proxy's host and
 * port, otherwise to the URI's host and port, and then it sets fixed send and receive buffer
 * sizes. The string overload first parses the host with System.Uri, which throws for a string that
 * is not an absolute URI.
 */
using System;
using System.Net.Sockets;

namespace RalroTix.Http {
    public static class HttpClient
    {
		private const int RECEIVE_BUFFER_SIZE = 16384;
		private const int SEND_BUFFER_SIZE   =  4096;
		
        public static TcpClient connect(string host, HttpProxy proxy, int sendTimeOutInMilliseconds = -1 )
        {
            return connect ( new System.Uri( host ), proxy, sendTimeOutInMilliseconds ) ;
        }
        
        public static TcpClient connect(System.Uri uri, HttpProxy proxy, int sendTimeOutInMilliseconds = -1 )
        {
            var client = createTcpClient( uri, proxy ) ;
            
            client.SendBufferSize    = SEND_BUFFER_SIZE ;
			client.ReceiveBufferSize = RECEIVE_BUFFER_SIZE ;

			// The send timeout is changed only for positive values; the default of -1, or zero,
			// leaves the client's own setting in place.
			if (sendTimeOutInMilliseconds > 0)
			{
				client.SendTimeout = sendTimeOutInMilliseconds ;
			}
			
			return client ;
        }

		static TcpClient createTcpClient(System.Uri uri, HttpProxy proxy )
		{
			// The TcpClient(host, port) constructor connects immediately, so connection failures
			// surface here as exceptions.
			return proxy != null ? new TcpClient(proxy.host , proxy.port) : new TcpClient(uri.Host, uri.Port) ;
		}
    } 
}
