/*
 * A base social network helper with do-nothing virtual hooks, plus static state and dialog flow
 * for sharing game events. FB_EventShare reads the share text, URL, mode and image from the
 * Facebook config and keeps them in static fields, then either offers a share dialog or asks the
 * player to bind first. Choosing to share or bind records the index in eventshare. After a
 * successful bind, OnBindCallback reuses the stored fields to offer the share again, and the
 * subclass's OnPost reads eventshare to pick the server call.
 */
using Card2pb;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SocialNetworkHelper
{
    /// <summary>
    /// A value of 100 means no event share is pending, so it cannot also serve as a share index.
    /// </summary>
    public static int eventshare = 100;
    private static string sharecontent = string.Empty;
    private static string contenturl = string.Empty;
    private static int modetype = 0;
    private static string image_url = string.Empty;

    public virtual void Init()
	{
	}

	public virtual void Bind()
	{
	}

	/// <summary>
	/// The helper counts as bound only when the runtime user record has is_bind_facebook equal to
	/// 1.
	/// </summary>
	public virtual bool IsBind()
	{
	    return GameRuntimeData.userinfo.is_bind_facebook == 1;
	}

	public virtual void OnBind(string name)
	{
	}

	public virtual void OnBindDidCancel()
	{
		this.Clear();
	}

	public virtual void OnBindError()
	{
		this.Clear();
	}

    public virtual void Follow()
    {

    }

	public virtual void Unbind()
	{
	}

	public virtual void Clear()
	{
	}

	public virtual void Post(string text)
	{
	}

	public virtual void Post(int mode, string text, string contentUrl, string imageUrl)
	{
	}

	public virtual void OnPost()
	{
	}


	protected virtual void OnBindCallback(PublicResponse response)
	{
		if (response.status)
	    {
	        HuodongItemMultiEvent.FBstatus = true;   
	        // A pending event share, recorded when the player chose Bind in FB_EventShare, is
	        // offered again using the text, mode, URL and image stored then. eventshare stays set,
	        // so the following OnPost claims the event reward.
	        if (eventshare != 100)
	        {
				WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, new WarningBoxData
				{
					body = TStateChatNoticeNew.onNoticeChange(sharecontent),
					Button2String = MLString.FB_Share,
				}, delegate(int select)
				{
					if (select == 1)
					{
						SocialNetworkFactory.getSocialNetworkHelper().Post(modetype, TStateChatNoticeNew.onNoticeChange(sharecontent), contenturl, image_url);
					}
				}, false);
	        }
	    }
	    else
	    {
            // When the server bind fails, Clear is called, which for Facebook logs out of the
            // platform.
            this.Clear();
    	}
	}

    private void OnFacebookShare(JsonData msg)
    {
    }

    public static void FB_EventShare(int index, Action callback = null, string sharestr = "")
    {
        FacebookConfig facebookConfig = GameInfoDatabase.gameinfoConfig.facebookConfig;
        if (facebookConfig == null)
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }

        // These are stored before the later checks, so they keep the new values even when the
        // method returns early because share is null.
        contenturl = facebookConfig.contenturl;
        modetype = facebookConfig.mode;
        List<string> share = facebookConfig.share;
        if (share == null)
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }

        // An explicit sharestr skips the range check on index. Without one, an index past the end
        // of the list ends the flow and only the callback runs.
        if (sharestr == string.Empty && index >= share.Count)
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }

        string share_content = string.Empty;
        string imageUrl = string.Empty;
        // Sharing is offered only for the fenvevia third party; other builds just run the callback.
        if (Config.Get().ThirdParty == ThirdPartyType.fenvevia)
        {
            if (sharestr != string.Empty)
            {
                share_content = sharestr;
            }
            else
            {
                share_content = share[index];
            }

            sharecontent = share_content;

            List<string> imageurl = facebookConfig.imageurl;
            // Only the second image URL is used, and only when the list has at least two entries;
            // otherwise imageUrl stays empty and the static image_url keeps any earlier value.
            if (imageurl != null && imageurl.Count > 1)
            {
                imageUrl = imageurl[1];
                image_url = imageUrl;
            }


            if (SocialNetworkFactory.getSocialNetworkHelper().IsBind())
            {


                WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, new WarningBoxData
                {
                    body = TStateChatNoticeNew.onNoticeChange(share_content),
                    Button2String = MLString.FB_Share,
                }, delegate(int select)
                  {
                      if (select == 1)
                      {
                          // Recording the index before posting lets OnPost treat the result as an
                          // event share. The callback runs whichever button was pressed.
                          eventshare = index;
                          SocialNetworkFactory.getSocialNetworkHelper().Post(facebookConfig.mode, TStateChatNoticeNew.onNoticeChange(share_content), facebookConfig.contenturl, imageUrl);
                      }
                      if (callback != null)
                      {
                          callback();
                      }
                  }, false);
            }
            else
                TopbarPanel.PopupDialog(string.Empty, MLString.FB_BindReward, MLString.Text_QuXiao, MLString.FB_Bind, delegate
                {
                    // This handler shows the same share dialog as the bound path, without binding
                    // first.
                    WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, new WarningBoxData
                    {
                        body = TStateChatNoticeNew.onNoticeChange(share_content),
                        Button2String = MLString.FB_Share,
                    }, delegate (int select)
                    {
                        if (select == 1)
                        {
                            eventshare = index;
                            SocialNetworkFactory.getSocialNetworkHelper().Post(facebookConfig.mode, TStateChatNoticeNew.onNoticeChange(share_content), facebookConfig.contenturl, imageUrl);
                        }
                        if (callback != null)
                        {
                            callback();
                        }
                    }, false);

                }, delegate
                          {
                              // This handler records the index and starts binding, while the
                              // callback runs right away. The share dialog comes later from
                              // OnBindCallback, once the server confirms the bind.
                              eventshare = index;
                              SocialNetworkFactory.getSocialNetworkHelper().Bind();
                              if (callback != null)
                              {
                                  callback();
                              }
                          }, null);
        }
        else
        {
            if (callback != null)
            {
                callback();
            }
        }
    }

    public virtual void OnPostError()
    {
    }
}
