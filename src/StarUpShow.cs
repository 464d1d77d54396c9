/*
 * Shows the result panel after an equipment star-up. It lists up to four effect lines with a
 * before and after value, sets the icon and a name line, and plays a sound. Create only
 * instantiates the prefab under the top NGUI panel and attaches the component. Init must then be
 * called with the equipment and its star config, because the whole layout is built there. The
 * close button runs the stored callback and destroys the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using Card2pb;

public class StarUpShow : MonoBehaviour
{
	private GameObject mBtnMask;
	private GameObject mMainObj;
	private GameObject mpanel_reward;
	private GameObject mpanel_btn;
	private GameObject mmaskobj;
	private UILabel mLabelDesc;
	private Icons mIcon;
	private Animator mItemScaleAnimator;

	private EquipData equip_starup;
	private Card2pb.EquipStarConfig equip_config;
	private Action mCallback;
	/// <summary>
	/// An effect whose name contains any of these texts keeps a single value, and its after column
	/// and arrow are hidden.
	/// </summary>
	private string[] Attr_Ignore = new string[] {
		MLString.Text00227,
		MLString.Text00228,
		MLString.Text00230,
		MLString.Text00232,
		MLString.Text00233,
		MLString.Text00231,
		MLString.Text00234,
		MLString.Text00229,
	};

	private class EquipStarUpInfo
	{
		public int object_id;
		public int object_num;
	}

	private class EquipStarUpConfig
	{
		public EquipStarUpInfo[] item;
	}

	public static StarUpShow Create (GameObject parent, bool skipnotice = false)
	{
		GameObject oPrefab = ResManager.LoadNGUIRes ("ui_new/ui_starupShow");
		GameObject oChild = NGUITools.AddChild (StateManager.share.ngui_top_panel, oPrefab);

		StarUpShow itemShow = oChild.AddComponent<StarUpShow> ();
		GameObject objOk = GenericHelper.FindChildByName (oChild, "btn_ok", false);
		if (skipnotice) {
			GameObject temp = GenericHelper.FindChildByName (oChild, "mltext_DianJiPingMuJiXu", true);
			temp.SetActive (false);
		}

		return itemShow;

	}

	public void Init (EquipData equip_select, Card2pb.EquipStarConfig equipconfig, Action callback = null)
	{
		equip_starup = equip_select;
		equip_config = equipconfig;
		mCallback = callback;
		CreateUI ();
	}

	private void CreateUI ()
	{
		mBtnMask = GenericHelper.FindChildByName (gameObject, "btn_ok");
		GenericHelper.NGUIOnClickSound (mBtnMask, OnLeave, string.Empty);

		mMainObj = GenericHelper.FindChildByName (gameObject, "MainObj", true);

		GameObject itemcard = GenericHelper.FindChildByName (mMainObj, "panel_item", true);
		mItemScaleAnimator = itemcard.GetComponent<Animator> ();
		mLabelDesc = GenericHelper.FindChildWidgetByName<UILabel> (itemcard, "Desc", true);

		GameObject item_icon = GenericHelper.FindChildByName (gameObject, "item_icon");
		mIcon = Icons.Get (item_icon);

		mpanel_btn = GenericHelper.FindChildByName (gameObject, "panel_btn", true);
		mmaskobj = GenericHelper.FindChildByName (gameObject, "Mask", true);

		//更新attr
		List<UILabel> attr_list = new List<UILabel> ();
		// Only the labels attri_1 to attri_4 are looked for, so at most four effects are shown.
		// Missing labels are skipped.
		for (int i = 1; i < 5; i++) {
			int j = i;
			string ss = "attri_" + j;
			UILabel attr_label = GenericHelper.FindChildWidgetByName<UILabel> (itemcard, ss, true);
			if (attr_label != null) {
				attr_list.Add (attr_label);
			}
		}

		var equipdata = new EquipData (equip_starup.equip, equip_starup.userequip);
		var attlist = equipdata.GetEffects ();
		// With no effects the method returns here, which leaves the name, icon and sound unset.
		if (attlist == null || attlist.Count == 0)
			return;

		StringBuilder sb = new StringBuilder ();

		List<EquipData.EquipEffect> showlist = new List<EquipData.EquipEffect> ();

		foreach (var item in attlist) {
			if (item == null)
				continue;

			// Effects whose filedname starts with washing_ or s_ are left out of the shown list.
			if (item.filedname.StartsWith ("washing_"))
				continue;

			if (item.filedname.StartsWith ("s_"))
				continue;

			showlist.Add (item);
		}

		for (int i = 0; i < showlist.Count; i++) {
			int index = i;
			if (index >= attr_list.Count)
				break;
			
			attr_list [index].text = showlist [index].name;

			if (equip_config != null) {
				// The before value strips the config's skill bonus, which is stored in
				// thousandths. For example, skill 200 gives per 0.2, so an effect of 120 shows 120
				// / 1.2 = 100 before and 120 after.
				float per = equip_config.skill / 1000f;
				var temp = Math.Round (showlist [index].effect / (1 + per));
				attr_list [index].transform.Find ("attr_before").GetComponent<UILabel> ().text = "[00ff00]" + temp;
			} else {
				attr_list [index].transform.Find ("attr_before").GetComponent<UILabel> ().text = "[00ff00]" + showlist [index].effect;
			}

			for (int j = 0; j < Attr_Ignore.Length; j++) {
				if (showlist [index].name.Contains (Attr_Ignore [j])) {
					attr_list [index].transform.Find ("attr_after").gameObject.SetActive (false);
					attr_list [index].transform.Find ("arrow").gameObject.SetActive (false);
					attr_list [index].transform.Find ("attr_before").GetComponent<UILabel> ().text = "[00ff00]" + showlist [index].effect;

				} else if (equip_config != null) {
					attr_list [index].transform.Find ("attr_after").GetComponent<UILabel> ().text = "[00ff00]" + showlist [index].effect;
				} else {
					// Without a config, the before column shows the raw effect and the after
					// column shows the MAX tag.
					attr_list [index].transform.Find ("attr_after").GetComponent<UILabel> ().text = "[00ff00](MAX)";
				}
			}
		}

		//隐藏没数据的
		if (attr_list.Count > showlist.Count) {
			for (int i = showlist.Count; i < attr_list.Count; i++) {
				attr_list [i].gameObject.SetActive (false);
			}
		}

		mLabelDesc.text = equip_starup.equip.name ();
			
		UILabel complete_label = GenericHelper.FindChildWidgetByName<UILabel> (itemcard, "mltext_starup_complete", true);
		complete_label.text = "[FFD700]" + complete_label.text;

		{
			var reward = new RewardInfo (equip_starup.userequip);
			mIcon.Init (reward);

			// A star of 0, or a star above 5, uses the red text. Stars 1 to 5 put the star count
			// into the name-change text.
			if (equip_starup.userequip.star == 0) {
				mLabelDesc.text = "[FF0000]" + string.Format (MLString.StarUpRedEquip, equip_starup.equip.name ());
			} else if (equip_starup.userequip.star > 5) {
				mLabelDesc.text = "[FF0000]" + string.Format (MLString.StarUpRedEquip, equip_starup.equip.name ());
			} else {
				mLabelDesc.text = string.Format (MLString.StarUpNameChange, equip_starup.equip.name (), equip_starup.userequip.star);
			}

			PlaySoundEffect ();
		}
        
	}

	private void OnLeave (GameObject go)
	{
		if (mCallback != null)
			mCallback ();

		Destroy (gameObject);

	}

	private void PlaySoundEffect ()
	{
		SoundPlayer2D.share.PlayEffect ("sst012");
	}
}
