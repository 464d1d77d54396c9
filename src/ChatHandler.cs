/*
 * Receives network packets through the NetworkHandler interface and reads each packet's message
 * key.
 */
using Card2pb;
using UnityEngine;
using UnityNet;

public class ChatHandler : NetworkHandler
{
	void NetworkHandler.OnNetworkEvent(NetPacket packet)
	{
		string msgkey = string.Empty;
		packet.BeginRead(out msgkey);
	}
}
