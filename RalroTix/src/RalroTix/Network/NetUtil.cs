/*
 * Lists this machine's addresses by resolving its own host name through DNS.
 */
using System;
using System.Net;
using System.Collections.Generic;
using RalroTix.Logging;

namespace RalroTix.Network
{
	public class NetUtil
	{
		public static string getHostAddresses()
		{
			try
			{
				IPHostEntry host = Dns.GetHostEntry( Dns.GetHostName() );
				IEnumerable<string> ips = F.select( host.AddressList, (ip) => ip.ToString() );
				// Dropping strings that contain a colon keeps only IPv4 forms.
				return E.toString( F.where( ips, (s) => !s.Contains( ":" ) ), string.Empty );
			}
			catch ( Exception )
			{
				// Any lookup failure returns "[]" instead of throwing.
				return "[]";
			}
		}
	}
}
