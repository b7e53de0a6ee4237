/*
 * Wraps an IPv4 UDP socket that is either bound to a local port for receiving or aimed at one
 * resolved remote endpoint for sending. A failed constructor leaves the socket and endpoint null.
 * Every operation checks both through isValid and returns 0 or false, or does nothing, instead of
 * throwing.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using RalroTix.Logging;

namespace RalroTix.Network
{
	public class UdpSocket
	{
		readonly Socket mSocket;
		private EndPoint mRemoteEndPoint;

		//receiver
		private UdpSocket( int port )
		{
			try
			{
				mSocket = createUdpSocket();

				mSocket.Bind( new IPEndPoint( IPAddress.Any, port ) );
				// ReceiveFrom overwrites this endpoint with each datagram's sender.
				mRemoteEndPoint = new IPEndPoint( IPAddress.Any, 0 );
			}
			catch ( Exception )
			{
				mSocket = null;
				mRemoteEndPoint = null;
			}
		}

		//sender
		private UdpSocket( string ipString, int port )
		{
			try
			{
				mSocket = createUdpSocket();

				// The sender socket is never bound; any exception while resolving leaves both
				// fields null, so later sends return 0.
				mRemoteEndPoint = new IPEndPoint( resolve( ipString ), port );
			}
			catch ( Exception )
			{
				mSocket = null;
				mRemoteEndPoint = null;
			}
		}

		public static UdpSocket createReceiver( int port )
		{
			return new UdpSocket( port );
		}

		public static UdpSocket createSender( string ipString, int port )
		{
			return new UdpSocket( ipString, port );
		}

		private static Socket createUdpSocket()
		{
			return new Socket( AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp );
		}

		private static IPAddress resolve( string ipString )
		{
			// Dns.GetHostAddresses accepts host names as well as literal address strings.
			return F.first( Dns.GetHostAddresses( ipString ), E.IS_IP4 );
		}

		public EndPoint remoteEndPoint
		{
			get { return mRemoteEndPoint;}
		}

		public int send( Buffer<byte> buffer )
		{
			try
			{
				return send( buffer.items, buffer.count );
			}
			catch ( Exception )
			{
				return 0;
			}
		}

		public int send( byte[] bytes )
		{
			try
			{
				return send( bytes, bytes.Length );
			}
			catch ( Exception )
			{
				return 0;
			}
		}

		public int send( byte[] bytes, int count )
		{
			try
			{
				// Sends the first count bytes and returns how many were sent. A return of 0 means
				// the socket is invalid, an error occurred or the send was empty, and callers
				// can't tell these apart.
				return isValid() ? mSocket.SendTo( bytes, count, SocketFlags.None, mRemoteEndPoint ) : 0;
			}
			catch ( Exception )
			{
				return 0;
			}
		}

		public bool hasPendingData()
		{
			try
			{
				return isValid() && mSocket.Available > 0;
			}
			catch ( Exception )
			{
				return false;
			}
		}

		public int receive( byte[] buffer )
		{
			try
			{
				// Blocks until a datagram arrives unless hasPendingData was checked first; the ref
				// argument replaces mRemoteEndPoint with the sender.
				return isValid() ? mSocket.ReceiveFrom( buffer, ref mRemoteEndPoint ) : 0;
			}
			catch ( Exception )
			{
				return 0;
			}
		}

		public void close()
		{
			try
			{
				if ( isValid() ) mSocket.Close();
			}
			catch ( Exception )
			{
			}
		}

		private bool isValid()
		{
			return mSocket != null && mRemoteEndPoint != null;
		}

		public override string ToString()
		{
			return null != mRemoteEndPoint ? ( (IPEndPoint)mRemoteEndPoint ).ToString() : "NO ENDPOINT";
		}
	}
}
