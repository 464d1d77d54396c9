using UnityEngine;

/// <summary>
/// Logs the Base64 form of two CRLF pairs; both Update and Start have no effect on game state.
/// </summary>
public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {

		byte[] strBytes = System.Text.Encoding.ASCII.GetBytes ("\r\n\r\n");

		string result = System.Convert.ToBase64String(strBytes);
		Debug.Log (result);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
