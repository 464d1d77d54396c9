/*
 * Shows a newly got card as an animated 3D model with its name, stars, type and growth, and closes
 * on any tap. Create passes the card as widget data. OnEnter loads a separate 3D UI under the 3D
 * root and builds the model when the data is a card. OnLeave destroys that 3D root itself. The
 * static IsSkipCardShow is reset on enter and set when a tap in Update closes the widget.
 */
using UnityEngine;

public class WidgetStateShowGetCard : WidgetState 
{
	private ui_scene_get_card_3d ui = null;

	private GameObject mUIRoot3D = null;
	
	private GameObject modelObj =null;

	private Card2pb.Card mcard =null;
	
	public static WidgetStateShowGetCard share =null;

	/// <summary>
	/// Stays false from OnEnter until a mouse release in Update closes the widget; closing through
	/// the fullscreen button alone does not set it.
	/// </summary>
	public static bool IsSkipCardShow =false;
    /// <summary>
    /// 判断是否点击屏幕跳过
    /// </summary>
    private bool IsSkip = false;

	public static WidgetStateShowGetCard  Create(SceneState state_parent , Card2pb.Card card ,  System.Action<int> action_destroy_me = null )
	{
		share = WidgetState.CreateWidget<WidgetStateShowGetCard>( state_parent ,StateManager.share.ngui_2d_root,   card, action_destroy_me );
		return share;
	}
	
	public override void OnEnter()
	{
		GameObject go = ResManager.LoadNGUIRes("ui_new/ui_scene_get_card_3d");
		mUIRoot3D = NGUITools.AddChild(StateManager.share.ngui_3d_root, go);
		mUIRoot3D.transform.position = new Vector3(500f, 0f, 0f);

		ui = mUIRoot3D.GetComponent<ui_scene_get_card_3d>();
		
		IsSkipCardShow = false;
		// If the data is not a Card, no model or card info is built and only the closing paths
		// work.
		mcard = m_data as Card2pb.Card;
		if (mcard != null)
			CreateModel(mcard, mUIRoot3D);
		
		GenericHelper.NGUIOnClickSound(ui.btn_fullscreen.gameObject, OnClose);
	}
	
	public override void OnUpdate()
	{
	}

    public override void OnLeave()
    {
        share = null;
        base.OnLeave();
        GameObject.Destroy(mUIRoot3D);
        mUIRoot3D = null;
    }

    public void Update()
    {
        // Any left mouse release anywhere on screen closes the widget; the flag is recomputed
        // every frame.
        if(Input.GetMouseButtonUp(0))
        {
            IsSkip = true;
        }
        else { IsSkip = false; }

        if (IsSkip)
        {
            OnClose(null);
            IsSkipCardShow = true;
        }
    }
	
	private void OnClose (GameObject go)
	{
		DestroyMe();
	}
	
	private void CreateModel(Card2pb.Card card ,GameObject pivot)
	{	
        // The model starts at the origin turned 180° around Y, then is parented to the 3D root and
        // moved to its local origin.
        modelObj = BasePlayer.CreateAnimatedModel(card.model, Vector3.zero, new Vector3(0f, 180f, 0f));
        modelObj.transform.parent = pivot.transform;
        modelObj.transform.localPosition = new Vector3(0f, 0f, 0f);
        GenericHelper.SetLayer(modelObj, "player", false);
        GameObject fx = FXFactory.CreateSimpleFX(Vector3.zero, Vector3.zero, "select/fx_self2", pivot.transform);
        fx.transform.localPosition = Vector3.zero;
		

       ui.pgo_cardinfo.gameObject.SetActive(true);
			
       BasePlayer.ShowStarEffect(modelObj,card.grade);
       modelObj.GetComponent<Animation>().Play("run");
       ui.label_name.text = MLExtension.name(card);

			 GameObject star_go = GenericHelper.FindChildByName(ui.gameObject,"StarObj",true);
			 star_go.SetActive(true);
			 ui.label_name.gameObject.SetActive(true);
             ui.label_type.gameObject.SetActive(true);
			 ui.label_growth.enabled = true;

			// All five star slots are shown first, then the first grade slots are hidden. For
			// example, grade 3 hides slots 0 to 2 and leaves 3 and 4 visible.
			for(int i =0;i<5;i++){
				GameObject star_light_go = GenericHelper.FindChildByName(star_go,"Sprite_Star_empty_"+i,true);
				star_light_go.SetActive(true);
			}

			for(int i =0;i<card.grade;i++){
				GameObject star_light_go = GenericHelper.FindChildByName(star_go,"Sprite_Star_empty_"+i,true);
				star_light_go.SetActive(false);
			}

            // Vocation ids 1 to 4 each pick a type label; any other id hides the type label.
            if (card.vocation_id == 1)
                ui.label_type.text = MLString.Text00178;
            else if (card.vocation_id == 2)
                ui.label_type.text = MLString.Text00179;
            else if (card.vocation_id == 3)
                ui.label_type.text = MLString.Text00180;
            else if (card.vocation_id == 4)
                ui.label_type.text = MLString.Text00184;
            else
                ui.label_type.gameObject.SetActive(false);
            ui.label_name.text = MLExtension.name(card);
            ui.label_growth.text = string.Format(MLString.XiYouDu, card.growth);
            ui.label_help_tip.text = MLString.Text00468;
            // OK and retry are hidden, so the card show ends only through a tap or the fullscreen
            // button.
            ui.btn_ok.gameObject.SetActive(false);
            ui.btn_retry.gameObject.SetActive(false);
	}
}
