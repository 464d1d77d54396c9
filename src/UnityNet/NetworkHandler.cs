namespace UnityNet
{
	/// <summary>
	/// Receives the messages of one key (NetworkManager.AddHandler).
	/// </summary>
	public interface NetworkHandler
	{
		void OnNetworkEvent(NetPacket packet);
	}
}
