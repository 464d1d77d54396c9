/*
 * Shows one of five tooltip panels (equipment, item, soul, card, enemy) from a single prefab, each
 * placed beside the last touch point. Create loads the prefab, adds it under the top NGUI panel,
 * attaches this component and calls Init so that ui is cached; every UpdateUI overload relies on
 * that reference. Each overload hides the other panels, turns one on, positions it with
 * UpdatePosition and fills it. The RewardInfo overload stores the reward in mRewardInfo and picks
 * a private setter by ObjectType; those setters read that field instead of taking parameters.
 * Equipment display goes to an EquipmentTip that is created once and shared by both equipment
 * paths.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class CommonTip : MonoBehaviour
    {
        /// <summary>
        /// Cached panel widgets, set only by Init. Any UpdateUI call on an instance not made
        /// through Create dereferences null here.
        /// </summary>
        private ui_panel_tip ui;

        /// <summary>
        /// Reward currently shown. SetEquip, SetItem, SetCardPart, SetEquipPart and SetCard read
        /// it, so they are only meaningful after UpdateUI(RewardInfo) has assigned it.
        /// </summary>
        private RewardInfo mRewardInfo;

        /// <summary>
        /// Built on the first equipment display and reused after that, so later equipment tips
        /// reuse the same wrapper over ui.
        /// </summary>
        private EquipmentTip mEquipmentTip;

        public static CommonTip Create()
        {
            var go = ResManager.LoadRes<GameObject>("ui_new/ui_panel_tip");
            // NGUITools.AddChild creates the prefab as a child of the given parent, so the tip is
            // drawn inside that panel's hierarchy.
            GameObject childGO = NGUITools.AddChild(StateManager.share.ngui_top_panel, go);
            CommonTip tip = childGO.AddComponent<CommonTip>();
            // Init must run before the instance is returned, or ui stays null for the caller's
            // first UpdateUI.
            tip.Init();
            return tip;
        }

        private void Init ()
        {
            ui = gameObject.GetComponent<ui_panel_tip> ();
        }

        /// <summary>
        /// Equipment entry point for an owned item; equipList is optional and is passed on to
        /// EquipmentTip unchanged.
        /// </summary>
        public void UpdateUI (UserEquipData userEquipData, List<UserEquipData> equipList = null)
        {
            ui.pgo_character_tip.SetActive (false);
            ui.pgo_enemy_tip.SetActive (false);

            ui.pgo_equipment_tip.SetActive (true);

            ui.pgo_item_tip.SetActive (false);
            ui.pgo_soul_tip.SetActive (false);
            // The position is set before any content is filled, and uses the touch that opened the
            // tip.
            UpdatePosition (ui.pgo_equipment_tip);
            if (mEquipmentTip == null) {
                mEquipmentTip = new EquipmentTip (ui);
            }
            mEquipmentTip.UpdateUI(userEquipData, equipList);
        }

        public void UpdateUI(RewardInfo rewardInfo)
        {
            // The field is assigned even when the argument is null, so a null call clears the
            // stored reward but leaves the panels as they were.
            mRewardInfo = rewardInfo;
            if (rewardInfo == null) {
                return;
            }
            ui.pgo_character_tip.SetActive(false);
            ui.pgo_enemy_tip.SetActive(false);

            // All five panels are hidden here. Each setter turns on only the panel it fills, so if
            // SetEquip, SetCardPart or SetCard cannot find its database entry, nothing is visible.
            ui.pgo_equipment_tip.SetActive(false);

            ui.pgo_item_tip.SetActive(false);
            ui.pgo_soul_tip.SetActive(false);
            if (mRewardInfo.ObjectType == RewardType.Equip)
            {
                SetEquip();
            }
            else if (mRewardInfo.ObjectType == RewardType.EquipPart)
            {
                SetEquipPart();
            }
            else if (mRewardInfo.ObjectType == RewardType.CardPart)
            {
                SetCardPart();
            }
            else if (mRewardInfo.ObjectType == RewardType.Card)
            {
                SetCard();
            }
            else
            {
                // Every type not tested above, including all currencies, uses the generic item
                // panel.
                SetItem();
            }
        }

        private void SetEquip ()
        {
            // Looks up static equipment data by ObjectID. If there is no entry, the tip stays
            // hidden.
            var equipment = GameInfoDatabase.FindEquip (mRewardInfo.ObjectID);
            if (equipment != null) {
                ui.pgo_equipment_tip.SetActive (true);
                UpdatePosition (ui.pgo_equipment_tip);
                if (mEquipmentTip == null) {
                    mEquipmentTip = new EquipmentTip (ui);
                }
                mEquipmentTip.UpdateUI (equipment, mRewardInfo, false);
            }
        }
        
        private void SetItem()
        {
            ui.pgo_item_tip.SetActive(true);
            UpdatePosition(ui.pgo_item_tip);

            ui.label_item_name.text = mRewardInfo.ObjectName;
            ui.label_item_desc.text = mRewardInfo.ObjectDesc;
            // When the reward carries no count, currency types fall back to the player's live
            // balance. For example, a Gold reward with HasNum 0 and money 1500 shows 1500. Types
            // not listed in the switch keep showing 0.
            long haveNum = mRewardInfo.HasNum;
            //数值兼容
            if (haveNum == 0)
            {
                switch (mRewardInfo.ObjectType)
                {
                    case RewardType.Gold:
                        haveNum = GameRuntimeData.userinfo.money;
                        break;
                    case RewardType.Gem:
                        haveNum = GameRuntimeData.userinfo.gem;
                        break;
                    case RewardType.ArenaCoin:
                        haveNum = GameRuntimeData.userinfo.stardust;
                        break;
                    case RewardType.ChallengeCoin:
                        haveNum = GameRuntimeData.userinfo.challenge_coin;
                        break;
                    case RewardType.MagicStone:
                        haveNum = GameRuntimeData.userinfo.magic_stone;
                        break;
                    case RewardType.MedalCoin:
                        haveNum = GameRuntimeData.userinfo.medal;
                        break;
                    case RewardType.UnionConstruct:
                        // Unlike the other cases, this value comes from the player's guild data
                        // under GameUserInfo rather than from userinfo.
                        haveNum = GameRuntimeData.GameUserInfo.userSociaty.construct;
                        break;
                    case RewardType.DragonRuby:
                        haveNum = GameRuntimeData.userinfo.dragon_coin;
                        break;
                    case RewardType.UnionCoin:
                        haveNum = GameRuntimeData.userinfo.sociaty_construct;
                        break;
                    case RewardType.ActionPoint:
                        haveNum = GameRuntimeData.userinfo.action_point;
                        break;
                }
            }
            ui.label_item_num.text = string.Format(MLString.YongYouShuLiang, haveNum);
            ui.sprite_item_kuang.spriteName = mRewardInfo.RimName;
            // The item panel is shared with SetEquipPart, which sets a rank mark. Clearing it here
            // stops a stale mark from staying on a plain item.
            ui.sprite_equippart_rank.spriteName = string.Empty;
            // Exactly one of the two icon widgets is shown. The texture is loaded by name, while
            // the sprite is looked up in its atlas by name.
            if (mRewardInfo.ImageIsTexture)
            {
                ui.sprite_item_icon.gameObject.SetActive(false);
                ui.texture_item_icon.gameObject.SetActive(true);

                ui.texture_item_icon.mainTexture = ResManager.LoadTexture(mRewardInfo.ImageName);
            }
            else
            {
                ui.sprite_item_icon.gameObject.SetActive(true);
                ui.texture_item_icon.gameObject.SetActive(false);

                ui.sprite_item_icon.spriteName = mRewardInfo.ImageName;
            }
        }

        private void SetCardPart()
        {
            // Card parts are shown on the soul panel using the definition of the card with the
            // same ObjectID.
            Card card = GameInfoDatabase.FindCard(mRewardInfo.ObjectID);
            if (card != null)
            {
                ui.pgo_soul_tip.SetActive(true);
                UpdatePosition(ui.pgo_soul_tip);

                ui.label_soul_name.text = mRewardInfo.ObjectName;
                ui.label_soul_level.text = string.Format (MLString.XiYouDu, card.growth);
                // Falls back to an owned count of 0 when the player has no scrap record for this
                // card.
                var userScrapCard = GameRuntimeData.FindUserScrapByCard(mRewardInfo.ObjectID);
                if (userScrapCard != null)
                {
                    ui.label_soul_tip.text = string.Format (MLString.YongYouShuLiang, userScrapCard.number);
                }
                else
                {
                    ui.label_soul_tip.text = string.Format (MLString.YongYouShuLiang, 0);
                }
                // NGUI reads the leading bracketed hex value as a color tag for the text that
                // follows.
                ui.label_soul_desc.text = "[dcdcb4]" + mRewardInfo.ObjectDesc;
                ui.texture_soul_icon.mainTexture = ResManager.LoadTexture (mRewardInfo.ImageName);
                ui.label_soul_prefix.gameObject.SetActive(false);

                // The first check that matches decides the sprite, so the checks run from highest
                // rank down. A card matching none of them gets an empty rank sprite.
                if (card.IsSSS()) {
                    ui.sprite_soul_rank.spriteName = "ss";
                }
                else if (card.IsSS()) {
                    ui.sprite_soul_rank.spriteName = "s";
                }
                else if (card.IsS()) {
                    ui.sprite_soul_rank.spriteName = "rankmark_s";
                }
                else if (card.IsA()) {
                    ui.sprite_soul_rank.spriteName = "rankmark_a";
                }
                else {
                    ui.sprite_soul_rank.spriteName = string.Empty;
                }
            }
        }

        private void SetEquipPart()
        {
            ui.pgo_item_tip.SetActive(true);
            UpdatePosition(ui.pgo_item_tip);

            ui.label_item_name.text = mRewardInfo.ObjectName;
            ui.label_item_desc.text = mRewardInfo.ObjectDesc;
            // Unlike SetItem, the reward's HasNum is shown as it is, with no fallback to a live
            // balance.
            ui.label_item_num.text = string.Format(MLString.YongYouShuLiang, mRewardInfo.HasNum);
            ui.sprite_item_kuang.spriteName = mRewardInfo.RimName;
            ui.sprite_equippart_rank.spriteName = mRewardInfo.Mark;
            if (mRewardInfo.ImageIsTexture)
            {
                ui.sprite_item_icon.gameObject.SetActive(false);
                ui.texture_item_icon.gameObject.SetActive(true);

                ui.texture_item_icon.mainTexture = ResManager.LoadTexture(mRewardInfo.ImageName);
            }
            else
            {
                ui.sprite_item_icon.gameObject.SetActive(true);
                ui.texture_item_icon.gameObject.SetActive(false);

                ui.sprite_item_icon.spriteName = mRewardInfo.ImageName;
            }
        }

        private void SetCard()
        {
            var card = GameInfoDatabase.FindCard(mRewardInfo.ObjectID);
            if (card == null)
            {
                return;
            }
            ui.pgo_character_tip.SetActive(true);
            UpdatePosition(ui.pgo_character_tip);

            ui.label_card_name.text = mRewardInfo.ObjectName;
            ui.label_card_grow.text = string.Format (MLString.XiYouDu, card.growth);
            string advantage = card.vocation_des();
            // Newlines are turned into spaces so the description shows on one line. A null or
            // empty description becomes empty text.
            string advantageShow = !string.IsNullOrEmpty(advantage) ? advantage.Replace("\n", " ") : string.Empty;
            ui.label_card_tip.text = advantageShow;
            System.Text.StringBuilder property = new System.Text.StringBuilder();
            // Stats are read from a GrewCard built from the card's id and grade with 0 as the
            // third argument. The grow-table lookup below only decides whether the stat block is
            // written.
            GrewCard grewCard = new GrewCard(card.id, card.grade, 0);
            var cardgrow = GameInfoDatabase.FindCardGrow(card.id, card.grade);
			if (cardgrow != null) {
				property.AppendFormat ("{0} {1}\n", EquipData.GetPropertyDesc ("physical_atk"), grewCard.physical_atk);
				property.AppendFormat ("{0} {1}\n", EquipData.GetPropertyDesc ("magic_atk"), grewCard.magic_atk);
				property.AppendFormat ("{0} {1}\n", EquipData.GetPropertyDesc ("physical_def"), grewCard.physical_def);
				property.AppendFormat ("{0} {1}\n", EquipData.GetPropertyDesc ("magic_def"), grewCard.magic_def);
				// The double newline leaves a blank line between the stat block and the
				// description.
				property.AppendFormat ("{0} {1}\n\n", EquipData.GetPropertyDesc ("life"), grewCard.life);
			}
			property.Append ("[dcdcb4]");
            property.Append(mRewardInfo.ObjectDesc);
            ui.label_card_desc.text = property.ToString();
            ui.sprite_card_kuang.spriteName = mRewardInfo.RimName;
            ui.texture_card_icon.mainTexture = ResManager.LoadTexture(mRewardInfo.ImageName);
            ui.label_card_prefix.gameObject.SetActive(false);

            if (card.IsSSS ()) {
                ui.sprite_card_rank.spriteName = "ss";
            }
            else if (card.IsSS ()) {
                ui.sprite_card_rank.spriteName = "s";
            }
            else if (card.IsS ()) {
                ui.sprite_card_rank.spriteName = "rankmark_s";
            }
            else if (card.IsA ()) {
                ui.sprite_card_rank.spriteName = "rankmark_a";
            }
            else {
                ui.sprite_card_rank.spriteName = string.Empty;
            }
        }

        /// <summary>
        /// Returns without changing any panel when either the info or its Enemy is null.
        /// </summary>
        public void UpdateUI(EnemyInfo enemyInfo)
        {
            if (enemyInfo == null)
            {
                return;
            }
            var enemy = enemyInfo.Enemy;
            if (enemy == null) {
                return;
            }
            ui.pgo_character_tip.SetActive(false);

            ui.pgo_enemy_tip.SetActive(true);

            ui.pgo_equipment_tip.SetActive(false);

            ui.pgo_item_tip.SetActive(false);
            ui.pgo_soul_tip.SetActive(false);
            UpdatePosition (ui.pgo_enemy_tip);

            ui.label_enemy_name.text = enemyInfo.Name;
            ui.label_enemy_level.text = "LV. " + enemyInfo.Level;
            ui.label_enemy_tip.text = string.Empty;
            ui.label_enemy_desc.text = "[dcdcb4]" + enemyInfo.Desc;
            // The icon comes from the underlying enemy's image, while the name, level and
            // description come from enemyInfo.
            ui.texture_enemy_icon.mainTexture = ResManager.LoadTexture(enemy.image);
        }

        /// <summary>
        /// 点击金币等装备奖励，装备需要居中显示，因为不是通过属性框打开
        /// </summary>
        public void EquipTipToCenter ()
        {
            // UpdateUI moves the equipment panel beside the touch, so this must be called after it
            // to take effect.
            ui.pgo_equipment_tip.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Puts the tip on whichever side of the last touch has room, in NGUI units; y and z are
        /// always 0. Does nothing for a null object.
        /// </summary>
        private void UpdatePosition (GameObject go)
        {
            if (go == null) {
                return;
            }
            var trans = go.transform;
            var touch = UICamera.lastTouchPosition;
            var root = StateManager.share.ngui_2d_root.GetComponent<UIRoot> ();
            // Factor that converts screen pixels into the UIRoot's virtual units. The touch x
            // below is first measured from the screen center.
            float scale = root.GetPixelSizeAdjustment (new Vector2 (Screen.width, Screen.height));
            //touch是屏幕坐标，需要转成参考分辨率下的NGUI显示坐标
            int touchPosX = (int)((touch.x - Screen.width / 2) * scale);
            int width = (int)(Screen.width * scale);
            // Tip width and gap are 344 and 100 scaled to the current width from a 1066-unit
            // layout, using integer division that truncates. At width 1066: tipWidth 344, offset
            // 100, rightBareBone = -533 + 344 + 100 = -89.
            int tipWidth = 344 * width / 1066;
            int offset = 100 * width / 1066;
            int rightBareBone = -width / 2 + tipWidth + offset;
            // If the touch is right of that limit, the tip goes to its left; otherwise it goes to
            // its right. With the numbers above, touch 200 gives 200 - 100 - 172 = -72, and touch
            // -300 gives -300 + 100 + 172 = -28.
            if (touchPosX > rightBareBone) {
                trans.localPosition = new Vector3 (touchPosX - offset - tipWidth / 2, 0, 0);
            }
            else {
                trans.localPosition = new Vector3 (touchPosX + offset + tipWidth / 2, 0, 0);
            }
        }
    }
