/*
 * Runs the hero training screen: it builds the scene UI, lists the player's cards as selectable
 * hero items, and hosts the sub state that shows the chosen card's details and potions. OnEnter
 * publishes the instance through share, creates the UI root, wires the back button, then calls
 * Init. Init builds the card list, spawns one HeroItem per card and makes SubStateTrainExp the
 * active sub state. Selecting a hero writes GameRuntimeData.currentUserCardData, which the sub
 * states read, then restarts the sub state so it rebuilds for that card. OnLeave tears down the
 * topbar, hero items and sub state.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class StateTrainHero : SceneState
{
	public StateTrainHero.TrainHeroType m_trainType;

	private SceneState m_subState;

	/// <summary>
	/// Cards in display order: lineup cards by position first, then the rest. Filled by
	/// SetCardList.
	/// </summary>
	private List<UserCardData> cardList;

	/// <summary>
	/// One HeroItem per cardList entry, owned here and destroyed by ClearHeroList.
	/// </summary>
	private List<HeroItem> heroItems = new List<HeroItem>();

	private TopbarPanel m_topbar;

	private WidgetStateTopbar m_widget_topbar;

	/// <summary>
	/// Last entered instance; StateTrainPotion reaches the hero list through it after a potion
	/// request.
	/// </summary>
	protected static StateTrainHero mShare;

	protected SubStateTrainExp mSubStateTrainExp;

	protected ui_scene_train ui;

	public static StateTrainHero share
	{
		get
		{
			return StateTrainHero.mShare;
		}
	}

	public StateTrainHero()
	{
	}

	public void Init()
	{
		// Order matters: cardList must exist before hero items are spawned from it, and AddStates
		// must create the sub state before ToSubTrainExp switches to it.
		this.InitCardList();
		this.RefreshHeroList();
		this.AddStates();
		this.ToSubTrainExp();
		// Set directly so UpdateUI and OnHeroSelect can reach the sub state.
		this.m_subState = this.mSubStateTrainExp;
		this.UpdateUI();
	}

	public override void OnLeave()
	{
		base.OnLeave();
		this.ui = null;
		if (this.m_widget_topbar != null)
		{
			this.m_widget_topbar.DestroyMe();
			this.m_widget_topbar = null;
		}
		if (this.m_topbar != null)
		{
			this.m_topbar.DestroyMe();
			this.m_topbar = null;
		}
		this.ClearHeroList();
		// SubStateTrainExp.OnLeave in turn leaves its own child states.
		if (this.m_subState != null)
		{
			this.m_subState.OnLeave();
		}
		this.m_subState = null;
	}

	public override void OnUpdate()
	{
		this.UpdateTopBar();
	}

	private void InitUI()
	{
		GenericHelper.NGUIOnClickSound(this.ui.btn_back.gameObject, new UIEventListener.VoidDelegate(this.OnBtnReturn), string.Empty);
		this.ui.pgo_panel_main.SetActive(true);
	}

	public void guide()
	{
		if (this.ui == null)
		{
			return;
		}
		if (GuideManager.Share.InitData(this.ui.btn_back.transform, GuideType.Guide_train_back2hero))
		{
			return;
		}
	}

	/// <summary>
	/// Leaves the current sub state before entering the new one and records the old one in the new
	/// state's last field; with no current sub state, last is left unchanged.
	/// </summary>
	public void ChangeSubState(SceneState state)
	{
		if (this.m_subState != null)
		{
			this.m_subState.OnLeave();
			state.last = this.m_subState;
		}
		this.m_subState = state;
		this.m_subState.OnEnter();
	}

	private void OnBtnReturn(GameObject go)
	{
		this.stateParent.RollbackState();
	}

	public void UpdateUI()
	{
		this.UpdateTopBar();
		if (this.m_subState != null)
		{
			this.m_subState.OnUpdate();
		}
		this.UpdateHeroList();
	}

	private void InitCardList()
	{
		this.SetCardList();
		// Defaults to the first listed card when none is chosen or the current one is marked as
		// fake data; this expects cardList to hold at least one card.
		if (GameRuntimeData.currentUserCardData == null || GameRuntimeData.currentUserCardData.isFakeData)
		{
			GameRuntimeData.currentUserCardData = this.cardList[0];
		}
	}

	/// <summary>
	/// Builds cardList in two parts: lineup cards in ascending position order, then every other
	/// owned card sorted by color, upgrade, level and card_id, each descending.
	/// </summary>
	private void SetCardList()
	{
		if (this.cardList == null)
		{
			this.cardList = new List<UserCardData>();
		}
		this.cardList.Clear();
		List<Lineup> storyline = GameRuntimeData.userinfo.storyline;
		// Sorts the shared storyline list in place, so its order also changes for every other
		// reader.
		storyline.Sort(delegate(Lineup x, Lineup y)
		{
			int position = x.position;
			int otherPosition = y.position;
			return position.CompareTo(otherPosition);
		});
		foreach (Lineup lineup in storyline)
		{
			// Lineup ids with no matching owned card are skipped.
			UserCardData userCardData = GameRuntimeData.FindUserCard(lineup.id);
			if (userCardData != null)
			{
				this.cardList.Add(userCardData);
			}
		}
		List<UserCardData> otherCards = new List<UserCardData>();
		foreach (UserCardData userCardData in GameRuntimeData.cardlist)
		{
			if (!this.cardList.Contains(userCardData))
			{
				otherCards.Add(userCardData);
			}
		}
		// Example: with equal color and upgrade, levels 40 and 35 sort as 40 then 35; only when
		// level also ties does the higher card_id come first.
		otherCards.Sort(delegate(UserCardData x, UserCardData y)
		{
			bool sameColor = y.color == x.color;
			int result;
			if (sameColor)
			{
				if (y.upgrade == x.upgrade)
				{
					if (y.level == x.level)
					{
						int card_id = y.card_id;
						result = card_id.CompareTo(x.card_id);
					}
					else
					{
						int level = y.level;
						result = level.CompareTo(x.level);
					}
				}
				else
				{
					int upgrade = y.upgrade;
					result = upgrade.CompareTo(x.upgrade);
				}
			}
			else
			{
				int color = y.color;
				result = color.CompareTo(x.color);
			}
			return result;
		});
		this.cardList.AddRange(otherCards);
	}

	/// <summary>
	/// Clones the pgo_hero_item template into the grid once per card, resets the scroll to its
	/// start, and asks the grid to reposition.
	/// </summary>
	private void RefreshHeroList()
	{
		this.ClearHeroList();
		GameObject grid = this.ui.grid_hero.gameObject;
		GameObject pgo_hero_item = this.ui.pgo_hero_item;
		UIScrollView scrollView = this.ui.pgo_hero_scroll_view.GetComponent<UIScrollView>();
		scrollView.SetDragAmount(0f, 0f, false);
		int count = this.cardList.Count;
		for (int i = 0; i < count; i++)
		{
			this.SetCardListItem(grid, pgo_hero_item, i, this.cardList, new UIEventListener.VoidDelegate(this.OnHeroSelect), true);
		}
		this.ui.grid_hero.repositionNow = true;
	}

	private void ClearHeroList()
	{
		foreach (HeroItem heroItem in this.heroItems)
		{
			if (heroItem != null)
			{
				heroItem.DestroyMe();
			}
		}
		this.heroItems.Clear();
	}

	private void OnHeroSelect(GameObject go)
	{
		// Leaving and re-entering the sub state makes its children rebuild from the new card,
		// since they read currentUserCardData when they create their UI.
		HeroItem heroItem = HeroItem.Get(go);
		GameRuntimeData.currentUserCardData = heroItem.UserCardData;
		if (this.m_subState != null)
		{
			this.m_subState.OnLeave();
			this.m_subState.OnEnter();
		}
		this.UpdateUI();
	}

	/// <summary>
	/// Clones the template under the grid, initialises it with list[i], tracks it for ClearHeroList
	/// and attaches the click handler with sound.
	/// </summary>
	private void SetCardListItem(GameObject grid, GameObject heroObj, int i, List<UserCardData> list, UIEventListener.VoidDelegate OnSelect, bool isFightCard = false)
	{
		GameObject itemObject = NGUITools.AddChild(grid, heroObj);
		itemObject.SetActive(true);
		HeroItem heroItem = HeroItem.Get(itemObject);
		heroItem.isTrainCard = true;
		heroItem.isFightCard = isFightCard;
		heroItem.Init(list[i], false);
		this.heroItems.Add(heroItem);
		itemObject.transform.localScale = Vector3.one;
		GenericHelper.NGUIOnClickSound(itemObject, OnSelect, string.Empty);
	}

	/// <summary>
	/// Calls UpdateUI and Select on every hero item; StateTrainPotion calls this after a potion
	/// request so the list reflects the new levels.
	/// </summary>
	public void UpdateHeroList()
	{
		foreach (HeroItem heroItem in this.heroItems)
		{
			heroItem.UpdateUI();
			heroItem.Select();
		}
	}

	private void CreateTopBar()
	{
		this.m_widget_topbar = WidgetStateTopbar.Create(this, this.mUIRoot, false, null, null);
		this.m_topbar = TopbarPanel.Attach(this.mUIRoot);
	}

	public void UpdateTopBar()
	{
		if (this.m_topbar != null)
		{
			this.m_topbar.UpdateTopbar();
		}
	}

	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		this.stateParent.RollbackState();
	}

	public override void OnEnter()
	{
		StateTrainHero.mShare = this;
		this.CreateUI();
		this.InitUI();
		this.Init();
	}

	private void ToState()
	{
		base.ChangeState(null, true, null, false);
	}

	public void ToSubTrainExp()
	{
		base.ChangeState(this.mSubStateTrainExp, true, null, false);
	}

	public void ToNull()
	{
		base.ChangeState(null, true, null, false);
	}

	protected void AddStates()
	{
		this.mSubStateTrainExp = this.AddChild<SubStateTrainExp>(this.mUIRoot);
		this.ToState();
	}

	protected void CreateUI()
	{
		// Caches the ui_scene_train component that InitUI and RefreshHeroList read.
		base.CreateUIRoot("ui_new/ui_scene_train");
		this.ui = this.uiroot.GetComponent<ui_scene_train>();
	}

	public enum TrainHeroType
	{
		TrainExp,
		TrainRune,
		TrainStone
	}
}
