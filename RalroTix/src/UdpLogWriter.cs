using System;
using System.Text;

using UnityEngine;

using RalroTix.Logging;
using RalroTix.Network;

/// <summary>
/// Sends every message that the Logger on its game object writes, as one UDP datagram, to
/// sendToIpAddress ("host" or "host:port"; the port defaults to DEFAULT_PORT). A Logger is added
/// to the game object if it has none. restart applies a changed address.
/// </summary>
[AddComponentMenu("Logging/Writers/UdpLogWriter")]
public class UdpLogWriter : MonoBehaviour, ILogWriter
{
    public const int DEFAULT_PORT = 3142;

    public string sendToIpAddress = string.Empty;

    private UdpSocket mSocket;
    private Logger mLogger;

    /// <summary>
    /// The address restart resolved sendToIpAddress to; null while there is none.
    /// </summary>
    public System.Net.EndPoint sendTo
    {
        get { return mSocket != null ? mSocket.remoteEndPoint : null; }
    }

    public void OnEnable()
    {
        mLogger = GetComponent<Logger>() ?? gameObject.AddComponent<Logger>();
        mLogger.addWriter(this);
        restart();
    }

    public void OnDisable()
    {
        if (mLogger != null)
        {
            mLogger.removeWriter(this);
        }
        close();
    }

    public void restart()
    {
        close();
        if (string.IsNullOrEmpty(sendToIpAddress))
        {
            return;
        }
        string host = sendToIpAddress;
        int port = DEFAULT_PORT;
        int colon = host.LastIndexOf(':');
        if (colon > 0 && int.TryParse(host.Substring(colon + 1), out port))
        {
            host = host.Substring(0, colon);
        }
        else
        {
            port = DEFAULT_PORT;
        }
        mSocket = UdpSocket.createSender(host, port);
    }

    public void write(LogLevel level, string message)
    {
        var socket = mSocket;
        if (socket != null)
        {
            socket.send(Encoding.UTF8.GetBytes(message));
        }
    }

    private void close()
    {
        if (mSocket != null)
        {
            mSocket.close();
            mSocket = null;
        }
    }
}
