/*
 * Runs a Unity component that listens for UDP datagrams on its port and runs each one as a remote
 * command. Awake opens the socket and builds the interpreter and encoder, both given this object
 * as their service, so their reads and writes go back through receive and send here. Update
 * handles at most one pending command per frame and replies with the result only when the sender's
 * address matches the log host.
 */
using UnityEngine;
using RalroTix.Network;
using System;
using RalroTix.Remote;
using System.Net;
using System.Net.Sockets;

public class RemoteUdpConsole : MonoBehaviour, RalroTix.IBufferSender, RemoteCommandEncoder.IService
{
	UdpSocket mUdpSocket;
	RemoteCommandInterpreter mInterpreter;
	RemoteCommandEncoder mEncoder;

	public int port = 3141;

	// MONODEVELOP INTERACTIONS

	public void Awake()
	{
		mUdpSocket = UdpSocket.createReceiver(port); 
		mInterpreter = new RemoteCommandInterpreter(this);
		mEncoder = new RemoteCommandEncoder(this);
	}

	public void OnDestroy()
	{
		mUdpSocket.close();
	}

	public void Update()
	{
		if (mUdpSocket.hasPendingData())
		{
			executeRemoteCommand();
		}
	}

	// COMMAND INTERPRETER

	void executeRemoteCommand()
	{
		var commandLine = mEncoder.receive();
		// The command is read first, so a datagram from another host is still taken off the socket
		// and dropped without a reply.
		if (!isFromLogHost())
			return;
		var result = mInterpreter.execute(commandLine).ToString();
		mEncoder.sendLine(result);
		logExecuteRemoteCommand(commandLine, result);
	}

	void logExecuteRemoteCommand(string commandLine, string result)
	{
	}

	// Only the host the UdpLogWriter beside the console sends its log to may command it; without
	// one, no host may.
	bool isFromLogHost()
	{
		var logger = GetComponent<UdpLogWriter>();
		var logHost = logger != null ? logger.sendTo as IPEndPoint : null;
		var sender = mUdpSocket.remoteEndPoint as IPEndPoint;
		// Only addresses are compared, so a sender on any port of the log host passes.
		return logHost != null && sender != null && logHost.Address.Equals(sender.Address);
	}

	// IService

	public object find(string objectName)
	{
		return GameObject.Find(objectName);
	}

	public void gc()
	{
		RalroTix.E.collectGarbage();
	}

	public int receive(byte[] buffer)
	{
		return mUdpSocket.receive(buffer);
	}

	public void send(byte[] buffer, int size)
	{
		mUdpSocket.send(buffer, size);
	}

	public void startLogger(string udpLogAddress)
	{
		try
		{
			var logger = (UdpLogWriter) gameObject.AddComponent(typeof(UdpLogWriter));
			if (logger.sendToIpAddress != udpLogAddress)
			{
				logger.sendToIpAddress = udpLogAddress;
				logger.restart();
			}
		}
		catch (Exception)
		{
		}
	}

	// OBJECT

	public override string ToString()
	{
		return string.Format("RemoteUdpConsole(socket={0} port={1})", mUdpSocket, port);
	}
}
