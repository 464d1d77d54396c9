// Stand-in for the device's billing plug-in behind PurchaseManager (its native store bridge). There
// is no store on this player, so no payment can start (CanPayment is false and purchases stay
// unpaid); its native dialog is written to the log and reports its closing to PurchaseManager as
// the device's would.
using UnityEngine;

public static class NativePurchaseBridge
{
	private static string sPublicKey;

	public static void Initialized(string publicKey)
	{
		sPublicKey = publicKey;
	}

	public static bool getIsPlaying()
	{
		return false;
	}

	public static bool CanPayment()
	{
		return false;
	}

	public static void StartPayment(string productId)
	{
		Debug.LogWarning("no store on this device: payment of " + productId + " not started");
	}

	public static void StartRestore()
	{
		Debug.LogWarning("no store on this device: nothing to restore");
	}

	public static void OnEndApiPaymentStart(string response)
	{
		Debug.LogWarning("no store on this device: payment start answer dropped");
	}

	public static void OnEndApiPaymentPurchase(string response, int paymentId)
	{
		Debug.LogWarning("no store on this device: purchase answer " + paymentId + " dropped");
	}

	public static void OpenDialog(string title, string message)
	{
		Debug.Log("store dialog: " + title + ": " + message);
		GameObject manager = GameObject.Find("PurchaseManager");
		if (manager != null)
		{
			manager.SendMessage("OnCloseNativeDialog", string.Empty, SendMessageOptions.DontRequireReceiver);
		}
	}
}
