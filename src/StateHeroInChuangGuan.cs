/*
 * A hero screen variant that sets m_bIsInChuangGuan on entry and keeps the current background,
 * because SetBg is overridden with an empty body. Its team, return, constellation, get-card, train
 * and back-key actions all go to the StateLevelSelectScene singleton instead of the base handlers.
 */
using System;
using Card2pb;
using UnityEngine;


public class StateHeroInChuangGuan : StateHero
{
    public StateHeroInChuangGuan():base(){}
    public override void OnEnter()
    {
        base.OnEnter();
        m_bIsInChuangGuan = true;
    }

    protected override void SetBg()
    {
        
    }

    protected override void OnBtnTeam(GameObject go)
    {
        StateLevelSelectScene.share.ToBattlePerpareFromHero();
    }

    protected override void OnButReturn(GameObject go)
    {
        StateLevelSelectScene.share.ToSelectStage(true);
    }

    protected override void OnBtnConstellation(GameObject go)
    {
        StateLevelSelectScene.share.ToContellationField();
    }

    public override void ToGetCard(Card card,bool _isConvertCrystal = true)
    {
        StateLevelSelectScene.share.ToGetCard(card);
    }

    public override void ToTrainHero()
    {
        StateLevelSelectScene.share.ToTrainHero();
    }

    /// <summary>
    /// The back key behaves like the return button, so leftAction and rightAction are not used and
    /// the user goes to stage selection with true.
    /// </summary>
    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        OnButReturn(null);
    }

}
