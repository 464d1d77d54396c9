/*
 * Fills one PvP target slot from a player record and animates its reward text. SetInfo only stores
 * the player, the UI item, the slot index and the click callback; the caller then sets
 * NeedRefresh, and the next Update fills labels, places the slot, builds a hero model for the
 * first card, hooks the click and clears the flag. CharaScaleUp and CharaScaleNormal use pgoPivot,
 * which is found only during that refresh, so they need a refresh to have run first. PlayRewardAni
 * floats the reward label upward, fades it, then returns it to the rest state that Update set.
 */
using System;
using UnityEngine;

public class UnionPvpItem : MonoBehaviour {

    private Transform pgoPivot;
    private Transform itemRoot;
    public int Index = 0;
    /// <summary>
    /// UI component holding the slot's labels and textures; set by SetInfo and read on every
    /// refresh and reward animation.
    /// </summary>
    private ui_unionwar_pvp_target_item item;
    private Card2pb.PlayerContainer player;

    /// <summary>
    /// Set by the caller after SetInfo; Update does its work only while this is true and clears it
    /// at the end, so each set gives one rebuild.
    /// </summary>
    public bool NeedRefresh = false;

    private UIEventListener.VoidDelegate charaCallback = null;
    /// <summary>
    /// Resting uniform scale of the model pivot; selectedCharaScale is the target CharaScaleUp
    /// tweens to.
    /// </summary>
    private float charaScale = 65f;
    private float selectedCharaScale = 80f;

    void Update()
    {
        if (NeedRefresh)
        {
            // The pivot and root are looked up on every refresh, and the scale methods below rely
            // on these fields.
            pgoPivot = GenericHelper.FindChildByName(transform, "pgo_Pivot");
            itemRoot = GenericHelper.FindChildByName(transform, "item_root");

            // The title is hidden by default and shown only when spirit_type is positive and the
            // database returns a title.
            item.texture_title.gameObject.SetActive(false);
            if (player.spirit_type > 0)
            {
                Card2pb.Title title = GameInfoDatabase.FindTitle(player.spirit_type);
                if (title != null)
                {
                    item.texture_title.gameObject.SetActive(true);
                    string titleimgpath = string.Format("activity/{0}", title.img);
                    item.texture_title.mainTexture = ResManager.LoadTexture(titleimgpath);
                }
            }

            item.label_name.text = player.name;
            item.label_fight_point.text = player.fight_point.ToString();
            item.label_lv.text = string.Format("Lv.{0}", player.level.ToString());
            item.label_construct.text = player.is_battle.ToString();
            // The score label shows the morale value from the game config, which is the same for
            // every slot, not a field of this player.
            item.label_score.text = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.morale.ToString();
            item.label_kill_count.text = player.pvp_dan.ToString();

            // Rest state for the reward label: 50 units below centre and fully transparent;
            // PlayRewardAni's completion restores exactly this.
            item.label_reward_information.transform.localPosition = new Vector3(0, -50, 0);
            item.label_reward_information.alpha = 0;

            // Slots are spaced 350 units apart from -350: Index 0 sits at -350, Index 1 at 0,
            // Index 2 at 350.
            transform.localPosition = new Vector3(-350 + Index * 350, 0, 0);
            transform.localScale = Vector3.one;
            //得到卡牌调用conponent中方法直接显示

            if (player.userCard != null && player.userCard.Count > 0)
            {
                Card2pb.CardBaseInfo cardbaseinfo = player.userCard[0];
                Card2pb.Card cardInfo = GameInfoDatabase.FindCard(cardbaseinfo.card_id);
                // An existing HeroImage is reused, so repeated refreshes do not stack components
                // on the pivot.
                HeroImage spine = pgoPivot.GetComponent<HeroImage>();
                if (spine == null)
                {
                    spine = pgoPivot.gameObject.AddComponent<HeroImage>();
                }
                string modeltype = cardInfo.model;
                spine.Init(pgoPivot.gameObject, modeltype, true, 1, "_home", false, 3005);
                Animator anim = pgoPivot.GetComponentInChildren<Animator>();
                if (anim)
                {
                    // Disabling the Animator stops it from driving the model, so it stays in its
                    // initial pose.
                    anim.enabled = false;
                }
                pgoPivot.localPosition = new Vector3(0, 60, 0);
                pgoPivot.localScale = new Vector3(charaScale, charaScale, charaScale);
                // NGUI draws lower depth first, so -1 puts the model sprite behind the slot's
                // other widgets.
                spine.mCharaObject.GetComponent<UI2DSprite>().depth = -1;

            }
            if (charaCallback != null)
                GenericHelper.NGUIOnClickSoundNone(itemRoot.gameObject, charaCallback);
            NeedRefresh = false;
        }
    }

