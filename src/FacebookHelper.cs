/*
 * Facebook implementation of SocialNetworkHelper that drives FbPlatform and reports bind, unbind
 * and share results to the game server. Binding takes two steps: Bind starts the platform login,
 * and OnBind, invoked once it completes, sends the access token to the bind endpoint with the base
 * OnBindCallback. OnPost uses the static eventshare value to choose between a plain share and an
 * event-share reward.
 */
using LitJson;

public class FacebookHelper : SocialNetworkHelper
{
	public override void Init()
	{
		PrintLog("FacebookHelper.Init", false);
	}

	public override void Bind()
	{
		FbPlatform.bind();
	}

	public override void OnBind(string name)
	{
		PrintLog("FacebookHelper OnBind", false);
		string accessToken = FbPlatform.getAccessToken();
		PrintLog("accessToken111:" + accessToken, false);
		Card2pb.facebookTokenCheckRequest facebookTokenCheckRequest = new Card2pb.facebookTokenCheckRequest();
		facebookTokenCheckRequest.token = accessToken;
		WWWRequestHelper.SendRequest2<Card2pb.facebookTokenCheckRequest, Card2pb.PublicResponse>(WWWURL.bindFacebook, facebookTokenCheckRequest, OnBindCallback, true, true, 100f);
	}

	public override void Unbind()
	{
		FbPlatform.logOut();
	    // Logs out locally before telling the server, and only a successful reply sets FBstatus.
	    WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.facebookUnbind, r =>{
	        if (r.status)
	        {
                PrintLog("FB:Unbindsecceed", false);
                HuodongItemMultiEvent.FBstatus = true;
	        }
	    }, true, true, 100f);
	}

	public override void Clear()
	{
		FbPlatform.logOut();
	}

	public override void Post(string message)
	{
		FbPlatform.post(0, message, string.Empty, string.Empty);
	}

	public override void Post(int mode, string text, string contentUrl, string imageUrl)
	{
		FbPlatform.post(mode,text,contentUrl,imageUrl);
	}

	public override void OnPost()
	{
		PrintLog("FacebookHelper: OnPost " + SocialNetworkHelper.eventshare, false);
		string accessToken = FbPlatform.getAccessToken();
		// A value of 100 means no event share is pending, so the token goes to the plain share
		// endpoint; any other value is the index set by FB_EventShare and is sent as the request
		// id.
		if (SocialNetworkHelper.eventshare == 100)
		{
			Card2pb.facebookShareRequest facebookShareRequest = new Card2pb.facebookShareRequest();
			facebookShareRequest.token = accessToken;
			WWWRequestHelper.SendRequest2<Card2pb.facebookShareRequest, Card2pb.PublicResponse>(WWWURL.facebookShare, facebookShareRequest, r =>{
			    if (r.status)
			    {
	                PrintLog("FB:postsecceed", false);
				    HuodongItemMultiEvent.FBstatus = true;
			    }
			}, true, true, 100f);
		}
		else
		{
			PrintLog("facebookEventShare_Reward", false);
			Card2pb.shareFaceBookRequest shareFaceBookRequest = new Card2pb.shareFaceBookRequest();
			shareFaceBookRequest.id = SocialNetworkHelper.eventshare;
			WWWRequestHelper.SendRequest2<Card2pb.shareFaceBookRequest, Card2pb.shareFaceBookResponse>(WWWURL.facebookEventShare, shareFaceBookRequest, r =>
			{
			    if (r.status)
			    {

			    }
			}, true, true, 100f);
			// Reset right after sending rather than in the reply handler, so the next post counts
			// as a plain share whatever the server answers.
			SocialNetworkHelper.eventshare = 100;
		}
	}

	/// <summary>
	/// Writes through Debug.LogError only when isPrint is true; with the default false it does
	/// nothing.
	/// </summary>
	public static void PrintLog(string content, bool isPrint = false)
	{
		if (isPrint)
		{
			UnityEngine.Debug.LogError(content);
		}
	}
}
