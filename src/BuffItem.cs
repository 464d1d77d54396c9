/*
 * A clickable pickup placed at an enemy spawn. Once the controlled player is in range and taps it,
 * it casts its first skill on that player. Setup builds the model, a hidden indicator and a light
 * effect, sets the Default layer so the tap raycast can hit it, and blocks a 2 by 2 area on the
 * zone grid. Update runs UpdateInput only during gameplay and until destroyed is set, and OnClick
 * sets that flag after the cast. The item takes no damage.
 */
using UnityEngine;

public class BuffItem : BattlePlayer
{
    protected override void Setup()
    {
        mSpawn = LevelManager.share.FindEnemySpawn(card.scene, card.point);
        if (mSpawn == null)
        {
            Debug.LogError("BattlePlayer.Create:Can not find spawn from Zone:" + card.scene + ",EnemySpawnID:" + card.point);
            return;
        }
		// The spawn is treated as an EnemySpawn, and its group is copied into the runtime data.
		runtimeData.group = ((EnemySpawn)this.mSpawn).group;
        Vector3 pos = mSpawn.getTransform.position;

        get_transform.position = pos;

        // 方向设置为出生点的角度
        Vector3 targetangles = mSpawn.getTransform.eulerAngles;
        
        // Only the spawn's yaw is kept, so the item stands upright.
        targetangles.x = 0f;
        targetangles.z = 0f;
        get_transform.eulerAngles = targetangles;

        string modelname = GetModelName();
        GameObject model = BasePlayer.CreateAnimatedModel(modelname, GetAniModelName(), pos, get_transform.eulerAngles, runtimeData.skillList.Count, this.side, this);

        if (model == null)
        {
            Debug.LogError("can not find player model:" + modelname);
            return;
        }

        mModelMain = model.transform;
        mModelMain.name = modelname;

        mModelMain.parent = get_transform;
        mIndicator = FXFactory.CreateSimpleFX(Vector3.zero, Vector3.zero, "select/fx_go", null);
        mIndicator.SetActive(false);
        mIndicator.transform.parent = get_transform;
        mIndicator.transform.localPosition = Vector3.zero;
        mIndicator.transform.localScale = Vector3.one;

        // The st_ tag is only checked, and only logged when absent, for NPC AI types.
        modelTagST = GenericHelper.FindChildByName(mModelMain, "st_");

        if (modelTagST == null && runtimeData.get_ai_type() == EnemyAIType.NPC)
        {
            Debug.LogError("BattlePlayer.CreateModel:Can not find model tag st for " + mModelMain.name);
        }

        GameObject fxObject = ResManager.LoadRes<GameObject>(runtimeData.enemyCard.attack_fx);
        mLight = GameObject.Instantiate(fxObject);

        if(mLight != null)
        {
            mLight.transform.parent = get_transform;
            mLight.transform.localPosition = Vector3.zero;
            mLight.transform.localScale = Vector3.one;
        }

		GenericHelper.SetLayer (get_gameobject, "Default", false);
		name = "buff item." + card.card_id;

        // The four points at ±0.5 on x and z around the item are blocked on the zone grid; an item
        // at (3, 0, 7) blocks (2.5, 6.5), (3.5, 7.5), (2.5, 7.5) and (3.5, 6.5).
        GridArea ga = GridManager.Get.GetArea(spawn.zone_id);
        //以4格为一个大格
        for (int i = 0; i < 4;i++ )
        {
            Vector3 vec = pos;
            if(i == 0) 
            {
                vec.x -= 0.5f;
                vec.z -= 0.5f;
            }
            else if(i == 1)
            {
                vec.x += 0.5f;
                vec.z += 0.5f;
            }
            else if(i == 2)
            {
                vec.x -= 0.5f;
                vec.z += 0.5f;
            }
            else if(i == 3)
            {
                vec.x += 0.5f;
                vec.z -= 0.5f;
            }

            ga.map.SetBlock(vec, 0, 0);
        }   
        
        destroyed = false;
    }

    /// <summary>
    /// Always returns 0, so attacks never harm the item.
    /// </summary>
    public override int Damage(BattlePlayer attacker, BattleCardData attackerdata, SkillData skill, int damage, bool iscrit
        , bool isremote = false , BattleLine line = null)
    {
        return 0;
    }

    private GameObject mIndicator;
    private bool destroyed;

    protected virtual void Update()
    {
        if (destroyed)
        {
            return;
        }

        if (StateBattleMain.share != null)
        {
            if (StateBattleMain.share.get_status == StateBattleMain.Status.GamePlay)
            {
                UpdateInput();
            }
        }
    }

    private GameObject mLight ;

    public void UpdateInput()
    {
        BattlePlayer me = BattleManager.share.controllerPlayer;
        if (me == null || !me.IsLive())
        {
            return;
        }

        // The indicator shows while IsInRange with radius 3 is positive; out of range, input is
        // not checked at all.
        if (IsInRange(me.get_transform.position, 3) > 0)
        {
           mIndicator.SetActive(true);
        }
        else
        {
            mIndicator.SetActive(false);
            return;
        }

        bool valid = Input.GetMouseButtonUp(0);
        if (!valid)
        {
            return;
        }

        // A tap counts on mouse-button release, and only with at most one touch.
        if (Input.touchCount > 1)
        {
            return;
        }

        bool isHitNGUI = false;
        RaycastHit hit;
        {
            // check NGUI
            Camera cs = StateManager.share.ngui_2d_camera;
            if (cs != null)
            {
                Ray ray = cs.ScreenPointToRay(Input.mousePosition);
                // The mask is 2 raised to the layer index, the same bit as 1 << layer.
                int mask = (int)Mathf.Pow(2.0f, LayerMask.NameToLayer("ngui"));
                isHitNGUI = Physics.Raycast(ray, out hit, 1000, mask);

                if (isHitNGUI) // hit ui, return
                {
                    return;
                }
            }
        }

        {
            // check click battleplayer
            Ray ray = BattleCamera.share.realCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            int mask = (int)Mathf.Pow(2.0f, LayerMask.NameToLayer("Default"));
            bool hitModel= Physics.Raycast(ray, out hit, 1000, mask);

			if (!hitModel) {
				
				return;
			}
        }

		if (hit.transform == null || hit.transform.parent == null)
        {
            return;
        }

        // The collider hit must belong to a direct child of this item, such as the model parented
        // in Setup.
        Transform thisp = hit.transform.parent;
        if (thisp != get_transform)
        {
            return;
        }

        OnClick(me);
    }

    /// <summary>
    /// Uses the first skill, records the star conditions and casts it from the item onto the
    /// controller player's position. Destroying the light and setting destroyed stops all later
    /// Update work; an item with no skills ignores the click.
    /// </summary>
    protected virtual void OnClick(BattlePlayer controllerPlayer)
    {
        if (runtimeData.skillList == null || runtimeData.skillList.Count == 0)
        {
            return;
        }

        SkillData skillData = runtimeData.skillList[0];
        runtimeData.SetSkill(skillData, false);

        BattleManager.share.starConditionHelper.Check(StarConditionType.UseBuffItem, runtimeData.card_id);
        BattleManager.share.starConditionHelper.AddNum(StarConditionType.UseBuffItemLess);

		ActionProfile.Create (this, controllerPlayer, controllerPlayer.get_transform.position, currentSkill, true, 0);

        Destroy(mLight);
        destroyed = true;
    }
}