    /// <summary>
    /// Stores state only; nothing is drawn until NeedRefresh is set.
    /// </summary>
    public void SetInfo(int index, Card2pb.PlayerContainer player, ui_unionwar_pvp_target_item item,UIEventListener.VoidDelegate callback)
    {
        this.player = player;
        this.item = item;
        Index = index;
        charaCallback = callback;
    }

    public void CharaScaleUp(){
        iTween.ScaleTo(pgoPivot.gameObject, new Vector3(selectedCharaScale, selectedCharaScale, selectedCharaScale), 0.5f);
    }

    public void CharaScaleNormal(){
        // Stopping the iTween first prevents a running scale-up from overwriting the scale that is
        // set next.
        iTween.Stop(pgoPivot.gameObject);
        pgoPivot.localScale = new Vector3(charaScale, charaScale, charaScale);
    }

    public  void PlayRewardAni(float morale,float construct,Action callback = null) {
        // The reward text is formatted from morale and construct before any tween starts.
        item.label_reward_information.text = string.Format(MLString.NewUnionWarRewardIntroduce, morale, construct);
        var sq = DG.Tweening.DOTween.Sequence();
            DG.Tweening.Sequence sequence = sq;
            var moveUp = DG.Tweening.TweenSettingsExtensions.SetEase(DG.Tweening.ShortcutExtensions.DOLocalMoveY(item.label_reward_information.transform, 110, 0.4f, false), DG.Tweening.Ease.OutQuart);
            var stayAndFade = DG.Tweening.TweenSettingsExtensions.SetEase(DG.Tweening.ShortcutExtensions.DOLocalMoveY(item.label_reward_information.transform, 250, 0.5f, false), DG.Tweening.Ease.InQuart);

            // Fade-in over the first 0.2 s runs alongside the sequence, outside the DOTween
            // timeline.
            GenericHelper.AddNGUITweenAlpha(item.label_reward_information.gameObject, 0f, 1, 0.2f);
            // At 0.6 s the label begins a 0.5 s fade-out.
            DG.Tweening.TweenSettingsExtensions.InsertCallback(sequence, 0.6f, new DG.Tweening.TweenCallback
            (
                () =>
                {
                    GenericHelper.AddNGUITweenAlpha(item.label_reward_information.gameObject, 1f, 0, 0.5f);
                }
            ));
        // The move to y=250 is inserted at 0.6 s with a 0.5 s duration, so the sequence lasts
        // about 1.1 s; on completion the label goes back to its rest state and the optional
        // callback runs.
        DG.Tweening.TweenSettingsExtensions.OnComplete<DG.Tweening.Sequence>(DG.Tweening.TweenSettingsExtensions.Insert(sequence, 0.6f, stayAndFade), new DG.Tweening.TweenCallback
        (
            () =>
            {
                item.label_reward_information.transform.localPosition = new Vector3(0, -50, 0);
                item.label_reward_information.alpha = 0;
                if (callback != null)
                    callback();
            }
        ));

    }
}
