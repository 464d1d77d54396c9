/*
 * Fills one leaderboard row with a player's name, level, VIP, score and rank, and loads the head
 * image through HttpIconManager. The top three ranks show a rank texture and a matching crown
 * sprite. Any other value, including 0 or a negative one, shows the rank as a number. Tapping the
 * head requests that player's lineup and opens the player info panel with the response.
 */
using UnityEngine;

public class RankUserItem : MonoBehaviour 
{
	public GameObject uiroot;

    static System.Action<Card2pb.LeadBoardLineupResponse> mOnGetUserInfo;

    public void InitData(Card2pb.LeadBoardUser userdata)
    {	        
        if(userdata == null)
            return;
        
		UILabel label_player_name = GenericHelper.FindChildWidgetByName<UILabel>(uiroot, "Label_PlayerName", true);
		label_player_name.text = userdata.name;
		UILabel label_player_level = GenericHelper.FindChildWidgetByName<UILabel>(uiroot, "Label_level", true);
		label_player_level.text = "" + userdata.level;
		UILabel label_player_vip = GenericHelper.FindChildWidgetByName<UILabel>(uiroot, "Label_vip", true);
		label_player_vip.text = "VIP" + userdata.vip;
		UILabel label_boss_damage = GenericHelper.FindChildWidgetByName<UILabel>(uiroot, "Label_boss_damage", true);
		// The score label shows lucky_wheel_rank and not the rank number.
		label_boss_damage.text = ""+ userdata.lucky_wheel_rank;
		UILabel label_boss_desc = GenericHelper.FindChildWidgetByName<UILabel>(uiroot, "Label_boss_desc", true);
		label_boss_desc.text = MLString.Score;
		UILabel label_rank = GenericHelper.FindChildWidgetByName<UILabel>(uiroot, "Label_RankNum", true);
		UITexture rank_texture = GenericHelper.FindChildWidgetByName<UITexture>(uiroot, "texture_RankNum", true);
		UISprite rank_sprite = GenericHelper.FindChildWidgetByName<UISprite>(uiroot, "Sprite_Rank", true);
		GameObject btn_head = GenericHelper.FindChildByName(uiroot, "btn_head", true);
		// The click handler captures this row's userdata, so each row opens its own player.
		GenericHelper.NGUIOnClickSound(btn_head, delegate(GameObject go) {
			OnGetUserInfo(userdata);
		},string.Empty);
		
		// All three rank displays are hidden first, and only the ones that match the rank are
		// turned back on.
		label_rank.gameObject.SetActive(false);
        rank_texture.gameObject.SetActive(false);
        rank_sprite.gameObject.SetActive(false);

        int rankNum = userdata.rank;

		// Example: rank 2 sets the "dierming" texture and the "crown_2" sprite, while rank 7 shows
		// the label "7".
		if( rankNum < 4 && rankNum > 0)
		{
            rank_texture.gameObject.SetActive(true);
            rank_sprite.gameObject.SetActive(true);
		    if( rankNum == 1)
			{
				rank_texture.mainTexture = ResManager.LoadTexture("diyiming");
				rank_sprite.spriteName = "crown_1";
			}
			else if(rankNum == 2)
			{
				rank_texture.mainTexture = ResManager.LoadTexture("dierming");
				rank_sprite.spriteName = "crown_2";
			}
			else if(rankNum == 3)
			{
				rank_texture.mainTexture = ResManager.LoadTexture("disanming");
				rank_sprite.spriteName = "crown_3";
			}
		}
		else {
			label_rank.gameObject.SetActive(true);
			label_rank.text = "" + userdata.rank;
		}

		UITexture headTexture = GenericHelper.FindChildWidgetByName<UITexture>(uiroot, "texture_icon", true);
		HttpIconManager.Get().LoadIcon(headTexture, userdata.head);
	}
	
	/// <summary>
	/// Builds a lineup request with kind 12 for the tapped user. The response opens
	/// TStatePlayerInfo under the shared 2D root, with the main menu state as its owner.
	/// </summary>
	private void OnGetUserInfo(Card2pb.LeadBoardUser muserdata)
	{
		Card2pb.LeadBoardLineupRequest request = new Card2pb.LeadBoardLineupRequest();
	    request.user_id = muserdata.user_id;
       	request.kind = 12;

		WWWRequest new_request = WWWRequestHelper.SendRequest2<Card2pb.LeadBoardLineupRequest, Card2pb.LeadBoardLineupResponse>(WWWURL.getLineup, request, delegate(Card2pb.LeadBoardLineupResponse response) {
		    TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateMainMenu.share, response, -1, 1, true, true, null);
       	}, true, true, 100f);
	}
}
