// Stand-in for the engine (Unity): the old networking's view of this machine's address.
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace UnityEngine
{
	public struct NetworkPlayer
	{
		public string ipAddress { get; internal set; }
	}

	public class Network
	{
		/// This machine: its first IPv4 address that is up and not loopback, or 0.0.0.0 without one.
		public static NetworkPlayer player
		{
			get
			{
				foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
				{
					if (nic.OperationalStatus != OperationalStatus.Up || nic.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
					foreach (UnicastIPAddressInformation address in nic.GetIPProperties().UnicastAddresses)
					{
						if (address.Address.AddressFamily == AddressFamily.InterNetwork) return new NetworkPlayer { ipAddress = address.Address.ToString() };
					}
				}
				return new NetworkPlayer { ipAddress = "0.0.0.0" };
			}
		}
	}
}
