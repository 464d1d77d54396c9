/*
 * Drives one opponent slot in the arena target list. It finds its widgets by child name, shows the
 * opponent's title, rank, name, area and fight point, and raises the caller's click delegate from
 * its fight button. Attach adds the component and runs Init, which caches the widgets and sets the
 * fight button's label and sprite from the worship flags. Set then fills the labels from a
 * PlayerContainer and puts the opponent's position-1 card in cardlist, which the owning list reads
 * to load a model. While activ is true, Update keeps the button background tinted; ResetColor
 * turns it back to white.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using System.Collections.Generic;
using Card2pb;

public class PVPTarget : MonoBehaviour 
{
	protected GameObject m_uiroot;

	protected UISprite m_frame;
	protected UITexture m_icon;
	protected UILabel m_nickname;
	protected UITexture m_title;
	protected UILabel m_rank;
	protected UILabel m_fightpoint;
	protected UILabel m_area;

	protected GameObject m_buttonFight;
	protected UISprite m_buttonBgd;

	/// <summary>
	/// Slot number from the owning list, 0 to 2; it also indexes peak_arena_worship.
	/// </summary>
	int m_index=-1;

	UIEventListener.VoidDelegate m_callback=null;

	PlayerContainer m_container= null;

	/// <summary>
	/// Set by the owning list when a slot is selected, and read every frame in Update.
	/// </summary>
	public bool activ{get;set;}

	public void ResetColor()
	{
		m_buttonBgd.color = new Color(1f,1f,1f);
	}

	public UIEventListener.VoidDelegate callback
	{
		get{return m_callback;}
	}

	#region implement functions
	/// <summary>
	/// Holds only the card added by Set. The owning list clears it before each refill, so it has
	/// zero or one entry.
	/// </summary>
	public List<CardBaseInfo> cardlist =new List<CardBaseInfo>();
	public static PVPTarget Attach(GameObject go,int index_,UIEventListener.VoidDelegate voidfunction)
	{
		PVPTarget item = go.AddComponent<PVPTarget>();
		item.Init(go,index_,voidfunction);
		return item;
	}
	public void UpdateSprite()
	{
		// Rebuilds the fight button's sprite and label from the current worship state, without
		// running Init again.
		UISprite yiji = GenericHelper.FindChildWidgetByName<UISprite>(m_buttonFight.gameObject,"Background");
		UILabel tiaozhan = GenericHelper.FindChildWidgetByName<UILabel>(m_buttonFight.gameObject,"Label");
		UILabel areaname = GenericHelper.FindChildWidgetByName<UILabel>(m_uiroot.gameObject, "label_area", true);
		UIButton uiimage = m_buttonFight.GetComponent<UIButton>();
		// Starts from the first sprite, so the slot falls back to it whenever the worship branch
		// below does not run.
		yiji.spriteName = "new_all_zr_ann1";
		uiimage.normalSprite = "new_all_zr_ann1";
		// The Count check keeps m_index inside the flag list; a flag of 1 switches both the
		// button's normal sprite and the background to the second sprite.
		if(GameRuntimeData.userinfo.peak_arena_worship != null && GameRuntimeData.userinfo.peak_arena_worship.Count > m_index
			&& StateArenaPVP.share.Is_Warship)
		{
			if(GameRuntimeData.userinfo.peak_arena_worship[m_index] ==1)
			{
				
				yiji.spriteName = "new_all_zr_ann2";
				uiimage.normalSprite = "new_all_zr_ann2";
			}
			else
			{
				uiimage.normalSprite = "new_all_zr_ann1";
				yiji.spriteName = "new_all_zr_ann1";
			}
		}
		if(StateArenaPVP.share.Is_Warship)
		{
			tiaozhan.text =MLString.warshiptext;
		}
		else
		{
			tiaozhan.text = MLString.tiaozhantext;
		}
		if(GameRuntimeData.IsTopArena)
		{
			areaname.gameObject.SetActive(false);
		}
		else
		{
			areaname.gameObject.SetActive(false);
		}
	}
	public void Init(GameObject go,int index_,UIEventListener.VoidDelegate voidfunction)
	{
		m_uiroot = go;
		m_index= index_;
		m_callback = voidfunction;
		// Without the includeInactive argument only active descendants are searched, and the root
		// itself is included; each name branch below caches its matching widget.
		Transform[] trans = go.GetComponentsInChildren<Transform>();

		foreach(Transform tran in trans)
		{
			if(tran.name.CompareTo("icon")==0)
			{
				m_icon =  tran.gameObject.GetComponent<UITexture>();
				if(m_icon ==null)
				{
					Debug.LogError("can not find icon");
				}
				 // Icon and frame start hidden, and nothing in this component shows them again.
				 m_icon.gameObject.SetActive(false);
			}
			else if(tran.name.CompareTo("frame")==0)
			{
				m_frame =  tran.gameObject.GetComponent<UISprite>();

				if(m_frame ==null)
				{
					Debug.LogError("can not find frame");
				}
				 m_frame.gameObject.SetActive(false);
			}
            else if (tran.name.CompareTo("label_desc") == 0)
            {
                m_nickname = tran.gameObject.GetComponent<UILabel>();
                if (m_nickname == null)
                {
                    Debug.LogError("can not find nickname");
                }
            }
			else if(tran.name.CompareTo("Texture_title")==0)
			{
				m_title = tran.gameObject.GetComponent<UITexture>();
				if(m_title==null)
				{
					Debug.LogError("can not find title");
				}
			}
			else if(tran.name.CompareTo("lable_lv")==0)
			{
				m_rank = tran.gameObject.GetComponent<UILabel>();
				if(m_rank==null)
				{
					Debug.LogError("can not find rank");
				}
			}
			else if(tran.name.CompareTo("label_fightpoint")==0)
			{
				m_fightpoint = tran.gameObject.GetComponent<UILabel>();
				if(m_fightpoint==null)
				{
					Debug.LogError("can not find fightpoint");
				}
			}
			else if (tran.name.CompareTo("btn_fight") == 0) 
			{
				m_buttonFight = tran.gameObject;
				// Renamed with the slot index so each slot's button has its own name, for example
				// button_fight_2 for the third slot.
				m_buttonFight.name = "button_fight_"+index_;
				UILabel tiaozhan = GenericHelper.FindChildWidgetByName<UILabel>(tran.gameObject,"Label");
				if(StateArenaPVP.share.Is_Warship)
				{
					tiaozhan.text =MLString.warshiptext;
				}
				else
				{
					tiaozhan.text = MLString.tiaozhantext;
				}
				UIButton uiimage = tran.GetComponent<UIButton>();
				UISprite yiji = GenericHelper.FindChildWidgetByName<UISprite>(m_buttonFight.gameObject,"Background");
				if(GameRuntimeData.userinfo.peak_arena_worship != null && GameRuntimeData.userinfo.peak_arena_worship.Count > index_
					&& StateArenaPVP.share.Is_Warship)
				{
					if(GameRuntimeData.userinfo.peak_arena_worship[index_] ==1)
					{
						
						uiimage.normalSprite = "new_all_zr_ann2";
						yiji.spriteName = "new_all_zr_ann2";
					}
					else
					{
							uiimage.normalSprite = "new_all_zr_ann1";
						yiji.spriteName ="new_all_zr_ann1";
					}
				}
				// The delegate given to Attach is bound to this renamed button, so one handler
				// serves all three slots.
				GenericHelper.NGUIOnClickSound(m_buttonFight,m_callback);
			}
			else if(tran.name.CompareTo("button")==0)
			{
				m_buttonBgd = tran.gameObject.GetComponent<UISprite>();
				m_buttonBgd.gameObject.SetActive(true);
			}
			else if(tran.name.CompareTo("label_area")==0)
			{
				m_area = tran.gameObject.GetComponent<UILabel>();
				if(GameRuntimeData.IsTopArena)
				{
					m_area.gameObject.SetActive(true);
				}
				else
				{
					m_area.gameObject.SetActive(false);
				}
			}
		}
	}
	public void Show()
	{
		if(m_uiroot)
		{
			m_uiroot.SetActive(true);
		}
	}
	public void Hide()
	{
		if(m_uiroot)
		{
			m_uiroot.SetActive(false);
		}
	}

	void Update()
	{
		if(activ)
		{
			// The tint is set again every frame. The values 183, 163 and 123 over 255 give about
			// 0.72, 0.64 and 0.48, with full alpha.
			m_buttonBgd.color = new Color(183f/255f,163f/255f,123f/255f,1f);
		}
	}
	public void Set(PlayerContainer pc)
	{
		// A null or card-less container is logged and leaves the slot's labels and cardlist as
		// they were.
		if(pc==null)
		{
			Debug.LogError("PlayerContainer is null");
			return;
		}
		if(pc.userCard ==null || pc.userCard.Count==0)
		{
			Debug.LogError("PlayerContainer have not cards");
			return;
		}
		// The card at position 1 is the one shown. It is added to cardlist for the model loading
		// in the owning list.
		CardBaseInfo zhucard = pc.userCard.Find(x=>x.position==1);
		m_container = pc;
		Card card = GameInfoDatabase.FindCard(zhucard.card_id);
		cardlist.Add(zhucard);

		// The title texture is hidden first. It is shown again only when spirit_type is positive
		// and a Title row exists, with its image loaded from the activity folder.
		m_title.gameObject.SetActive(false);
		if(pc.spirit_type>0)
		{
			Title title = GameInfoDatabase.FindTitle(pc.spirit_type);
			if(title !=null)
			{
				m_title.gameObject.SetActive(true);

                string path = string.Format("activity/{0}", title.img);

                m_title.mainTexture = ResManager.LoadTexture(path);

			}
		}
		
		// Peak arena and worship mode use the formats that show the area with the name; otherwise
		// the plain rank format and the bare name are used.
		if(GameRuntimeData.IsTopArena|| StateArenaPVP.share.Is_Warship)
		{
            m_rank.text = string.Format( MLString.peakarenaranktext,pc.rank);
			m_nickname.text=string.Format(MLString.peakarenanickname,pc.area,pc.name);
		}
		else
		{
			m_rank.text = string.Format(MLString.Text_PaiMing0, pc.rank);
			m_nickname.text = pc.name;
		}
		m_fightpoint.text = string.Format(MLString.Text_ZhanLi0, pc.fight_point);
		m_area.text =string.Format(MLString.peakrankarea,pc.area);
	}
	#endregion
}
