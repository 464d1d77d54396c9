/*
 * A MonoBehaviour whose private handlers are invoked by name as Unity messages, each forwarding to
 * the factory's shared helper. Start runs the helper's Init, the name passed with a bind error is
 * dropped, and a non-empty post error is logged before forwarding.
 */
using UnityEngine;

public class SocialNetworkListener : MonoBehaviour
{
	private void Start()
	{
		SocialNetworkFactory.getSocialNetworkHelper().Init();
	}

	private void OnBindSNS(string name)
	{
		SocialNetworkFactory.getSocialNetworkHelper().OnBind(name);
	}

	private void OnBindSNSDidCancel()
	{
		SocialNetworkFactory.getSocialNetworkHelper().OnBindDidCancel();
	}

	private void OnBindSNSError(string name)
	{
		SocialNetworkFactory.getSocialNetworkHelper().OnBindError();
	}

	private void OnPost()
	{
		SocialNetworkFactory.getSocialNetworkHelper().OnPost();
	}

	private void OnPostError(string error)
	{
		if (!string.IsNullOrEmpty(error))
		{
			UnityEngine.Debug.LogError("OnPostError:" + error);
		}
		SocialNetworkFactory.getSocialNetworkHelper().OnPostError();
	}
}
